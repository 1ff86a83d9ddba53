namespace Melmedex.Common.Interop.DSWBApplet
{
    public interface IDSAllowBusyAPICallEventArgs
    {
    }
}
