/*
 * A font entry made of an index, a name, a size and optional bold, italic and underline flags. The
 * three-argument constructor leaves all three flags null.
 */
namespace OblaLio.QIF
{
    internal class Font
    {
        private int index;
        private string name;
        private int size;
        private bool ? bold;
        private bool ? italic;
        private bool ? underline;

        public Font( int index, string name, int size )
        {
            this.index = index;
            this.name = name;
            this.size = size;
            bold = italic = underline = null;
        }
        
        public Font( int index, string name, int size, bool ? bold, bool ? italic, bool ? underline)
        {
            this.index = index;
            this.name = name;
            this.size = size;
            this.bold = bold;
            this.italic = italic;
            this.underline = underline;
        }
        
        public int Index => index;
        public string Name => name;
        public int Size => size;
        public bool ? Bold => bold;
        public bool ? Italic => italic;
        public bool ? Underline => underline;
        
        /// <summary>
        /// Compares name, size and the flags, but not the index. The flags use lifted equality, so
        /// null matches only null: Font(1,"A",10) equals Font(2,"A",10,null,null,null), but
        /// Font(2,"A",10,false,null,null) does not. font must be non-null.
        /// </summary>
        public bool IsSameAs( Font font )
        {
            return name == font.name && size == font.size && bold == font.bold && italic == font.italic && underline == font.underline;
        }
    }
}
