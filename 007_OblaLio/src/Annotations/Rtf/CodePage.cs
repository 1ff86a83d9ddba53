using System.Text;

namespace OblaLio.Annotations.Rtf
{
    /// <summary>
    /// The code page that single-byte text (\'hh escapes and 8-bit characters) is decoded with.
    /// Each group works on its own copy, so a change inside a group ends with it.
    /// </summary>
    internal class CodePage
    {
        public const int Default = 1252;

        private int code;
        private Encoding encoding;

        public CodePage(int code)
        {
            Code = code;
        }

        public CodePage(CodePage other)
        {
            code = other.code;
            encoding = other.encoding;
        }

        public int Code
        {
            get { return code; }
            set
            {
                if (value == code && encoding != null)
                    return;
                code = value;
                encoding = GetEncoding(value);
            }
        }

        public Encoding Encoding
        {
            get { return encoding; }
        }

        private static Encoding GetEncoding(int code)
        {
            try
            {
                return Encoding.GetEncoding(code);
            }
            catch (System.Exception)
            {
                return Encoding.GetEncoding(Default);
            }
        }

        /// <summary>
        /// The Windows code page of an RTF \fcharset value; the current one for a charset without
        /// its own (0, ANSI, and the symbol sets).
        /// </summary>
        public int GetCodePageFromRtfCharSet(int charset)
        {
            switch (charset)
            {
                case 128: return 932;   // Shift JIS
                case 129: return 949;   // Hangul
                case 134: return 936;   // GB2312
                case 136: return 950;   // Big5
                case 161: return 1253;  // Greek
                case 162: return 1254;  // Turkish
                case 163: return 1258;  // Vietnamese
                case 177: return 1255;  // Hebrew
                case 178: return 1256;  // Arabic
                case 186: return 1257;  // Baltic
                case 204: return 1251;  // Cyrillic
                case 222: return 874;   // Thai
                case 238: return 1250;  // Eastern European
                default: return code;
            }
        }

        /// <summary>
        /// The Windows code page of an RTF \lang value (a Windows language id), by its primary
        /// language; the current one for a language written in the current page.
        /// </summary>
        public int GetCodePageFromRtfLanguage(int language)
        {
            switch (language & 0x3ff)
            {
                case 0x11: return 932;   // Japanese
                case 0x12: return 949;   // Korean
                case 0x04: return language == 0x0404 || language == 0x0c04 || language == 0x1404 ? 950 : 936; // Chinese
                case 0x08: return 1253;  // Greek
                case 0x1f: return 1254;  // Turkish
                case 0x2a: return 1258;  // Vietnamese
                case 0x0d: return 1255;  // Hebrew
                case 0x01: return 1256;  // Arabic
                case 0x25: case 0x26: case 0x27: return 1257; // Estonian, Latvian, Lithuanian
                case 0x19: case 0x22: case 0x23: case 0x02: return 1251; // Russian, Ukrainian, Belarusian, Bulgarian
                case 0x1e: return 874;   // Thai
                case 0x05: case 0x0e: case 0x15: case 0x18: case 0x1b: case 0x24: return 1250; // Czech, Hungarian, Polish, Romanian, Slovak, Slovenian
                default: return code;
            }
        }
    }
}
