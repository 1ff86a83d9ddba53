/*
 * Code-behind that passes the smart-variable form's user actions to its view model. The view model
 * is taken from the sender's DataContext, or from the Tag of the CommandProxy that raised a
 * command. Hovering highlights the parent and leaving removes the highlight. OK closes the form,
 * and Cancel restores it first and then closes it.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RalvoLio.Controls.Command;
using RalvoLio.ViewModels.Script;

namespace RalvoLio.Controls.Script;

public partial class ScriptEditorSmartVariableControl : UserControl
{
    public ScriptEditorSmartVariableControl()
    {
        InitializeComponent();
    }

    private void OpenParent_OnExecute(ViewModels.ICommandViewModel sender)
    {
        // Hard casts: a sender that is not a CommandProxy, or a Tag of another type, throws
        // instead of being ignored.
        var viewModel = (IScriptEditorSmartVariableViewModel) ((CommandProxy) sender).Tag;
        viewModel.OpenParent();
    }

    private void UIElement_OnMouseEnter(object sender, MouseEventArgs e)
    {
        if (((FrameworkElement) sender).DataContext is not IScriptEditorSmartVariableViewModel viewModel)
            return;
        viewModel.HighlightParent();
        // The event is marked handled only when a view model was found; other senders leave it
        // untouched.
        e.Handled = true;
    }

    private void UIElement_OnMouseLeave(object sender, MouseEventArgs e)
    {
        if (((FrameworkElement) sender).DataContext is not IScriptEditorSmartVariableViewModel viewModel)
            return;
        viewModel.UnHighlight();
        e.Handled = true;
    }

    private void OKButton_Click(object sender, RoutedEventArgs e)
    {
        if (((FrameworkElement) sender).DataContext is not IScriptEditorSmartVariableViewModel smartVariable)
            return;
        smartVariable.FormClose();
    }

    private void CancelButton_Click(object sender, RoutedEventArgs e)
    {
        if (((FrameworkElement) sender).DataContext is not IScriptEditorSmartVariableViewModel smartVariable)
            return;
        // Restore comes before FormClose, so the form closes in its restored state; the OK path
        // closes without restoring.
        smartVariable.Restore();
        smartVariable.FormClose();
    }
}
