/*
 * Turns a formatted text string into a list of text runs. NextToken reads the string through
 * ReadChar and UnreadChar and splits it into plain text, line breaks, braces and backslash format
 * codes, and MakeRuns turns each token into a regular, stacked or line-break run. Both share a
 * stack of run properties with its top at index 0: an opening brace pushes a copy of the top, a
 * closing brace pops it, and font and colour codes change the top, so they last until the group
 * closes. Height and width codes are merged into the one token that follows them. An error records
 * a position, and MakeRuns then drops its runs and returns one run showing the raw string and that
 * position.
 */
using OblaLio.Sketch;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;  
using System.Text;

namespace OblaLio.Annotations
{
    /// <summary>
    /// The read position, error position and property stack are never reset, so each instance
    /// serves one MakeRuns call; a second call starts at the end of the string.
    /// </summary>
    internal class MtextParser
    {
        /// <summary>
        /// Only stores the string; nothing is read until MakeRuns.
        /// </summary>
        public MtextParser( string mtext )
        {
            this.mtext = mtext;
        }

        /// <summary>
        /// Zero-based index of the character where parsing failed, or -1 while no error has been
        /// found.
        /// </summary>
        public int ErrorPos
        {
            get { return this.error_index; }
        }

        /// <summary>
        /// The given properties become the bottom of the stack and apply to text outside any brace
        /// group. Tokens are handled in the order NextToken returns them. Example: "ab\Pcd" gives a
        /// text run "ab", a line-break run and a text run "cd".
        /// </summary>
        public IList<ITextRun> MakeRuns( ITextRunProperties properties )
        {
            this.propertiesStack.Add( properties );

            List<ITextRun> runs = new List<ITextRun>();
            // The loop goes on past End while an error is pending, so an error found on the last
            // token still reaches the error branch below.
            for ( Token token = this.NextToken(); token.Type != TokenType.End || this.error_index != -1; token = this.NextToken() )
            {
                // Every run built so far is dropped and replaced by one run in the current top
                // properties, so an error inside a brace group is shown in that group's
                // properties. Example: in "ab}" the brace has no group to close, the error
                // position is 2 and the only run reads "[ab}] -- 2".
                if( this.error_index != -1 )
                {
                    runs.Clear();
                    IRegularTextRun textRun = new RegularTextRun();
                    textRun.Properties.MakeSameAs( this.propertiesStack[0] );
                    textRun.Text = "[" + this.mtext + "] -- " + this.ErrorPos.ToString();
                    runs.Add( textRun );
                    break;
                }

                switch( token.Type )
                {
                    case TokenType.Text:
                        if( token.Key.Length > 0 )
                        {
                            IRegularTextRun textRun = new RegularTextRun();

                            // Text in the "gdt" font inside a brace group is shown in the
                            // enclosing level's font, with its letters remapped by
                            // ConvertDdtFromAutoCADToOblaLio. At the outermost level there is no
                            // enclosing font, so the text is kept as is.
                            bool ddt = this.propertiesStack[0].FontName.ToLower() == "gdt" && this.propertiesStack.Count > 1;
                            ITextRunProperties textProperties = this.propertiesStack[0];
                            if( ddt )
                            {
                                // The copy is changed so the gdt entry on the stack keeps its font
                                // name for later text in the same group.
                                textProperties = textProperties.Copy();
                                textProperties.FontName = this.propertiesStack[1].FontName;
                            }
                            textRun.Properties.MakeSameAs( textProperties );
                            // Double.MinValue means no height code applies. A positive value comes
                            // from a code without x, such as \H2.5;, and sets the size to 2.5. A
                            // negative one comes from \H2x;, which stores -2, and the inherited
                            // size is multiplied by 2.
                            if( token.TextHeight != Double.MinValue )
                            {
                                if( token.TextHeight > 0 )
                                    textRun.Properties.FontSize = token.TextHeight;
                                else
                                    textRun.Properties.FontSize *= -token.TextHeight;
                            }
                            // A preceding \W sets the factor on this run only; the stack entry is
                            // left unchanged.
                            if( token.TextWidthFactor != Double.MinValue )
                                textRun.Properties.WidthFactor = token.TextWidthFactor;

                            textRun.Text = ddt ? ConvertDdtFromAutoCADToOblaLio( token.Key ) : token.Key;
                            runs.Add( textRun );
                        }
                        break;

                    case TokenType.FormatCode:
                        // Stacked text from \S with a ^ or / separator. An embedded reference gets
                        // two inserted references, one for Param1, the part before the separator,
                        // and one for Param2, the part up to ';', plus a "\n" text inserted at
                        // position 2. With / the first part is underlined. Example: \S1/2; puts
                        // "1" in the underlined part and "2" in the other.
                        if( token.Key == "^" || token.Key == "/" )
                        {
                            ReferenceTextRun reference = new ReferenceTextRun( null, new EmbeddedTextReference(), false, false );
                            reference.Properties.MakeSameAs( this.propertiesStack[0] );
                            IText referenceText = reference.LocalText;

                            IList<ITextParagraph> referenceParagraphs1 = referenceText.Paragraphs;
                            // The outer text's first paragraph and its first run take the current
                            // top properties before any height code is applied to them.
                            referenceParagraphs1[0].Properties.TextProperties.MakeSameAs( this.propertiesStack[0] );
                            IRegularTextRun referenceRun1 = referenceParagraphs1[0].Runs[0] as IRegularTextRun;
                            referenceRun1.Properties.MakeSameAs( this.propertiesStack[0] );
                            // A preceding height code resizes both that paragraph and that run by
                            // the same absolute-or-multiplier rule as plain text; the width factor
                            // reaches only the run.
                            if( token.TextHeight != Double.MinValue )
                            {
                                if( token.TextHeight > 0 )
                                {
                                    referenceParagraphs1[0].Properties.TextProperties.FontSize = token.TextHeight;
                                    referenceRun1.Properties.FontSize = token.TextHeight;
                                }
                                else
                                {
                                    referenceParagraphs1[0].Properties.TextProperties.FontSize *= -token.TextHeight;
                                    referenceRun1.Properties.FontSize *= -token.TextHeight;
                                }
                            }
                            if( token.TextWidthFactor != Double.MinValue )
                                referenceRun1.Properties.WidthFactor = token.TextWidthFactor;

                            IReferenceTextRun referenceInsert1 = referenceText.InsertReference( 1, new EmbeddedTextReference() );
                            if( token.Key == "/" )
                            {
                                referenceInsert1.LocalText.Paragraphs[0].Properties.TextProperties.Underline = true;
                                ( referenceInsert1.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun ).Properties.Underline = true;
                            }
                            IReferenceTextRun referenceInsert2 = referenceText.InsertReference( 2, new EmbeddedTextReference() );
                            referenceText.InsertText( 2, "\n" );

                            // Both inserted parts take the current top properties, as do their own
                            // first paragraph and run below, so the parts start in the surrounding
                            // font.
                            referenceInsert1.Properties.MakeSameAs( this.propertiesStack[0] );
                            referenceInsert2.Properties.MakeSameAs( this.propertiesStack[0] );

                            IList<ITextParagraph> referenceParagraphs2 = referenceInsert1.LocalText.Paragraphs;
                            referenceParagraphs2[0].Properties.TextProperties.MakeSameAs( this.propertiesStack[0] );
                            ( referenceParagraphs2[0].Runs[0] as IRegularTextRun ).Properties.MakeSameAs( this.propertiesStack[0] );

                            IList<ITextParagraph> referenceParagrpahs3 = referenceInsert2.LocalText.Paragraphs;
                            referenceParagrpahs3[0].Properties.TextProperties.MakeSameAs( this.propertiesStack[0] );
                            ( referenceParagrpahs3[0].Runs[0] as IRegularTextRun ).Properties.MakeSameAs( this.propertiesStack[0] );

                            reference.VerticalOffset = -0.25;
                            reference.HorizontalOffset = 0.05;

                            // The parts go in exactly as ProcessStack read them, without being run
                            // through this parser.
                            referenceInsert1.LocalText.InsertText( 1, token.Param1 );
                            referenceInsert2.LocalText.InsertText( 1, token.Param2 );
                            runs.Add( reference );
                        }
                        else if( token.Key.ToLower() == "f" )
                        {
                            string[] parameters = token.Param1.Split( '|' );
                            if( parameters.Length == 0 )
                                continue;

                            ITextRunProperties fontProperties = this.propertiesStack[0].Copy();
                            fontProperties.FontName = parameters[0];
                            // A \W right before the font code is stored in the new stack entry, so
                            // unlike on text it lasts until the group closes. A \H before \F is
                            // not used at all.
                            if( token.TextWidthFactor != Double.MinValue )
                                fontProperties.WidthFactor = token.TextWidthFactor;

                            for( int i = 1; i < parameters.Length; ++i )
                            {
                                if( parameters[i].Length < 2 )
                                    continue;
                                if( parameters[i][0] == 'b' )
                                {
                                    if( parameters[i][1] == '0' )
                                        fontProperties.Bold = false;
                                    else if( parameters[i][1] == '1' )
                                        fontProperties.Bold = true;
                                }
                                else if( parameters[i][0] == 'i' )
                                {
                                    if( parameters[i][1] == '0' )
                                        fontProperties.Italic = false;
                                    else if( parameters[i][1] == '1' )
                                        fontProperties.Italic = true;
                                }
                            }
                            // The top entry is replaced by a changed copy, so the entry below,
                            // which returns at the closing brace, keeps the old font.
                            this.propertiesStack[0] = fontProperties;
                        }
                        else if( token.Key.ToLower() == "c" )
                        {
                            int aci;
                            if( !int.TryParse( token.Param1, out aci ) )
                                aci = 0;

                            this.propertiesStack[0].Color = ConvertAutoCADColorIndexToRGB( aci );
                        }
                        break;

                    // Produced both by a newline character and by the \P code.
                    case TokenType.LineBreak:
                        LineBreakTextRun lineBreak = new LineBreakTextRun( null, true );
                        runs.Add( lineBreak );
                        break;
                }
            }

            return runs;
        }

