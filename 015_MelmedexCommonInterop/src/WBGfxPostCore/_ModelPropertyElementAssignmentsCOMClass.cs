namespace Melmedex.Common.Interop.ModelConversion
{
    public class _ModelPropertyElementAssignmentsCOMClass
    {
    }
}
