/*
 * Code-behind for the script editor view. When the mouse enters the editor container, it asks the
 * view model to take focus and gives keyboard focus to the container's first child. SetUpParameter
 * switches the view to a compact, fixed-size layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RalvoLio.ViewModels.Script;

namespace RalvoLio.Controls.Script
{
    /// <summary>
    /// Interaction logic for ScriptControl.xaml
    /// </summary>
    public partial class ScriptControl : UserControl
    {
        public ScriptControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fixes the container at 35 by 400 and collapses the snippet button.
        /// </summary>
        public void SetUpParameter()
        {
            scriptEditorContainer.Height = 35;
            scriptEditorContainer.Width = 400;
            snippetButton.Visibility = Visibility.Collapsed;
        }

        private void ScriptEditorContainer_OnMouseEnter(object sender, MouseEventArgs e)
        {
            if (this.DataContext is IFeatureTrackBlockViewModel viewModel)
            {
                viewModel.DoFocus();
            }
            // The null-conditional check gives null when the container is missing, and the
            // comparison is then false, so focus is only moved when a child exists.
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
