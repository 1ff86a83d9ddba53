using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Geometry;
using OblaLio.Collections;
using ComponentModel = System.ComponentModel;
using System.ComponentModel;

namespace OblaLio.Annotations
{
    [Serializable]
    [TypeConverter(typeof(StandardTextConnectPointTagConverter<LeftBelowTopBaseLine>))]
    public sealed class LeftBelowTopBaseLine : TextConnextPointTagBase, ITextSideConnectPointTag
    {
        /// <summary>
        /// The constructor is private, so StandardTag is the only instance apart from one made
        /// reflectively by the converter.
        /// </summary>
        private LeftBelowTopBaseLine() { }
        
        /// <summary>
        /// This is a static copy of the tag, to ease code readability. The reference
        /// is used instead of a copy because these tags are value semantics.
        /// </summary>
        public static readonly LeftBelowTopBaseLine StandardTag = new LeftBelowTopBaseLine();

        /// <summary>
        /// The standard tag is for the base line of the top line, to far left, picking the shortest gap from the base of the left of the 
        /// text to the end of the flagnote.
        /// </summary>
        public TextSideConnectPointLocation SideLocation
        {
            get { return TextSideConnectPointLocation.BaseLineOfTopLine; }
        }

        /// <summary>
        /// This tag is specifically in line with the left edge of the text.
        /// </summary>
        public TextConnectPointEdge Edge
        {
            get { return TextConnectPointEdge.Left; }
        }
		
        /// <summary>
        /// This tag's leader line should always exit to the left.
        /// </summary>
        public Direction OutwardNormalInFrame
        {
            get { return -Direction.DirX; }
        }

        /// <summary>
        /// Because of the tag's edge and line settings, this will be on the left edge of the base line of the first line
        /// of the first paragraph of the text.	
        /// </summary>
        public bool TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }

            
            // This assumes at least one paragraph with at least one line. An empty text throws on
            // indexing rather than returning false.
            var paragraphs = text.Paragraphs;
            
            // Get the base line location
            IParagraphLine firstLine = paragraphs[0].Lines[0];            
            double x = text.Origin.X;
            // The outer X is the text box's left edge with no paragraph or line offset. Y is the
            // sum of the text, paragraph and line origins plus the line's descent.
            double y = text.Origin.Y + paragraphs[0].Origin.Y + firstLine.Origin.Y + firstLine.Descent;

