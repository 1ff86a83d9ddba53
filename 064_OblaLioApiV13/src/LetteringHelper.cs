using OblaLio.SheetMetal;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Maps the public Lettering kind to the internal sheet-metal text kind (ISheetMetalAspect.TryApplyNote).
    /// </summary>
    internal static class LetteringHelper
    {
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
