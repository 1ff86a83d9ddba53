namespace OblaLio.Drawing
{
    /// <summary>
    /// The texts an auxiliary or projected view's note can start with: the view prefix, nothing, the
    /// direction, or a minus sign.
    /// </summary>
    public static class AuxiliarySectionViewNoteManager
    {
        public const string ViewPrefix = "VIEW";
        public const string EmptyPrefixString = "";
        public const string DirectionString = "DIRECTION";
        public const string MinusString = "-";
    }
}
