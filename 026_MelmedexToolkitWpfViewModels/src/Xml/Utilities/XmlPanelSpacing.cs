/*
 * Separator strings that panel content inserts between inlines. They are mutable statics, so a
 * change affects every later GetInlines call.
 */
namespace Melmedex.Toolkit.Wpf.ViewModels.Xml.Utilities
{
    internal static class XmlPanelSpacing
    {
        public static string ParagraphIndent
        {
            get; set;
        } = "   ";

        public static string ParagraphSpacing
        {
            get; set;
        } = "\n\n";

        public static string InlineSpacing
        {
            get; set;
        } = " ";

        public static string HeadingSpacing
        {
            get; set;
        } = "\n";
    }
}
