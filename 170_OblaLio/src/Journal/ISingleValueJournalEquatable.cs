using System.Globalization;

namespace OblaLio.Journal
{
    /// <summary>
    /// A value that a journal holds as one string, and that compares itself to that string when
    /// the journal is replayed.
    /// </summary>
    public interface ISingleValueJournalEquatable
    {
        /// <summary>
        /// The value as the journal writes it.
        /// </summary>
        string ToString(CultureInfo culture);

        /// <summary>
        /// Whether the journal text, parsed with the culture, gives an equal value.
        /// </summary>
        bool Equals(string other, CultureInfo culture);
    }
}
