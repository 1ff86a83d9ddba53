/*
 * Turns the regular text runs of one paragraph line into an array of BidiChar records, one per
 * character, and can lay those characters around a circle. Each record holds its run index, index
 * in run, bidi class, absolute X origin and UTF-16 code. The constructor reads runs
 * FirstRunInLine..LastRunInLine from the paragraph. MakeCircularTextGlyphs later finds the same
 * runs again by the stored RunIndex to get font, size and glyph data, and
 * AdjustGlyphsOriginsInReorderedLine rewrites the X origins in array order. The paragraph and line
 * are held by reference and shared with copies, while BidiChar records and circular glyphs are
 * copied one by one.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using SC = OblaLio.Geometry;
using OblaLio.Fonts;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Mutable per-character record; every field is a plain get/set with no checks, and the copy
    /// constructor duplicates all five.
    /// </summary>
    public class BidiChar
    {
        #region Constructors

        internal BidiChar()
        {
        }

        internal BidiChar(BidiChar other)
        {
            this.runIndex = other.runIndex;
            this.indexInRun = other.IndexInRun;
            this.bidiClass = other.bidiClass;
            this.originX = other.originX;
            this.code = other.code;
        }
        #endregion

        #region Public instance properties

        public int RunIndex { get { return this.runIndex; } set { this.runIndex = value; } }

        public int IndexInRun { get { return this.indexInRun; } set { this.indexInRun = value; } }

        public BidiClass BidiClass { get { return this.bidiClass; } set { this.bidiClass = value; } }

        public double OriginX { get { return this.originX; } set { this.originX = value; } }

        /// <summary>
        /// UTF-16 code unit taken from the run's Text at IndexInRun.
        /// </summary>
        public ushort Code
        {
            get
            {
                return this.code;
            }
            set
            {
                this.code = value;
            }
        }

        /// <summary>
        /// Convert.ToChar on a ushort returns the char with the same value and cannot overflow,
        /// because both types span 0..65535.
        /// </summary>
        public Char Char
        {
            get
            {
                return Convert.ToChar(this.code);
            }
        }
        #endregion

        #region Private instance fields

        int runIndex;
        int indexInRun;
        BidiClass bidiClass;
        double originX;
        ushort code;

        #endregion
    }

    public class BidirectionalLine : IBidirectionalLine
    {
        #region Private instance fields

        /// <summary>
        /// Held by reference; the copy constructor shares both paragraph and line with the source
        /// instead of copying them.
        /// </summary>
        ITextParagraph paragraph;
        IParagraphLine line;

        /// <summary>
        /// One entry per character of the line's regular runs; both constructors leave a
        /// zero-length array, not null, for a line without text.
        /// </summary>
        BidiChar[] chars;
        /// <summary>
        /// Null until MakeCircularTextGlyphs runs or a copy is made from a line that had glyphs;
        /// once filled, its length matches chars.
        /// </summary>
        CircularTextGlyph[] circularTextGlyphs;

        #endregion

        #region Constructors

        /// <summary>
        /// Makes two passes over the same run range: the first sums TextLength of the
        /// IRegularTextRun entries so the array is allocated once at its exact size, and the second
        /// fills it, skipping runs of other types. Example: runs 2 and 3 holding "ab" and "cde"
        /// give five entries with RunIndex 2,2,3,3,3 and IndexInRun 0,1,0,1,2.
        /// </summary>
        public BidirectionalLine(ITextParagraph paragraph, IParagraphLine line)
        {
            this.paragraph = paragraph;
            this.line = line;

            int lineLen = 0;

            for (int i = line.FirstRunInLine; i <= line.LastRunInLine; i++)
            {
                IRegularTextRun regularTextRun = paragraph.Runs[i] as IRegularTextRun;
                if (regularTextRun != null)
                {
                    lineLen += regularTextRun.TextLength;
                }
            }

            // A range whose FirstRunInLine is greater than its LastRunInLine, as an empty line can
            // have, arrives here with lineLen 0.
            if (lineLen > 0)
            {
                this.chars = new BidiChar[lineLen];

                int lineIndex = 0;
                for (int i = line.FirstRunInLine; i <= line.LastRunInLine; i++)
                {
                    IRegularTextRun regularTextRun = paragraph.Runs[i] as IRegularTextRun;
                    if (regularTextRun != null)
                    {
                        for (int j = 0; j < regularTextRun.TextLength; j++)
                        {
                            this.chars[lineIndex] = new BidiChar();
                            this.chars[lineIndex].RunIndex = i;
                            this.chars[lineIndex].IndexInRun = j;
                            this.chars[lineIndex].BidiClass = regularTextRun.GlyphsBidiClass[j];
                            // Absolute X adds three levels: the line's origin, the run's origin
                            // within the line and the glyph's offset within the run, e.g. 0.01 +
                            // 0.02 + 0.003 = 0.033.
                            this.chars[lineIndex].OriginX = line.Origin.X + regularTextRun.Origin.X + regularTextRun.OriginsX[j];
                            this.chars[lineIndex].Code = regularTextRun.Text[j];
                            lineIndex += 1;
                        }
                    }
                }
            }
            else
            {
                this.chars = new BidiChar[0];
            }
        }

        /// <summary>
        /// The source must be a BidirectionalLine; any other IBidirectionalLine makes o null, and
        /// the first field access throws. Each BidiChar and CircularTextGlyph is copied into a new
        /// object, so shifting this line's characters leaves the source's records alone.
        /// </summary>
        public BidirectionalLine(IBidirectionalLine other)
        {
            BidirectionalLine o = other as BidirectionalLine;

            this.paragraph = o.paragraph;
            this.line = o.line;

            // An empty source gives an empty array, as the other constructor does, since
            // MakeCircularTextGlyphs reads chars.Length directly.
            this.chars = new BidiChar[o.Length];
            if (this.chars != null)
            {
                for (int i = 0; i < this.chars.Length; i++)
                {
                    this.chars[i] = new BidiChar(o[i]);
                }
            }

            // A source that never built circular glyphs leaves this field null, and
            // MakeCircularTextGlyphs then allocates it when called.
            this.circularTextGlyphs = o.circularTextGlyphs == null ? null :
                new CircularTextGlyph[o.circularTextGlyphs.Length];
            if (this.circularTextGlyphs != null)
            {
                for (int i = 0; i < this.circularTextGlyphs.Length; i++)
                {
                    this.circularTextGlyphs[i] = new CircularTextGlyph(o.circularTextGlyphs[i]);
                }
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Places each character on a circle of the given radius around center, stores one
        /// CircularTextGlyph per character and passes each glyph's box to
        /// circularTextProperties.AddToBoxOutline. The X distance along the line becomes an angle
        /// from the top of the circle (π/2) by dividing it by radius, so the arc length equals the
        /// straight distance. startAngleOut is the first character's middle angle and endAngleOut
        /// the last character's end angle.
        /// </summary>
        public void MakeCircularTextGlyphs(Point3D origin,
                                           double radius,
                                           Point3D center,
                                           ICircularTextProperties circularTextProperties,
                                           double lineAngleJustification,
                                           out double startAngleOut,
                                           out double endAngleOut)
        {
            startAngleOut = endAngleOut = 0.0;
            // With type None both angles stay 0, and any earlier glyph array is left as it was.
            if(circularTextProperties.Type == CircularTextType.None)
            {
                return;
            }

            // Reallocated only when missing or sized for another character count; otherwise the
            // loop below overwrites every element.
            if (this.circularTextGlyphs == null || this.circularTextGlyphs.Length != this.chars.Length)
            {
                this.circularTextGlyphs = new CircularTextGlyph[this.chars.Length];
            }

            IList<ITextRun> runs = paragraph.Runs;

            const double qPI = Math.PI * 0.5;

            double scale = paragraph == null ? 1 : paragraph.Scale;
            // A top reference run's scale takes precedence over the paragraph's own scale and
            // scales both glyph widths and heights below.
            IReferenceTextRun r = ((IRowTextBaseChild)paragraph).GetTopReferenceTextRun();
            if (r != null)
            {
                scale = r.Scale;
            }

            for (int i = 0; i < this.chars.Length; i++)
            {
                BidiChar bidiChar = this.chars[i];

                // RunIndex was recorded only for IRegularTextRun entries, so this cast holds while
                // paragraph.Runs keeps the runs it had when this line was built.
                IRegularTextRun regularTextRun = runs[bidiChar.RunIndex] as IRegularTextRun;

                IFontAndStyle fontAndStyle = regularTextRun.Properties.Font;
                double fontSize = regularTextRun.Properties.FontSize;
                double widthFactor = regularTextRun.Properties.WidthFactor * scale;
                double charSpace = regularTextRun.Properties.CharacterSpace;

                // CCW reverses the direction of travel: angles grow with X instead of shrinking,
                // and the circle point below is mirrored through center.
                double sign = circularTextProperties.Type == CircularTextType.CCW ? -1 : 1;

                IGlyph glyph = fontAndStyle[bidiChar.Char];
                double glyphWidth = glyph.Width + charSpace;

                // Glyph metrics become lengths only after multiplying by fontSize and widthFactor,
                // as in the angle below.
                double bottomMiddleX = glyph.OriginX + 0.5 * glyphWidth;
                // Example with sign 1, radius 0.1, origin.X 0, OriginX 0.01, bottomMiddleX 0.5,
                // fontSize 0.01, widthFactor 1 and no justification: the distance is 0.015, so the
                // angle is π/2 − 0.15 ≈ 1.421 radians, a little clockwise of the top.
                double angle = qPI - sign * (origin.X + bidiChar.OriginX + bottomMiddleX * fontSize * widthFactor) / radius - sign * lineAngleJustification;

                if (i == 0)
                {
                    startAngleOut = angle;
                }

                // Uses the glyph's full advance instead of its middle and leaves out
                // lineAngleJustification; each pass overwrites the value, so the last character's
                // end angle is the one returned.
                endAngleOut = qPI - sign * (origin.X + bidiChar.OriginX + glyphWidth * fontSize * widthFactor) / radius;

                // The circle point is center plus radius along the angle, negated for CCW.
                double bottomMiddleOutlineX = center.X + sign * radius * Math.Cos(angle);
                double bottomMiddleOutlineY = center.Y + sign * radius * Math.Sin(angle);

                // For a glyph whose origin lies left of zero by more than a tenth of its advance,
                // the pivot moves another half advance to the right. The angle is already fixed,
                // so this changes only the rotation pivot and the x placement. Example: OriginX
                // −0.2 and advance 1 give |−0.2/1| = 0.2 > 0.1, so bottomMiddleX goes from 0.3 to
                // 0.8.
                if (glyph.OriginX < 0.0 && Math.Abs(glyph.OriginX / glyphWidth) > 0.1)
                {
                    bottomMiddleX += 0.5 * glyphWidth;
                }

                // Rotating by angle − π/2 about a Z-parallel axis through the glyph's bottom
                // middle leaves a glyph at the top of the circle upright and tilts the others to
                // follow the curve.
                Matrix matrix = Matrix.CreateRotationAboutAxis(
                    new Line(new Point3D(bottomMiddleX * widthFactor, 0.0, 0.0),
                    Direction.DirZ), angle - qPI);

                // Vertices is a flat x,y list, so a glyph with n points has 2n values.
                Point3D[] v = new Point3D[glyph.Vertices.Length / 2];
                double[] outline = new double[glyph.Vertices.Length];
                double minX = double.MaxValue, minY = double.MaxValue;
                double maxX = double.MinValue, maxY = double.MinValue;

                if (glyph.Vertices.Length > 0)
                {
                    for (int j = 0; j < glyph.Vertices.Length / 2; j++)
                    {
                        // x is scaled by widthFactor and y by scale before rotation; fontSize is
                        // applied only when the box is built below.
                        v[j] = new Point3D(glyph.Vertices[2 * j] * widthFactor, glyph.Vertices[2 * j + 1] * scale, 0);

                        v[j] = matrix * v[j];

                        outline[2 * j] = v[j].X;
                        outline[2 * j + 1] = v[j].Y;

                        if (minX > v[j].X) minX = v[j].X;
                        if (minY > v[j].Y) minY = v[j].Y;

                        if (maxX < v[j].X) maxX = v[j].X;
                        if (maxY < v[j].Y) maxY = v[j].Y;
                    }
                }
                else if(bidiChar.Char == ' ')
                {
                    // A space with no outline still gets a baseline box one advance wide; any
                    // other empty glyph keeps minX at double.MaxValue, and no box is added for it.
                    minX = minY = 0;
                    maxX = glyphWidth;
                    maxY = 0;
                }

                // The stored origin sits left of the circle point by the scaled pivot distance, so
                // adding that distance back reaches the circle point.
                double x = bottomMiddleOutlineX - bottomMiddleX * fontSize * widthFactor;
                double y = bottomMiddleOutlineY;

                this.circularTextGlyphs[i] = new CircularTextGlyph(new Point3D(x, y, 0), outline);

                if (minX < double.MaxValue)
                {
                    Box modelBox = new Box(
                        new Point3D(x + (minX * fontSize * widthFactor), y + (minY * fontSize * scale), 0),
                        new Point3D(x + (maxX * fontSize * widthFactor), y + (maxY * fontSize * scale), 0));

                    circularTextProperties.AddToBoxOutline(modelBox);
                }
            }
        }
        #endregion

        #region IBidirectionalLine Members

        /// <summary>
        /// Returns the live record, so OriginX changes made through it, as
        /// AdjustHorizontalJustification makes, alter this line; an index outside 0..Length−1
        /// throws.
        /// </summary>
        public BidiChar this[int index]
        {
            get
            {
                return this.chars[index];
            }
        }

        public int Length
        {
            get
            {
                if (this.chars == null)
                {
                    return 0;
                }
                return this.chars.Length;
            }
        }

        /// <summary>
        /// Returns the internal array itself through array covariance, or a new empty array before
        /// any glyphs were made.
        /// </summary>
        public ICircularTextGlyph[] CircularTextGlyphs
        {
            get
            {
                if (this.circularTextGlyphs != null)
                {
                    ICircularTextGlyph[] circularTextGlyphs = this.circularTextGlyphs;
                    return circularTextGlyphs;
                }
                return new ICircularTextGlyph[0];
            }
        }
        #endregion

        #region Internal instance methods

        /// <summary>
        /// Lays the characters out end to end in array order from the line's left origin, each
        /// advancing by its glyph width from the run's GlyphsWidth. The run origins and per-glyph
        /// offsets used by the constructor are dropped. Example: widths 0.004 and 0.006 from origin
        /// 0.01 give OriginX 0.01 and 0.014.
        /// </summary>
        internal void AdjustGlyphsOriginsInReorderedLine()
        {
            double currGlyphOriginX = line.Origin.X;

            foreach (BidiChar fb in this.chars)
            {
                IRegularTextRun r = paragraph.Runs[fb.RunIndex] as IRegularTextRun;

                fb.OriginX = currGlyphOriginX;
                currGlyphOriginX += r.GlyphsWidth[fb.IndexInRun];
            }
        }
        #endregion
    }
}
