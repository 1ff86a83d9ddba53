namespace Melmedex.Common.Interop.WBControls
{
    public interface IWBTreeViewCtrl2
    {
    }
}
