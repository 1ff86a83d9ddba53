namespace Melmedex.Common.Interop.WBGUIDriver
{
    public class _WBCustomEnumsClass
    {
    }
}
