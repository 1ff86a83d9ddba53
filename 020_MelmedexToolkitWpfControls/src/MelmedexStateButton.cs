/*
 * Adds a State dependency property to MelmedexButton so styles, triggers and bindings can react to
 * a MelmedexStateButtonState. It also makes WPF look up a default style keyed by this type.
 */
using System.Windows;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls
{
    public class MelmedexStateButton: MelmedexButton
    {
        #region Dependency properties and routed events

        /// <summary>
        /// Unset buttons report None, the metadata default.
        /// </summary>
        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register("State", typeof(MelmedexStateButtonState), typeof(MelmedexStateButton), new PropertyMetadata(MelmedexStateButtonState.None));

        static MelmedexStateButton()
        {
            // Without this override the control would keep the default style key it inherits from
            // the base class.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexStateButton),
                new FrameworkPropertyMetadata(typeof(MelmedexStateButton)));
        }
        #endregion

        #region Properties

        public MelmedexStateButtonState State
        {
            get => (MelmedexStateButtonState)GetValue(StateProperty);
            set => SetValue(StateProperty, value);
        }
        #endregion
    }
}
