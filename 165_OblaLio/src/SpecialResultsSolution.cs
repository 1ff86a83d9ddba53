/*
 * Represents a special-results solution as an evaluation under a part, whose definition holds the
 * body monikers, the settings and an optional Apollo solution wrapper. Most properties forward to
 * the definition. Solution type and time integration come from the wrapper when one is set, and
 * otherwise from the last-known values on the definition. Bodies resolves the stored monikers and
 * expands components into their nominal bodies and meshes. When topology optimization is enabled
 * and the solution maps to a load case, IsActive follows the load-case rules in
 * SpecialResultsLoadCase; otherwise it returns the definition's flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Serialization;
using ApolloAdapter;
using UnitsNet;

namespace OblaLio
{
    public class SpecialResultsSolution : Evaluation, ISpecialResultsSolution
    {
        public static ISpecialResultsSolution Create(IPart parent, ICollection<IEvaluation> evals, IApolloSolution solutionWrapper)
        {
            Argument.IsNotNull("parent", parent);
            // A null evals becomes an empty collection, so the definition always receives a
            // collection.
            ICollection<IEvaluation> bodies = evals != null ? evals : (ICollection<IEvaluation>) new System.Collections.ObjectModel.Collection<IEvaluation>();
            var solutionDefinition = new SpecialResultsSolutionDef(parent.Definition, bodies, solutionWrapper);
            return solutionDefinition.GetEvaluation(parent.Context);
        }

        // Overload for duplication
        public static ISpecialResultsSolution Create(IPart parent, ISpecialResultsSolution original, IApolloSolution solutionWrapper)
        {
             // Passes the original's expanded Bodies rather than its raw monikers, so components
             // turn into individual bodies and meshes. The settings are assigned after creation.
             var result = Create(parent, original.Bodies, solutionWrapper);
             result.Definition.Settings = original.Settings;
             return result;
        }

        protected internal SpecialResultsSolution(IEvalContext context, ISpecialResultsSolutionDef def) : base(context, def)
        { }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        public override void Delete()
        {
            // The wrapper is deleted before the base evaluation is removed.
            Definition.DeleteSolutionWrapper();
            base.Delete();
        }

        public IMoniker<ISpecialResultsSolution> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISpecialResultsSolution>(sourceContext);
        }

        public IMoniker<ISpecialResultsSolution> Moniker
        {
            get { return GetMoniker<ISpecialResultsSolution>(Context); }
        }

        public ISpecialResultsSolutionDef Definition
        {
            get { return (ISpecialResultsSolutionDef)base.Definition; }
        }
        public ISpecialResultsSolutionDef DeletedDefinition
        {
            get { return (ISpecialResultsSolutionDef)base.DefinitionEvenIfDeleted; }
        }

        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
            set { base.Parent = (IEvaluation)value; }
        }

        // Static accessors for Apollo Wrapper
        public static IApolloSolution GetSolutionWrapper(ISpecialResultsSolution solution)
        {
            return solution.SolutionWrapper;
        }
        
        // Wrapper ID accessor
        public static uint GetSolutionId(ISpecialResultsSolution solution, bool isSerializing = false)
        {
            return GetSolutionId(solution.Definition, isSerializing);
        }
        
        public static uint GetSolutionId(ISpecialResultsSolutionDef solutionDef, bool isSerializing = false)
        {
            return GetSolutionId(solutionDef.SolutionWrapper, isSerializing);
        }
        
        internal static uint GetSolutionId(IApolloSolution solutionWrapper, bool isSerializing = false)
        {
             return solutionWrapper.GetSolutionId(isSerializing);
        }

        // Properties delegating to Definition
        public string Name
        {
            get { return Definition.Name; }
            set { Definition.Name = value; }
        }

        public SrSolutionType SolutionType
        {
            get { return SolutionWrapper != null ? SolutionWrapper.SolutionType : Definition.LastKnownType; }
        }

        public SrTimeIntegrationType TimeIntegrationType
        {
            get { return SolutionWrapper != null ? SolutionWrapper.SolutionBehavior : Definition.LastKnownTimeIntegrationType; }
            set 
            {
                // Without a wrapper the assignment is dropped, and the getter keeps returning
                // Definition.LastKnownTimeIntegrationType.
                if (SolutionWrapper != null)
                    SolutionWrapper.SolutionBehavior = value;
            }
        }

        public IApolloSolution SolutionWrapper
        {
            get { return Definition.SolutionWrapper; }
        }

        public bool IsSolutionWrapperSet
        {
            get { return Definition.IsSolutionWrapperSet; }
        }

        public uint CachedSolutionId
        {
            get { return Definition.CachedSolutionId; }
        }

        /// <summary>
        /// Counts every part in every assembly known to ApolloInputManager, not only this
        /// solution's bodies. The count is zero unless the wrapper is set and the solution is
        /// active.
        /// </summary>
        public int ApolloBodyCount
        {
            get
            {
                if (!IsSolutionWrapperSet || !IsActive)
                    return 0;
                return ApolloInputManager.Instance.AssemblyManager().Assemblies
                    .SelectMany(a => a.Parts).Count();
            }
        }

        /// <summary>
        /// Same scope and guard as ApolloBodyCount, but counts only parts flagged Inverted.
        /// </summary>
        public int ApolloInvertedBodyCount
        {
            get
            {
                if (!IsSolutionWrapperSet || !IsActive)
                    return 0;
                return ApolloInputManager.Instance.AssemblyManager().Assemblies
                    .SelectMany(a => a.Parts).Where(p => p.Inverted).Count();
            }
        }

        /// <summary>
        /// Keeps only the monikers that resolve to an IComponent and drops unresolved or other
        /// entries. Duplicates collapse in the HashSet.
        /// </summary>
        public ICollection<IComponent> Components
        {
            get
            {
                var evals = new HashSet<IComponent>();
                foreach (var evalMoniker in Definition.EvalMonikers)
                {
                    var component = evalMoniker.Resolve(Context) as IComponent;
                    if (component != null)
                        evals.AddUnique(component);
                }
                return evals;
            }
        }

        public ICollection<IEvaluation> Bodies
        {
            get
            {
                var evals = new HashSet<IEvaluation>();
                foreach (var evalMoniker in Definition.EvalMonikers)
                {
                    var eval = evalMoniker.Resolve(Context);
                    if (eval == null)
                        continue;
                    var component = eval as IComponent;
                    if (component != null)
                    {
                        // Each component contributes every INominalBody or IMesh found among its
                        // source occurrence's children. Any non-component evaluation is added as
                        // it is.
                        foreach (var componentEval in component.SourceOccurrence.WalkChildren<IEvaluation>())
                            if (componentEval is INominalBody || componentEval is IMesh)
                                evals.AddUnique(componentEval);
                    }
                    else
                        evals.AddUnique(eval);
                }
                return evals;
            }
        }

        public void SetBodies(ICollection<IEvaluation> evals)
        {
            Definition.SetBodies(evals);
        }

        public bool IsActive
        {
            get 
            { 
                // Under topology optimization a load-case solution is active only if
                // LoadCaseSolutionCanReplaceActiveSolution allows it, so it can read as inactive
                // even when its definition flag is set.
                if (ApplicationHelper.Instance.IsTopologyOptimizationEnabled 
                    && SpecialResultsLoadCase.IsLoadCase(Parent, this, out var loadCase))
                {
                    return SpecialResultsLoadCase.LoadCaseSolutionCanReplaceActiveSolution(loadCase);
                }
                return Definition.IsActive;
            }
        }

        public bool IsActiveWhenSaved
        {
            get { return Definition.IsActiveWhenSaved; }
        }

        public SrSolutionSettings Settings
        {
            get { return Definition.Settings; }
        }

        public static ICollection<ISpecialResultsSolutionDef> SolutionsToSetDefaultVisToolData = new HashSet<ISpecialResultsSolutionDef>();
    }
}
