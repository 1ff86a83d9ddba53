namespace OblaLio.UserInterface
{
    /// <summary>
    /// The options of the analysis tools that GraphicsScene.DrawAnalysisCurvature passes on to
    /// the face and edge curvature drawing.
    /// </summary>
    public interface IAnalysisOptions : IAnalysisFaceCurvatureOptions, IAnalysisEdgeCurvatureOptions
    {
    }
}
