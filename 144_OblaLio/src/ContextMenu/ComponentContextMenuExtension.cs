using OblaLio.UICommands;

namespace OblaLio.ContextMenu
{
    /// <summary>
    /// The component menu: simulation items first (the body menu's, which take components), then
    /// Open Component.
    /// </summary>
    [Extension(typeof(IComponent))]
    internal class ComponentContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            IComponent component = e.Target as IComponent;
            if (component == null)
                return;

            int index = 0;
            if (BodyContextMenuExtension.AddSpecialResultsBodyMenuItems(component, e, ref index))
            {
                e.InsertMenuSeparator(index++);
            }
            e.InsertMenuItem(index++, "OpenComponent");
        }
    }
}
