namespace Melmedex.Common.Interop.MelmedexBRep
{
    public class _DSFacetedGeometryProviderCOMClass
    {
    }
}
