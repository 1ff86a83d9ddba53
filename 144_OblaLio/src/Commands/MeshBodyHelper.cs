using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// The options of the facet (mesh) body tools: how holes are filled and which sharp edges and vertices are
    /// found and fixed.
    /// </summary>
    public static class MeshBodyHelper
    {
        /// <summary>
        /// How a hole is filled: patched with new facets or capped flat. Default is Patch, the choice the
        /// scripting options fall back to; LargeAreaOnly is the earlier scripting spelling of the default.
        /// </summary>
        public enum FillOption1
        {
            Patch,
            Cap,
            Default = Patch,
            LargeAreaOnly = Default,
        }

        /// <summary>
        /// Whether the holes are filled together or each separately. Default is Together, the choice the
        /// scripting options fall back to; Fill is the earlier scripting spelling of the default.
        /// </summary>
        public enum FillOption2
        {
            Together,
            Separately,
            Default = Together,
            Fill = Default,
        }

        /// <summary>
        /// Which sharp edges are found: convex, concave or both. Default keeps both kinds.
        /// </summary>
        public enum FixSharpsFindConvexConcaveOption
        {
            Both,
            Convex,
            Concave,
            Default = Both,
        }

        /// <summary>
        /// Whether sharp edges, sharp vertices or both are found.
        /// </summary>
        public enum FixSharpsFindVerticesEdgesOption
        {
            Both,
            Edges,
            Vertices,
        }

        /// <summary>
        /// The boundary loops through the picked mesh edges (a facet side, Edge0 to Edge2), each as one
        /// edge-loop mesh point on the picked mesh. Picks that are not on a boundary edge add nothing;
        /// a loop picked through several of its edges is given once. False when no loop is found.
        /// </summary>
        public static bool GetBoundaryLoopFromSelection(ICollection<IMeshPoint> meshPoints, out ICollection<IMeshPoint> boundaryLoops)
        {
            List<IMeshPoint> loops = new List<IMeshPoint>();
            List<Pair<IMesh, HashSet<int>>> foundLoops = new List<Pair<IMesh, HashSet<int>>>();
            foreach (IMeshPoint meshPoint in meshPoints)
            {
                int edgeIndex;
                switch (meshPoint.Code)
                {
                    case MeshPointCode.Edge0: edgeIndex = 0; break;
                    case MeshPointCode.Edge1: edgeIndex = 1; break;
                    case MeshPointCode.Edge2: edgeIndex = 2; break;
                    default: continue;
                }

                IMesh mesh = meshPoint.Parent;
                MeshDisplay display = mesh == null ? null : GraphicsSceneContext.GetMeshDisplay(mesh);
                if (display == null || display.ConnectedMesh == null)
                    continue;

                Pair<int[], Point3D[]> loop;
                if (!display.ConnectedMesh.SelectBoundaryEdgeLoop(meshPoint.FacetIndex, edgeIndex, out loop) || loop.First == null || loop.First.Length == 0)
                    continue;

                IMesh master = mesh.GetMaster();
                HashSet<int> edges = new HashSet<int>(loop.First);
                bool known = false;
                foreach (Pair<IMesh, HashSet<int>> found in foundLoops)
                {
                    if (found.First == master && found.Second.SetEquals(edges))
                    {
                        known = true;
                        break;
                    }
                }
                if (known)
                    continue;
                foundLoops.Add(new Pair<IMesh, HashSet<int>>(master, edges));

                IMeshPoint loopPoint = MeshPoint.Create(mesh, loop.First, loop.Second);
                loops.Add(Occurrence.GetEquivalentOccurrence<IMeshPoint>(mesh, loopPoint));
            }

            boundaryLoops = loops;
            return loops.Count > 0;
        }
    }
}
