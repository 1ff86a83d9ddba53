namespace Melmedex.Common.Interop.FEApplet
{
    public class _WB2FEAppletHandlerClass
    {
    }
}
