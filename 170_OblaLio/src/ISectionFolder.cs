/*
 * Declares a folder evaluation that holds cross sections under a part, and its occurrence form,
 * whose Original and Master are typed as the folder.
 */
#region Using directives

using System.Collections.Generic;

#endregion

namespace OblaLio
{
    public interface ISectionFolder : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISectionFolder>
    {
        /// <summary>
        /// These members restate inherited ones with folder-specific types and hide the base
        /// declarations.
        /// </summary>
        IMoniker<ISectionFolder> Moniker { get; }

        IMoniker<ISectionFolder> GetTargetMoniker(IEvalContext sourceContext);

        IPart Parent { get; }

        ICollection<ICrossSection> Sections { get; }
    }

    public interface ISectionFolderOcc :
    ISectionFolder, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
       , IHasMoniker<ISectionFolder>, IOccurrence<ISectionFolder>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        new ISectionFolder Original { get; }

        new ISectionFolder Master { get; }
    }
}
