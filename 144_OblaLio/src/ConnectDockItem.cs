namespace OblaLio
{
    using OblaLio.Properties;

    /// <summary>
    /// Represents the Connect dock item.
    /// </summary>
    internal class ConnectDockItem : PanelDockItem
    {
        private readonly ConnectInfoPanel panel;

        /// <summary>
        /// The dock item named "connectDockItem", holding its panel.
        /// </summary>
        public ConnectDockItem()
            : base("connectDockItem")
        {
            panel = new ConnectInfoPanel();
            Control = panel;
        }

        /// <summary>Gets the title.</summary>
        protected override string TitleText =>
            Resources.DockingBarConnectTitle;

        /// <summary>
        /// Empty override: the base language update does not run for this item.
        /// </summary>
        public override void UpdateLanguage()
        {
        }
    }
}
