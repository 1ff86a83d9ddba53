namespace Melmedex.Common.Interop.WBControls
{
    public interface IWBContextChangeEventArgs
    {
    }
}
