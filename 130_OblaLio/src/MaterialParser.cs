namespace OblaLio
{
    /// <summary>
    /// Reads material files, whose names and values may stand in double quotes.
    /// </summary>
    public class MaterialParser
    {
        /// <summary>
        /// The text without the double quotes around it; text not in quotes is returned as it is.
        /// </summary>
        public static string Unquote(string text)
        {
            if (text != null && text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
                return text.Substring(1, text.Length - 2);
            return text;
        }
    }
}
