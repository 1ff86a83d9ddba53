/*
 * Builds WPF tool-options controls for a view model and offers a custom colour dialog. NewInstance
 * wraps the view model in a styled container and applies the current theme. SelectCustomColor
 * bridges WinForms and WPF colour types around a modal picker.
 */
using System;
using System.Windows.Controls;
using RalvoLio.Controls.Generic;
using RalvoLio.Controls.Options;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Options;
using Melmedex.Toolkit.Wpf.Styles.Themes;

namespace OblaLio.Views
{
    public class ToolOptionsView : IView
    {
        public ToolOptionsView( IViewModelsInstance viewModels )
        {
            this.viewModels = viewModels;
        }

        public Control Control
        {
            get { throw new NotImplementedException(); }
        }

        public Control NewInstance( out IBaseViewModel viewModel )
        {
            throw new NotImplementedException();
        }

        public StyleContainer<ToolOptionsControl> NewInstance( IToolOptionsViewModel viewModel )
        {
            // The container takes its resource and appearance managers from the view-model set
            // passed to the constructor.
            var resultControl = new StyleContainer<ToolOptionsControl>( viewModel,
                viewModels.ResourceManager,
                viewModels.AppearanceManager );
            var theme = ThemeHelper.GetTheme();
            // The theme key is set on the container's content, not the container; the cast gives
            // null if the content is not a FrameworkElement.
            MelmedexTheme.SetXmlThemeKey( resultControl.Content as System.Windows.FrameworkElement, theme );
            return resultControl;
        }

        public System.Windows.Media.Color SelectCustomColor( System.Windows.Media.Color c )
        {
            global::OblaLio.ColorPicker colorPicker = new global::OblaLio.ColorPicker( c.A, c.R, c.G, c.B );
            // Any result other than OK returns the original colour unchanged.
            if( colorPicker.ShowDialog( global::OblaLio.Application.Instance.ApplicationForm ) != System.Windows.Forms.DialogResult.OK )
                return c;

            System.Drawing.Color color = colorPicker.Color;
            // Copies alpha and the three channels one by one from the System.Drawing colour into
            // the WPF colour.
            return System.Windows.Media.Color.FromArgb( color.A, color.R, color.G, color.B );
        }

        private readonly IViewModelsInstance viewModels;
    }
}
