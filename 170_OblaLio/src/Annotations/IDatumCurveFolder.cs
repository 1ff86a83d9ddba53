/*
 * Declares a folder evaluation that holds sketch curves under a datum, and its occurrence form,
 * whose Original and Master are typed as the folder.
 */
#region Using directives

using OblaLio.Sketch;
using System.Collections.Generic;

#endregion

namespace OblaLio.Annotations
{
  public interface IDatumCurveFolder : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumCurveFolder>
  {
    /// <summary>
    /// These members restate inherited ones with folder-specific types and hide the base
    /// declarations.
    /// </summary>
    IMoniker<IDatumCurveFolder> Moniker { get; }
    IMoniker<IDatumCurveFolder> GetTargetMoniker(IEvalContext sourceContext);
    /// <summary>
    /// Parent is typed as a datum here rather than a general evaluation.
    /// </summary>
    IDatum Parent { get; }
    ICollection<ISketchCurve> Curves { get; }
  }

  public interface IDatumCurveFolderOcc : IDatumCurveFolder, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    , IHasMoniker<IDatumCurveFolder>, IOccurrence<IDatumCurveFolder>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
  {
    new IDatumCurveFolder Original { get; }
    new IDatumCurveFolder Master { get; }
  }
}
