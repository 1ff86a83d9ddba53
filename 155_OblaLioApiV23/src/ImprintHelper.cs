/*
 * Converts the imprint instance handling option between OblaLio.Commands.ImprintInstanceType and
 * the V23 ImprintInstanceType, mapping each of the three members to its same-named counterpart in
 * either direction.
 */
using OblaLio.Api.V23;

namespace OblaLio.Api.V23
{
    internal static class ImprintHelper
    {
        /// <summary>
        /// Unmapped input does not throw: it falls back to IgnoreInstances, so an undefined value
        /// cast to the enum comes back as IgnoreInstances.
        /// </summary>
        public static ImprintInstanceType ToExternal(OblaLio.Commands.ImprintInstanceType type)
        {
            switch (type)
            {
                case OblaLio.Commands.ImprintInstanceType.IgnoreInstances:
                    return ImprintInstanceType.IgnoreInstances;
                case OblaLio.Commands.ImprintInstanceType.ImprintAcrossInstances:
                    return ImprintInstanceType.ImprintAcrossInstances;
                case OblaLio.Commands.ImprintInstanceType.ImprintAndBreakInstances:
                    return ImprintInstanceType.ImprintAndBreakInstances;
                default:
                    return ImprintInstanceType.IgnoreInstances;
            }
        }

        /// <summary>
        /// The reverse mapping has the same fallback, so anything other than the three named
        /// members becomes the internal IgnoreInstances. These are plain static methods, not
        /// extension methods.
        /// </summary>
        public static OblaLio.Commands.ImprintInstanceType ToInternal(ImprintInstanceType type)
        {
            switch (type)
            {
                case ImprintInstanceType.IgnoreInstances:
                    return OblaLio.Commands.ImprintInstanceType.IgnoreInstances;
                case ImprintInstanceType.ImprintAcrossInstances:
                    return OblaLio.Commands.ImprintInstanceType.ImprintAcrossInstances;
                case ImprintInstanceType.ImprintAndBreakInstances:
                    return OblaLio.Commands.ImprintInstanceType.ImprintAndBreakInstances;
                default:
                    return OblaLio.Commands.ImprintInstanceType.IgnoreInstances;
            }
        }
    }
}
