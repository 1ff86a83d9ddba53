/*
 * Declares a folder evaluation that holds blocks under a presentation, and its occurrence form,
 * whose Original and Master are typed as the folder.
 */
#region Using directives

using System.Collections.Generic;

#endregion

namespace OblaLio
{
    public interface IBlockFolder : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IBlockFolder>
    {
        /// <summary>
        /// These members restate inherited ones with folder-specific types and hide the base
        /// declarations.
        /// </summary>
        IMoniker<IBlockFolder> Moniker { get; }

        IMoniker<IBlockFolder> GetTargetMoniker(IEvalContext sourceContext);

        IPresentation Parent { get; }

        ICollection<IBlock> Blocks { get; }
    }

    public interface IBlockFolderOcc :
    IBlockFolder, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
       , IHasMoniker<IBlockFolder>, IOccurrence<IBlockFolder>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        new IBlockFolder Original { get; }

        new IBlockFolder Master { get; }
    }
}
