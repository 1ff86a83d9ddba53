/*
 * Turns circle-style input into a sphere: the first vertex is the centre and the end vertex sets
 * the radius. When creation completes with two distinct vertices, a SketchSphereCommand is built
 * from the design context, the centre and end points, and the active Sketch3dGeometryTool's
 * extrude settings, then executed on the session. Rendering draws a translucent sphere preview
 * before the inherited circle drawing. In Top section mode the handler swaps in its own 3D snap
 * provider and the NoSketch snap settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    internal class SphereHandler : CircleHandler
    {
        private readonly SnapProvider3D snapProvider;

        public SphereHandler(IInteractionWindow interactionWindow)
            : base(interactionWindow, false)
        {
            snapProvider = new SnapProvider3D(this);
        }

        public override SketchExtrudeMode ExtrudeMode
        {
            get { return SketchExtrudeMode.None; }
        }

        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            if (Vertices.Count < 2 || !complete)
                return EmptyCollection<ISketchCurve>.Default;
            // Coincident start and end points give no sphere, so creation falls back to the
            // inherited circle behaviour.
            if (StartVertex == EndVertex)
                return base.Create(complete);
            var context = CurrentContext as IDesignContext;
            if (context == null)
                return EmptyCollection<ISketchCurve>.Default;
            // Defaults used when the active tool is not a Sketch3dGeometryTool: ChangeFace and no
            // near-side restriction.
            var em = ExtrudeType.ChangeFace;
            var nearSideBodyOnly = false;
            Sketch3dGeometryTool tool = Window.ActiveTool as Sketch3dGeometryTool;
            if (tool != null)
            {
                em = tool.ExtrudeMode;
                nearSideBodyOnly = tool.NearSideBodyOnly;
            }
            var command = new SketchSphereCommand(Window.RootContext, context, em, StartVertex, EndVertex, nearSideBodyOnly);
            if (complete)
            {
                Window.Session.ExecuteCommand(command);
                return EmptyCollection<ISketchCurve>.Default;
            }
            Window.Session.ApplyCommand(command);
            return EmptyCollection<ISketchCurve>.Default;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (Window == null)
                return true;
            // The preview is skipped until a centre and a positive radius exist, so a zero-size
            // sphere is never drawn.
            if (Vertices.Count > 1 && Accuracy.LengthIsPositive(Radius))
            {
                var color = CurrentContext.CreationColor ??
                            AppearanceHelper.GetColor(CurrentContext.CurrentLayer, CurrentContext.VisualOverrides);
                // Two passes over the same sphere: alpha 50 of 255 with normal depth testing, then
                // alpha 180 with DepthBuffer.Back.
                render.DrawSphere(StartVertex, Radius, Color.FromArgb(50, color), DepthBuffer.Normal, true, true, true);
                render.DrawSphere(StartVertex, Radius, Color.FromArgb(180, color), DepthBuffer.Back, true, false, true);
            }
            base.Render(render, pixelSize, highLight);
            return true;
        }

        /// <summary>
        /// Used when the cursor ray hits nothing.
        /// </summary>
        protected override Point3D? TryConvertCursorRayFallback(ILine ray)
        {
            // In state 1 the centre is placed, so the point on the ray nearest the centre is
            // returned and the radius keeps following the cursor in empty space.
            if (CurrentState == 1)
                return ray.ProjectPoint(StartVertex).Point;
            return base.TryConvertCursorRayFallback(ray);
        }

        public override ICollection<ISnapProvider> SnapProviders
        {
            get
            {
                // In Top section mode the 3D snap provider is the only provider; other modes keep
                // the inherited list.
                if (Window.SectionMode == SectionMode.Top)
                {
                    return new ISnapProvider[] { snapProvider };
                }
                return base.SnapProviders;

            }
        }

        protected override SnapSettings OverrideSnapSettings
        {
            get
            {
                if (Window.SectionMode == SectionMode.Top)
                {
                    return SnapSettings.NoSketch;
                }
              
                // Other modes return null here, so no override is given.
                return null;

            }
        }
    }
}
