// Stand-in for DevComponents.Editors.InputButtonSettings (editors of the ribbon suite, no registry serves it): a button
// of an input box and the key that presses it.
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    public class InputButtonSettings
    {
        public bool Visible { get; set; }

        public eShortcut Shortcut { get; set; }
    }
}