        private char ReadChar()
        {
            if( this.index < this.mtext.Length )
                return this.mtext[this.index++];
            return '\uFFFF';
        }

        private void UnreadChar()
        {
            if( this.index > 0 )
                this.index--;
        }

        /// <summary>
        /// Braces change the property stack here, while tokenizing, not in MakeRuns. An error sets
        /// error_index, but the token is still returned. MakeRuns checks the field before using any
        /// token.
        /// </summary>
        private Token NextToken()
        {
            Token token = new Token();

            // End is returned only when the end is reached at the start of a token. Text that runs
            // into the end is returned as Text first.
            char c = this.ReadChar();
            if( c == '\uFFFF' )
            {
                token.Type = TokenType.End;
                return token;
            }

            if( c == '\n' )
            {
                token.Type = TokenType.LineBreak;
                return token;
            }
            // The pushed copy takes all later font and colour changes in the group, and the entry
            // below stays as it was.
            if( c == '{' )
            {
                token.Type = TokenType.OpeningBrace;
                this.propertiesStack.Insert( 0, this.propertiesStack[0].Copy() );
                return token;
            }
            if( c == '}' )
            {
                token.Type = TokenType.ClosingBrace;
                // A closing brace with only the bottom entry left is an error at the brace's own
                // position. The bottom entry is never popped, so index 0 always exists.
                if( this.propertiesStack.Count < 2 )
                    this.error_index = this.index - 1;
                else
                    this.propertiesStack.RemoveAt( 0 );
                return token;
            }
            // A second character is read ahead. It is not pushed back for "\\", "\{" and "\}", which
            // start a text token with that second character as its first character.
            char d = this.ReadChar();
            if( c != '\\' || d == '\\' || d == '{' || d == '}' )
            {
                // For ordinary text the read-ahead character is given back so the loop below reads
                // it. At the end of the string there is nothing to give back.
                if( c != '\\' && d != '\uFFFF' )
                    this.UnreadChar();

                StringBuilder key = new StringBuilder( c == '\\' ? d.ToString() : c.ToString(), 1024 );
                // Text continues until the end, a newline, a brace, or a backslash that starts a
                // format code. A newline or brace is given back so that the next call returns it
                // as its own token. Example: ab\\c{ gives the text ab\c, and the brace comes next.
                for( ; ; )
                {
                    c = this.ReadChar();
                    for( ; c != '\uFFFF' && c != '\\' && c != '\n' && c != '{' && c != '}'; c = this.ReadChar() )
                        key.Append( c );
                    if( c == '\uFFFF' )
                        break;
                    if( c == '\n' || c == '{' || c == '}' )
                    {
                        this.UnreadChar();
                        break;
                    }
                    if( c == '\\' )
                    {
                        d = this.ReadChar();
                        if( d == '\\' || d == '{' || d == '}' )
                            key.Append( d );
                        else
                        {
                            // The character after the backslash and the backslash itself are both
                            // given back, so the next call starts at the backslash. At the end
                            // only one step is taken back, because reading the end did not
                            // advance.
                            if( d != '\uFFFF' )
                                this.UnreadChar();
                            this.UnreadChar();
                            break;
                        }
                    }
                }

                token.Key = key.ToString();
                return token;
            }
            // Here c is a backslash followed by something other than an escape, and that second
            // character is given back to be read as the code letter. A backslash at the very end
            // steps back onto itself instead, falls to the default case and is reported at its own
            // position.
            this.UnreadChar();

            token.Type = TokenType.FormatCode;
            c = this.ReadChar();
            switch( c )
            {
                // These codes give a FormatCode token with their letter as Key, and MakeRuns makes
                // no run or property change from it.
                case 'L':
                case 'l':
                case 'O':
                case 'o':
                case '~':
                    token.Key = c.ToString();
                    break;

                // \P is a line break, and its Key stays null.
                case 'P':
                    token.Type = TokenType.LineBreak;
                    break;

                // See ProcessStack for the accepted form. On failure the position just before the
                // read position is recorded.
                case 'S':
                    if( !this.ProcessStack( ref token ) )
                        this.error_index = this.index - 1;
                    break;

                // The colour value may end at a space as well as at ';'. With \C1 red, the space
                // before red stays in the following text.
                case 'C':
                    token.Key = c.ToString();
                    if( !this.ProcessValue( ref token, true ) )
                        this.error_index = this.index - 1;
                    break;

                // F and f are used by MakeRuns. A is read the same way and keeps its value in
                // Param1, but MakeRuns does nothing with it.
                case 'F':
                case 'f':
                case 'A':
                    token.Key = c.ToString();
                    if( !this.ProcessValue( ref token ) )
                        this.error_index = this.index - 1;
                    break;

                // \U+ must be followed by exactly four hex digits, and the first character that
                // isn't one is the error position. Four digits cannot exceed 0xFFFF, so
                // Convert.ToChar cannot overflow. The result is a Text token and becomes its own
                // run. Example: \U+0041 gives "A".
                case 'U':
                    if( this.ReadChar() != '+' )
                        this.error_index = this.index - 1;
                    else
                    {
                        string value = string.Empty;
                        for( int i = 0; i < 4; i++ )
                        {
                            d = this.ReadChar();
                            if( !IsHexadecimal( d ) )
                            {
                                this.error_index = this.index - 1;
                                break;
                            }
                            value += d.ToString();
                        }
                        if( error_index == -1 )
                        {
                            int unicode = Convert.ToInt32( value, 16 );
                            token.Type = TokenType.Text;
                            switch( unicode )
                            {
                                // Two code points are replaced by the strings
                                // GDTSymbolUnicodeHelper returns for DIAMETER and ANGULARITY.
                                // Every other code point becomes that single character.
                                case 0x2205:
                                    token.Key = OblaLio.GDTSymbolUnicodeHelper.GetGDTString( GDTSymbolUnicode.DIAMETER );
                                    break;

                                case 0x2220:
                                    token.Key = OblaLio.GDTSymbolUnicodeHelper.GetGDTString( GDTSymbolUnicode.ANGULARITY );
                                    break;

                                default:
                                    token.Key = Convert.ToChar( unicode ).ToString();
                                    break;
                            }
                        }
                    }
                    break;

                // The height gets no token of its own. The next token is read at once, takes this
                // height and is returned in place of the \H token, so the height reaches only that
                // one token. Example: \H2x;ab\Pcd resizes ab only. With a brace or line break
                // next, the height is not used. With chained \H codes, the outer value overwrites
                // the inner one, even when the outer value is unset.
                case 'H':
                    if( !this.ProcessTextHeight( ref token ) )
                        this.error_index = this.index - 1;
                    Token tokenH = this.NextToken();
                    if( tokenH.Type == TokenType.End )
                        this.error_index = this.index - 1;
                    tokenH.TextHeight = token.TextHeight;
                    token = tokenH;
                    break;

                // Same merge as for \H. Because the next token is read recursively, \W0.8;\H2;ab
                // yields one text token that carries both values.
                case 'W':
                    if( !this.ProcessTextWidthFactor( ref token ) )
                        this.error_index = this.index - 1;
                    Token tokenW = this.NextToken();
                    if( tokenW.Type == TokenType.End )
                        this.error_index = this.index - 1;
                    tokenW.TextWidthFactor = token.TextWidthFactor;
                    token = tokenW;
                    break;

                default:
                    this.error_index = this.index - 1;
                    break;
            }

            return token;
        }

