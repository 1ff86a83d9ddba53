/*
 * Turns text objects into per-glyph GlyphInfo records and passes each one to ScanLine.AddGlyph; it
 * also draws translucent rectangles and triangle fans directly through Gx.Device. RenderText walks
 * paragraphs and their lines, and for each run it works out the selection range. It recurses into
 * reference runs with a copied GlyphInfo and hands plain runs to RenderRegularRun or
 * RenderRegularRunInCircularText, while bidirectional lines are laid out character by character
 * inline. The outline and polyline entry points wrap a handler in a Glyph subclass and pass it
 * inside a RenderInfo to ScanLine.BeginText, together with a converted transform. They then call
 * RenderText or RenderRegularRun with no device and finish with ScanLine.EndText. Within one call
 * a single GlyphInfo is overwritten field by field for each glyph, so any field not set for a
 * glyph keeps the value from the glyph before it.
 */
namespace OblaLio.UserInterface
{
    using Annotations;
    using Collections;
    using DxWrapper;
    using Matrix = OblaLio.Geometry.Matrix;
    using Fonts;
    using Geometry;
    using Modeler;
    using Rasterizer;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary> Contains methods to help drawing text.</summary>
    public static class RenderTextHelper
    {
        /// <summary>
        /// Alpha-channel value for text rectangle
        /// </summary>
        public const int TextRectangleAlpha = 40;

        /// <summary>
        /// Color for broken text
        /// </summary>
        public static readonly Color BrokenTextColor = Color.Red;

        /// <summary>
        /// Alpha-channel value for RefereneTextRun rectangle
        /// </summary>
        public const int RefereneTextRunRectangleAlpha = 64;

        /// <summary>
        /// Renders a normal text run (not within circular text).
        /// </summary>
        /// <param name="run">Regular text run.</param>
        /// <param name="startSelPos">First character to highlight for selection,
        /// or 0 of none.</param>
        /// <param name="endSelPos">Last character to highlight for selection,
        /// or -1 of none.</param>
        /// <param name="origin">Text origin.</param>
        /// <param name="glyphInfo">Glyph info.</param>
        public static void RenderRegularRun(IRegularTextRun run, int startSelPos, int endSelPos, Point3D origin, GlyphInfo glyphInfo)
        {
            // An empty run is replaced below by one zero-width space, so that a glyph record is
            // still emitted for an empty line and carries newLine set to true.
            string text = run.Text;
            double[] originsX;
            double[] glyphsWidth;

            if (text.Length == 0)
            {
                text = " ";
                // The placeholder space gets offset 0 and width 0, so it adds no advance while
                // keeping the arrays indexable at position 0.
                originsX = new double[] { 0.0 };
                glyphsWidth = new double[] { 0.0 };
                // Forces the selection end to 2. When startSelPos is 1, the placeholder at index 0
                // then passes the test i >= 0 && i < 1 and is shown as selected. When startSelPos
                // is 0, the selection test below is skipped entirely.
                endSelPos = 2;
                glyphInfo.newLine = true;
            }
            else
            {
                // These are per-character X offsets relative to the run origin, and per-character
                // widths. Both are indexed by character position in the loop, so each needs at
                // least text.Length entries.
                originsX = run.OriginsX;
                glyphsWidth = run.GlyphsWidth;
                glyphInfo.newLine = false;
            }

            ITextRunProperties textRunProperties = run.Properties;
            IFontAndStyle font = textRunProperties.Font;
            // These start as the run's own values; the scaling below changes either the font size
            // or the width factor, never both.
            double actualFontSize = textRunProperties.FontSize;
            double actualWidthFactor = textRunProperties.WidthFactor;
            double actualCharacterSeparation = textRunProperties.CharacterSpace;
            double paragraphScale;

            // Calculate actual font size and width factor
            ITextParagraph parRun = run.Parent;

            // This is the text object that owns the paragraph, or null when the run has no
            // paragraph. When there is no enclosing reference run, its fit mode decides how the
            // paragraph scale is applied.
            IText text_ = (parRun != null) ? parRun.Parent : null;

            if (parRun != null)
            {
                paragraphScale = parRun.Scale;
            }
            else
            {
                // A run without a paragraph is drawn unscaled (scale 1).
                paragraphScale = 1.0;
            }

            // An enclosing reference run overrides the paragraph scale, and the fit mode of that
            // reference's top text decides where the scale goes.
            IReferenceTextRun refTextRun = run.GetTopReferenceTextRun();
            if (refTextRun != null)
            {
                paragraphScale = refTextRun.Scale;

                // Unless the top text is AutoFitBoth, the scale goes only into the width factor,
                // so glyphs get narrower or wider but keep their height. With AutoFitBoth the font
                // size itself is scaled. Example: font size 2, width factor 1, scale 0.5 gives
                // width factor 0.5 at size 2 in the first case, and font size 1 at width factor 1
                // in the second.
                if (refTextRun.GetTopText().TextToFit != BBoxLimits.AutoFitBoth)
                {
                    actualWidthFactor *= paragraphScale;
                }
                else
                {
                    actualFontSize *= paragraphScale;
                }
            }
            else if (text_ == null || text_.TextToFit != BBoxLimits.AutoFitBoth)
            {
                actualWidthFactor *= paragraphScale;
            }
            else
            {
                actualFontSize *= paragraphScale;
            }

            // The horizontal scale for glyph-unit X metrics is the font size times the width
            // factor; heights use the font size alone. Example: font size 2 and width factor 0.5
            // give size 1, so glyphs are half as wide as they are tall relative to the font.
            double size = actualFontSize * actualWidthFactor;

            glyphInfo.scale = actualFontSize;
            glyphInfo.widthFactor = actualWidthFactor;
            // The glyph baseline is the run origin raised by the run's descent.
            glyphInfo.originY = origin.Y + run.Descent;
            glyphInfo.originZ = origin.Z;
            // Strikeout thickness is one tenth of the font size, and the font's strikeout position
            // is given in font units, so it is scaled by the font size.
            glyphInfo.strikeoutSize = actualFontSize / 10.0;
            glyphInfo.strikeoutPosition = font.StrikeoutPosition * actualFontSize;
            glyphInfo.stroke = font.IsStrokeFont;
            // Resets the selection flag for each run. Otherwise a run with startSelPos 0, which
            // never touches the flag in the loop, would inherit the selection state of the
            // previous run through the shared GlyphInfo.
            glyphInfo.selected = false;

            // set glyphInfo
            double originX = origin.X;

            // Each iteration overwrites the per-glyph fields and hands the same GlyphInfo object
            // to ScanLine.AddGlyph.
            for (int i = 0; i < text.Length; ++i)
            {
                // glyphInfo.originX is the local point inside the text
                double glyphOriginX = originX + originsX[i];
                char ch = text[i];
                IGlyph glyph = font[ch];

                // The drawing X adds the glyph's own left offset, scaled by size, to the character
                // position taken from the run layout.
                glyphInfo.originX = glyphOriginX + glyph.OriginX * size;

                // glyphInfo.originX2 is the local origin point to rotate the text
                glyphInfo.originX2 = glyphOriginX;
                // Height uses the font size without the width factor, so narrowing text changes
                // only its width.
                glyphInfo.height = glyph.Height * actualFontSize;
                glyphInfo.glyphVertices = glyph.Vertices;
                glyphInfo.glyphFlags = glyph.Flags;

                // A tab uses the run's precomputed width unchanged, with no character spacing
                // added. Its drawn width and its advance are the same value.
                if (ch == '\t')
                {
                    glyphInfo.width = glyphInfo.incX = glyphsWidth[i];
                }
                else
                {
                    // For other characters, width and advance both include the character spacing
                    // and are then scaled. Example: glyph width 0.6, spacing 0.1 and size 2 give a
                    // width of 1.4.
                    glyphInfo.width = (glyph.Width + actualCharacterSeparation) * size;
                    glyphInfo.incX = (glyph.IncX + actualCharacterSeparation) * size;
                }

                // Selection positions are 1-based, and the characters selected are indices
                // startSelPos-1 through endSelPos-2. Example: startSelPos 2 and endSelPos 4 select
                // indices 1 and 2. A startSelPos of 0 leaves every glyph unselected.
                if (startSelPos > 0)
                {
                    glyphInfo.selected = (i >= startSelPos - 1 && i < endSelPos - 1);
                }

                ScanLine.AddGlyph(glyphInfo);
            }
        }

