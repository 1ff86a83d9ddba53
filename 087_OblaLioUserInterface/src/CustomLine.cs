/*
 * Draws 3D and screen-space polylines through a device line object that it owns and disposes.
 * Begin records the width and caches the combined world and view-projection matrix, which the 3D
 * Draw overloads apply to every vertex. It then starts the line with the scene's screen transform.
 * End closes the batch. The nested Pen wraps that Begin/End pair in a disposable object, so a
 * using block brackets the drawing calls.
 */
using Microsoft.Win32;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using OblaLio.Geometry;
using GDIMatrix = System.Drawing.Drawing2D.Matrix;

namespace OblaLio.UserInterface
{
    public class CustomLine : RememberToDispose, ICustomLine
    {
        private GraphicsScene scene;
        private float width;
        private DxWrapper.Line4 line;
        /// <summary>
        /// Set by Begin; the 3D Draw overloads read it, so they must come after Begin or they use a
        /// stale or default matrix.
        /// </summary>
        private DxWrapper.Matrix4 overallTrans;

        public CustomLine(GraphicsScene scene)
        {
            this.scene = scene;
            this.line = DxWrapper.Gx.Device.CreateLine();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Only a managed dispose releases the device line, and the base dispose still runs
                // if that release throws.
                if (disposing && this.line != null)
                    this.line.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        public float Width
        {
            // Reflects the last Begin call; SetStyle does not change it.
            get { return width; }
        }

        public void SetPattern(int pattern, float scale)
        {
            line.SetPattern(pattern, scale);
        }

        public void SetStyle(float width, float minWidth, int pattern, float patternScale)
        {
            line.SetWidth(width, minWidth);
            line.SetPattern(pattern, patternScale);
        }

        public void Begin(float width, float minWidth, int pattern, float patternScale, bool screen)
        {
            this.width = width;
            // World is applied first, then view-projection, and the result is converted to the
            // Matrix4 kept for Draw.
            DxWrapper.Transform4 trans4 = scene.TransformWorld * scene.TransformViewProj;
            overallTrans = trans4.Matrix4();
            line.Begin(width, minWidth, pattern, patternScale, screen, scene.GetWorldViewProjScreenTransform());
        }

        public void Flush()
        {
            line.Flush();
        }

        public void End()
        {
            line.End();
        }

        public void Draw(DxWrapper.Vector3[] vertexList, Color color)
        {
            // The cached matrix goes in with the vertices, so the vertices stay in world
            // coordinates.
            line.DrawTransform(vertexList, overallTrans, color);
        }

        public void Draw(DxWrapper.Vector3[] vertexList, int start, int count, Color color)
        {
            line.DrawTransform(vertexList, start, count, overallTrans, color);
        }

        public void Draw(DxWrapper.Vector2[] vertexList, Color color)
        {
            // Screen-space vertices are drawn with no transform.
            line.Draw(vertexList, color);
        }

        public class Pen : RememberToDispose
        {
            private ICustomLine customLine;

            public Pen(ICustomLine customLine, float width, int pattern = -1, float patternScale = 1, bool screen = false)
            {
                this.customLine = customLine;
                // Every Pen uses a minimum width of 1.25 and passes its other arguments to Begin.
                customLine.Begin(width, 1.25f, pattern, patternScale, screen);
            }
            
            protected override void Dispose(bool disposing)
            {
                try
                {
                    // End runs only on an explicit dispose, which matches the Begin done in the
                    // constructor.
                    if (disposing)
                        customLine.End();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }
    }
}
