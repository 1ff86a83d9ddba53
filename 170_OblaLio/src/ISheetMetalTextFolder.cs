/*
 * Declares a folder evaluation that holds sheet metal text notes under a part, and its occurrence
 * form, whose Original and Master are typed as the folder.
 */
#region Using directives

using System.Collections.Generic;

#endregion

namespace OblaLio
{
    public interface ISheetMetalTextFolder : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISheetMetalTextFolder>
    {
        IMoniker<ISheetMetalTextFolder> Moniker { get; }

        IMoniker<ISheetMetalTextFolder> GetTargetMoniker(IEvalContext sourceContext);

        IPart Parent { get; }

        /// <summary>
        /// SmtNotes is an ICollection of general evaluations, so it can be added to or removed from
        /// through this interface.
        /// </summary>
        ICollection<IEvaluation> SmtNotes { get; }
    }

    public interface ISheetMetalTextFolderOcc :
    ISheetMetalTextFolder, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
       , IHasMoniker<ISheetMetalTextFolder>, IOccurrence<ISheetMetalTextFolder>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        new ISheetMetalTextFolder Original { get; }

        new ISheetMetalTextFolder Master { get; }
    }
}
