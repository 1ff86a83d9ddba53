using System.ComponentModel;

namespace OblaLio.UICommands
{
    /// <summary>
    /// The custom shortcuts, in the order the user made them; a grid bound to the list shows additions and
    /// removals at once.
    /// </summary>
    public class ShortcutList : BindingList<Shortcut>
    {
    }
}
