/*
 * Shows console output in a rich text box and keeps its colors in step with the theme of the
 * script editor that owns the console view model. When the data context changes, the control stops
 * listening to the old view model's parent, loads the new view model's output document, listens to
 * the new parent's property changes and applies its theme at once. Later Theme notifications from
 * that parent re-apply the colors. New text scrolls the box to the end, and the Clear button asks
 * the current view model to clear its output.
 */
using System.Windows;
using System.Windows.Controls;
using ScriptEditorContracts.ViewModels;

namespace ScriptEditorControls.Controls
{
    /// <summary>
    /// Interaction logic for ConsoleControl.xaml
    /// </summary>
    public partial class ConsoleControl : UserControl
    {
        public ConsoleControl()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // Detaching from the previous parent keeps a replaced console from still recoloring
            // itself when an editor it no longer belongs to changes theme.
            if (dependencyPropertyChangedEventArgs.OldValue is IConsoleViewModel oldVm &&
                oldVm.Parent is System.ComponentModel.INotifyPropertyChanged oldUpdateVm)
                oldUpdateVm.PropertyChanged -= OnPropertyChanged;

            // A data context that is not a console view model leaves the current document and
            // colors as they are.
            if (!(dependencyPropertyChangedEventArgs.NewValue is IConsoleViewModel vm)) return;
            // The output document is taken from the view model on each data context change rather
            // than bound, so a new view model always brings its own document.
            if (OutputText != null) OutputText.Document = vm.GetNewOutput();

            if (vm.Parent is System.ComponentModel.INotifyPropertyChanged updateVm)
                updateVm.PropertyChanged += OnPropertyChanged;
            SetTheme(vm.Parent);
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only notifications raised by a script editor view model are handled, and of those
            // only changes to Theme.
            if (!(sender is IScriptEditorViewModel vm)) return;
            if (e?.PropertyName != nameof(vm.Theme)) return;
            SetTheme(vm);
        }

        private void SetTheme(IScriptEditorViewModel vm)
        {
            // Any non-null Theme value counts as dark and gives white text on black. A null Theme,
            // or a null view model, gives black text on white.
            if (vm?.Theme != null && OutputText != null)
            {
                //set background color to black
                OutputText.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);//dark
                OutputText.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);//dark
            }
            else
            {
                if (OutputText != null)
                {
                    OutputText.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);//light
                    OutputText.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);//light
                }
            }
        }
        private void OutputText_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Scrolling on every text change keeps the newest console output in view.
            OutputText?.ScrollToEnd();
        }

        private void Clear_OnClick(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is IConsoleViewModel iConsole)) return;
            iConsole.ClearOutput();
        }
    }
}
