/*
 * Declares a folder evaluation that holds GDT items under a part, and its occurrence form, whose
 * Original and Master are typed as the folder.
 */
#region Using directives

using System.Collections.Generic;

#endregion

namespace OblaLio
{
    public interface IGDTFolder : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGDTFolder>
    {
        IMoniker<IGDTFolder> Moniker { get; }

        IMoniker<IGDTFolder> GetTargetMoniker(IEvalContext sourceContext);

        IPart Parent { get; }

        /// <summary>
        /// GDT is exposed as an IEnumerable, so this interface offers no Add or Remove.
        /// </summary>
        IEnumerable<IEvaluation> GDT { get; }
    }

    public interface IGDTFolderOcc :
    IGDTFolder, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
       , IHasMoniker<IGDTFolder>, IOccurrence<IGDTFolder>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        new IGDTFolder Original { get; }

        new IGDTFolder Master { get; }
    }
}
