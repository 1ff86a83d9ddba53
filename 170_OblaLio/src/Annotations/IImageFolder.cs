/*
 * Declares a folder evaluation that holds reference images, and its occurrence form, whose
 * Original and Master are typed as the folder so callers need no cast.
 */
#region Using directives

using System.Collections.Generic;

#endregion

namespace OblaLio.Annotations
{
  public interface IImageFolder : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IImageFolder>
  {
    /// <summary>
    /// The members marked new hide the inherited declarations with folder-specific types.
    /// </summary>
    new IMoniker<IImageFolder> Moniker { get; }
    new IMoniker<IImageFolder> GetTargetMoniker(IEvalContext sourceContext);
    new IEvaluation Parent { get; }
    new ICollection<IRefImage> Images { get; }
  }

  public interface IImageFolderOcc : IImageFolder, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    , IHasMoniker<IImageFolder>, IOccurrence<IImageFolder>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
  {
    new IImageFolder Original { get; }
    new IImageFolder Master { get; }
  }
}
