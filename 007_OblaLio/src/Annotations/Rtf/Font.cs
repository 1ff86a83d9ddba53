using System.Collections.Generic;

namespace OblaLio.Annotations.Rtf
{
    /// <summary>
    /// An entry of the font table (\fonttbl) of the text being read: its number, name and charset.
    /// </summary>
    internal class Font
    {
        [System.ThreadStatic]
        private static Dictionary<int, Font> table;

        public Font(int number)
        {
            Number = number;
        }

        public int Number { get; private set; }

        public string Name { get; set; }

        public int Charset { get; set; }

        /// <summary>
        /// The font of that number in the table being read, null when it has none.
        /// </summary>
        public static Font GetFont(int number)
        {
            Font font;
            return table != null && table.TryGetValue(number, out font) ? font : null;
        }

        internal static void ClearTable()
        {
            table = new Dictionary<int, Font>();
        }

        internal static void Add(Font font)
        {
            if (table == null)
                ClearTable();
            table[font.Number] = font;
        }
    }
}
