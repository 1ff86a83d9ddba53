/*
 * Adds two styling properties to the status bar's navigation control: the icon width and the image
 * style.
 */
using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Status
{
    public partial class StatusBarNavControl
    {
        /// <summary>
        /// Defaults to 10.0 when nothing sets it.
        /// </summary>
        public static readonly DependencyProperty NavIconWidthProperty =
            DependencyProperty.Register("NavIconWidth", typeof(double), typeof(StatusBarNavControl),
                new PropertyMetadata(10.0));

        public double NavIconWidth
        {
            get { return (double)GetValue(NavIconWidthProperty); }
            set { SetValue(NavIconWidthProperty, value); }
        }

        /// <summary>
        /// No default is given, so the style stays null until one is assigned.
        /// </summary>
        public static readonly DependencyProperty NavIconImageStyleProperty =
            DependencyProperty.Register("NavIconImageStyle", typeof(Style), typeof(StatusBarNavControl),
                new PropertyMetadata());

        public Style NavIconImageStyle
        {
            get { return (Style)GetValue(NavIconImageStyleProperty); }
            set { SetValue(NavIconImageStyleProperty, value); }
        }

        public StatusBarNavControl()
        {
            InitializeComponent();
        }
    }
}
