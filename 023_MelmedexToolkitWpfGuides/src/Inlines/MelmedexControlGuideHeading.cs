using System.Windows;
using System.Windows.Documents;

namespace Melmedex.Toolkit.Wpf.Guides.Inlines
{
    /// <summary>
    /// A heading in guide text: a run of text whose style is chosen by its <see cref="HeadingType"/>.
    /// </summary>
    public class MelmedexControlGuideHeading : Run
    {
        public static readonly DependencyProperty HeadingTypeProperty =
            DependencyProperty.Register(nameof(HeadingType), typeof(MelmedexControlGuideHeadingType), typeof(MelmedexControlGuideHeading),
                new FrameworkPropertyMetadata(MelmedexControlGuideHeadingType.Undefined));

        public MelmedexControlGuideHeading(string text) : base(text)
        {
        }

        /// <summary>
        /// The level of the heading.
        /// </summary>
        public MelmedexControlGuideHeadingType HeadingType
        {
            get => (MelmedexControlGuideHeadingType)GetValue(HeadingTypeProperty);
            set => SetValue(HeadingTypeProperty, value);
        }
    }
}
