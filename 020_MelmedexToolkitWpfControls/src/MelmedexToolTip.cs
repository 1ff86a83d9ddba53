using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// A tool tip of the toolkit: a <see cref="ToolTip"/> with a header shown above its content.
    /// </summary>
    public class MelmedexToolTip : ToolTip
    {
        /// <summary>
        /// Identifies the <see cref="Header"/> property.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register(nameof(Header), typeof(object), typeof(MelmedexToolTip), new FrameworkPropertyMetadata(null));

        static MelmedexToolTip()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexToolTip), new FrameworkPropertyMetadata(typeof(MelmedexToolTip)));
        }

        /// <summary>
        /// Gets or sets the header shown above the tool tip's content.
        /// </summary>
        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
    }
}
