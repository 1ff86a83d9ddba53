using System.Windows;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// A <see cref="MelmedexDropdownButton"/> whose dropdown is a flyout; while the flyout is locked
    /// (<see cref="IsFlyoutLocked"/>, set by its <see cref="MelmedexFlyoutLayout"/>) a click does not close it.
    /// </summary>
    public class MelmedexFlyoutButton : MelmedexDropdownButton
    {
        /// <summary>
        /// Identifies the <see cref="IsFlyoutLocked"/> property.
        /// </summary>
        public static readonly DependencyProperty IsFlyoutLockedProperty =
            DependencyProperty.Register(nameof(IsFlyoutLocked), typeof(bool), typeof(MelmedexFlyoutButton), new FrameworkPropertyMetadata(false));

        static MelmedexFlyoutButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexFlyoutButton), new FrameworkPropertyMetadata(typeof(MelmedexFlyoutButton)));
        }

        /// <summary>
        /// Gets or sets whether the open flyout is locked open.
        /// </summary>
        public bool IsFlyoutLocked
        {
            get { return (bool)GetValue(IsFlyoutLockedProperty); }
            set { SetValue(IsFlyoutLockedProperty, value); }
        }

        /// <summary>
        /// A click toggles the flyout, except that a locked open flyout stays open.
        /// </summary>
        protected override void OnClick()
        {
            if (IsOpen && IsFlyoutLocked)
            {
                return;
            }

            base.OnClick();
        }
    }
}
