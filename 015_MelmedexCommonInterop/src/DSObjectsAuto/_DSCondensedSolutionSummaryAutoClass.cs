namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public class _DSCondensedSolutionSummaryAutoClass
    {
    }
}
