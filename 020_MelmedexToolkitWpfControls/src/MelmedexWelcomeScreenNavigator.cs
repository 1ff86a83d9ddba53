/*
 * Extends the gallery navigator with two dependency properties for styling its buttons: a Style
 * and a MelmedexButtonTreatment value. The static constructor re-keys default styling to this
 * type, and both properties are plain wrappers over GetValue and SetValue with no change
 * callbacks.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    public class MelmedexWelcomeScreenNavigator : MelmedexGalleryNavigator
    {
        static MelmedexWelcomeScreenNavigator()
        {
            // Without this override the control would keep the base navigator's default style, so
            // a theme must supply a style keyed by this exact type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexWelcomeScreenNavigator), new FrameworkPropertyMetadata(typeof(MelmedexWelcomeScreenNavigator)));
        }

        /// <summary>
        /// Defaults to null, so no button style comes from this property until one is set or bound.
        /// </summary>
        public static readonly DependencyProperty WelcomeScreenButtonStyleProperty =
            DependencyProperty.Register("WelcomeScreenButtonStyle", typeof(Style), typeof(MelmedexWelcomeScreenNavigator), new FrameworkPropertyMetadata(null));

        public Style WelcomeScreenButtonStyle
        {
            get { return (Style)GetValue(WelcomeScreenButtonStyleProperty); }
            set { SetValue(WelcomeScreenButtonStyleProperty, value); }
        }

        /// <summary>
        /// Starts at MelmedexButtonTreatment.Default rather than null because the property holds an
        /// enum value.
        /// </summary>
        public static readonly DependencyProperty NavigatorButtonTreatmentProperty = DependencyProperty.Register("NavigatorButtonTreatment", typeof(MelmedexButtonTreatment), typeof(MelmedexWelcomeScreenNavigator), new FrameworkPropertyMetadata(MelmedexButtonTreatment.Default));

        public MelmedexButtonTreatment NavigatorButtonTreatment
        {
            get { return (MelmedexButtonTreatment)GetValue(NavigatorButtonTreatmentProperty); }
            set { SetValue(NavigatorButtonTreatmentProperty, value); }
        }
    }
}
