/*
 * A user control built from its XAML part, exposing a single CustomButtonStyle property.
 */
using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Launcher
{
    public partial class LauncherControl : UserControl
    {
        public LauncherControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Plain PropertyMetadata with a null default, so setting the style triggers no layout
        /// flags of its own.
        /// </summary>
        public static readonly DependencyProperty CustomButtonStyleProperty =
            DependencyProperty.Register("CustomButtonStyle",
                typeof(Style), typeof(LauncherControl),
                new PropertyMetadata(null));

        public Style CustomButtonStyle { get => (Style)GetValue(CustomButtonStyleProperty); set => SetValue(CustomButtonStyleProperty, value); }
    }
}
