/*
 * Extends the gallery navigator item with four Brush dependency properties, one for each
 * combination of checked and mouse-over state. The static constructor re-keys default styling to
 * this type. Nothing in this class reads the brushes or picks one by state; it only stores them
 * for a style or template to bind.
 */
using System.Windows;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls
{
    public class MelmedexWelcomeScreenNavigatorItem : MelmedexGalleryNavigatorItem
    {
        static MelmedexWelcomeScreenNavigatorItem()
        {
            // Without this override the item would fall back to the base item's default style, and
            // these brushes would have no style of its own to use them.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexWelcomeScreenNavigatorItem), new FrameworkPropertyMetadata(typeof(MelmedexWelcomeScreenNavigatorItem)));
        }

        /// <summary>
        /// Like the other three brushes it defaults to null, so an unset state contributes no brush
        /// from here.
        /// </summary>
        public static readonly DependencyProperty WelcomeScreenItemBrushProperty =
            DependencyProperty.Register("WelcomeScreenItemBrush", typeof(Brush), typeof(MelmedexWelcomeScreenNavigatorItem), new FrameworkPropertyMetadata(null));

        public Brush WelcomeScreenItemBrush
        {
            get { return (Brush)GetValue(WelcomeScreenItemBrushProperty); }
            set { SetValue(WelcomeScreenItemBrushProperty, value); }
        }

        /// <summary>
        /// This brush is meant for the checked state, but the class itself does not switch to it
        /// when the item is checked.
        /// </summary>
        public static readonly DependencyProperty WelcomeScreenItemCheckedBrushProperty =
           DependencyProperty.Register("WelcomeScreenItemCheckedBrush", typeof(Brush), typeof(MelmedexWelcomeScreenNavigatorItem), new FrameworkPropertyMetadata(null));

        public Brush WelcomeScreenItemCheckedBrush
        {
            get { return (Brush)GetValue(WelcomeScreenItemCheckedBrushProperty); }
            set { SetValue(WelcomeScreenItemCheckedBrushProperty, value); }
        }

        /// <summary>
        /// This is a separate brush from the checked one, so hovering an unchecked item can look
        /// different from a checked item.
        /// </summary>
        public static readonly DependencyProperty WelcomeScreenItemMouseOverBrushProperty =
          DependencyProperty.Register("WelcomeScreenItemMouseOverBrush", typeof(Brush), typeof(MelmedexWelcomeScreenNavigatorItem), new FrameworkPropertyMetadata(null));

        public Brush WelcomeScreenItemMouseOverBrush
        {
            get { return (Brush)GetValue(WelcomeScreenItemMouseOverBrushProperty); }
            set { SetValue(WelcomeScreenItemMouseOverBrushProperty, value); }
        }

        /// <summary>
        /// This brush covers the case where an item is both checked and under the mouse, so that
        /// combination need not reuse either single-state brush.
        /// </summary>
        public static readonly DependencyProperty WelcomeScreenItemMouseOverCheckedBrushProperty =
          DependencyProperty.Register("WelcomeScreenItemMouseOverCheckedBrush", typeof(Brush), typeof(MelmedexWelcomeScreenNavigatorItem), new FrameworkPropertyMetadata(null));

        public Brush WelcomeScreenItemMouseOverCheckedBrush
        {
            get { return (Brush)GetValue(WelcomeScreenItemMouseOverCheckedBrushProperty); }
            set { SetValue(WelcomeScreenItemMouseOverCheckedBrushProperty, value); }
        }
    }
}
