/*
 * Splits a mesh evaluation into groups of connected-mesh faces. Each facet named by an IMeshPoint
 * in the second argument becomes its own one-face group, identified by its facet index. All faces
 * that were not picked form one remaining group with an empty identifier. With no picked points,
 * every face stays in a single group.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio
{
    public class MelmedexMeshBodyInformationProvider : ElroNia.ComponentReferences.IMelmedexMeshBodyInformationProvider
    {
        public List<ElroNia.BRep.IMelmedexConnectedMesh> GetConnectedMesh(IEvaluation eval, List<IEvaluation> nsEvals)
        {
            IMesh mesh = eval as IMesh;
            // Non-mesh input gives null, whereas a mesh with no triangle-index form gives an empty
            // list.
            if(mesh == null)
                return null;

            List<ElroNia.BRep.IMelmedexConnectedMesh> connectedMeshes = new List<ElroNia.BRep.IMelmedexConnectedMesh>();

            ConnectedMesh conMesh = OblaLio.UserInterface.GraphicsSceneContext.GetTriangleIndexMesh(mesh);
            if (conMesh == null)
                return connectedMeshes;

            List<ConnectedMeshFace> pool = new List<ConnectedMeshFace>();
            for (int i = 0; i < conMesh.Faces.Count; i++)
            {
                pool.Add(conMesh.Faces[i]);
            }
            if (nsEvals.IsEmpty())
            {
                connectedMeshes.Add(new MelmedexConnectedMesh(conMesh, string.Empty, pool));
                return connectedMeshes;
            }

            // find each individual face and put into separate
            // sub mesh works only on selection picking
            var bodyMap = new Dictionary<IMeshPoint, ConnectedMeshFace>();

            foreach (var pt in nsEvals.OfType<IMeshPoint>())
            {
                // Remove returns false for a facet already taken, so two points on the same facet
                // yield only one group.
                if (pool.Remove(conMesh.Faces[pt.FacetIndex]))
                {
                    bodyMap.Add(pt, conMesh.Faces[pt.FacetIndex]);
                }
            }

            foreach (var keyValuePair in bodyMap)
            {
                var pickedFacet = keyValuePair.Value;
                string id = keyValuePair.Key.FacetIndex.ToString();
                connectedMeshes.Add(new MelmedexConnectedMesh(conMesh, id,
                    new List<ConnectedMeshFace>() { pickedFacet }));
            }

            // This group is left out when every face was picked; for example, picking both facets
            // of a two-face mesh gives exactly two groups.
            if (!pool.IsEmpty())
            {
                connectedMeshes.Add(new MelmedexConnectedMesh(conMesh, string.Empty, pool));
            }

            return connectedMeshes;
        }
    }
}
