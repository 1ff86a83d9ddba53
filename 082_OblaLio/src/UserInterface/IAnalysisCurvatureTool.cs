namespace OblaLio.UserInterface
{
    /// <summary>
    /// An interface that allows a command to provide the face curvature range.
    /// </summary>
    public interface IAnalysisCurvatureTool
    {
        /// <summary>
        /// Get the absolute min and max face curvature
        /// </summary>
        /// <param name="absMinFaceCurvature">absolute min face curvature</param>
        /// <param name="absMaxFaceCurvature">absolute max face curvature</param>
        bool TryGetAbsMinMaxFaceCurvature(out double absMinFaceCurvature, out double absMaxFaceCurvature);
    }
}
