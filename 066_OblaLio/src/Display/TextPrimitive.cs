/*
 * Draws a short label in screen pixels, with an optional filled background and outline. Render
 * projects the 3D location to the screen, adds the pixel offsets, measures the text in a
 * DPI-scaled font, adds padding and shifts the rectangle by the anchor through AdjustForAnchor.
 * RenderOverlay follows the same steps but uses the location as a screen point already, and draws
 * only the text. Both work with pixel rectangles whose y grows downward. The label takes no part
 * in picking: selection always fails, box selection returns null and the bounding box is empty.
 */
using System;
using System.Drawing;
using DxWrapper;
using Box = OblaLio.Geometry.Box;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Api.V20.Extensibility;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using CustomVertex = DxWrapper.CustomVertex;

namespace OblaLio.Display
{
    [Serializable]
    public sealed class TextPrimitive : Primitive
    {
        /// <summary>
        /// One format serves both measuring and drawing, so the measured size fits the drawn text.
        /// </summary>
        const DrawStringFormat textFormat = DrawStringFormat.NoClip;
        readonly string text;
        readonly ExtensibleEnum<TextAnchor> anchor;
        readonly Point3D location;
        readonly int offsetX;
        readonly int offsetY;
        readonly Padding padding;

        TextPrimitive() { }
        public TextPrimitive(string text, TextAnchor anchor, Point3D location, int offsetX, int offsetY, Padding padding)
        {
            this.text = text;
            this.anchor = anchor;
            this.location = location;
            this.offsetX = offsetX;
            this.offsetY = offsetY;
            this.padding = padding;
        }

        internal override void Render(IGraphics render, double pixelSize, RenderState state, Display.SceneGraphCache cache, int pass)
        {
            var backColor = state.FillColor;
            var lineColor = state.LineColor;
            var textColor = state.TextColor;
            // Nothing is drawn when all three colors are empty or when the device is using the
            // shadow technique.
            if (backColor.IsEmpty && lineColor.IsEmpty && textColor.IsEmpty || Device.TechniqueInternal == Technique.Shadow)
                return;
            // With a cache present the primitive is only added to it.
            if (cache != null)
            {
                cache.AddPrimitive(this, render, state);
                return;
            }
            // Only pass 0 and passes 3 and up draw.
            if (pass == 0 || pass >= 3)
            {
                // The location is projected to screen pixels; only X and Y place the rectangle,
                // and Z is carried along.
                Point3D p = render.GetScreenPoint(this.location);
                var x = p.X + this.offsetX;
                var y = p.Y + this.offsetY;
                var p2 = new Point3D(x, y, p.Z);
                var font = Gx.Device.GetFont(Device.Arial10, render.DpiScale);
                var rect = Gx.Device.MeasureString(font, this.text, textFormat);
                // The rectangle's top-left is the rounded screen point, and its size is the
                // measured text plus padding: text measuring 60 by 14 with horizontal and vertical
                // padding of 8 gives 68 by 22.
                rect = new Rectangle(
                    (int)Math.Round(p2.X),
                    (int)Math.Round(p2.Y),
                    rect.Width + this.padding.Horizontal,
                    rect.Height + this.padding.Vertical);
                rect = AdjustForAnchor(rect);
                if (!backColor.IsEmpty || !lineColor.IsEmpty)
                {
                    int left = rect.Left, top = rect.Top;
                    int width = rect.Width, height = rect.Height;
                    GraphicsBufferTransformedColored vertices = Gx.Device.DynamicTransformedColored;
                    // Nine vertices are locked whatever colors are set: indexes 0 to 3 hold the
                    // background strip and 4 to 8 the closed outline, and the draw calls below
                    // start at those fixed offsets.
                    Gx.Device.DynamicSmall.Lock(9, vertices);
                    if (!backColor.IsEmpty)
                    {
                        int pack = backColor.ToArgb();
                            // These pre-transformed vertices are in screen pixels; the order
                            // top-left, top-right, bottom-left, bottom-right forms the two
                            // triangles of a strip.
                            vertices[0] = new CustomVertex.TransformedColored(left, top, 0, 1, pack);
                            vertices[1] = new CustomVertex.TransformedColored(left + width, top, 0, 1, pack);
                            vertices[2] = new CustomVertex.TransformedColored(left, top + height, 0, 1, pack);
                            vertices[3] = new CustomVertex.TransformedColored(left + width, top + height, 0, 1, pack);
                    }
                    if (!lineColor.IsEmpty)
                    {
                        int pack = lineColor.ToArgb();
                            // The outline goes around the corners and repeats the first, so the
                            // five-vertex line strip closes the loop.
                            vertices[4] = new CustomVertex.TransformedColored(left, top, 0, 1, pack);
                            vertices[5] = new CustomVertex.TransformedColored(left + width, top, 0, 1, pack);
                            vertices[6] = new CustomVertex.TransformedColored(left + width, top + height, 0, 1, pack);
                            vertices[7] = new CustomVertex.TransformedColored(left, top + height, 0, 1, pack);
                            vertices[8] = new CustomVertex.TransformedColored(left, top, 0, 1, pack);
                    }
                    Gx.Device.DynamicSmall.Unlock();
                    // The previous shader is restored after both draws.
                    var prevEffect = Gx.Device.SetProgram(Device.ShaderTransformedColored);
                    Gx.Device.BeginProgram();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColored.StrideSize);
                    if (!backColor.IsEmpty)
                        Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
                    if (!lineColor.IsEmpty)
                        Gx.Device.DrawPrimitives(PrimitiveType.LineStrip, 4, 5);
                    Gx.Device.EndProgram();
                    Gx.Device.SetProgram(prevEffect);
                }
                if (!textColor.IsEmpty)
                {
                    // The padding moves the text inward from the rectangle's top-left, so it sits
                    // inside the background and outline.
                    rect.Offset(this.padding.Left, this.padding.Top);
                    Gx.Device.DrawString(font, this.text, rect, textFormat, textColor);
                }
            }
        }
        /// <summary>
        /// Overlay drawing adds the offsets to the location directly, with no projection, and draws
        /// only the text, not the background or outline.
        /// </summary>
        internal override void RenderOverlay(IGraphics render, RenderState state, int pass)
        {
            if (pass == 0 || pass >= 3)
            {
                if (!state.TextColor.IsEmpty)
                {
                    var p = new Point3D(this.location.X + this.offsetX, this.location.Y + this.offsetY, this.location.Z);
                    var font = Gx.Device.GetFont(Device.Arial10, render.DpiScale);
                    var rect = Gx.Device.MeasureString(font, this.text, textFormat);
                    rect = new Rectangle(
                        (int)Math.Round(p.X),
                        (int)Math.Round(p.Y),
                        rect.Width + this.padding.Horizontal,
                        rect.Height + this.padding.Vertical);
                    rect = AdjustForAnchor(rect);
                    rect.Offset(this.padding.Left, this.padding.Top);
                    Gx.Device.DrawString(font, this.text, rect, textFormat, state.TextColor);
                }
            }
        }

