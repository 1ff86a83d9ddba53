using System.Collections.Generic;

namespace OblaLio.Annotations.Rtf
{
    /// <summary>
    /// An entry of the stylesheet (\stylesheet): the character formatting its definition holds,
    /// replayed on the text when a \s control word names it.
    /// </summary>
    internal class Style
    {
        [System.ThreadStatic]
        private static Dictionary<int, Style> table;

        private readonly RTF reader;
        private readonly List<RTF.Token> tokens = new List<RTF.Token>();

        public Style(RTF reader, int number)
        {
            this.reader = reader;
            Number = number;
        }

        public int Number { get; private set; }

        internal void AddToken(RTF.Token token)
        {
            tokens.Add(token);
        }

        /// <summary>
        /// Hands the style's formatting words to the reader's control callback, as if they stood
        /// in the text.
        /// </summary>
        public void Expand()
        {
            foreach (RTF.Token token in tokens)
                reader.Dispatch(token);
        }

        public static Style GetStyle(int number)
        {
            Style style;
            return table != null && table.TryGetValue(number, out style) ? style : null;
        }

        internal static void ClearTable()
        {
            table = new Dictionary<int, Style>();
        }

        internal static void Add(Style style)
        {
            if (table == null)
                ClearTable();
            table[style.Number] = style;
        }
    }
}
