namespace OblaLio.UICommands
{
    /// <summary>
    /// The format words a bound control's Tag string may hold (lower case, several separated by spaces, as in
    /// "largeimage formattext"). The command looks each up in the lower-cased Tag by substring.
    /// </summary>
    public static class UICommandFormatAttributes
    {
        public const string NoText = "notext";
        public const string ShortText = "shorttext";
        public const string NoImage = "noimage";
        public const string LargeImage = "largeimage";
        public const string DarkenImage = "darkenimage";
        public const string NoKeyTips = "nokeytips";
        public const string NoKeyTipsValidation = "nokeytipvalidation";
        public const string NoTooltip = "notooltip";
        public const string FormatText = "formattext";
        public const string StripHTML = "striphtml";
        public const string StripText = "striptext";
    }
}
