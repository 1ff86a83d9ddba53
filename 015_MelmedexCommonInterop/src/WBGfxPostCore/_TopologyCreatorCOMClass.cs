namespace Melmedex.Common.Interop.ModelConversion
{
    public class _TopologyCreatorCOMClass
    {
    }
}
