/*
 * Declares a folder evaluation that holds notes, and its occurrence form, whose Original and
 * Master are typed as the folder so callers need no cast.
 */
#region Using directives

using System.Collections.Generic;

#endregion

namespace OblaLio.Annotations
{
  public interface INoteFolder : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<INoteFolder>
  {
    /// <summary>
    /// The members marked new hide the inherited declarations with folder-specific types.
    /// </summary>
    new IMoniker<INoteFolder> Moniker { get; }
    new IMoniker<INoteFolder> GetTargetMoniker(IEvalContext sourceContext);
    new IEvaluation Parent { get; }
    new ICollection<INote> Notes { get; }
  }

  public interface INoteFolderOcc : INoteFolder, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    , IHasMoniker<INoteFolder>, IOccurrence<INoteFolder>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
  {
    new INoteFolder Original { get; }
    new INoteFolder Master { get; }
  }
}
