namespace OblaLio.Drawing
{
    /// <summary>
    /// The texts a detail view's note shows before its scale and its name: the scale and detail placeholders
    /// (the detail settings' defaults "SCALE" and "DETAIL"), nothing, the word Scale, or a minus sign.
    /// </summary>
    public static class DetailViewNoteManager
    {
        public const string ScaleTextPlaceholder = "SCALE";
        public const string DetailTextPlaceholder = "DETAIL";
        public const string EmptyPrefixString = "";
        public const string ScaleString = "Scale";
        public const string MinusString = "-";
    }
}
