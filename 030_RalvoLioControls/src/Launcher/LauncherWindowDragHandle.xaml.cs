using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Launcher
{
    /// <summary>
    /// A simple control that marks the area used to drag a window.
    /// </summary>
    public class LauncherWindowDragHandle : UserControl
    {
        /// <summary>
        /// Its mouse handlers are attached in LauncherWindow.xaml.
        /// </summary>
        public LauncherWindowDragHandle()
        {
        }
    }
}
