/*
 * Draws a multi-line text note lying in a 3D frame, with an optional filled background and
 * outline, and supports ray picking and bounds. Render and GetTextCorners lay the text out the
 * same way: split on newlines, measure each line, add padding, then move the frame by the anchor
 * through GetAnchorFrame and ShiftFrame. GetBoundingBox builds its box once from those corners and
 * caches it in a non-serialized field, so after deserialization it is rebuilt on first use.
 * TrySelect checks that box for a quick reject before testing the two triangles of the note
 * rectangle.
 */
using System;
using System.Drawing;
using System.Linq;
using DxWrapper;
using Box = OblaLio.Geometry.Box;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Annotations;
using OblaLio.Api.V20.Extensibility;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using CustomVertex = DxWrapper.CustomVertex;
using Font = DxWrapper.Font;
using Material = DxWrapper.Material;
using PrimitiveType = DxWrapper.PrimitiveType;

namespace OblaLio.Display
{
    [Serializable]
    public sealed class NotePrimitive : Primitive
    {
        readonly string text;
        readonly string fontName;
        readonly double fontSize;
        readonly ExtensibleEnum<TextAnchor> anchor;
        readonly IFrame frame;
        readonly NotePadding padding;
        /// <summary>
        /// Untransformed bounds, filled on the first GetBoundingBox call; every stored field is
        /// readonly, so the cache never needs clearing.
        /// </summary>
        [NonSerialized]
        Box? box;

