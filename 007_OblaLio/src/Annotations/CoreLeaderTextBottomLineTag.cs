/*
 * Defines six bottom-line connect-point tags for text, each a private-constructor class with one
 * shared StandardTag instance, that compute where a connector meets a text block, in the text's
 * own frame with Z always 0. Each tag reports fixed SideLocation, Edge and OutwardNormalInFrame
 * values, plus two evaluators. TryEvaluateOuterPoint uses the text box's left edge (Origin.X) or
 * right edge (Origin.X + Width). TryEvaluateInnerPoint works from paragraph and line origins, then
 * passes the point through TextConnectPointTagHelper.TryProjectInnerPointToFlagnote. Left tags
 * keep its projectedPoint output and right tags keep its omitXcomponentPoint output. Every
 * evaluator returns false only for a null text; otherwise it indexes the last line of the last
 * paragraph, so at least one paragraph and one line there are required.
 */
using System;
using System.Collections.Generic;

using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Connect point on the left side, vertically at the middle of the bottom-most line that has a
    /// non-empty run, with a normal pointing toward -X.
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(StandardTextConnectPointTagConverter<LeftMiddleOfBottomLine>))]
    public sealed class LeftMiddleOfBottomLine : TextConnextPointTagBase, ITextSideConnectPointTag
    {
        /// <summary>
        /// The constructor is private, so code outside the class reaches this tag through
        /// StandardTag.
        /// </summary>
        private LeftMiddleOfBottomLine()
        {
        }

        public TextSideConnectPointLocation SideLocation
        {
            get
            {
                return TextSideConnectPointLocation.Bottom;
            }
        }

        public TextConnectPointEdge Edge
        {
            get
            {
                return TextConnectPointEdge.Left;
            }
        }

        public Direction OutwardNormalInFrame
        {
            get { return -Direction.DirX; }
        }

        /// <summary>
        /// Walks lines from the bottom up and stops at the first line where
        /// TextHelper.TryGetFirstNotEmptyRunInLine finds a run; x stays at the text box's left edge
        /// whichever line is chosen.
        /// </summary>
        public bool TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
            // Indexing Count - 1 needs at least one paragraph, and at least one line in the last
            // paragraph, before the loop starts.
            IList<ITextParagraph> paragraphs = text.Paragraphs;
            IList<IParagraphLine> lines = paragraphs[paragraphs.Count - 1].Lines;
            IParagraphLine line = lines[lines.Count - 1];

            // The outer point ignores paragraph and line X origins and sits on the text's own left
            // edge.
            double x = text.Origin.X;
            double y = text.Origin.Y + paragraphs[paragraphs.Count - 1].Origin.Y + line.Origin.Y + line.Descent + line.Ascent / 2.0;
            // Reverse order: last paragraph first, and inside each paragraph the last line first,
            // so trailing empty lines are skipped upward until a line with content is reached.
            for (int i = paragraphs.Count - 1; i >= 0; i--)
            {
                var paragraph = text.Paragraphs[i];
                for (int j = paragraph.Lines.Count - 1; j >= 0; j--)
                {
                    line = paragraph.Lines[j];
                    // y is reset to this line's origin on every pass, so the starting y above
                    // never mixes with the value used for a later line.
                    y = text.Origin.Y + paragraph.Origin.Y + line.Origin.Y;

                    // actually, there should be only one run in line, but find to avoid empty run.
                    IRegularTextRun lastRegularTextRun = TextHelper.TryGetFirstNotEmptyRunInLine(text, line);
                    if (lastRegularTextRun != null)
                    {
                        double offset = lastRegularTextRun.VerticalOffsetInMeters;
                        // A reference run is centred with its own Height instead of the line's
                        // descent and the font ascent; for example line base 12.5, Height 2 and
                        // offset 0 give y = 13.5.
                        if (lastRegularTextRun is IReferenceTextRun)
                        {
                            y += lastRegularTextRun.Height / 2.0 + offset;
                            point = new Point3D(x, y, 0.0);
                            return true;
                        }
                        var properties = lastRegularTextRun.Properties;
                        var font = properties.Font;
                        var fontSize = properties.FontSize;
                        // Worked example: base y 12.5, Descent 0.3, font.Ascent 0.8 and FontSize
                        // 2.5 give 12.5 + 0.3 + 0.8 * 2.5 / 2 = 13.8, plus the run's
                        // VerticalOffsetInMeters.
                        y += line.Descent + font.Ascent * fontSize / 2.0 + offset;

                        point = new Point3D(x, y, 0.0); ;
                        return true;
                    }
                }
            }
            // weird, happened just in case it's just a box with all empty paragraphs.
            point = new Point3D(x, y, 0.0); ;
            // Reached when no line has a non-empty run. It still reports success, with x and y
            // from the last line visited: the first line of the earliest paragraph that has lines,
            // at its line origin with no ascent term.
            return true;
        }

        /// <summary>
        /// Same bottom-up search as TryEvaluateOuterPoint, but x follows the chosen line's own
        /// start (text, paragraph and line X origins summed), and the result goes through the
        /// flagnote projection helper.
        /// </summary>
        public bool TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
            IList<ITextParagraph> paragraphs = text.Paragraphs;
            IList<IParagraphLine> lines = paragraphs[paragraphs.Count - 1].Lines;
            IParagraphLine line = lines[lines.Count - 1];
            double x = text.Origin.X + paragraphs[paragraphs.Count - 1].Origin.X + line.Origin.X;
            double y = text.Origin.Y + paragraphs[paragraphs.Count - 1].Origin.Y + line.Origin.Y + line.Descent + line.Ascent / 2.0;
            for (int i = paragraphs.Count - 1; i >= 0; i--)
            {
                var paragraph = text.Paragraphs[i];
                for (int j = paragraph.Lines.Count - 1; j >= 0; j--)
                {
                    line = paragraph.Lines[j];
                    // x is recomputed per line because different lines can start at different X
                    // positions within their paragraph.
                    x = text.Origin.X + paragraph.Origin.X + line.Origin.X;
                    y = text.Origin.Y + paragraph.Origin.Y + line.Origin.Y;

                    // actually, there should be only one run in line, but find to avoid empty run.
                    IRegularTextRun lastRegularTextRun = TextHelper.TryGetFirstNotEmptyRunInLine(text, line);
                    if (lastRegularTextRun != null)
                    {
                        if (lastRegularTextRun is IReferenceTextRun)
                        {
                            y += lastRegularTextRun.Height / 2.0 + lastRegularTextRun.VerticalOffsetInMeters;

                            var unprojectedPoint = new Point3D(x, y, 0.0);
                            // ReSharper disable InconsistentNaming
                            Point3D projectedPoint, omitXcomponentPoint;
                            // Left tags keep projectedPoint; the omitXcomponentPoint output is
                            // discarded here. The point is assigned from the out parameter
                            // whatever the helper returns.
                            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, unprojectedPoint, out projectedPoint, out omitXcomponentPoint);
                            // ReSharper restore InconsistentNaming
                            point = projectedPoint;
                            return true;
                        }
                        var properties = lastRegularTextRun.Properties;
                        var font = properties.Font;
                        var fontSize = properties.FontSize;
                        y += line.Descent + font.Ascent * fontSize / 2.0 + lastRegularTextRun.VerticalOffsetInMeters;

                        var unprojectedPoint1 = new Point3D(x, y, 0.0);
                        // ReSharper disable InconsistentNaming
                        Point3D projectedPoint1, omitXcomponentPoint1;
                        TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, unprojectedPoint1, out projectedPoint1, out omitXcomponentPoint1);
                        // ReSharper restore InconsistentNaming

                        point = projectedPoint1;
                        return true;
                    }
                }
            }
            // weird, happened just in case it's just a box with all empty paragraphs.
            var unprojectedPoint2 = new Point3D(x, y, 0.0);
            // ReSharper disable InconsistentNaming
            Point3D projectedPoint2, omitXcomponentPoint2;
            // Fallback for lines without runs: the unprojected point is the first line of the
            // earliest paragraph with lines, at its origin, and it is still projected before
            // returning true.
            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, unprojectedPoint2, out projectedPoint2, out omitXcomponentPoint2);
            // ReSharper restore InconsistentNaming

            point = projectedPoint2;
            return true;
        }

        /// <summary>
        /// Shared instance; the tag holds no per-text state, so one object can serve every text.
        /// </summary>
        public static readonly LeftMiddleOfBottomLine StandardTag = new LeftMiddleOfBottomLine();
    }

    /// <summary>
    /// right-middle of bottom line.
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(StandardTextConnectPointTagConverter<RightMiddleOfBottomLine>))]
    public sealed class RightMiddleOfBottomLine : TextConnextPointTagBase, ITextSideConnectPointTag
    {
        private RightMiddleOfBottomLine()
        {
        }

        public TextSideConnectPointLocation SideLocation
        {
            get
            {
                return TextSideConnectPointLocation.Bottom;
            }
        }

        public TextConnectPointEdge Edge
        {
            get
            {
                return TextConnectPointEdge.Right;
            }
        }

        public Direction OutwardNormalInFrame
        {
            get { return Direction.DirX; }
        }

        /// <summary>
        /// Takes its y from LeftMiddleOfBottomLine's outer evaluation, so left and right outer
        /// points of the bottom line always share the same height. Only x moves to the right edge.
        /// </summary>
        public bool TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
            Point3D outerLeftMiddlePoint;
            // The result of this call needs no check: text is non-null here, and the left
            // evaluator returns false only for null text.
            LeftMiddleOfBottomLine.StandardTag.TryEvaluateOuterPoint(text, out outerLeftMiddlePoint);
            // Right edge of the text box; for example Origin.X 4 and Width 10 give x = 14.
            double x = text.Origin.X + text.Width;
            double y = outerLeftMiddlePoint.Y;

            point = new Point3D(x, y, 0.0);
            return true;
        }

        /// <summary>
        /// Mirrors LeftMiddleOfBottomLine.TryEvaluateInnerPoint line for line, except that x is
        /// placed at each line's right end and the omitXcomponentPoint output is kept.
        /// </summary>
        public bool TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
            IList<ITextParagraph> paragraphs = text.Paragraphs;
            IList<IParagraphLine> lines = paragraphs[paragraphs.Count - 1].Lines;
            IParagraphLine line = lines[lines.Count - 1];
            double x = text.Origin.X + paragraphs[paragraphs.Count - 1].Origin.X + line.Origin.X + line.Width;
            double y = text.Origin.Y + paragraphs[paragraphs.Count - 1].Origin.Y + line.Origin.Y + line.Descent + line.Ascent / 2.0;
            for (int i = paragraphs.Count - 1; i >= 0; i--)
            {
                var paragraph = text.Paragraphs[i];
                for (int j = paragraph.Lines.Count - 1; j >= 0; j--)
                {
                    line = paragraph.Lines[j];
                    // Right end of the line: text, paragraph and line X origins plus line.Width,
                    // for example 4 + 0 + 1 + 6 = 11.
                    x = text.Origin.X + paragraph.Origin.X + line.Origin.X + line.Width;
                    y = text.Origin.Y + paragraph.Origin.Y + line.Origin.Y;

                    // actually, there should be only one run in line, but find to avoid empty run.
                    IRegularTextRun lastRegularTextRun = TextHelper.TryGetFirstNotEmptyRunInLine(text, line);
                    if (lastRegularTextRun != null)
                    {
                        if (lastRegularTextRun is IReferenceTextRun)
                        {
                            y += lastRegularTextRun.Height / 2.0 + lastRegularTextRun.VerticalOffsetInMeters;

                            var unprojectedPoint = new Point3D(x, y, 0.0);
                            // ReSharper disable InconsistentNaming
                            Point3D projectedPoint, omitXcomponentPoint;
                            // Right-side tags return omitXcomponentPoint rather than
                            // projectedPoint, unlike the left-side counterpart.
                            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, unprojectedPoint, out projectedPoint, out omitXcomponentPoint);
                            // ReSharper restore InconsistentNaming

                            point = omitXcomponentPoint;
                            return true;
                        }
                        var properties = lastRegularTextRun.Properties;
                        var font = properties.Font;
                        var fontSize = properties.FontSize;
                        y += line.Descent + font.Ascent * fontSize / 2.0 + lastRegularTextRun.VerticalOffsetInMeters;

                        var unprojectedPoint1 = new Point3D(x, y, 0.0);
                        // ReSharper disable InconsistentNaming
                        Point3D projectedPoint1, omitXcomponentPoint1;
                        TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, unprojectedPoint1, out projectedPoint1, out omitXcomponentPoint1);
                        // ReSharper restore InconsistentNaming

                        point = omitXcomponentPoint1;
                        return true;
                    }
                }
            }
            // weird, happened just in case it's just a box with all empty paragraphs.
            var unprojectedPoint2 = new Point3D(x, y, 0.0);
            // ReSharper disable InconsistentNaming
            Point3D projectedPoint2, omitXcomponentPoint2;
            // Fallback for a text where no line yields a run. As in the other branches, the
            // omitXcomponentPoint output is what is returned.
            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, unprojectedPoint2, out projectedPoint2, out omitXcomponentPoint2);
            // ReSharper restore InconsistentNaming

            point = omitXcomponentPoint2;
            return true;
        }

        /// <summary>
        /// Shared, stateless instance for the right-middle bottom-line tag.
        /// </summary>
        public static readonly RightMiddleOfBottomLine StandardTag = new RightMiddleOfBottomLine();
    }

    /// <summary>
    /// left-below(remove the line below) of bottom line.
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(StandardTextConnectPointTagConverter<LeftBelowBottomLine>))]
    public sealed class LeftBelowBottomLine : TextConnextPointTagBase, ITextSideConnectPointTag
    {
        private LeftBelowBottomLine()
        {
        }

        public TextSideConnectPointLocation SideLocation
        {
            get
            {
                return TextSideConnectPointLocation.BelowBottom;
            }
        }

        public TextConnectPointEdge Edge
        {
            get
            {
                return TextConnectPointEdge.Left;
            }
        }

        public Direction OutwardNormalInFrame
        {
            get { return -Direction.DirX; }
        }

        /// <summary>
        /// Outer point at the left edge, at the last line's origin height, without adding the
        /// descent or ascent terms the middle tags use; no run search is done.
        /// </summary>
        public bool TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
            IList<ITextParagraph> paragraphs = text.Paragraphs;
            IList<IParagraphLine> lines = paragraphs[paragraphs.Count - 1].Lines;
            IParagraphLine line = lines[lines.Count - 1];

            double x = text.Origin.X;
            // Only the origins are summed, for example 10 + 2 + 0.5 = 12.5, which places the point
            // at the last line's base rather than its middle.
            double y = text.Origin.Y + paragraphs[paragraphs.Count - 1].Origin.Y + line.Origin.Y;

            point = new Point3D(x, y, 0.0);
            return true;
        }

        /// <summary>
        /// Inner point at the start of the last line, at its origin height, then projected with the
        /// flagnote helper; the left-side projectedPoint output is kept.
        /// </summary>
        public bool TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
            IList<ITextParagraph> paragraphs = text.Paragraphs;
            IList<IParagraphLine> lines = paragraphs[paragraphs.Count - 1].Lines;
            IParagraphLine line = lines[lines.Count - 1];
            double x = text.Origin.X + paragraphs[paragraphs.Count - 1].Origin.X + line.Origin.X;
            double y = text.Origin.Y + paragraphs[paragraphs.Count - 1].Origin.Y + line.Origin.Y;

            var unprojectedPoint = new Point3D(x, y, 0.0);
            // ReSharper disable InconsistentNaming
            Point3D projectedPoint, omitXcomponentPoint;
            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, unprojectedPoint, out projectedPoint, out omitXcomponentPoint);
            // ReSharper restore InconsistentNaming

            point = projectedPoint;
            return true;
        }

        public static readonly LeftBelowBottomLine StandardTag = new LeftBelowBottomLine();
    }

    /// <summary>
    /// right-below(remove the line below) of bottom line.
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(StandardTextConnectPointTagConverter<RightBelowBottomLine>))]
    public sealed class RightBelowBottomLine : TextConnextPointTagBase, ITextSideConnectPointTag
    {
        private RightBelowBottomLine()
        {
        }

        public TextSideConnectPointLocation SideLocation
        {
            get
            {
                return TextSideConnectPointLocation.BelowBottom;
            }
        }

        public TextConnectPointEdge Edge
        {
            get
            {
                return TextConnectPointEdge.Right;
            }
        }

        public Direction OutwardNormalInFrame
        {
            get { return Direction.DirX; }
        }

        /// <summary>
        /// Same as LeftBelowBottomLine.TryEvaluateOuterPoint except that x is the text box's right
        /// edge, Origin.X + Width.
        /// </summary>
        public bool TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
            IList<ITextParagraph> paragraphs = text.Paragraphs;
            IList<IParagraphLine> lines = paragraphs[paragraphs.Count - 1].Lines;
            IParagraphLine line = lines[lines.Count - 1];

            double x = text.Origin.X + text.Width;
            double y = text.Origin.Y + paragraphs[paragraphs.Count - 1].Origin.Y + line.Origin.Y;

            point = new Point3D(x, y, 0.0);
            return true;
        }

        /// <summary>
        /// Inner point at the right end of the last line (origin X plus Width), at that line's
        /// origin height, projected and then taken from omitXcomponentPoint.
        /// </summary>
        public bool TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
            IList<ITextParagraph> paragraphs = text.Paragraphs;
            IList<IParagraphLine> lines = paragraphs[paragraphs.Count - 1].Lines;
            IParagraphLine line = lines[lines.Count - 1];
            double x = text.Origin.X + paragraphs[paragraphs.Count - 1].Origin.X + line.Origin.X + line.Width;
            double y = text.Origin.Y + paragraphs[paragraphs.Count - 1].Origin.Y + line.Origin.Y;

            var unprojectedPoint = new Point3D(x, y, 0.0);
            // ReSharper disable InconsistentNaming
            Point3D projectedPoint, omitXcomponentPoint;
            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, unprojectedPoint, out projectedPoint, out omitXcomponentPoint);
            // ReSharper restore InconsistentNaming

            point = omitXcomponentPoint;
            return true;
        }

        public static readonly RightBelowBottomLine StandardTag = new RightBelowBottomLine();
    }

    /// <summary>
    /// left-underline of bottom line.
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(StandardTextConnectPointTagConverter<LeftUnderlineBottomLine>))]
    public sealed class LeftUnderlineBottomLine : TextConnextPointTagBase, ITextSideConnectPointTag
    {
        private LeftUnderlineBottomLine()
        {
        }

        public TextSideConnectPointLocation SideLocation
        {
            get
            {
                return TextSideConnectPointLocation.UnderlineBottom;
            }
        }

        public TextConnectPointEdge Edge
        {
            get
            {
                return TextConnectPointEdge.Left;
            }
        }

        public Direction OutwardNormalInFrame
        {
            get { return -Direction.DirX; }
        }

        /// <summary>
        /// Computes the same point as LeftBelowBottomLine.TryEvaluateOuterPoint; the two tags
        /// differ here only in the SideLocation they report.
        /// </summary>
        public bool TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
            IList<ITextParagraph> paragraphs = text.Paragraphs;
            IList<IParagraphLine> lines = paragraphs[paragraphs.Count - 1].Lines;
            IParagraphLine line = lines[lines.Count - 1];

            double x = text.Origin.X;
            double y = text.Origin.Y + paragraphs[paragraphs.Count - 1].Origin.Y + line.Origin.Y;

            point = new Point3D(x, y, 0.0);
            return true;
        }

        /// <summary>
        /// Uses the last line of the last paragraph at its origin height, with no run search, and
        /// projects the point through the flagnote helper.
        /// </summary>
        public bool TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
            IList<ITextParagraph> paragraphs = text.Paragraphs;
            IList<IParagraphLine> lines = paragraphs[paragraphs.Count - 1].Lines;
            IParagraphLine line = lines[lines.Count - 1];
            double x = text.Origin.X + paragraphs[paragraphs.Count - 1].Origin.X + line.Origin.X + line.Width;
            double y = text.Origin.Y + paragraphs[paragraphs.Count - 1].Origin.Y + line.Origin.Y;

            var unprojectedPoint = new Point3D(x, y, 0.0);
            // ReSharper disable InconsistentNaming
            Point3D projectedPoint, omitXcomponentPoint;
            // Being a left-side tag, it keeps projectedPoint.
            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, unprojectedPoint, out projectedPoint, out omitXcomponentPoint);
            // ReSharper restore InconsistentNaming

            point = projectedPoint;
            return true;
        }

        public static readonly LeftUnderlineBottomLine StandardTag = new LeftUnderlineBottomLine();
    }

    /// <summary>
    /// Right-side underline tag for the bottom line: it reports UnderlineBottom and Right, with the
    /// normal along +X.
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(StandardTextConnectPointTagConverter<RightUnderlineBottomLine>))]
    public sealed class RightUnderlineBottomLine : TextConnextPointTagBase, ITextSideConnectPointTag
    {
        private RightUnderlineBottomLine()
        {
        }

        public TextSideConnectPointLocation SideLocation
        {
            get
            {
                return TextSideConnectPointLocation.UnderlineBottom;
            }
        }

        public TextConnectPointEdge Edge
        {
            get
            {
                return TextConnectPointEdge.Right;
            }
        }

        public Direction OutwardNormalInFrame
        {
            get { return Direction.DirX; }
        }

        /// <summary>
        /// Right edge of the text box, at the last line's origin height; the same point as
        /// RightBelowBottomLine's outer evaluation.
        /// </summary>
        public bool TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
            IList<ITextParagraph> paragraphs = text.Paragraphs;
            IList<IParagraphLine> lines = paragraphs[paragraphs.Count - 1].Lines;
            IParagraphLine line = lines[lines.Count - 1];

            double x = text.Origin.X + text.Width;
            double y = text.Origin.Y + paragraphs[paragraphs.Count - 1].Origin.Y + line.Origin.Y;

            point = new Point3D(x, y, 0.0);

            return true;
        }

        /// <summary>
        /// Builds the unprojected point from the last line's origins and returns the helper's
        /// omitXcomponentPoint output, the choice every right-side tag here makes.
        /// </summary>
        public bool TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
            IList<ITextParagraph> paragraphs = text.Paragraphs;
            IList<IParagraphLine> lines = paragraphs[paragraphs.Count - 1].Lines;
            IParagraphLine line = lines[lines.Count - 1];
            double x = text.Origin.X + paragraphs[paragraphs.Count - 1].Origin.X + line.Origin.X;
            double y = text.Origin.Y + paragraphs[paragraphs.Count - 1].Origin.Y + line.Origin.Y;

            var unprojectedPoint = new Point3D(x, y, 0.0);
            // ReSharper disable InconsistentNaming
            Point3D projectedPoint, omitXcomponentPoint;
            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, unprojectedPoint, out projectedPoint, out omitXcomponentPoint);
            // ReSharper restore InconsistentNaming

            point = omitXcomponentPoint;
            return true;
        }

        public static readonly RightUnderlineBottomLine StandardTag = new RightUnderlineBottomLine();
    }
}
