/*
 * Creates a Gaussian curvature analysis on a mesh, or reads a value from an existing one. On the
 * main thread, the mesh must have a display with a connected mesh. If no analysis exists, one is
 * created inside a command and 0.0 is returned. If one exists and the index is non-negative and
 * below the result's vertex count, the curvature result's value is returned. Every other path
 * returns 0.0.
 */
namespace OblaLio.Api.V23.Scripting.Internal
{
    using System.Threading.Tasks;
    using OblaLio.UserInterface;

    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Scripting;

    public static partial class CustomMethods
    {
        // Show Gaussian curvature of a vertex in a mesh body.
        public static double ShowGaussianCurvature(IDesignMesh designMesh, int vertexIndex)
        {
            // Written inside the main-thread delegate and returned afterwards; each early return
            // inside the delegate leaves it at 0.0.
            double value = 0.0;

            ScriptHelper.ExecuteAllOnMainThread(delegate
                {
                    OblaLio.IEvaluation originalMesh = DocObjectGeneral.Unwrap("designMesh", (IDocObject)designMesh);
                    OblaLio.IMesh mesh = originalMesh as OblaLio.IMesh;
                    if (mesh != null)
                    {
                        OblaLio.UserInterface.MeshDisplay md = OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(mesh);

                        if ((md != null) &&
                            ((object)md.ConnectedMesh != null))
                        {
                            OblaLio.IAnalysis analysis = OblaLio.ParticleDomain.ParticleGeneral.GetAnalysis(mesh);
                            if (analysis == null)
                            {
                                // create, if the Gaussian curvature analysis doesn't exist
                                OblaLio.UserInterface.Session.Current.ExecuteCommand("Add Gaussian Curvature", delegate
                                {
                                    // A negative index asks for an aligned analysis. Example: -1
                                    // creates it with alignment on, and 0 creates it with
                                    // alignment off.
                                    var align = vertexIndex < 0;
                                    var newAnalysis = MeshQualityDiagnostics.CreateAnalysisGaussianCurvature(mesh, align);
                                });
                            }
                            else
                            {
                                if (vertexIndex >= 0)
                                {
                                    // The same result is cast twice: the vertex-result view
                                    // supplies the count for the range check, and the
                                    // curvature-result view supplies the value.
                                    var result = analysis.GetResult() as OblaLio.IGaussianCurvatureVertexResult;
                                    var result1 = analysis.GetResult() as OblaLio.IGaussianCurvatureResult;

                                    if (result == null)
                                    {
                                        return;
                                    }
                                    else
                                    {
                                        var count = result.VertexCount;
                                        if (count <= 0)
                                        {
                                            return;
                                        }
                                        else
                                        {
                                            // An index equal to the count is rejected here.
                                            if (vertexIndex >= count)
                                            {
                                                return;
                                            }
                                            else
                                            {
                                                // GetValue takes no index, so the returned value is
                                                // the same for every in-range vertex index.
                                                value = result1.GetValue();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        return;
                    }
                    return;
                });

            return value;
        }
    }
}
