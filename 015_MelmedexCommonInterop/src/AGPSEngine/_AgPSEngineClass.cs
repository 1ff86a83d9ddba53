namespace Melmedex.Common.Interop.AGPSEngine
{
    public class _AgPSEngineClass
    {
    }
}
