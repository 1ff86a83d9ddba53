/*
 * Splits a paragraph's run list into lines at line-break runs and gathers each line's vertical
 * metrics, underline values and character positions. It then stacks the lines bottom-up from
 * SpaceAfter and can later shift them for non-left alignment. GetParagraphLines builds the list.
 * AdjustHorizontalJustification moves either the run origins or, when a BidirectionalLine exists,
 * its per-character X values. MakeBidirectionalLine, AdjustGlyphsOriginsInReorderedLine and
 * ReverseOrigins work on lines already built, which refer to runs only by index, so the
 * paragraph's Runs must stay the same between these calls.
 */
using System;
using System.Collections.Generic;
using SC = OblaLio.Geometry;

namespace OblaLio.Annotations
{
    public class ParagraphLine : IParagraphLine
    {
        #region Private instance fields

        int firstRunInLine; // index of the 1-st text run in this line
        int lastRunInLine; // index of the last text run in this line

        int posBeforeLine; // position of the 1-st character in this line
        int posAfterLine; // position of the character followed by the last one in this line
        
        double ascent; // maximum of RegularTextRun.Ascent's in this line
        double descent; // maximum of RegularTextRun.Descent's in this line
        double gap; // maximum of RegularTextRun.LineGap's in this line
        SC.Point3D origin; // the bottom left corner of the line bounding box
        double width; // sum of horizontal offsets and widths of the RegularTextRun's in this line
        double height; // ascent + descent

        double underlineHeight; // maximum height of a RegularTextRun's underline in this line
        double underlinePosition; // the minimal offset of RegularTextRun's underlines from its origin

        /// <summary>
        /// Offset added to the origin by AdjustHorizontalJustification; stays 0 for left-aligned
        /// paragraphs.
        /// </summary>
        double horizontalAdjustment;

        /// <summary>
        /// Null until MakeBidirectionalLine is called.
        /// </summary>
        BidirectionalLine bidiLine;

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so only this class's own methods create blank lines.
        /// </summary>
        ParagraphLine()
        {
        }

        /// <summary>
        /// Copies every value and builds a separate BidirectionalLine copy, so shifting the copy's
        /// characters leaves the source line's characters untouched.
        /// </summary>
        internal ParagraphLine(IParagraphLine other)
        {
            this.firstRunInLine = other.FirstRunInLine;
            this.lastRunInLine = other.LastRunInLine;
            this.posBeforeLine = other.PositionBeforeLine;
            this.posAfterLine = other.PositionAfterLine;

            this.ascent = other.Ascent;
            this.descent = other.Descent;
            this.gap = other.Gap;
            this.origin = other.Origin;
            this.width = other.Width;
            this.height = other.Height;

            this.underlineHeight = other.UnderlineHeight;
            this.underlinePosition = other.UnderlinePosition;

            this.horizontalAdjustment = other.HorizontalAdjustment;

            this.bidiLine = other.BidirectionalLine == null ? null : new BidirectionalLine(other.BidirectionalLine);
        }
        #endregion

        #region Internal static methods

