using System.Windows;

namespace Melmedex.Toolkit.Wpf.Guides.Overlay
{
    /// <summary>
    /// Represents the caption
    /// </summary>
    public class MelmedexControlGuideCaption : MelmedexControlGuideItemBase
    {
        /// <summary>
        /// Static constructor for the <see cref="MelmedexControlGuideCaption"/> class.
        /// </summary>
        static MelmedexControlGuideCaption()
        {
            // Points the default style key at this type, so a theme style keyed by
            // MelmedexControlGuideCaption is applied; without this the caption would take the base
            // item's style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexControlGuideCaption),
                new FrameworkPropertyMetadata(typeof(MelmedexControlGuideCaption)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexControlGuideCaption"/> class.
        /// </summary>
        /// <param name="resources">Collection of key/value resources.</param>
        /// <param name="properties">Text and parameter properties.</param>
        /// <param name="inline">Title and body.</param>
        public MelmedexControlGuideCaption(IMelmedexControlGuideResources resources, IMelmedexControlGuideTopicProperties properties, IMelmedexControlGuideInline inline) : base(resources, properties, inline, null) { }
    }
}
