using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The toolkit's context menu, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexContextMenu : ContextMenu
    {
        /// <summary>
        /// Identifies the <see cref="ReferenceElement"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ReferenceElementProperty =
            DependencyProperty.Register(nameof(ReferenceElement), typeof(UIElement), typeof(MelmedexContextMenu), new FrameworkPropertyMetadata(null));

        static MelmedexContextMenu()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexContextMenu), new FrameworkPropertyMetadata(typeof(MelmedexContextMenu)));
        }

        /// <summary>
        /// Gets or sets the element the menu belongs to (a gallery sets itself for the menu of its items).
        /// </summary>
        public UIElement ReferenceElement
        {
            get { return (UIElement)GetValue(ReferenceElementProperty); }
            set { SetValue(ReferenceElementProperty, value); }
        }
    }
}
