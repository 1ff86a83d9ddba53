using System.Text;
using System.Text.RegularExpressions;

namespace OblaLio
{
    /// <summary>
    /// Matches text against a wildcard pattern: '*' stands for any run of characters (also none), '?' for any
    /// one character, every other character for itself, ignoring case; the whole text must match (the power
    /// selection's name search, the welcome page's language lists such as "en-*").
    /// </summary>
    public class WildcardMatch
    {
        private readonly Regex regex;

        public WildcardMatch(string pattern)
        {
            var builder = new StringBuilder("^");
            foreach (char c in pattern ?? string.Empty)
            {
                if (c == '*')
                    builder.Append(".*");
                else if (c == '?')
                    builder.Append('.');
                else
                    builder.Append(Regex.Escape(c.ToString()));
            }

            builder.Append('$');
            regex = new Regex(builder.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
        }

        public bool IsMatch(string text)
        {
            return text != null && regex.IsMatch(text);
        }
    }
}