        /// <summary>
        /// Applies the same scaling, tab and selection rules as RenderRegularRun, but takes each
        /// glyph's X and Y position and its vertices from the run's precomputed circular-text
        /// glyphs instead of from an origin and the font glyph. That is why it takes no origin
        /// parameter and sets Z to 0.
        /// </summary>
        private static void RenderRegularRunInCircularText(IRegularTextRun run, int startSelPos, int endSelPos, GlyphInfo glyphInfo)
        {
            // This array is indexed by character position, so it needs an entry for every
            // character, including the single placeholder space used for an empty run.
            ICircularTextGlyph[] circularTextGlyphs = run.CircularTextGlyphs;

            string text = run.Text;
            double[] glyphsWidth;

            if (text.Length == 0)
            {
                // An empty run becomes one zero-width space with newLine set, just as in
                // RenderRegularRun.
                text = " ";
                glyphsWidth = new double[] { 0.0 };
                // As in RenderRegularRun, a selection starting at 1 then covers the placeholder at
                // index 0.
                endSelPos = 2;
                glyphInfo.newLine = true;
            }
            else
            {
                _ = run.OriginsX;
                glyphsWidth = run.GlyphsWidth;
                glyphInfo.newLine = false;
            }

            ITextRunProperties textRunProperties = run.Properties;
            IFontAndStyle font = textRunProperties.Font;
            double actualFontSize = textRunProperties.FontSize;
            double actualWidthFactor = textRunProperties.WidthFactor;
            double actualCharacterSeparation = textRunProperties.CharacterSpace;
            double paragraphScale;

            // Calculate actual font size and width factor
            ITextParagraph parRun = run.Parent;

            IText text_ = (parRun != null) ? parRun.Parent : null;

            if (parRun != null)
            {
                paragraphScale = parRun.Scale;
            }
            else
            {
                paragraphScale = 1.0;
            }

            // The fit-mode scaling rules here match RenderRegularRun, and the result still feeds
            // size for widths and advances.
            IReferenceTextRun refTextRun = run.GetTopReferenceTextRun();
            if (refTextRun != null)
            {
                paragraphScale = refTextRun.Scale;

                if (refTextRun.GetTopText().TextToFit != BBoxLimits.AutoFitBoth)
                {
                    actualWidthFactor *= paragraphScale;
                }
                else
                {
                    actualFontSize *= paragraphScale;
                }
            }
            else if (text_ == null || text_.TextToFit != BBoxLimits.AutoFitBoth)
            {
                actualWidthFactor *= paragraphScale;
            }
            else
            {
                actualFontSize *= paragraphScale;
            }

            double size = actualFontSize * actualWidthFactor;

            glyphInfo.scale = actualFontSize;
            // The stored width factor is 1 and Z is 0, although the width and advance below are
            // still multiplied by size, which includes the computed width factor.
            glyphInfo.widthFactor = 1.0;
            glyphInfo.originZ = 0;
            glyphInfo.stroke = font.IsStrokeFont;
            // Cleared per run for the same reason as in RenderRegularRun: runs with startSelPos 0
            // never set this flag.
            glyphInfo.selected = false;

            // Now set glyphInfo
            for (int i = 0; i < text.Length; i++)
            {
                // glyphInfo.originX is the local point inside the text
                char ch = text[i];
                IGlyph glyph = font[ch];

                // The position comes from the circular layout. No glyph.OriginX offset is added
                // here, unlike the flat path, and the rotation origin stored next equals this same
                // X.
                glyphInfo.originX = circularTextGlyphs[i].Origin.X;

                // glyphInfo.originX2 is the local origin point to rotate the text
                glyphInfo.originX2 = glyphInfo.originX;
                glyphInfo.originY = circularTextGlyphs[i].Origin.Y;
                glyphInfo.height = glyph.Height * actualFontSize;
                // Vertices come from the circular layout glyph, while flags, width and height
                // still come from the font glyph for this character.
                glyphInfo.glyphVertices = circularTextGlyphs[i].Vertices;
                glyphInfo.glyphFlags = glyph.Flags;

                if (ch == '\t')
                {
                    // A tab keeps the run's precomputed width, with no spacing or scaling.
                    glyphInfo.width = glyphInfo.incX = glyphsWidth[i];
                }
                else
                {
                    glyphInfo.width = (glyph.Width + actualCharacterSeparation) * size;
                    glyphInfo.incX = (glyph.IncX + actualCharacterSeparation) * size;
                }

                // Uses the same 1-based selection rule as the flat path: indices startSelPos-1
                // through endSelPos-2.
                if (startSelPos > 0)
                {
                    glyphInfo.selected = (i >= startSelPos - 1 && i < endSelPos - 1);
                }

                ScanLine.AddGlyph(glyphInfo);
            }
        }

        /// <summary>
        /// Returns array of Point3D used by RTH to draw translucent rect
        /// </summary>
        /// <param name="origin">Rectangle orign point</param>
        /// <param name="width">Rectangle width</param>
        /// <param name="height">Rectangle height</param>
        /// <param name="transform">Transformation Matrix</param>
        public static Point3D[] GetRectangleVertices(Point3D origin, double width, double height, Matrix transform)
        {
            // The corners go origin, then +width, then +width and +height, then +height, all at
            // origin.Z. This order walks the rectangle's outline before transformation.
            Point3D[] vertices = new Point3D[]
            {
                new Point3D(origin.X, origin.Y ,origin.Z),
                new Point3D(origin.X + width, origin.Y, origin.Z),
                new Point3D(origin.X + width, origin.Y + height, origin.Z),
                new Point3D(origin.X, origin.Y + height, origin.Z)
            };

            // Each corner is transformed on its own through the Matrix-times-Point3D operator, so
            // the result can be rotated, scaled or projected by transform.
            vertices[0] = transform * vertices[0];
            vertices[1] = transform * vertices[1];
            vertices[2] = transform * vertices[2];
            vertices[3] = transform * vertices[3];

            return vertices;
        }

