// Stand-in for DevComponents.DotNetBar.SystemCaptionItem (ribbon suite, no registry serves it): the system item that
// holds a form's caption buttons on the ribbon.
namespace DevComponents.DotNetBar
{
    public class SystemCaptionItem : BaseItem
    {
        public SystemCaptionItem()
        {
            SystemItem = true;
            CanCustomize = false;
        }
    }
}
