namespace Melmedex.Common.Interop.CAERepObjects
{
    public class _CAENormalLagrangeContactClass
    {
    }
}
