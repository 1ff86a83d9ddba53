/*
 * Renders coordinate-system axes, point-pattern members, car-grid presentations and their extents
 * and line handles, and ray-tests them for picking. Each class is an IDrawMethods extension for
 * one evaluation interface. Draw paints the subject into a GraphicsScene, and GetSelectionHit
 * tests an ICursorRay against the same geometry, returning a SelectionHit with the hit point and
 * ray parameter, or null for a miss. The axis code shares its sizing through a pixel size times a
 * length factor, so axes keep a constant on-screen length whatever the zoom. Every class returns
 * false from QuickRejectChildren and RenderingIsClipped.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Color = System.Drawing.Color;

namespace OblaLio.UserInterface
{
    // ////////////////////////////////////////
    // CoordinateSystemAxisDrawMethods
    // ////////////////////////////////////////
    [Extension(typeof(ICoordinateSystemAxis))]
    public class CoordinateSystemAxisDrawMethods : CoordinateSystemAndAxisDrawMethods, IDrawMethods
    {
        /// <summary>
        /// Singleton instance of the draw methods class.
        /// </summary>
        public static CoordinateSystemAxisDrawMethods Instance = new CoordinateSystemAxisDrawMethods();

        // ////////////////////////////////////////
        // Draw
        // ////////////////////////////////////////
        public void Draw(DrawMethodsParams data)
        {
            // Draws one axis of a coordinate system. The direct cast means a Master that is not an
            // ICoordinateSystemAxis gives a null axis here and fails on the next line.
            ICoordinateSystemAxis axis = data.Master as ICoordinateSystemAxis;
            ICoordinateSystem cs = axis.CoordinateSystem;
            IHostWindow hostWindow = data.Scene.HostWindow;

            // An invisible world origin draws nothing; GetSelectionHit makes the same check, so
            // such an axis can neither be seen nor picked.
            if (IsInvisibleWorldOrigin(cs, data.Scene.HostWindow))
                return;

            CoordinateSystemDrawMethodsParams parameters = GetParameters(data);

            // Highlighting is on whenever the next selection type includes any manipulator
            // selection type (the Secondary | Custom bits of the Rotate, Direction and Sweep buckets).
            bool highlight = (hostWindow.NextSelectionType & (SelectionType.Secondary | SelectionType.Custom)) != 0;

            // pixelSize is the world length of one screen pixel at the axis, scaled later by DPI;
            // every shaft and cone size derives from it.
            double pixelSize;
            Point3D center = Origin;
            GraphicsScene.RenderMatrices savedMatrices = null;

            GraphicsScene scene = parameters.scene;
            AxisColor xColor = scene.AxisXColor;
            AxisColor yColor = scene.AxisYColor;
            AxisColor zColor = scene.AxisZColor;

            // For the default system in a non-perspective view, the axis is drawn at a fixed
            // depth. The origin's screen position is kept, the render matrices are swapped for the
            // projection's rotation part, and depth is forced to 0.75 before unprojecting. The
            // axis then sits at a constant screen depth and scale instead of its true world depth.
            if (cs.IsDefault && !scene.IsPerspectiveView)
            {
                // The matrices are saved first because the following steps replace them; the
                // restore at the end depends on this reference being non-null.
                savedMatrices = scene.SaveRenderMatrices();
                scene.Project(ref center);
                scene.SetRenderMatrices(scene.Projection.RotationElement);
                center.Z = 0.75;
                scene.Unproject(ref center);
                // The pixel size must be read after the matrices are swapped, so it matches the
                // rotation-only projection the axis is drawn with.
                pixelSize = scene.GetPixelSizeAtOrigin() * parameters.pixelSizeDiv;
            }
            else
            {
                pixelSize = parameters.pixelSize;
            }

            // Example: pixelSize 0.01 with DpiScale 1.5 gives 0.015, so every derived thickness
            // grows by half on high-DPI screens.
            pixelSize *= scene.DpiScale;

            // cylFactor is the shaft length in pixels, taken from user settings. coneFactor is the
            // arrowhead length in pixels. Example: cylFactor 60 and pixelSize 0.01 put the shaft
            // tip 0.6 units from the center.
            int cylFactor = ApplicationSettings.Default.CoordSysAxisLength;
            int coneFactor = 20;

            switch (axis.AxisId)
            {
                case AxisId.X:
                    DrawAxis(highlight, center, Direction.DirX, cylFactor, coneFactor, parameters.transformation, scene,
                             parameters.selectionStyle, pixelSize, xColor);
                    break;

                case AxisId.Y:
                    DrawAxis(highlight, center, Direction.DirY, cylFactor, coneFactor, parameters.transformation, scene,
                             parameters.selectionStyle, pixelSize, yColor);
                    break;

                case AxisId.Z:
                    // A left-handed system points its Z axis the other way, so the arrow is
                    // flipped while X and Y stay as they are.
                    Direction zDir = cs.IsLeftHanded ? -Direction.DirZ : Direction.DirZ;
                    DrawAxis(highlight, center, zDir, cylFactor, coneFactor, parameters.transformation, scene,
                             parameters.selectionStyle, pixelSize, zColor);
                    break;
            }

            // Only the fixed-depth branch replaced the matrices, so only it needs them back; other
            // scene drawing relies on the original matrices being in place again.
            if (savedMatrices != null)
            {
                scene.RestoreRenderMatrices(savedMatrices);
            }
        }

        /// <summary>
        /// Draws an axis as a cylinder shaft plus a cone head, in layers chosen by selection style.
        /// alt is the manipulator-highlight flag from Draw and false from the overloads. dest is
        /// the shaft tip, cylFactor pixels along dir. coneEnd comes from GetAxisEndPoint with both
        /// factors. All points and the pixel size pass through trans before drawing. The blend
        /// state is read here and restored at the end, so callers keep their own.
        /// </summary>
        public static void DrawAxis(bool alt, Point3D origin, Direction dir, int cylFactor, int coneFactor,
                                    Matrix trans, IGraphics gx, SelectionStyle style, double pixelSize,
                                    AxisColor axisColor)
        {
            Point3D dest = trans * (origin + cylFactor * pixelSize * dir);
            Point3D coneEnd = trans * GetAxisEndPoint(pixelSize, cylFactor, coneFactor, origin, dir);
            origin = trans * origin;
            pixelSize = trans * pixelSize;

            int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            // Highlighted and selected: a thick main-colour shaft, then a thinner secondary-colour
            // layer drawn over it, then a translucent halo when secondary or alt. Example:
            // pixelSize 0.01 gives main shaft size 0.03 and cone 0.055, inner shaft 0.015 and cone
            // 0.035, and halo 0.04. These layers use DepthBuffer.Write rather than the ZTest used
            // by the unhighlighted styles below.
            if (style.IsHighlight || style.IsCustomHighlight)
            {
                Color color;
                double outerSize;
                double innerSize;
                if (style.IsPrimary || style.IsSecondary)
                {
                    color = axisColor.MainColor;
                    outerSize = pixelSize * 3;
                    innerSize = pixelSize * 5.5f;

                    gx.DrawCylinder(origin, dest, outerSize, color, DepthBuffer.Write, false, false, true);
                    gx.DrawCone(dest, coneEnd, innerSize, 0, color, DepthBuffer.Write, false, false, true);

                    outerSize = pixelSize*1.5f;
                    innerSize = pixelSize*3.5f;
                    // Draw sub axis
                    Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                    // The inner layer is fully opaque only for a secondary selection without
                    // manipulator highlighting; otherwise alpha 180 lets the main colour show
                    // through.
                    if (style.IsSecondary && !alt)
                    {
                        color = Color.FromArgb(255, axisColor.SecondaryColor);
                    }
                    else
                    {
                        color = Color.FromArgb(180, axisColor.SecondaryColor);
                    }

                    gx.DrawCylinder(origin, dest, outerSize, color, DepthBuffer.Write, false, false, true);
                    gx.DrawCone(dest, coneEnd, innerSize, 0, color, DepthBuffer.Write, false, false, true);

                    if (style.IsSecondary | alt)
                    {
                        outerSize = pixelSize * 4;
                        color = Color.FromArgb(100, ColorHelper.BlendColors(axisColor.MainColor, axisColor.BlendColor, 100));
                        gx.DrawCylinder(origin, dest, outerSize, color, DepthBuffer.Write, false, false, true);
                    }
                }
                else
                {
                    // Highlighted but not selected: a wide secondary-colour layer sits under a
                    // thin main-colour core. alt shifts both colours toward BlendColor, so a
                    // manipulator hover looks different from a plain highlight.
                    outerSize = pixelSize * 3.5f;
                    innerSize = pixelSize * 6;
                    // Draw sub axis
                    if (alt)
                    {
                        color = Color.FromArgb(180, ColorHelper.BlendColors(axisColor.SecondaryColor, axisColor.BlendColor, 150));
                    }
                    else
                    {
                        color = Color.FromArgb(190, axisColor.SecondaryColor);   
                    }
                    
                    gx.DrawCylinder(origin, dest, outerSize, color, DepthBuffer.Write, false, false, true);
                    gx.DrawCone(dest, coneEnd, innerSize, 0, color, DepthBuffer.Write, false, false, true);

                    outerSize = pixelSize*1.5f;
                    innerSize = pixelSize*3.5f;
                    if (alt)
                    {
                        color = ColorHelper.BlendColors(axisColor.MainColor, axisColor.BlendColor, 200);
                    }
                    else
                    {
                        color = axisColor.MainColor;
                    }
                    gx.DrawCylinder(origin, dest, outerSize, color, DepthBuffer.Write, false, false, true);
                    gx.DrawCone(dest, coneEnd, innerSize, 0, color, DepthBuffer.Write, false, false, true);
                }
            }
            else if (style.IsPrimary || style.IsSecondary)
            {
                // Selected without highlight: a single main-colour arrow with size 2 and cone size
                // 5. A secondary selection adds an alpha-100 halo around the shaft, with no cone.
                Color color = axisColor.MainColor;
                double outerSize = pixelSize * 2;
                double innerSize = pixelSize * 5.0f;

                gx.DrawCylinder(origin, dest, outerSize, color, DepthBuffer.ZTest, true, true, true);
                gx.DrawCone(dest, coneEnd, innerSize, 0, color, DepthBuffer.ZTest, true, true, true);

                if (style.IsSecondary)
                {
                    outerSize = pixelSize * 4;
                    color = Color.FromArgb(100, ColorHelper.BlendColors(axisColor.MainColor, axisColor.BlendColor, 100));
                    gx.DrawCylinder(origin, dest, outerSize, color, DepthBuffer.ZTest, true, true, true);
                }
            }
            else
            {
                // Plain style: a thin arrow whose shaft alpha comes from axisAlpha while the cone
                // keeps the opaque main colour.
                double outerSize = pixelSize*1.5f;
                double innerSize = pixelSize*3.5f;
                Color color = Color.FromArgb(axisAlpha, axisColor.MainColor);
                gx.DrawCylinder(origin, dest, outerSize, color, DepthBuffer.ZTest, true, true, true);
                gx.DrawCone(dest, coneEnd, innerSize, 0, axisColor.MainColor, DepthBuffer.ZTest, true, true, true);
            }

            Gx.Device.SetBlendState(blendState);
        }

        /// <summary>
        /// Convenience overload: it takes the axis colour and pixel size from the graphics object
        /// and uses an identity transform, no highlight and no selection style.
        /// </summary>
        public static void DrawAxis(IGraphics gx, AxisId id, Point3D origin, Direction dir, int cylFactor, int coneFactor)
        {
            AxisColor axisColor = gx.GetAxisColor(id);
            DrawAxis(false, origin, dir, cylFactor, coneFactor, Matrix.Identity, gx, SelectionStyle.None, gx.PixelSize, axisColor);
        }

        /// <summary>
        /// Same as the overload above, but the caller supplies the selection style.
        /// </summary>
        public static void DrawAxis(IGraphics gx, AxisId id, Point3D origin, Direction dir, int cylFactor, int coneFactor, SelectionStyle style)
        {
            AxisColor axisColor = gx.GetAxisColor(id);
            DrawAxis(false, origin, dir, cylFactor, coneFactor, Matrix.Identity, gx, style, gx.PixelSize, axisColor);
        }

        // ////////////////////////////////////////
        // GetSelectionHit
        // ////////////////////////////////////////
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            // Picks an axis by testing the ray against a two-point polyline along it. The cast to
            // CursorRay means any other ICursorRay implementation throws here.
            CursorRay cr = (CursorRay)cursorRay;
            GraphicsScene scene = cr.View;

            ICoordinateSystemAxis axis = subject as ICoordinateSystemAxis;
            ICoordinateSystem cs = axis.CoordinateSystem;
            if (IsInvisibleWorldOrigin(cs, scene.HostWindow))
                return null;

            // The pick size is measured at the frame origin and adjusted by GetPixelSizeAdjust for
            // default systems. This is the hit-test counterpart of the fixed-depth sizing in Draw.
            IFrame frame = ((IFramedEvaluation)axis.CoordinateSystem).Frame;
            double fineSelect = GetPixelSizeAdjust(scene, cs.IsDefault);
            double pixelSize = scene.GetPixelSize(frame.Origin) * fineSelect;

            // For a transform occurrence, m maps the master into the occurrence; otherwise
            // identity leaves the frame transform alone.
            ITransformOcc transOcc = axis as ITransformOcc;
            Matrix m = Matrix.Identity;
            if (transOcc != null)
                m = transOcc.TransformFromMaster;

            // tr maps world space into the axis frame's local space. Moving the ray by tr lets the
            // test use Origin and the unit directions, just as Draw does.
            Matrix tr = Matrix.CreateTransformToFrame(((IFramedEvaluation)axis.CoordinateSystem).Frame).Inverse*m;

            cr = tr * cr;

            // offsetFactor keeps the start of the pick polyline some pixels out from the origin.
            // When LegacyBehavior.IsLegacy(1.285) holds, the polyline starts at the origin itself.
            int offsetFactor = axisoffsetfactor;
            // fix a bug that caused 1 pixel regions near the CS's to be snapped to,
            // Problematic since no visual feedback that you're on an axis
            if (LegacyBehavior.IsLegacy(1.285))
                offsetFactor = 0;

            pixelSize *= scene.DpiScale;
            // These factors must match those used in Draw, or the picked region would not line up
            // with the drawn arrow.
            int cylFactor = ApplicationSettings.Default.CoordSysAxisLength;
            int coneFactor = 20;
            List<Point3D> polyPointList = new List<Point3D>();
            switch (axis.AxisId)
            {
                case AxisId.X:
                    polyPointList.Add(GetAxisEndPoint(pixelSize, offsetFactor, 0, Origin, Direction.DirX));
                    polyPointList.Add(GetAxisEndPoint(pixelSize, cylFactor, coneFactor, Origin, Direction.DirX));
                    break;

                case AxisId.Y:
                    polyPointList.Add(GetAxisEndPoint(pixelSize, offsetFactor, 0, Origin, Direction.DirY));
                    polyPointList.Add(GetAxisEndPoint(pixelSize, cylFactor, coneFactor, Origin, Direction.DirY));
                    break;

                case AxisId.Z:
                    Direction zDir = cs.IsLeftHanded ? -Direction.DirZ : Direction.DirZ;
                    polyPointList.Add(GetAxisEndPoint(pixelSize, offsetFactor, 0, Origin, zDir));
                    polyPointList.Add(GetAxisEndPoint(pixelSize, cylFactor, coneFactor, Origin, zDir));
                    break;
            }
            Point3D pt;
            // The hit point is found in local space. m * tr.Inverse maps it back into the caller's
            // space, and t is its parameter along the transformed ray.
            if (CursorRay.IsSelectPolyline(cr, polyPointList, out pt))
            {
                double t = cr.Ray.ProjectPoint(pt).Param;
                return new SelectionHit(subject, m * tr.Inverse * pt, t);
            }
            return null;
        }

        /// <summary>
        /// Always false, so child evaluations are tested on their own rather than skipped.
        /// </summary>
        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get
            {
                return false;
            }
        }
    }

    // ////////////////////////////////////////
    // PointPatternMemberDrawMethods
    // ////////////////////////////////////////
    [Extension(typeof(IPointPatternMember))]
    public class PointPatternMemberDrawMethods : IDrawMethods
    {
        private bool DontDraw(IPointPatternMember point)
        {
            return false;
        }

        /// <summary>
        /// A member is drawn as a point sprite at its master's position, highlighted when the
        /// style is; members that cannot be hit (no curve) are not drawn.
        /// </summary>
        public void Draw(DrawMethodsParams data)
        {
            // A null Master, a rejection by DontDraw, or a member with no curve draws nothing.
            IPointPatternMember point = data.Master as IPointPatternMember;
            if (point == null || DontDraw(point) || point.Curve == null)
                return;

            SnapAnnotation.RenderSprite(data.Scene,
                data.SelectionStyle.IsHighlight ? CurvePointDrawMethods.HighlitPointSpriteName : CurvePointDrawMethods.PointSpriteName,
                point.Position);
        }

        /// <summary>
        /// Tests the master's position against the ray. A point hit reports ray parameter 0.
        /// </summary>
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            try
            {
                IPointPatternMember pointOcc = subject as IPointPatternMember;
                if (DontDraw(pointOcc))
                    return null;

                // Geometry comes from the master, while the hit reports the occurrence subject, so
                // selection resolves to what the user clicked.
                IPointPatternMember point = pointOcc.GetMaster<IPointPatternMember>();
                if (point.Curve == null)
                    return null;

                if (CursorRay.IsSelectPoint(cursorRay, point.Position))
                {
                    return new SelectionHit(subject, point.Position, 0);
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get
            {
                return false;
            }
        }
    }

    // ////////////////////////////////////////
    // CarGridPresentationDrawMethods
    // ////////////////////////////////////////
    [Extension(typeof(ICarGridPresentation))]
    public class CarGridPresentationDrawMethods : IDrawMethods
    {
        /// <summary>
        /// Unpacks the draw parameters and delegates, so scene code can call the static overloads
        /// directly without a DrawMethodsParams.
        /// </summary>
        public void Draw(DrawMethodsParams data)
        {
            IEvaluation subject = data.Master;
            GraphicsScene scene = data.Scene;
            SelectionStyle selectionStyle = data.SelectionStyle;

            DrawCarGridPresentation(subject, scene, selectionStyle);
        }
		/// <summary>
		/// Draws with black. The type check is repeated in the colour overload, so both entry
		/// points reject non-presentations on their own.
		/// </summary>
		public static void DrawCarGridPresentation(IEvaluation subject, GraphicsScene scene, SelectionStyle selectionStyle)
		{
            var cgp = subject as ICarGridPresentation;

            if(cgp == null)
                return;

			DrawCarGridPresentation(subject, scene, selectionStyle, Color.Black);
		}

		/// <summary>
		/// A subject of another type or a null scene draws nothing; otherwise the scene itself
		/// renders the presentation in the given colour.
		/// </summary>
		public static void DrawCarGridPresentation(IEvaluation subject, GraphicsScene scene, SelectionStyle selectionStyle, Color color)
		{
			var cgp = subject as ICarGridPresentation;

			if(cgp == null)
				return;

			if(scene == null)
				return;

			scene.DrawCarGridPresentation(cgp, color);
		}

        /// <summary>
        /// Always null, so the presentation itself is never picked; picking goes through its handle
        /// children.
        /// </summary>
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get
            {
                return false;
            }
        }
    }

    // ////////////////////////////////////////
    // CarGridExtentsHandleDrawMethods
    // ////////////////////////////////////////
    [Extension(typeof(ICarGridPresentationExtentsHandle))]
    class CarGridExtentsHandleDrawMethods : IDrawMethods
    {
        /// <summary>
        /// The private constructor and the Singleton-backed Instance keep one shared instance of
        /// this stateless class.
        /// </summary>
        private CarGridExtentsHandleDrawMethods()
        {
        }

        public static CarGridExtentsHandleDrawMethods Instance
        {
            get { return Singleton<CarGridExtentsHandleDrawMethods>.Instance; }
        }

        /// <summary>
        /// Draws this handle highlighted and then every sibling handle of the same parent
        /// unhighlighted. Siblings are matched by reference, so the given handle is not drawn
        /// twice. Nothing is drawn without a scene car-grid plane or a parent.
        /// </summary>
        public void Draw(DrawMethodsParams data)
        {
            var scene = data.Scene;
            var extentsHandle = (ICarGridPresentationExtentsHandle) data.Master;
            if (extentsHandle == null)
                return;

            var carGridPresentationPlane = scene.CarGridPresentationPlane;
            if (carGridPresentationPlane == null)
                return;

            var carGridPresentation = extentsHandle.Parent;
            if (carGridPresentation == null)
                return;

            DrawHandle(true, extentsHandle, carGridPresentationPlane, scene);

            foreach (var e in ((IEvaluation) carGridPresentation).GetChildren<ICarGridPresentationExtentsHandle>())
            {
                if(e != extentsHandle)
                    DrawHandle(false, e, carGridPresentationPlane, scene);
            }
        }

        /// <summary>
        /// Chooses a form in order: text first, then points, then lines. Text is drawn only when
        /// highlighted, so sibling handles with text stay hidden. Points become sprites, large
        /// coloured when highlighted and small white otherwise. Lines become a black polyline of
        /// width 4.
        /// </summary>
        private void DrawHandle(bool highlight, ICarGridPresentationExtentsHandle curveHandle, IPlane carGridPresentationPlane, GraphicsScene scene)
        {
            Pair<IRegularTextRun, Matrix>[] tries;
            if (!curveHandle.TryGetText(carGridPresentationPlane, out tries))
            {
                Point3D[] points;
                if (!curveHandle.TryGetPoints(carGridPresentationPlane, out points))
                {
                    if (!curveHandle.TryGetLines(carGridPresentationPlane, out points))
                        return;

                    scene.DrawPolyline(points, false, Color.Black, 4f);
                    return;
                }
                foreach (var pt in points)
                {
                    SnapAnnotation.RenderSprite(scene, highlight ? "OblaLio.Resources.BallLargeColoredHighlit.png"
                           : "OblaLio.Resources.BallSmallWhite.png", pt);
                }
            }
            else
            {
                if (!highlight)
                    return;

                foreach (var tri in tries)
                {
                    scene.DrawRegularTextRun(tri.First, Point3D.Origin, tri.Second, highlight, null);
                }
            }
        }

        /// <summary>
        /// Picks a handle using the same text, points, lines order as DrawHandle. A missing plane
        /// or parent, or geometry that is null or invalid, means no hit.
        /// </summary>
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            var scene = ((CursorRay) cursorRay).View;

            var extentsHandle = (ICarGridPresentationExtentsHandle) subject;
            if (extentsHandle == null)
                return null;

            var carGridPresentationPlane = scene.CarGridPresentationPlane;
            if (carGridPresentationPlane == null)
                return null;

            var cgpPresentation = extentsHandle.Parent;
            if (cgpPresentation == null)
                return null;

            var geometry = cgpPresentation.GetGeometry(carGridPresentationPlane);

            if (geometry == null || !geometry.IsValid)
                return null;

            Point3D[] points;
            Point3D point;
            Pair<IRegularTextRun, Matrix>[] tries;
            if (!extentsHandle.TryGetText(carGridPresentationPlane, out tries))
            {
                if (!extentsHandle.TryGetPoints(carGridPresentationPlane, out points))
                {
                    if (!extentsHandle.TryGetLines(carGridPresentationPlane, out points))
                        return null;

                    // For lines, a polyline hit wins. On a miss, control falls through to test
                    // each line vertex as a point.
                    if (CursorRay.IsSelectPolyline(cursorRay, points, out point))
                    {
                        var t = cursorRay.Ray.ProjectPoint(point).Param;
                        return new SelectionHit(extentsHandle, point, t);
                    }
                }

                // The first vertex within pick range returns a hit; the order of the points array
                // decides which one that is.
                foreach (var p in points)
                {
                    if (CursorRay.IsSelectPoint(cursorRay, p))
                    {
                        var t = cursorRay.Ray.ProjectPoint(p).Param;
                        return new SelectionHit(extentsHandle, p, t);
                    }
                }

                return null;
            }

            // Text is pickable only when the ray meets the display plane. The point found here is
            // overwritten by the triangle tests below.
            if (!geometry.DisplayPlane.TryGetPointInPlane(cursorRay.Ray, out point))
                return null;

            foreach (var tri in tries)
            {
                var text = tri.First;
                var matrix = tri.Second;
                var origin = Point3D.Origin;
                var width = text.Width;
                var height = text.Height;

                // Each text run's rectangle is split into two triangles that share vertices 0 and
                // 1, and the first run and triangle hit wins.
                var p = RenderTextHelper.GetRectangleVertices(origin, width, height, matrix);
                var points1 = new[] {p[0], p[1], p[2]};
                var points2 = new[] {p[0], p[1], p[3]};

                if (CursorRay.IsSelectTriangle(cursorRay, points1, out point))
                {
                    var t = cursorRay.Ray.ProjectPoint(point).Param;
                    return new SelectionHit(extentsHandle, point, t);
                }
                if (CursorRay.IsSelectTriangle(cursorRay, points2, out point))
                {
                    var t = cursorRay.Ray.ProjectPoint(point).Param;
                    return new SelectionHit(extentsHandle, point, t);
                }
            }

            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }

    // ////////////////////////////////////////
    // CarGridLineHandleDrawMethods
    // ////////////////////////////////////////
    [Extension(typeof(ICarGridPresentationLineHandle))]
    class CarGridLineHandleDrawMethods : IDrawMethods
    {
        /// <summary>
        /// Private constructor plus Singleton-backed Instance, as for the extents handle.
        /// </summary>
        private CarGridLineHandleDrawMethods()
        {
        }

        public static CarGridLineHandleDrawMethods Instance
        {
            get { return Singleton<CarGridLineHandleDrawMethods>.Instance; }
        }

        /// <summary>
        /// Draws only this line handle, with no sibling pass, after the same plane and parent
        /// checks as the extents handle.
        /// </summary>
        public void Draw(DrawMethodsParams data)
        {
            var scene = data.Scene;
            var lineHandle = (ICarGridPresentationLineHandle)data.Master;
            if (lineHandle == null)
                return;

            var carGridPresentationPlane = scene.CarGridPresentationPlane;
            if (carGridPresentationPlane == null)
                return;

            var carGridPresentation = lineHandle.Parent;
            if (carGridPresentation == null)
                return;

            DrawHandle(true, lineHandle, carGridPresentationPlane, scene);
        }

        /// <summary>
        /// Handles without a segment draw nothing; otherwise the segment becomes a two-point black
        /// polyline of width 4.
        /// </summary>
        private void DrawHandle(bool highlight, ICarGridPresentationLineHandle curveHandle, IPlane carGridPresentationPlane, GraphicsScene scene)
        {
            if (curveHandle == null)
                return;


            LineSegment segment;
            
            if (!curveHandle.TryGetSegment(out segment))
            {
                return;
            }

            scene.DrawPolyline(new[] { segment.StartPoint, segment.EndPoint }, false, Color.Black, 4f);
        }

        /// <summary>
        /// Line handles are pickable only when the scene allows CarGridLines selection; only an
        /// explicit true passes. After that the checks match the extents handle, and the segment is
        /// tested as a two-point polyline.
        /// </summary>
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            var scene = ((CursorRay)cursorRay).View;
            if (scene.IsSelectionAllowed(CustomSelectionType.CarGridLines) != true)
                return null;

            var lineHandle = (ICarGridPresentationLineHandle)subject;
            if (lineHandle == null)
                return null;

            var carGridPresentationPlane = scene.CarGridPresentationPlane;
            if (carGridPresentationPlane == null)
                return null;

            var cgpPresentation = lineHandle.Parent;
            if (cgpPresentation == null)
                return null;

            var geometry = cgpPresentation.GetGeometry(carGridPresentationPlane);

            if (geometry == null || !geometry.IsValid)
                return null;

            LineSegment segment;

            if (!lineHandle.TryGetSegment(out segment))
            {
                return null;
            }

            Point3D point;
            if (CursorRay.IsSelectPolyline(cursorRay, new[] {segment.StartPoint, segment.EndPoint}, out point))
            {
                var t = cursorRay.Ray.ProjectPoint(point).Param;
                return new SelectionHit(lineHandle, point, t);
            }

            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }
}