        /// <summary>
        /// Draws Translucent Rectangle
        /// </summary>
        /// <param name="graphicsDevice">Display device</param>
        /// <param name="alpha">Rectangle alpha-channel value</param>
        /// <param name="color">Rectangle color without alpha-channel</param>
        /// <param name="origin">Rectangle origin point</param>
        /// <param name="width">Rectangle width</param>
        /// <param name="height">Rectangle height</param>
        /// <param name="transform">Transformation matrix</param>
        public static void DrawAlphaColorRectangle(GraphicsDevice graphicsDevice, int alpha, Color color, Point3D origin,
            double width, double height, Matrix transform)
        {
            // The given alpha replaces whatever alpha the colour carried, and the colour's RGB is
            // kept. Example: alpha 64 with opaque red gives a quarter-opaque red.
            Color alphaColor = Color.FromArgb(alpha, color);

            Point3D[] vertices = GetRectangleVertices(origin, width, height, transform);

            // Translucent triangle color 
            int hlColor = alphaColor.ToArgb();

            const int nVertices = 4;

            // Writes into the device's shared dynamic position-coloured buffer. It is locked for
            // four vertices here and unlocked before drawing.
            GraphicsBufferPositionColored vb = Gx.Device.DynamicPositionColored;
            _ = Gx.Device.Dynamic.Lock(nVertices, vb);
            vb[0] = new CustomVertex.PositionColored(vertices[0].X, vertices[0].Y, vertices[0].Z, hlColor);
            vb[1] = new CustomVertex.PositionColored(vertices[1].X, vertices[1].Y, vertices[1].Z, hlColor);
            // The corners are written in the order 0, 1, 3, 2. This makes the triangle strip form
            // triangles (0,1,3) and (1,3,2), which together cover the quad instead of crossing it.
            vb[2] = new CustomVertex.PositionColored(vertices[3].X, vertices[3].Y, vertices[3].Z, hlColor);
            vb[3] = new CustomVertex.PositionColored(vertices[2].X, vertices[2].Y, vertices[2].Z, hlColor);

            Gx.Device.Dynamic.Unlock();

            // The previously active program is captured so it can be restored once the rectangle
            // is drawn.
            EffectHandle effectHandle = Gx.Device.SetProgram(Device.ShaderPositionColored);
            Gx.Device.BeginProgram();
            // Binds the dynamic buffer to stream 0 with the position-coloured stride, matching the
            // vertices just written.
            _ = Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
            _ = Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, nVertices);
            Gx.Device.EndProgram();
            _ = Gx.Device.SetProgram(effectHandle);
        }

