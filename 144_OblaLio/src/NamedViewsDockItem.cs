namespace OblaLio
{
    using OblaLio.Properties;

    /// <summary>
    /// Represents the Named Views dock item.
    /// </summary>
    internal class NamedViewsDockItem : PanelDockItem
    {
        /// <summary>Gets the title.</summary>
        protected override string TitleText =>
            Resources.DockingBarNamedViewsTitle;
    }
}
