using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Melmedex.Toolkit.Wpf.Guides.Overlay
{
    /// <summary>
    /// Represents the base class for use with <see cref="MelmedexControlGuideBase"/>.
    /// </summary>
    public abstract class MelmedexControlGuideItemBase : Control
    {
        /// <summary>
        /// The key stays private, so only this class and subclasses can set Inlines through the
        /// protected setter.
        /// </summary>
        private static readonly DependencyPropertyKey InlinesPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(Inlines), typeof(ObservableCollection<Inline>), typeof(MelmedexControlGuideItemBase), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="Inlines"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InlinesProperty = InlinesPropertyKey.DependencyProperty;

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexControlGuideItemBase"/> class with no inline and no
        /// element, for items that build their content themselves.
        /// </summary>
        protected MelmedexControlGuideItemBase(IMelmedexControlGuideResources resources, IMelmedexControlGuideTopicProperties properties)
            : this(resources, properties, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexControlGuideItemBase"/> class.
        /// </summary>
        /// <param name="resources">The set of resources associated with the highlight.</param>
        /// <param name="properties">The topic properties used to build the inlines.</param>
        /// <param name="inline">The inline<see cref="IMelmedexControlGuideInline"/>.</param>
        /// <param name="element">The <see cref="FrameworkElement"/> that the highlight is present on.</param>
        protected MelmedexControlGuideItemBase(IMelmedexControlGuideResources resources, IMelmedexControlGuideTopicProperties properties, IMelmedexControlGuideInline inline, FrameworkElement element)
        {
            // NOTE:
            // Order of initialization determined by dependency resolution

            // No dependencies.
            BaseElement = element;

            // Dependent on resources
            Inlines = inline?.GetInlines(resources, properties);

            // Dependent on initialized Inlines.
            Element = element;
            // Element and Inline are getter-only virtual properties, set only here. Overrides in
            // subclasses may return other values, while BaseElement always keeps the constructor's
            // element.
            Inline = inline;
        }

        /// <summary>
        /// Gets the collection of <see cref="Inline"/> elements contained in the text tooltip.
        /// </summary>
        public ObservableCollection<Inline> Inlines
        {
            // Inlines is null when no inline is given, because GetInlines is reached through a
            // null-conditional call.
            get => (ObservableCollection<Inline>)GetValue(InlinesProperty);
            protected set => SetValue(InlinesPropertyKey, value);
        }

        /// <summary>
        /// Gets the <see cref="FrameworkElement"/> associated with the control guide type.
        /// </summary>
        public virtual FrameworkElement Element { get; }

        /// <summary>
        /// Gets a value indicating whether the highlighted element is being previewed.
        /// </summary>
        public virtual bool IsPreviewing { get; }

        /// <summary>
        /// Gets the <see cref="IMelmedexControlGuideInline"/> for the
        /// <see cref="MelmedexControlGuideItemBase"/> instance.
        /// </summary>
        public virtual IMelmedexControlGuideInline Inline { get; }

        /// <summary>
        /// This is a non-virtual copy of the constructor element, set before the inlines are built,
        /// so it stays the original element even when Element is overridden.
        /// </summary>
        public FrameworkElement BaseElement { get; }
    }
}
