/*
 * Declares a folder evaluation that holds spot welds under a part, and its occurrence form, whose
 * Original and Master are typed as the folder.
 */
#region Using directives

using System.Collections.Generic;

#endregion

namespace OblaLio
{
    public interface ISpotWeldFolder : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISpotWeldFolder>
    {
        IMoniker<ISpotWeldFolder> Moniker { get; }

        IMoniker<ISpotWeldFolder> GetTargetMoniker(IEvalContext sourceContext);

        IPart Parent { get; }

        /// <summary>
        /// SpotWelds is exposed as an IEnumerable, so this interface offers no Add or Remove.
        /// </summary>
        IEnumerable<IEvaluation> SpotWelds { get; }
    }

    public interface ISpotWeldFolderOcc :
    ISpotWeldFolder, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
       , IHasMoniker<ISpotWeldFolder>, IOccurrence<ISpotWeldFolder>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        new ISpotWeldFolder Original { get; }

        new ISpotWeldFolder Master { get; }
    }
}
