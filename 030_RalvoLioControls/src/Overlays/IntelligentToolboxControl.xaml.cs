using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using RalvoLio.Controls.Command;
using RalvoLio.Controls.Generic;
using Thickness = System.Windows.Thickness;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    /// Interaction logic for IntelligentToolboxControl.xaml
    /// </summary>
    public partial class IntelligentToolboxControl : UserControl
    {
        /// <summary>
        /// Dependency property for <see cref="PopupBackground"/>
        /// </summary>
        public static readonly DependencyProperty PopupBackgroundProperty = DependencyProperty.Register(
            nameof(PopupBackground),
            typeof(Brush),
            typeof(IntelligentToolboxControl),
            new PropertyMetadata(new SolidColorBrush(Color.FromArgb(240, 255, 255, 255))));

        /// <summary>
        /// Dependency property for <see cref="PopupBorderBrush"/>
        /// </summary>
        public static readonly DependencyProperty PopupBorderBrushProperty = DependencyProperty.Register(
            nameof(PopupBorderBrush),
            typeof(Brush),
            typeof(IntelligentToolboxControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="PopupBorderThickness"/>
        /// </summary>
        public static readonly DependencyProperty PopupBorderThicknessProperty = DependencyProperty.Register(
            nameof(PopupBorderThickness),
            typeof(Thickness),
            typeof(IntelligentToolboxControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="OpenOnHoverDelay"/>
        /// </summary>
        public static readonly DependencyProperty OpenOnHoverDelayProperty = DependencyProperty.Register(
            nameof(OpenOnHoverDelay),
            typeof(double),
            typeof(IntelligentToolboxControl),
            new PropertyMetadata(0.0));

        /// <summary>
        /// Initializes a new instance of the <see cref="IntelligentToolboxControl"/> class.
        /// </summary>
        public IntelligentToolboxControl()
        {
            // The popup brushes, thickness and hover delay are plain dependency properties with no
            // change callbacks. Any effect they have comes from what the XAML binds to them.
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the background of the popup.
        /// </summary>
        public Brush PopupBackground
        {
            // The default background is white with alpha 240 of 255, so the popup stays slightly
            // see-through unless the host replaces the brush. That single default brush instance
            // is the default for every toolbox.
            get => (Brush)GetValue(PopupBackgroundProperty);
            set => SetValue(PopupBackgroundProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="Brush"/> that describes the border color of the popup.
        /// </summary>
        public Brush PopupBorderBrush
        {
            // A null default means no border brush is drawn until one is set.
            get => (Brush)GetValue(PopupBorderBrushProperty);
            set => SetValue(PopupBorderBrushProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="Thickness"/> that describes the border thickness of the popup.
        /// </summary>
        public Thickness PopupBorderThickness
        {
            get => (Thickness)GetValue(PopupBorderThicknessProperty);
            set => SetValue(PopupBorderThicknessProperty, value);
        }

        /// <summary>
        /// Gets or sets the value in milliseconds that determines how long to wait before opening the tool box on hover.
        /// </summary>
        public double OpenOnHoverDelay
        {
            // Stored as a double in milliseconds. The default of 0.0 sets no wait before the
            // toolbox opens.
            get => (double)GetValue(OpenOnHoverDelayProperty);
            set => SetValue(OpenOnHoverDelayProperty, value);
        }
    }
}
