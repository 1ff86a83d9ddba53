/*
 * Draws geometry produced by scripts (a box, a point, a plane, a coordinate frame and a trimmed
 * curve) as UI objects. Every class derives from ScriptUIObject, whose GetFirstHit always returns
 * an empty hit, so these objects are shown but never picked by the cursor. Each subclass keeps the
 * geometry given at construction and draws it in Render with fixed colors and widths, returning
 * true.
 */
using System.Drawing;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

#pragma warning disable 1591

namespace OblaLio
{
    internal abstract class ScriptUIObject : MoveableUIObject
    {
        protected ScriptUIObject(UIObject parent)
            : base(parent)
        { }
        /// <summary>
        /// Returning SelectionHit.Empty for every ray keeps these objects out of hit testing.
        /// </summary>
        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay) => SelectionHit.Empty;
    }
   
    internal class ScriptBox : ScriptUIObject
    {
        public Geometry.Box Box { get; private set; }

        public ScriptBox(UIObject parent, Geometry.Box box)
            : base(parent)
        {
            Box = box;
        }

        /// <summary>
        /// Draws the box's edge polyline in black at width 1.5.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            var boxColor = Color.Black;
            render.DrawPolyline(Box.EdgePolyline.ToArray(), false, boxColor, 1.5f);
            return true;
        }
    }

    internal class ScriptPoint : ScriptUIObject
    {
        public Geometry.Point3D Point { get; private set; }

        public ScriptPoint(UIObject parent, Geometry.Point3D point)
            : base(parent)
        {
            Point = point;
        }

        /// <summary>
        /// Four concentric spots make one marker: a 4 px white spot, a 3 px green dot, a 1 px white
        /// center, and last a 6 px green halo at alpha 80.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            Color color = Color.Green;
            render.DrawSpot(Point, 4f, Color.White);
            render.DrawSpot(Point, 3f, color);
            render.DrawSpot(Point, 1f, Color.White);
            render.DrawSpot(Point, 6f, Color.FromArgb(80, color));
            return true;
        }
    }

    internal class ScriptPlane : ScriptUIObject
    {
        public IPlane Plane { get; private set; }
        private readonly BoxUV _extent;

        public ScriptPlane(UIObject parent, IPlane plane, BoxUV extent)
            : base(parent)
        {
            Plane = plane;
            _extent = extent;
        }
        /// <summary>
        /// The extent is worked out once here from the active window's selected view, so it does
        /// not follow later view changes.
        /// </summary>
        public ScriptPlane(UIObject parent, IPlane plane)
           : base(parent)
        {
            Plane = plane;
            _extent = DatumPlaneDisplay.GetUnboundedExtent(InteractionWindow.ActiveWindow.SelectedView, plane);
        }
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Translucent slate gray fill at alpha 60, limited to the stored extent.
            render.DrawPlane(Plane, _extent, Color.FromArgb(60, Color.LightSlateGray));
            return true;
        }
    }
    internal class ScriptFrame : ScriptUIObject
    {
        public IFrame Frame { get; private set; }

        public ScriptFrame(UIObject parent, IFrame frame)
            : base(parent)
        {
            Frame = frame;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // The axis length comes from application settings; the arrow head length is fixed at
            // 20 for all three axes.
            int axisLength = ApplicationSettings.Default.CoordSysAxisLength;
            int axisHeadLength = 20;
            // Each axis is drawn from the frame origin along its direction with no selection
            // style, followed by its label.
            CoordinateSystemAxisDrawMethods.DrawAxis(render, AxisId.X, Frame.Origin, Frame.DirX, axisLength, axisHeadLength, SelectionStyle.None);
            CoordinateSystemDrawMethods.DrawLabel(render, AxisId.X, Frame.Origin, Frame.DirX, axisLength, axisHeadLength);

            CoordinateSystemAxisDrawMethods.DrawAxis(render, AxisId.Y, Frame.Origin, Frame.DirY, axisLength, axisHeadLength, SelectionStyle.None);
            CoordinateSystemDrawMethods.DrawLabel(render, AxisId.Y, Frame.Origin, Frame.DirY, axisLength, axisHeadLength);

            CoordinateSystemAxisDrawMethods.DrawAxis(render, AxisId.Z, Frame.Origin, Frame.DirZ, axisLength, axisHeadLength, SelectionStyle.None);
            CoordinateSystemDrawMethods.DrawLabel(render, AxisId.Z, Frame.Origin, Frame.DirZ, axisLength, axisHeadLength);
            return true;
        }
    }

    internal class ScriptCurve : ScriptUIObject
    {
        private readonly ITrimmedCurve _trimmedCurve;

        public ScriptCurve(UIObject parent, ITrimmedCurve trimmedCurve)
            : base(parent)
        {
            _trimmedCurve = trimmedCurve;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // The base green is converted to HLS so lightness and saturation can be set. Lightness
            // 0.6 gives a wide 5 px backing line at alpha 120, and lightness 0.15 then gives a
            // thin 0.75 px line drawn over it.
            var color = (ColorHls)Color.FromArgb(255, 143, 175, 143);
            color.Light = 0.6f;
            color.Saturation = 0.75f;
            var backColor = Color.FromArgb(120, (Color)color);
            render.DrawPolyline(this._trimmedCurve.GetPolyline(GraphicsSceneContext.TessellationQuality), false, backColor, 5.0f);

            // backColor already holds a converted Color value, so changing the lightness here
            // affects only the thin line.
            color.Light = 0.15f;
            render.DrawPolyline(this._trimmedCurve.GetPolyline(GraphicsSceneContext.TessellationQuality), false, (Color)color, 0.75f);
            return true;
        }
    }
}
