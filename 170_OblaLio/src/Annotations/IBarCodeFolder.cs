/*
 * Declares a folder evaluation that holds barcode labels, and its occurrence form, whose Original
 * and Master are typed as the folder so callers need no cast.
 */
#region Using directives

using System.Collections.Generic;

#endregion

namespace OblaLio.Annotations
{
  public interface IBarCodeFolder : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IBarCodeFolder>
  {
    /// <summary>
    /// The members marked new hide the inherited declarations with folder-specific types.
    /// </summary>
    new IMoniker<IBarCodeFolder> Moniker { get; }
    new IMoniker<IBarCodeFolder> GetTargetMoniker(IEvalContext sourceContext);
    new IEvaluation Parent { get; }
    new ICollection<IBarcodeLabel> BarCodes { get; }
  }

  public interface IBarCodeFolderOcc : IBarCodeFolder, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    , IHasMoniker<IBarCodeFolder>, IOccurrence<IBarCodeFolder>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
  {
    new IBarCodeFolder Original { get; }
    new IBarCodeFolder Master { get; }
  }
}
