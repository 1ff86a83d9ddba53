namespace Melmedex.Common.Interop.ParaMeshAddin
{
    public class _WB2HandlerClass
    {
    }
}
