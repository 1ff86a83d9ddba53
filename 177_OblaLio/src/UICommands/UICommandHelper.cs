namespace OblaLio.UICommands
{
    /// <summary>
    /// Helpers for the UI commands that the ribbon, menus and tooltips share.
    /// </summary>
    public static class UICommandHelper
    {
        /// <summary>
        /// True for no command and for the collection's empty command, which stands where an item has none.
        /// </summary>
        public static bool IsNullOrEmpty(UICommand command)
        {
            return command == null || ReferenceEquals(command, UICommandCollection.EmptyCommand);
        }

        /// <summary>
        /// A command's text as a title shows it: without the ampersands that mark a menu mnemonic (a doubled
        /// ampersand stays as one) and without a trailing ellipsis. "Save &amp;As..." gives "Save As".
        /// </summary>
        public static string StripText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            var stripped = new System.Text.StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '&')
                {
                    if (i + 1 < text.Length && text[i + 1] == '&')
                    {
                        stripped.Append('&');
                        i++;
                    }
                    continue;
                }
                stripped.Append(text[i]);
            }

            string result = stripped.ToString().TrimEnd();
            if (result.EndsWith("..."))
            {
                result = result.Substring(0, result.Length - 3).TrimEnd();
            }
            return result;
        }
    }
}
