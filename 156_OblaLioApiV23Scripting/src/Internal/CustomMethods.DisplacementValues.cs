/*
 * Builds per-vertex displacement data for a mesh from a second mesh with the same vertex count,
 * and switches its display. AddDisplacementValuesToMeshBody subtracts each vertex position of the
 * original connected mesh from the matching vertex of the displacement mesh. It stores the vectors
 * as a vertex displacement aspect on the original. ShowDisplacementValues runs the
 * add-displacement command when no aspect exists yet, then looks the aspect up again and runs the
 * disable-displacement command if it finds one.
 */
namespace OblaLio.Api.V23.Scripting.Internal
{
    using System.Threading.Tasks;

    using OblaLio.UserInterface;

    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Geometry;
    using OblaLio.Api.V23.Scripting;

    public static partial class CustomMethods
    {
        // Add displacement values to a mesh body.
        public static bool AddDisplacementValuesToMeshBody(IDesignMesh designMesh, IDesignMesh displacementMesh)
        {
            bool success = false;

            OblaLio.IEvaluation originalMesh = DocObjectGeneral.Unwrap("designMesh", (IDocObject)designMesh);
            OblaLio.IEvaluation warpedMesh = OblaLio.Api.V23.DocObjectGeneral.Unwrap("designMesh", displacementMesh);

            OblaLio.UserInterface.MeshDisplay md = OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(originalMesh as OblaLio.IMesh);
            OblaLio.UserInterface.MeshDisplay mdWarped = OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(warpedMesh as OblaLio.IMesh);

            // Vertices are paired by index, so both meshes need displays with connected meshes and
            // equal vertex counts; otherwise the method returns false and the delegate never runs.
            if ((md != null) &&
                ((object)md.ConnectedMesh != null) &&
                (mdWarped != null) &&
                ((object)mdWarped.ConnectedMesh != null) &&
                (mdWarped.ConnectedMesh.VertexCount() == md.ConnectedMesh.VertexCount()))
            {
                ScriptHelper.ExecuteAllOnMainThread(delegate
                    {
                        // The flag is written inside the main-thread delegate and returned after
                        // ExecuteAllOnMainThread comes back.
                        success = true;
                        OblaLio.ConnectedMesh cmA = md.ConnectedMesh;
                        OblaLio.ConnectedMesh cmB = mdWarped.ConnectedMesh;
                        OblaLio.Geometry.Vector[] vda = new OblaLio.Geometry.Vector[cmA.VertexCount()];
                        for (int n = 0; n < cmA.VertexCount(); n++)
                        {
                            // Example: a vertex at (1, 0, 0) in the original and (1, 0.5, 0) in
                            // the displacement mesh gives the vector (0, 0.5, 0) at the same
                            // index.
                            vda[n] = cmB.Vertices[n].Position - cmA.Vertices[n].Position;
                        }

                        if (success)
                        {
                            // The aspect goes on the original mesh's evaluation, with one vector
                            // per vertex in vertex order.
                            OblaLio.VertexDisplacementAspect.Create(originalMesh, vda);
                        }
                    });
            }

            return success;
        }

        // Show displacement values of a mesh body.
        public static void ShowDisplacementValues(IDesignMesh designMesh)
        {
            ScriptHelper.ExecuteAllOnMainThread(delegate
                {
                    OblaLio.IEvaluation originalMesh = DocObjectGeneral.Unwrap("designMesh", (IDocObject)designMesh);

                    OblaLio.IAspect displayAspect = OblaLio.VertexDisplacementAspect.GetDisplacementAspect(originalMesh);
                    if (displayAspect == null)
                    {
                        OblaLio.UserInterface.Session.Current.ExecuteCommand("Add displacement", delegate
                        {
                            Core.Application.Instance.Execute("Command:/MelmedexInTerm/AddDisplacement");
                        });
                    }
                    ;
                    // The lookup is repeated because the command above may have just created the
                    // aspect; when it did, the disable command also runs in this same call.
                    displayAspect = OblaLio.VertexDisplacementAspect.GetDisplacementAspect(originalMesh);
                    if (displayAspect != null)
                    {
                        OblaLio.UserInterface.Session.Current.ExecuteCommand("Disable displacement", delegate
                        {
                            Core.Application.Instance.Execute("Command:/MelmedexInTerm/DisableDisplacement");
                        });
                    }
                });
        }
    }
}
