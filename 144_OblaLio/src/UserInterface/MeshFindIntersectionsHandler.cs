using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Finds where a picked mesh runs through itself: the facets that cross other facets of the same mesh are
    /// selected, one mesh point per mesh, as the mesh check lists its self-intersections.
    /// </summary>
    internal class MeshFindIntersectionsHandler : BaseMeshClickHandler
    {
        public MeshFindIntersectionsHandler(IInteractionWindow window) : base(window)
        {
        }

        public override string Hint
        {
            get { return HintResources.MeshIntersectionsSelectMesh; }
        }

        /// <summary>
        /// Each mesh is tested on a temporary mesh body made from its master; the facet indices it reports
        /// are those of the master, which the occurrence shares. A mesh that does not cross itself adds
        /// nothing, so with no intersections the selection is emptied.
        /// </summary>
        public override bool ExecuteCommand()
        {
            var intersections = new List<IEvaluation>();
            foreach (IMesh mesh in AliveTargets.OfType<IMesh>())
            {
                int[] selfIntersectingFacets = null;
                int[] intersectedFacets = null;
                using (IMeshModel meshModel = DefaultModeler.MeshModeler.CreateModel())
                {
                    using (IMeshBody meshBody = MeshBodyHelper.CreateMeshBody(meshModel, Occurrence.GetMaster<IMesh>(mesh), Matrix.Identity))
                    {
                        meshBody.GetSelfIntersectingTriangles(out selfIntersectingFacets, out intersectedFacets);
                    }
                }

                if (selfIntersectingFacets == null || intersectedFacets == null)
                    continue;

                int[] facets = selfIntersectingFacets.Concat(intersectedFacets).Distinct().ToArray();
                if (facets.Length == 0)
                    continue;

                IMeshPoint meshPoint = MeshPoint.Create(mesh, facets);
                intersections.Add(Occurrence.GetEquivalentOccurrence<IMeshPoint>(mesh, meshPoint));
            }

            ((IHasSelection)CurrentContext).Selection = intersections;
            return true;
        }
    }
}
