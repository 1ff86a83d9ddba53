/*
 * Code-behind for the script editor view without debug features. When the mouse enters the editor
 * container, it asks the bound view model to take focus and then gives keyboard focus to the
 * container's first child, if there is one.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RalvoLio.ViewModels.Script;

namespace RalvoLio.Controls.Script
{
    /// <summary>
    /// Interaction logic for ScriptControlNoDebug.xaml
    /// </summary>
    public partial class ScriptControlNoDebug : UserControl
    {
        public ScriptControlNoDebug()
        {
            InitializeComponent();
        }

        private void ScriptEditorContainer_OnMouseEnter(object sender, MouseEventArgs e)
        {
            // The view model is told first, so its focus runs before the keyboard focus moves to
            // the editor.
            if (this.DataContext is IFeatureTrackBlockViewModel viewModel)
            {
                viewModel.DoFocus();
            }
            if (scriptEditorContainer?.Children.Count > 0)
            {
                Keyboard.Focus(scriptEditorContainer.Children[0]);
            }
        }

        private void ScriptEditorContainer_OnLostFocus(object sender, RoutedEventArgs e)
        {
        }
    }
}
