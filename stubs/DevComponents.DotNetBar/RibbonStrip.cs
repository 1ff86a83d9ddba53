// Stand-in for DevComponents.DotNetBar.RibbonStrip (ribbon suite, no registry serves it): the strip at the top of the
// ribbon that shows the quick access toolbar and the tabs; clicking a tab selects it.
namespace DevComponents.DotNetBar
{
    public class RibbonStrip : ItemControl
    {
        private readonly RibbonControl ribbon;

        internal RibbonStrip(RibbonControl ribbon)
        {
            this.ribbon = ribbon;
            QuickToolbarContainer = new ItemContainer { ContainerControl = this };
        }

        internal ItemContainer QuickToolbarContainer { get; }

        internal SubItemsCollection QuickToolbarItems => QuickToolbarContainer.SubItems;

        internal RibbonControl Ribbon => ribbon;

        public RibbonTabItem SelectedRibbonTabItem
        {
            get => ribbon.SelectedRibbonTabItem;
            set => ribbon.SelectedRibbonTabItem = value;
        }
    }
}