        NotePrimitive() { }
        public NotePrimitive(string text, string fontName, double fontSize, TextAnchor anchor, IFrame frame, NotePadding padding)
        {
            this.text = text;
            this.fontName = fontName;
            this.fontSize = fontSize;
            this.anchor = anchor;
            this.frame = frame;
            this.padding = padding;
        }
        static bool UseLighting
        {
            get { return false; }
        }
        internal override void Render(IGraphics render, double pixelSize, RenderState state, Display.SceneGraphCache cache, int pass)
        {
            var fill = state.FillColor;
            var outline = state.LineColor;
            var text = state.TextColor;
            // When fill, outline and text colors are all empty, nothing is drawn; this check comes
            // before the cache hand-off, so such notes never reach the cache.
            if (fill.IsEmpty && outline.IsEmpty && text.IsEmpty)
                return;
            // With a cache present the primitive is only added to it, and nothing is drawn here.
            if (cache != null)
            {
                cache.AddPrimitive(this, render, state);
                return;
            }

            // Only pass 0 and passes 3 and up draw; passes 1 and 2 produce no output.
            if (pass == 0 || pass >= 3)
            {
                // Split returns at least one element, so textRuns[0] below exists even for empty
                // text; each line becomes its own run, measured in the note's font, size and text
                // color.
                var textRuns = Array.ConvertAll(this.text.Split('\n'), line =>
                {
                    var run = new RegularTextRun { Text = line };
                    var properties = run.Properties;
                    properties.MakeSameAs(TextParagraphProperties.DefaultParagraphProperties.TextProperties);
                    properties.FontName = fontName;
                    properties.FontSize = fontSize;
                    properties.Color = text;
                    run.UpdateLayout();
                    return run;
                });
                // Every line takes the first run's height and gap. For 3 lines of height 10 and
                // gap 2, totalHeight is 3*10 + 2*2 = 34 plus the vertical padding, and width is
                // the widest line plus the horizontal padding.
                double height = textRuns[0].Height, lineGap = textRuns[0].LineGap;
                int count = textRuns.Length;
                double width = textRuns.Max(run => run.Width) + padding.Horizontal;
                double totalHeight = count * height + (count - 1) * lineGap + padding.Vertical;
                // The anchor moves the frame origin so that the chosen point of the note rectangle
                // sits at the note frame's origin.
                IFrame renderFrame = GetAnchorFrame(width, totalHeight);

                if (!fill.IsEmpty || !outline.IsEmpty)
                {
                    // The corners span width along DirX and totalHeight along DirY from the
                    // shifted origin, so the bottom-left corner is that origin itself.
                    var dirX = width * renderFrame.DirX;
                    var dirY = totalHeight * renderFrame.DirY;
                    var bottomLeft = renderFrame.Origin;
                    var bottomRight = bottomLeft + dirX;
                    var topLeft = bottomLeft + dirY;
                    var topRight = bottomRight + dirY;
                    if (!fill.IsEmpty)
                    {
                        // Because UseLighting returns false, the fill color is not clamped and the
                        // flat shader is chosen.
                        if (UseLighting)
                            fill = MeshPrimitive.ClampValue(fill);
                        var color = ColorValue.FromColor(fill);
                        // The specular color keeps the fill's alpha over white.
                        var material = new Material { Diffuse = color, Ambient = color, Specular = ColorValue.FromColor(fill.A, Color.White) };
                        Gx.Device.SetMaterial(material);
                        // The previous render state and shader are captured here and restored
                        // after the draw, so later primitives find the device as it was.
                        var renderState = Gx.Device.SetRenderState(state.EnableCulling ? Device.RenderStateBias0Slope0Cullcw : Device.RenderStateDefault);
                        EffectHandle prevEffect = Gx.Device.SetProgram(UseLighting ? Device.ShaderBodyPhong : Device.ShaderBodyFlat);
                        var vertices = Gx.Device.DynamicPositionNormal;
                        Gx.Device.Dynamic.Lock(4, vertices);
                        // All four vertices share the normal taken from the note's own frame.
                        Direction normal = this.frame.DirZ;
                        // The order bottom-left, bottom-right, top-left, top-right lets a
                        // four-vertex triangle strip cover the rectangle with two triangles.
                        vertices[0] = new CustomVertex.PositionNormal(bottomLeft.X, bottomLeft.Y, bottomLeft.Z, normal.X, normal.Y, normal.Z);
                        vertices[1] = new CustomVertex.PositionNormal(bottomRight.X, bottomRight.Y, bottomRight.Z, normal.X, normal.Y, normal.Z);
                        vertices[2] = new CustomVertex.PositionNormal(topLeft.X, topLeft.Y, topLeft.Z, normal.X, normal.Y, normal.Z);
                        vertices[3] = new CustomVertex.PositionNormal(topRight.X, topRight.Y, topRight.Z, normal.X, normal.Y, normal.Z);
                        Gx.Device.Dynamic.Unlock();
                        Gx.Device.BeginProgram();
                        Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionNormal.StrideSize);
                        Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
                        Gx.Device.EndProgram();
                        Gx.Device.SetProgram(prevEffect);
                        Gx.Device.SetRenderState(renderState);
                    }
                    if (!outline.IsEmpty)
                    {
                        // The fifth point repeats the first to close the outline.
                        var corners = new[] { bottomLeft, bottomRight, topRight, topLeft, bottomLeft };
                        // Blending is switched on only around the outline draw, and the previous
                        // blend state is put back afterwards.
                        var prev = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite); 
                        render.DrawLines(new[] { corners }, state.LineWidth, outline);
                        Gx.Device.SetBlendState(prev);
                    }
                }
                if (!text.IsEmpty)
                {
                    // The text frame is moved inward by the left and bottom padding, so the lines
                    // start inside the background rectangle.
                    var textTransform = Matrix.CreateTransformToFrame(ShiftFrame(renderFrame, this.padding.Left, this.padding.Bottom));
                    double lineSpacing = height + lineGap;
                    for (int index = 0; index < count; index++)
                    {
                        // The first text line goes on top: with 3 lines and spacing 12, the y
                        // offsets are 24, 12 and 0 for indexes 0, 1 and 2.
                        render.DrawRegularTextRun(textRuns[index], new Point3D(0, (count - 1 - index) * lineSpacing, 0), textTransform, false, state.EnableDepthBuffer);
                    }
                }
            }
        }
        /// <summary>
        /// Maps the anchor to an origin shift in frame units, with DirY running from the bottom to
        /// the top of the note. For an 80 by 34 note anchored at Center, the origin moves by -40
        /// along DirX and -17 along DirY. BottomLeftCorner and any anchor not listed keep the frame
        /// unchanged.
        /// </summary>
        IFrame GetAnchorFrame(double width, double height)
        {
            switch (this.anchor.Value)
            {
                default:
                    return this.frame;
                case TextAnchor.LeftSide:
                    return ShiftFrame(this.frame, 0, -height / 2);
                case TextAnchor.TopSide:
                    return ShiftFrame(this.frame, -width / 2, -height);
                case TextAnchor.RightSide:
                    return ShiftFrame(this.frame, -width, -height / 2);
                case TextAnchor.BottomSide:
                    return ShiftFrame(this.frame, -width / 2, 0);
                case TextAnchor.TopLeftCorner:
                    return ShiftFrame(this.frame, 0, -height);
                case TextAnchor.TopRightCorner:
                    return ShiftFrame(this.frame, -width, -height);
                case TextAnchor.BottomLeftCorner:
                    return this.frame;
                case TextAnchor.BottomRightCorner:
                    return ShiftFrame(this.frame, -width, 0);
                case TextAnchor.Center:
                    return ShiftFrame(this.frame, -width / 2, -height / 2);
            }
        }
        /// <summary>
        /// Builds a new frame whose origin is moved by the offsets along the source frame's axes;
        /// both directions are kept.
        /// </summary>
        static Frame ShiftFrame(IFrame frame, double offsetX, double offsetY)
        {
            return new Frame(frame.Origin + offsetX * frame.DirX + offsetY * frame.DirY, frame.DirX, frame.DirY);
        }

        internal override bool TrySelect(ICursorRay cursorRay, out Point3D point)
        {
            // On a miss, point stays at the origin.
            point = Point3D.Origin;
            // A cheap test against the untransformed bounds runs before the exact triangle tests.
            if (cursorRay.QuickReject(GetBoundingBox(Matrix.Identity)))
                return false;
            GetTextCorners(out var bottomLeft, out var bottomRight, out var topLeft, out var topRight);
            // Together the two triangles cover the note rectangle, and the first hit returns.
            var triangle = new Triangle3D(bottomLeft, bottomRight, topLeft);
            if (triangle.Intersect(cursorRay.Ray, ref point))
                return true;
            triangle = new Triangle3D(topLeft, topRight, bottomRight);
            if (triangle.Intersect(cursorRay.Ray, ref point))
                return true;
            return false;
        }

        internal override bool? TryPickBoxSelect(IPickBoxEngine pickBoxEngine, Matrix trans)
        {
            return null;
        }

        /// <summary>
        /// Repeats Render's layout without setting a color, so selection and bounds match the drawn
        /// rectangle; the layout is rebuilt on every call.
        /// </summary>
        void GetTextCorners(out Point3D bottomLeft, out Point3D bottomRight, out Point3D topLeft, out Point3D topRight)
        {
            var textRuns = Array.ConvertAll(this.text.Split('\n'), line =>
            {
                var run = new RegularTextRun { Text = line };
                var properties = run.Properties;
                properties.MakeSameAs(TextParagraphProperties.DefaultParagraphProperties.TextProperties);
                properties.FontName = fontName;
                properties.FontSize = fontSize;
                run.UpdateLayout();
                return run;
            });
            double height = textRuns[0].Height, lineGap = textRuns[0].LineGap;
            int count = textRuns.Length;
            double width = textRuns.Max(run => run.Width) + padding.Horizontal;
            double totalHeight = count * height + (count - 1) * lineGap + padding.Vertical;
            IFrame renderFrame = GetAnchorFrame(width, totalHeight);
            var dirX = width * renderFrame.DirX;
            var dirY = totalHeight * renderFrame.DirY;
            bottomLeft = renderFrame.Origin;
            bottomRight = bottomLeft + dirX;
            topLeft = bottomLeft + dirY;
            topRight = bottomRight + dirY;
        }

        public override Box GetBoundingBox(Matrix transform)
        {
            // The corners are computed once, in the note's own space; later calls only transform
            // the cached box.
            if (!this.box.HasValue)
            {
                GetTextCorners(out var bottomLeft, out var bottomRight, out var topLeft, out var topRight);
                this.box = new Box(new[] { bottomLeft, bottomRight, topLeft, topRight });
            }
            return transform * this.box.Value;
        }

    }
}
