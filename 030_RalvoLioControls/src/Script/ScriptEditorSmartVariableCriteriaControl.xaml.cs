/*
 * Code-behind that turns row and element events on the criteria list into changes on each
 * criterion's view model. Entering and leaving a row sets and clears Previewing. The enable
 * command flips Enabled on the criterion held in the CommandProxy Tag. Slider drag completion and
 * the open command go to the criterion found in the sender's DataContext, and hovering other
 * elements toggles the internal highlight.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using RalvoLio.Controls.Command;
using RalvoLio.ViewModels.Script;
using MouseEventHandler = System.Windows.Input.MouseEventHandler;

namespace RalvoLio.Controls.Script;

public partial class ScriptEditorSmartVariableCriteriaControl : UserControl
{
    public Action<object> UpdateSearchAction { get; set; }

    public ScriptEditorSmartVariableCriteriaControl()
    {
        InitializeComponent();
    }

    private void Row_MouseEnter(object sender, MouseEventArgs e)
    {
        if (((FrameworkElement) sender).DataContext is not IScriptEditorSmartVariableCriteriaViewModel criteria)
            return;
        // Previewing stays true until Row_MouseLeave runs for a row with the same kind of
        // DataContext.
        criteria.Previewing = true;
    }

    private void Row_MouseLeave(object sender, MouseEventArgs e)
    {
        if (((FrameworkElement) sender).DataContext is not IScriptEditorSmartVariableCriteriaViewModel criteria)
            return;
        criteria.Previewing = false;
    }

    private void isEnabled_OnExecute(ViewModels.ICommandViewModel sender)
    {
        var criteria = (IScriptEditorSmartVariableCriteriaViewModel) ((CommandProxy) sender).Tag;
        // A toggle, so two runs of the command give back the starting value.
        criteria.Enabled = !criteria.Enabled;
    }

    private void Grid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
    {
    }

    private void Slider_DragCompleted(object sender, DragCompletedEventArgs args)
    {
        // Unlike the mouse handlers, this hard cast throws if the DataContext is not a criteria
        // view model; the sender and the drag arguments are passed on unchanged.
        var criteria = (IScriptEditorSmartVariableCriteriaViewModel) ((FrameworkElement) sender).DataContext;
        criteria.Slider_DragCompleted(sender, args);
    }

    private void OpenInternal_OnExecute(ViewModels.ICommandViewModel sender)
    {
        // Here the sender itself is cast to FrameworkElement and its DataContext is read, where
        // isEnabled_OnExecute reads the CommandProxy Tag instead.
        var criteria = (IScriptEditorSmartVariableCriteriaViewModel) ((FrameworkElement) sender).DataContext;
        criteria.OpenInternal();
    }

    private void UIElement_OnMouseEnter(object sender, MouseEventArgs e)
    {
        // A non-criteria DataContext is ignored, and the event is not marked handled.
        if (((FrameworkElement) sender).DataContext is IScriptEditorSmartVariableCriteriaViewModel viewModel)
            viewModel.HighlightInternal();
    }

    private void UIElement_OnMouseLeave(object sender, MouseEventArgs e)
    {
        if (((FrameworkElement) sender).DataContext is IScriptEditorSmartVariableCriteriaViewModel viewModel)
            viewModel.UnHighLight();
    }
}
