/*
 * Text style settings: four bool toggles plus a font size and a font name, all settable.
 */
namespace OblaLio.Api.V19
{
    public interface ITextFormattingAttributes
    {
        bool Bold { get; set; }
        bool Italic { get; set; }
        bool Strikethrough { get; set; }
        bool Underline { get; set; }
        double FontSize { get; set; }
        string FontName { get; set; }
    }
}
