/*
 * Holds static deviation defaults on the partial analysis options panel: the starting sampling
 * mode and the within-tolerance colour.
 */
namespace OblaLio.UserInterface
{
  using System.Drawing;
  using static OblaLio.UICommands.UICommandHelper;
  using static OblaLio.UserInterface.DynamicToolOptionsPanelGroupBuilder;
  using Accuracy = OblaLio.Geometry.Accuracy;

    public partial class AnalysisToolsOptionsPanel : BaseToolOptionsPanel,
    IAnalysisDeviationOptions,
    IAnalysisOptions,
    IAnalysisFaceCurvatureOptions,
    IAnalysisEdgeCurvatureOptions,
    IAnalysisGridOptions,
    IAnalysisDraftOptions ,
    IAnalysisNormalOptions,
    IAnalysisDihedralOptions,
    IAnalysisReflectionOptions
  {

        private static AnalysisDeviationSamplingMode DefaultSamplingMode =  AnalysisDeviationSamplingMode.Body;
        /// <summary>
        /// Same RGB value as the tolerance colour default in AnalysisDeviationToolOptionsGroup.
        /// </summary>
        private static Color deviationDefaultEqlColor = Color.FromArgb(0, 215, 0);

  }
}
