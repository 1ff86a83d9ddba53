/*
 * Splits a mesh into segments at an angle given in radians and records each segment as a
 * persistent mesh point. The connected mesh behind the mesh's display fills a list of vertex-index
 * groups, and each group becomes one mesh point, all inside a single "Segment" command.
 */
namespace OblaLio.Api.V23.Scripting.Internal
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using OblaLio.UserInterface;

    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Scripting;

    public static partial class CustomMethods
    {
        public static void AutoSegment(IDesignMesh mesh, double angleInRadians)
        {
            OblaLio.IMesh theMesh = DesignMeshGeneral.Unwrap("mesh", mesh);
            OblaLio.UserInterface.MeshDisplay md = OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(theMesh);
            // Without a display or a connected mesh, nothing happens and no command runs.
            if ((md != null) && (md.ConnectedMesh != null))
            {
                OblaLio.UserInterface.Session.Current.ExecuteCommand("Segment", delegate
                        {
                            // AutoSegment fills this with one index list per segment; an empty
                            // result creates no points.
                            List<List<int>> connPtIndices = new List<List<int>>();
                            md.ConnectedMesh.AutoSegment(angleInRadians, connPtIndices);
                            foreach (var idxs in connPtIndices)
                            {
                                OblaLio.PersistentMeshPoint.Create(OblaLio.MeshPoint.Create(theMesh, idxs.ToArray()));
                            }
                        }
                    );
            }
        }
    }
}
