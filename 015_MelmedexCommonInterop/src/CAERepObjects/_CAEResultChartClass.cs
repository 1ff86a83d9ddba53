namespace Melmedex.Common.Interop.CAERepObjects
{
    public class _CAEResultChartClass
    {
    }
}
