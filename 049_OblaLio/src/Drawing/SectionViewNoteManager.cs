namespace OblaLio.Drawing
{
    /// <summary>
    /// The texts a section view's note can start with: the section prefix (the detail settings' default
    /// "SECTION"), nothing, the word Section, or a minus sign.
    /// </summary>
    public static class SectionViewNoteManager
    {
        public const string ScaleTextPlaceholder = "SECTION";
        public const string EmptyPrefixString = "";
        public const string ScaleString = "Section";
        public const string MinusString = "-";
    }
}
