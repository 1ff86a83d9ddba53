using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RalvoLio.Controls.Command;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;

namespace RalvoLio.Controls.Script
{
    /// <summary> Script editor control for displaying smart variable results in tabular format.
    /// </summary>
    public partial class ScriptEditorSmartVariableResultsControl : UserControl
    {
        #region Constructors

        /// <summary> Creates a new ScriptEditorSmartVariableResultsControl.
        /// </summary>
        public ScriptEditorSmartVariableResultsControl()
        {
            // Loads the XAML-defined row template and its event wiring.
            InitializeComponent();
        }

        #endregion Constructors

        #region Event Handlers

        /// <summary> Handler for MouseEnter event on data row control.
        /// </summary>
        /// <param name="sender"> Sender.
        /// </param>
        /// <param name="e"> Event arguments.
        /// </param>
        private void Row_MouseEnter(object sender, MouseEventArgs e)
        {
            // The row's DataContext is checked rather than cast, so a row bound to anything else
            // is left alone instead of throwing.
            IScriptEditorSmartVariableResultViewModel viewModel = ((FrameworkElement) sender).DataContext as IScriptEditorSmartVariableResultViewModel;
            if (viewModel == null)
            {
                return;
            }

            // Previewing stays true until the matching MouseLeave clears it, so the two handlers
            // must stay attached as a pair.
            viewModel.Previewing = true;
        }

        /// <summary> Handler for MouseLeave event on data row control.
        /// </summary>
        /// <param name="sender"> Sender.
        /// </param>
        /// <param name="e"> Event arguments.
        /// </param>
        private void Row_MouseLeave(object sender, MouseEventArgs e)
        {
            IScriptEditorSmartVariableResultViewModel viewModel = ((FrameworkElement) sender).DataContext as IScriptEditorSmartVariableResultViewModel;
            if (viewModel == null)
            {
                return;
            }

            // Clears the flag set on MouseEnter; a row left without this handler would keep
            // previewing.
            viewModel.Previewing = false;
        }

        /// <summary> Handles the OnExecute event for an "unbind" command, unbinding the result held in the command's tag.
        /// </summary>
        /// <param name="sender"> Sender object.
        /// </param>
        private void unbind_OnExecute(ICommandViewModel sender)
        {
            ((IScriptEditorSmartVariableResultViewModel) ((CommandProxy) sender).Tag).IsBound = false;
        }

        /// <summary> Handler for PreviewMouseLeftButtonDown event on data row control. Selects the row's result on double click.
        /// </summary>
        /// <param name="sender"> Sender.
        /// </param>
        /// <param name="e"> Mouse event arguments.
        /// </param>
        private void Grid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The first click of a double click still arrives here with a count of 1 and is
            // ignored, so only the second click selects.
            if (e.ClickCount != 2)
            {
                return;
            }
            ((IScriptEditorSmartVariableResultViewModel) ((FrameworkElement) sender).DataContext).Select();
        }

        #endregion Event Handlers
    }
}