        /// <summary>
        /// Reads the part of \S after the S. Everything up to the first '/', '#' or '^' becomes
        /// Param1 and that separator becomes Key. Everything after it up to ';' becomes Param2.
        /// Backslashes and braces in between are taken literally. Reaching the end before a
        /// separator or before ';' fails. Example: \S12^3; gives Key ^, Param1 12 and Param2 3.
        /// </summary>
        private bool ProcessStack( ref Token token )
        {
            StringBuilder key = new StringBuilder( 1024 );
            char c = this.ReadChar();
            if( c == '\uFFFF' )
                return false;

            for( ; c != '\uFFFF' && c != '/' && c != '#' && c != '^'; c = this.ReadChar() )
                key.Append( c );

            if( c == '\uFFFF' )
                return false;
            if( c == '#' || c == '/' || c == '^' )
            {
                token.Key = c.ToString();
                token.Param1 = key.ToString();
            }

            key = new StringBuilder( 1024 );
            c = this.ReadChar();

            for( ; c != '\uFFFF' && c != ';'; c = this.ReadChar() )
                key.Append( c );

            if( c == ';' )
                token.Param2 = key.ToString();
            else if( c == '\uFFFF' )
                return false;

            return true;
        }

        /// <summary>
        /// Collects characters into Param1 up to ';', or up to a space when allowSpace is set. A
        /// ';' is consumed, while a space is given back and stays in the following text. An empty
        /// value, or reaching the end before a terminator, fails. Example: \Farial|b1; gives Param1
        /// arial|b1.
        /// </summary>
        private bool ProcessValue( ref Token token, bool allowSpace = false )
        {
            StringBuilder key = new StringBuilder( 1024 );
            char c = this.ReadChar();
            for( ; c != '\uFFFF' && c != ';'; c = this.ReadChar() )
            {
                if( allowSpace && c == ' ' )
                    break;
                key.Append( c );
            }

            if( c == ' ' )
            {
                token.Param1 = key.ToString();
                if( token.Param1.Length < 1 )
                    return false;
                this.UnreadChar();
            }
            else if( c == '\uFFFF' )
                return false;
            else
            {
                token.Param1 = key.ToString();
                if( token.Param1.Length < 1 )
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Reads a number made of digits, '.' and ',', then an optional x, then an optional ';'.
        /// Without x the value is stored positive and MakeRuns uses it as an absolute size. With x
        /// it is stored negated and used as a multiplier. Only digits are read, so no sign is
        /// accepted. A zero value succeeds but leaves the height unset. Example: \H1,5x; stores
        /// -1.5.
        /// </summary>
        private bool ProcessTextHeight( ref Token token )
        {
            StringBuilder height = new StringBuilder( 1024 );
            string param = string.Empty;
            char c;
            bool relative = true;

            c = this.ReadChar();
            for( ; char.IsDigit( c ) || c == '.' || c == ','; c = this.ReadChar() )
                height.Append( c );

            if( c == '\uFFFF' )
                return false;
            if( c == 'x' )
            {
                c = this.ReadChar();
                relative = false;
            }
            else
                relative = true;

            // The ';' is optional. Any other character is given back and starts the following
            // token, so \H2abc sets height 2 for abc.
            if( c != ';' )
                this.UnreadChar();
            param = height.ToString();

            if( param.Length < 1 )
                return false;
            double value;
            // Both '.' and ',' are taken as the decimal point, on every machine.
            if( !double.TryParse( param.Replace( ',', '.' ), NumberStyles.Float, CultureInfo.InvariantCulture, out value ) )
                return false;

            if( value != 0 )
                token.TextHeight = relative ? value : -value;
            return true;
        }

        /// <summary>
        /// Uses the same number form as ProcessTextHeight, but an x after the number is skipped and
        /// changes nothing: the value is always an absolute factor, so \W0.8x; and \W0.8; both give
        /// 0.8. Reaching the end right after the number or its x fails. A value of zero leaves the
        /// factor unset.
        /// </summary>
        private bool ProcessTextWidthFactor( ref Token token )
        {
            StringBuilder height = new StringBuilder( 1024 );
            string param = string.Empty;
            char c;

            c = this.ReadChar();
            for( ; char.IsDigit( c ) || c == '.' || c == ','; c = this.ReadChar() )
                height.Append( c );

            if( c == 'x' )
                c = this.ReadChar();
            if( c == '\uFFFF' )
                return false;

            if( c != ';' )
                this.UnreadChar();
            param = height.ToString();

            if( param.Length < 1 )
                return false;
            double value;
            if( !double.TryParse( param.Replace( ',', '.' ), NumberStyles.Float, CultureInfo.InvariantCulture, out value ) )
                return false;
            if( value > 0 )
                token.TextWidthFactor = value;

            return true;
        }

        /// <summary>
        /// Accepts a to f in either case, plus whatever char.IsDigit accepts.
        /// </summary>
        internal static bool IsHexadecimal( char c )
        {
            return char.IsDigit( c ) || c == 'a' || c == 'b' || c == 'c' || c == 'd' || c == 'e' || c == 'f' || c == 'A' || c == 'B' || c == 'C' || c == 'D' || c == 'E' || c == 'F';
        }

        /// <summary>
        /// Each lowercase ASCII letter is replaced by one fixed character in the U+F0xx range, and
        /// every other character passes through unchanged. No replacement produces a lowercase
        /// letter, so the order of the calls doesn't affect the result.
        /// </summary>
        internal static string ConvertDdtFromAutoCADToOblaLio( string text )
        {
            text = text.Replace( 'a', Convert.ToChar( ( int )0xf069 ) );
            text = text.Replace( 'b', Convert.ToChar( (int)0xf06a ) );
            text = text.Replace( 'c', Convert.ToChar( (int)0xf062 ) );
            text = text.Replace( 'd', Convert.ToChar( (int)0xf068 ) );
            text = text.Replace( 'e', Convert.ToChar( (int)0xf064 ) );
            text = text.Replace( 'f', Convert.ToChar( (int)0xf06b ) );
            text = text.Replace( 'g', Convert.ToChar( (int)0xf065 ) );
            text = text.Replace( 'h', Convert.ToChar( (int)0xf075 ) );
            text = text.Replace( 'i', Convert.ToChar( (int)0xf071 ) );
            text = text.Replace( 'j', Convert.ToChar( (int)0xf06e ) );
            text = text.Replace( 'k', Convert.ToChar( (int)0xf067 ) );
            text = text.Replace( 'l', Convert.ToChar( (int)0xf06c ) );
            text = text.Replace( 'm', Convert.ToChar( (int)0xf06d ) );
            text = text.Replace( 'n', Convert.ToChar( (int)0xf077 ) );
            text = text.Replace( 'o', Convert.ToChar( (int)0xf026 ) );
            text = text.Replace( 'p', Convert.ToChar( (int)0xf070 ) );
            text = text.Replace( 'q', Convert.ToChar( (int)0xf0d7 ) );
            text = text.Replace( 'r', Convert.ToChar( (int)0xf06f ) );
            text = text.Replace( 's', Convert.ToChar( (int)0xf0df ) );
            text = text.Replace( 't', Convert.ToChar( (int)0xf076 ) );
            text = text.Replace( 'u', Convert.ToChar( (int)0xf061 ) );
            text = text.Replace( 'v', Convert.ToChar( (int)0xf024 ) );
            text = text.Replace( 'w', Convert.ToChar( (int)0xf025 ) );
            text = text.Replace( 'x', Convert.ToChar( (int)0xf05e ) );
            text = text.Replace( 'y', Convert.ToChar( (int)0xf040 ) );
            text = text.Replace( 'z', Convert.ToChar( (int)0xf023 ) );

            return text;
        }

        /// <summary>
        /// Returns a fixed RGB value for each index from 0 through 255. Any other index, such as a
        /// negative \C value, gives black, as index 0 does. Color.FromArgb with three arguments
        /// makes an opaque colour, so alpha is always 255.
        /// </summary>
        private static Color ConvertAutoCADColorIndexToRGB( int aci )
        {
            switch( aci )
            {
                case 0: return Color.FromArgb( 0, 0, 0 );
                case 1: return Color.FromArgb( 255, 0, 0 );
                case 2: return Color.FromArgb( 255, 255, 0 );
                case 3: return Color.FromArgb( 0, 255, 0 );
                case 4: return Color.FromArgb( 0, 255, 255 );
                case 5: return Color.FromArgb( 0, 0, 255 );
                case 6: return Color.FromArgb( 255, 0, 255 );
                case 7: return Color.FromArgb( 255, 255, 255 );
                case 8: return Color.FromArgb( 65, 65, 65 );
                case 9: return Color.FromArgb( 128, 128, 128 );
                case 10: return Color.FromArgb( 255, 0, 0 );
                case 11: return Color.FromArgb( 255, 170, 170 );
                case 12: return Color.FromArgb( 189, 0, 0 );
                case 13: return Color.FromArgb( 189, 126, 126 );
                case 14: return Color.FromArgb( 129, 0, 0 );
                case 15: return Color.FromArgb( 129, 86, 86 );
                case 16: return Color.FromArgb( 104, 0, 0 );
                case 17: return Color.FromArgb( 104, 69, 69 );
                case 18: return Color.FromArgb( 79, 0, 0 );
                case 19: return Color.FromArgb( 79, 53, 53 );
                case 20: return Color.FromArgb( 255, 63, 0 );
                case 21: return Color.FromArgb( 255, 191, 170 );
                case 22: return Color.FromArgb( 189, 46, 0 );
                case 23: return Color.FromArgb( 189, 141, 126 );
                case 24: return Color.FromArgb( 129, 31, 0 );
                case 25: return Color.FromArgb( 129, 96, 86 );
                case 26: return Color.FromArgb( 104, 25, 0 );
                case 27: return Color.FromArgb( 104, 78, 69 );
                case 28: return Color.FromArgb( 79, 19, 0 );
                case 29: return Color.FromArgb( 79, 59, 53 );
                case 30: return Color.FromArgb( 255, 127, 0 );
                case 31: return Color.FromArgb( 255, 212, 170 );
                case 32: return Color.FromArgb( 189, 94, 0 );
                case 33: return Color.FromArgb( 189, 157, 126 );
                case 34: return Color.FromArgb( 129, 64, 0 );
                case 35: return Color.FromArgb( 129, 107, 86 );
                case 36: return Color.FromArgb( 104, 52, 0 );
                case 37: return Color.FromArgb( 104, 86, 69 );
                case 38: return Color.FromArgb( 79, 39, 0 );
                case 39: return Color.FromArgb( 79, 66, 53 );
                case 40: return Color.FromArgb( 255, 191, 0 );
                case 41: return Color.FromArgb( 255, 234, 170 );
                case 42: return Color.FromArgb( 189, 141, 0 );
                case 43: return Color.FromArgb( 189, 173, 126 );
                case 44: return Color.FromArgb( 129, 96, 0 );
                case 45: return Color.FromArgb( 129, 118, 86 );
                case 46: return Color.FromArgb( 104, 78, 0 );
                case 47: return Color.FromArgb( 104, 95, 69 );
                case 48: return Color.FromArgb( 79, 59, 0 );
                case 49: return Color.FromArgb( 79, 73, 53 );
                case 50: return Color.FromArgb( 255, 255, 0 );
                case 51: return Color.FromArgb( 255, 255, 170 );
                case 52: return Color.FromArgb( 189, 189, 0 );
                case 53: return Color.FromArgb( 189, 189, 126 );
                case 54: return Color.FromArgb( 129, 129, 0 );
                case 55: return Color.FromArgb( 129, 129, 86 );
                case 56: return Color.FromArgb( 104, 104, 0 );
                case 57: return Color.FromArgb( 104, 104, 69 );
                case 58: return Color.FromArgb( 79, 79, 0 );
                case 59: return Color.FromArgb( 79, 79, 53 );
                case 60: return Color.FromArgb( 191, 255, 0 );
                case 61: return Color.FromArgb( 234, 255, 170 );
                case 62: return Color.FromArgb( 141, 189, 0 );
                case 63: return Color.FromArgb( 173, 189, 126 );
                case 64: return Color.FromArgb( 96, 129, 0 );
                case 65: return Color.FromArgb( 118, 129, 86 );
                case 66: return Color.FromArgb( 78, 104, 0 );
                case 67: return Color.FromArgb( 95, 104, 69 );
                case 68: return Color.FromArgb( 59, 79, 0 );
                case 69: return Color.FromArgb( 73, 79, 53 );
                case 70: return Color.FromArgb( 127, 255, 0 );
                case 71: return Color.FromArgb( 212, 255, 170 );
                case 72: return Color.FromArgb( 94, 189, 0 );
                case 73: return Color.FromArgb( 157, 189, 126 );
                case 74: return Color.FromArgb( 64, 129, 0 );
                case 75: return Color.FromArgb( 107, 129, 86 );
                case 76: return Color.FromArgb( 52, 104, 0 );
                case 77: return Color.FromArgb( 86, 104, 69 );
                case 78: return Color.FromArgb( 39, 79, 0 );
                case 79: return Color.FromArgb( 66, 79, 53 );
                case 80: return Color.FromArgb( 63, 255, 0 );
                case 81: return Color.FromArgb( 191, 255, 170 );
                case 82: return Color.FromArgb( 46, 189, 0 );
                case 83: return Color.FromArgb( 141, 189, 126 );
                case 84: return Color.FromArgb( 31, 129, 0 );
                case 85: return Color.FromArgb( 96, 129, 86 );
                case 86: return Color.FromArgb( 25, 104, 0 );
                case 87: return Color.FromArgb( 78, 104, 69 );
                case 88: return Color.FromArgb( 19, 79, 0 );
                case 89: return Color.FromArgb( 59, 79, 53 );
                case 90: return Color.FromArgb( 0, 255, 0 );
                case 91: return Color.FromArgb( 170, 255, 170 );
                case 92: return Color.FromArgb( 0, 189, 0 );
                case 93: return Color.FromArgb( 126, 189, 126 );
                case 94: return Color.FromArgb( 0, 129, 0 );
                case 95: return Color.FromArgb( 86, 129, 86 );
                case 96: return Color.FromArgb( 0, 104, 0 );
                case 97: return Color.FromArgb( 69, 104, 69 );
                case 98: return Color.FromArgb( 0, 79, 0 );
                case 99: return Color.FromArgb( 53, 79, 53 );
                case 100: return Color.FromArgb( 0, 255, 63 );
                case 101: return Color.FromArgb( 170, 255, 191 );
                case 102: return Color.FromArgb( 0, 189, 46 );
                case 103: return Color.FromArgb( 126, 189, 141 );
                case 104: return Color.FromArgb( 0, 129, 31 );
                case 105: return Color.FromArgb( 86, 129, 96 );
                case 106: return Color.FromArgb( 0, 104, 25 );
                case 107: return Color.FromArgb( 69, 104, 78 );
                case 108: return Color.FromArgb( 0, 79, 19 );
                case 109: return Color.FromArgb( 53, 79, 59 );
                case 110: return Color.FromArgb( 0, 255, 127 );
                case 111: return Color.FromArgb( 170, 255, 212 );
                case 112: return Color.FromArgb( 0, 189, 94 );
                case 113: return Color.FromArgb( 126, 189, 157 );
                case 114: return Color.FromArgb( 0, 129, 64 );
                case 115: return Color.FromArgb( 86, 129, 107 );
                case 116: return Color.FromArgb( 0, 104, 52 );
                case 117: return Color.FromArgb( 69, 104, 86 );
                case 118: return Color.FromArgb( 0, 79, 39 );
                case 119: return Color.FromArgb( 53, 79, 66 );
                case 120: return Color.FromArgb( 0, 255, 191 );
                case 121: return Color.FromArgb( 170, 255, 234 );
                case 122: return Color.FromArgb( 0, 189, 141 );
                case 123: return Color.FromArgb( 126, 189, 173 );
                case 124: return Color.FromArgb( 0, 129, 96 );
                case 125: return Color.FromArgb( 86, 129, 118 );
                case 126: return Color.FromArgb( 0, 104, 78 );
                case 127: return Color.FromArgb( 69, 104, 95 );
                case 128: return Color.FromArgb( 0, 79, 59 );
                case 129: return Color.FromArgb( 53, 79, 73 );
                case 130: return Color.FromArgb( 0, 255, 255 );
                case 131: return Color.FromArgb( 170, 255, 255 );
                case 132: return Color.FromArgb( 0, 189, 189 );
                case 133: return Color.FromArgb( 126, 189, 189 );
                case 134: return Color.FromArgb( 0, 129, 129 );
                case 135: return Color.FromArgb( 86, 129, 129 );
                case 136: return Color.FromArgb( 0, 104, 104 );
                case 137: return Color.FromArgb( 69, 104, 104 );
                case 138: return Color.FromArgb( 0, 79, 79 );
                case 139: return Color.FromArgb( 53, 79, 79 );
                case 140: return Color.FromArgb( 0, 191, 255 );
                case 141: return Color.FromArgb( 170, 234, 255 );
                case 142: return Color.FromArgb( 0, 141, 189 );
                case 143: return Color.FromArgb( 126, 173, 189 );
                case 144: return Color.FromArgb( 0, 96, 129 );
                case 145: return Color.FromArgb( 86, 118, 129 );
                case 146: return Color.FromArgb( 0, 78, 104 );
                case 147: return Color.FromArgb( 69, 95, 104 );
                case 148: return Color.FromArgb( 0, 59, 79 );
                case 149: return Color.FromArgb( 53, 73, 79 );
                case 150: return Color.FromArgb( 0, 127, 255 );
                case 151: return Color.FromArgb( 170, 212, 255 );
                case 152: return Color.FromArgb( 0, 94, 189 );
                case 153: return Color.FromArgb( 126, 157, 189 );
                case 154: return Color.FromArgb( 0, 64, 129 );
                case 155: return Color.FromArgb( 86, 107, 129 );
                case 156: return Color.FromArgb( 0, 52, 104 );
                case 157: return Color.FromArgb( 69, 86, 104 );
                case 158: return Color.FromArgb( 0, 39, 79 );
                case 159: return Color.FromArgb( 53, 66, 79 );
                case 160: return Color.FromArgb( 0, 63, 255 );
                case 161: return Color.FromArgb( 170, 191, 255 );
                case 162: return Color.FromArgb( 0, 46, 189 );
                case 163: return Color.FromArgb( 126, 141, 189 );
                case 164: return Color.FromArgb( 0, 31, 129 );
                case 165: return Color.FromArgb( 86, 96, 129 );
                case 166: return Color.FromArgb( 0, 25, 104 );
                case 167: return Color.FromArgb( 69, 78, 104 );
                case 168: return Color.FromArgb( 0, 19, 79 );
                case 169: return Color.FromArgb( 53, 59, 79 );
                case 170: return Color.FromArgb( 0, 0, 255 );
                case 171: return Color.FromArgb( 170, 170, 255 );
                case 172: return Color.FromArgb( 0, 0, 189 );
                case 173: return Color.FromArgb( 126, 126, 189 );
                case 174: return Color.FromArgb( 0, 0, 129 );
                case 175: return Color.FromArgb( 86, 86, 129 );
                case 176: return Color.FromArgb( 0, 0, 104 );
                case 177: return Color.FromArgb( 69, 69, 104 );
                case 178: return Color.FromArgb( 0, 0, 79 );
                case 179: return Color.FromArgb( 53, 53, 79 );
                case 180: return Color.FromArgb( 63, 0, 255 );
                case 181: return Color.FromArgb( 191, 170, 255 );
                case 182: return Color.FromArgb( 46, 0, 189 );
                case 183: return Color.FromArgb( 141, 126, 189 );
                case 184: return Color.FromArgb( 31, 0, 129 );
                case 185: return Color.FromArgb( 96, 86, 129 );
                case 186: return Color.FromArgb( 25, 0, 104 );
                case 187: return Color.FromArgb( 78, 69, 104 );
                case 188: return Color.FromArgb( 19, 0, 79 );
                case 189: return Color.FromArgb( 59, 53, 79 );
                case 190: return Color.FromArgb( 127, 0, 255 );
                case 191: return Color.FromArgb( 212, 170, 255 );
                case 192: return Color.FromArgb( 94, 0, 189 );
                case 193: return Color.FromArgb( 157, 126, 189 );
                case 194: return Color.FromArgb( 64, 0, 129 );
                case 195: return Color.FromArgb( 107, 86, 129 );
                case 196: return Color.FromArgb( 52, 0, 104 );
                case 197: return Color.FromArgb( 86, 69, 104 );
                case 198: return Color.FromArgb( 39, 0, 79 );
                case 199: return Color.FromArgb( 66, 53, 79 );
                case 200: return Color.FromArgb( 191, 0, 255 );
                case 201: return Color.FromArgb( 234, 170, 255 );
                case 202: return Color.FromArgb( 141, 0, 189 );
                case 203: return Color.FromArgb( 173, 126, 189 );
                case 204: return Color.FromArgb( 96, 0, 129 );
                case 205: return Color.FromArgb( 118, 86, 129 );
                case 206: return Color.FromArgb( 78, 0, 104 );
                case 207: return Color.FromArgb( 95, 69, 104 );
                case 208: return Color.FromArgb( 59, 0, 79 );
                case 209: return Color.FromArgb( 73, 53, 79 );
                case 210: return Color.FromArgb( 255, 0, 255 );
                case 211: return Color.FromArgb( 255, 170, 255 );
                case 212: return Color.FromArgb( 189, 0, 189 );
                case 213: return Color.FromArgb( 189, 126, 189 );
                case 214: return Color.FromArgb( 129, 0, 129 );
                case 215: return Color.FromArgb( 129, 86, 129 );
                case 216: return Color.FromArgb( 104, 0, 104 );
                case 217: return Color.FromArgb( 104, 69, 104 );
                case 218: return Color.FromArgb( 79, 0, 79 );
                case 219: return Color.FromArgb( 79, 53, 79 );
                case 220: return Color.FromArgb( 255, 0, 191 );
                case 221: return Color.FromArgb( 255, 170, 234 );
                case 222: return Color.FromArgb( 189, 0, 141 );
                case 223: return Color.FromArgb( 189, 126, 173 );
                case 224: return Color.FromArgb( 129, 0, 96 );
                case 225: return Color.FromArgb( 129, 86, 118 );
                case 226: return Color.FromArgb( 104, 0, 78 );
                case 227: return Color.FromArgb( 104, 69, 95 );
                case 228: return Color.FromArgb( 79, 0, 59 );
                case 229: return Color.FromArgb( 79, 53, 73 );
                case 230: return Color.FromArgb( 255, 0, 127 );
                case 231: return Color.FromArgb( 255, 170, 212 );
                case 232: return Color.FromArgb( 189, 0, 94 );
                case 233: return Color.FromArgb( 189, 126, 157 );
                case 234: return Color.FromArgb( 129, 0, 64 );
                case 235: return Color.FromArgb( 129, 86, 107 );
                case 236: return Color.FromArgb( 104, 0, 52 );
                case 237: return Color.FromArgb( 104, 69, 86 );
                case 238: return Color.FromArgb( 79, 0, 39 );
                case 239: return Color.FromArgb( 79, 53, 66 );
                case 240: return Color.FromArgb( 255, 0, 63 );
                case 241: return Color.FromArgb( 255, 170, 191 );
                case 242: return Color.FromArgb( 189, 0, 46 );
                case 243: return Color.FromArgb( 189, 126, 141 );
                case 244: return Color.FromArgb( 129, 0, 31 );
                case 245: return Color.FromArgb( 129, 86, 96 );
                case 246: return Color.FromArgb( 104, 0, 25 );
                case 247: return Color.FromArgb( 104, 69, 78 );
                case 248: return Color.FromArgb( 79, 0, 19 );
                case 249: return Color.FromArgb( 79, 53, 59 );
                case 250: return Color.FromArgb( 51, 51, 51 );
                case 251: return Color.FromArgb( 80, 80, 80 );
                case 252: return Color.FromArgb( 105, 105, 105 );
                case 253: return Color.FromArgb( 130, 130, 130 );
                case 254: return Color.FromArgb( 190, 190, 190 );
                case 255: return Color.FromArgb( 255, 255, 255 );
            }
            return Color.FromArgb( 0, 0, 0 );
        }

        /// <summary>
        /// MakeRuns has no case for OpeningBrace or ClosingBrace, because NextToken has already
        /// updated the stack for them.
        /// </summary>
        private enum TokenType
        {
            FormatCode = 0,
            Text,
            LineBreak,
            OpeningBrace,
            ClosingBrace,

            End,
        }

        /// <summary>
        /// Type starts as Text. A TextHeight or TextWidthFactor of Double.MinValue means no \H or
        /// \W code applies. For stacked text, Param1 and Param2 hold the two parts; for other
        /// codes, Param1 holds the value.
        /// </summary>
        private class Token
        {
            public TokenType Type
            {
                get { return this.type; }
                set { this.type = value; }
            }

            public string Key
            {
                get { return this.key; }
                set { this.key = value; }
            }
            public string Param1
            {
                get { return this.param1; }
                set { this.param1 = value; }
            }
            public string Param2
            {
                get { return this.param2; }
                set { this.param2 = value; }
            }

            public double TextHeight
            {
                get { return this.textHeight; }
                set { this.textHeight = value; }
            }

            public double TextWidthFactor
            {
                get { return this.textWidthFactor; }
                set { this.textWidthFactor = value; }
            }

            TokenType type = TokenType.Text;
            string key;
            string param1;
            string param2;

            double textHeight = Double.MinValue;
            double textWidthFactor = Double.MinValue;
        }

        string mtext;
        /// <summary>
        /// Index of the next character ReadChar returns.
        /// </summary>
        int index;
        /// <summary>
        /// -1 while no error has been found; otherwise the position where an error was found, which
        /// MakeRuns and ErrorPos report.
        /// </summary>
        int error_index = -1;

        List<Token> tokens = new List<Token>();
        /// <summary>
        /// The bottom entry is the object passed to MakeRuns, and each brace group adds one copy
        /// above it.
        /// </summary>
        List<ITextRunProperties> propertiesStack = new List<ITextRunProperties>();
    }
}
