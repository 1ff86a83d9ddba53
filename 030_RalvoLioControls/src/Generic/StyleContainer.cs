/*
 * Wraps a view of type T in an AppearanceContainer whose data context is the appearance view
 * model, while the view itself gets the caller's view model. The constructor merges the resource
 * and color dictionaries, sets the content type, then binds SkinId and ToolkitSkinId to the
 * appearance view model. Each ToolkitSkinId change is copied onto the view's MelmedexTheme theme
 * key.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Styles.Themes;
using RalvoLio.ViewModels;

namespace RalvoLio.Controls.Generic
{
    /// <summary>
    /// Container for a styled view.
    /// </summary>
    public class StyleContainer<T> : AppearanceContainer where T : FrameworkElement, new()
    {
        /// <summary>
        /// <see cref="ToolkitSkinId"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ToolkitSkinIdProperty;

        /// <summary>
        /// Class constructor.
        /// </summary>
        static StyleContainer()
        {
            ToolkitSkinIdProperty = DependencyProperty.Register("ToolkitSkinId",
                typeof(ComponentResourceKey),
                typeof(StyleContainer<T>),
                new PropertyMetadata(null, ToolkitSkinIdPropertyChanged));

            // Load has an empty body; calling it only triggers the static constructor of
            // TextBoxBehaviors, which registers its class-wide TextBox handlers.
            TextBoxBehaviors.Load();
        }

        public StyleContainer(INotifyPropertyChanged viewModel, IResourceManagerViewModel resources, IAppearanceManagerViewModel appearance)
        {
            DataContext = appearance;

            Resources.MergedDictionaries.Add(resources.Resources);
            Resources.MergedDictionaries.Add(appearance.Colors);

            ContentType = typeof(T);
            ((FrameworkElement)Content).DataContext = viewModel;

            Binding skinIdBinding = new Binding(nameof(AppearanceContainer.SkinId));
            SetBinding(AppearanceContainer.SkinIdProperty, skinIdBinding);

            // The binding has no Source, so it reads ToolkitSkinId from the appearance view model
            // set as DataContext; nameof only supplies the path string.
            Binding skinIdImmersiveBinding = new Binding(nameof(StyleContainer<T>.ToolkitSkinId));
            SetBinding(ToolkitSkinIdProperty, skinIdImmersiveBinding);
        }

        /// <summary>
        /// Sets ViewModel.
        /// </summary>
        /// <param name="viewModel">View model.</param>
        public void SetViewModel(INotifyPropertyChanged viewModel)
        {
            ((FrameworkElement)Content).DataContext = viewModel;
        }

        /// <summary>
        /// Gets ViewModel.
        /// </summary>
        /// <returns>View model or 'null'.</returns>
        public IBaseViewModel GetViewModel()
        {
            // Returns null when the view's data context does not implement IBaseViewModel, even
            // though SetViewModel accepts any INotifyPropertyChanged.
            return ((FrameworkElement)Content).DataContext as IBaseViewModel;
        }

        /// <summary>
        /// Gets or sets <see cref="ToolkitSkinId"/> property.
        /// </summary>
        public ComponentResourceKey ToolkitSkinId
        {
            get => (ComponentResourceKey)GetValue(ToolkitSkinIdProperty);
            set => SetValue(ToolkitSkinIdProperty, value);
        }

        /// <summary>
        /// Setups <see cref="ToolkitSkinId"/> dependency property value.
        /// </summary>
        /// <param name="d">Dependency object.</param>
        /// <param name="a">Property changed event arguments.</param>
        private static void ToolkitSkinIdPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            var styleContainer = (StyleContainer<T>)d;
            // Skips the copy while no content type is set or the content is not a
            // FrameworkElement; a null new value is passed on unchanged.
            if (styleContainer.ContentType != null && styleContainer.Content is FrameworkElement uiElement)
            {
                uiElement.SetValue(MelmedexTheme.ThemeKeyProperty, a.NewValue);
            }
        }
    }
}