        /// <summary>
        /// Moves the rectangle so that its anchor point lands where its top-left was. For a 68 by
        /// 22 rectangle at (100, 50) anchored at Center, the shift is 34 and 11, which gives (66,
        /// 39). Integer halves round down, and any anchor not listed leaves the rectangle where it
        /// is, as TopLeftCorner does.
        /// </summary>
        Rectangle AdjustForAnchor(Rectangle rect)
        {
            int left, top;
            switch (this.anchor.Value)
            {
                default:
                    return rect;
                case TextAnchor.LeftSide:
                    left = 0;
                    top = rect.Height / 2;
                    break;
                case TextAnchor.TopSide:
                    left = rect.Width / 2;
                    top = 0;
                    break;
                case TextAnchor.RightSide:
                    left = rect.Width;
                    top = rect.Height / 2;
                    break;
                case TextAnchor.BottomSide:
                    left = rect.Width / 2;
                    top = rect.Height;
                    break;
                case TextAnchor.TopLeftCorner:
                    left = 0;
                    top = 0;
                    break;
                case TextAnchor.TopRightCorner:
                    left = rect.Width;
                    top = 0;
                    break;
                case TextAnchor.BottomLeftCorner:
                    left = 0;
                    top = rect.Height;
                    break;
                case TextAnchor.BottomRightCorner:
                    left = rect.Width;
                    top = rect.Height;
                    break;
                case TextAnchor.Center:
                    left = rect.Width / 2;
                    top = rect.Height / 2;
                    break;
            }
            rect.Offset(-left, -top);
            return rect;
        }

        internal override bool TrySelect(ICursorRay cursorRay, out Point3D point)
        {
            // Ray selection never hits this label.
            return TryGetHelper.Failed(out point);
        }

        internal override bool? TryPickBoxSelect(IPickBoxEngine pickBoxEngine, Matrix trans)
        {
            return null;
        }

        public override Box GetBoundingBox(Matrix transform)
        {
            // The bounds are empty for every transform.
            return Box.Empty;
        }
    }
}
