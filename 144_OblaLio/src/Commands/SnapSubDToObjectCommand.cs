using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Snaps SubD control points to an object: each control vertex of the SubD bodies, faces, edges
    /// and edge points given goes to the nearest point of the mesh, or onto the datum plane (the
    /// target: the last mesh or datum given). The SubD bodies are changed in place through the
    /// modeler's control point update.
    /// </summary>
    public sealed class SnapSubDToObjectCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> selection;

        /// <summary>Snaps every control vertex of the SubD body to the mesh.</summary>
        public SnapSubDToObjectCommand(IInteractionWindow window, INominalBody subDBody, IMesh mesh)
            : this(window, new List<IEvaluation> { subDBody, mesh })
        {
        }

        /// <summary>Snaps the SubD items of the selection to its last mesh or datum.</summary>
        public SnapSubDToObjectCommand(IInteractionWindow window, ICollection<IEvaluation> selection)
            : base(window)
        {
            this.selection = (selection ?? new List<IEvaluation>()).Where(e => e != null).ToList();
        }

        public string Name
        {
            get { return "Snap SubD"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IEvaluation target = selection.LastOrDefault(e => e is IMesh || e is IDatum);
            if (target == null || target.IsDeleted)
                return;

            IMesh mesh = target as IMesh;
            ConnectedMesh connectedMesh = mesh == null ? null : MeshBodyHelper.GetConnectedMesh(mesh);
            Matrix meshToWorld = mesh == null ? Matrix.Identity : MeshBodyHelper.GetMasterToGlobal(mesh);
            IPlane plane = mesh == null ? (target as IPlanarEvaluation)?.Plane : null;
            if (connectedMesh == null && plane == null)
                return;

            foreach (KeyValuePair<INominalBody, HashSet<IVertex>> pair in GetControlVertices())
            {
                INominalBody master = Occurrence.GetMaster(pair.Key);
                Matrix bodyToWorld = TransformOcc.GetTransformFromMaster(pair.Key);
                List<Pair<int, Point3D>> moved = new List<Pair<int, Point3D>>();
                foreach (IVertex vertex in pair.Value)
                {
                    Point3D world = bodyToWorld * vertex.Position;
                    Point3D snapped = connectedMesh != null
                        ? meshToWorld * connectedMesh.ClosestPoint(meshToWorld.Inverse * world, false)
                        : plane.ProjectPoint(world).Point;
                    moved.Add(new Pair<int, Point3D>(DefaultModeler.Modeler.SubDivisionControlCageVertexIndex(vertex), bodyToWorld.Inverse * snapped));
                }
                if (moved.Count > 0)
                    DefaultModeler.Modeler.SubDivisionSurfaceUpdateControlPoints(master.Form.Body, moved, new BodyTracker(master));
            }
        }

        /// <summary>The control vertices of the SubD items given, per SubD body.</summary>
        private Dictionary<INominalBody, HashSet<IVertex>> GetControlVertices()
        {
            Dictionary<INominalBody, HashSet<IVertex>> vertices = new Dictionary<INominalBody, HashSet<IVertex>>();
            foreach (IEvaluation eval in selection)
            {
                INominalBody body = null;
                IEnumerable<IVertex> found = null;
                if (eval is INominalBody nominalBody)
                {
                    body = nominalBody;
                    found = Occurrence.GetMaster(nominalBody).Form.Body is ISubDivBody subDivBody ? subDivBody.Vertices : null;
                }
                else if (eval is INominalFace face)
                {
                    body = face.Parent;
                    found = (Occurrence.GetMaster(face).ModelerFace as ISubDivFace)?.Vertices;
                }
                else if (eval is INominalEdge edge)
                {
                    body = edge.Parent;
                    found = Occurrence.GetMaster(edge).ModelerEdge is ISubDivEdge subDivEdge ? new[] { subDivEdge.Start, subDivEdge.End } : null;
                }
                else if (eval is IEdgePoint edgePoint && Occurrence.GetMaster(edgePoint) is EdgePoint masterPoint && masterPoint.Vertex != null)
                {
                    body = (edgePoint.Parent as INominalEdge)?.Parent;
                    found = new[] { masterPoint.Vertex };
                }

                if (body == null || found == null || !(Occurrence.GetMaster(body).Form.Body is ISubDivBody))
                    continue;
                HashSet<IVertex> bodyVertices;
                if (!vertices.TryGetValue(body, out bodyVertices))
                {
                    bodyVertices = new HashSet<IVertex>();
                    vertices.Add(body, bodyVertices);
                }
                bodyVertices.UnionWith(found.Where(v => v != null));
            }
            return vertices;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
