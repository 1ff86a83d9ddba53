namespace Melmedex.Common.Interop.WBResultReaderPlugin_ABAQUS
{
    public class _WBReaderPlugin_ODBMTClass
    {
    }
}
