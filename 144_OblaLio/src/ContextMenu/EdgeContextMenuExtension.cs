using OblaLio.UICommands;

namespace OblaLio.ContextMenu
{
    /// <summary>
    /// The edge menu: in the main menu, the component items the face and body menus share.
    /// </summary>
    [Extension(typeof(INominalEdge))]
    internal class EdgeContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            if (!(e.Target is INominalEdge))
                return;

            int index = 0;
            if (e.MenuInfo.Id == MenuId.Main)
            {
                FaceContextMenuExtension.AddComponentMenuItems(e, ref index);
            }
        }
    }
}
