namespace Melmedex.Toolkit.Wpf.Extensions
{
    using System;
    using System.Globalization;
    using System.Text.RegularExpressions;

    /// <summary>
    /// <see cref="String"/> extensions.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Normalize whitespace in a string.
        /// </summary>
        /// <param name="text"><see cref="string"/> text to normalize.</param>
        /// <returns>A whitespace-normalized <see cref="string"/>.</returns>
        public static string NormalizeWhitespace(this string text)
        {
            // Any run of whitespace, including tabs and newlines, becomes a single space, and the
            // ends are trimmed. "  a\t\nb  " becomes "a b". Null text throws
            // ArgumentNullException.
            return Regex.Replace(text, @"\s+", " ").Trim();
        }

        /// <summary>
        /// Check to see if the string contains another string given the compare options and culture info. 
        /// For more info <see cref="https://msdn.microsoft.com/en-us/library/system.globalization.compareoptions(v=vs.110).aspx">
        /// Look here for compare option info. </see>
        /// </summary>
        /// <param name="text"><see cref="String"/> text to be checked.</param>
        /// <param name="subString"><see cref="String"/> subString to see if it resides in text.</param>
        /// <param name="compareOptions"><see cref="CompareOptions"/> does it ignore case, diacriticals, whitespace, etc.</param>
        /// <param name="cultureInfo"><see cref="CultureInfo"/> space to be used for the comparision.</param>
        /// <returns><see cref="bool"/> does the string contain the subString?</returns>
        public static bool Contains(this string text, string subString, CompareOptions compareOptions, CultureInfo cultureInfo)
        {
            // IndexOf returns -1 when there is no match, so any non-negative index means found.
            // Option combinations that CompareInfo rejects, such as Ordinal with other flags,
            // throw ArgumentException.
            return (cultureInfo.CompareInfo.IndexOf(text, subString, compareOptions) >= 0);
        }

        /// <summary>
        /// Check to see if the string contains another string given the compare options. 
        /// For more info <see cref="https://msdn.microsoft.com/en-us/library/system.globalization.compareoptions(v=vs.110).aspx">
        /// Look here for compare option info. </see>
        /// </summary>
        /// <param name="text"><see cref="String"/> text to be checked.</param>
        /// <param name="subString"><see cref="String"/> subString to see if it resides in text.</param>
        /// <param name="compareOptions"><see cref="CompareOptions"/> does it ignore case, diacriticals, whitespace, etc.</param>
        /// <returns><see cref="bool"/> does the string contain the subString?</returns>
        public static bool Contains(this string text, string subString, CompareOptions compareOptions)
        {
            // The result depends on the calling thread's current culture, so the same inputs can
            // give different answers on different threads.
            return (CultureInfo.CurrentCulture.CompareInfo.IndexOf(text, subString, compareOptions) >= 0);
        }
    }
}