        /// <summary>
        /// Works in two passes. The first walks the runs in order, adds each regular run's metrics
        /// to the current line, and closes the line at every ILineBreakTextRun and after a regular
        /// last run. The second assigns origins, heights and widths from the last line to the
        /// first. Example: runs "ab", a permanent break and "cde" give lines with positions 1–3 and
        /// 4–7, because the permanent break uses one position.
        /// </summary>
        internal static List<IParagraphLine> GetParagraphLines(ITextParagraph paragraph)
        {
            List<IParagraphLine> paragraphLines = new List<IParagraphLine>();

            ParagraphLine line = new ParagraphLine();

            // Scale stays 1 for anisotropic fitting; otherwise the paragraph scale, replaced by a
            // top reference run's scale when there is one, sizes the underline values.
            double scale = 1.0;

            if (paragraph.Parent.TextToFit != BBoxLimits.WidthAndHeightAnisotropic)
            {
                scale = paragraph.Scale;
                IReferenceTextRun r = ((IRowTextBaseChild)paragraph).GetTopReferenceTextRun();
                if (r != null)
                {
                    scale = r.Scale;
                }
            }

            // Starting at 1 means a started line always has a non-zero posBeforeLine, so 0 marks a
            // line with no regular run yet.
            int pos = 1;
            for (int i = 0; i < paragraph.Runs.Count; i++)
            {
                if (paragraph.Runs[i] is IRegularTextRun)
                {
                    IRegularTextRun regularTextRun = paragraph.Runs[i] as IRegularTextRun;

                    if (line.posBeforeLine == 0)
                    {
                        line.firstRunInLine = i;
                        line.posBeforeLine = pos;
                    }

                    // The vertical offset raises the run's ascent and lowers its descent. Example:
                    // ascent 0.004 with offset 0.001 counts as 0.005, and descent 0.001 becomes 0.
                    double offsetY = regularTextRun.VerticalOffsetInMeters;

                    if (regularTextRun.Ascent + offsetY > line.Ascent)
                    {
                        line.ascent = regularTextRun.Ascent + offsetY;
                    }

                    if (regularTextRun.Descent - offsetY > line.Descent)
                    {
                        line.descent = regularTextRun.Descent - offsetY;
                    }

                    if (regularTextRun.LineGap > line.Gap)
                    {
                        line.gap = regularTextRun.LineGap;
                    }

                    // Underline height is a tenth of the largest scaled font size, e.g. 0.005 × 1
                    // / 10 = 0.0005.
                    if (regularTextRun.Properties.FontSize * scale / 10.0 > line.underlineHeight)
                    {
                        line.underlineHeight = regularTextRun.Properties.FontSize * scale / 10.0;
                    }

                    // Keeps the lowest value; since the field starts at 0, only negative positions
                    // ever change it.
                    if (regularTextRun.Properties.Font.UnderscorePosition * regularTextRun.Properties.FontSize * scale < line.underlinePosition)
                    {
                        line.underlinePosition = regularTextRun.Properties.Font.UnderscorePosition * regularTextRun.Properties.FontSize * scale;
                    }

                    pos += regularTextRun.TextLength;
                }
                else if (paragraph.Runs[i] is ILineBreakTextRun)
                {
                    ILineBreakTextRun lineBreak = paragraph.Runs[i] as ILineBreakTextRun;

                    // The line ends at the run before the break, so a break that directly follows
                    // another break sets firstRunInLine to the break with lastRunInLine less than it,
                    // and the line has no runs.
                    if (line.posBeforeLine == 0)
                    {
                        line.firstRunInLine = i;
                    }
                    line.lastRunInLine = i - 1;
                    line.posAfterLine = pos;
                    // The gap is finished here, after the line's own largest LineGap is known, so
                    // SetLineGap works on the full per-line maximum.
                    SetLineGap(paragraph.Properties, line);

                    paragraphLines.Add(line);
                    // The next line starts fresh, with all metrics back at 0.
                    line = new ParagraphLine();

                    // Only a permanent break takes up a character position; other breaks leave pos
                    // as is, so the next line starts where this one ended.
                    if (lineBreak.Permanent)
                    {
                        pos++;
                    }
                }

                // Closes the final line when the paragraph ends in a regular run; when it ends in
                // a break, the blank line opened at that break is never added.
                if (paragraph.Runs[i] is IRegularTextRun && i == paragraph.Runs.Count - 1)
                {
                    line.lastRunInLine = i;
                    line.posAfterLine = pos;
                    SetLineGap(paragraph.Properties, line);

                    paragraphLines.Add(line);
                }
            }

            // Lines are stacked from the bottom up: Y starts at SpaceAfter, and each line adds its
            // gap before taking its origin and its height after. Example: SpaceAfter 0.002,
            // bottom-line gap 0.001 and height 0.005 give that line origin Y 0.003, and the next
            // line counts on from 0.008.
            double currY = paragraph.Properties.SpaceAfter;

            for (int i = paragraphLines.Count - 1; i >= 0; i--)
            {
                line = paragraphLines[i] as ParagraphLine;

                double currX = paragraph.Properties.LeftMargin;

                currY += line.gap;

                line.origin = new SC.Point3D(currX, currY, 0.0);

                line.height = line.ascent + line.descent;

                line.width = 0.0;
                // A line with no runs, where lastRunInLine is less than firstRunInLine, keeps
                // width 0.
                for (int j = line.firstRunInLine; j <= line.lastRunInLine; j++)
                {
                    IRegularTextRun regularTextRun = paragraph.Runs[j] as IRegularTextRun;
                    line.width += (regularTextRun.HorizontalOffsetInMeters + regularTextRun.Width);
                }

                currY += line.height;
            }

            return paragraphLines;
        }