            point = new Point3D(x, y, 0);
            return true;
        }

        /// <summary>
        /// This will be underneath the start of the first line of the text, projected to the text's flagnote if one exists.
        /// If no flagnote exists, this will be the same as the outer point.
        /// </summary>
        public bool TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }

            var paragraphs = text.Paragraphs;
            var lines = paragraphs[0].Lines;
            
            // Compute initial x-coordinate.
            IParagraphLine line = lines[0];
            // Unlike the outer point, the inner X includes the paragraph and line offsets, so it
            // follows the actual start of the line.
            double x = text.Origin.X + paragraphs[0].Origin.X + line.Origin.X;

            // Special case: if this isn't the biggest line, shift the leader to the left so it lines up with the base line.
            if (lines.Count > 1)
            {
                // The leader takes the smaller of the first and second line start X. For example,
                // if the first line starts at 3 and the second at 1, x becomes 1. Lines after the
                // second are not considered.
                if (x > text.Origin.X + paragraphs[0].Origin.X + lines[1].Origin.X)
                {
                    x = text.Origin.X + paragraphs[0].Origin.X + lines[1].Origin.X;
                }
            }

            // Compute y-coordinate.
            double y = text.Origin.Y + paragraphs[0].Origin.Y + line.Origin.Y + line.Descent;

            // Try to project to the flagnote outline, if we can.
            Point3D beforeProjection = new Point3D(x, y, 0);
            Point3D leftPointOnFlagnote, rightPointOnFlagnote;
            // The result is ignored. On failure both outputs already equal beforeProjection, so
            // the point falls back to the unprojected base-line position.
            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, beforeProjection, out leftPointOnFlagnote, out rightPointOnFlagnote);
            // Only the left-hand crossing is used, because this tag exits to the left.
            point = leftPointOnFlagnote;
            return true;
        }
    }

    [Serializable]
    [TypeConverter(typeof(StandardTextConnectPointTagConverter<RightBelowTopBaseLine>))]
    public sealed class RightBelowTopBaseLine : TextConnextPointTagBase, ITextSideConnectPointTag
    {
        private RightBelowTopBaseLine() { }

        /// <summary>
        /// This is the static standard tag instance.
        /// </summary>
        public static readonly RightBelowTopBaseLine StandardTag = new RightBelowTopBaseLine();
        

        /// <summary>
        /// This connect point location is for the base line of the first line of text, to the far right.
        /// </summary>
        public TextSideConnectPointLocation SideLocation
        {
            get { return TextSideConnectPointLocation.BaseLineOfTopLine; }
        }


        /// <summary>
        /// This tag is on the right edge of the text, the greatest x-extent of the nominal text box.
        /// </summary>
        public TextConnectPointEdge Edge
        {
            get { return TextConnectPointEdge.Right; }
        }
		
        /// <summary>
        /// This tag's leader line should exit to the right.
        /// </summary>
        public Direction OutwardNormalInFrame
        {
            get { return Direction.DirX; }
        }

        /// <summary>
        /// This point will be on the right edge of the nominal text box, at the base line of the first line.
        /// </summary>
        public bool TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }

            
            var paragraphs = text.Paragraphs;
            
            // Get the base line location
            IParagraphLine firstLine = paragraphs[0].Lines[0];

            // This should be the far right of the text box.
            double x = text.Origin.X + text.Width;
            // The outer X is the far edge of the nominal box, independent of how long the first
            // line is.
            double y = text.Origin.Y + paragraphs[0].Origin.Y + firstLine.Origin.Y + firstLine.Descent;

            point = new Point3D(x, y, 0);
            return true;
        }

        /// <summary>
        /// This point will be at the end of the first line of text, projected to the flagnote if one exists.
        /// If one doesn't exist, this will be the same as the outer point.
        /// </summary>
        public bool TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }

            // Compute initial x-coordinate.
            var paragraphs = text.Paragraphs;
            var lines = paragraphs[0].Lines;
            IParagraphLine line = lines[0];
            double x = text.Origin.X + paragraphs[0].Origin.X + line.Origin.X + line.Width;

            // Special case: if this isn't the biggest line, shift the leader to the right so it lines up with the base line.
            if (lines.Count > 1)
            {
                // The leader takes the larger of the first and second line end X. For example, if
                // the first line ends at 40 and the second at 55, x becomes 55. Only the second
                // line is compared.
                if (x < text.Origin.X + paragraphs[0].Origin.X + lines[1].Origin.X + lines[1].Width)
                {
                    x = text.Origin.X + paragraphs[0].Origin.X + lines[1].Origin.X + lines[1].Width;
                }
            }

            // Compute y-coordinate.
            double y = text.Origin.Y + paragraphs[0].Origin.Y + line.Origin.Y + line.Descent;

            // Try to project to the flagnote outline, if we can.
            Point3D beforeProjection = new Point3D(x, y, 0);
            Point3D leftPointOnFlagnote, rightPointOnFlagnote;
            // Only the right-hand crossing is used, because this tag exits to the right.
            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, beforeProjection, out leftPointOnFlagnote, out rightPointOnFlagnote);
            point = rightPointOnFlagnote;
            return true;
        }
    }

    [Serializable]
    [TypeConverter(typeof(StandardTextConnectPointTagConverter<LeftBelowBottomBaseLine>))]
    public sealed class LeftBelowBottomBaseLine : TextConnextPointTagBase, ITextSideConnectPointTag
    {
        private LeftBelowBottomBaseLine() { }
        
        /// <summary>
        /// This is a static copy of the tag, to ease code readability. The reference
        /// is used instead of a copy because these tags are value semantics.
        /// </summary>
        public static readonly LeftBelowBottomBaseLine StandardTag = new LeftBelowBottomBaseLine();

        /// <summary>
        /// The standard tag is for the base line of the bottom line, to far left, picking the shortest gap from the base of the left of the 
        /// text to the end of the flagnote.
        /// </summary>
        public TextSideConnectPointLocation SideLocation
        {
            get { return TextSideConnectPointLocation.BaseLineOfBottomLine; }
        }

        /// <summary>
        /// This tag is specifically in line with the left edge of the text.
        /// </summary>
        public TextConnectPointEdge Edge
        {
            get { return TextConnectPointEdge.Left; }
        }
		
        /// <summary>
        /// This tag's leader line should always exit to the left.
        /// </summary>
        public Direction OutwardNormalInFrame
        {
            get { return -Direction.DirX; }
        }

        /// <summary>
        /// Because of the tag's edge and line settings, this will be on the left edge of the base line of the bottom line
        /// of the last paragraph of the text.	
        /// </summary>
        public bool TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }

            
            // This assumes a non-empty last paragraph. An empty paragraph list or line list
            // throws.
            var paragraphs = text.Paragraphs;
            
            // Get the base line location
            IList<IParagraphLine> lines = paragraphs[paragraphs.Count - 1].Lines;
            // The bottom tags use the last line of the last paragraph, so for a single line they
            // coincide with the top-line tags.
            IParagraphLine lastLine = lines[lines.Count - 1];            
            double x = text.Origin.X;
            double y = text.Origin.Y + paragraphs[paragraphs.Count - 1].Origin.Y + lastLine.Origin.Y + lastLine.Descent;

            point = new Point3D(x, y, 0);
            return true;
        }

        /// <summary>
        /// This will be bottom baseline of the last line of the text, to far left, projected onto the flagnote if one exists.
        /// If there's no flagnote, this will be the same as the outer point.
        /// </summary>
        public bool TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }
                        
            var paragraphs = text.Paragraphs;
            
            // Get the base line location
            IList<IParagraphLine> lines = paragraphs[paragraphs.Count - 1].Lines;
            IParagraphLine lastLine = lines[lines.Count - 1];            
            // No neighbouring-line adjustment is made here. The X comes from the last line alone.
            double x = text.Origin.X + paragraphs[paragraphs.Count - 1].Origin.X + lastLine.Origin.X;
            double y = text.Origin.Y + paragraphs[paragraphs.Count - 1].Origin.Y + lastLine.Origin.Y + lastLine.Descent;

            // Try to project to the flagnote outline, if we can.
            Point3D beforeProjection = new Point3D(x, y, 0);
            Point3D leftPointOnFlagnote, rightPointOnFlagnote;
            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, beforeProjection, out leftPointOnFlagnote, out rightPointOnFlagnote);
            point = leftPointOnFlagnote;
            return true;
        }
    }

    [Serializable]
    [TypeConverter(typeof(StandardTextConnectPointTagConverter<RightBelowBottomBaseLine>))]
    public sealed class RightBelowBottomBaseLine : TextConnextPointTagBase, ITextSideConnectPointTag
    {
        private RightBelowBottomBaseLine() { }

        /// <summary>
        /// This is the static standard tag instance.
        /// </summary>
        public static readonly RightBelowBottomBaseLine StandardTag = new RightBelowBottomBaseLine();
        

        /// <summary>
        /// This connect point location is for the base line of the last line of text, to the far right.
        /// </summary>
        public TextSideConnectPointLocation SideLocation
        {
            get { return TextSideConnectPointLocation.BaseLineOfBottomLine; }
        }


        /// <summary>
        /// This tag is on the right edge of the text, the greatest x-extent of the nominal text box.
        /// </summary>
        public TextConnectPointEdge Edge
        {
            get { return TextConnectPointEdge.Right; }
        }
		
        /// <summary>
        /// This tag's leader line should exit to the right.
        /// </summary>
        public Direction OutwardNormalInFrame
        {
            get { return Direction.DirX; }
        }

        /// <summary>
        /// This point will be on the right edge of the nominal text box, at the bottom descent of the last line of text.
        /// </summary>
        public bool TryEvaluateOuterPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }

            
            var paragraphs = text.Paragraphs;
            
            // Get the base line location
            IList<IParagraphLine> lines = paragraphs[paragraphs.Count - 1].Lines;
            IParagraphLine lastLine = lines[lines.Count - 1];   

            // This should be the far right of the text box.
            double x = text.Origin.X + text.Width;
            double y = text.Origin.Y + paragraphs[paragraphs.Count - 1].Origin.Y + lastLine.Origin.Y + lastLine.Descent;

            point = new Point3D(x, y, 0);
            return true;
        }

        /// <summary>
        /// This point will be at the end of the last line of text, projected to the flagnote if one exists.
        /// If one doesn't exist, this will be the same as the outer point.
        /// </summary>
        public bool TryEvaluateInnerPoint(IText text, out Point3D point)
        {
            if (text == null)
            {
                point = Point3D.Origin;
                return false;
            }

            // Compute initial x-coordinate.
            var paragraphs = text.Paragraphs;
            IList<IParagraphLine> lines = paragraphs[paragraphs.Count - 1].Lines;
            IParagraphLine lastLine = lines[lines.Count - 1];
            // The last line's end X is used as is, with no comparison against other lines.
            double x = text.Origin.X + paragraphs[paragraphs.Count - 1].Origin.X + lastLine.Origin.X + lastLine.Width;
            double y = text.Origin.Y + paragraphs[paragraphs.Count - 1].Origin.Y + lastLine.Origin.Y + lastLine.Descent;

            // Try to project to the flagnote outline, if we can.
            Point3D beforeProjection = new Point3D(x, y, 0);
            Point3D leftPointOnFlagnote, rightPointOnFlagnote;
            TextConnectPointTagHelper.TryProjectInnerPointToFlagnote(text, beforeProjection, out leftPointOnFlagnote, out rightPointOnFlagnote);
            point = rightPointOnFlagnote;
            return true;
        }
    }

    internal class StandardTextConnectPointTagConverter<T> : ComponentModel.StringConverter where T : TextConnextPointTagBase, ITextConnectPointTag
    {
        /// <summary>
        /// We only support sources from strings.
        /// </summary>
        public override bool CanConvertFrom(ComponentModel.ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            // Non-string sources are left to StringConverter's rules.
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Converts from the tag name to the standard tag instance.
        /// </summary>
        public override object ConvertFrom(ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            try
            {
                string str = value as string;
                if (str != null)
                {
                    // The string's content is never examined. Any string converts to the standard
                    // instance of T, because the type comes from the TypeConverter attribute.
                    ITextConnectPointTag standardTag = TextConnectPointTagHelper.GetTag(typeof(T));
					if (standardTag != null)
						return standardTag;

                    // This is reached only when T is not among AllTags. It makes a fresh instance
                    // through the non-public parameterless constructor.
                    return Activator.CreateInstance( typeof(T), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public, null, EmptyArray<object>.Default, null );
                }

                return base.ConvertFrom(context, culture, value);
            }
            catch (Exception ex)
            {
                // The failure is logged before it propagates. The bare throw keeps the original
                // stack trace.
                StringHelper.LogSevereConversionError(value, typeof(T), culture, ex);
                throw;
            }
        }

        /// <summary>
        /// Converting to an empty string.
        /// </summary>
        public override object ConvertTo(ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {                
                // Every tag writes out as an empty string. Reading back relies on the converter's
                // type, not on the text.
                return string.Empty;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Helper class for text connect point tags.
    /// </summary>
    public class TextConnectPointTagHelper
    {
        /// <summary>
        /// This dictionary is filled once in the static constructor and only read afterwards.
        /// </summary>
        private static readonly Dictionary<Type, ITextConnectPointTag> standardTagDictionary;

        static TextConnectPointTagHelper()
        {
            standardTagDictionary = new Dictionary<Type, ITextConnectPointTag>();
            // The map is keyed by runtime type. If two entries share a type, the later one wins.
            foreach (ITextConnectPointTag tag in AllTags)
            {
                standardTagDictionary[tag.GetType()] = tag;
            }
        }

        public static ITextConnectPointTag GetTag(Type type)
        {
            ITextConnectPointTag output;
            if (standardTagDictionary.TryGetValue(type, out output))
            {
                return output;
            }
            return null;
        }

        /// <summary>
        /// This will return an enumeration of all the standard tags, including deprecated tags.
        /// </summary>
        public static IEnumerable<ITextConnectPointTag> AllTags
        {
            get
            {
                // The deprecated tags are appended so that saved data using them still resolves
                // through GetTag.
                foreach( ITextConnectPointTag tag in StandardTags)
                {
                    yield return tag;
                }

                yield return LeftMiddleOfNominalText.StandardTag;

                yield return RightMiddleOfNominalText.StandardTag;                
            }
        }

        /// <summary>
        /// This will return an enumeration of all the standard tags.
        /// </summary>
        public static IEnumerable<ITextConnectPointTag> StandardTags
        {
            get
            {
                yield return TopConnectPointTag.StandardTag;

                yield return BottomConnectPointTag.StandardTag;

                yield return CenterConnectPointTag.StandardTag;

                yield return LeftMiddleOfTopLine.StandardTag;

                yield return RightMiddleOfTopLine.StandardTag;

                yield return LeftBelowTopLine.StandardTag;

                yield return RightBelowTopLine.StandardTag;

                yield return LeftUnderlineTopLine.StandardTag;

                yield return RightUnderlineTopLine.StandardTag;

                yield return LeftMiddleOfAllText.StandardTag;

                yield return RightMiddleOfAllText.StandardTag;

                yield return LeftMiddleOfBottomLine.StandardTag;

                yield return RightMiddleOfBottomLine.StandardTag;

                yield return LeftBelowBottomLine.StandardTag;

                yield return RightBelowBottomLine.StandardTag;

                yield return LeftUnderlineBottomLine.StandardTag;

                yield return RightUnderlineBottomLine.StandardTag;
                
                yield return LeftBelowTopBaseLine.StandardTag;

                yield return RightBelowTopBaseLine.StandardTag;

                yield return LeftBelowBottomBaseLine.StandardTag;

                yield return RightBelowBottomBaseLine.StandardTag;
            }
        }
        
        /// <summary>
        /// This will return an enumeration of standard tags that make sense for a one-line text.
        /// </summary>
        public static IEnumerable<ITextConnectPointTag> OneLineStandardTags
        {
            get
            {
                yield return TopConnectPointTag.StandardTag;

                yield return BottomConnectPointTag.StandardTag;

                yield return CenterConnectPointTag.StandardTag;

                yield return LeftMiddleOfTopLine.StandardTag;

                yield return RightMiddleOfTopLine.StandardTag;

                yield return LeftBelowTopLine.StandardTag;

                yield return RightBelowTopLine.StandardTag;

                yield return LeftUnderlineTopLine.StandardTag;

                yield return RightUnderlineTopLine.StandardTag;

                // The bottom base-line tags are listed here too, because with one line they fall
                // on the same line as the top ones.
                yield return LeftBelowTopBaseLine.StandardTag;

                yield return RightBelowTopBaseLine.StandardTag;

                yield return LeftBelowBottomBaseLine.StandardTag;

                yield return RightBelowBottomBaseLine.StandardTag;
            }
        }

        /// <summary>
        /// Creates a style tag for a connect tag representing the center of text, using the standard text.
        /// </summary>
        public static ITextConnectPointTag CreateCenterConnectTag()
        {
            return CenterConnectPointTag.StandardTag;
        }

        /// <summary>
        /// Creates a style tag for a connect tag representing the vertical center of text, using the standard text.
        /// </summary>
        public static ITextConnectPointTag CreateVerticalConnectTag(TextConnectPointEdge edge)
        {
            switch (edge)
            {
                case TextConnectPointEdge.Top:
                    return TopConnectPointTag.StandardTag;
                case TextConnectPointEdge.Bottom:
                    return BottomConnectPointTag.StandardTag;
                default:
                    // Any edge other than Top gives the bottom tag.
                    return BottomConnectPointTag.StandardTag;
            }
        }

        /// <summary>
        /// Creates a side connect tag at the middle of all the text of that side.
        /// </summary>
        public static ITextConnectPointTag CreateSideConnectTag(TextConnectPointEdge edge)
        {
            return CreateSideConnectTag(edge, TextSideConnectPointLocation.MiddleOfAllText);
        }

        /// <summary>
        /// Creates a style tag for a connect tag representing the side of text, using the standard text.
        /// </summary>
        public static ITextConnectPointTag CreateSideConnectTag(TextConnectPointEdge edge, TextSideConnectPointLocation side)
        {
            switch (edge)
            {
                case TextConnectPointEdge.Left:
                    switch (side)
                    {
                        case TextSideConnectPointLocation.MiddleOfTopLine:
                            return LeftMiddleOfTopLine.StandardTag;
                        case TextSideConnectPointLocation.BelowTopLine:
                            return LeftBelowTopLine.StandardTag;
                        case TextSideConnectPointLocation.UnderlineOfTopLine:
                            return LeftUnderlineTopLine.StandardTag;
                        case TextSideConnectPointLocation.MiddleOfTotalNominalText:
                            return LeftMiddleOfAllText.StandardTag;
                        case TextSideConnectPointLocation.MiddleOfBottomLine:
                            return LeftMiddleOfBottomLine.StandardTag;
                        case TextSideConnectPointLocation.BelowBottomLine:
                            return LeftBelowBottomLine.StandardTag;
                        case TextSideConnectPointLocation.UnderlineOfBottomLine:
                            return LeftUnderlineBottomLine.StandardTag;
                        case TextSideConnectPointLocation.BaseLineOfTopLine:
                            return LeftBelowTopBaseLine.StandardTag;
                        case TextSideConnectPointLocation.BaseLineOfBottomLine:
                            return LeftBelowBottomBaseLine.StandardTag;
                        default:
                            // An unknown side falls back to MiddleOfTopLine. The recursion ends
                            // because that case is handled directly.
                            return CreateSideConnectTag(edge, TextSideConnectPointLocation.MiddleOfTopLine);

                    }
                case TextConnectPointEdge.Right:
                    switch (side)
                    {
                        case TextSideConnectPointLocation.MiddleOfTopLine:
                            return RightMiddleOfTopLine.StandardTag;
                        case TextSideConnectPointLocation.BelowTopLine:
                            return RightBelowTopLine.StandardTag;
                        case TextSideConnectPointLocation.UnderlineOfTopLine:
                            return RightUnderlineTopLine.StandardTag;
                        case TextSideConnectPointLocation.MiddleOfTotalNominalText:
                            return RightMiddleOfAllText.StandardTag;
                        case TextSideConnectPointLocation.MiddleOfBottomLine:
                            return RightMiddleOfBottomLine.StandardTag;
                        case TextSideConnectPointLocation.BelowBottomLine:
                            return RightBelowBottomLine.StandardTag;
                        case TextSideConnectPointLocation.UnderlineOfBottomLine:
                            return RightUnderlineBottomLine.StandardTag;
                        case TextSideConnectPointLocation.BaseLineOfTopLine:
                            return RightBelowTopBaseLine.StandardTag;
                        case TextSideConnectPointLocation.BaseLineOfBottomLine:
                            return RightBelowBottomBaseLine.StandardTag;
                        default:
                            return CreateSideConnectTag(edge, TextSideConnectPointLocation.MiddleOfTopLine);
                    }
                default:
                    // Any other edge falls back to the right edge.
                    return CreateSideConnectTag(TextConnectPointEdge.Right, side);
            }
        }

        /// <summary>
        /// Projects a point on the text to the outline of the text's flagnote, if one exists.
        /// </summary>
        /// <param name="text">The text whose flagnote we are checking.</param>
        /// <param name="innerPoint">A point inside the nominal text box.</param>
        /// <param name="leftPointOnFlagnote">The left-most outline point of the flagnote along the same y-normal as the point.</param>
        /// <param name="rightPointOnFlagnote">The right-most outline point of the flagnote along the same y-normal as the point.</param>
        public static bool TryProjectInnerPointToFlagnote(IText text, Point3D innerPoint, out Point3D leftPointOnFlagnote, out Point3D rightPointOnFlagnote)
        {
            IFlagnote flagnote = text.Properties.Flagnote;
            // Without a flagnote, both outputs equal the input point. Callers that ignore the
            // result then get the unprojected point.
            if (flagnote == null)
            {
                rightPointOnFlagnote = leftPointOnFlagnote = innerPoint;
                return false;
            }

            Matrix modelToText = Matrix.CreateTranslation(text.Origin.X, text.Origin.Y, text.Origin.Z);
            // Flagnote polylines are in the text's local space, which is offset from model space
            // only by the text origin. The inverse translation moves the point into that space so
            // its Y can be compared with the polyline Ys.
            Point3D flagnoteToTextSpace = modelToText.Inverse * innerPoint;
            
            List<LineSegment> candidateEdges = new List<LineSegment>();
            foreach (Point3D[] polyline in flagnote.Polylines)
            {
                for (int i = 1; i < polyline.Length; i++)
                {
                    // An edge is kept when its two end Ys bracket the point's Y, testing both
                    // orderings so that edges running up or down both count. The test is
                    // inclusive, so an edge with an end exactly at that Y, or a horizontal edge
                    // lying on it, is also kept.
                    if (polyline[i - 1].Y <= flagnoteToTextSpace.Y && polyline[i].Y >= flagnoteToTextSpace.Y || polyline[i].Y <= flagnoteToTextSpace.Y && polyline[i - 1].Y >= flagnoteToTextSpace.Y)
                    {
                        // Kept edges are translated back to model space so they can be intersected
                        // with a leader segment built from model-space coordinates.
                        candidateEdges.Add(new LineSegment(modelToText * polyline[i - 1], modelToText * polyline[i]));
                    }
                }
            }
            // No edge spans the point's Y, so the point is returned unchanged.
            if (candidateEdges.Count == 0)
            {
                rightPointOnFlagnote = leftPointOnFlagnote = innerPoint;
                return false;
            }

            // The probe is horizontal at the point's Y and spans only the nominal text box from
            // Origin.X to Origin.X + Width, with Z forced to 0. Flagnote crossings outside that
            // span are rejected by the interval test below.
            LineSegment leaderAtFlagnoteElevation = new LineSegment(new Point3D(text.Origin.X, innerPoint.Y, 0), new Point3D(text.Origin.X + text.Width, innerPoint.Y, 0));
            List<Point3D> intersections = new List<Point3D>();
            foreach (LineSegment candidateEdge in candidateEdges)
            {
                foreach (ICurveCurveIntPoint intPoint in TrimHelper.IntersectCurves(leaderAtFlagnoteElevation, candidateEdge))
                {
                    // Both parameter checks are needed because an intersection can lie on the
                    // extension of either curve. Only points within both segments count.
                    if (leaderAtFlagnoteElevation.Interval.Contains(intPoint.First.Param) && candidateEdge.Interval.Contains(intPoint.Second.Param))
                    {
                        intersections.Add(intPoint.First.Point);
                    }
                }
            }

            // No crossing inside the text span leaves both outputs at the unprojected point and
            // reports failure.
            if (intersections.Count == 0)
            {
                rightPointOnFlagnote = leftPointOnFlagnote = innerPoint;
                return false;
            }
            // With one crossing, both outputs share that point and the projection still counts as
            // successful.
            if (intersections.Count == 1)
            {
                rightPointOnFlagnote = leftPointOnFlagnote = intersections[0];
                return true;
            }
            // This seeds left and right from the first two hits so that left.X <= right.X. The
            // loop can then use else-if, since one point can't be both a new minimum and a new
            // maximum. For hits at X = 5, 2, 9, left ends at 2 and right ends at 9.
            Point3D leftPtOnFlagnote = intersections[0].X <= intersections[1].X ? intersections[0] : intersections[1];
            Point3D rightPtOnFlagnote = intersections[0].X <= intersections[1].X ? intersections[1] : intersections[0];

            for (int i = 2; i < intersections.Count; i++)
            {
                if (intersections[i].X < leftPtOnFlagnote.X)
                {
                    leftPtOnFlagnote = intersections[i];
                }
                else if (intersections[i].X > rightPtOnFlagnote.X)
                {
                    rightPtOnFlagnote = intersections[i];
                }
            }

            leftPointOnFlagnote = leftPtOnFlagnote;
            rightPointOnFlagnote = rightPtOnFlagnote;
            return true;
        }

        /// <summary>
        /// Gets the leader connect polyline for a leader connected to a center connect point, projecting the leader to the
        /// shape of whatever's betwen, if it's a flagnote, or text.
        /// </summary>
        public static bool TryGetCenterConnectLeaderPolyline(ILeader leader, out Point3D[] outPolyline)
        {
            INote note = leader.Parent as INote;
            if (note != null)
            {
                foreach (IParentTerminalLeaderPoint endPoint in leader.WalkPoints<IParentTerminalLeaderPoint>())
                {
                    // Only the first terminal end point is examined. The loop exits after one
                    // iteration whether or not it matches.
                    if (!CenterConnectPointTag.StandardTag.Equals(endPoint.ConnectTag))
                        break;
					
					IFlagnote flagnote = note.NoteText.Properties.Flagnote;
                    if (flagnote != null)
                        outPolyline = ProjectLeaderToFlagnote(leader, note, flagnote);
                    else
                        outPolyline = ProjectLeaderToTextOutline(leader, note);
                    // An empty polyline means no crossing was found even after extending the
                    // leader.
                    return (outPolyline.Length) > 0;
                }
            }

            var callout = leader.Parent as IDatumCallout;
            if (callout != null)
            {
                foreach (var endPoint in leader.WalkPoints<IParentTerminalLeaderPoint>())
                {
                    var tag = endPoint.ConnectTag as IDatumCalloutConnectPointTag;
                    // We only want to hook the center connect tag, and only to the first circle, whose radius is predefined.
                    if (tag == null || tag.Index != 0 || tag.Position != AnchorPosition.Center || !callout.TryGetCircles(out var circles))
                        break;
                    outPolyline = ProjectLeaderToCircle(leader, circles[0]);
                    return (outPolyline.Length) > 0;
                }
            }

            // This is reached when the parent is neither a note nor a datum callout, or the first
            // end point is not a center connection.
            outPolyline = new Point3D[0];
            return false;
        }

        private static Point3D[] ProjectLeaderToFlagnote(ILeader leader, INote note, IFlagnote flagnote)
        {
            Point3D[] polyline = leader.GetPolyline();
            Plane noteXY = new Plane(note.Frame.Origin, note.Frame.DirX, note.Frame.DirY);
            // The polyline needs at least three points, since indices 1 and 2 are read. Index 1 is
            // the inner end and index 2 is the next vertex.
            Point3D inner = polyline[1];
            // The next vertex is flattened onto the note plane so that the search segment lies in
            // the plane of the flagnote curves.
            Point3D outer = noteXY.ProjectPoint(polyline[2]).Point;
            if (inner == outer)
            {
                // The leader is normal to the plane, so just extend it in the Frame's DirX
                double len = Math.Max(note.Width, note.Height);
                outer = inner + len * note.Frame.DirX;
            }

            // Note that the TrimmedCurves is in model space, not the Note's frame!
            ICollection<ITrimmedCurve> flagnotePolylines = flagnote.TrimmedCurves(note.NoteText, note.TransformToModel);

            // The first pass uses the segment as given. If it misses, the second pass stretches it
            // to len in the same direction from inner. After two misses an empty array is
            // returned.
            for (int pass = 0; pass < 2; ++pass)
            {
                LineSegment leaderSegment = new LineSegment(inner, outer);
                Point3D? pointOnFlagnote = null;
                foreach (ITrimmedCurve curve in flagnotePolylines)
                {
                    foreach (ICurveCurveIntPoint curveInt in TrimHelper.IntersectCurves(leaderSegment, curve))
                    {
                        pointOnFlagnote = curveInt.Point;
                        // The first crossing found is taken, in curve order, not necessarily the
                        // nearest to inner.
                        break;
                    }
                    if (pointOnFlagnote.HasValue)
                        break;
                }
                if (pointOnFlagnote.HasValue)
                {
                    Point3D[] outPolyline = new Point3D[polyline.Length];
                    // The first two points are both moved to the crossing. The remaining vertices
                    // are copied unchanged, so the length is preserved.
                    outPolyline[0] = pointOnFlagnote.Value;
                    outPolyline[1] = pointOnFlagnote.Value;
                    for (int i = 2; i < polyline.Length; i++)
                        outPolyline[i] = polyline[i];
                    return outPolyline;
                }

                // Extend the outer point for the next pass
                double len = Math.Max(note.Width, note.Height);
                // On the second pass this sets the segment length to len, which can also shorten
                // it if the projected segment was already longer.
                outer = inner + len * (outer - inner).Direction;
            }
            return new Point3D[0];
        }

        private static Point3D[] ProjectLeaderToCircle(ILeader leader, ICircle circle)
        {
            Point3D[] polyline = leader.GetPolyline();
            Plane circleXY = new Plane(circle.Origin, circle.DirX, circle.DirY);
            Point3D inner = polyline[1];
            Point3D outer = circleXY.ProjectPoint(polyline[2]).Point;
            if (inner == outer)
            {
                // The leader is normal to the plane, so just extend it in the circle's DirX
                double len = circle.Radius * 2;
                outer = inner + len * circle.DirX;
            }
            // The whole circle is used as the intersection target, so any crossing on its
            // circumference counts.
            ITrimmedCurve dimensionCurve = TrimmedCurve.Create(circle, Circle.CircleParameterization.Range);
            for (int pass = 0; pass < 2; ++pass)
            {
                LineSegment leaderSegment = new LineSegment(inner, outer);
                Point3D? pointOnFlagnote = null;
                foreach (ICurveCurveIntPoint curveInt in TrimHelper.IntersectCurves(leaderSegment, dimensionCurve))
                {
                    pointOnFlagnote = curveInt.Point;
                    break;
                }
                if (pointOnFlagnote.HasValue)
                {
                    Point3D[] outPolyline = new Point3D[polyline.Length];
                    outPolyline[0] = pointOnFlagnote.Value;
                    outPolyline[1] = pointOnFlagnote.Value;
                    for (int i = 2; i < polyline.Length; i++)
                        outPolyline[i] = polyline[i];
                    return outPolyline;
                }

                // Extend the outer point for the next pass
                double len = circle.Radius * 2;
                outer = inner + len * (outer - inner).Direction;
            }
            return new Point3D[0];
        }

        private static Point3D[] ProjectLeaderToTextOutline(ILeader leader, INote note)
        {
            Point3D[] polyline = leader.GetPolyline();
            Plane noteXY = new Plane(note.Frame.Origin, note.Frame.DirX, note.Frame.DirY);
            Point3D inner = polyline[1];
            Point3D outer = noteXY.ProjectPoint(polyline[2]).Point;
            if (inner == outer)
            {
                // The leader is normal to the plane, so just extend it in the Frame's DirX
                double len = Math.Max(note.Width, note.Height);
                outer = inner + len * note.Frame.DirX;
            }

            Point3D leftX, rightX, leftY, rightY;
            note.NoteText.GetStandardNominalTextBox(note.TransformToModel, out leftX, out rightX, out leftY, out rightY);
            // These four segments close the nominal box: two sides joined by the X-extent and
            // Y-extent chords.
            LineSegment[] noteCurves = new LineSegment[] { new LineSegment(leftY, leftX), new LineSegment(leftX, rightX), new LineSegment(rightX, rightY), new LineSegment(rightY, leftY) };

            for (int pass = 0; pass < 2; ++pass)
            {
                LineSegment leaderSegment = new LineSegment(inner, outer);
                Point3D? pointOnFlagnote = null;
                // Sides are tried in array order, and the first crossing wins.
                foreach (LineSegment chord in noteCurves)
                {
                    foreach (ICurveCurveIntPoint curveInt in TrimHelper.IntersectCurves(leaderSegment, chord))
                    {
                        pointOnFlagnote = curveInt.Point;
                        break;
                    }
                    if (pointOnFlagnote.HasValue)
                        break;
                }
                if (pointOnFlagnote.HasValue)
                {
                    Point3D[] outPolyline = new Point3D[polyline.Length];
                    outPolyline[0] = pointOnFlagnote.Value;
                    outPolyline[1] = pointOnFlagnote.Value;
                    for (int i = 2; i < polyline.Length; i++)
                        outPolyline[i] = polyline[i];
                    return outPolyline;
                }

                // Extend the outer point for the next pass
                double len = Math.Max(note.Width, note.Height);
                outer = inner + len * (outer - inner).Direction;
            }
            return new Point3D[0];
        }
    }
}
