namespace OblaLio
{
    using OblaLio.Properties;

    /// <summary>
    /// Represents the Named Views dock item.
    /// </summary>
    internal class NamedViewsDockItem : PanelDockItem
    {
        /// <summary>
        /// The dock item named "namedViewsDockItem", holding the named views tree.
        /// </summary>
        public NamedViewsDockItem(MainForm mainForm)
            : base("namedViewsDockItem")
        {
            Control = new NamedViewsTree { Dock = System.Windows.Forms.DockStyle.Fill };
        }

        /// <summary>Gets the title.</summary>
        protected override string TitleText =>
            Resources.DockingBarNamedViewsTitle;
    }
}
