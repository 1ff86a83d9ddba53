/*
 * Draws a nominal boundary condition only when it is alive, has its implementor set and is in the
 * active solution. Under a custom highlight, it first draws the faces, bodies, meshes and mesh
 * points the condition applies to in light coral, expanding named selections into their primary
 * items. For a remote condition, it also draws the origin reference and a blue sphere at the
 * origin. BoundaryConditionRenderItem then draws the condition itself. All of this runs with the
 * depth buffer set to render-only, and hit testing throws.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;


namespace OblaLio.UserInterface
{
    [Extension(typeof(INominalBoundaryCondition))]
    public class NominalBoundaryConditionDrawMethods : IDrawMethods
    {
        /// <summary>
        /// The constructor is private, so Instance is the only object this class creates.
        /// </summary>
        private NominalBoundaryConditionDrawMethods() { }
        internal static NominalBoundaryConditionDrawMethods Instance = new NominalBoundaryConditionDrawMethods();
        
        public void Draw(DrawMethodsParams data)
        {
            var bc = data.Master as INominalBoundaryCondition;
            if (bc == null || !NominalHelper.IsAlive(bc))
                return;

            if (!bc.IsImplementorSet || !bc.IsInActiveSolution)
                return;
            // The prior depth mode is kept so it can be restored after drawing.
            var oldState =data.Scene.SetDepthBuffer(DepthBuffer.RenderOnly);
            #region Lazy draw of surfaces and vertices associated with the bc
            if (data.SelectionStyle.IsCustomHighlight)
            {
                // Default conditions take their targets from DefaultBCEvals, others from Evals.
                IEnumerable<IEvaluation> evals = bc.IsDefaultBc ? bc.DefaultBCEvals : bc.Evals;

                Action<IEvaluation> lazyDraw = (eval) =>
                    {
                        // Only these four kinds are highlighted; other evaluations are skipped
                        // silently.
                        if (eval is INominalFace || eval is INominalBody || eval is IMesh ||
                            eval is IPersistentMeshPoint)
                        {
                            if (!NominalHelper.IsAlive(eval))
                                return;
                            // The caller's selection type is kept, but the colour is replaced by
                            // light coral.
                            data.Scene.DrawObject(eval, new SelectionStyle(data.SelectionStyle.Type, System.Drawing.Color.LightCoral));
                        }
                    };
                foreach (var eval in evals)
                {
                    // A named selection is not drawn itself; its primary members are, and then the
                    // loop moves on.
                    var sel = eval as INamedSelection;
                    if (sel != null)
                    {
                        foreach (var child in sel.PrimarySelection)
                            lazyDraw(child);
                        continue;
                    }

                    lazyDraw(eval);
                }

                var remoteBC = bc as IRemoteCondition;
                if (remoteBC != null && NominalHelper.IsAlive(remoteBC.OriginReference))
                {
                    data.Scene.DrawObject(remoteBC.OriginReference, new SelectionStyle(SelectionType.Primary, Color.Blue));
                    Point3D point = remoteBC.Origin;
                    if (point.IsSet)
                    {
                        // The sphere radius is five pixels at the origin's depth, so a pixel size
                        // of 0.2 gives a radius of 1.0 and the sphere keeps its screen size when
                        // zooming.
                        double sacle = data.Scene.GetPixelSize(point);
                        data.Scene.DrawSphere(point, 5 * sacle, Color.Blue, DepthBuffer.RenderOnly, false, false, true);
                    }
                }
            }
            #endregion
            BoundaryConditionRenderItem.Draw(bc, data.SelectionStyle, data.Scene);
            // When depth was already render-only, nothing is restored; otherwise the depth buffer
            // is cleared before the old mode is set back.
            if (oldState != DepthBuffer.RenderOnly)
            {
                data.Scene.ClearDepthBuffer();
                data.Scene.SetDepthBuffer(oldState);
            }
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            // Hit testing always throws here, so selection must not be routed through this class.
            throw new Exception("Deprecated");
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
