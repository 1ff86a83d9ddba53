/*
 * Supplies the script editor's WPF control and the theme name used for such views. The Control
 * getter builds the control once and caches it. It picks an appearance manager, wraps the
 * session's script editor view model in a style container and applies the theme name from
 * ThemeHelper.GetTheme; on focus it makes that view model's script environment the active one.
 * CustomFileOpenHandler passes the paths of script files chosen for opening to a callback.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Melmedex.Toolkit.Wpf.Styles.ResourceKeys;
using Melmedex.Toolkit.Wpf.Styles.Themes;
using RalvoLio.Controls.Generic;
using RalvoLio.ScriptEditor;
using RalvoLio.ViewModels;
using OblaLio.UserInterface;
using OblaLio.ViewModels;
using MultiDocumentEditorControl = ScriptEditorControls.Controls.ScriptEditorControl;


namespace OblaLio.Views
{
    public class ThemeHelper
    {
        /// <summary>
        /// Returns the live theme name while special results mode is on in the application helper,
        /// and the light theme name otherwise.
        /// </summary>
        public static string GetTheme()
        {
            var isDarkApplication= EmbeddedThemes.Themes;
            return ApplicationHelper.Instance.SpecialResultsActive ? "LiveToolkitTheme" : "OblaLioToolkitLightTheme";
        
        }
    }
    internal class ScriptEditorView : IView
    {
        private StyleContainer<MultiDocumentEditorControl> control;
        private IViewModelsInstance _viewModels;

        public Control Control
        {
            get
            {
                // Later reads return the same container, so the appearance and theme chosen below
                // stay fixed even if special results mode changes afterwards.
                if(control != null)
                    return control;

                IAppearanceManagerViewModel contextAppearance;
                // In special results mode the editor uses a fixed OblaLio2018Purple skin, which
                // carries the medium toolkit theme, instead of the shared appearance manager.
                if (!GraphicsSceneContext.SpecialResultsActive)
                {
                    contextAppearance = _viewModels.AppearanceManager;
                }
                else
                {
                    var overrideContext = new OverrideAppearanceManagerViewModel(SkinDefinition.OblaLio2018Purple);
                    contextAppearance = overrideContext;
                }

                // The as cast gives null when the view model does not implement
                // INotifyPropertyChanged.
                INotifyPropertyChanged viewModel = Session.Current.ScriptingContext.ScriptEditorViewModel as INotifyPropertyChanged;
                control = new StyleContainer<MultiDocumentEditorControl>(viewModel, _viewModels.ResourceManager, contextAppearance)
                {
                    Tag = viewModel
                };


                var themeKey = ThemeHelper.GetTheme();
                MelmedexTheme.SetXmlThemeKey(control.Content as FrameworkElement, themeKey);

                control.GotFocus += ControlOnGotFocus;
               
                return control;
            }
        }

        /// <summary>
        /// The editor is the one control of the session's script editor view model, so no second
        /// instance is made.
        /// </summary>
        public Control NewInstance(out IBaseViewModel viewModel)
        {
            throw new NotSupportedException();
        }

        private void ControlOnGotFocus(object sender, RoutedEventArgs e)
        {
            // A null script editor view model makes the active environment null, while a view
            // model that does not implement IHasScripting makes the cast throw.
            if(Session.Current.ScriptingContext != null)
                Session.Current.ScriptingContext.ActiveEnvironment = ((IHasScripting)Session.Current.ScriptingContext.ScriptEditorViewModel)?.ScriptEnvironment;
        }

        public class CustomFileOpenHandler : ICustomFileOpenHandler
        {
            private readonly Action<string> callback;

            public CustomFileOpenHandler(Action<string> callback)
            {
                this.callback = callback;
            }

            public System.Collections.Generic.ICollection<string> FileExtensions
            {
                get
                {
                    // Each read returns a new list, so a caller that changes it does not affect
                    // later reads.
                    return new System.Collections.Generic.List<string>{".scscript" , ".py"};
                }
            }

            public void OpenFile(string path, IInteractionWindow targetWindow)
            {
                // The target window is not used; only the path reaches the callback.
                callback(path);
            }

            public bool IsDefault
            {
                get { return false; }
            }

            public string FilterName
            {
                get { return License.Instance.RenameForOEM(Properties.Resources.ScriptOpenFilterName); }
            }

            public string OptionsPageCommandName
            {
                get { return string.Empty; }
            }
        }
    }
}
