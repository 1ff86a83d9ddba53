using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;

namespace Melmedex.Toolkit.Wpf.ViewModels.Inlines
{
    /// <summary>
    /// Defines a view model targeting an inline object of type text.
    /// </summary>
    public class InlineTextViewModel : InlineBaseViewModel, IInlineTextViewModel
    {
        /// <summary>
        /// These fields start at each enum's default value. A parameterless instance never has the
        /// explicit Normal or None values written through the setters, so no notification is raised
        /// for them.
        /// </summary>
        private InlineFontWeight _weight;
        private InlineFontStyle _style;
        private InlineTextDecoration _decoration;
        private InlineFontVariant _variant;

        /// <summary>
        /// Gets and sets the current font weight.
        /// </summary>
        public InlineFontWeight Weight
        {
            get
            {
                return _weight;
            }

            set
            {
                // Every setter goes through SetProperty, so assigning a value is the only path
                // that raises a change notification. Writing the field directly would leave bound
                // views stale.
                SetProperty(ref _weight, value);
            }
        }

        /// <summary>
        /// Gets and sets the current font style.
        /// </summary>
        public InlineFontStyle Style
        {
            get
            {
                return _style;
            }

            set
            {
                SetProperty(ref _style, value);
            }
        }

        /// <summary>
        /// Gets and sets the current font decoration.
        /// </summary>
        public InlineTextDecoration Decoration
        {
            get
            {
                return _decoration;
            }

            set
            {
                SetProperty(ref _decoration, value);
            }
        }

        /// <summary>
        /// Gets and sets the current font variant.
        /// </summary>
        public InlineFontVariant Variant
        {
            get
            {
                return _variant;
            }

            set
            {
                SetProperty(ref _variant, value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineTextViewModel"/> class.
        /// </summary>
        public InlineTextViewModel()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineTextViewModel"/> class.
        /// </summary>
        /// <param name="text"> Text to display. </param>
        public InlineTextViewModel(string text)
            : this(text, InlineFontWeight.Normal, InlineFontStyle.Normal, InlineTextDecoration.None, InlineFontVariant.Normal)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineTextViewModel"/> class.
        /// </summary>
        /// <param name="text"> Text to display. </param>
        /// <param name="weight"> Font weight to apply on the text. </param>
        public InlineTextViewModel(string text, InlineFontWeight weight)
            : this(text, weight, InlineFontStyle.Normal, InlineTextDecoration.None, InlineFontVariant.Normal)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineTextViewModel"/> class.
        /// </summary>
        /// <param name="text"> Text to display. </param>
        /// <param name="style"> Font style to apply on the text. </param>
        public InlineTextViewModel(string text, InlineFontStyle style)
            : this(text, InlineFontWeight.Normal, style, InlineTextDecoration.None, InlineFontVariant.Normal)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineTextViewModel"/> class.
        /// </summary>
        /// <param name="text"> Text to display. </param>
        /// <param name="decoration"> Font decoration to apply on the text. </param>
        public InlineTextViewModel(string text, InlineTextDecoration decoration)
            : this(text, InlineFontWeight.Normal, InlineFontStyle.Normal, decoration, InlineFontVariant.Normal)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineTextViewModel"/> class.
        /// </summary>
        /// <param name="text"> Text to display. </param>
        /// <param name="variant"> Font variant to apply on the text. </param>
        public InlineTextViewModel(string text, InlineFontVariant variant)
            : this(text, InlineFontWeight.Normal, InlineFontStyle.Normal, InlineTextDecoration.None, variant)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineTextViewModel"/> class.
        /// </summary>
        /// <param name="text"> Text to display. </param>
        /// <param name="weight"> Font weight to apply on the text. </param>
        /// <param name="style"> Font style to apply on the text. </param>
        /// <param name="decoration"> Font decoration to apply on the text. </param>
        /// <param name="variant"> Font variant to apply on the text. </param>
        public InlineTextViewModel(string text, InlineFontWeight weight, InlineFontStyle style, InlineTextDecoration decoration, InlineFontVariant variant)
            : base(text)
        {
            // The base constructor has already stored the text by the time these run. Style is set
            // before Weight here, so handlers reacting to Style still see the old Weight.
            Style = style;
            Weight = weight;
            Decoration = decoration;
            // All the shorter overloads end up here. A new formatting property has to be assigned
            // in this constructor, or those overloads will leave it at its default.
            Variant = variant;
        }
    }
}
