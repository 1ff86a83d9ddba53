/*
 * Tooltip data that adds a settable shortcut text to the base tooltip information.
 */
using DevComponents.DotNetBar;

namespace OblaLio
{
    internal class TooltipInfo : SuperTooltipInfo
    {
        private string shortcutText;

        public string ShortcutText
        {
            get { return shortcutText; }
            set { shortcutText = value; }
        }
    }
}
