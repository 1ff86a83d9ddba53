#region using

using System;
using System.ComponentModel;
using OblaLio.Fonts;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

#endregion

namespace OblaLio.Annotations
{
    #region TextConnextPointTagBase

    /// <summary>
    /// Base abstract class for create text connect points. 
    /// </summary>
    /// <remarks>
    /// This class implements some methods from interface IAnnotationConnectPointTag
    /// </remarks>
    public abstract class TextConnextPointTagBase : IAnnotationConnectPointTag
    {
        /// <summary>
        /// Indicates whether the current point is equal to another object of same type.
        /// </summary>
        public Boolean Equals(IAnnotationConnectPointTag other)
        {
            if (other == null)
            {
                return false;
            }

            return GetType() == other.GetType();
        }

        /// <summary>
        /// Evaluates text connect point to outer point.
        /// </summary>
        /// <param name="parent">Current selected annotation.</param>
        /// <param name="point">The output point.</param>
        /// <returns>True - if the calculation of the point was successful otherwise - false</returns>
        public Boolean TryEvaluateOuterPoint(IAnnotation parent, out Point3D point)
        {
            // Only notes carry text; for any other annotation the point cannot be evaluated and
            // false is returned.
            INote parentNote = parent as INote;
            if (parentNote == null)
            {
                return TryGetHelper.Failed(out point);
            }

            // The call is forwarded to the IText overload that each derived tag supplies through
            // ITextConnectPointTag.
            return ((ITextConnectPointTag)(this)).TryEvaluateOuterPoint(parentNote.NoteText, out point);
        }

        /// <summary>
        /// Evaluates text connect point to inner point.
        /// </summary>
        /// <param name="parent">Current selected annotation.</param>
        /// <param name="point">The output point.</param>
        /// <returns>True - if the calculation of the point was successful otherwise - false</returns>
        public Boolean TryEvaluateInnerPoint(IAnnotation parent, out Point3D point)
        {
            INote parentNote = parent as INote;
            if (parentNote == null)
            {
                return TryGetHelper.Failed(out point);
            }

            return ((ITextConnectPointTag)(this)).TryEvaluateInnerPoint(parentNote.NoteText, out point);
        }
    }

    #endregion

    #region StubTextConnectPointTag

    /// <summary>
    /// Class implements the ITextConnectPointTag interface by stub methods
    /// </summary>
    [Serializable]
    public sealed class StubTextConnectPointTag : ExtensibleData, ITextConnectPointTag
    {
        /// <summary>
        /// Returns stub text connect point edge.
        /// </summary>
        public TextConnectPointEdge Edge => TextConnectPointEdge.Center;

        /// <summary>
        /// Returns stub text connect points outward normal direction in frame.
        /// </summary>
        public Direction OutwardNormalInFrame => Direction.Zero;

        /// <summary>
        /// Evaluates outer point to stub.
        /// </summary>
        /// <param name="text">Instance of IText interface.</param>
        /// <param name="point">The output point.</param>
        /// <returns>True - if the calculation of the point was successful otherwise - false</returns>
        public Boolean TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            return TryGetHelper.Failed(out point);
        }

