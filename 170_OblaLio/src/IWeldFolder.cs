/*
 * Declares a folder evaluation that holds welds under a part, and its occurrence form, whose
 * Original and Master are typed as the folder.
 */
#region Using directives

using System.Collections.Generic;

#endregion

namespace OblaLio
{
    public interface IWeldFolder : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IWeldFolder>
    {
        IMoniker<IWeldFolder> Moniker { get; }

        IMoniker<IWeldFolder> GetTargetMoniker(IEvalContext sourceContext);

        IPart Parent { get; }

        /// <summary>
        /// Welds is exposed as an IEnumerable, so this interface offers no Add or Remove.
        /// </summary>
        IEnumerable<IEvaluation> Welds { get; }
    }

    public interface IWeldFolderOcc :
    IWeldFolder, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
       , IHasMoniker<IWeldFolder>, IOccurrence<IWeldFolder>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        new IWeldFolder Original { get; }

        new IWeldFolder Master { get; }
    }
}
