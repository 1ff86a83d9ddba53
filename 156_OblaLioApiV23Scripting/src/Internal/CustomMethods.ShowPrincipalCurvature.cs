/*
 * Creates or updates a principal curvature analysis on a mesh. The threshold and the largest
 * curvature radius are stored as their reciprocals. On the main thread, a missing analysis is
 * created inside a command and is aligned when threshold is negative. An existing analysis with
 * alignment off gets the new values, and then its wall-thickness mode is written twice.
 */
namespace OblaLio.Api.V23.Scripting.Internal
{
    using System.Threading.Tasks;
    using OblaLio.UserInterface;

    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Scripting;

    public static partial class CustomMethods
    {
        // Show principal curvature of a mesh body.
        public static void ShowPrincipalCurvature(IDesignMesh designMesh, double threshold, double maxCurvatureRadius)
        {
            // Unwrapping runs on the calling thread; only the mesh check and the analysis work run
            // inside the main-thread delegate.
            OblaLio.IEvaluation originalMesh = DocObjectGeneral.Unwrap("designMesh", (IDocObject)designMesh);
            var mesh = originalMesh as OblaLio.IMesh;
            ScriptHelper.ExecuteAllOnMainThread(delegate
            {
                if (mesh != null)
                {
                    OblaLio.UserInterface.MeshDisplay md = OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(mesh);

                    if ((md != null) &&
                        ((object)md.ConnectedMesh != null))
                    {
                        OblaLio.IAnalysis analysis = OblaLio.ParticleDomain.ParticleGeneral.GetAnalysis(mesh);
                        if (analysis == null)
                        {
                            // create, if the principal curvature analysis doesn't exist
                            OblaLio.UserInterface.Session.Current.ExecuteCommand("Add PrincipalCurvature", delegate
                            {
                                // A negative threshold selects alignment and skips setting both
                                // values.
                                var align = threshold < 0;
                                var newAnalysis = MeshQualityDiagnostics.CreateAnalysisPrincipalCurvature(mesh, align);
                                if (newAnalysis == null) return;
                                if (!align)
                                {
                                    OblaLio.IPrincipalCurvatureAnalysisResult result1 = newAnalysis.GetResult() as OblaLio.IPrincipalCurvatureAnalysisResult;

                                    if (result1 != null)
                                    {
                                        // Example: threshold 0.5 gives tolerance 2, and
                                        // maxCurvatureRadius 10 gives a tiny-curvature threshold
                                        // of 0.1; a zero input gives infinity by double division.
                                        result1.AlignProperties.Tolerance = 1 / threshold;
                                        result1.TinyCurvatureThreshold = 1 / maxCurvatureRadius;
                                        // Every positive threshold gives a positive tolerance
                                        // here, and that turns alignment off again on the new
                                        // analysis.
                                        if (result1.AlignProperties.Tolerance > 0)
                                        {
                                            result1.AlignProperties.Enabled = false;
                                        }
                                    }
                                }
                            });
                        }
                        else
                        {
                            OblaLio.IPrincipalCurvatureAnalysisResult result = analysis.GetResult() as OblaLio.IPrincipalCurvatureAnalysisResult;
                            if (result != null)
                            {
                                // An existing analysis with alignment enabled is left untouched.
                                bool align = result.AlignProperties.Enabled;
                                if (!align)
                                {
                                    result.AlignProperties.Tolerance = 1 / threshold;
                                    result.TinyCurvatureThreshold = 1 / maxCurvatureRadius;

                                    // The mode is written as Auto and then back to Hide if it was
                                    // hidden; any other former mode ends as Auto.
                                    bool wallThicknessHidden = result.WallThickness == OblaLio.IMeshAnalysisResultDrawModeWallThickness.Hide;
                                    result.WallThickness = OblaLio.IMeshAnalysisResultDrawModeWallThickness.Auto;
                                    result.WallThickness = wallThicknessHidden ? OblaLio.IMeshAnalysisResultDrawModeWallThickness.Hide : OblaLio.IMeshAnalysisResultDrawModeWallThickness.Auto;
                                }
                            }
                        }
                    }
                }

                ;
                return;
            });
        }
    }
}
