namespace Melmedex.Common.Interop.DesignAssessmentAssembly
{
    public class _ControllerClass
    {
    }
}
