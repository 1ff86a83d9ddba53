namespace Melmedex.Common.Interop.MelmedexWB
{
    public class _WBSessionClass
    {
    }
}
