/*
 * Gives a text callout the placement and metrics of its text run as a TextInfo. The getter checks
 * the callout's note and text first. It then builds a start frame and a baseline curve, on a
 * circle for circular text or along a straight line in the annotation frame, and scales them by
 * the note's model scale. The geometry is worked out before RemoteObject is called, and only
 * building the final TextInfo runs inside a RemoteObject read.
 */
using System;
using OblaLio.Annotations;
using OblaLio.Geometry;
using Frame = OblaLio.Api.V19.Geometry.Frame;
using TrimmedCurve = OblaLio.Api.V19.Geometry.TrimmedCurve;

namespace OblaLio.Api.V19
{
    public class TextCallout : Callout
    {
        internal TextCallout(TextEditor editor, IRegularTextRun textRun, bool startOfLine)
            : base(editor, textRun, startOfLine)
        {
        }

        /// <summary>
        /// Throws InvalidOperationException when the callout has no note, when the note is a flag
        /// note, when the note has no text, or when circular text lacks glyph data.
        /// </summary>
        public TextInfo TextInfo
        {
            get
            {
                IFrame? newFrame;
                ITrimmedCurve? baselineCurve;

                var annotation = Note;
                if (annotation is null)
                    throw new InvalidOperationException("Unable to get associated note.");

                if (annotation.FlagnoteType != FlagnoteType.None)
                    throw new InvalidOperationException("TextInfo not supported for flag notes");

                var text = annotation.NoteText;
                if (text is null)
                    throw new InvalidOperationException("Unable to get note text.");
                // The text origin is the sum of four vectors from the world origin: the note text
                // origin, the run origin, the run's descent along world Y, and the parent run's
                // origin.
                var noteOriginVect = new Vector(Point3D.Origin, text.Origin);
                var textLocationVect = new Vector(Point3D.Origin, TextRun.Origin);
                var textEditNegDescenderDepth = OblaLio.Geometry.Frame.World.DirY.UnitVector * TextRun.Descent;
                var parentOriginVect = new Vector(Point3D.Origin, ((ITextRun)TextRun).Parent.Origin);
                Vector textOriginCalloutFrame = noteOriginVect + textLocationVect + textEditNegDescenderDepth + parentOriginVect;
                // The model scale is applied to most lengths below, while LineHeight,
                // CharacterSpacing and WidthFactor are passed on unscaled.
                double scale = annotation.TransformToModelScale;
                // The circular branch runs only when circular properties exist and their type is
                // not None; otherwise the text is treated as straight.
                if (text.Properties.CircularTextProperties != null && text.Properties.CircularTextProperties.Type != CircularTextType.None)
                {
                    // The circle center is taken from the text properties and moved into model
                    // space by the note's transform.
                    var center = annotation.TransformToModel * text.Properties.CircularTextProperties.Center;

                    // With empty text there is no glyph to place, so both the frame and the
                    // baseline are left null.
                    if (string.IsNullOrEmpty(Text))
                    {
                        baselineCurve = null;
                        newFrame = null;
                    }
                    else
                    {
                        if (TextRun.CircularTextGlyphs.Length == 0)
                            throw new InvalidOperationException("Unable to get circular glyphs.");

                        double[] vertices = TextRun.CircularTextGlyphs[0].Vertices;
                        if (vertices.Length < 2)
                            throw new InvalidOperationException("Unable to get circular glyph vertices.");

                        double fontSize = TextRun.Properties.FontSize;
                        Matrix transformToPlaneForChange = Matrix.CreateTransformToFrame(((IAnnotation)annotation).Frame);
                        // n points at the last x,y pair in the first glyph's vertex array; with 6
                        // values n is 4, so vertices[4] and vertices[5] give the start point.
                        int n = vertices.Length - 2;

                        // Calculate frame for start of text.
                        double ptX = scale * (fontSize * vertices[n] + TextRun.CircularTextGlyphs[0].Origin.X);
                        // Each coordinate is the vertex times the font size plus the glyph origin,
                        // times the note scale, and the point is then mapped into the annotation
                        // frame.
                        double ptY = scale * (fontSize * vertices[n + 1] + TextRun.CircularTextGlyphs[0].Origin.Y);
                        Point3D startPt = transformToPlaneForChange * new Point3D(ptX, ptY, 0);
                        // The start frame is built from the radial direction, from the center out
                        // to the start point, and from its cross product with the annotation
                        // frame's normal.
                        Direction strx = (startPt - center).Direction;
                        var strHandedness = Direction.Cross(strx, ((IHasFrame)((IAnnotation)annotation).Frame).DirZ);

                        newFrame = new OblaLio.Geometry.Frame(startPt, strHandedness, strx);

                        // Calculate the curve and relevant parameters
                        double radius = (((IHasOrigin)newFrame).Origin - center).Magnitude;
                        // The baseline circle lies in the annotation plane around the text center,
                        // and its radius is the start point's distance from that center.
                        var circle = new Circle(center, ((IHasFrame)((IAnnotation)annotation).Frame).DirX, ((IHasFrame)((IAnnotation)annotation).Frame).DirY, radius);
                        // The start point is projected onto the circle to get the parameter at
                        // which the text begins.
                        double startParam = circle.ProjectPoint(startPt).Param;

                        // Scale the param by our angular width
                        double parameterSpan = scale * TextRun.Width / radius;
                        // The span is the scaled width divided by the radius, so a scaled width of
                        // 10 on radius 20 gives 0.5. RevRadial text ends at the start parameter
                        // and other types begin there.
                        Interval range = text.Properties.CircularTextProperties.Type == CircularTextType.RevRadial
                            ? new Interval(startParam - parameterSpan, startParam)
                            : new Interval(startParam, startParam + parameterSpan);

                        baselineCurve = OblaLio.Geometry.TrimmedCurve.Create(circle, range);
                    }
                }
                else
                {
                    // Straight text uses the annotation's own frame as its orientation.
                    IFrame? orientationInWorld = ((IAnnotation)annotation).Frame;
                    Matrix transformToPlaneForChange = Matrix.CreateTransformToFrame(orientationInWorld);
                    // The summed offset is scaled first and then mapped into the frame, which
                    // gives the translation that moves the annotation frame to the start of the
                    // text.
                    textOriginCalloutFrame = scale * textOriginCalloutFrame;
                    newFrame = orientationInWorld.CreateTransformedCopy(Matrix.CreateTranslation(transformToPlaneForChange * textOriginCalloutFrame));
                    // The baseline runs from the new origin along the frame's X direction for the
                    // scaled run width.
                    baselineCurve = LineSegment.Create(((IHasOrigin)newFrame).Origin,
                        ((IHasOrigin)newFrame).Origin + ((IHasFrame)orientationInWorld).DirX * scale * TextRun.Width);
                }

                // Only building the TextInfo runs under RemoteObject read access; the note, text
                // and geometry reads above run before it.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                           delegate
                                           {
                                               // CapHeight is the font size times the parent run's
                                               // scale times the note scale; LineHeight adds the
                                               // run height and the line gap without any scaling.
                                               return new TextInfo
                                               {
                                                   Location = Frame.Wrap(newFrame),
                                                   BaselineCurve = TrimmedCurve.Wrap(baselineCurve),
                                                   CapHeight = scale * TextRun.Properties.FontSize * ((ITextRun)TextRun).Parent.Scale,
                                                   AscentHeight = scale * TextRun.Ascent,
                                                   DescentHeight = scale * TextRun.Descent,
                                                   LineGap = scale * TextRun.LineGap,
                                                   LineHeight = TextRun.Height + TextRun.LineGap,
                                                   Width = scale * TextRun.Width,
                                                   CharacterSpacing = TextRun.Properties.CharacterSpace,
                                                   WidthFactor = TextRun.Properties.WidthFactor
                                               };
                                           }
                        );
            }
        }
    }
}
