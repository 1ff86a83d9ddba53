using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Docked help panel of the upper right "Help" bar (with the GD&amp;T tools); InitializeHelpPanel and
    /// UninitializeHelpPanel show and hide it.
    /// </summary>
    internal class HelpDockItem : PanelDockItem
    {
        public HelpDockItem()
            : base("helpDockItem")
        {
            Control = new System.Windows.Forms.Panel { Dock = DockStyle.Fill };
        }

        protected override string TitleText => "Help";
    }
}
