/*
 * Mini toolbar that lays its item container out vertically and adds the shared common button row.
 */
namespace OblaLio
{
    using UserInterface;
    using DevComponents.DotNetBar;

    internal class SmtPullWallFaceMiniToolbar : BasePullMiniToolbar
    {
        public SmtPullWallFaceMiniToolbar()
        {
            ItemContainer.LayoutOrientation = eOrientation.Vertical;
            AddCommonButtonRow();
        }
    }
}
