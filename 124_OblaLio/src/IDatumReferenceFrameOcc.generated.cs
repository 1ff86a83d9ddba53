/*
 * Extends the datum reference frame evaluation with IOccurrence<IDatumReferenceFrameEval> and
 * ITransformOcc, so the whole IDatumReferenceFrame surface, from datum features and axes to the
 * constraint queries, is reachable from an occurrence object, and Original and Master return the
 * evaluation type.
 */
using OblaLio.Geometry;
namespace OblaLio
{
  /// <summary>
  /// The long base list repeats interfaces that IDatumReferenceFrameEval already brings in; C#
  /// accepts such repetition and it adds no members.
  /// </summary>
  public interface IDatumReferenceFrameOcc : 
    IDatumReferenceFrameEval, IDatumReferenceFrame, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumReferenceFrameEval>, IHasName, IHasLayer, IHasVisibility, IHasMasterColor, IHasColor, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasFontName, IOccurrence<IDatumReferenceFrameEval>, IOccurrence, IHasMoniker<IOccurrence>, ITransformOcc
  {
    #region Properties
    /// <summary>Gets the original IDatumReferenceFrameEval</summary>
    /// <value>The original IDatumReferenceFrameEval</value>
    IDatumReferenceFrameEval Original { get; }
    /// <summary>Gets the master IDatumReferenceFrameEval</summary>
    /// <value>The master IDatumReferenceFrameEval</value>
    IDatumReferenceFrameEval Master { get; }
    #endregion
  }
}
