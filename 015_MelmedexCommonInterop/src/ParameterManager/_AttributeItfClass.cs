namespace Melmedex.Common.Interop.ParameterManager
{
    public class _AttributeItfClass
    {
    }
}
