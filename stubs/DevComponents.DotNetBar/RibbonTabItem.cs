// Stand-in for DevComponents.DotNetBar.RibbonTabItem (ribbon suite, no registry serves it): a ribbon tab: clicking it
// selects it on its ribbon, which shows the tab's panel; on a collapsed ribbon the panel pops up, and a second click
// closes the popup.
namespace DevComponents.DotNetBar
{
    public class RibbonTabItem : ButtonItem
    {
        public RibbonTabItem() { }

        public RibbonTabItem(string name) : base(name) { }

        public RibbonPanel Panel { get; set; }

        public RibbonTabItemGroup Group { get; set; }

        public int PaddingHorizontal { get; set; }

        /// <summary>The ribbon this tab is on, or null.</summary>
        public RibbonControl Ribbon => (ContainerControl as RibbonStrip)?.Ribbon;

        /// <summary>Selecting a tab (Checked) makes it the ribbon's selected tab.</summary>
        public new bool Checked
        {
            get => base.Checked;
            set
            {
                if (value && Ribbon != null) Ribbon.SelectedRibbonTabItem = this;
                else SetChecked(value);
            }
        }

        internal void SetChecked(bool value) => base.Checked = value;

        protected override void OnClick()
        {
            Checked = true;
            RibbonControl ribbon = Ribbon;
            if (ribbon != null && !ribbon.Expanded)
            {
                if (ribbon.IsPopupMode) ribbon.CloseRibbonPanelPopup();
                else ribbon.PopupRibbonPanel();
            }
            base.OnClick();
        }
    }
}
