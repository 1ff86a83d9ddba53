namespace OblaLio.Api.V23
{
    /// <summary>
    /// Maps the public ImprintInstanceType of the imprint scripts to the internal one the imprint
    /// commands take; each member maps to the internal member of the same name and number.
    /// </summary>
    internal static class ImprintInstanceTypeHelper
    {
        public static OblaLio.Commands.ImprintInstanceType ToInternal(this ImprintInstanceType type)
        {
            switch (type)
            {
                case ImprintInstanceType.ImprintAcrossInstances: return OblaLio.Commands.ImprintInstanceType.ImprintAcrossInstances;
                case ImprintInstanceType.ImprintAndBreakInstances: return OblaLio.Commands.ImprintInstanceType.ImprintAndBreakInstances;
                // IgnoreInstances (and All, its other spelling) and any unlisted value.
                default: return OblaLio.Commands.ImprintInstanceType.IgnoreInstances;
            }
        }
    }
}
