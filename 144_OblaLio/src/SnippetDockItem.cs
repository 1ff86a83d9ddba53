using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Docked snippet panel, shown with the snippet ribbon tab (IncubatorOptions.SnippetRibbonTab).
    /// </summary>
    internal class SnippetDockItem : PanelDockItem
    {
        public SnippetDockItem()
            : base("snippetDockItem")
        {
            Control = new SnippetPanel { Dock = DockStyle.Fill };
        }

        protected override string TitleText => "Snippets";
    }
}
