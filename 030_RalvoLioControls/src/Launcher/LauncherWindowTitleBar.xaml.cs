/*
 * UserControl subclass with an empty constructor and no other members.
 */
using System.Windows.Controls;

namespace RalvoLio.Controls.Launcher
{
    public class LauncherWindowTitleBar : UserControl
    {
        public LauncherWindowTitleBar()
        {
        }
    }
}