        /// <summary>
        /// Raises the gap to at least the paragraph's LineSpace and multiplies it by the spacing
        /// factor. Only when the factor differs from 1, it also raises the gap to at least 8% of
        /// the scaled ascent. Example: gap 0.0005, LineSpace 0.001, factor 1.5 and ascent 0.01 give
        /// 0.0015, which is above the floor of 0.0012 and stays.
        /// </summary>
        static void SetLineGap(ITextParagraphProperties paragraphProperties, ParagraphLine line)
        {
            if (line.gap < paragraphProperties.LineSpace)
            {
                line.gap = paragraphProperties.LineSpace;
            }

            double lineSpacingScaleFactor = paragraphProperties.LineSpacingScaleFactor;

            line.gap *= lineSpacingScaleFactor;

            if (SC.Accuracy.CompareDoubles(1.0, lineSpacingScaleFactor) == 0)
            {
                return;
            }

            double lineGapSafeMargin = 0.08 * line.Ascent * lineSpacingScaleFactor;

            if (line.gap < lineGapSafeMargin)
            {
                line.gap = lineGapSafeMargin;
            }
        }

        internal static void AdjustHorizontalJustification(ITextParagraph paragraph)
        {
            if (paragraph.Properties.TextAlign == TextAlignType.Left)
            {
                return;
            }

            double maxWidth = 0.0;
            foreach (IParagraphLine line in paragraph.Lines)
            {
                double trailTrimmedLineWidth = (line as ParagraphLine).TrailTrimmedLineWidth(paragraph);
                if (maxWidth < trailTrimmedLineWidth)
                {
                    maxWidth = trailTrimmedLineWidth;
                }
            }

            double outerFlagnoteMargin = paragraph.Parent.Properties.Flagnote == null
                ? 0.0
                : paragraph.Parent.Properties.Flagnote.LeftMargin + paragraph.Parent.Properties.Flagnote.RightMargin;

            // The free space leaves out the parent's margins and any flagnote margins, and is
            // clamped at 0 when the paragraph is wider.
            double adjustment = paragraph.Parent.Width - paragraph.Parent.Properties.LeftMargin - paragraph.Parent.Properties.RightMargin - outerFlagnoteMargin - paragraph.Width;
            if (adjustment < 0.0)
            {
                adjustment = 0.0;
            }

            foreach (IParagraphLine line in paragraph.Lines)
            {
                ParagraphLine paragraphLine = line as ParagraphLine;

                paragraphLine.horizontalAdjustment = adjustment + maxWidth - paragraphLine.TrailTrimmedLineWidth(paragraph);

                if (paragraph.Properties.TextAlign == TextAlignType.Center)
                {
                    paragraphLine.horizontalAdjustment /= 2.0;
                }

                SC.Point3D origin = paragraphLine.origin;
                paragraphLine.origin = new SC.Point3D(origin.X + paragraphLine.horizontalAdjustment, origin.Y, 0.0);

                // The shift goes where the line's X positions are kept: into each run's origin
                // when there is no bidirectional line, or into each character's OriginX when there
                // is. horizontalAdjustment has to be set first, because both loops read it.
                IBidirectionalLine bidiLine = line.BidirectionalLine;
                if (bidiLine == null)
                {
                    for (int i = line.FirstRunInLine; i <= line.LastRunInLine; i++)
                    {
                        IRegularTextRun regularTextRun = paragraph.Runs[i] as IRegularTextRun;
                        SC.Point3D runOrigin = regularTextRun.Origin;
                        regularTextRun.Origin = new SC.Point3D(runOrigin.X + line.HorizontalAdjustment, runOrigin.Y, 0.0);
                    }
                }
                else
                {
                    for (int i = 0; i < bidiLine.Length; i++)
                    {
                        bidiLine[i].OriginX += line.HorizontalAdjustment;
                    }
                }
            }
        }

