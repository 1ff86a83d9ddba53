using System;
using OblaLio.SheetMetal;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Maps between the internal sheet-metal text kind and the public Lettering kind.
    /// </summary>
    internal static class LetteringHelper
    {
        public static Lettering ToExternal(this SheetMetalTextType type)
        {
            switch (type)
            {
                case SheetMetalTextType.Cutout:
                    return Lettering.Cutout;
                case SheetMetalTextType.Engraved:
                    return Lettering.Engraved;
                // Unknown has no public equivalent and fails, while any other unlisted value falls
                // back to Cutout.
                case SheetMetalTextType.Unknown:
                    throw new InvalidOperationException("Unknown lettering type");
                default:
                    return Lettering.Cutout;
            }
        }

        public static SheetMetalTextType ToInternal(this Lettering type)
        {
            switch (type)
            {
                case Lettering.Cutout:
                    return SheetMetalTextType.Cutout;
                case Lettering.Engraved:
                    return SheetMetalTextType.Engraved;
                // Any value that is neither listed kind maps to Cutout.
                default:
                    return SheetMetalTextType.Cutout;
            }
        }
    }
}
