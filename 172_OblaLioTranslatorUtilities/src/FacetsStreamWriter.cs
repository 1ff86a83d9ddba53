/*
 * Formats numbers, booleans and coordinate or index triples into invariant-culture text and
 * streams it to an XmlWriter as string content. Text collects in a fixed-size StringBuilder and is
 * handed to the writer whenever the next piece would fill it. The caller's formatId, passed by
 * ref, picks the separator: 0 writes the first item bare, and every public Write sets it to 1 so
 * that later items get a leading separator. Flush must be called after the last write to emit
 * whatever is still buffered.
 */
using System;
using System.Text;
using System.Xml;

namespace OblaLio.TranslatorUtilities
{
    public class FacetsStreamWriter
    {
        #region Constructors

        public FacetsStreamWriter(XmlWriter xmlWriter)
        {
            this.xmlWriter = xmlWriter;
            // Initial and maximum capacity are both maxCap, so the buffer never grows past it.
            cache = new StringBuilder(maxCap, maxCap);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// For example, writing 5 and then 7 with formatId starting at 0 yields "5,7".
        /// </summary>
        public void Write(ref int formatId, int value)
        {
            string text = string.Format(System.Globalization.CultureInfo.InvariantCulture, formatInt[formatId], value);
            // Using >= hands off the buffer first, so its length stays below maxCap.
            if (cache.Length + text.Length >= maxCap)
            {
                xmlWriter.WriteString(cache.ToString());
                cache.Length = 0;
            }
            cache.Append(text);
            formatId = 1;
        }

        public void Write(ref int formatId, bool value)
        {
            // Booleans go out as 1 or 0, sharing the integer separator.
            Write(ref formatId, value ? 1 : 0);
        }

        public void Write(ref int formatId, double value)
        {
            string text = string.Format(System.Globalization.CultureInfo.InvariantCulture, formatDouble[formatId], value);
            if (cache.Length + text.Length >= maxCap)
            {
                xmlWriter.WriteString(cache.ToString());
                cache.Length = 0;
            }
            cache.Append(text);
            formatId = 1;
        }

        public void Write(ref int formatId, double x, double y, double z)
        {
            // Triples are separated by spaces and their components by commas, for example "1,2,3
            // 4,5,6"; the "R" format round-trips each value.
            string text = string.Format(System.Globalization.CultureInfo.InvariantCulture, vertexFormat[formatId], x, y, z);
            Write(text);
            formatId = 1;
        }

        public void Write(ref int formatId, float x, float y, float z)
        {
            string text = string.Format(System.Globalization.CultureInfo.InvariantCulture, vertexFormat[formatId], x, y, z);
            Write(text);
            formatId = 1;
        }

        public void Write(ref int formatId, int index0, int index1, int index2)
        {
            string text = string.Format(System.Globalization.CultureInfo.InvariantCulture, indicesFormat[formatId], index0, index1, index2);
            Write(text);
            formatId = 1;
        }

        private void Write(string value)
        {
            if (cache.Length + value.Length >= maxCap)
            {
                xmlWriter.WriteString(cache.ToString());
                cache.Length = 0;
            }
            cache.Append(value);
        }

        public void Flush()
        {
            // Skips the call to the writer when nothing is buffered.
            if (cache.Length > 0)
            {
                xmlWriter.WriteString(cache.ToString());
                cache.Length = 0;
            }
        }

        #endregion

        #region Data members

        private static readonly String[] formatInt = new String[] { "{0}", ",{0}" };
        private static readonly String[] formatDouble = new String[] { "{0:R}", ",{0:R}" };
        private readonly String[] indicesFormat = new String[] { "{0} {1} {2}", " {0} {1} {2}" };
        private readonly String[] vertexFormat = new String[] { "{0:R},{1:R},{2:R}", " {0:R},{1:R},{2:R}" };
        /// <summary>
        /// This is 32768 characters.
        /// </summary>
        private static int maxCap = 1 << 15;
        private readonly StringBuilder cache;
        private readonly XmlWriter xmlWriter;

        #endregion
    }
}
