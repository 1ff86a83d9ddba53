using OblaLio.Fonts;
using OblaLio.Geometry;
using System;
using System.Linq;
using OblaLio;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Class represents mutable position for working with texts.
    /// </summary>
    public class TextPosition : ITextPosition
    {
        /// <summary>
        /// The first position of a text (positions count from 1; 0 is no position, see
        /// TryGetNormalizedPositionInText).
        /// </summary>
        public const int START = 1;

        /// <summary>
        /// Paragraph and line indices are kept alongside the position so Paragraph, Line and Coord
        /// need no lookup; the three must stay consistent with each other.
        /// </summary>
        private IText text;
        private int nParagraphInText;
        private int nLineInParagraph;
        private int nPositionInText;

        /// <summary>
        /// Initialize a new instance of the TextPosition class from the specified IText interface.
        /// </summary>
        /// <param name="text">instance of IText interface</param>
        public TextPosition(IText text)
        {
            this.text = text;
            // A position of 0 marks the instance as not placed, so IsValid is false until Position
            // or MoveToLineStart sets it.
            Clear();
        }

        /// <summary>
        /// Initialize a new instance of the TextPosition class from the specified params.
        /// </summary>
        /// <param name="text">instance of IText interface</param>
        /// <param name="nParagraphInText">paragraph index</param>
        /// <param name="nLineInParagraph">line index</param>
        /// <param name="nPositionInText">position in text</param>
        public TextPosition(IText text, int nParagraphInText, int nLineInParagraph, int nPositionInText)
        {
            this.text = text;
            this.nParagraphInText = nParagraphInText;
            this.nLineInParagraph = nLineInParagraph;
            // Indices are stored as given, but the position is normalized; an out-of-range
            // position becomes 0 and leaves the instance invalid.
            this.nPositionInText = TextPosition.TryGetNormalizedPositionInText(text, nPositionInText);
        }

        /// <summary>
        /// Initialize a new instance of the TextPosition class from the specified ITextPosition interface.
        /// </summary>
        /// <param name="other">instance of ITextPosition interface</param>
        public TextPosition(ITextPosition other)
        {
            // The cast requires other to be a TextPosition; any other ITextPosition implementation
            // throws InvalidCastException here.
            text = ((TextPosition)other).text;
            nParagraphInText = other.ParagraphIndex;
            nLineInParagraph = other.LineIndex;
            nPositionInText = other.Position;
        }

        // For internal use only
        internal static int TryGetNormalizedPositionInText(IText text, int p)
        {
            if (p > 0 && p <= text.TextLength + 1)
            {
                return p;
            }
            if (p < 0 && -p <= text.TextLength + 1)
            {
                return p + text.TextLength + 2;
            }
            return 0;
        }

        /// <summary>
        /// Reset internal fields for work with text.
        /// </summary>
        public void Clear()
        {
            nParagraphInText = 0;
            nLineInParagraph = 0;
            nPositionInText = 0;
        }

        /// <summary>
        /// Return true if the ITextPosition instance is valid, else - false.
        /// </summary>
        public bool IsValid
        {
            // A cleared position (0) is always invalid, whatever the indices say.
            get
            {
                return nPositionInText > 0 &&
                        text != null &&
                        nParagraphInText < text.Paragraphs.Count &&
                        nLineInParagraph < text.Paragraphs[nParagraphInText].Lines.Count &&
                        nPositionInText <= text.TextLength + 1;
            }
        }

        /// <summary>
        /// Paragraph index.
        /// </summary>
        public int ParagraphIndex
        {
            get
            {
                return nParagraphInText;
            }
        }

        /// <summary>
        /// Line index.
        /// </summary>
        public int LineIndex
        {
            get
            {
                return nLineInParagraph;
            }
        }

        /// <summary>
        /// Position in text.
        /// </summary>
        public int Position
        {
            get
            {
                return nPositionInText;
            }
            set
            {
                // Out-of-range values are ignored and the current state is kept.
                int pos = TextPosition.TryGetNormalizedPositionInText(text, value);
                if (pos != 0)
                {
                    // Clearing first means that if the text cannot resolve the position, the
                    // instance ends up invalid rather than holding stale indices.
                    Clear();
                    ITextPosition position = text.GetPosition(pos);
                    // Paragraph and line are taken from the text's own lookup, so the caller only
                    // supplies the character position.
                    if (position.IsValid)
                    {
                        nParagraphInText = position.ParagraphIndex;
                        nLineInParagraph = position.LineIndex;
                        nPositionInText = position.Position;
                    }
                }
            }
        }

        /// <summary>
        /// Current paragraph
        /// </summary>
        public ITextParagraph Paragraph
        {
            get
            {
                if (!this.IsValid) return null;

                return text.Paragraphs[nParagraphInText];
            }
        }

        /// <summary>
        /// Current line which is inside current paragraph
        /// </summary>
        public IParagraphLine Line
        {
            get
            {
                if (!this.IsValid) return null;

                return text.Paragraphs[nParagraphInText].Lines[nLineInParagraph];
            }
        }

        /// <summary>
        /// Return coordinates of position. 
        /// </summary>
        /// <remarks>
        /// Coordinate system is X - to right, Y - to up, Z - by right hand rule 
        /// </remarks>
        public Point3D Coord
        {
            get
            {
                // Point3D.Origin doubles as the result for an invalid position, so callers cannot
                // tell it apart from a real caret at the origin.
                if (!this.IsValid) return Point3D.Origin;

                ITextParagraph paragraph = Paragraph;
                IParagraphLine line = Line;
                // Coordinates are built in the line's frame and moved into the paragraph's frame
                // at the end.
                Point3D coord = line.Origin;

                IBidirectionalLine BidirectionalLine = line.BidirectionalLine;
                bool bAddWidthLineEnd = true;
                // Strictly inside the line the X offset is found by walking glyph origins. The
                // line start and end are handled by the other branches.
                if (nPositionInText > line.PositionBeforeLine && nPositionInText < line.PositionAfterLine)
                {
                    bAddWidthLineEnd = false;
                    int currentPos = line.PositionBeforeLine;
                    bool bFinish = false;
                    int curRun = -1;
                    int curPos = -1;
                    // currentPos counts caret positions from the line start, one per glyph origin.
                    // The walk stops at the glyph whose origin matches the caret.
                    for (int run = line.FirstRunInLine; !bFinish && run <= line.LastRunInLine; run++)
                    {
                        curRun = run;
                        IRegularTextRun regularRun = paragraph.Runs[run] as IRegularTextRun;
                        double[] runPosition = regularRun.OriginsX;
                        for (int pos = 0; pos < runPosition.Length; pos++)
                        {
                            curPos = pos;
                            coord.X = regularRun.Origin.X + runPosition[pos];
                            if (currentPos == nPositionInText)
                            {
                                bFinish = true;
                                break;
                            }
                            currentPos++;
                        }
                    }

                    // In a bidirectional line, visual order differs from logical order, so the X
                    // is taken from the matching bidi character instead of the run's own origin
                    // list.
                    if (BidirectionalLine != null && curRun > -1 && curPos > -1)
                    {
                        for (int i = 0; i < BidirectionalLine.Length; i++)
                        {
                            BidiChar bidiChar = BidirectionalLine[i];
                            if (bidiChar.RunIndex == curRun && bidiChar.IndexInRun == curPos)
                            {
                                IRegularTextRun regularRun =
                                    paragraph.Runs[bidiChar.RunIndex] as IRegularTextRun;
                                coord.X = bidiChar.OriginX + regularRun.GlyphsWidth[bidiChar.IndexInRun];
                                break;
                            }
                        }
                    }
                }
                else if (nPositionInText == line.PositionAfterLine)
                {
                    bAddWidthLineEnd = false;

                    if (BidirectionalLine == null)
                    {
                        coord.X += line.Width;
                    }
                }
                else if (nPositionInText < line.PositionBeforeLine)
                {
                    return Point3D.Origin;
                }

                // Reached only when the position is beyond the line's end. For bidirectional lines
                // the caret is then placed at the far edge.
                if (bAddWidthLineEnd && BidirectionalLine != null)
                {
                    coord.X += line.Width;
                }

                // The inverse of the translation by (Origin - paragraph.Origin) shifts the point
                // by the paragraph origin, giving coordinates in the text frame.
                Matrix matr = Matrix.CreateTranslation(new Vector(paragraph.Origin, Point3D.Origin));
                return matr.Inverse * coord;
            }
        }

        /// <summary>
        /// Set posiition on the first character of the specified line.
        /// </summary>
        /// <param name="paragraphInText">Index of paragraph. It can not be validated.</param>
        /// <param name="lineInParagraph">Index of line in paragraph. It can not be validated.</param>
        public void MoveToLineStart(int paragraphInText, int lineInParagraph)
        {
            // Out-of-range indices are ignored silently and the position is left unchanged;
            // negative indices are not checked.
            if (paragraphInText < text.Paragraphs.Count)
            {
                ITextParagraph para = text.Paragraphs[paragraphInText];
                if (lineInParagraph < para.Lines.Count)
                {
                    nParagraphInText = paragraphInText;
                    nLineInParagraph = lineInParagraph;
                    // The caret goes to PositionBeforeLine, the position shared with the end of
                    // the preceding text.
                    nPositionInText = text.Paragraphs[nParagraphInText].Lines[nLineInParagraph].PositionBeforeLine;
                }
            }
        }

        /// <summary>
        /// Set posiition on the first character of the specified line.
        /// </summary>
        /// <param name="lineInParagraph">Index of line in paragraph. It could not be validated.</param>
        public void MoveToLineStart(int lineInParagraph)
        {
            this.MoveToLineStart(nParagraphInText, lineInParagraph);
        }

        /// <summary>
        /// Set posiition on the first character of the current line.
        /// </summary>
        public void MoveToLineStart()
        {
            MoveToLineStart(nLineInParagraph);
        }

        /// <summary>
        /// Return info about run at current position.
        /// </summary>
        /// <param name="runOut">Returning run at current position. Out parameter.</param>
        /// <param name="posInRun">Returning position in the found run. Out parameter.</param>
        /// <returns>true if current position inside not empty string run.</returns>
        public bool GetRunInfo(out IRegularTextRun runOut, out int posInRun)
        {
            // Outputs are reset so that a false return leaves them null and 0.
            runOut = null;
            posInRun = 0;
            IParagraphLine line = Line;
            if (line == null) return false;

            ITextParagraph paragraph = Paragraph;
            // posInRun is 1-based. The line start maps to 1 in the first run, and the line end
            // maps to TextLength + 1 in the last run.
            if (nPositionInText == line.PositionBeforeLine)
            {
                runOut = paragraph.Runs[line.FirstRunInLine] as IRegularTextRun;
                posInRun = 1;
                return true;
            }
            if (nPositionInText == line.PositionAfterLine)
            {
                runOut = paragraph.Runs[line.LastRunInLine] as IRegularTextRun;
                posInRun = runOut.TextLength + 1;
                return true;
            }
            int currentPos = line.PositionBeforeLine;
            // Example: runs of length 3 and 4 with PositionBeforeLine 10. Position 12 gives run 0
            // with posInRun 3; position 15 gives run 1 with posInRun 3.
            for (int run = line.FirstRunInLine; run <= line.LastRunInLine; run++)
            {
                IRegularTextRun regularRun = paragraph.Runs[run] as IRegularTextRun;
                if (nPositionInText <= currentPos + regularRun.TextLength)
                {
                    runOut = regularRun;
                    posInRun = nPositionInText - currentPos + 1;
                    return true;
                }
                currentPos += regularRun.TextLength;
            }
            return false;
        }

        /// <summary>
        /// Move the position to one character forward in the text.
        /// </summary>
        public void Increment()
        {
            this.Increment(false);
        }

        /// <summary>
        /// Move the position to one character (false) or word (true) forward in the text.
        /// </summary>
        /// <param name="word">true - move to word, false - move to character</param>
        public void Increment(bool word)
        {
            // An invalid position is not moved.
            if (this.IsValid)
            {
                // The whole top-level string is needed only for word steps, where s[p - 1] is the
                // character after caret p and s[p - 2] the one before it.
                string s = word ? text.TopLevelString : string.Empty;
                bool bFound = false;
                while (!bFound)
                {
                    // prevPos lets the loop stop once no progress is made, so a word step at the
                    // end of the text terminates.
                    int prevPos = nPositionInText;

                    // The end of one line may be the same position as the start of the next. Then
                    // only the line index changes; if there is a gap, the Position setter
                    // re-resolves paragraph and line.
                    if (nPositionInText == this.Line.PositionAfterLine)
                    {
                        ITextParagraph paragraph = Paragraph;

                        // At the end of the last line of a paragraph nothing moves here, and the
                        // loop then stops because the position did not change.
                        if (nLineInParagraph < paragraph.Lines.Count - 1)
                        {
                            IParagraphLine nextLine = paragraph.Lines[nLineInParagraph + 1];
                            if (nPositionInText < nextLine.PositionBeforeLine)
                            {
                                this.Position = nPositionInText + 1;
                            }
                            else
                            {
                                nLineInParagraph++;
                            }
                        }
                    }
                    else
                    {
                        nPositionInText++;
                        IRegularTextRun run;
                        int posInRun;

                        if (this.GetRunInfo(out run, out posInRun))
                        {
                            // A reference run with empty local text has no visible characters, so
                            // the caret keeps moving through it one character at a time.
                            IReferenceTextRun refRun = run as IReferenceTextRun;
                            if (refRun != null && refRun.LocalTextString.Length == 0)
                            {
                                this.Increment();
                            }
                        }
                    }

                    // Character steps always finish after one iteration. Word steps continue until
                    // a boundary is found or no progress is made.
                    if (!word || prevPos == nPositionInText)
                    {
                        bFound = true;
                    }
                    else if (s.Length > nPositionInText - 1 && nPositionInText > 1)
                    {
                        // A word boundary is where punctuation follows a non-punctuation
                        // character, or where the caret is just after a separator or a newline.
                        if (!Char.IsPunctuation(s[nPositionInText - 2]) && Char.IsPunctuation(s[nPositionInText - 1]))
                        {
                            bFound = true;
                        }
                        else if (Char.IsSeparator(s[nPositionInText - 2]) || s[nPositionInText - 2] == '\n')
                        {
                            bFound = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Move the position to one character back in the text.
        /// </summary>
        public void Decrement()
        {
            this.Decrement(false);
        }

        /// <summary>
        /// Move the position to one character (false) or word (true) back in the text.
        /// </summary>
        /// <param name="word">true - move to word, false - move to character</param>
        public void Decrement(bool word)
        {
            if (this.IsValid)
            {
                string s = word ? text.TopLevelString : string.Empty;
                bool bFound = false;
                while (!bFound)
                {
                    int prevPos = nPositionInText;

                    // The line start may equal the previous line's end; in that case only the line
                    // index changes, otherwise the setter crosses the gap.
                    if (nPositionInText == this.Line.PositionBeforeLine)
                    {
                        if (nLineInParagraph > 0)
                        {
                            IParagraphLine prevLine = Paragraph.Lines[nLineInParagraph - 1];
                            if (nPositionInText > prevLine.PositionAfterLine)
                            {
                                this.Position = nPositionInText - 1;
                            }
                            else
                            {
                                nLineInParagraph--;
                            }
                        }
                    }
                    else
                    {
                        IRegularTextRun run;
                        int posInRun;
                        // Run info is read before stepping back, so the empty-reference check
                        // applies to the run being left.
                        bool result = this.GetRunInfo(out run, out posInRun);
                        nPositionInText--;
                        if (result)
                        {
                            IReferenceTextRun refRun = run as IReferenceTextRun;
                            if (refRun != null && refRun.LocalTextString.Length == 0)
                            {
                                this.Decrement();
                            }
                        }
                    }

                    // The same boundary rules as Increment apply, with the separator test checked
                    // first.
                    if (!word || prevPos == nPositionInText)
                    {
                        bFound = true;
                    }
                    else if (s.Length > nPositionInText - 1 && nPositionInText > 1)
                    {
                        if (Char.IsSeparator(s[nPositionInText - 2]) || s[nPositionInText - 2] == '\n')
                        {
                            bFound = true;
                        }
                        else if (!Char.IsPunctuation(s[nPositionInText - 2]) && Char.IsPunctuation(s[nPositionInText - 1]))
                        {
                            bFound = true;
                        }
                    }
                }
            }
        }
    }
}
