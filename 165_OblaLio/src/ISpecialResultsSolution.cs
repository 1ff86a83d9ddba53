/*
 * Declares a solution as an evaluation/definition pair; the definition returns the evaluation for
 * an IEvalContext. The definition keeps its bodies as IMoniker<IEvaluation> values and records the
 * last known solution and time integration types. It can also delete its IApolloSolution wrapper
 * or add one to the mapping table, and it supports undo through IApolloUndoRedo. The evaluation
 * exposes the parent part, bodies, components, solution type, settings and the Apollo body counts.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
    public interface ISpecialResultsSolution : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISpecialResultsSolution>, ISpecialResultsEvaluation
    {
        IMoniker<ISpecialResultsSolution> Moniker { get; }
        IMoniker<ISpecialResultsSolution> GetTargetMoniker(IEvalContext sourceContext);
        ISpecialResultsSolutionDef Definition { get; }
        ISpecialResultsSolutionDef DeletedDefinition { get; }
        IPart Parent { get; set; }

        /// <summary>
        /// new hides any inherited Name from the base interfaces, so calls made through
        /// ISpecialResultsSolution bind to this settable property.
        /// </summary>
        new string Name { get; set; }

        SrSolutionType SolutionType { get; }

        SrTimeIntegrationType TimeIntegrationType
        {
            get; set;
        }

        IApolloSolution SolutionWrapper { get; }

        bool IsSolutionWrapperSet { get; }

        uint CachedSolutionId { get; }

        ICollection<IEvaluation> Bodies { get; }

        ICollection<IComponent> Components { get; }

        /// <summary>
        /// IsActive and IsActiveWhenSaved are separate members, so the current active state and the
        /// state recorded at save can differ.
        /// </summary>
        bool IsActive { get; }

        bool IsActiveWhenSaved { get; }

        /// <summary>
        /// User Record of all settings that were changed from their default.
        /// </summary>
        SrSolutionSettings Settings { get; }

        void SetBodies(ICollection<IEvaluation> eval);

        int ApolloBodyCount { get; }

        int ApolloInvertedBodyCount { get; }
    }

    public interface ISpecialResultsSolutionDef : IDefinition, ICloneable, ISpecialResultsSolutionBaseDef, ISpecialResultsDef, IApolloUndoRedo
    {
        ISpecialResultsSolution GetEvaluation(IEvalContext context);

        new string Name { get; set; }

        IApolloSolution SolutionWrapper { get; }

        bool IsSolutionWrapperSet { get; }

        uint CachedSolutionId { get; }

        ICollection<IMoniker<IEvaluation>> EvalMonikers { get; }

        bool IsActive { get; }

        bool IsActiveWhenSaved { get; }

        /// <summary>
        /// User record of all settings that were changed from their default.
        /// </summary>
        SrSolutionSettings Settings { get; set; }

        SrSolutionType LastKnownType { get; }

        SrTimeIntegrationType LastKnownTimeIntegrationType { get; }

        void SetBodies(ICollection<IEvaluation> eval);

        void DeleteSolutionWrapper();

        void AddToMappingTable(IApolloSolution solutionWrapper);
    }
}