        /// <summary>
        /// Evaluates point to stub.
        /// </summary>
        /// <param name="text">Instance of IText interface.</param>
        /// <param name="point">The output point.</param>
        /// <returns>True - if the calculation of the point was successful otherwise - false</returns>
        public Boolean TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            return TryGetHelper.Failed(out point);
        }

        /// <summary>
        /// Indicates whether the current point is equal to another object of same type.
        /// </summary>
        public Boolean Equals(IAnnotationConnectPointTag other)
        {
            // Two stub tags are equal only when the XML data they carry is the same, so different
            // unknown tags stay distinct.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            if (GetType() != other.GetType())
            {
                return false;
            }

            return this.SameXmlUnknownData(other as StubTextConnectPointTag);
        }

        /// <summary>
        /// Evaluates outer point to stub.
        /// </summary>
        /// <param name="parent">Current selected annotation.</param>
        /// <param name="point">The output point.</param>
        /// <returns>True - if the calculation of the point was successful otherwise - false</returns>
        public Boolean TryEvaluateOuterPoint(IAnnotation parent, out Point3D point)
        {
            return TryGetHelper.Failed(out point);
        }

        /// <summary>
        /// Evaluates inner point to stub.
        /// </summary>
        /// <param name="parent">Current selected annotation.</param>
        /// <param name="point">The output point.</param>
        /// <returns>True - if the calculation of the point was successful otherwise - false</returns>
        public Boolean TryEvaluateInnerPoint(IAnnotation parent, out Point3D point)
        {
            return TryGetHelper.Failed(out point);
        }
    }

    #endregion

    #region CenterConnectPointTag

    /// <summary>
    /// Represents one of the standard connect point tags.
    /// </summary>
    /// <remarks>
    /// The CenterConnectPointTag class holds a single public static member, StandardTag, 
    /// which represents the standard implementation of the ITextConnectPointTag interface.
    /// </remarks>
    [Serializable]
    [TypeConverter(typeof(StandardTextConnectPointTagConverter<CenterConnectPointTag>))]
    public sealed class CenterConnectPointTag : TextConnextPointTagBase, ITextConnectPointTag
    {
        /// <summary>
        /// The constructor is private, so StandardTag is the only instance and type-based equality
        /// holds.
        /// </summary>
        private CenterConnectPointTag() { }

        /// <summary>
        /// Returns standard connect point Edge field.
        /// </summary>
        public TextConnectPointEdge Edge => TextConnectPointEdge.Center;

        /// <summary>
        /// Returns standard connect point OutwardNormalInFrame field.
        /// </summary>
        public Direction OutwardNormalInFrame => Direction.Zero;

        /// <summary>
        /// Evalutats outer point for text connect point tag without outward normal identification. The output point will be inner point of current text.
        /// </summary>
        /// <param name="text">Instance of IText interface.</param>
        /// <param name="point">The output point. It's equal to inner text point.</param>
        /// <returns>True - if the calculation of the point was successful otherwise - false</returns>
        public Boolean TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            // The centre has no outward side, so the outer point is the same as the inner one.
            return (this as ITextConnectPointTag).TryEvaluateInnerPoint(text, out point);
        }

        /// <summary>
        /// Evaluates inner point in the center of the bounding box of the current text.
        /// </summary>
        /// <param name="text">Instance of IText interface.</param>
        /// <param name="point">The output point. It shows the center of the bounding box of the current text.</param>
        /// <returns>True - if the calculation of the point was successful otherwise - false</returns>
        public Boolean TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }

            // The nominal box is taken in the text's own frame, with index 0 and an identity
            // transform. Example: bl (0,0), br (10,0) and tl (0,4) give (5,2).
            Point3D tl, tr, bl, br;
            (text as IText).GetNominalTextBox(0, Matrix.Identity, out tl, out tr, out bl, out br);
            double width = br.X - bl.X;
            double height = tl.Y - bl.Y;
            point = new Point3D(bl.X + width / 2, bl.Y + height / 2, 0);
            return true;
        }

        /// <summary>
        /// Standard connect point instance.
        /// </summary>
        public static readonly CenterConnectPointTag StandardTag = new CenterConnectPointTag();
    }

    #endregion

    #region TopConnectPointTag

    /// <summary>
    /// Represents one of the standard connect point tags.
    /// </summary>
    /// <remarks>
    /// The TopConnectPointTag class holds a single public static member, StandardTag, 
    /// which represents the standard implementation of the ITextConnectPointTag interface.
    /// </remarks>
    [Serializable]
    [TypeConverter(typeof(StandardTextConnectPointTagConverter<TopConnectPointTag>))]
    public sealed class TopConnectPointTag : TextConnextPointTagBase, ITextConnectPointTag
    {
        private TopConnectPointTag() { }

        /// <summary>
        /// Returns standard connect point Edge field.
        /// </summary>
        public TextConnectPointEdge Edge => TextConnectPointEdge.Top;

        /// <summary>
        /// Returns standard connect point OutwardNormalInFrame field.
        /// </summary>
        public Direction OutwardNormalInFrame => Direction.DirY;

        /// <summary>
        /// Evalutats outer point for text connect point tag without outward normal identification. The output point will be inner point of current text.
        /// </summary>
        /// <param name="text">Instance of IText interface.</param>
        /// <param name="point">The output point. It's the middle of the top edge of the current text.</param>
        /// <returns>True - if the calculation of the point was successful otherwise - false</returns>
        public Boolean TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            return (this as ITextConnectPointTag).TryEvaluateInnerPoint(text, out point);
        }

        /// <summary>
        /// Evaluates inner point in the middle of the top edge of the current text.
        /// </summary>
        /// <param name="text">Instance of IText interface.</param>
        /// <param name="point">The output point. It's the middle of the top edge of the current text.</param>
        /// <returns>True - if the calculation of the point was successful otherwise - false</returns>
        public Boolean TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }

            // Uses the text's overall origin and size, not line metrics; Z is always 0.
            point = new Point3D(text.Origin.X + text.Width / 2, text.Origin.Y + text.Height, 0);
            return true;
        }

        /// <summary>
        /// Standard connect point instance.
        /// </summary>
        public static readonly TopConnectPointTag StandardTag = new TopConnectPointTag();
    }

    #endregion

    #region BottomConnectPointTag

    /// <summary>
    /// Represents one of the standard connect point tags.
    /// </summary>
    /// <remarks>
    /// The BottomConnectPointTag class holds a single public static member, StandardTag, 
    /// which represents the standard implementation of the ITextConnectPointTag interface.
    /// </remarks>
    [Serializable]
    [TypeConverter(typeof(StandardTextConnectPointTagConverter<BottomConnectPointTag>))]
    public sealed class BottomConnectPointTag : TextConnextPointTagBase, ITextConnectPointTag
    {
        private BottomConnectPointTag() { }

        /// <summary>
        /// Returns standard connect point Edge field.
        /// </summary>
        public TextConnectPointEdge Edge => TextConnectPointEdge.Bottom;

        /// <summary>
        /// Returns standard connect point OutwardNormalInFrame field.
        /// </summary>
        public Direction OutwardNormalInFrame => -Direction.DirY;

        /// <summary>
        /// Evalutats outer point for text connect point tag without outward normal identification. The output point will be inner point of current text.
        /// </summary>
        /// <param name="text">Instance of IText interface.</param>
        /// <param name="point">The output point. It's the middle of the bottom edge of the current text.</param>
        /// <returns>True - if the calculation of the point was successful otherwise - false</returns>
        public Boolean TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            return (this as ITextConnectPointTag).TryEvaluateInnerPoint(text, out point);
        }

        /// <summary>
        /// Evaluates inner point in the middle of the bottom edge of the current text.
        /// </summary>
        /// <param name="text">Instance of IText interface.</param>
        /// <param name="point">The output point. It's the middle of the bottom edge of the current text.</param>
        /// <returns>True - if the calculation of the point was successful otherwise - false</returns>
        public Boolean TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }

            // The bottom-middle point lies on text.Origin.Y, with no descent taken into account.
            point = new Point3D(text.Origin.X + text.Width / 2, text.Origin.Y, 0);
            return true;
        }

        /// <summary>
        /// Standard connect point instance.
        /// </summary>
        public static readonly BottomConnectPointTag StandardTag = new BottomConnectPointTag();
    }

    #endregion

    #region LeftMiddleOfTopLine

    /// <summary>
    /// Represents one of the standard connect point tags.
    /// </summary>
    /// <remarks>
    /// The LeftMiddleOfTopLine class holds a single public static member, StandardTag, 
    /// which represents the standard implementation of the ITextConnectPointTag interface.
    /// </remarks>
    [Serializable]
    [TypeConverter(typeof(StandardTextConnectPointTagConverter<LeftMiddleOfTopLine>))]
    public sealed class LeftMiddleOfTopLine : TextConnextPointTagBase, ITextSideConnectPointTag
    {
        private LeftMiddleOfTopLine() { }

        /// <summary>
        /// Returns standard connect point SideLocation field.
        /// </summary>
        public TextSideConnectPointLocation SideLocation => TextSideConnectPointLocation.InterlineTop;

        /// <summary>
        /// Returns standard connect point Edge field.
        /// </summary>
        public TextConnectPointEdge Edge => TextConnectPointEdge.Left;

        /// <summary>
        /// Returns standard connect point OutwardNormalInFrame field.
        /// </summary>
        public Direction OutwardNormalInFrame => -Direction.DirX;

        /// <summary>
        /// Evalutats outer point for text connect point tag without outward normal identification.
        /// </summary>
        /// <param name="text">Instance of IText interface.</param>
        /// <param name="point">The output point. It's the middle point of the top text line, on the left edge of the text.</param>
        /// <returns>True - if the calculation of the point was successful otherwise - false</returns>
        public Boolean TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }

            // X stays at the text's left edge; only Y depends on the line found.
            double x = text.Origin.X;
            double y = 0.0;

            // The first line with a non-empty run decides the result, so in practice this is the
            // top line that has content.
            foreach (var paragraph in text.Paragraphs)
            {
                foreach (var line in paragraph.Lines)
                {
                    y = text.Origin.Y + paragraph.Origin.Y + line.Origin.Y;

                    var run = TextHelper.TryGetFirstNotEmptyRunInLine(text, line);

                    if (run != null)
                    {
                        var runPosition = run.VerticalOffsetInMeters;

                        if (run is IReferenceTextRun)
                        {
                            // For reference runs the middle is half the run height above the line
                            // origin, plus the run's vertical offset.
                            y = y + run.Height / 2 + runPosition;
                            point = new Point3D(x, y, 0);
                            return true;
                        }
                        else
                        {
                            IFontAndStyle font = run.Properties.Font;
                            // For regular runs the middle is the line descent plus half the scaled
                            // ascent, plus the vertical offset. Example: descent 0.5, ascent 0.8
                            // and size 2 give 0.5 + 0.8 = 1.3 above the line origin.
                            y += line.Descent + font.Ascent * run.Properties.FontSize / 2 + runPosition;
                            point = new Point3D(x, y, 0);
                            return true;
                        }
                    }

                    // A single empty line still gets a point halfway up its height. Empty lines in
                    // multi-line text are skipped.
                    if (text.Paragraphs.Count == 1 && paragraph.Lines.Count == 1)
                    {
                        y += line.Height / 2;
                        point = new Point3D(x, y, 0);
                        return true;
                    }
                }
            }

            // With no usable line, Y is that of the last line visited, or 0 when the text has no
            // lines.
            point = new Point3D(x, y, 0);
            return true;
        }

        /// <summary>
        /// Evaluats inner point for text connect point tag without outward normal identification. 
        /// </summary>
        /// <param name="text">Instance of IText interface.</param>
        /// <param name="point">The output point. It's the left middle point of the text line or the text (if the text consists a single line), on the left-most text position.</param>
        /// <returns>True - if the calculation of the point was successful otherwise - false</returns>
        public Boolean TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }

            double x = text.Origin.X;
            double y = 0.0;

            foreach (var paragraph in text.Paragraphs)
            {
                foreach (var line in paragraph.Lines)
                {
                    // Unlike the outer point, X follows the line's own origin, so the point sits
                    // at the line's start.
                    x = text.Origin.X + paragraph.Origin.X + line.Origin.X;
                    y = text.Origin.Y + paragraph.Origin.Y + line.Origin.Y;

                    var run = TextHelper.TryGetFirstNotEmptyRunInLine(text, line);

                    if (run != null)
                    {
                        Point3D retPoint;
                        Point3D normal;
                        var runPosition = run.VerticalOffsetInMeters;

                        if (run is IReferenceTextRun)
                        {
                            y = y + run.Height / 2 + runPosition;
                            point = new Point3D(x, y, 0);

                            // The projection's return value is not checked; retPoint is used
                            // whatever the result.
                            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, point, out retPoint, out normal);
                            point = retPoint;

                            return true;
                        }
                        else
                        {
                            IFontAndStyle font = run.Properties.Font;
                            y += line.Descent + font.Ascent * run.Properties.FontSize / 2 + runPosition;
                            point = new Point3D(x, y, 0);

                            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, point, out retPoint, out normal);
                            point = retPoint;

                            return true;
                        }
                    }

                    if (text.Paragraphs.Count == 1 && paragraph.Lines.Count == 1)
                    {
                        y += line.Height / 2;
                        point = new Point3D(x, y, 0);

                        TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, point, out Point3D retPoint, out Point3D normal);
                        point = retPoint;

                        return true;
                    }
                }
            }

            // The fallback uses the last line visited, or the text origin X with Y 0 when there
            // are no lines.
            point = new Point3D(x, y, 0);
            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, point, out Point3D retPoint2, out Point3D normal2);
            point = retPoint2;

            return true;
        }

        /// <summary>
        /// Standard connect point instance.
        /// </summary>
        public static readonly LeftMiddleOfTopLine StandardTag = new LeftMiddleOfTopLine();
    }

    #endregion

    #region RightMiddleOfTopLine

    /// <summary>
    /// Represents one of the standard connect point tags.
    /// </summary>
    /// <remarks>
    /// The RightMiddleOfTopLine class holds a single public static member, StandardTag, 
    /// which represents the standard implementation of the ITextConnectPointTag interface.
    /// </remarks>
    [Serializable]
    [TypeConverter(typeof(StandardTextConnectPointTagConverter<RightMiddleOfTopLine>))]
    public sealed class RightMiddleOfTopLine : TextConnextPointTagBase, ITextSideConnectPointTag
    {
        private RightMiddleOfTopLine() { }

        /// <summary>
        /// Returns standard connect point SideLocation field.
        /// </summary>
        public TextSideConnectPointLocation SideLocation => TextSideConnectPointLocation.InterlineTop;

        /// <summary>
        /// Returns standard connect point Edge field.
        /// </summary>
        public TextConnectPointEdge Edge => TextConnectPointEdge.Right;

        /// <summary>
        /// Returns standard connect point OutwardNormalInFrame field.
        /// </summary>
        public Direction OutwardNormalInFrame => Direction.DirX;

        /// <summary>
        /// Evalutats outer point for text connect point tag without outward normal identification.
        /// </summary>
        /// <param name="text">Instance of IText interface.</param>
        /// <param name="point">The output point. It's the middle point of the top text line, on the right edge of the text.</param>
        /// <returns>True - if the calculation of the point was successful otherwise - false</returns>
        public Boolean TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }

            // Only the Y of the left-side point is used, so both sides share the same height; X is
            // the text's right edge.
            LeftMiddleOfTopLine.StandardTag.TryEvaluateOuterPoint(text, out Point3D p);
            point = new Point3D(text.Origin.X + text.Width, p.Y, 0);
            return true;
        }

        /// <summary>
        /// Evalutats inner point for text connect point tag without outward normal identification. 
        /// </summary>
        /// <param name="text">Instance of IText interface.</param>
        /// <param name="point">The output point. It's the right middle point of the text line or the text (if the text consists a single line), on the right-most text position.</param>
        /// <returns>True - if the calculation of the point was successful otherwise - false</returns>
        public Boolean TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }

            double x = text.Origin.X;
            double y = 0.0;

            foreach (var paragraph in text.Paragraphs)
            {
                foreach (var line in paragraph.Lines)
                {
                    // X is the right end of the line being examined.
                    x = text.Origin.X + paragraph.Origin.X + line.Origin.X + line.Width;
                    y = text.Origin.Y + paragraph.Origin.Y + line.Origin.Y;

                    var run = TextHelper.TryGetFirstNotEmptyRunInLine(text, line);

                    if (run != null)
                    {
                        Point3D retPoint;
                        Point3D normal;
                        var runPosition = run.VerticalOffsetInMeters;

                        if (run is IReferenceTextRun)
                        {
                            y = y + run.Height / 2 + runPosition;
                            point = new Point3D(x, y, 0);

                            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, point, out retPoint, out normal);
                            point = normal;

                            return true;
                        }
                        else
                        {
                            IFontAndStyle font = run.Properties.Font;
                            y += line.Descent + font.Ascent * run.Properties.FontSize / 2 + runPosition;
                            point = new Point3D(x, y, 0);

                            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, point, out retPoint, out normal);
                            point = normal;

                            return true;
                        }
                    }

                    if (text.Paragraphs.Count == 1 && paragraph.Lines.Count == 1)
                    {
                        y += line.Height / 2;
                        point = new Point3D(x, y, 0);

                        TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, point, out Point3D retPoint, out Point3D normal);
                        point = normal;

                        return true;
                    }
                }
            }

            point = new Point3D(x, y, 0);
            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, point, out Point3D retPoint2, out Point3D normal2);
            point = normal2;
            return true;
        }

        /// <summary>
        /// Standard connect point instance.
        /// </summary>
        public static readonly RightMiddleOfTopLine StandardTag = new RightMiddleOfTopLine();
    }

    #endregion

    #region LeftBelowTopLine

    /// <summary>
    /// Represents one of the standard connect point tags.
    /// </summary>
    /// <remarks>
    /// The LeftBelowTopLine class holds a single public static member, StandardTag, 
    /// which represents the standard implementation of the ITextConnectPointTag interface.
    /// </remarks>
    [Serializable]
    [TypeConverter(typeof(StandardTextConnectPointTagConverter<LeftBelowTopLine>))]
    public sealed class LeftBelowTopLine : TextConnextPointTagBase, ITextSideConnectPointTag
    {
        private LeftBelowTopLine() { }

        /// <summary>
        /// Returns standard connect point SideLocation field.
        /// </summary>
        public TextSideConnectPointLocation SideLocation => TextSideConnectPointLocation.HorizontalTextBase;

        /// <summary>
        /// Returns standard connect point Edge field.
        /// </summary>
        public TextConnectPointEdge Edge => TextConnectPointEdge.Left;

        /// <summary>
        /// Returns standard connect point OutwardNormalInFrame field.
        /// </summary>
        public Direction OutwardNormalInFrame => -Direction.DirX;

        /// <summary>
        /// Evalutats outer point for text connect point tag without outward normal identification.
        /// </summary>
        /// <param name="text">Instance of IText interface.</param>
        /// <param name="point">The output point. It's the point on the base of the top text line, on the left edge of the text.</param>
        /// <returns>True - if the calculation of the point was successful otherwise - false</returns>
        public Boolean TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }

            // At least one paragraph with at least one line is required; otherwise the indexers
            // throw.
            var paragraphs = text.Paragraphs;
            var line = paragraphs[0].Lines[0];
            double x = text.Origin.X;
            // Y is the baseline origin of the first line, with no vertical centring.
            double y = text.Origin.Y + paragraphs[0].Origin.Y + line.Origin.Y;

            point = new Point3D(x, y, 0);
            return true;
        }

        /// <summary>
        /// Evalutats inner point for text connect point tag without outward normal identification.
        /// </summary>
        /// <param name="text">Instance of IText interface.</param>
        /// <param name="point">The output point. It's the point on the base of the top text line, on the left-most position of the first two lines.</param>
        /// <returns>True - if the calculation of the point was successful otherwise - false</returns>
        public Boolean TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }

            var paragraphs = text.Paragraphs;
            var lines = paragraphs[0].Lines;
            var firstLine = lines[0];
            double x = text.Origin.X + paragraphs[0].Origin.X + firstLine.Origin.X;

            // X is the leftmost start of the first two lines of the first paragraph, so an
            // indented first line does not pull the point inward.
            if (lines.Count > 1)
            {
                if (x > text.Origin.X + paragraphs[0].Origin.X + lines[1].Origin.X)
                {
                    x = text.Origin.X + paragraphs[0].Origin.X + lines[1].Origin.X;
                }
            }

            double y = text.Origin.Y + paragraphs[0].Origin.Y + firstLine.Origin.Y;
            var temPoint = new Point3D(x, y, 0);

            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, temPoint, out Point3D pt, out Point3D normal);

            point = pt;
            return true;
        }

        /// <summary>
        /// Standard connect point instance.
        /// </summary>
        public static readonly LeftBelowTopLine StandardTag = new LeftBelowTopLine();
    }

    #endregion

    #region RightBelowTopLine

    /// <summary>
    /// Represents one of the standard connect point tags.
    /// </summary>
    /// <remarks>
    /// The RightBelowTopLine class holds a single public static member, StandardTag, 
    /// which represents the standard implementation of the ITextConnectPointTag interface.
    /// </remarks>
    [Serializable]
    [TypeConverter(typeof(StandardTextConnectPointTagConverter<RightBelowTopLine>))]
    public sealed class RightBelowTopLine : TextConnextPointTagBase, ITextSideConnectPointTag
    {
        private RightBelowTopLine() { }

        /// <summary>
        /// Returns standard connect point SideLocation field.
        /// </summary>
        public TextSideConnectPointLocation SideLocation => TextSideConnectPointLocation.HorizontalTextBase;

        /// <summary>
        /// Returns standard connect point Edge field.
        /// </summary>
        public TextConnectPointEdge Edge => TextConnectPointEdge.Right;

        /// <summary>
        /// Returns standard connect point OutwardNormalInFrame field.
        /// </summary>
        public Direction OutwardNormalInFrame => Direction.DirX;

        /// <summary>
        /// Evaluates outer point for text connect point tag without outward normal identification.
        /// </summary>
        /// <param name="text">Instance of IText interface.</param>
        /// <param name="point">The output point. It's the point on the base of the top text line, on the right edge of the text.</param>
        /// <returns>True - if the calculation of the point was successful otherwise - false</returns>
        public Boolean TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }

            // The same precondition applies as on the left side: the first paragraph must have a
            // line.
            var paragraphs = text.Paragraphs;
            var line = paragraphs[0].Lines[0];
            double x = text.Origin.X + text.Width;
            double y = text.Origin.Y + paragraphs[0].Origin.Y + line.Origin.Y;

            point = new Point3D(x, y, 0);
            return true;
        }

        /// <summary>
        /// Evalutats inner point for text connect point tag without outward normal identification. 
        /// </summary>
        /// <param name="text">Instance of IText interface.</param>
        /// <param name="point">The output point. It's the point on the base of the top text line, on the right-most position of the first two lines.</param>
        /// <returns>True - if the calculation of the point was successful otherwise - false</returns>
        public Boolean TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }

            var paragraphs = text.Paragraphs;
            var lines = paragraphs[0].Lines;
            var firstLine = lines[0];
            double x = text.Origin.X + paragraphs[0].Origin.X + firstLine.Origin.X + firstLine.Width;
            // X is the rightmost end of the first two lines of the first paragraph.
            if (lines.Count > 1)
            {
                if (x < text.Origin.X + paragraphs[0].Origin.X + lines[1].Origin.X + lines[1].Width)
                {
                    x = text.Origin.X + paragraphs[0].Origin.X + lines[1].Origin.X + lines[1].Width;
                }
            }

            double y = text.Origin.Y + paragraphs[0].Origin.Y + firstLine.Origin.Y;
            var tempPoint = new Point3D(x, y, 0);

            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, tempPoint, out Point3D pt, out Point3D normal);

            point = normal;
            return true;
        }

        /// <summary>
        /// Standard connect point instance.
        /// </summary>
        public static readonly RightBelowTopLine StandardTag = new RightBelowTopLine();
    }

    #endregion
}
