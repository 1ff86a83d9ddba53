using System.Collections.Generic;
using System.Text;

namespace OblaLio.Annotations.Rtf
{
    /// <summary>
    /// A tokenizer for the RTF that notes keep their text in. Read walks the text and hands each
    /// token to the callback registered for its class: text (Major is the character, or Minor the
    /// byte of a \'hh escape), control words it knows (Major, Minor, Param; Param is NoParam when
    /// the word has none) and group braces. The font, colour and style tables are read here and
    /// are looked up through Font.GetFont, Color.GetColor and Style.GetStyle; control words it
    /// does not know are passed over.
    /// </summary>
    internal class RTF
    {
        /// <summary>
        /// The Param of a control word written without a number (\b as against \b0).
        /// </summary>
        public const int NoParam = -1000000;

        internal struct Token
        {
            public TokenClass Class;
            public Major Major;
            public Minor Minor;
            public int Param;

            public Token(TokenClass tokenClass, Major major, Minor minor, int param)
            {
                Class = tokenClass;
                Major = major;
                Minor = minor;
                Param = param;
            }
        }

        private struct Keyword
        {
            public readonly Major Major;
            public readonly Minor Minor;

            public Keyword(Major major, Minor minor)
            {
                Major = major;
                Minor = minor;
            }
        }

        private static readonly Dictionary<string, Keyword> Keywords = CreateKeywords();

        private readonly string text;
        private int pos;
        private readonly Dictionary<TokenClass, ClassDelegate> classCallback = new Dictionary<TokenClass, ClassDelegate>();
        private readonly Stack<CodePage> codePageStack = new Stack<CodePage>();

        public RTF(string text)
        {
            this.text = text ?? string.Empty;
            codePageStack.Push(new CodePage(CodePage.Default));
            Font.ClearTable();
            Color.ClearTable();
            Style.ClearTable();
        }

        public IDictionary<TokenClass, ClassDelegate> ClassCallback
        {
            get { return classCallback; }
        }

        public Major Major { get; private set; }

        public Minor Minor { get; private set; }

        public int Param { get; private set; }

        public Stack<CodePage> CodePageStack
        {
            get { return codePageStack; }
        }

        public CodePage CodePage
        {
            get { return codePageStack.Peek(); }
        }

        /// <summary>
        /// Reads the whole text, calling the class callbacks token by token.
        /// </summary>
        public void Read()
        {
            while (pos < text.Length)
            {
                char c = text[pos];
                if (c == '{')
                {
                    pos++;
                    BeginGroup();
                }
                else if (c == '}')
                {
                    pos++;
                    EndGroup();
                }
                else if (c == '\\')
                {
                    ReadControl();
                }
                else
                {
                    pos++;
                    // Line ends in RTF source are not text; \par and \line give the breaks.
                    if (c != '\r' && c != '\n')
                        Dispatch(new Token(TokenClass.Text, (Major)c, Minor.None, 0));
                }
            }
        }

        /// <summary>
        /// Passes over the rest of the current group, nested groups included, and ends it.
        /// </summary>
        public void SkipGroup()
        {
            int level = 1;
            while (pos < text.Length)
            {
                char c = text[pos++];
                if (c == '\\')
                {
                    // An escaped brace or backslash does not open or close a group.
                    if (pos < text.Length)
                        pos++;
                }
                else if (c == '{')
                {
                    level++;
                }
                else if (c == '}')
                {
                    if (--level == 0)
                    {
                        EndGroup();
                        return;
                    }
                }
            }
        }

        internal void Dispatch(Token token)
        {
            Major = token.Major;
            Minor = token.Minor;
            Param = token.Param;
            ClassDelegate callback;
            if (classCallback.TryGetValue(token.Class, out callback) && callback != null)
                callback(this);
        }

        private void BeginGroup()
        {
            codePageStack.Push(new CodePage(codePageStack.Peek()));
            Dispatch(new Token(TokenClass.Group, Major.BeginGroup, Minor.None, 0));
        }

        private void EndGroup()
        {
            Dispatch(new Token(TokenClass.Group, Major.EndGroup, Minor.None, 0));
            if (codePageStack.Count > 1)
                codePageStack.Pop();
        }

        private void ReadControl()
        {
            pos++; // the backslash
            if (pos >= text.Length)
                return;
            char c = text[pos];
            if (!IsLetter(c))
            {
                pos++;
                ReadControlSymbol(c);
                return;
            }

            string word;
            int param;
            ReadWord(out word, out param);

            switch (word)
            {
                case "fonttbl":
                    ReadFontTable();
                    return;
                case "colortbl":
                    ReadColorTable();
                    return;
                case "stylesheet":
                    ReadStyleSheet();
                    return;
            }

            Keyword keyword;
            if (Keywords.TryGetValue(word, out keyword))
                Dispatch(new Token(TokenClass.Control, keyword.Major, keyword.Minor, param));
        }