        /// <summary>
        /// Measures the line from its last run backwards so trailing whitespace does not count.
        /// Until some width is found, a non-reference run adds only up to the end of its last
        /// non-whitespace glyph, and an all-whitespace run adds nothing. Reference runs and every
        /// run before the first counted one add their full Width. Example: runs "ab " then "  "
        /// give 0 for the second and OriginsX[1] + GlyphsWidth[1] for the first.
        /// </summary>
        double TrailTrimmedLineWidth(ITextParagraph paragraph)
        {
            double width = 0.0;

            for (int i = this.lastRunInLine; i >= this.firstRunInLine; i--)
            {
                IRegularTextRun regularTextRun = paragraph.Runs[i] as IRegularTextRun;

                if (width > 0.0 || regularTextRun is IReferenceTextRun)
                {
                    width += regularTextRun.Width;
                }
                else
                {
                    string text = regularTextRun.Text;
                    for (int j = text.Length - 1; j > -1; j--)
                    {
                        if (!char.IsWhiteSpace(text[j]))
                        {
                            width += regularTextRun.OriginsX[j] + regularTextRun.GlyphsWidth[j];
                            break;
                        }
                    }
                }
            }

            return width;
        }

        /// <summary>
        /// Must run before AdjustGlyphsOriginsInReorderedLine, which uses bidiLine without a null
        /// check. The constructor reads the current origin; later shifts made by
        /// AdjustHorizontalJustification are applied to the characters directly.
        /// </summary>
        internal void MakeBidirectionalLine(ITextParagraph paragraph)
        {
            this.bidiLine = new BidirectionalLine(paragraph, this);
        }

        internal void AdjustGlyphsOriginsInReorderedLine()
        {
            this.bidiLine.AdjustGlyphsOriginsInReorderedLine();
        }

        /// <summary>
        /// Swaps whole origins, X and Y, between mirror positions in the list, so origins A, B, C
        /// become C, B, A; every entry must be a ParagraphLine.
        /// </summary>
        internal static void ReverseOrigins(List<IParagraphLine> lines)
        {
            List<SC.Point3D> origins = new List<SC.Point3D>();
            foreach (IParagraphLine line in lines)
            {
                origins.Add(line.Origin);
            }
            origins.Reverse();

            for (int i = 0; i < lines.Count; i++)
            {
                (lines[i] as ParagraphLine).origin = origins[i];
            }
        }
        #endregion

        #region IParagraphLine Members

        public int FirstRunInLine
        {
            get
            {
                return this.firstRunInLine;
            }
        }

        public int LastRunInLine
        {
            get
            {
                return this.lastRunInLine;
            }
        }

        /// <summary>
        /// 1-based position of the line's first character; 0 for a line with no regular run.
        /// </summary>
        public int PositionBeforeLine
        {
            get
            {
                return this.posBeforeLine;
            }
        }

        /// <summary>
        /// Position just past the last character, so for a line with text PositionAfterLine −
        /// PositionBeforeLine is its character count.
        /// </summary>
        public int PositionAfterLine
        {
            get
            {
                return this.posAfterLine;
            }
        }

        public double Ascent
        {
            get
            {
                return this.ascent;
            }
        }

        public double Descent
        {
            get
            {
                return this.descent;
            }
        }

        public double Gap
        {
            get
            {
                return this.gap;
            }
        }

        public SC.Point3D Origin
        {
            get
            {
                return this.origin;
            }
        }

        public double Width
        {
            get
            {
                return this.width;
            }
        }

        public double Height
        {
            get
            {
                return this.height;
            }
        }

        public double UnderlineHeight
        {
            get
            {
                return this.underlineHeight;
            }
        }

        public double UnderlinePosition
        {
            get
            {
                return this.underlinePosition;
            }
        }

        public double HorizontalAdjustment
        {
            get
            {
                return this.horizontalAdjustment;
            }
        }

        public IBidirectionalLine BidirectionalLine
        {
            get
            {
                return this.bidiLine;
            }
        }

        #endregion
    }
}
