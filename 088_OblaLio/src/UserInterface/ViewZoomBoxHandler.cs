/*
 * Lets the user drag a rectangle over the view and then zooms so that the rectangle fills it. The
 * mouse handlers clamp the cursor to the scene's pixel bounds and keep the press point and the
 * current point. While the dragging flag is set, OnRender tints the area outside a frame stretched
 * to the view's aspect ratio, outlines that frame, and draws the dragged box as a black-and-white
 * dashed outline. MouseUp clears the flag, works out a scale and a shift from the box centre to
 * the view centre, and issues them as one projection command.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using OblaLio.Commands;
using DxWrapper;
using OblaLio.Geometry;
using Matrix = OblaLio.Geometry.Matrix;
using static OblaLio.Sounds;

using CustomVertex = DxWrapper.CustomVertex;

namespace OblaLio.UserInterface
{
    public class ViewZoomBoxHandler : ViewHandler
    {
        public ViewZoomBoxHandler(IInteractionWindow window)
            : base(window) { }

        public override void MouseDown(ICursorRay cursorRay, EventArgs args)
        {
            dragging = true;
            GraphicsScene graphicsScene = this.ActiveView;
            // Clamping to 0..Width−1 and 0..Height−1 keeps both corners on scene pixels, so the
            // box size and the centre rays stay inside the view.
            cursorPoint.X = Math.Max(0, cursorRay.CursorPoint.X);
            cursorPoint.X = Math.Min(graphicsScene.Width - 1, cursorPoint.X);
            cursorPoint.Y = Math.Max(0, cursorRay.CursorPoint.Y);
            cursorPoint.Y = Math.Min(graphicsScene.Height - 1, cursorPoint.Y);
            downPoint = cursorPoint;
            graphicsScene.UpdateScene(UpdateSceneType.Render, false, false);
        }

        public override void MouseMove(ICursorRay cursorRay)
        {
            GraphicsScene graphicsScene = ActiveView;
            cursorPoint.X = Math.Max(0, cursorRay.CursorPoint.X);
            cursorPoint.X = Math.Min(graphicsScene.Width - 1, cursorPoint.X);
            cursorPoint.Y = Math.Max(0, cursorRay.CursorPoint.Y);
            cursorPoint.Y = Math.Min(graphicsScene.Height - 1, cursorPoint.Y);
            graphicsScene.UpdateScene(UpdateSceneType.Real, false, false);
        }

        public override void MouseUp(ICursorRay cursorRay)
        {
            dragging = false;
            GraphicsScene graphicsScene = ActiveView;
            graphicsScene.UpdateScene(UpdateSceneType.Render, false, false);

            // A zero-size box, from a plain click or a drag along one pixel row or column, beeps
            // and leaves the view alone, which also avoids dividing by zero below.
            if (Width == 0 || Height == 0)
            {
                Beep.Play();
                return;
            }

            double scaleX = (double)graphicsScene.Width / Width;
            double scaleY = (double)graphicsScene.Height / Height;
            // Rays through the box centre and through the view centre are each reduced to their
            // point nearest the origin, and the difference of those two points gives the
            // translation.
            Point3D centerP = new CursorRay(graphicsScene, 0.5 * (downPoint.X + cursorPoint.X), 0.5 * (downPoint.Y + cursorPoint.Y), true).Ray.ProjectPoint(Point3D.Origin).Point;
            Point3D centerC = new CursorRay(graphicsScene, 0.5 * graphicsScene.Width, 0.5 * graphicsScene.Height, true).Ray.ProjectPoint(Point3D.Origin).Point;

            // The smaller ratio is used so the whole box fits in the view. For an 800×600 scene
            // and a 200×100 box the ratios are 4 and 6, so the scale is 4.
            double scale = scaleX;
            if (scale > scaleY)
                scale = scaleY;
            bool overflow = false;
            // Projection[3,3] divided by the scale is clamped to the range 1e-4 to 1e4. When it
            // clamps, the scale is recomputed from the limit. Example: with Projection[3,3] at 1
            // and scale 20000, the result 5e-5 becomes 1e-4 and the scale becomes 10000.
            double focalLength = graphicsScene.Projection[3, 3] / scale;
            if (focalLength <= 0.1e-3)
            {
                focalLength = 0.1e-3;
                overflow = true;
            }
            if (focalLength >= 10000)
            {
                focalLength = 10000;
                overflow = true;
            }
            if (overflow)
                scale = graphicsScene.Projection[3, 3] / focalLength;
            Matrix newProjection = (graphicsScene.Projection * OblaLio.Geometry.Matrix.CreateTranslation(centerC - centerP) * OblaLio.Geometry.Matrix.CreateScaleAboutPoint(scale, centerP));

            SetViewProjectionCommand.Execute(graphicsScene, newProjection, false);
        }

        public override void OnRender(IGraphics graphics)
        {
            if (dragging)
            {
                int width = this.Width;
                int height = this.Height;

                // The previous blend state and program are saved and restored. The program is
                // restored before the dashed box is drawn, because that outline goes through
                // CustomLine rather than this program.
                int oldBlendMode = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                EffectHandle oldProgram = Gx.Device.SetProgram(Device.ShaderTransformedColored);
                Gx.Device.BeginProgram();

                Color outer = Color.FromArgb(120, Color.Black);
                Color inner = Color.FromArgb(200, Color.Black);
                Color outerMarching = Color.FromArgb(200, Color.White);
                Color innerMarching = Color.FromArgb(120, Color.White);
                double aspectRatio = (double)graphics.Width / graphics.Height;

                int left = Math.Min(downPoint.X, cursorPoint.X);
                int top = Math.Min(downPoint.Y, cursorPoint.Y);
                // The frame is stretched to the view's aspect ratio around the box. For an 800×600
                // view (ratio 1.333) and a 200×100 box (ratio 2), the new height is 150, so the
                // frame top moves up by 25. A zero-height box gives ratio 0 and takes the width
                // branch.
                if ((height > 0 ? (double)width / height : 0.0) > aspectRatio)
                {
                    int newHeight = (int)(width / aspectRatio + 0.5);
                    int dy = newHeight - height;
                    int frameTop = top - dy / 2;
                    FillFrame(graphics, innerMarching, left, frameTop, width, newHeight);
                    RenderRectangle(graphics, outer, left, frameTop, width, newHeight);
                }
                else
                {
                    int newWidth = (int)(height * aspectRatio + 0.5);
                    int dx = newWidth - width;
                    int frameLeft = left - dx / 2;
                    FillFrame(graphics, innerMarching, frameLeft, top, newWidth, height);
                    RenderRectangle(graphics, outer, frameLeft, top, newWidth, height);
                }

                Gx.Device.EndProgram();
                Gx.Device.SetProgram(oldProgram);
                RenderDashedRectangle(graphics, left, top, width, height, inner, outerMarching);

                Gx.Device.SetBlendState(oldBlendMode);
            }
        }

        private void AddVertex(int x, int y, Color color)
        {
            // Writes at vertexCount and then increments it; FillFrame resets the count to zero
            // first.
            Gx.Device.DynamicTransformedColored[vertexCount++] = new CustomVertex.TransformedColored(x, y, 0.0f, 1.0f, color.ToArgb());
        }

        /// <summary>
        /// Fills four trapezoids between the window edges and the frame (top, right, bottom, left)
        /// with two triangles each. That makes 24 vertices, matching the 6 × 4 locked, and it
        /// covers everything outside the frame while leaving the frame's inside untouched.
        /// </summary>
        private void FillFrame(IGraphics graphics, Color color, int x, int y, int width, int height)
        {
            int frameW = graphics.Width;
            int frameH = graphics.Height;
            vertexCount = 0;

            Gx.Device.DynamicSmall.Lock(6 * 4, Gx.Device.DynamicTransformedColored);

            AddVertex(0, 0, color);
            AddVertex(x, y, color);
            AddVertex(frameW, 0, color);
            AddVertex(x, y, color);
            AddVertex(frameW, 0, color);
            AddVertex(x + width, y, color);

            AddVertex(x + width, y, color);
            AddVertex(frameW, 0, color);
            AddVertex(frameW, frameH, color);
            AddVertex(x + width, y, color);
            AddVertex(frameW, frameH, color);
            AddVertex(x + width, y + height, color);

            AddVertex(x + width, y + height, color);
            AddVertex(frameW, frameH, color);
            AddVertex(0, frameH, color);
            AddVertex(x + width, y + height, color);
            AddVertex(0, frameH, color);
            AddVertex(x, y + height, color);

            AddVertex(x, y + height, color);
            AddVertex(0, frameH, color);
            AddVertex(0, 0, color);
            AddVertex(x, y + height, color);
            AddVertex(0, 0, color);
            AddVertex(x, y, color);

            Gx.Device.DynamicSmall.Unlock();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColored.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, vertexCount);
        }

        private void RenderRectangle(IGraphics graphics, Color color, int x, int y, int width, int height)
        {
            float z = 0.0f;
            float rhw = 1.0f;
            int intColor = color.ToArgb();
            GraphicsBufferTransformedColored vertexBuffer = Gx.Device.DynamicTransformedColored;

            // Five vertices, with the last repeating the first to close the strip; the half-pixel
            // offset puts the lines on pixel centres.
            Gx.Device.DynamicSmall.Lock(5, vertexBuffer);
            vertexBuffer[0] = new CustomVertex.TransformedColored(x + 0.5f, y + 0.5f, z, rhw, intColor);
            vertexBuffer[1] = new CustomVertex.TransformedColored(x + 0.5f + width, y + 0.5f, z, rhw, intColor);
            vertexBuffer[2] = new CustomVertex.TransformedColored(x + 0.5f + width, y + 0.5f + height, z, rhw, intColor);
            vertexBuffer[3] = new CustomVertex.TransformedColored(x + 0.5f, y + 0.5f + height, z, rhw, intColor);
            vertexBuffer[4] = new CustomVertex.TransformedColored(x + 0.5f, y + 0.5f, z, rhw, intColor);
            Gx.Device.DynamicSmall.Unlock();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColored.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.LineStrip, 0, 5);
        }

        private void RenderDashedRectangle(IGraphics graphics, int left, int top, int width, int height, Color color1, Color color2)
        {
            Vector2[] vertices = new Vector2[]
            {
                new Vector2(left, top),
                new Vector2(left+width, top),
                new Vector2(left+width, top+height),
                new Vector2(left, top+height),
                new Vector2(left, top)
            };
            ICustomLine customLine = ((GraphicsScene)graphics).CustomLine;

            // The outline is drawn twice, with the pattern in one colour and its complement in the
            // other, so each dash gap of the first pass is filled by the second.
            using (CustomLine.Pen pen = new CustomLine.Pen(customLine, 1, pattern, 1, true))
                customLine.Draw(vertices, color1);
            using (CustomLine.Pen pen = new CustomLine.Pen(customLine, 1, ~pattern, 1, true))
                customLine.Draw(vertices, color2);

            // The pattern is static and is inverted after every draw, so the colours swap on each
            // render and the dashes appear to march.
            pattern = ~pattern;
        }

        public override Cursor Cursor
        {
            get
            {
                // A single shared cursor is loaded on first use; if it exposes no Cursor, the
                // default arrow is returned.
                if (cursor == null)
                    cursor = new ColorCursor(Assembly.GetExecutingAssembly(), "OblaLio.Resources.ZoomInCursor.cur");
                return cursor.Cursor ?? Cursors.Default;
            }
        }

        public override bool IsTransient
        {
            get { return true; }
        }

        private int Width
        {
            // These sizes come from the clamped points and are absolute, so dragging in any
            // direction gives the same box.
            get { return Math.Abs(downPoint.X - cursorPoint.X); }
        }

        private int Height
        {
            get { return Math.Abs(downPoint.Y - cursorPoint.Y); }
        }

        private bool dragging;
        private Point downPoint;
        private Point cursorPoint;

        static private int pattern = 0x0F0F0F0F;
        static private ColorCursor cursor = null;
        private int vertexCount;
    }
}
