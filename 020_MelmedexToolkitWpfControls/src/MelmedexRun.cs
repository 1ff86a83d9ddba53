using System.Windows;
using System.Windows.Documents;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The toolkit's run of text: a <see cref="Run"/> with a <see cref="RunTreatment"/> that tells how its
    /// text is shown, and a <see cref="Previewing"/> state a style highlights.
    /// </summary>
    public class MelmedexRun : Run
    {
        /// <summary>
        /// Identifies the <see cref="RunTreatment"/> property.
        /// </summary>
        public static readonly DependencyProperty RunTreatmentProperty =
            DependencyProperty.Register(nameof(RunTreatment), typeof(MelmedexRunTreatment), typeof(MelmedexRun),
                new FrameworkPropertyMetadata(MelmedexRunTreatment.Default));

        /// <summary>
        /// Identifies the <see cref="Previewing"/> property.
        /// </summary>
        public static readonly DependencyProperty PreviewingProperty =
            DependencyProperty.Register(nameof(Previewing), typeof(bool), typeof(MelmedexRun),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        static MelmedexRun()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexRun), new FrameworkPropertyMetadata(typeof(MelmedexRun)));
        }

        /// <summary>
        /// Initializes an empty run.
        /// </summary>
        public MelmedexRun()
        {
        }

        /// <summary>
        /// Initializes a run holding <paramref name="text"/>.
        /// </summary>
        public MelmedexRun(string text) : base(text)
        {
        }

        /// <summary>
        /// Gets or sets how the run shows its text.
        /// </summary>
        public MelmedexRunTreatment RunTreatment
        {
            get { return (MelmedexRunTreatment)GetValue(RunTreatmentProperty); }
            set { SetValue(RunTreatmentProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the run is being previewed (highlighted).
        /// </summary>
        public bool Previewing
        {
            get { return (bool)GetValue(PreviewingProperty); }
            set { SetValue(PreviewingProperty, value); }
        }
    }
}
