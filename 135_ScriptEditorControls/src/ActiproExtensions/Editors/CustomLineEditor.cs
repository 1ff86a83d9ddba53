/*
 * Single-line variant of the shared syntax editor whose document text is replaced whenever its
 * ILineEditorViewModel raises TextChanged. On each data context change the handler moves from the
 * old view model to the new one, so only the current view model drives the text.
 */
using ScriptEditorContracts.ViewModels;
using System.Windows;

namespace ScriptEditorControls.ActiproExtensions.Editors
{
    /// <summary>
    /// The custom line editor.
    /// </summary>
    public class CustomLineEditor : CustomSyntaxEditorBase
    {

        #region Constructors

        public CustomLineEditor()
        {
            IsMultiLine = false;
        }

        #endregion

        #region Overrides of FrameworkElement
        /// <summary>
        /// Called when [data context changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="dependencyPropertyChangedEventArgs">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        protected override void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            base.OnDataContextChanged(sender, dependencyPropertyChangedEventArgs);

            // Unsubscribing stops the previous view model from overwriting this editor's text
            // after the context moves on.
            if (dependencyPropertyChangedEventArgs.OldValue is ILineEditorViewModel oldViewModel)
            {
                oldViewModel.TextChanged -= OnTextChanged;


            }
            // Nothing is subscribed when the new context is not a line editor view model.
            if (dependencyPropertyChangedEventArgs.NewValue is not ILineEditorViewModel viewModel)
            {
                return;
            }
            viewModel.TextChanged += OnTextChanged;
        }

        private void OnTextChanged(object sender, string s)
        {
            // Each notification replaces the whole document text, and nothing happens when no
            // document is set.
            Document?.SetText(s);
        }
        #endregion


    }
}
