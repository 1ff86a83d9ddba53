/*
 * Handles that an add-in tool places in the view: a straight arrow along a direction and a
 * circular arrow around an axis. Each one draws itself at a constant on-screen size computed from
 * the pixel size at its anchor point, and gives the same shape as its hit-test curve. Mouse input
 * on any handle marks it as the tool's focused handle and is then passed to the active tool's
 * interaction handler, so the handles hold no drag state themselves.
 */
using System;
using System.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    class AddInHandle : TransformHandle, IAddInHandle
    {
        #region Constructors

        public AddInHandle(IInteractionWindow window, Color color)
            : base("AddInHandle", window)
        {
            // An empty colour falls back to the standard pull-tool handle colour.
            this.color = color.IsEmpty ? PullToolHelper.GetHandleColor(true, true) : color;
        }

        #endregion

        #region Properties

        AddInTool Tool
        {
            // The cast assumes the window's active tool is an AddInTool; any other tool makes it
            // throw.
            get { return (AddInTool)Window.ActiveTool; }
        }

        bool IsSelected
        {
            get { return Tool.FocusedHandle == this; }
        }

        readonly Color color;
        protected Color GetColor(bool highlight)
        {
            // A handle that is neither highlighted nor focused is drawn partly transparent (alpha
            // 150).
            if (!highlight && !IsSelected)
                return Color.FromArgb(150, color);
            return color;
        }
        #endregion

        public override MouseOperation MouseOperation
        {
            get { return MouseOperation.None; }
        }

        public override void MouseDown(ILine cursorRay)
        {
            // Focus is set before forwarding, so IsSelected already holds and the handle draws at
            // full colour during the drag.
            Tool.FocusedHandle = this;
            Tool.InteractionHandler.MouseDown(cursorRay);
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            return Tool.InteractionHandler.MouseMoved(cursorRay);
        }

        public override void EndDrag(ILine cursorRay)
        {
            Tool.InteractionHandler.EndDrag(cursorRay);
        }
    }

    class AddInDirectionHandle : AddInHandle
    {
        #region Constructors

        public AddInDirectionHandle(IInteractionWindow window, Color color, Point3D start, Direction dir)
            : base(window, color)
        {
            this.start = start;
            this.dir = dir;
        }

        #endregion

        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale,
            out double? hitRadius)
        {
            hitRadius = null;
            // The pixelSize argument is replaced by the pixel size at the arrow's start, so length
            // in screen pixels stays fixed while zooming.
            pixelSize = render.OriginalScene.GetPixelSize(start);

            // A zero pixel size yields no curve, so the handle can't be hit.
            if (pixelSize == 0)
                return null;

            double lineLength = PullToolHelper.GetLineLength(render, pixelSize);

            Point3D end = start + lineLength * dir;
            // The hit-test segment matches the drawn arrow: same start, direction and length.
            return new LineSegment(start, end);
        }

        public override bool Render(IGraphics render, double pixelSize, bool highlight)
        {
            pixelSize = render.OriginalScene.GetPixelSize(start);

            // Nothing is drawn when the pixel size is not positive, but true is still returned.
            if (pixelSize > 0)
            {
                double lineLength = PullToolHelper.GetLineLength(render, pixelSize);
                Point3D end = start + lineLength * dir;

                PullToolHelper.DrawArrow(render, start, end, dir, lineLength, GetColor(highlight), CursorHintFlags.None);
            }

            return true;
        }

        #region Fields

        readonly Point3D start;
        readonly Direction dir;

        #endregion
    }

    class AddInAxisHandle : AddInHandle
    {
        #region Constructors

        public AddInAxisHandle(IInteractionWindow window, Color color, Point3D position, Direction dir)
            : base(window, color)
        {
            this.position = position;
            this.dir = dir;
        }

        #endregion

        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize,
            double scale, out double? hitRadius)
        {
            hitRadius = null;
            pixelSize = render.OriginalScene.GetPixelSize(position);

            if (pixelSize == 0)
                return null;

            // The arc radius follows the pixel size at the axis position, so the ring keeps a
            // steady on-screen size.
            double radius = PullToolHelper.CalcRadius(render, pixelSize);

            return PullToolHelper.GetArc(position, dir, radius, Matrix.Identity);
        }

        public override bool Render(IGraphics render, double pixelSize, bool highlight)
        {
            pixelSize = render.OriginalScene.GetPixelSize(position);

            if (pixelSize > 0)
            {
                double radius = PullToolHelper.CalcRadius(render, pixelSize);

                ICircle circle = new Circle(position, dir, radius);
                // The arrowhead is 15 % of the radius, and 3π/2 is passed as the arc angle.
                PullToolHelper.DrawArcArrow(render, pixelSize, Matrix.Identity, circle, radius * 0.15, GetColor(highlight), 3 * Math.PI / 2, CursorHintFlags.None, false);
            }

            return true;
        }

        #region Fields

        readonly Point3D position;
        readonly Direction dir;

        #endregion
    }
}
