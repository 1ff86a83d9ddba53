/*
 * Builds a cylinder from three picks: the first two vertices are the ends of the axis and the
 * third sets the radius. Until a distinct third point exists, creation defers to the inherited
 * three-point rectangle. Once it does, a Sketch3PointCylinderCommand is built with the active
 * Sketch3dGeometryTool's extrude settings. On completion the command is executed and, when the
 * LegacyBehavior check passes outside section-on mode, offset dimensions are attached to the
 * resulting side and end curves. Render previews the cylinder and its base rectangle. Snapping and
 * creation dimensions are adjusted to match the axis-then-radius input.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    internal class ThreePtCylinderHandler : ThreePtRectangleHandler
    {
        private readonly ThreePtCylinderSnapProvider snapProvider;

        public ThreePtCylinderHandler(IInteractionWindow interactionWindow)
            : base(interactionWindow)
        {
            snapProvider = new ThreePtCylinderSnapProvider(this);
        }

        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            if (Vertices.Count < 2)
                return EmptyCollection<ISketchCurve>.Default;
            // Count == 2 is tested first so that Vertices[2] is only read when it exists; a third
            // point equal to the second gives no radius and is drawn as a rectangle.
            if (Vertices.Count == 2 || Vertices[1] == Vertices[2])
                return base.Create(complete);
            var context = CurrentContext as IDesignContext;
            if (context == null)
                return EmptyCollection<ISketchCurve>.Default;
            // Defaults used when the active tool is not a Sketch3dGeometryTool.
            var em = ExtrudeType.ChangeFace;
            var nearSideBodyOnly = false;
            Sketch3dGeometryTool tool = Window.ActiveTool as Sketch3dGeometryTool;
            if (tool != null)
            {
                em = tool.ExtrudeMode;
                nearSideBodyOnly = tool.NearSideBodyOnly;
            }
            var command = new Sketch3PointCylinderCommand(Window.RootContext, context, em, Vertices[0], Vertices[1], Vertices[2], nearSideBodyOnly);
            if (complete)
            {
                Window.Session.ExecuteCommand(command);

                if (LegacyBehavior.IsCurrent(1.172) && Window.SectionMode != SectionMode.On)
                {
                    var plane = context.SketchingPlane;
                    // Without a sketching plane, a plane is derived from the two axis points and
                    // the screen Z direction.
                    if (plane == null)
                        plane = UIDimensionHelper.GetPlaneFromTwoPointsAndDirZ(Vertices[0], Vertices[1],
                            context.ActiveGraphics.ScreenDirZ);
                    if (command.SideCurve != null)
                    {
                        // The side curve is dimensioned within all curves of its parent, the end
                        // curve on its own.
                        var dragContext = new SketchDragContext(command.SideCurve.Parent.SketchCurves, plane);
                        SketchCurveOffsetDimension.SetupOffsetDimension(Window, command.SideCurve, dragContext, false);
                    }
                    if (command.EndCurve != null)
                    {
                        var dragContext = new SketchDragContext(ListHelper.Create(new ISketchCurve[] { command.EndCurve }), plane);
                        var dimension = SketchCurveOffsetDimension.SetupOffsetDimension(Window, command.EndCurve, dragContext, false);
                        // Places the end dimension's base point at the start vertex shifted by the
                        // second-to-third offset.
                        dimension.TrySetBasePoint(Vertices[0] + (Vertices[2] - Vertices[1]));
                    }
                }

                return EmptyCollection<ISketchCurve>.Default;
            }
            Window.Session.ApplyCommand(command);
            return EmptyCollection<ISketchCurve>.Default;
        }

        protected override Point3D? TryConvertCursorRayFallback(ILine ray)
        {
            // After the first pick, an empty-space cursor maps to the point on the ray nearest the
            // start vertex.
            if (CurrentState > 0)
                return ray.ProjectPoint(StartVertex).Point;
            return base.TryConvertCursorRayFallback(ray);
        }

        public override ICollection<ISnapProvider> SnapProviders
        {
            get
            {
                if(Window.SectionMode == SectionMode.Top)
                {
                    return CollectionHelper.Create<ISnapProvider>(snapProvider);
                }

                // Outside Top mode every inherited provider is kept except the rectangle ratio
                // snap.
                return CollectionHelper.Create<ISnapProvider>(base.SnapProviders.Filter(p => !(p is ThreePtRectangleRatioSnapProvider)));
            }
        }

        public override SketchExtrudeMode ExtrudeMode
        {
            get { return SketchExtrudeMode.None; }
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (Window == null)
                return true;
            if (Vertices.Count > 1)
            {
                Point3D start = Vertices[0];
                Point3D mid = Vertices[1];
                // The radius is the part of mid→end perpendicular to the axis. Example: start
                // (0,0,0), mid (2,0,0), end (3,2,0) gives xv (2,0,0) and yv (1,2,0). Their cross
                // product points along (0,0,1), and crossing xv with that gives yDir (0,-1,0).
                // |yDir·yv| = 2.
                Vector xv = new Vector(start, mid);
                Vector yv = new Vector(mid, EndVertex);
                Vector a = Vector.Cross(xv, yv);
                a = Vector.Cross(xv, a.Direction);
                var yDir = a.Direction;
                var radius = Math.Abs(Vector.Dot(yDir, yv));
                var color = CurrentContext.CreationColor ??
                            AppearanceHelper.GetColor(CurrentContext.CurrentLayer, CurrentContext.VisualOverrides);
                var offset = radius * yDir;
                // Rectangle around the axis, offset by the radius on both sides, drawn with the
                // cylinder as its cross-section.
                Point3D[] basePts = new Point3D[] { start - offset, mid - offset, mid + offset, start + offset };
                render.DrawCylinder(start, mid, radius, Color.FromArgb(140, color), DepthBuffer.Normal, true, true, true);
                render.FillRectangle(basePts, Color.FromArgb(100, color), true, false);
            }
            base.Render(render, pixelSize, highLight);
            return true;
        }

        protected override void InitializeCreationDimensions()
        {
            // Existing dimensions are removed first so dimensions from earlier states do not pile
            // up.
            RemoveSketchDimensions();
            // In state 2, the radius step, a dimension is shown on a line through the start vertex
            // along the axis direction and given focus; other states use the rectangle's
            // dimensions.
            if (CurrentState == 2)
            {
                var dimension = new SketchReferenceCurveDimension(this, Window.RootUIObject,
                    new Line(StartVertex, (Vertices[1] - StartVertex).Direction), true,
                    (Vertices[1] - StartVertex).Direction);
                Window.RootUIObject.Add(dimension);
                Window.RootUIObject.AdvanceFocus();
            }
            else
                base.InitializeCreationDimensions();
        }
    }
}
