using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines
{
    /// <summary>
    /// Class that implements the <see cref="InlineBase"/> class.
    /// This class is created to represent a regular text block to be displayed within another text block.
    /// </summary>
    public sealed class InlineText : InlineBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InlineText"/> class.
        /// </summary>
        /// <param name="text"> The text that will be will be displayed for the <see cref="InlineText"/>. </param>
        public InlineText(string text)
            : this(text, InlineFontWeight.Normal, InlineFontStyle.Normal, InlineTextDecoration.None, InlineFontVariant.Normal)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineText"/> class.
        /// </summary>
        /// <param name="text"> The text that will be will be displayed for the <see cref="InlineText"/>. </param>
        public InlineText(string text, InlineFontWeight weight)
            : this(text, weight, InlineFontStyle.Normal, InlineTextDecoration.None, InlineFontVariant.Normal)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineText"/> class.
        /// </summary>
        /// <param name="text"> The text that will be will be displayed for the <see cref="InlineText"/>. </param>
        public InlineText(string text, InlineFontStyle style)
            : this(text, InlineFontWeight.Normal, style, InlineTextDecoration.None, InlineFontVariant.Normal)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineText"/> class.
        /// </summary>
        /// <param name="text"> The text that will be will be displayed for the <see cref="InlineText"/>. </param>
        public InlineText(string text, InlineTextDecoration decoration)
            : this(text, InlineFontWeight.Normal, InlineFontStyle.Normal, decoration, InlineFontVariant.Normal)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineText"/> class.
        /// </summary>
        /// <param name="text"> The text that will be will be displayed for the <see cref="InlineText"/>. </param>
        public InlineText(string text, InlineFontVariant variant)
            : this(text, InlineFontWeight.Normal, InlineFontStyle.Normal, InlineTextDecoration.None, variant)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineText"/> class.
        /// </summary>
        /// <param name="text"> The text that will be will be displayed for the <see cref="InlineText"/>. </param>
        /// <param name="weight"> The bold, regular, light options. </param>
        /// <param name="style"> Italic or normal. </param>
        /// <param name="decoration"> Underline, Overline, Strikeout. </param>
        /// <param name="variant"> Capitalize, Super, Sub. </param>
        public InlineText(
            string text, InlineFontWeight weight, InlineFontStyle style, InlineTextDecoration decoration, InlineFontVariant variant)
            : base(text)
        {
            // The four formatting values are only assigned here. Every shorter overload funnels
            // into this constructor, replacing whatever it omits with Normal weight, Normal style,
            // no decoration and Normal variant. For example, new InlineText("Note",
            // InlineFontWeight.Bold) gives bold text whose style is Normal, whose decoration is
            // None and whose variant is Normal. A combination such as bold and underlined together
            // can only be built through this five-argument form, because each shorter overload
            // accepts just one formatting option. Since the overloads differ only by enum type,
            // adding another option with its own single-argument overload keeps calls unambiguous,
            // but any new default must also be added to every existing chained call. The
            // assignment order does not matter because the properties have no setters and nothing
            // reads them during construction.
            Style = style;
            Weight = weight;
            Decoration = decoration;
            Variant = variant;
        }

        /// <summary>
        /// Gets the Bold, Semi-Bold, Regular, Light options for the <see cref="InlineText"/> text.
        /// </summary>
        public InlineFontWeight Weight { get; }

        /// <summary>
        /// Gets the Italic or Normal option for the <see cref="InlineText"/> text.
        /// </summary>
        public InlineFontStyle Style { get; }

        /// <summary>
        /// Gets the Underline, Overline, Strikeout options for the <see cref="InlineText"/> text.
        /// </summary>
        public InlineTextDecoration Decoration { get; }

        /// <summary>
        /// Gets the Normal, Superscript or Subscript options for the <see cref="InlineText"/> text.
        /// </summary>
        public InlineFontVariant Variant { get; }
    }
}
