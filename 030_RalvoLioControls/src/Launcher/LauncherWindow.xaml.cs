/*
 * A launcher window whose constructor merges resource dictionaries, gives the window the
 * appearance manager as its data context and the inner content the launcher view model. It also
 * binds a style element to SkinId through StyleConverter. Command handlers close, minimize, or
 * toggle between maximized and normal. A single press on the drag handle records whether the
 * window was maximized. The first mouse move after that press restores the window under the cursor
 * before dragging it. OnStateChanged swaps the restore button's image to match the new state.
 */
using RalvoLio.Controls.Command;
using RalvoLio.Controls.Generic;
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace RalvoLio.Controls.Launcher
{
    /// <summary>
    /// A window with no windowing style, but with a draggable area that has an evocative symbol.
    /// Interaction logic for LauncherWindow.xaml
    /// </summary>
    public partial class LauncherWindow
    {
        public LauncherWindow(ViewModels.Launcher.ILauncherViewModel viewModel,
            ViewModels.IResourceManagerViewModel resources, ViewModels.IAppearanceManagerViewModel appearance)
        {
            InitializeComponent();
            DataContext = appearance;

            // Merged dictionaries are searched from the last added back, so appearance colors
            // override shared resources, and those override the image dictionary.
            Resources.MergedDictionaries.Add(ImageResources);
            Resources.MergedDictionaries.Add(resources.Resources);
            Resources.MergedDictionaries.Add(appearance.Colors);

            content.DataContext = viewModel;
            // The binding has no source, so SkinId resolves against the data context the style
            // element inherits.
            Binding binding = new Binding("SkinId");
            binding.Converter = new StyleConverter();
            style.SetBinding(StyleProperty, binding);
        }

        private readonly ResourceDictionary ImageResources = new ResourceDictionary();

        private void close_OnExecute(ViewModels.ICommandViewModel sender)
        {
            Close();
        }

        private void restore_OnExecute(ViewModels.ICommandViewModel sender)
        {
            WindowState = (WindowState == System.Windows.WindowState.Normal) ? System.Windows.WindowState.Maximized : System.Windows.WindowState.Normal;
        }

        private void minimize_OnExecute(ViewModels.ICommandViewModel sender)
        {
            WindowState = System.Windows.WindowState.Minimized;
        }

        /// <summary>
        /// Set on a single press, cleared on the next mouse move, so the restore-while-dragging
        /// step runs at most once per press.
        /// </summary>
        private bool restoreLocation = false;

        private void dragMoveHandle_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var dragHandle = (LauncherWindowDragHandle)sender;
            // A double click toggles maximize instead of starting a drag.
            if (e.ClickCount == 2)
            {
                WindowState = (WindowState == System.Windows.WindowState.Normal) ? System.Windows.WindowState.Maximized : System.Windows.WindowState.Normal;
            }
            else
            {
                restoreLocation = WindowState == System.Windows.WindowState.Maximized;
                DragMove();
            }
        }

        private void dragMoveHandle_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // If the window is being dragged while maximized, have to restore it.
            if (restoreLocation)
            {
                restoreLocation = false;
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                {
                    // Centres the normal-size window horizontally on the cursor and puts the
                    // cursor halfway down the title bar. Example: cursor at screen x 800 with a
                    // restore width of 400 gives Left 600.
                    var point = PointToScreen(e.MouseDevice.GetPosition(this));
                    Left = point.X - (RestoreBounds.Width / 2);
                    Top = point.Y - titleBar.Height / 2;
                    WindowState = System.Windows.WindowState.Normal;
                    DragMove();
                }
            }
        }

        protected override void OnStateChanged(EventArgs e)
        {
            base.OnStateChanged(e);
            // Normal shows the maximize glyph, and Maximized or Minimized shows restore.
            // SetResourceReference looks the image up dynamically by key in the merged
            // dictionaries.
            string imageName = WindowState == System.Windows.WindowState.Normal ? "WindowMaximize" : "WindowRestore";
            restore.SetResourceReference(CommandProxy.ImageProperty, imageName);
        }
    }
}
