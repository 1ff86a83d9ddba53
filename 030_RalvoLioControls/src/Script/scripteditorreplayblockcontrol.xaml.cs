/*
 * Shows a replay block's editor and parameter content in popups attached to dropdown buttons, and
 * lets a previewing block be dragged while the mouse is over this control. When a dropdown opens,
 * its content, if it is a Control, goes into a Grid inside a new Popup kept in _scriptPopup; the
 * matching close handler empties that Grid, drops the popup and resets the button. Both dropdown
 * paths share _scriptPopup, and each close handler relies on the button that its open handler
 * stored. Only the editor path raises ScriptOpening and ScriptClosing.
 */
using System.CodeDom.Compiler;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.Extensions;
using RalvoLio.ViewModels.Script;
using Binding = System.Windows.Data.Binding;
using Button = System.Windows.Controls.Button;
using Grid = System.Windows.Controls.Grid;
using Point = System.Windows.Point;
using ToolTip = System.Windows.Controls.ToolTip;

namespace RalvoLio.Controls.Script;

public partial class ScriptEditorReplayBlockControl : ReplayBlockControlBase
{
    /// <summary>
    /// Identifies the EditorContent dependency property
    /// </summary>
    public static readonly DependencyProperty EditorContentProperty = DependencyProperty.Register(
        nameof(EditorContent), typeof(object),
        typeof(ScriptEditorReplayBlockControl),
        new PropertyMetadata("Placeholder for Editor"));

    /// <summary>
    /// Identifies the EditorContentTemplate dependency property
    /// </summary>
    public static readonly DependencyProperty EditorContentTemplateProperty = DependencyProperty.Register(
        nameof(EditorContentTemplate), typeof(DataTemplate),
        typeof(ScriptEditorReplayBlockControl),
        new PropertyMetadata(null));

    /// <summary>
    /// Identifies the ParameterContent dependency property
    /// </summary>
    public static readonly DependencyProperty ParameterContentProperty = DependencyProperty.Register(
        nameof(ParameterContent), typeof(object),
        typeof(ScriptEditorReplayBlockControl),
        new PropertyMetadata("Placeholder for Parameter"));

    /// <summary>
    /// Identifies the ParameterContentTemplate dependency property
    /// </summary>
    public static readonly DependencyProperty ParameterContentTemplateProperty =
        DependencyProperty.Register(nameof(ParameterContentTemplate), typeof(DataTemplate),
            typeof(ScriptEditorReplayBlockControl),
            new PropertyMetadata(null));

    public static readonly DependencyProperty TreeViewItemContainerStyleProperty =
        DependencyProperty.Register(nameof(TreeViewItemContainerStyle), typeof(Style),
            typeof(ScriptEditorReplayBlockControl), new PropertyMetadata(null));

    /// <summary>
    /// Holds the popup built by the last open handler that got Control content; a close handler
    /// sets it back to null.
    /// </summary>
    private Popup _scriptPopup;
    /// <summary>
    /// Stored on open so MelmedexDropdownButton_OnClosed can set IsOpen back to false.
    /// </summary>
    private MelmedexDropdownButton _button;
    private MelmedexDropdownButton _parameterButton;
    /// <summary>
    /// The block whose CanDrag was switched on at mouse enter, kept so mouse leave switches off
    /// that same block.
    /// </summary>
    private IFeatureTrackBlockViewModel _canDragBlock;

    public ScriptEditorReplayBlockControl()
    {
        InitializeComponent();
        MainGrid = MainGrid;
    }

    /// <summary>
    /// The default is a string placeholder, not a Control, so the editor dropdown builds no popup
    /// until a Control is assigned.
    /// </summary>
    public object EditorContent
    {
        get => GetValue(EditorContentProperty);
        set => SetValue(EditorContentProperty, value);
    }

    public DataTemplate EditorContentTemplate
    {
        get => (DataTemplate) GetValue(EditorContentTemplateProperty);
        set => SetValue(EditorContentTemplateProperty, value);
    }

    /// <summary>
    /// Defaults to a string as well, so ParameterButton_OnOpened returns early until a Control is
    /// set.
    /// </summary>
    public object ParameterContent
    {
        get => GetValue(ParameterContentProperty);
        set => SetValue(ParameterContentProperty, value);
    }

    public DataTemplate ParameterContentTemplate
    {
        get => (DataTemplate) GetValue(ParameterContentTemplateProperty);
        set => SetValue(ParameterContentTemplateProperty, value);
    }

    public Style TreeViewItemContainerStyle
    {
        get => (Style) GetValue(TreeViewItemContainerStyleProperty);
        set => SetValue(TreeViewItemContainerStyleProperty, value);
    }

