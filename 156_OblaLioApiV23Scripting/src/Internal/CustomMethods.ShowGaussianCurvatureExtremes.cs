/*
 * Creates or updates a Gaussian curvature analysis on a mesh so its extremes are shown with a
 * given tolerance. On the main thread, a missing analysis is created inside a command. It is
 * aligned when tol is negative and otherwise gets tol as its align tolerance. An existing analysis
 * with alignment off gets the new tolerance, and then its wall-thickness mode is written twice.
 */
namespace OblaLio.Api.V23.Scripting.Internal
{
    using System.Threading.Tasks;
    using OblaLio.UserInterface;

    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Scripting;

    public static partial class CustomMethods
    {
        // Show Gaussian curvature extremes in mesh body.
        public static void ShowGaussianCurvatureExtremes(IDesignMesh designMesh, double tol)
        {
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
                                // A negative tol selects alignment and leaves the default
                                // tolerance. Example: -1 creates an aligned analysis, and 0.5
                                // creates an unaligned one with tolerance 0.5.
                                var align = tol < 0;
                                var newAnalysis = MeshQualityDiagnostics.CreateAnalysisGaussianCurvature(mesh, align);
                                if (newAnalysis == null)
                                {
                                    return;
                                }

                                if (!align)
                                {
                                    OblaLio.IGaussianCurvatureResult result1 = newAnalysis.GetResult() as OblaLio.IGaussianCurvatureResult;

                                    if (result1 != null)
                                    {
                                        result1.AlignProperties.Tolerance = tol;
                                    }
                                }
                            });
                        }
                        else
                        {
                            OblaLio.IGaussianCurvatureResult result = analysis.GetResult() as OblaLio.IGaussianCurvatureResult;
                            if (result != null)
                            {
                                // An existing analysis with alignment enabled is left unchanged;
                                // the tolerance is written only when alignment is off.
                                bool align = result.AlignProperties.Enabled;
                                double value = result.GetValue();
                                if (!align)
                                {
                                    result.AlignProperties.Tolerance = tol;

                                    // The mode is set to Auto and then back to its former value if
                                    // that was Hide; any other former mode ends as Auto.
                                    bool wallThicknessHidden = result.WallThickness == OblaLio.IMeshAnalysisResultDrawModeWallThickness.Hide;
                                    result.WallThickness = OblaLio.IMeshAnalysisResultDrawModeWallThickness.Auto;
                                    result.WallThickness = wallThicknessHidden ? OblaLio.IMeshAnalysisResultDrawModeWallThickness.Hide : OblaLio.IMeshAnalysisResultDrawModeWallThickness.Auto;
                                }
                            }
                        }
                    }
                    return;
                }
                return;
            });
        }
    }
}
