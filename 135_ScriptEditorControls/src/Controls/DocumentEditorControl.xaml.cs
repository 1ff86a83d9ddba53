/*
 * Hosts a SyntaxEditor and keeps the application-wide Actipro theme and highlighting styles in
 * step with the Theme of the parent script editor view model. The constructor turns on mouse-wheel
 * zoom and subscribes to data context changes. A new data context is subscribed to, and the theme
 * of its Parent is applied at once. After that, Theme notifications from a document editor view
 * model, or from a tab wrapper whose DataObject is one, apply it again. SetTheme is static and
 * changes global state: the current theme, the ambient highlighting style registry and the default
 * image set, so it affects every editor in the process.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ActiproSoftware.Windows;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using ActiproSoftware.Windows.Themes;
using ScriptEditorContracts.ViewModels;
using ScriptEditorControls.ActiproExtensions.Editors;
using ScriptEditorControls.ActiproExtensions.Providers;
using System.IO;

namespace ScriptEditorControls.Controls
{
    /// <summary>
    /// Interaction logic for DocumentEditorControl.xaml
    /// </summary>
    public partial class DocumentEditorControl : UserControl
    {
        public DocumentEditorControl()
        {
            InitializeComponent();

            // When the named editor is missing, the constructor returns before subscribing to
            // DataContextChanged, so no theme is ever applied by this control.
            if (SyntaxEditor == null) return;
            SyntaxEditor.IsMouseWheelZoomEnabled = true;
            // Each wheel step changes the zoom level by 0.05, that is, five percent.
            SyntaxEditor.ZoomLevelIncrement = 0.05;

            DataContextChanged += OnDataContextChanged;

        }

        private static void SetTheme(IScriptEditorViewModel vm)
        {
            // Any non-null Theme selects the Office 2013 dark theme, and a null Theme or view
            // model selects the light one.
            ThemeManager.CurrentTheme = vm?.Theme != null ? ThemeName.Office2013Dark.ToString() : ThemeName.Office2013Light.ToString();

            // The classification types are copied into an array first, so the loop does not
            // enumerate the registry while unregistering from it.
            var classificationTypes = AmbientHighlightingStyleRegistry.Instance?.ClassificationTypes?.ToArray();
            if (classificationTypes != null)
                foreach (var st in classificationTypes)
                    AmbientHighlightingStyleRegistry.Instance.Unregister(st);
            // After clearing the registry, the display-item, Python and custom classifications are
            // registered again, so both themes start from the same default set of styles.
            new DisplayItemClassificationTypeProvider().RegisterAll();
            new ActiproSoftware.Text.Languages.Python.Implementation.PythonClassificationTypeProvider().RegisterAll();
            CustomClassificationTagger.RegisterClassification();
            // The light theme stops here with only the default styles registered and the light
            // image set.
            if (vm?.Theme == null)
            {
                CommonImageSourceProvider.DefaultImageSet = CommonImageSet.Office2013Light;
                return;
            }
            // The Theme string holds the highlighting style definitions themselves. It is turned
            // into a stream for import, and the using block disposes the stream afterwards.
            using (Stream gen = ScriptEditorControl.GenerateStreamFromString(vm.Theme))
            {
                AmbientHighlightingStyleRegistry.Instance?.ImportHighlightingStyles(gen);
            }
            CommonImageSourceProvider.DefaultImageSet = CommonImageSet.Office2013Dark;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Unsubscribing from the old data context stops a reused editor from reacting to the
            // theme of a view model it no longer shows.
            if (e.OldValue is System.ComponentModel.INotifyPropertyChanged oldVm)
                oldVm.PropertyChanged -= DataOnPropertyChanged;
            if (e.NewValue is System.ComponentModel.INotifyPropertyChanged vm)
            {
                vm.PropertyChanged += DataOnPropertyChanged;
                // The theme is applied right away only when the new context is a syntax editor
                // view model, and it uses that view model's Parent.
                if (vm is ISyntaxEditorBaseViewModel myVm) SetTheme(myVm.Parent);
            }
        }

        private void DataOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A tab wrapper is unwrapped to the document editor view model in its DataObject. Any
            // other sender is ignored.
            if (!(sender is IDocumentEditorViewModel vm))
            {
                if (!(sender is ITabItemWrapperViewModel dataVm)) return;
                if (!(dataVm.DataObject is IDocumentEditorViewModel wrapper)) return;
                vm = wrapper;
            }

            // The check compares against the name "Theme", so a Theme notification raised by the
            // document view model or the wrapper itself triggers SetTheme with its Parent.
            if (e?.PropertyName != nameof(IScriptEditorViewModel.Theme)) return;
            SetTheme(vm.Parent);
        }
    }
}
