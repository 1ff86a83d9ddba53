using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Finds the non-manifold vertices of the meshes (ConnectedMesh.FindNonManifoldVertices, the
    /// test the mesh check's IsManifold makes) as problem areas and mends the over connections of
    /// their meshes (MeshFixNonManifoldEdgesCommand).
    /// </summary>
    internal class MeshFixNonManifoldToolHandler : BaseFixHandler
    {
        public MeshFixNonManifoldToolHandler(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>
        /// Design bodies are not looked at; only the mesh form below finds problem areas.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            interrupted = false;
            truncated = false;
            return EmptyCollection<IProblemArea>.Default;
        }

        /// <summary>
        /// Each non-manifold vertex becomes its own problem area, a vertex point of the mesh.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<IMesh> meshes, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);
            OblaLio.Modeler.FindInterruptor checkInterrupt = new OblaLio.Modeler.FindInterruptor(this);
            List<IProblemArea> result = new List<IProblemArea>();

            foreach (IMesh mesh in meshes)
            {
                foreach (IMeshPoint vertexPoint in GetNonManifoldVertexPoints(mesh))
                {
                    checkInterrupt.Check();
                    IProblemArea problemArea = new MeshPolylineProblemArea(RootProblemArea, ListHelper.List(vertexPoint), this);
                    MergeProblemArea(problemArea, result);
                    if (CheckLimitAndRefreshDisplay(result, out truncated))
                        return result;
                    if (checkInterrupt.Interrupted)
                    {
                        interrupted = true;
                        return result;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The non-manifold vertices of the mesh, each as a vertex point at a facet corner that
        /// uses it, on the occurrence shown.
        /// </summary>
        private static IEnumerable<IMeshPoint> GetNonManifoldVertexPoints(IMesh mesh)
        {
            ConnectedMesh connectedMesh = MeshBodyHelper.GetConnectedMesh(mesh);
            if (connectedMesh == null)
                yield break;
            int[] vertices = connectedMesh.FindNonManifoldVertices();
            if (vertices == null || vertices.Length == 0)
                yield break;

            double[] points;
            int[] triangles;
            connectedMesh.IndexedMeshData(out points, out triangles);
            Dictionary<int, int> corners = new Dictionary<int, int>();
            for (int i = 0; i < triangles.Length; i++)
            {
                if (!corners.ContainsKey(triangles[i]))
                    corners.Add(triangles[i], i);
            }
            foreach (int vertex in vertices)
            {
                int corner;
                if (!corners.TryGetValue(vertex, out corner))
                    continue;
                Point3D position = new Point3D(points[3 * vertex], points[3 * vertex + 1], points[3 * vertex + 2]);
                yield return Occurrence.GetEquivalentOccurrence<IMeshPoint>(mesh, MeshPoint.Create(mesh, corner / 3, corner % 3, position));
            }
        }

        /// <summary>
        /// Mends the meshes of the picked meshes and mesh points.
        /// </summary>
        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            if (selectionPoints == null || selectionPoints.Count == 0)
                return null;
            return new FixNonManifoldCommand(Window, new MeshFixNonManifoldEdgesCommand(Window, selectionPoints));
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            return selection is IMesh || selection is IMeshPoint;
        }

        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.None; }
        }

        protected override string PostHint()
        {
            if (Mode == SelectMode.SelectGeometry && ModifierKeyHelper.IsPressed(Keys.Control))
                return HintResources.MeshFixNonManifoldGeometryCtrlSelect;
            if (Mode == SelectMode.SelectGeometry && CurrentContext.Selection.Count > 0)
                return HintResources.MeshFixNonManifoldComplete;
            if (Mode == SelectMode.SelectGeometry)
                return HintResources.MeshFixNonManifoldGeometrySelect;
            if (CurrentContext.Preselection != null)
                return HintResources.MeshFixNonManifoldPreSelect;
            if (SelectedProblemAreas.Count > 0)
                return HintResources.MeshFixNonManifoldComplete;
            if (ProblemAreas.Count > 0)
                return HintResources.MeshFixNonManifoldSelect;
            return HintResources.MeshFixNonManifoldNoProblems;
        }

        protected override string PreHint()
        {
            if (ProblemAreas.Count == 1)
                return HintResources.MeshFixNonManifoldPreHintSingle;
            if (ProblemAreas.Count > 0)
                return string.Format(HintResources.MeshFixNonManifoldPreHintPlural, ProblemAreas.Count);
            return string.Empty;
        }

        /// <summary>
        /// The fix of the find-and-fix tool: runs the mesh non-manifold edges command.
        /// </summary>
        private sealed class FixNonManifoldCommand : FixCommand
        {
            private readonly MeshFixNonManifoldEdgesCommand command;

            public FixNonManifoldCommand(IInteractionWindow window, MeshFixNonManifoldEdgesCommand command)
                : base(window)
            {
                this.command = command;
            }

            public override string NameSingular
            {
                get { return command.Name; }
            }

            public override string NamePlural
            {
                get { return command.Name; }
            }

            public override string ProgressMessage
            {
                get { return command.Name; }
            }

            public override void Apply()
            {
                Session.Current.ExecuteCommand(command);
            }
        }
    }
}
