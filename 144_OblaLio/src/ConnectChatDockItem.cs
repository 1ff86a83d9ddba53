namespace OblaLio
{
    using OblaLio.Properties;

    /// <summary>
    /// Represents the Connect Chat dock item.
    /// </summary>
    internal class ConnectChatDockItem : PanelDockItem
    {
        private readonly ConnectChatPanel panel;

        /// <summary>
        /// The dock item named "connectChatDockItem", holding its panel.
        /// </summary>
        public ConnectChatDockItem()
            : base("connectChatDockItem")
        {
            panel = new ConnectChatPanel();
            Control = panel;
        }

        /// <summary>Gets the title.</summary>
        protected override string TitleText =>
            Resources.DockingBarConnectChatTitle;

        /// <summary>
        /// Empty override: the base language update does not run for this chat item.
        /// </summary>
        public override void UpdateLanguage()
        {
        }
    }
}
