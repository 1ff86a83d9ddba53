namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    /// <summary>
    /// Convenient constants used for default values.
    /// </summary>
    public static class XmlGuideConstants
    {
        /// <summary>
        /// Gets or sets the indent string for paragraphs.
        /// </summary>
        public static string ParagraphIndent { get; set; } = "   ";

        /// <summary>
        /// Gets or sets the spacing string to place between paragraphs.
        /// </summary>
        public static string ParagraphSpacing { get; set; } = "\n\n";

        /// <summary>
        /// Gets or sets the spacing string to place between inlines.
        /// </summary>
        public static string InlineSpacing { get; set; } = " ";

        /// <summary>
        /// Gets or sets the spacing string to place after a heading.
        /// </summary>
        public static string HeadingSpacing { get; set; } = "\n";
    }
}
