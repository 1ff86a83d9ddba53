/*
 * Defines top-line and vertically centred connect-point tags for text, each a private-constructor
 * class with one shared StandardTag instance, returning points in the text's own frame with Z
 * always 0. The top-line tags read the first line of the first paragraph, with the inner point
 * using the wider of the first two lines. They pass that point through
 * TextConnectPointTagHelper.TryProjectInnerPointToFlagnote, keeping projectedPoint for the left
 * tag and omitXcomponentPoint for the right tag. The AllText tags centre on the text's Height. The
 * NominalText tags centre on the box returned by GetNominalTextBox and use the same point for
 * inner and outer. Each evaluator returns false only for null text.
 */
using System;
using System.Collections.Generic;

using OblaLio.Fonts;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Left-side connect point on the top line, reporting Top and Left, with the normal toward -X.
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(StandardTextConnectPointTagConverter<LeftUnderlineTopLine>))]
    public sealed class LeftUnderlineTopLine : TextConnextPointTagBase, ITextSideConnectPointTag
    {
        private LeftUnderlineTopLine()
        {
        }

        public TextSideConnectPointLocation SideLocation
        {
            get
            {
                return TextSideConnectPointLocation.Top;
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
        /// Outer point at the text box's left edge, at the origin height of the first paragraph's
        /// first line.
        /// </summary>
        public bool TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
            IList<ITextParagraph> paragraphs = text.Paragraphs;
            // Requires at least one paragraph, and at least one line in that paragraph, or the
            // index 0 lookups fail.
            IParagraphLine line = paragraphs[0].Lines[0];

            double x = text.Origin.X;
            double y = text.Origin.Y + paragraphs[0].Origin.Y + line.Origin.Y;

            point = new Point3D(x, y, 0.0);
            return true;
        }

        /// <summary>
        /// Inner point at the right end of the first line, extended to the second line's right end
        /// when that one reaches further, then projected through the flagnote helper.
        /// </summary>
        public bool TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
            IList<ITextParagraph> paragraphs = text.Paragraphs;
            IList<IParagraphLine> lines = paragraphs[0].Lines;
            IParagraphLine line = lines[0];
            double x = text.Origin.X + paragraphs[0].Origin.X + line.Origin.X + line.Width;
            // Takes the larger right end of the first two lines; for example first line origin 0
            // and width 5, second line origin 0 and width 7, gives x = 7. Lines after the second
            // are not considered.
            if (lines.Count > 1)
            {
                if (x < text.Origin.X + paragraphs[0].Origin.X + lines[1].Origin.X + lines[1].Width)
                {
                    x = text.Origin.X + paragraphs[0].Origin.X + lines[1].Origin.X + lines[1].Width;
                }
            }
            double y = text.Origin.Y + paragraphs[0].Origin.Y + line.Origin.Y;

            var unprojectedPoint = new Point3D(x, y, 0.0);

            Point3D projectedPoint, omitXcomponentPoint;
            // Left-side tag, so projectedPoint is returned and omitXcomponentPoint is dropped.
            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, unprojectedPoint, out projectedPoint, out omitXcomponentPoint);
            // ReSharper restore InconsistentNaming

            point = projectedPoint;
            return true;
        }

        public static readonly LeftUnderlineTopLine StandardTag = new LeftUnderlineTopLine();
    }

    /// <summary>
    /// Right-side counterpart of LeftUnderlineTopLine: Top and Right, with the normal along +X.
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(StandardTextConnectPointTagConverter<RightUnderlineTopLine>))]
    public sealed class RightUnderlineTopLine : TextConnextPointTagBase, ITextSideConnectPointTag
    {
        private RightUnderlineTopLine()
        {
        }

        public TextSideConnectPointLocation SideLocation
        {
            get
            {
                return TextSideConnectPointLocation.Top;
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
        /// Outer point at the text box's right edge, Origin.X + Width, at the first line's origin
        /// height.
        /// </summary>
        public bool TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
            IList<ITextParagraph> paragraphs = text.Paragraphs;
            IParagraphLine line = paragraphs[0].Lines[0];
            double x = text.Origin.X + text.Width;
            double y = text.Origin.Y + paragraphs[0].Origin.Y + line.Origin.Y;

            point = new Point3D(x, y, 0.0);
            return true;
        }

        /// <summary>
        /// Inner point at the start of the first line, moved left to the second line's start when
        /// that one begins further left, then projected.
        /// </summary>
        public bool TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
            IList<ITextParagraph> paragraphs = text.Paragraphs;
            IList<IParagraphLine> lines = paragraphs[0].Lines;
            IParagraphLine line = lines[0];
            double x = text.Origin.X + paragraphs[0].Origin.X + line.Origin.X;
            // Keeps the smaller start X of the first two lines; for example starts at 3 and 1 give
            // x = 1.
            if (lines.Count > 1)
            {
                if (x > text.Origin.X + paragraphs[0].Origin.X + lines[1].Origin.X)
                {
                    x = text.Origin.X + paragraphs[0].Origin.X + lines[1].Origin.X;
                }
            }
            double y = text.Origin.Y + paragraphs[0].Origin.Y + line.Origin.Y;

            var unprojectedPoint = new Point3D(x, y, 0.0);

            Point3D projectedPoint, omitXcomponentPoint;
            // Right-side tag, so omitXcomponentPoint is returned.
            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, unprojectedPoint, out projectedPoint, out omitXcomponentPoint);
            // ReSharper restore InconsistentNaming

            point = omitXcomponentPoint;
            return true;
        }

        public static readonly RightUnderlineTopLine StandardTag = new RightUnderlineTopLine();
    }

    /// <summary>
    /// left-middle(for all text) of text
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(StandardTextConnectPointTagConverter<LeftMiddleOfAllText>))]
    public sealed class LeftMiddleOfAllText : TextConnextPointTagBase, ITextSideConnectPointTag
    {
        private LeftMiddleOfAllText()
        {
        }

        public TextSideConnectPointLocation SideLocation
        {
            get
            {
                return TextSideConnectPointLocation.Center;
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
        /// Left edge at half the text's Height above Origin.Y; for example Origin.Y 10 and Height 4
        /// give y = 12.
        /// </summary>
        public bool TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
            double x = text.Origin.X;
            double y = text.Origin.Y + text.Height / 2.0;

            point = new Point3D(x, y, 0.0);
            return true;
        }

        /// <summary>
        /// Inner and outer points coincide for this tag.
        /// </summary>
        public bool TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            return TryEvaluateOuterPoint(text, out point);
        }

        public static readonly LeftMiddleOfAllText StandardTag = new LeftMiddleOfAllText();
    }

    /// <summary>
    /// left-middle(for nominal text) of text
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(StandardTextConnectPointTagConverter<LeftMiddleOfNominalText>))]
    public sealed class LeftMiddleOfNominalText : TextConnextPointTagBase, ITextSideConnectPointTag
    {
        private LeftMiddleOfNominalText()
        {
        }

        public TextSideConnectPointLocation SideLocation
        {
            get
            {
                return TextSideConnectPointLocation.Center;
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
        /// Outer and inner points coincide; the work is done in TryEvaluateInnerPoint.
        /// </summary>
        public bool TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            return TryEvaluateInnerPoint(text, out point);
        }

        public bool TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
            Point3D p1, p2, p3, p4;
            // Asks for the nominal text box with margin 0.0 and no transform, so the corners come
            // back in the text's own frame.
            text.GetNominalTextBox(0.0, Matrix.Identity, out p1, out p2, out p3, out p4);
            // Height is p1.Y - p3.Y and x is p3.X; for example p3 = (2, 1) and p1.Y = 5 give
            // height 4 and the point (2, 3).
            double height = p1.Y - p3.Y;

            double x = p3.X;
            // centered in height of nominal text.
            double y = p3.Y + height / 2.0;

            point = new Point3D(x, y, 0.0);
            return true;
        }

        public static readonly LeftMiddleOfNominalText StandardTag = new LeftMiddleOfNominalText();
    }

    /// <summary>
    /// right-middle(for all text) of text
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(StandardTextConnectPointTagConverter<RightMiddleOfAllText>))]
    public sealed class RightMiddleOfAllText : TextConnextPointTagBase, ITextSideConnectPointTag
    {
        private RightMiddleOfAllText()
        {
        }

        public TextSideConnectPointLocation SideLocation
        {
            get
            {
                return TextSideConnectPointLocation.Center;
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
        /// Right edge, Origin.X + Width, at half the text's Height; inner evaluation returns the
        /// same point.
        /// </summary>
        public bool TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
            double x = text.Origin.X + text.Width;
            double y = text.Origin.Y + text.Height / 2.0;

            point = new Point3D(x, y, 0.0);
            return true;
        }

        public bool TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            return TryEvaluateOuterPoint(text, out point);
        }

        public static readonly RightMiddleOfAllText StandardTag = new RightMiddleOfAllText();
    }

    /// <summary>
    /// right-middle(for nominal text) of text
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(StandardTextConnectPointTagConverter<RightMiddleOfNominalText>))]
    public sealed class RightMiddleOfNominalText : TextConnextPointTagBase, ITextSideConnectPointTag
    {
        private RightMiddleOfNominalText()
        {
        }

        public TextSideConnectPointLocation SideLocation
        {
            get
            {
                return TextSideConnectPointLocation.Center;
            }
        }

        /// <summary>
        /// Edge reports Right and the normal points to +X, since x is the right side of the
        /// nominal box. Both are read by callers as given here.
        /// </summary>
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
        /// Outer and inner points coincide; the nominal box computation lives in
        /// TryEvaluateInnerPoint.
        /// </summary>
        public bool TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            return TryEvaluateInnerPoint(text, out point);
        }

        public bool TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
            Point3D p1, p2, p3, p4;
            text.GetNominalTextBox(0.0, Matrix.Identity, out p1, out p2, out p3, out p4);
            // Width is p4.X - p3.X, so x = p3.X + width equals p4.X; for example p3 = (2, 1), p4.X
            // = 8 and p1.Y = 5 give the point (8, 3).
            double width = p4.X - p3.X;
            double height = p1.Y - p3.Y;

            double x = p3.X + width;
            // centered in height of nominal text.
            double y = p3.Y + height / 2.0;

            point = new Point3D(x, y, 0.0);
            return true;
        }

        /// <summary>
        /// Shared, stateless instance of the right-middle nominal-text tag.
        /// </summary>
        public static readonly RightMiddleOfNominalText StandardTag = new RightMiddleOfNominalText();
    }
}
