/*
 * Code-behind for the WPF script editor control. It tracks DataContext changes, unsubscribing from
 * the old context's PropertyChanged and subscribing to the new one, and applies the theme when an
 * IScriptEditorViewModel attaches and whenever its Theme property changes. Applying a theme swaps
 * the shared ThemeManager theme, clears and re-registers the classification types, and then
 * imports highlighting styles from the view model's Theme text. A preview mouse handler on tab
 * headers cancels clicks the view model refuses or that land on disabled tabs.
 */
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ActiproSoftware.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using ActiproSoftware.Windows.Themes;
using ScriptEditorContracts.ViewModels;

namespace ScriptEditorControls.Controls
{
    public partial class ScriptEditorControl
    {
        public ScriptEditorControl()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        /// The writer is flushed but not disposed, because disposing it would close the stream; the
        /// position is reset to 0 so readers start at the beginning, and the caller owns and
        /// disposes the stream.
        /// </summary>
        public static Stream GenerateStreamFromString(string s)
        {
            var stream = new MemoryStream();
            var writer = new StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Any non-null Theme string selects MetroDark, and only a null one selects MetroLight; the
        /// theme and registry are shared instances, not per-control state.
        /// </summary>
        private static void SetTheme(IScriptEditorViewModel vm)
        {
            ThemeManager.CurrentTheme = vm?.Theme != null
                ? ThemeName.MetroDark.ToString()
                : ThemeName.MetroLight.ToString();

            // ToArray copies the types before Unregister changes the registry; a null registry or
            // list gives an empty array, so the loop body never runs.
            foreach (var classType in AmbientHighlightingStyleRegistry.Instance?.ClassificationTypes?.ToArray() ??
                                      new IClassificationType[] { })
            {
                AmbientHighlightingStyleRegistry.Instance.Unregister(classType);
            }

            new ActiproSoftware.Windows.Controls.SyntaxEditor.DisplayItemClassificationTypeProvider()
                .RegisterAll();

            new ActiproSoftware.Text.Languages.Python.Implementation.PythonClassificationTypeProvider()
                .RegisterAll();

            ActiproExtensions.Providers.CustomClassificationTagger.RegisterClassification();

            // With no Theme text, only the light theme and the default registrations above remain
            // in effect.
            if (vm?.Theme == null)
            {
                return;
            }

            using (var stream = GenerateStreamFromString(vm.Theme))
            {
                AmbientHighlightingStyleRegistry.Instance?.ImportHighlightingStyles(stream);
            }
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Detaching the old context keeps it from retheming this control and stops handlers
            // from piling up across context switches.
            if (e.OldValue is System.ComponentModel.INotifyPropertyChanged oldInpc)
            {
                oldInpc.PropertyChanged -= DataOnPropertyChanged;
            }

            if (e.NewValue is System.ComponentModel.INotifyPropertyChanged inpc)
            {
                inpc.PropertyChanged += DataOnPropertyChanged;
                // The theme is applied at once on attach, since PropertyChanged only reports later
                // changes; a view model that does not implement INotifyPropertyChanged is never
                // themed.
                if (inpc is IScriptEditorViewModel vm)
                {
                    SetTheme(vm);
                }
            }
        }

        private void DataOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The sender, not the current DataContext, is themed; a null or empty property name is
            // ignored here.
            if (!(sender is IScriptEditorViewModel vm) || e?.PropertyName != nameof(IScriptEditorViewModel.Theme))
            {
                return;
            }

            SetTheme(vm);
        }

        /// <summary>
        /// Marking the preview event handled cancels the click; clicks originating on a Button
        /// inside the tab pass through untouched.
        /// </summary>
        private void Tab_OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e != null && !(e.Source is Button) && sender is FrameworkElement fe)
            {
                if (!(fe.DataContext is ITabItemWrapperViewModel tab))
                {
                    return;
                }

                if (DataContext is IScriptEditorViewModel vm)
                {
                    e.Handled = !vm.AllowTabChange(tab);
                }

                // The OR keeps an earlier refusal: if the view model allows the change but the tab
                // is disabled, Handled becomes true, and a disabled tab is blocked even without an
                // IScriptEditorViewModel DataContext.
                e.Handled = e.Handled || !tab.Enabled;
            }
        }
    }
}
