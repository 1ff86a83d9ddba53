/*
 * Draws the collaboration overlays into the scene: pen strokes, lines with arrowheads or dots,
 * markup text, the text a user is typing with its frame and caret, and the cursors and names of
 * other participants. Helpers draw point-of-interest balloons, matched vertex markers and an
 * inflation layer preview. World-space markup is projected to the screen, set to depth 0.5 and
 * unprojected again, so each item keeps its screen position at one fixed depth, and GetPixelSize
 * at that point turns pixel widths into world units. Screen-space items are written as
 * pretransformed vertices into a dynamic buffer (lock, fill, unlock, draw), and each method puts
 * back the device states it changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Connect;
using OblaLio.Geometry;
using OblaLio.Modeler;
namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        /// <summary>
        /// Runs in four stages: markup shapes, markup text still being placed, live text with its
        /// caret, then remote cursors with their names. The depth and blend states set here are
        /// restored at the end whichever stages ran.
        /// </summary>
        internal void RenderConnect()
        {
            // Despite its name, programPrevious holds the previous depth state; it is handed back
            // to SetDepthState at the end of the method.
            int programPrevious = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
            int blendStatePrevious = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

            // Markup
            ConnectMarkUp markup = HostWindow.ConnectMarkUp;
            // Markup is drawn only when it exists, has content and its projection is compatible
            // with this scene; the texting and cursor stages below do not depend on this check.
            if (markup != null && !markup.IsEmpty && markup.IsProjectionCompatible(this))
            {
                if (markup.PenMarkUp.Count > 0)
                {
                    // Opens one thick-line batch for all shapes, closed after the loops; text
                    // drawn inside the batch flushes it first.
                    DxWrapper.Gx.Device.BeginThickLine(true, false, false);

                    // PenMarkUp maps keys to lists of shapes, and every list is drawn in turn.
                    foreach (List<ConnectMarkUpObject> markupList in markup.PenMarkUp.Values)
                    {
                        foreach (ConnectMarkUpObject markupShape in markupList)
                        {
                            // Each shape is tested as a pen stroke, then a line, then text; a
                            // shape of any other type is skipped.
                            ConnectMarkUpPenStroke markupPen = markupShape as ConnectMarkUpPenStroke;
                            if (markupPen != null)
                            {
                                // The world size of one pixel is measured at the first path point
                                // only and used for the whole stroke, so the stroke keeps one
                                // width along its length.
                                double width = 1.0;
                                // An empty path gives an empty vertex array, and width stays 1.0.
                                var vertices = new DxWrapper.Vector3[markupPen.Path.Count];
                                for (int i = 0; i < markupPen.Path.Count; ++i)
                                {
                                    Point3D pos3D = markupPen.Path[i];
                                    Project(ref pos3D);
                                    pos3D.Z = 0.5;
                                    Unproject(ref pos3D);
                                    if (i == 0)
                                        width = GetPixelSize(pos3D);
                                    vertices[i] = new DxWrapper.Vector3(pos3D.X, pos3D.Y, pos3D.Z);
                                }

                                // markupPen.Width is in pixels; multiplying by the world size of a
                                // pixel gives the world width the device draws.
                                DxWrapper.Gx.Device.DrawThickPolyLine(vertices, markupPen.Width * width, markupPen.Color);
                            }
                            else
                            {
                                ConnectMarkupLine markupLine = markupShape as ConnectMarkupLine;
                                if (markupLine != null)
                                {
                                    double pixelSize = 1.0;
                                    // Start and end stay in screen coordinates while the arrow
                                    // geometry is built, so branch lengths and angles are in
                                    // pixels; they are unprojected only just before the main
                                    // segment is drawn.
                                    Point3D start = markupLine.Start;
                                    Project(ref start);
                                    start.Z = 0.5;
                                    Point3D end = markupLine.End;
                                    Project(ref end);
                                    end.Z = 0.5;

                                    double width;
                                    // EndArrow 1 draws two short branches meeting at the end
                                    // point, EndArrow 2 draws a dot there, and any other value
                                    // adds nothing.
                                    if (markupLine.EndArrow == 1)
                                    {
                                        Point3D endPoint = end;
                                        // Branch length in pixels grows with line width, e.g.
                                        // width 7 gives 4 + 7/7*16 = 20 pixels and width 3.5 gives
                                        // 4 + 8 = 12.
                                        double branchLength = 4f + markupLine.Width / 7f * 16f;
                                        // direction is the screen angle from start to end;
                                        // subtracting cos and sin of direction ± 30° from the end
                                        // point puts both branch tips back toward the start, 30°
                                        // either side of the line.
                                        double direction = Math.Atan2(endPoint.Y - start.Y, endPoint.X - start.X);
                                        double angle = Math.PI / 6;
                                        double b1 = direction - angle;
                                        var point = new Point3D(endPoint.X - branchLength * Math.Cos(b1), endPoint.Y - branchLength * Math.Sin(b1), 0.5);
                                        b1 = direction + angle;
                                        var point2 = new Point3D(endPoint.X - branchLength * Math.Cos(b1), endPoint.Y - branchLength * Math.Sin(b1), 0.5);

                                        // The tips and the end point are unprojected only now,
                                        // after the branches were built in screen space at depth
                                        // 0.5.
                                        Unproject(ref endPoint);
                                        Unproject(ref point);
                                        Unproject(ref point2);
                                        pixelSize = GetPixelSize(endPoint);
                                        width = markupLine.Width * pixelSize;

                                        DxWrapper.Gx.Device.DrawThickLine(point, endPoint, width, markupLine.Color);
                                        DxWrapper.Gx.Device.DrawThickLine(point2, endPoint, width, markupLine.Color);
                                    }
                                    else if (markupLine.EndArrow == 2)
                                    {
                                        Point3D endPoint = end;
                                        Unproject(ref endPoint);
                                        pixelSize = GetPixelSize(endPoint);
                                        // Dot diameter in pixels, e.g. width 7 gives 6 + 8 = 14;
                                        // it is drawn as a thick line from the point to itself.
                                        double dotSize = 6f + markupLine.Width / 7f * 8f;

                                        DxWrapper.Gx.Device.DrawThickLine(endPoint, endPoint, dotSize * pixelSize, markupLine.Color);
                                    }

                                    if (markupLine.StartArrow == 1)
                                    {
                                        Point3D startPoint = start;
                                        double branchLength = 4f + markupLine.Width / 7f * 16f;
                                        // The angle is taken from end to start here, the reverse
                                        // of the end arrow, so these branches point back toward
                                        // the end point.
                                        double direction = Math.Atan2(startPoint.Y - end.Y, startPoint.X - end.X);
                                        double angle = Math.PI / 6;
                                        double b1 = direction - angle;
                                        var point = new Point3D(startPoint.X - branchLength * Math.Cos(b1), startPoint.Y - branchLength * Math.Sin(b1), 0.5);
                                        b1 = direction + angle;
                                        var point2 = new Point3D(startPoint.X - branchLength * Math.Cos(b1), startPoint.Y - branchLength * Math.Sin(b1), 0.5);

                                        Unproject(ref startPoint);
                                        Unproject(ref point);
                                        Unproject(ref point2);
                                        pixelSize = GetPixelSize(startPoint);
                                        width = markupLine.Width * pixelSize;

                                        DxWrapper.Gx.Device.DrawThickLine(point, startPoint, width, markupLine.Color);
                                        DxWrapper.Gx.Device.DrawThickLine(point2, startPoint, width, markupLine.Color);
                                    }
                                    else if (markupLine.StartArrow == 2)
                                    {
                                        // The start dot uses the same sizing as the end dot.
                                        Point3D startPoint = start;
                                        Unproject(ref startPoint);
                                        pixelSize = GetPixelSize(startPoint);
                                        double dotSize = 6f + markupLine.Width / 7f * 8f;

                                        DxWrapper.Gx.Device.DrawThickLine(startPoint, startPoint, dotSize * pixelSize, markupLine.Color);
                                    }

                                    // Only now are both ends turned into world points; the main
                                    // segment's width uses the pixel size at the start point.
                                    Unproject(ref start);
                                    Unproject(ref end);
                                    pixelSize = GetPixelSize(start);

                                    DxWrapper.Gx.Device.DrawThickLine(start, end, markupLine.Width * pixelSize, markupLine.Color);
                                }
                                else
                                {
                                    ConnectMarkupText markupText = markupShape as ConnectMarkupText;
                                    if (markupText != null)
                                    {
                                        // Queued thick lines are drawn before the text, so the
                                        // text lands above the earlier lines of the same batch.
                                        DxWrapper.Gx.Device.FlushThickLine();
                                        // markup.PixelSize, not this scene's pixel size, is passed
                                        // so the text keeps the scale it had when the markup was
                                        // made.
                                        DrawMarkupText(markupText, markup.PixelSize);
                                    }
                                }
                            }
                        }
                    }

                    DxWrapper.Gx.Device.EndThickLine();
                }

                // Text still being placed is drawn after and outside the thick-line batch, and it
                // is drawn even when PenMarkUp holds no shapes.
                foreach (ConnectMarkupText mt in markup.ActiveText.Values)
                {
                    DrawMarkupText(mt, markup.PixelSize);
                }
            }

            // Overtexting
            if (HostWindow.ConnectTexting)
            {
                // find the baseline and height of one letter
                Point3D textLocation = HostWindow.ConnectTextAnchor;

                // The anchor is put at depth 0.5 so the live text lies at the same depth as the
                // markup.
                Project(ref textLocation);
                textLocation.Z = 0.5;
                Unproject(ref textLocation);
                double pixelSize = GetPixelSize(textLocation);
                // The font's Factor divides the font size below, so fonts with a larger factor get
                // a smaller nominal size for the same on-screen height.
                float fontScale = OblaLioWebSocketClient.Fonts[GraphicsSceneContext.MarkupFont].Factor;

                // The frame lies at the anchor with its axes along the inverse projection's X and
                // Y directions, so the text lies flat facing the viewer.
                var trans_onSegment = Matrix.CreateTransformToFrame(new Frame(textLocation, projectionInverse.DirX, projectionInverse.DirY));
                // Dividing by 25.4 and multiplying by 96 turns a size in millimetres into pixels
                // at 96 per inch; pixelSize then turns pixels into world units. The last ratio is
                // 1 when there is no markup, otherwise it rescales to the markup's pixel size,
                // e.g. markup pixel size 0.02 against 0.01 here doubles the text.
                double textSize = GraphicsSceneContext.MarkupFontSize / 25.4 * 96 * pixelSize * (markup != null ? markup.PixelSize : this.pixelSize) / this.pixelSize;

                var text = HostWindow.ConnectText;
                Text t = OblaLio.Annotations.Text.MakeText();
                // Text is inserted at position 1, and the selection below adds 1 to the host's
                // offsets to match.
                t.InsertText(1, text);
                var fontProps = new FontProperties();
                fontProps.FontName = GraphicsSceneContext.MarkupFont;
                fontProps.FontSize = textSize / fontScale;
                fontProps.Color = GraphicsSceneContext.MarkupFontColor;
                t.SetFontProperties(fontProps);
                // The height of the first line serves as the baseline offset, both for placing the
                // text and for stepping the caret down one line at a time.
                var textBaseline = t.Paragraphs[0].Lines[0].Height;

                if (text != "")
                {

                    // The origin is shifted so the first line sits at the anchor and later lines
                    // run below it, e.g. two lines of height 10 and total height 20 give y = 10 -
                    // 20 = -10.
                    textLocation = new Point3D(0, textBaseline - t.Height, 0);       // get a first position for the text

                    if (HostWindow.ConnectTextSelectionLength > 0)
                    {
                        // The selection ends one past its last character on the same 1-based
                        // offsets, e.g. start 2 and length 3 select from 3 to 6.
                        t.SetSelection(HostWindow.ConnectTextSelectionStart + 1, HostWindow.ConnectTextSelectionStart + HostWindow.ConnectTextSelectionLength + 1);
                    }

                    DrawText(t, GraphicsSceneContext.MarkupFontColor, textLocation, trans_onSegment);

                    // draw a transparent frame around the text
                    double offset = pixelSize * 2;
                    // Five points close the rectangle: fp[4] repeats fp[0] so the polyline returns
                    // to its start.
                    Point3D[] fp = new Point3D[5];
                    fp[0] = trans_onSegment * new Point3D(-offset, textBaseline + offset, 0);
                    fp[1] = trans_onSegment * new Point3D(0 + t.Width + offset, textBaseline + offset, 0);
                    fp[2] = trans_onSegment * new Point3D(0 + t.Width + offset, textBaseline - t.Height - offset, 0);
                    fp[3] = trans_onSegment * new Point3D(-offset, textBaseline - t.Height - offset, 0);
                    fp[4] = fp[0];

                    // ConnectOverTextingFrame picks between two translucent frame colours.
                    var markupFrameColor = HostWindow.ConnectOverTextingFrame ? Color.FromArgb(217, 255, 106, 0) : Color.FromArgb(217, 0, 148, 255);

                    DxWrapper.Gx.Device.BeginThickLine(true, false, false);
                    // A translucent white pass is drawn under the coloured frame.
                    DxWrapper.Gx.Device.DrawThickPolyLine(fp, -2.0, Color.FromArgb(150, 255, 255, 255));
                    DxWrapper.Gx.Device.DrawThickPolyLine(fp, -1.5, markupFrameColor);
                    DxWrapper.Gx.Device.EndThickLine();
                }

                // the caret must be at the first position in the text
                int position = HostWindow.ConnectTextSelectionStart;
                double y = 0;
                var lines = text.Split('\n');                       // Find the line contains the selectionStart position

                for (int i = 0; i < lines.Length; i++)
                {
                    if (position <= lines[i].Length)
                    {
                        text = lines[i];
                        break;
                    }
                    else
                    {
                        position -= lines[i].Length + 1;
                        y -= textBaseline;
                    }
                }
                // The same Text object is reused to measure only the part of the caret's line that
                // comes before the caret, so its first line width gives the caret's X.
                t.DeleteAll();
                t.InsertText(1, text.Substring(0, position));
                t.SetFontProperties(fontProps);

                // Baseline and top of the caret are built in the text frame: baseline at y, top
                // one line height above it.
                Point3D baseline = new Point3D(t.Paragraphs[0].Lines[0].Width, y, 0);  // cursor is at this position
                Point3D top = new Point3D(baseline.X, y + textBaseline, 0);
                baseline = trans_onSegment * baseline;                                    // Set the cursor position on the projection plane
                top = trans_onSegment * top;
                // Both points are projected to the screen, so the caret height is the pixel
                // difference top.Y - baseline.Y.
                Project(ref baseline);
                Project(ref top);
                System.Drawing.Point p = new System.Drawing.Point(0, 0);
                System.Drawing.Point posBase = new System.Drawing.Point(0, (int)(top.Y - baseline.Y));
                // Adding 0.5 before the int cast rounds the caret position to the nearest pixel
                // for non-negative coordinates.
                System.Drawing.Point pixToScreen = new System.Drawing.Point((int)(baseline.X + 0.5), (int)(baseline.Y + 0.5)); // Pixel to screen position
                GraphicsSceneContext.SetCaretPos(p, posBase, pixToScreen);
            }

            // Cursor
            var cursors = HostWindow.ConnectCursors;
            if (cursors.Count > 0)
            {
                // The previous texture and program are kept and put back after the sprite pass.
                DxWrapper.Texture texturePrevious = DxWrapper.Gx.Device.SetTexture(0, GraphicsSceneContext.cursor32);
                DxWrapper.EffectHandle effectPrevious = DxWrapper.Gx.Device.SetProgram(DxWrapper.Device.ShaderSprite);
                DxWrapper.Gx.Device.BeginProgram();

                // DynamicSize is rounded down to a multiple of six, e.g. 1000 becomes 996, so the
                // buffer holds whole cursors of six vertices each.
                int allocationSize = DxWrapper.Gx.Device.DynamicSize / 6 * 6;   // make the size dividable by the 6 
                                                                                // vertices needed to display one cursor
                int dynamicSize = cursors.Count * 6;
                if (dynamicSize > allocationSize)
                {
                    dynamicSize = allocationSize;
                }
                var vertices = DxWrapper.Gx.Device.DynamicTransformedColoredTextured;
                DxWrapper.Gx.Device.Dynamic.Lock(dynamicSize, vertices);
                int color = Color.White.ToArgb();
                int index = 0;
                foreach (ConnectCursor cursor in cursors.Values)
                {
                    // Position is indexed by SceneIndex, so each cursor has its own position per
                    // scene.
                    Point3D pos = cursor.Position[SceneIndex];
                    Project(ref pos);
#pragma warning disable 0618
                    // The position is rounded to whole pixels, and each corner below is then
                    // shifted by half a pixel.
                    float x = (int)(pos.X + 0.5);
                    float y = (int)(pos.Y + 0.5);
#pragma warning restore 0618
                    // Each cursor is a 32 by 32 pixel quad with its top-left at the cursor
                    // position, made of two triangles (top-left, top-right, bottom-right and
                    // bottom-right, bottom-left, top-left) mapping the full texture.
                    DxWrapper.CustomVertex.TransformedColoredTextured topLeft = new DxWrapper.CustomVertex.TransformedColoredTextured(x - 0.5f, y - 0.5f, 0, 1f, color, 0.0f, 0.0f);
                    vertices[index++] = topLeft;
                    vertices[index++] = new DxWrapper.CustomVertex.TransformedColoredTextured(x + 32f - 0.5f, y - 0.5f, 0, 1f, color, 1.0f, 0.0f);
                    DxWrapper.CustomVertex.TransformedColoredTextured transformedColoredTextured = new DxWrapper.CustomVertex.TransformedColoredTextured(x + 32f - 0.5f, y + 32f - 0.5f, 0, 1f, color, 1.0f, 1.0f);
                    vertices[index++] = transformedColoredTextured;
                    vertices[index++] = transformedColoredTextured;
                    vertices[index++] = new DxWrapper.CustomVertex.TransformedColoredTextured(x - 0.5f, y + 32f - 0.5f, 0, 1f, color, 0.0f, 1.0f);
                    vertices[index++] = topLeft;
                    // The buffer is drawn only here, once it is full: after the last cursor, or at
                    // the capacity cap, when the loop stops.
                    if (index >= dynamicSize)
                    {
                        DxWrapper.Gx.Device.Dynamic.Unlock();
                        DxWrapper.Gx.Device.SetVertexBuffer(0, DxWrapper.Gx.Device.Dynamic, 0, DxWrapper.CustomVertex.TransformedColoredTextured.StrideSize);
                        DxWrapper.Gx.Device.DrawPrimitives(DxWrapper.PrimitiveType.TriangleList, 0, index);
                        break;
                    }
                }

                DxWrapper.Gx.Device.EndProgram();
                DxWrapper.Gx.Device.SetTexture(0, texturePrevious);
                DxWrapper.Gx.Device.SetProgram(effectPrevious);

                // Draw user names after the graphics for correct depth
                var font = DxWrapper.Gx.Device.GetFont(DxWrapper.Device.Arial10, DpiScale);
                var stringFormat = DxWrapper.DrawStringFormat.NoClip;
                var rectangle = new System.Drawing.Rectangle(0, 0, 100, 100);

                foreach (ConnectCursor cursor in cursors.Values)
                {
                    // The Z coordinate interferes with sorting the strings
                    Point3D pos = cursor.Position[SceneIndex];
                    Project(ref pos);
                    // Each name sits 10 pixels right of and 15 pixels below the rounded cursor
                    // position, in a 100 by 100 rectangle with no clipping.
                    rectangle.X = (int)(pos.X + 0.5 + 10);
                    rectangle.Y = (int)(pos.Y + 0.5 + 15);
                    DxWrapper.Gx.Device.DrawString(font, cursor.Name, rectangle, stringFormat, Color.Blue);
                }
            }

            // Restores the depth and blend states saved at the start of the method.
            DxWrapper.Gx.Device.SetDepthState(programPrevious);
            DxWrapper.Gx.Device.SetBlendState(blendStatePrevious);
        }



        /// <summary>
        /// Draws one markup text at its anchor point, facing the viewer at depth 0.5. pixelSize is
        /// the scale the markup was made at and is set against this scene's pixel size.
        /// </summary>
        private void DrawMarkupText(ConnectMarkupText mt, double pixelSize)
        {
            // Get the position of the markup text by the intersections with a snapplane, intersections with geometry or snapping point
            Point3D pos3D = mt.Point;
            Project(ref pos3D);
            pos3D.Z = 0.5;
            Unproject(ref pos3D);
            // lenght is the world size of one pixel at the text anchor.
            var lenght = GetPixelSize(pos3D);
            var markupTextCenter = Matrix.CreateTransformToFrame(new Frame(pos3D, projectionInverse.DirX, projectionInverse.DirY)); // Build transform Matrix

            // Height in millimetres becomes pixels at 96 per inch, is divided by the font Factor
            // and then becomes world units, e.g. Height 25.4, Factor 1 and equal pixel sizes give
            // 96 pixels' worth of world size.
            double textSize = mt.Height / 25.4 * 96 / mt.Factor * lenght * pixelSize / this.pixelSize;

            var text = OblaLio.Annotations.Text.MakeText();                               // Create and draw the markup text
            text.InsertText(1, mt.Text);
            var fontProps = new FontProperties();
            fontProps.FontName = mt.Font;
            fontProps.FontSize = textSize;
            fontProps.Color = mt.Color;
            text.SetFontProperties(fontProps);
            // The same start position as the live text: first line at the anchor, later lines
            // below.
            Point3D position = new Point3D(0, text.Paragraphs[0].Lines[0].Height - text.Height, 0);      // get an initial position for the text
            DrawText(text, mt.Color, position, markupTextCenter);

        }

        /// <summary>
        /// Draws a point-of-interest marker in screen space: only the anchor when collapsed; when
        /// expanded, also the balloon, its text and two buttons. Depth and blend states are set for
        /// the drawing and restored at the end.
        /// </summary>
        private void DrawMarkupPoi(ConnectMarkupPoi poi)
        {
            // Draw Points Of Interest
            poi.UpdatePoiBalloon(this);
            Color normalColor = Color.FromArgb(0, 105, 167);
            Color highlightColor = Color.DarkOrange;
            Color balloonColor = Color.FromArgb(220, 255, 255, 255);
            Color outlineColor = Color.FromArgb(120, normalColor);
            Color anchorColor;
            // The anchor turns highlight orange under the cursor, otherwise takes the participant
            // colour of poi.User, and falls back to a fixed colour when no participant colour is
            // found.
            if (poi.CursorOverAnchor)
                anchorColor = highlightColor;
            else if (!ApplicationHelper.Instance.IMainForm.TryGetParticipantColor(poi.User, out anchorColor))
                anchorColor = Color.FromArgb(70, 130, 180);

            int programPrevious = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
            int blendStatePrevious = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

            if (poi.Expanded)
            {
                // With drawTail set, the balloon is drawn before the anchor so the anchor stays on
                // top; without it, the balloon is drawn after and covers the anchor.
                if (poi.drawTail)
                {
                    DrawPoiBackground(poi, balloonColor, outlineColor);
                }
                DrawPoiAnchor(poi, anchorColor);
                if (!poi.drawTail)
                {
                    DrawPoiBackground(poi, balloonColor, outlineColor);
                }

                // While editing, the host's selection is applied to the text before it is drawn.
                if (poi.IsEditing)
                {
                    poi.SelectText(hostWindow.ConnectTextSelectionStart, hostWindow.ConnectTextSelectionLength);
                }
                DrawText(poi.PoiText, poi.TextColor, poi.TextLocation, poi.TextTransform);

                // The button texture holds both icons side by side, so each button is half the
                // texture wide and its full height.
                float width = GraphicsSceneContext.minDeleteImageTexture.Width / 2;
                float height = GraphicsSceneContext.minDeleteImageTexture.Height;

#pragma warning disable 0618
                float xValue1 = (float)poi.deleteButtonOrigin.X;
                float yValue1 = (float)poi.deleteButtonOrigin.Y;
#pragma warning restore 0618

                // The delete button maps the left half of the texture (u 0 to 0.5) and the
                // collapse button below the right half (u 0.5 to 1).
                float u1 = 0.0f;
                float u2 = 0.5f;
                Color dbUcColor = (poi.CursorOverDeleteBtn) ? highlightColor : normalColor;
                var deleteButtonColor = dbUcColor.ToArgb();
                var vertices = DxWrapper.Gx.Device.DynamicTransformedColoredTextured;
                // Eight vertices are locked: four for the delete button and four for the collapse
                // button.
                DxWrapper.Gx.Device.Dynamic.Lock(8, vertices);
                vertices[0] = new DxWrapper.CustomVertex.TransformedColoredTextured(xValue1, yValue1, 0f, 1f, deleteButtonColor, u1, 0f);
                vertices[1] = new DxWrapper.CustomVertex.TransformedColoredTextured(xValue1 + width, yValue1, 0f, 1f, deleteButtonColor, u2, 0f);
                vertices[2] = new DxWrapper.CustomVertex.TransformedColoredTextured(xValue1, yValue1 + height, 0f, 1f, deleteButtonColor, u1, 1f);
                vertices[3] = new DxWrapper.CustomVertex.TransformedColoredTextured(xValue1 + width, yValue1 + height, 0f, 1f, deleteButtonColor, u2, 1f);

#pragma warning disable 0618
                float xValue2 = (float)poi.collapseButtonOrigin.X;
                float yValue2 = (float)poi.collapseButtonOrigin.Y;
#pragma warning restore 0618

                u1 = 0.5f;
                u2 = 1.0f;
                Color bcColor = (poi.CursorOverCollapseBtn) ? highlightColor : normalColor;
                var collapseButtonColor = bcColor.ToArgb();
                vertices[4] = new DxWrapper.CustomVertex.TransformedColoredTextured(xValue2, yValue2, 0, 1f, collapseButtonColor, u1, 0f);
                vertices[5] = new DxWrapper.CustomVertex.TransformedColoredTextured(xValue2 + width, yValue2, 0, 1f, collapseButtonColor, u2, 0f);
                vertices[6] = new DxWrapper.CustomVertex.TransformedColoredTextured(xValue2, yValue2 + height, 0, 1f, collapseButtonColor, u1, 1f);
                vertices[7] = new DxWrapper.CustomVertex.TransformedColoredTextured(xValue2 + width, yValue2 + height, 0, 1f, collapseButtonColor, u2, 1f);

                DxWrapper.Gx.Device.Dynamic.Unlock();
                DxWrapper.EffectHandle effectPrevious = DxWrapper.Gx.Device.SetProgram(DxWrapper.Device.ShaderSprite);
                DxWrapper.Texture texturePrevious = DxWrapper.Gx.Device.SetTexture(0, GraphicsSceneContext.minDeleteImageTexture);
                DxWrapper.Gx.Device.BeginProgram();
                DxWrapper.Gx.Device.SetVertexBuffer(0, DxWrapper.Gx.Device.Dynamic, 0, DxWrapper.CustomVertex.TransformedColoredTextured.StrideSize);
                // Each button is a four-vertex triangle strip, drawn from offsets 0 and 4 of the
                // same buffer.
                DxWrapper.Gx.Device.DrawPrimitives(DxWrapper.PrimitiveType.TriangleStrip, 0, 4);
                DxWrapper.Gx.Device.DrawPrimitives(DxWrapper.PrimitiveType.TriangleStrip, 4, 4);
                DxWrapper.Gx.Device.EndProgram();
                DxWrapper.Gx.Device.SetTexture(0, texturePrevious);
                DxWrapper.Gx.Device.SetProgram(effectPrevious);
            }
            else
            {
                DrawPoiAnchor(poi, anchorColor);
            }

            DxWrapper.Gx.Device.SetDepthState(programPrevious);
            DxWrapper.Gx.Device.SetBlendState(blendStatePrevious);
        }

        /// <summary>
        /// Fills the balloon from poi.fill as a triangle list of screen-space vertices, then draws
        /// poi.outline as a thick polyline over it.
        /// </summary>
        private void DrawPoiBackground(ConnectMarkupPoi poi, Color fillColor, Color outlineColor)
        {
            var f = poi.fill;

            //draw balloon fill
            int color = fillColor.ToArgb();
            var vertices = DxWrapper.Gx.Device.DynamicTransformedColored;
            // One vertex is locked per fill point, so fill's length must fit the dynamic buffer.
            DxWrapper.Gx.Device.Dynamic.Lock(f.Length, vertices);
            for (int i = 0; i < f.Length; i++)
            {
#pragma warning disable 0618
                float x = (float)f[i].X;
                float y = (float)f[i].Y;
#pragma warning restore 0618
                vertices[i] = new DxWrapper.CustomVertex.TransformedColored(x, y, 0, 1f, color);
            }
            DxWrapper.Gx.Device.Dynamic.Unlock();

            // The previous program is kept and restored after the fill pass.
            DxWrapper.EffectHandle effectPrevious = DxWrapper.Gx.Device.SetProgram(DxWrapper.Device.ShaderTransformedColored);
            DxWrapper.Gx.Device.BeginProgram();
            DxWrapper.Gx.Device.SetVertexBuffer(0, DxWrapper.Gx.Device.Dynamic, 0, DxWrapper.CustomVertex.TransformedColored.StrideSize);
            DxWrapper.Gx.Device.DrawPrimitives(DxWrapper.PrimitiveType.TriangleList, 0, f.Length);
            DxWrapper.Gx.Device.EndProgram();
            DxWrapper.Gx.Device.SetProgram(effectPrevious);

            //draw balloon outline
            DxWrapper.Gx.Device.BeginThickLine(false, false, false);
            DxWrapper.Gx.Device.DrawThickPolyLine(poi.outline, -1.0, outlineColor);
            DxWrapper.Gx.Device.EndThickLine();

        }


        /// <summary>
        /// Draws the anchor as a 12 by 12 pixel quad centred on poi.Anchor, using the Circle16
        /// texture tinted with anchorColor.
        /// </summary>
        private void DrawPoiAnchor(ConnectMarkupPoi poi, Color anchorColor)
        {
#pragma warning disable 0618
            float x = (float)poi.Anchor.X;
            float y = (float)poi.Anchor.Y;
#pragma warning restore 0618

            // Draw POI anchor point
            float u1 = 0.0f;
            float u2 = 1.0f;
            // width and height are half extents, so the quad runs 6 pixels to each side of the
            // anchor.
            float width = 6f;
            float height = 6f;
            var color = anchorColor.ToArgb();
            var vertices = DxWrapper.Gx.Device.DynamicTransformedColoredTextured;
            // This quad uses the small dynamic buffer, not the one the balloon and button code
            // fills.
            DxWrapper.Gx.Device.DynamicSmall.Lock(4, vertices);
            vertices[0] = new DxWrapper.CustomVertex.TransformedColoredTextured(x - width, y - height, 0f, 1f, color, u1, 0f);
            vertices[1] = new DxWrapper.CustomVertex.TransformedColoredTextured(x + width, y - height, 0f, 1f, color, u2, 0f);
            vertices[2] = new DxWrapper.CustomVertex.TransformedColoredTextured(x - width, y + height, 0f, 1f, color, u1, 1f);
            vertices[3] = new DxWrapper.CustomVertex.TransformedColoredTextured(x + width, y + height, 0f, 1f, color, u2, 1f);

            DxWrapper.Gx.Device.DynamicSmall.Unlock();
            DxWrapper.EffectHandle effectPrevious = DxWrapper.Gx.Device.SetProgram(DxWrapper.Device.ShaderSprite);
            DxWrapper.Texture texturePrevious = DxWrapper.Gx.Device.SetTexture(0, GraphicsSceneContext.Circle16);
            DxWrapper.Gx.Device.BeginProgram();
            DxWrapper.Gx.Device.SetVertexBuffer(0, DxWrapper.Gx.Device.DynamicSmall, 0, DxWrapper.CustomVertex.TransformedColoredTextured.StrideSize);
            DxWrapper.Gx.Device.DrawPrimitives(DxWrapper.PrimitiveType.TriangleStrip, 0, 4);
            DxWrapper.Gx.Device.EndProgram();
            DxWrapper.Gx.Device.SetTexture(0, texturePrevious);
            DxWrapper.Gx.Device.SetProgram(effectPrevious);
        }

        /// <summary>
        /// Draws up to three markers, one for each point that is not null: high and low vertices as
        /// Circle32 markers in orange and blue, and a preselection point in its own colour. Labels
        /// H and L follow for the high and low vertices.
        /// </summary>
        public void DrawMatchVertexPoints(Point3D? highvertex, Point3D? lowvertex, Point3D? preselectionPoint, Color preselectionColor)
        {
            if (highvertex != null)
                DrawVertex(highvertex.Value, GraphicsSceneContext.Circle32, 5, Color.DarkOrange);

            if (lowvertex != null)
                DrawVertex(lowvertex.Value, GraphicsSceneContext.Circle32, 5, Color.DarkBlue);

            if (preselectionPoint != null)
                DrawVertex(preselectionPoint.Value, GraphicsSceneContext.CircleWithDot16, 6.5f, preselectionColor);

            // adjust the label position by their distance to the viewer
            Matrix v1 = Projection.Inverse;
            var c = Color.FromArgb(200, Color.Black);
            // The label offset runs along the view's X direction minus its Y direction,
            // normalised.
            var sumVectorNormalized = (v1.DirX - v1.DirY).Direction;
            // The offset has a length of 13 pixels in world units, so labels keep the same
            // on-screen distance from their markers.
            var sum = sumVectorNormalized * pixelSize * 13;

            if (highvertex != null)
                DrawLabel(highvertex.Value, GraphicsSceneContext.LabelH, sum, 6, c);

            if (lowvertex != null)
                DrawLabel(lowvertex.Value, GraphicsSceneContext.LabelL, sum, 6, c);

        }

        /// <summary>
        /// Draws a preview of boundary-layer inflation: gathers the faces of the preview items,
        /// draws their mesh with the face-size shader front and back, then draws the preselection
        /// semi-transparent and finally the inflation layers.
        /// </summary>
        public void DrawInflationPreview(IEvaluation preselection, List<IEvaluation> preview, ref IDisposable previewGraphics, ICircle c, double firstlayerheight, double growthrate, uint numLayers)
        {
            // Draw the preview boundary layers
            var passList = new List<MeshBoundaryLayersControlRenderItem.Graphics>();
            // passList is filled only when previewGraphics is null; otherwise the mesh loop below
            // draws nothing and only the preselection and layers are drawn.
            if (previewGraphics == null)
            {
                INominalBody body = null;
                IBodyDisplay bodyDisplay = null;
                var style = new SelectionStyle(SelectionType.Normal);
                style.AlphaScale = 0.5f;
                foreach (var p in preview)
                {
                    // Items that are no longer alive are skipped.
                    if (NominalHelper.IsAlive(p))
                    {
                        // A boundary-layers control adds all its faces and a single face adds
                        // itself; any other item adds none.
                        IEnumerable<INominalFace> faces = EmptyCollection<INominalFace>.Default;
                        IAnalysisMeshBoundaryLayersControl mblc = p as IAnalysisMeshBoundaryLayersControl;
                        if (mblc != null)
                            faces = mblc.Faces;
                        else
                        {
                            INominalFace face = p as INominalFace;
                            if (face != null)
                                faces = new INominalFace[] { face };
                        }
                        foreach (INominalFace face in faces)
                        {
                            // The body display is looked up again only when the parent body
                            // changes, so runs of faces from one body share one lookup.
                            if (body != face.Parent)
                            {
                                body = face.Parent;
                                bodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody)body);
                            }

                            // The lookup uses the master occurrence's modeler face; only faces
                            // found in PerFaceInfo get a mesh pass, after the body mesh is
                            // validated.
                            IFace modelerFace = Occurrence.GetMaster(face).ModelerFace;
                            if (bodyDisplay.PerFaceInfo.ContainsKey(modelerFace))
                            {
                                bodyDisplay.ValidateBodyMesh(DxWrapper.CustomVertex.PositionNormalTextured.StrideSize);
                                passList.Add(new MeshBoundaryLayersControlRenderItem.Graphics(face.ModelerFace, true, bodyDisplay));
                            }

                            // Also draw the face if it's not on the mesh
                            DrawDesignFace(face, style, /*hasTransform*/true, /*useStyleColor*/true);
                        }
                    }
                }
            }

            var device = DxWrapper.Gx.Device;
            // Blend, depth, render state and program are saved here and restored in reverse order
            // after the pass.
            var blendState = device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
            var depthState = device.SetDepthState(DxWrapper.Device.DepthState2);
            var renderState = device.SetRenderState(DxWrapper.Device.RenderStateDefault);
            var program = device.SetProgram(DxWrapper.Device.ShaderFaceSizeControl);
            var color = ColorValue.FromColor(255, Color.Yellow);
            device.SetLineColor(color);

            device.BeginProgram();
            {
                for (int i = 0; i < passList.Count; i++)
                {
                    bool pushTransform = false;
                    IFace modelerFace = passList[i].iFace;
                    TransformedFace transformedFace = modelerFace as TransformedFace;
                    // Faces with a non-identity transform push that transform before drawing and
                    // pop it afterward.
                    if (transformedFace != null)
                    {
                        modelerFace = transformedFace.Master;
                        if (!transformedFace.Transform.IsIdentity)
                        {
                            PushTransform();
                            AddTransform(transformedFace.Transform);
                            pushTransform = true;
                        }
                    }

                    double layerHeight = 1000;
                    // The texture scale is 1000 divided by the layer count, capped at 0.2 /
                    // pixelSize, e.g. 5 layers give 200 and with pixelSize 0.01 the cap gives 20.
                    // Zero layers gives positive infinity, which the cap then replaces.
                    layerHeight = 1 / (numLayers * 0.001);
                    if (layerHeight > 0.2 / this.pixelSize)
                    {
                        layerHeight = 0.2 / this.pixelSize;
                    }

                    DxWrapper.Vector2 texScale = new DxWrapper.Vector2(layerHeight, layerHeight);
                    device.SetTexScale(texScale);

                    IBodyDisplay bodyDisplay = null;
                    if (passList[i].isBodyVisible)
                    {
                        if (bodyDisplay != passList[i].bodyDisplay)
                        {
                            bodyDisplay = passList[i].bodyDisplay;
                            bodyDisplay.EnsureGraphics();
                        }

                        // Front faces are drawn with counter-clockwise culling and back faces with
                        // clockwise culling, so both sides show.
                        device.SetRenderState(DxWrapper.Device.RenderStateBias0Slope0Cullccw);
                        bodyDisplay.DrawFace(modelerFace);    // Now draw the front
                        device.SetRenderState(DxWrapper.Device.RenderStateBias0Slope0Cullcw);
                        bodyDisplay.DrawFace(modelerFace);      // Now draw the back
                        if (pushTransform)
                            PopTransform();
                    }
                }
            }
            device.EndProgram();

            device.SetProgram(program);
            device.SetRenderState(renderState);
            device.SetDepthState(depthState);
            device.SetBlendState(blendState);

            // The preselection is drawn only when the host's preselection type includes
            // PreSelectedBody: a face by itself, a boundary-layers control as all its faces.
            if (preselection != null && (HostWindow.PreselectionSelectionType & SelectionType.PreSelectedBody) != 0)
            {
                if (preselection is INominalFace)
                {
                    var toBeStyle = new SelectionStyle(SelectionType.Normal);
                    toBeStyle.AlphaScale = 0.5f;
                    DrawDesignFace((INominalFace)preselection, toBeStyle, /*hasTransform*/true, /*useStyleColor*/true);
                }
                else if (preselection is IAnalysisMeshBoundaryLayersControl)
                {
                    var toBeStyle = new SelectionStyle(SelectionType.Normal);
                    toBeStyle.AlphaScale = 0.5f;
                    var mblc = (IAnalysisMeshBoundaryLayersControl)preselection;
                    foreach (var face in mblc.Faces)
                        DrawDesignFace(face, toBeStyle, /*hasTransform*/true, /*useStyleColor*/true);
                }
            }

            // The layers are drawn last, after all device states have been restored.
            DrawInflationLayers(c, firstlayerheight, growthrate, numLayers);
        }


    }
}