    protected void ParameterButton_OnOpened(object sender, RoutedEventArgs e)
    {
        // Stored before the Control check, so the close handler can still reset the button when no
        // popup was built.
        _parameterButton = sender as MelmedexDropdownButton;
        if (ParameterContent is not Control)
            return;
        _scriptPopup = new Popup();
        var grid = new Grid();
        // An element can have only one parent, which is why the close handler clears this Grid to
        // free the content for the next opening.
        grid.Children.Add(ParameterContent as Control);
        _scriptPopup.Child = grid;
        _scriptPopup.PlacementTarget = _parameterButton;
        // The popup follows the button's state at this moment, so a button that is already closed
        // leaves it hidden.
        _scriptPopup.IsOpen = _parameterButton.IsOpen;
        // Shown at the mouse position, while the editor popup is placed below its button.
        _scriptPopup.Placement = PlacementMode.Mouse;
        // With StaysOpen true, clicks elsewhere do not close the popup; only the close handler
        // does.
        _scriptPopup.StaysOpen = true;
        _scriptPopup.ClearTopmost();
        _scriptPopup.CaptureMouse();
        // Focus moves to this control first and then to the content, so keyboard input reaches the
        // parameter editor.
        Focus();
        (ParameterContent as Control)?.Focus();
        Keyboard.Focus(ParameterContent as Control);
    }

    protected void ParameterButton_OnClosed(object sender, RoutedEventArgs e)
    {
        // The popup is null when the opening content was not a Control.
        if (_scriptPopup is not null)
        {
            _scriptPopup.IsOpen = false;
            if (_scriptPopup.Child is Grid grid)
                grid.Children.Clear();
            _scriptPopup.Child = null;
        }

        // Depends on ParameterButton_OnOpened having stored the button.
        _parameterButton.IsOpen = false;
        _scriptPopup = null;
    }

    protected void MelmedexDropdownButton_OnOpened(object sender, RoutedEventArgs e)
    {
        _button = sender as MelmedexDropdownButton;
        // Skips content that is not a Control, and a Control that still has a parent, such as one
        // held in an earlier popup's Grid.
        if (EditorContent is not Control control || control?.Parent != null)
            return;
        _scriptPopup = new Popup();
        var grid = new Grid();
        grid.Children.Add(control);
        _scriptPopup.Child = grid;
        _scriptPopup.PlacementTarget = _button;
        _scriptPopup.IsOpen = _button.IsOpen;
        _scriptPopup.Placement = PlacementMode.Bottom;
        _scriptPopup.StaysOpen = true;
        _scriptPopup.ClearTopmost();
        _scriptPopup.CaptureMouse();
        Keyboard.Focus(EditorContent as Control);
        // Raised only after a popup is built; the early returns above raise nothing.
        ScriptOpening?.Invoke(this, System.EventArgs.Empty);
    }

    protected void MelmedexDropdownButton_OnClosed(object sender, RoutedEventArgs e)
    {
        if (_scriptPopup is not null)
        {
            _scriptPopup.IsOpen = false;
            if (_scriptPopup.Child is Grid grid)
                grid.Children.Clear();
            _scriptPopup.Child = null;
        }

        _button.IsOpen = false;
        _scriptPopup = null;
        // Raised on every close, even when opening built no popup and so raised no ScriptOpening.
        ScriptClosing?.Invoke(this, System.EventArgs.Empty);
    }

    private void UIElement_OnMouseEnter(object sender, MouseEventArgs e)
    {
        // Without a feature track manager, hovering changes no block.
        if (ViewModel.FeatureTrackManager is null)
            return;
        // Walks the flattened chain forward from StartBlock and takes the first block marked
        // Previewing; for blocks A, B, C where only B and C preview, B gets CanDrag.
        var block = ViewModel
            .FeatureTrackManager.StartBlock.GetForwardFlattened()
            .FirstOrDefault(b => b.Previewing);
        if (block is null)
            return;
        _canDragBlock = block;
        block.CanDrag = true;
    }

    private void UIElement_OnMouseLeave(object sender, MouseEventArgs e)
    {
        // Only the remembered block is reset, even if another block is previewing by now.
        if (_canDragBlock is not null)
        {
            _canDragBlock.CanDrag = false;
            _canDragBlock = null;
        }
    }

    private void MelmedexDropdownButton_OnOpening(object sender, RoutedEventArgs e)
    {
        // A sender whose DataContext is not a block is ignored; otherwise the block's output
        // parameters are set on this event.
        var block = ((FrameworkElement) sender).DataContext as IFeatureTrackBlockViewModel;
        block?.SetOutputParameters();
    }

    /// <summary>
    /// The block's script editor (EditorContent) is shown in its dropdown, and hidden again: the script editor control
    /// that holds this control attaches to the script then, and lets it go.
    /// </summary>
    public event System.EventHandler ScriptOpening;

    /// <summary>
    /// Raised at the end of the editor dropdown's close handler, after the popup has been torn
    /// down.
    /// </summary>
    public event System.EventHandler ScriptClosing;
}