        private void ReadControlSymbol(char c)
        {
            switch (c)
            {
                case '\\':
                case '{':
                case '}':
                    Dispatch(new Token(TokenClass.Text, (Major)c, Minor.None, 0));
                    break;
                case '\'':
                    int value;
                    if (pos + 2 <= text.Length && int.TryParse(text.Substring(pos, 2), System.Globalization.NumberStyles.HexNumber, null, out value))
                    {
                        pos += 2;
                        if (value != 0)
                            Dispatch(new Token(TokenClass.Text, 0, (Minor)value, 0));
                    }
                    break;
                case '~':
                    Dispatch(new Token(TokenClass.Control, Major.SpecialChar, Minor.ObjData, NoParam));
                    break;
                case '_':
                    Dispatch(new Token(TokenClass.Control, Major.SpecialChar, Minor.ObjSection, NoParam));
                    break;
                case '*':
                    // An ignorable destination: its group is passed over.
                    SkipGroup();
                    break;
                case '\r':
                case '\n':
                    Dispatch(new Token(TokenClass.Control, Major.SpecialChar, Minor.Header, NoParam));
                    break;
            }
        }

        private void ReadWord(out string word, out int param)
        {
            int start = pos;
            while (pos < text.Length && IsLetter(text[pos]))
                pos++;
            word = text.Substring(start, pos - start);

            param = NoParam;
            int numberStart = pos;
            if (pos < text.Length && text[pos] == '-')
                pos++;
            while (pos < text.Length && char.IsDigit(text[pos]))
                pos++;
            if (pos > numberStart)
            {
                int value;
                if (int.TryParse(text.Substring(numberStart, pos - numberStart), out value))
                    param = value;
            }
            // One space after a control word only ends it.
            if (pos < text.Length && text[pos] == ' ')
                pos++;
        }

        /// <summary>
        /// {\fonttbl{\f0\fswiss\fcharset0 Arial;}...}: each entry's number, charset and name.
        /// </summary>
        private void ReadFontTable()
        {
            Font font = null;
            StringBuilder name = new StringBuilder();
            int level = 1;
            while (pos < text.Length)
            {
                char c = text[pos];
                if (c == '{')
                {
                    pos++;
                    level++;
                    if (PeekIgnorable())
                    {
                        SkipRaw();
                        level--;
                    }
                }
                else if (c == '}')
                {
                    pos++;
                    if (--level == 0)
                        break;
                }
                else if (c == '\\')
                {
                    pos++;
                    if (pos < text.Length && !IsLetter(text[pos]))
                    {
                        pos++;
                        continue;
                    }
                    string word;
                    int param;
                    ReadWord(out word, out param);
                    if (word == "f")
                    {
                        font = new Font(param);
                        name.Length = 0;
                    }
                    else if (word == "fcharset" && font != null)
                    {
                        font.Charset = param;
                    }
                }
                else
                {
                    pos++;
                    if (c == ';')
                    {
                        if (font != null)
                        {
                            font.Name = name.ToString().Trim();
                            Font.Add(font);
                            font = null;
                        }
                        name.Length = 0;
                    }
                    else if (c != '\r' && c != '\n')
                    {
                        name.Append(c);
                    }
                }
            }
            EndGroup();
        }

        /// <summary>
        /// {\colortbl;\red255\green0\blue0;...}: an entry with no components is the automatic
        /// colour, kept as null.
        /// </summary>
        private void ReadColorTable()
        {
            Color color = null;
            while (pos < text.Length)
            {
                char c = text[pos];
                if (c == '}')
                {
                    pos++;
                    break;
                }
                if (c == '\\')
                {
                    pos++;
                    string word;
                    int param;
                    ReadWord(out word, out param);
                    if (color == null && (word == "red" || word == "green" || word == "blue"))
                        color = new Color();
                    if (word == "red") color.Red = param;
                    else if (word == "green") color.Green = param;
                    else if (word == "blue") color.Blue = param;
                }
                else
                {
                    pos++;
                    if (c == ';')
                    {
                        Color.Add(color);
                        color = null;
                    }
                }
            }
            EndGroup();
        }

        /// <summary>
        /// {\stylesheet{\s1\b\fs24 Heading;}...}: each style keeps its character formatting words.
        /// </summary>
        private void ReadStyleSheet()
        {
            int level = 1;
            Style style = null;
            while (pos < text.Length)
            {
                char c = text[pos];
                if (c == '{')
                {
                    pos++;
                    level++;
                    if (PeekIgnorable())
                    {
                        SkipRaw();
                        level--;
                    }
                    else if (level == 2)
                    {
                        // An entry without \s is the Normal style, number 0.
                        style = new Style(this, 0);
                    }
                }
                else if (c == '}')
                {
                    pos++;
                    level--;
                    if (level == 1 && style != null)
                    {
                        Style.Add(style);
                        style = null;
                    }
                    if (level == 0)
                        break;
                }
                else if (c == '\\')
                {
                    pos++;
                    if (pos < text.Length && !IsLetter(text[pos]))
                    {
                        pos++;
                        continue;
                    }
                    string word;
                    int param;
                    ReadWord(out word, out param);
                    Keyword keyword;
                    if (style == null)
                        continue;
                    if (word == "s" || word == "cs")
                        style = new Style(this, param);
                    else if (Keywords.TryGetValue(word, out keyword) && keyword.Major == Major.CharAttr)
                        style.AddToken(new Token(TokenClass.Control, keyword.Major, keyword.Minor, param));
                }
                else
                {
                    pos++;
                }
            }
            EndGroup();
        }

