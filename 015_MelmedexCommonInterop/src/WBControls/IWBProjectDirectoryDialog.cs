namespace Melmedex.Common.Interop.WBControls
{
    public interface IWBProjectDirectoryDialog
    {
    }
}
