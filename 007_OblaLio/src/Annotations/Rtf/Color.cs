using System.Collections.Generic;

namespace OblaLio.Annotations.Rtf
{
    /// <summary>
    /// An entry of the colour table (\colortbl) of the text being read. Entry 0 is the one before
    /// the first semicolon; an entry with no components stands for the automatic colour.
    /// </summary>
    internal class Color
    {
        [System.ThreadStatic]
        private static List<Color> table;

        public int Red { get; set; }

        public int Green { get; set; }

        public int Blue { get; set; }

        /// <summary>
        /// The colour of that index in the table being read, null when it has none.
        /// </summary>
        public static Color GetColor(int index)
        {
            return table != null && index >= 0 && index < table.Count ? table[index] : null;
        }

        internal static void ClearTable()
        {
            table = new List<Color>();
        }

        internal static void Add(Color color)
        {
            if (table == null)
                ClearTable();
            table.Add(color);
        }
    }
}