        private bool PeekIgnorable()
        {
            return pos + 1 < text.Length && text[pos] == '\\' && text[pos + 1] == '*';
        }

        /// <summary>
        /// Passes over the rest of a group inside a table, without any callback.
        /// </summary>
        private void SkipRaw()
        {
            int level = 1;
            while (pos < text.Length && level > 0)
            {
                char c = text[pos++];
                if (c == '\\')
                    pos++;
                else if (c == '{')
                    level++;
                else if (c == '}')
                    level--;
            }
        }

        private static bool IsLetter(char c)
        {
            return (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z');
        }

        /// <summary>
        /// The control words handed to the callbacks, with the class RtfReader handles each under.
        /// </summary>
        private static Dictionary<string, Keyword> CreateKeywords()
        {
            var keywords = new Dictionary<string, Keyword>();

            keywords["field"] = new Keyword(Major.Destination, Minor.Field);
            keywords["fldrslt"] = new Keyword(Major.Destination, Minor.FieldResult);
            foreach (string destination in new[]
                {
                    "fldinst", "info", "pict", "object", "header", "headerl", "headerr", "headerf", "footer",
                    "footerl", "footerr", "footerf", "footnote", "annotation", "bkmkstart", "bkmkend", "xe",
                    "tc", "txe", "rxe", "generator", "listtable", "listoverridetable", "revtbl", "rsidtbl",
                    "filetbl", "userprops", "nonshppict", "shppict", "shp", "themedata", "colorschememapping",
                    "datastore", "latentstyles", "pgdsctbl", "objdata", "objclass", "result"
                })
            {
                keywords[destination] = new Keyword(Major.Destination, Minor.Other);
            }

            keywords["f"] = new Keyword(Major.CharAttr, Minor.Info);
            keywords["fs"] = new Keyword(Major.CharAttr, Minor.ITitle);
            keywords["ul"] = new Keyword(Major.CharAttr, Minor.NextFile);
            keywords["i"] = new Keyword(Major.CharAttr, Minor.ISubject);
            keywords["b"] = new Keyword(Major.CharAttr, Minor.MacCharSet);
            keywords["plain"] = new Keyword(Major.CharAttr, Minor.AnsiCharSet);
            keywords["strike"] = new Keyword(Major.CharAttr, Minor.IVerscomm);
            keywords["cf"] = new Keyword(Major.CharAttr, Minor.PageNumLevel);
            keywords["ulnone"] = new Keyword(Major.CharAttr, Minor.FNContSep);
            keywords["lang"] = new Keyword(Major.CharAttr, Minor.HeaderFirst);
            keywords["charscalex"] = new Keyword(Major.CharAttr, Minor.FooterRight);

            keywords["s"] = new Keyword(Major.ParAttr, Minor.MacCharSet);

            keywords["uc"] = new Keyword(Major.Unicode, Minor.AnsiCharSet);
            keywords["u"] = new Keyword(Major.Unicode, Minor.MacCharSet);
            keywords["upr"] = new Keyword(Major.Unicode, Minor.PcCharSet);
            keywords["ud"] = new Keyword(Major.Unicode, Minor.PcaCharSet);
            keywords["ansicpg"] = new Keyword(Major.Unicode, Minor.FileTbl);

            keywords["par"] = new Keyword(Major.SpecialChar, Minor.Header);
            keywords["line"] = new Keyword(Major.SpecialChar, Minor.HeaderLeft);
            keywords["sect"] = new Keyword(Major.SpecialChar, Minor.ENContNotice);
            keywords["page"] = new Keyword(Major.SpecialChar, Minor.ParNumLevelStyle);
            keywords["row"] = new Keyword(Major.SpecialChar, Minor.PageNumLevel);
            keywords["rquote"] = new Keyword(Major.SpecialChar, Minor.Pict);
            keywords["ldblquote"] = new Keyword(Major.SpecialChar, Minor.Object);
            keywords["rdblquote"] = new Keyword(Major.SpecialChar, Minor.ObjClass);
            keywords["emspace"] = new Keyword(Major.SpecialChar, Minor.ENContSep);
            keywords["enspace"] = new Keyword(Major.SpecialChar, Minor.ENContSep);
            keywords["bullet"] = new Keyword(Major.SpecialChar, Minor.BookmarkStart);
            keywords["lquote"] = new Keyword(Major.SpecialChar, Minor.BookmarkEnd);
            keywords["emdash"] = new Keyword(Major.SpecialChar, Minor.ParNumText);
            keywords["endash"] = new Keyword(Major.SpecialChar, Minor.ParNumbering);
            keywords["tab"] = new Keyword(Major.SpecialChar, Minor.FooterFirst);

            return keywords;
        }
    }
}
