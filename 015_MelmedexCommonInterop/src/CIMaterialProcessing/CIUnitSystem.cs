namespace Melmedex.Common.Interop.CIMaterialProcessing
{
    public enum CIUnitSystem
    {
    }
}
