/*
 * Draws the edges of a mesh edge control as thick translucent orange polylines and hit-tests them
 * against the cursor ray. Draw saves the device's depth and blend states, changes them for the
 * whole pass, and restores them after EndThickLine, so later drawing is unaffected. For each edge
 * it looks up per-body display data and chooses between mesh graphics and body graphics.
 * GetSelectionHit does not use the drawn polylines; it asks the modeler body for geometry along
 * the ray and keeps only edges that belong to the control.
 */
using System.Drawing;
using System.Linq;
using DxWrapper;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IAnalysisMeshEdgeControl))]
    public class AnalysisMeshEdgeControlDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            var subject = data.Master as IAnalysisMeshEdgeControl;
            if (!NominalHelper.IsAlive(subject)) return;

            var meshEdgeControlEdges = subject.Edges.Where(nomEdge => NominalHelper.IsAlive(nomEdge));
            if (!meshEdgeControlEdges.Any()) return;

            // SetDepthState and SetBlendState return the previous state, which is held here and
            // restored at the end of Draw.
            var depthStateDefault = Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
            var blendStateDefault = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

            Gx.Device.BeginThickLine();
            // The alpha of 80 makes the orange overlay translucent over the model.
            var edgeColor = Color.FromArgb(80, 255, 106, 0);

            // These three locals act as a per-body cache. They are recomputed only when an edge's
            // parent differs from the previous edge's parent, so edges that share a body are best
            // grouped together.
            INominalBody currentBody = null;
            BodyDisplay currentBodyDisplay = null;
            var isBodyMeshVisible = false;
            var visualOverrides = ((IHasVisualOverrideProvider)data.Scene.HostWindow).VisualOverrides;
            foreach (INominalEdge nomEdge in meshEdgeControlEdges)
            {
                // Cache graphics-relevant data that is statically computed per-parent
                if (!ReferenceEquals(currentBody, nomEdge.Parent))
                {
                    currentBody = nomEdge.Parent;
                    if (GraphicsSceneContext.TryGetActualBodyDisplay(currentBody, out currentBodyDisplay))
                    {
                        // The mesh counts as available only when both mesh objects exist and the
                        // mesh is not pending. For example, a body whose mesh is still pending
                        // falls back to body graphics even if the mesh is shown.
                        isBodyMeshVisible =
                            currentBodyDisplay.melmedexBodyMesh != null &&
                            currentBodyDisplay.melmedexMesh != null &&
                            !currentBodyDisplay.melmedexMesh.pending;
                    }
                    else
                    {
                        isBodyMeshVisible = false;
                    }
                }

                // In case of modeling tool context, find the equivalent nominal edge from the respective occurrence instance
                var edge = data.Occurrence != null
                    ? Occurrence.GetEquivalentOccurrence(data.Occurrence, nomEdge)
                    : nomEdge;
                // The display lookup uses the occurrence-resolved edge, not the nominal one, so
                // the graphics match the instance being drawn.
                var meshEdgeControlDisplay = GraphicsSceneContext.GetMeshEdgeSizeCtrlDisplay(edge, subject);

                // Use body or mesh graphics depending on visibility of the respective body/mesh
                var meshEdgeGraphics = meshEdgeControlDisplay.bodyGraphics;
                // Mesh graphics are used only when three checks all pass: the cached mesh state,
                // the presence of edge mesh graphics, and the body's visibility under the window's
                // visual overrides. Otherwise the body graphics chosen above remain.
                if (isBodyMeshVisible && meshEdgeControlDisplay.meshGraphics != null &&
                    GraphicsSceneContext.IsBodyMeshVisible(edge.Parent, visualOverrides))
                {
                    meshEdgeGraphics = meshEdgeControlDisplay.meshGraphics;
                }

                // Only the first polyline of the chosen graphics is drawn. It is flushed so that
                // this pass completes under the current depth state before the state changes.
                Gx.Device.DrawThickPolyLine(meshEdgeGraphics[0], -5.0, edgeColor);
                Gx.Device.FlushThickLine();

                // For backfacing use biased port
                Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);
                // The same polyline is drawn a second time under a different depth state and a
                // biased render state with no culling. The previous render state is kept for the
                // restore below.
                var renderStateDefault = Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBiasN4096Slope0Cullnone);
                Gx.Device.DrawThickPolyLine(meshEdgeGraphics[0], -5.0, edgeColor);
                Gx.Device.FlushThickLine();

                // Each edge's second pass is undone before the next edge starts, so every edge
                // begins from the same depth and render state.
                Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
                Gx.Device.SetRenderState(renderStateDefault);
            }

            Gx.Device.EndThickLine();

            // The saved states are restored only after EndThickLine.
            Gx.Device.SetDepthState(depthStateDefault);
            Gx.Device.SetBlendState(blendStateDefault);
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            // The cast throws if the subject is not a mesh edge control.
            var meshEdgeControl = (IAnalysisMeshEdgeControl)subject;
            // Each entry pairs a body with the nominal edges of this control on that body.
            foreach (var kvp in GraphicsSceneContext.GetMeshEdgeSizeCtrlEdges(meshEdgeControl))
            {
                var body = kvp.Key;
                var bodyDisplay = GraphicsSceneContext.GetBodyDisplay(body);
                // Bodies whose bounding box the ray clearly misses are skipped before the more
                // costly geometry selection.
                if (cursorRay.QuickReject(bodyDisplay.BoundingBox))
                    continue;

                var form = body.Form;
                foreach (var selection in ((Modeler.IBodyWithFacesInternal)form.Body).SelectGeometry(cursorRay.Ray, null, cursorRay.HitRadius))
                {
                    if (!(selection.Target is Modeler.IEdge modelerEdge))
                        continue;

                    var nominalEdge = form.GetDesignEdge(modelerEdge);
                    // Modeler edges hit on the body that are not part of this control are ignored.
                    if (!kvp.Value.Contains(nominalEdge))
                        continue;

                    // The hit point is the selection point projected onto the edge. The ray
                    // parameter of that point orders this hit against others. The first matching
                    // edge returns, and null means no edge was hit.
                    var point = modelerEdge.ProjectPoint(selection.Point).Point;
                    var u = cursorRay.Ray.ProjectPoint(point).Param;
                    return new SelectionHit(meshEdgeControl, point, u);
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
}
