namespace Melmedex.Common.Interop.WBStartPage
{
    public class _WBCADGeometryOptionsClass
    {
    }
}
