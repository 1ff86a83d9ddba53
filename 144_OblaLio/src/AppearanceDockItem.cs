namespace OblaLio
{
    using OblaLio.Properties;

    /// <summary>
    /// Represents the Appearance dock item.
    /// </summary>
    internal class AppearanceDockItem : PanelDockItem
    {
        private readonly AppearancePanel panel;

        /// <summary>
        /// The dock item named "appearanceDockItem", holding its panel.
        /// </summary>
        public AppearanceDockItem()
            : base("appearanceDockItem")
        {
            panel = new AppearancePanel();
            Control = panel;
        }

        /// <summary>
        /// Gets the title.
        /// </summary>
        protected override string TitleText =>
                Resources.DockingBarAppearanceTitle;

        /// <summary>
        /// Refreshes the hosted panel, then runs the base language update.
        /// </summary>
        public override void UpdateLanguage()
        {
            panel.UpdateLanguage();
            base.UpdateLanguage();
        }
    }
}
