namespace OblaLio.UICommands
{
    /// <summary>
    /// The user's custom shortcuts as the custom shortcuts file holds them.
    /// </summary>
    public class Shortcuts
    {
        ShortcutList shortcutList = new ShortcutList();

        public ShortcutList ShortcutList
        {
            get { return shortcutList; }
            set { shortcutList = value ?? new ShortcutList(); }
        }
    }
}