        /// <summary> 
        /// Renders triangle fan with given list of vertices
        /// </summary>
        /// <param name="color">Border color of the triangles</param>
        /// <param name="vertices">Vertices of triangle fan</param>
        /// <param name="enableZBuffer">Enables using z-buffer</param>
        public static void DrawTriangleFan(Color color, ICollection<Point3D> vertices, bool enableZBuffer)
        {
            // The current depth state is saved, and a state with the z-buffer on or off as
            // requested is set. The finally block restores it together with the previous program.
            int oldDepthState = Gx.Device.SetDepthState(Gx.DepthState(enableZBuffer, false));
            EffectHandle effectHandle = Gx.Device.SetProgram(Device.ShaderPositionColored);
            Gx.Device.BeginProgram();
            // The try/finally ends the program and restores both states even if locking or drawing
            // throws.
            try
            {
                int triangleColor = color.ToArgb();

                // A fan of n points has n-2 triangles, which are expanded here into a triangle
                // list of 3(n-2) vertices. Example: 5 points need 9 vertices. At least three
                // points are needed to produce a triangle.
                int nVertices = (vertices.Count - 2) * 3;
                GraphicsBufferPositionColored vb = Gx.Device.DynamicPositionColored;
                _ = Gx.Device.Dynamic.Lock(nVertices, vb);

                CustomVertex.PositionColored p1 = CustomVertex.PositionColored.Empty;
                CustomVertex.PositionColored p2 = CustomVertex.PositionColored.Empty;
                // count starts at -2. The first two points fill the hub p1 and the first rim point
                // p2 while count climbs to 0; after that, count is the write index into the
                // buffer.
                int count = -2;
                foreach (Point3D point in vertices)
                {
                    if (count < 0)
                    {
                        // The comparison uses count's value before the increment. So the first
                        // point (count -2) becomes the hub, and the second (count -1) becomes p2.
                        if (count++ == -2)
                        {
                            p1 = new CustomVertex.PositionColored(point, triangleColor);
                        }
                        else
                        {
                            p2 = new CustomVertex.PositionColored(point, triangleColor);
                        }
                    }
                    else
                    {
                        // Each further point emits the hub, the previous rim point and the new
                        // point, and the new point becomes the previous rim point for the next
                        // triangle. Example: points A, B, C, D give triangles ABC and ACD.
                        vb[count++] = p1;
                        vb[count++] = p2;
                        vb[count++] = p2 = new CustomVertex.PositionColored(point, triangleColor);
                    }
                }

                Gx.Device.Dynamic.Unlock();
                _ = Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
                // After the loop, count equals the number of vertices written, which is 3(n-2),
                // and it is passed as the draw count.
                _ = Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, count);
            }
            finally
            {
                Gx.Device.EndProgram();
                _ = Gx.Device.SetProgram(effectHandle);
                _ = Gx.Device.SetDepthState(oldDepthState);
            }
        }

        /// <summary>
        /// Render text.
        /// </summary>
        /// <param name="graphicsDevice">Device for drawing</param>
        /// <param name="text">The text.</param>
        /// <param name="textOrigin">Text's origin.</param>
        /// <param name="glyphInfo">Glyph info.</param>
        /// <param name="transformForSelectedRefRuns">transformation matrix for selected ref run</param>
        /// <param name="borders">a separate list of borders</param>
        /// <param name="fallbackColor">The fallback color if text is not colored.</param>
        /// <param name="outOfDate">flag showing whether the text is outOfDate</param>
        public static void RenderText(GraphicsDevice graphicsDevice, IText text, Point3D textOrigin, GlyphInfo glyphInfo, Matrix transformForSelectedRefRuns, List<Pair<Point3D[], Color>> borders, Color fallbackColor, bool outOfDate = false)
        {
            #region Draw border
            // Border outlines are appended to the caller's list rather than drawn here. When the
            // list is null, no border work is done, which is how the outline and polyline paths
            // call this method.
            if (borders != null)
            {
                // A border line colour takes priority over a flagnote, so at most one of the two
                // kinds of outline is added per text.
                if (text.Properties.BorderLineColor.HasValue)
                {
                    double padding = 0.0;
                    // Five points form a closed rectangle whose last point repeats the first. It
                    // spans text.Width by text.Height from textOrigin, flat at textOrigin.Z.
                    Point3D[] rectangleVertices = {
                        new Point3D(textOrigin.X - padding, textOrigin.Y - padding, textOrigin.Z),
                        new Point3D(textOrigin.X + text.Width + padding, textOrigin.Y - padding, textOrigin.Z),
                        new Point3D(textOrigin.X + text.Width + padding, textOrigin.Y + text.Height + padding, textOrigin.Z),
                        new Point3D(textOrigin.X - padding, textOrigin.Y + text.Height + padding, textOrigin.Z),
                        new Point3D(textOrigin.X - padding, textOrigin.Y - padding, textOrigin.Z)
                    };
                    // The border colour is forced fully opaque, whatever alpha it was stored with.
                    Color opaqueColor = Color.FromArgb(0xFF, text.Properties.BorderLineColor.Value);
                    Pair<Point3D[], Color> colorPair = new
                    (
                        rectangleVertices,
                        opaqueColor
                    );
                    borders.Add(colorPair);
                }
                else if (text.Properties.Flagnote != null)
                {
                    // Each flagnote polyline is stored relative to the text and is shifted by
                    // textOrigin here. It is coloured with the fallback colour, not with a
                    // property colour.
                    if (text.Properties.Flagnote.Polylines.Count > 0)
                    {
                        foreach (Point3D[] polyline in text.Properties.Flagnote.Polylines)
                        {
                            Point3D[] translatedCorners = new Point3D[polyline.Length];
                            for (int i = 0; i < polyline.Length; i++)
                            {
                                translatedCorners[i] = new Point3D(textOrigin.X + polyline[i].X,
                                    textOrigin.Y + polyline[i].Y, textOrigin.Z + polyline[i].Z);
                            }
                            Pair<Point3D[], Color> pair = new
                            (
                                translatedCorners,
                                fallbackColor
                            );
                            borders.Add(pair);
                        }
                    }
                }
            }
            #endregion

            // The Type and Flat values of the circular-text properties decide, for each run and
            // each bidirectional line, whether the flat or the circular layout is used.
            ICircularTextProperties ctp = text.Properties.CircularTextProperties;
            _ = ctp.Radius;
            _ = ctp.Center;
            IRegularTextRun runSelectStart = null;
            int runindexSelStart = 0;
            IRegularTextRun runSelectEnd = null;
            int runindexSelEnd = 0;
            // Gets the start and end runs together with the 1-based positions inside them. When
            // nothing is selected, stop starts as true and no selection is marked in the run-based
            // paths.
            bool selected = text.GetSelection(out runSelectStart, out runindexSelStart, out runSelectEnd, out runindexSelEnd);
            // start stays true until the start run is reached, and stop becomes true once the end
            // run is handled. Both carry across paragraphs and lines within this call.
            bool start = true;
            bool stop = !selected;
            
            int paragraphIndexStart = -1;
            int runIndexStart = -1;
            int paragraphIndexEnd = -1;
            int runIndexEnd = -1;

            // With right-to-left characters, the selection is fetched again as paragraph and run
            // indices, because the flat bidirectional path tests each character against those
            // indices rather than against the start and end run objects. This call also overwrites
            // the in-run positions.
            bool hasRightToLeftChar = text.HasRightToLeftCharacters;
            if (selected && hasRightToLeftChar)
            {
                _ = text.GetSelection(out paragraphIndexStart, out runIndexStart, out runindexSelStart, out paragraphIndexEnd, out runIndexEnd, out runindexSelEnd);
            }

            // Starts at -1 and is pre-incremented, so the first paragraph has index 0, matching
            // the indices from GetSelection.
            int paragraphIndex = -1;
            foreach (ITextParagraph paragraph in text.Paragraphs)
            {
                paragraphIndex++;

                // The paragraph origin is relative to the text origin. Run and bidirectional
                // character positions below are relative to this point.
                Point3D paragraphOrigin = new Point3D(textOrigin.X + paragraph.Origin.X,
                    textOrigin.Y + paragraph.Origin.Y, textOrigin.Z + paragraph.Origin.Z);

                IList<ITextRun> textRuns = paragraph.Runs;
                Point3D origin = Point3D.Origin;
                try
                {
                    foreach (IParagraphLine pl in paragraph.Lines)
                    {
                        // Line metrics are stored once per line on the shared GlyphInfo and apply
                        // to every glyph of that line. The descent includes the gap between lines.
                        glyphInfo.lineAscent = pl.Ascent;
                        glyphInfo.lineDescent = pl.Descent + pl.Gap;
                        glyphInfo.underlineSize = pl.UnderlineHeight;
                        glyphInfo.underlinePosition = pl.UnderlinePosition;
                        IBidirectionalLine bl = pl.BidirectionalLine;
                        // Without a bidirectional line, runs are visited in stored order from
                        // FirstRunInLine to LastRunInLine, inclusive.
                        if (bl == null)
                        {
                            for (int runIndex = pl.FirstRunInLine; runIndex <= pl.LastRunInLine; runIndex++)
                            {
                                IRegularTextRun regularTextRun = textRuns[runIndex] as IRegularTextRun;

                                // A value of 0 for both means no selection in this run. Otherwise
                                // they are 1-based positions whose range ends just before lastSel.
                                int firstSel = 0;
                                int lastSel = 0;
                                if (!stop)
                                {
                                    // The first time the start run is met, its in-run start
                                    // position becomes firstSel.
                                    if (start && regularTextRun == runSelectStart)
                                    {
                                        start = false;

                                        firstSel = runindexSelStart;
                                    }

                                    if (!start)
                                    {
                                        // Every run after the start run is selected from its first
                                        // character (position 1).
                                        if (firstSel == 0)
                                        {
                                            firstSel = 1;
                                        }

                                        // The end run takes the end position from the selection
                                        // and sets stop, so no later run in this text is marked.
                                        if (regularTextRun == runSelectEnd)
                                        {
                                            stop = true;

                                            lastSel = runindexSelEnd;
                                        }
                                        else
                                        {
                                            // A run fully inside the selection ends one past its
                                            // length. Example: a run of length 5 gets firstSel 1
                                            // and lastSel 6, which selects indices 0 through 4.
                                            lastSel = regularTextRun.TextLength + 1;
                                        }
                                    }
                                }
                                // The cast through object tests whether this run is also a
                                // reference run, which is drawn by recursing into its own text
                                // instead of glyph by glyph.
                                IReferenceTextRun rtr = (object)regularTextRun as IReferenceTextRun;
                                if (rtr != null)
                                {
                                    origin.X = paragraphOrigin.X + regularTextRun.Origin.X;
                                    // A reference run's origin has its line gap subtracted from Y,
                                    // so its nested text is placed relative to that shifted point.
                                    origin.Y = paragraphOrigin.Y + regularTextRun.Origin.Y - regularTextRun.LineGap;
                                    origin.Z = paragraphOrigin.Z + regularTextRun.Origin.Z;

                                    if (graphicsDevice != null)
                                    {
                                        // Overlays are drawn only when there is both a device and
                                        // a transform. The outline and polyline paths pass a null
                                        // device, and recursive calls pass a null transform, so
                                        // those paths never draw them.
                                        if (rtr.TextReference.Broken && transformForSelectedRefRuns != null)
                                        {
                                            Point3D brokenOrigin = origin;
                                            // The overlay starts one more line gap below and is
                                            // two gaps taller. Example: run Y 10, gap 1, height 5
                                            // gives a rectangle from Y 8 to Y 15.
                                            brokenOrigin.Y -= regularTextRun.LineGap;
                                            DrawAlphaColorRectangle(graphicsDevice, RefereneTextRunRectangleAlpha, BrokenTextColor, brokenOrigin,
                                                regularTextRun.Width, regularTextRun.Height + 2.0 * regularTextRun.LineGap, transformForSelectedRefRuns);
                                        }

                                        // The blue overlay is drawn only when the selection values
                                        // are exactly 1 and 2, which RenderRegularRun would read
                                        // as the single position at index 0.
                                        if (transformForSelectedRefRuns != null && firstSel == 1 && lastSel == 2)
                                        {
                                            Point3D selectedOrigin = origin;
                                            selectedOrigin.Y -= regularTextRun.LineGap;
                                            DrawAlphaColorRectangle(graphicsDevice, RefereneTextRunRectangleAlpha, Color.Blue, selectedOrigin,
                                                regularTextRun.Width, regularTextRun.Height + 2.0 * regularTextRun.LineGap, transformForSelectedRefRuns);
                                        }
                                    }

                                    // changed the local variable outofDate to true if the text reference is not up-to-date
                                    if (rtr.TextReference is IFieldTextReference tr && tr.IsOutOfDate)
                                    {
                                        outOfDate = true;
                                    }
                                    // Recurses into the reference's own text at the computed
                                    // origin. The copied GlyphInfo keeps changes made by the
                                    // nested text from reaching later runs here. The null
                                    // transform suppresses nested overlays, the borders list is
                                    // shared, and outOfDate is passed down.
                                    RenderText(graphicsDevice, rtr.LocalText, origin, CopyGlyphInfo(glyphInfo), null, borders, fallbackColor, outOfDate);
                                }
                                else
                                {
                                    ITextRunProperties runProperties = regularTextRun.Properties;

                                    // set glyph info for text run
                                    glyphInfo.color = runProperties.Color != Color.Empty ? runProperties.Color : fallbackColor;
                                    // An out-of-date field reference earlier in this call forces
                                    // strikethrough on every regular run that follows it.
                                    glyphInfo.strokeThrough = runProperties.Strikethrough || outOfDate;
                                    glyphInfo.underLine = runProperties.Underline;

                                    origin.X = paragraphOrigin.X + regularTextRun.Origin.X;
                                    origin.Y = paragraphOrigin.Y + regularTextRun.Origin.Y;
                                    origin.Z = paragraphOrigin.Z + regularTextRun.Origin.Z;

                                    // Flat circular text uses the normal layout. Curved circular
                                    // text takes its positions from the run's circular glyphs and
                                    // always has underline and strikethrough switched off.
                                    if (ctp.Type == CircularTextType.None || ctp.Flat)
                                    {
                                        RenderRegularRun(regularTextRun, firstSel, lastSel, origin, glyphInfo);
                                    }
                                    else
                                    {
                                        glyphInfo.underLine = glyphInfo.strokeThrough = false;
                                        RenderRegularRunInCircularText(regularTextRun, firstSel, lastSel, glyphInfo);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Each entry of the bidirectional line is one character, carrying its
                            // run index, its index inside the run and its X origin relative to the
                            // paragraph.
                            if (ctp.Type == CircularTextType.None || ctp.Flat)
                            {
                                for (int i = 0; i < bl.Length; i++)
                                {
                                    BidiChar bidiChar = bl[i];

                                    IRegularTextRun regularTextRun = textRuns[bidiChar.RunIndex] as IRegularTextRun;

                                    // In this path, firstSel and lastSel are used only for the
                                    // reference-run overlays. Regular characters are tested
                                    // against paragraph and run indices further down.
                                    int firstSel = 0;
                                    int lastSel = 0;
                                    if (!stop)
                                    {
                                        if (start && regularTextRun == runSelectStart)
                                        {
                                            start = false;

                                            firstSel = runindexSelStart;
                                        }

                                        if (!start)
                                        {
                                            if (firstSel == 0)
                                            {
                                                firstSel = 1;
                                            }

                                            if (regularTextRun == runSelectEnd)
                                            {
                                                stop = true;

                                                lastSel = runindexSelEnd;
                                            }
                                            else
                                            {
                                                lastSel = regularTextRun.TextLength + 1;
                                            }
                                        }
                                    }
                                    IReferenceTextRun rtr = (object)regularTextRun as IReferenceTextRun;
                                    if (rtr != null)
                                    {
                                        origin.X = paragraphOrigin.X + regularTextRun.Origin.X;
                                        // As in the run-based path, the reference run's origin has
                                        // its line gap subtracted from Y.
                                        origin.Y = paragraphOrigin.Y + regularTextRun.Origin.Y - regularTextRun.LineGap;
                                        origin.Z = paragraphOrigin.Z + regularTextRun.Origin.Z;

                                        // Uses the same device and transform conditions as the
                                        // run-based path, written as one combined test.
                                        if (graphicsDevice != null && rtr.TextReference.Broken && transformForSelectedRefRuns != null)
                                        {
                                            Point3D brokenOrigin = origin;
                                            brokenOrigin.Y -= regularTextRun.LineGap;
                                            DrawAlphaColorRectangle(graphicsDevice, RefereneTextRunRectangleAlpha, BrokenTextColor, brokenOrigin,
                                                regularTextRun.Width, regularTextRun.Height + 2.0 * regularTextRun.LineGap, transformForSelectedRefRuns);
                                        }

                                        if (graphicsDevice != null && transformForSelectedRefRuns != null && firstSel == 1 && lastSel == 2)
                                        {
                                            Point3D selectedOrigin = origin;
                                            selectedOrigin.Y -= regularTextRun.LineGap;
                                            DrawAlphaColorRectangle(graphicsDevice, RefereneTextRunRectangleAlpha, Color.Blue, selectedOrigin,
                                                regularTextRun.Width, regularTextRun.Height + 2.0 * regularTextRun.LineGap, transformForSelectedRefRuns);
                                        }

                                        // changed the local variable outofDate to true if the text reference is not up-to-date
                                        if (rtr.TextReference is IFieldTextReference tr && tr.IsOutOfDate)
                                        {
                                            outOfDate = true;
                                        }

                                        // Recurses into the reference text with a GlyphInfo copy
                                        // and a null transform, just as in the run-based path.
                                        RenderText(graphicsDevice, rtr.LocalText, origin, CopyGlyphInfo(glyphInfo), null, borders, fallbackColor, outOfDate);
                                    }
                                    else
                                    {
                                        // Here the colour is forced fully opaque, unlike the
                                        // run-based path, which keeps the run colour's alpha.
                                        glyphInfo.color = Color.FromArgb(0xFF,
                                            regularTextRun.Properties.Color != Color.Empty
                                                ? regularTextRun.Properties.Color
                                                : fallbackColor);

                                        glyphInfo.strokeThrough = regularTextRun.Properties.Strikethrough || outOfDate;
                                        glyphInfo.underLine = regularTextRun.Properties.Underline;
                                        glyphInfo.newLine = false;

                                        // In this path a flagnote's left margin shifts every
                                        // character to the right; the run-based path above does
                                        // not apply it.
                                        double flagnoteLeftMargin = text.Properties.Flagnote != null ? text.Properties.Flagnote.LeftMargin : 0;
                                        origin.X = flagnoteLeftMargin + paragraphOrigin.X + regularTextRun.Origin.X;
                                        origin.Y = paragraphOrigin.Y + regularTextRun.Origin.Y;
                                        origin.Z = paragraphOrigin.Z + regularTextRun.Origin.Z;

                                        ITextRunProperties runProperties = regularTextRun.Properties;

                                        IFontAndStyle font = runProperties.Font;
                                        double actualFontSize = runProperties.FontSize;
                                        double actualWidthFactor = runProperties.WidthFactor;
                                        double actualCharacterSeparation = runProperties.CharacterSpace;
                                        // The paragraph's scale is read directly here; a top
                                        // reference run replaces it below.
                                        double paragraphScale = paragraph.Scale;

                                        IReferenceTextRun refTextRun = regularTextRun.GetTopReferenceTextRun();
                                        if (refTextRun != null)
                                        {
                                            // Under a reference run, that reference's width factor
                                            // replaces the run's own width factor before scaling.
                                            // RenderRegularRun instead keeps the run's width
                                            // factor.
                                            actualWidthFactor = refTextRun.WidthFactor;
                                            paragraphScale = refTextRun.Scale;
                                            if (refTextRun.GetTopText().TextToFit != BBoxLimits.AutoFitBoth)
                                            {
                                                actualWidthFactor *= paragraphScale;
                                            }
                                            else
                                            {
                                                actualFontSize *= paragraphScale;
                                            }
                                        }
                                        else if (text.TextToFit != BBoxLimits.AutoFitBoth)
                                        {
                                            actualWidthFactor *= paragraphScale;
                                        }
                                        else
                                        {
                                            actualFontSize *= paragraphScale;
                                        }

                                        double size = actualFontSize * actualWidthFactor;
                                        // As in RenderRegularRun, the baseline is the run origin
                                        // raised by the run's descent.
                                        double glyphY = origin.Y + regularTextRun.Descent;

                                        double glyphZ = origin.Z;

                                        // set glyph info for TextRun
                                        glyphInfo.scale = actualFontSize;
                                        glyphInfo.widthFactor = actualWidthFactor;
                                        glyphInfo.originY = glyphY;
                                        glyphInfo.originZ = glyphZ;
                                        glyphInfo.strikeoutSize = actualFontSize / 10.0;
                                        glyphInfo.strikeoutPosition = font.StrikeoutPosition * actualFontSize;
                                        glyphInfo.stroke = font.IsStrokeFont;

                                        char ch = bidiChar.Char;
                                        IGlyph glyph = font[ch];
                                        // X is built from the margin, the paragraph X, the
                                        // character's bidirectional origin and the glyph offset
                                        // scaled by size. The run's own X origin is not used. The
                                        // rotation origin stored next is the raw bidirectional X,
                                        // without the paragraph origin or the margin.
                                        double glyphX = flagnoteLeftMargin + paragraphOrigin.X + bidiChar.OriginX + glyph.OriginX * size;
                                        glyphInfo.originX = glyphX;
                                        glyphInfo.originX2 = bidiChar.OriginX;
                                        if (ch == '\t')
                                        {
                                            // A tab takes the run's precomputed width at this
                                            // character's index inside the run.
                                            glyphInfo.width = glyphInfo.incX = regularTextRun.GlyphsWidth[bidiChar.IndexInRun];
                                        }
                                        else
                                        {
                                            glyphInfo.width = (glyph.Width + actualCharacterSeparation) * size;
                                            glyphInfo.incX = (glyph.IncX + actualCharacterSeparation) * size;
                                        }

                                        glyphInfo.height = glyph.Height * actualFontSize;
                                        glyphInfo.glyphVertices = glyph.Vertices;
                                        glyphInfo.glyphFlags = glyph.Flags;

                                        // A character is unselected when it lies outside the
                                        // selected paragraphs, or before the start run or after
                                        // the end run. It is also unselected when, inside a
                                        // boundary run, it comes before the start position or at
                                        // or after the end position. Example: start 3 and end 5 in
                                        // the same run select in-run indices 2 and 3, which is the
                                        // same rule RenderRegularRun uses.
                                        if (!selected || paragraphIndex < paragraphIndexStart || paragraphIndex > paragraphIndexEnd ||
                                            (paragraphIndex == paragraphIndexStart && bidiChar.RunIndex < runIndexStart) ||
                                            (paragraphIndex == paragraphIndexEnd && bidiChar.RunIndex > runIndexEnd) ||
                                            (paragraphIndex == paragraphIndexStart && bidiChar.RunIndex == runIndexStart &&
                                             bidiChar.IndexInRun + 1 < runindexSelStart) ||
                                            (paragraphIndex == paragraphIndexEnd && bidiChar.RunIndex == runIndexEnd &&
                                             bidiChar.IndexInRun + 2 > runindexSelEnd))
                                        {
                                            glyphInfo.selected = false;
                                        }
                                        else
                                        {
                                            glyphInfo.selected = true;
                                        }
                                        ScanLine.AddGlyph(glyphInfo);
                                    }
                                }
                            }
                            else
                            {
                                // Curved circular text on a bidirectional line treats every entry
                                // as a regular run, with no reference-run branch. It takes
                                // positions and vertices from the line's circular glyphs at the
                                // same index and never marks selection.
                                for (int i = 0; i < bl.Length; i++)
                                {
                                    BidiChar bidiChar = bl[i];
                                    IRegularTextRun regularTextRun = textRuns[bidiChar.RunIndex] as IRegularTextRun;

                                    // set glyph info for text run
                                    glyphInfo.color = Color.FromArgb(0xFF,
                                        regularTextRun.Properties.Color != Color.Empty
                                            ? regularTextRun.Properties.Color
                                            : fallbackColor);
                                    // Underline is always off here, and strikethrough comes only
                                    // from outOfDate.
                                    glyphInfo.strokeThrough = outOfDate;
                                    glyphInfo.underLine = false;
                                    glyphInfo.newLine = false;

                                    ITextRunProperties runProperties = regularTextRun.Properties;

                                    IFontAndStyle font = runProperties.Font;
                                    double actualFontSize = runProperties.FontSize;
                                    double actualCharacterSeparation = runProperties.CharacterSpace;
                                    char ch = bidiChar.Char;
                                    IGlyph glyph = font[ch];

                                    // set glyph info for TextRun
                                    glyphInfo.scale = actualFontSize;
                                    glyphInfo.widthFactor = 1.0;
                                    // With the width factor fixed at 1, the glyph offset, width
                                    // and advance are scaled by the font size alone. Neither the
                                    // paragraph scale nor the run's width factor is applied in
                                    // this path.
                                    glyphInfo.originX = bl.CircularTextGlyphs[i].Origin.X + glyph.OriginX * actualFontSize;
                                    glyphInfo.originX2 = bidiChar.OriginX;
                                    glyphInfo.originY = bl.CircularTextGlyphs[i].Origin.Y;
                                    glyphInfo.originZ = 0;
                                    glyphInfo.stroke = font.IsStrokeFont;

                                    if (ch == '\t')
                                    {
                                        // A tab again takes the run's precomputed width at this
                                        // character's index inside the run.
                                        glyphInfo.width = glyphInfo.incX = regularTextRun.GlyphsWidth[bidiChar.IndexInRun];
                                    }
                                    else
                                    {
                                        glyphInfo.width = (glyph.Width + actualCharacterSeparation) * actualFontSize;
                                        glyphInfo.incX = (glyph.IncX + actualCharacterSeparation) * actualFontSize;
                                    }

                                    glyphInfo.height = glyph.Height * actualFontSize;
                                    glyphInfo.glyphVertices = bl.CircularTextGlyphs[i].Vertices;
                                    glyphInfo.glyphFlags = glyph.Flags;

                                    // Selection for circular text is not implemented.
                                    glyphInfo.selected = false;
                                    ScanLine.AddGlyph(glyphInfo);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Builds a new GlyphInfo from the source colour and copies the fields listed below. The
        /// flag and vertex arrays are cloned into new arrays, so the copy does not share them with
        /// the source; a null array stays null.
        /// </summary>
        private static GlyphInfo CopyGlyphInfo(GlyphInfo source)
        {
            GlyphInfo target = new(source.color);
            if (source.glyphFlags != null)
            {
                target.glyphFlags = new byte[source.glyphFlags.Length];
                Array.Copy(source.glyphFlags, target.glyphFlags, source.glyphFlags.Length);
            }
            else
            {
                target.glyphFlags = null;
            }
            if (source.glyphVertices != null)
            {
                target.glyphVertices = new double[source.glyphVertices.Length];
                Array.Copy(source.glyphVertices, target.glyphVertices, source.glyphVertices.Length);
            }
            else
            {
                target.glyphVertices = null;
            }
            target.height = source.height;
            target.incX = source.incX;
            target.lineAscent = source.lineAscent;
            target.lineDescent = source.lineDescent;
            target.newLine = source.newLine;
            target.originX = source.originX;
            target.originX2 = source.originX2;
            target.originY = source.originY;
            target.originZ = source.originZ;
            target.scale = source.scale;
            target.widthFactor = source.widthFactor;
            target.selected = source.selected;
            target.strikeoutPosition = source.strikeoutPosition;
            target.stroke = source.stroke;
            target.strikeoutSize = source.strikeoutSize;
            target.strokeThrough = source.strokeThrough;
            target.underLine = source.underLine;
            target.underlinePosition = source.underlinePosition;
            target.underlineSize = source.underlineSize;
            target.width = source.width;

            return target;
        }

        #region NoteOutlineGlyph
        /// <summary>
        /// A Glyph that turns path callbacks into curves for an INoteOutlineHandler. p0 holds the
        /// start of the current subpath and p1 the current point. Straight segments become line
        /// segments and three-point curves become Bezier splines. EndPoly closes the subpath with a
        /// segment back to its start when needed.
        /// </summary>
        private class NoteOutlineGlyph : Glyph
        {
            private readonly INoteOutlineHandler handler;
            private Point3D p0;
            private Point3D p1;

            public NoteOutlineGlyph(INoteOutlineHandler handler)
            {
                this.handler = handler;
            }

            public override void Open(bool stroke)
            {
                this.handler.OnGlyphOpen(stroke);
            }

            public override void MoveTo(double x, double y, double z)
            {
                // Starts a subpath: both the start point and the current point move to this
                // position, and no curve is emitted.
                this.p0 = this.p1 = new Point3D(x, y, z);
            }

            public override void LineTo(double x, double y, double z)
            {
                Point3D p = new(x, y, z);
                // Zero-length segments are skipped, but the current point is still updated.
                if (p != this.p1)
                {
                    ITrimmedCurve curve = new LineSegment(this.p1, p);
                    this.handler.OnGlyphCurve(curve);
                }
                this.p1 = p;
            }

            public override void CurveTo(double x1, double y1, double z1, double x2, double y2, double z2)
            {
                Point3D p2 = new Point3D(x2, y2, z2);
                // The current point, the control point and the end point form the Bezier, and the
                // curve is trimmed to the spline's full parameter range.
                ISpline spline = SplineCurve.CreateFromBezier(new Point3D[] { this.p1, new Point3D(x1, y1, z1), p2 });
                TrimmedCurve curve = new TrimmedCurve(spline, spline.Parameterization.Range);
                this.handler.OnGlyphCurve(curve);
                this.p1 = p2;
            }

            public override void EndPoly()
            {
                // The closing segment is emitted only when the path has not already returned to
                // its start point.
                if (p1 != p0)
                {
                    ITrimmedCurve curve = new LineSegment(p1, p0);
                    handler.OnGlyphCurve(curve);
                }
            }

            public override void Close()
            {
                this.handler.OnGlyphClose();
            }
        }
        #endregion

        #region NotePolylineGlyph
        /// <summary>
        /// A Glyph that reports points to an INotePolylineHandler. For stroke glyphs, each MoveTo
        /// that follows recorded points first ends the open polyline, and Close ends the last one.
        /// Non-stroke glyphs rely on EndPoly being called between subpaths.
        /// </summary>
        private class NotePolylineGlyph : Glyph
        {
            private readonly INotePolylineHandler handler;
            private bool stroke;
            private Point3D lastPoint;
            private int nPoints;

            public NotePolylineGlyph(INotePolylineHandler handler)
            {
                this.handler = handler;
            }

            public override void Open(bool stroke)
            {
                this.stroke = stroke;
            }

            public override void MoveTo(double x, double y, double z)
            {
                // Only stroke glyphs end the open polyline here, so consecutive stroke subpaths
                // become separate polylines.
                if (this.stroke && this.nPoints > 0)
                {
                    this.EndPoly();
                }
                this.handler.StartPolyline();
                this.lastPoint = new Point3D(x, y, z);
                this.handler.AddPoint(this.lastPoint);
                this.nPoints++;
            }

            public override void LineTo(double x, double y, double z)
            {
                Point3D p = new(x, y, z);
                // A repeated point is dropped and is not counted in nPoints.
                if (p == this.lastPoint)
                {
                    return;
                }
                this.lastPoint = p;
                this.handler.AddPoint(this.lastPoint);
                this.nPoints++;
            }

            public override void CurveTo(double x1, double y1, double z1, double x2, double y2, double z2)
            {
            }

            public override void EndPoly()
            {
                this.handler.EndPolyline();
                // Resetting the count stops a later MoveTo or Close from ending the same polyline
                // a second time.
                this.nPoints = 0;
            }

            public override void Close()
            {
                // Ends a stroke polyline that is still open when the glyph closes.
                if (this.stroke && this.nPoints > 0)
                {
                    this.EndPoly();
                }
            }
        }
        #endregion

        /// <summary>
        /// Retrieves the polyline for the given note.
        /// </summary>
        /// <param name="note">The note.</param>
        /// <param name="curveDeviation">Sagittal curve deviation.</param>
        /// <param name="angleDeviation">Angle deviation.</param>
        /// <param name="handler">Handler to receive the notations</param>
        public static void GetNotePolyline(INote note, double curveDeviation, double angleDeviation, INotePolylineHandler handler)
        {
            // Uses the note's text and the note's own transform to model coordinates.
            NotePolylineGlyph glyph = new NotePolylineGlyph(handler);
            GetTextPolylineInternal(note.NoteText, note.TransformToModel, curveDeviation,
                angleDeviation, glyph);
        }

        /// <summary>
        /// Retrieves the polyline for the given text block.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="transToModel">The transformation to model.</param>
        /// <param name="curveDeviation">Sagittal curve deviation.</param>
        /// <param name="angleDeviation">Angle deviation.</param>
        /// <param name="handler">Handler to receive the notations</param>
        public static void GetTextPolyline(IText text, Matrix transToModel, double curveDeviation,
            double angleDeviation, INotePolylineHandler handler)
        {
            NotePolylineGlyph glyph = new NotePolylineGlyph(handler);

            GetTextPolylineInternal(text, transToModel, curveDeviation, angleDeviation, glyph);
        }

        private static void GetTextPolylineInternal(IText text, Matrix transToModel, double curveDeviation,
            double angleDeviation, Glyph glyph)
        {
            // The curve and angle deviations are given to the renderer through RenderInfo along
            // with the handler-backed glyph.
            RenderInfo info = new RenderInfo(glyph, curveDeviation, angleDeviation);

            // BeginText must come before RenderText and EndText after it, so that every AddGlyph
            // call falls between them. The transform is converted into the renderer's
            // TransformInfo layout first.
            ScanLine.BeginText(TransformInfo3D(transToModel), info);

            // A fresh GlyphInfo is used, so this call starts from default values rather than from
            // values left over from another call.
            GlyphInfo glyphInfo = new GlyphInfo();

            // The null device means no overlays are drawn, the null borders list means no borders
            // are collected, and an empty fallback colour is used. The transform is passed as the
            // reference-run overlay transform but has no effect without a device.
            RenderText(null, text, text.Origin, glyphInfo, transToModel, null, Color.Empty);

            ScanLine.EndText();
        }

        /// <summary>
        /// Retrieves the outline for the given note.
        /// </summary>
        /// <param name="note">The note.</param>
        /// <param name="handler">Handler to receive the notations.</param>
        public static void GetNoteOutline(INote note, INoteOutlineHandler handler)
        {
            NoteOutlineGlyph glyph = new NoteOutlineGlyph(handler);
            GetTextOutlineInternal(note.NoteText, note.TransformToModel, glyph);
        }

        /// <summary>
        /// Retrieves the outline for the given text block.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="transToModel">The transformation to model.</param>
        /// <param name="handler">Handler to receive the notations.</param>
        public static void GetTextOutline(IText text, Matrix transToModel, INoteOutlineHandler handler)
        {
            NoteOutlineGlyph glyph = new NoteOutlineGlyph(handler);
            GetTextOutlineInternal(text, transToModel, glyph);
        }

        private static void GetTextOutlineInternal(IText text, Matrix transToModel, Glyph glyph)
        {
            // Unlike the polyline path, this RenderInfo is built from the glyph alone, with no
            // deviation values.
            RenderInfo info = new RenderInfo(glyph);

            // Uses the same BeginText, render, EndText bracketing as the polyline path.
            ScanLine.BeginText(TransformInfo3D(transToModel), info);

            GlyphInfo glyphInfo = new GlyphInfo();

            // As in the polyline path, there is no device and no borders list, and the fallback
            // colour is empty.
            RenderText(null, text, text.Origin, glyphInfo, transToModel, null, Color.Empty);

            ScanLine.EndText();
        }

        /// <summary>
        /// Retrieves the outline for the given single regular text run.
        /// </summary>
        /// <param name="run">The run.</param>
        /// <param name="origin">Text origin.</param>
        /// <param name="transform">The transformation to model.</param>
        /// <param name="handler">Handler to receive the notations.</param>
        public static void GetRegularTextRunOutline(IRegularTextRun run, Point3D origin, Matrix transform, INoteOutlineHandler handler)
        {
            NoteOutlineGlyph glyph = new NoteOutlineGlyph(handler);
            GetRegularTextRunOutlineInternal(run, origin, transform, glyph);
        }

        private static void GetRegularTextRunOutlineInternal(IRegularTextRun run, Point3D origin, Matrix transform, Glyph glyph)
        {
            RenderInfo info = new RenderInfo(glyph);

            ScanLine.BeginText(TransformInfo3D(transform), info);

            GlyphInfo glyphInfo = new GlyphInfo();

            // Selection start 0 means no glyph of the run is marked as selected.
            RenderRegularRun(run, 0, 0, origin, glyphInfo);

            ScanLine.EndText();
        }

        private static TransformInfo TransformInfo3D(Matrix m)
        {
            // Element aRC is read from m[C, R], so rows and columns are swapped relative to the
            // Matrix indexer. Example: a01 comes from m[1, 0]. The view size is fixed at 1 by 1.
            return new TransformInfo
            {
                a00 = m[0, 0],
                a01 = m[1, 0],
                a02 = m[2, 0],
                a03 = m[3, 0],
                a10 = m[0, 1],
                a11 = m[1, 1],
                a12 = m[2, 1],
                a13 = m[3, 1],
                a20 = m[0, 2],
                a21 = m[1, 2],
                a22 = m[2, 2],
                a23 = m[3, 2],
                a30 = m[0, 3],
                a31 = m[1, 3],
                a32 = m[2, 3],
                a33 = m[3, 3],
                viewWidth = 1,
                viewHeight = 1
            };
        }

        /// <summary>
        /// Renders a glyph.
        /// </summary>
        /// <param name="glyph">Glyph.</param>
        /// <param name="height">Glyph's height.</param>
        /// <param name="glyphInfo">GlyphInfo.</param>
        /// <param name="barcodeLabelColor">Color for barcode label, renders text if defined.</param>
        public static void RenderGlyph(IGlyph glyph, double height, GlyphInfo glyphInfo, Color barcodeLabelColor)
        {
            // The requested height acts as the font size for this single glyph, which is placed at
            // local origin 0 with width factor 1.
            double actualFontSize = height;

            // set glyph info for TextRun
            glyphInfo.scale = actualFontSize;
            glyphInfo.widthFactor = 1.0;
            glyphInfo.originY = 0.0;
            glyphInfo.originZ = 0.0;
            glyphInfo.strikeoutSize = actualFontSize / 10.0;
            // The strikeout sits at half the height and is one tenth of it thick, rather than
            // using a font's strikeout metrics.
            glyphInfo.strikeoutPosition = actualFontSize / 2.0;
            glyphInfo.stroke = false;
            glyphInfo.selected = false;
            glyphInfo.originX = 0.0;
            glyphInfo.originX2 = 0.0;
            glyphInfo.height = glyph.Height * actualFontSize;
            // Line ascent is set to the scaled glyph height, so the line box matches this glyph
            // alone.
            glyphInfo.lineAscent = glyphInfo.height;
            glyphInfo.glyphVertices = glyph.Vertices;
            glyphInfo.glyphFlags = glyph.Flags;
            glyphInfo.width = glyph.Width * actualFontSize;
            glyphInfo.incX = glyph.IncX * actualFontSize;
            // The given colour is used unchanged for the glyph.
            glyphInfo.color = barcodeLabelColor;
            glyphInfo.newLine = false;
            // One glyph record is produced per call; the caller is responsible for any BeginText
            // and EndText around it.
            ScanLine.AddGlyph(glyphInfo);
        }
    }
}
