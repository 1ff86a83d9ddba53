using System.ComponentModel;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines
{
    /// <summary>
    /// Defines the contract for a textual inline element for an editable paragraph item.
    /// </summary>
    public interface IInlineTextViewModel : IInlineBaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the font weight for this text element.
        /// </summary>
        InlineFontWeight Weight { get; set; }

        /// <summary>
        /// Gets or sets whether the font is drawn in starandard, italic, or oblique style.
        /// </summary>
        InlineFontStyle Style { get; set; }

        /// <summary>
        /// Gets or sets whether a single or double line will be drawn through or under the text.
        /// </summary>
        InlineTextDecoration Decoration { get; set; }

        /// <summary>
        /// Gets or sets whether the text will rendered as sub or superscript text.
        /// </summary>
        InlineFontVariant Variant { get; set; }
    }

    /// <summary>
    /// Defines the style of the font's characters.
    /// </summary>
    public enum InlineFontStyle
    {
        /// <summary>
        /// Font is rendered as straight, vertical lines (if the character has them)
        /// </summary>
        Normal,

        /// <summary>
        /// Font is rendered with an italic style. Im most font familiies that menas a curved "tail" on basic characters such as R or j.
        /// </summary>
        Italic,

        /// <summary>
        /// Oblique font characters are generally mechanized slants of the regular character strokes.
        /// </summary>
        Oblique
    }

    /// <summary>
    /// Defines the font variant style.
    /// </summary>
    public enum InlineFontVariant
    {
        /// <summary>
        /// Font is rendered as a normal font size.
        /// </summary>
        Normal,

        /// <summary>
        /// Font is rendered as a superscript, similar to exponents in math.
        /// </summary>
        Superscript,

        /// <summary>
        /// Font is rendered as a subscript, which is different than "inferior" for some fonts.
        /// </summary>
        Subscript,

        /// <summary>
        /// Font is rendered as an ordinal suffix, suitable for rendering "1st, 2nd, 3rd, etc". for counting numbers.
        /// </summary>
        Ordinal,

        /// <summary>
        /// Font is rendered as an inferior character.
        /// </summary>
        Inferior,

        /// <summary>
        /// Font is rendered as ruby text.
        /// </summary>
        Ruby
    }

    /// <summary>
    /// Defines standard weight settings for text characters.
    /// </summary>
    public enum InlineFontWeight
    {
        /// <summary>
        /// Font weight is normal.
        /// </summary>
        Normal,

        /// <summary>
        /// Font weight is black.
        /// </summary>
        Black,

        /// <summary>
        /// Font weight is bold.
        /// </summary>
        Bold,

        /// <summary>
        /// Font weight is demibold.
        /// </summary>
        DemiBold,

        /// <summary>
        /// Font weight is XB (Extra black).
        /// </summary>
        ExtraBlack,

        /// <summary>
        /// Font weight is XB (Extra bold).
        /// </summary>
        ExtraBold,

        /// <summary>
        /// Font weight is XL (Extra light).
        /// </summary>
        ExtraLight,

        /// <summary>
        /// Font weight is Heavy.
        /// </summary>
        Heavy,

        /// <summary>
        /// Font weight is Light.
        /// </summary>
        Light,

        /// <summary>
        /// Font weight is Medium.
        /// </summary>
        Medium,

        /// <summary>
        /// Font weight is Regular.
        /// </summary>
        Regular,

        /// <summary>
        /// Font weight is Semibold.
        /// </summary>
        SemiBold,

        /// <summary>
        /// Font weight is thin.
        /// </summary>
        Thin,

        /// <summary>
        /// Font weight is UBK (Ultra black).
        /// </summary>
        UltraBlack,

        /// <summary>
        /// Font weight is UB (Ultra bold).
        /// </summary>
        UltraBold,

        /// <summary>
        /// Font weight is UL (Ultra light).
        /// </summary>
        UltraLight
    }

    /// <summary>
    /// Defines the heading size for an editable paragraph element.
    /// </summary>
    public enum InlineHeadingSize
    {
        /// <summary>
        /// Heading size is undefined, which means no header will be used.
        /// </summary>
        Undefined,

        /// <summary>
        /// Heading size is H1.
        /// </summary>
        Heading1,

        /// <summary>
        /// Heading size is H2.
        /// </summary>
        Heading2,

        H3,

        Small,

        Normal,

        Big,

        H1 = Heading1,

        H2 = Heading2
    }

    /// <summary>
    /// Defines the representation of a hyperlink text inline element.
    /// </summary>
    public enum InlineLinkTreatment
    {
        /// <summary>
        /// Representation of a hyperlink text inline element using the default style.
        /// </summary>
        Default,

        /// <summary>
        /// Representation of a hyperlink text inline element that does not change in appearance based on usage or screen status.
        /// </summary>
        StaticStyle,

        Button,

        Text = Default
    }

    /// <summary>
    /// Defines the text decoration type within a textbox.
    /// </summary>
    public enum InlineTextDecoration
    {
        /// <summary>
        /// No decoration is drawn around the text.
        /// </summary>
        None,

        /// <summary>
        /// Baseline decoration is drawn.
        /// </summary>
        Baseline,

        /// <summary>
        /// Line is drawn over the text.
        /// </summary>
        Overline,

        /// <summary>
        /// Single line is drawn through the text.
        /// </summary>
        Strikethrough,

        /// <summary>
        /// Single line is drawn under the text.
        /// </summary>
        Underline,

        OverLine = Overline
    }
}
