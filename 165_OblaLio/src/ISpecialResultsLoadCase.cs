/*
 * Declares a load case within a solution as an evaluation/definition pair. The evaluation links to
 * its parent solution and to its own load case solution, and it works across a family of related
 * load cases. It finds the family and its primary member, tests whether any member or any member's
 * solution is active, and syncs itself to the family. The definition stores the load case solution
 * as a moniker, together with the active flag.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
    public interface ISpecialResultsLoadCase : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISpecialResultsLoadCase>, ISpecialResultsEvaluation, IHasName
    {
        IMoniker<ISpecialResultsLoadCase> Moniker { get; }

        IMoniker<ISpecialResultsLoadCase> GetTargetMoniker(IEvalContext sourceContext);

        ISpecialResultsLoadCaseDef Definition { get; }

        ISpecialResultsLoadCaseDef DeletedDefinition { get; }

        ISpecialResultsSolution Parent { get; set; }

        ISpecialResultsSolution LoadCaseSolution { get; }

        /// <summary>
        /// Retrieve all load cases within the same "family" (e.g., associated with the same load history) in the assembly.
        /// </summary>
        ICollection<ISpecialResultsLoadCase> GetLoadCaseFamily();

        ISpecialResultsLoadCase GetPrimaryLoadCase();

        ISpecialResultsSolution GetPrimaryLoadCaseSolution();

        bool IsAnyLoadCaseSolutionActive();

        bool IsAnyLoadCaseInFamilyActive();

        bool IsPrimaryLoadCase { get; }

        bool IsActive { get; set; }

        void SyncToFamily();
    }

    public interface ISpecialResultsLoadCaseDef : IDefinition, ICloneable, ISpecialResultsDef, IHasName
    {
        ISpecialResultsLoadCase GetEvaluation(IEvalContext context);

        IMoniker<ISpecialResultsSolution> LoadCaseSolution { get; }

        bool IsActive { get; set; }
    }
}
