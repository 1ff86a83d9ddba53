/*
 * A Run that carries a UserId string as a dependency property and uses its own type as the default
 * style key, so a style keyed to this class replaces Run's.
 */
namespace Melmedex.Toolkit.Wpf.Controls {
    using System.Windows;
    using System.Windows.Documents;

    public class MelmedexMentionRun : Run {
        /// <summary>
        /// UserId defaults to null and has no change callback, so nothing in this class reacts when
        /// it changes; only bindings or styles can.
        /// </summary>
        public static readonly DependencyProperty UserIdProperty = DependencyProperty.Register("UserId", typeof(string), typeof(MelmedexMentionRun), new FrameworkPropertyMetadata((PropertyChangedCallback)null));

        static MelmedexMentionRun() {
            FrameworkContentElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexMentionRun), new FrameworkPropertyMetadata(typeof(MelmedexMentionRun)));
        }

        public string UserId {
            get => (string)GetValue(UserIdProperty);

            set => SetValue(UserIdProperty, value);
        }
    }
}
