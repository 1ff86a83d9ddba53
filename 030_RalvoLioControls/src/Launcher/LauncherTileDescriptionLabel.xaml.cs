using System.Windows.Controls;

namespace RalvoLio.Controls.Launcher
{
    /// <summary>
    /// The user can supply a style to override most of the details.
    /// </summary>
    public class LauncherTileDescriptionLabel : Label
    {
    }
}
