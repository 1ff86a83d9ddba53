/*
 * Gives a special-results solution its topology optimization settings: reduction type, target
 * volume, percent reduction, boundary-condition inflation size and the result meshes. Every
 * property and mesh method forwards to the ITopologyOptimizationSettingsDef behind it, so the
 * values live in the definition, and this object only resolves monikers in its own context.
 * GetSettings finds the settings, reading them from the primary load case solution when the
 * solution is a load case that has one. Create returns those settings or builds a new definition
 * under the solution.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using System.Linq;
using ApolloAdapter;
using OblaLio.Api.V19;
using System.Collections;
using OblaLio.Serialization;

namespace OblaLio
{
    public class TopologyOptimizationSettings : Evaluation, ITopologyOptimizationSettings
    {
        public static ITopologyOptimizationSettings GetSettings(ISpecialResultsSolution solution)
        {
            Argument.IsNotNull(nameof(solution), solution);
            var parentSolution = solution;
            // For a load case whose primary solution exists, the settings are looked up on the
            // primary solution, so its load cases share one settings object; otherwise the given
            // solution itself is searched.
            if (SpecialResultsLoadCase.IsLoadCase(solution.Parent, solution, out var sysLoadCase))
            {
                var primarySolution = sysLoadCase.GetPrimaryLoadCaseSolution();
                if (primarySolution != null)
                {
                    parentSolution = primarySolution;
                }
            }

            return parentSolution
                .GetChildren<ITopologyOptimizationSettings>()
                .FirstOrDefault();
        }

        public static ITopologyOptimizationSettings Create(ISpecialResultsSolution solution)
        {
            // The second lookup covers a load case whose primary solution has no settings but
            // which holds some itself. A new definition is made only when both lookups give null,
            // and it is placed under the given solution, not under the primary.
            var existingOptSettings = GetSettings(solution)
                ?? solution.GetChildren<ITopologyOptimizationSettings>().FirstOrDefault();
            if (null != existingOptSettings)
            {
                return existingOptSettings;
            }

            var topoOptSettingsDef = new TopologyOptimizationSettingsDef(solution.Definition);
            return topoOptSettingsDef.GetEvaluation(solution.Context);
        }

        /// <summary>
        /// Serves as the starting percent reduction of every new TopologyOptimizationSettingsDef.
        /// </summary>
        public const double DefaultPercentReduction = 0.6;

        protected internal TopologyOptimizationSettings(IEvalContext context, ITopologyOptimizationSettingsDef def) : base(context, def)
        {
        }

        public new ISpecialResultsSolution Parent
        {
            get => (ISpecialResultsSolution)base.Parent;
            set => base.Parent = value;
        }

        public override sealed IOccurrence CreateOccurrence(IInstance instance) => null; // 1.2.1 Not supported yet

        public new IMoniker<ITopologyOptimizationSettings> GetTargetMoniker(IEvalContext sourceContext) =>
            base.GetMoniker<ITopologyOptimizationSettings>(sourceContext);

        public new IMoniker<ITopologyOptimizationSettings> Moniker => base.GetMoniker<ITopologyOptimizationSettings>(Context);

        public new ITopologyOptimizationSettingsDef Definition => (ITopologyOptimizationSettingsDef)base.Definition;

        public new ITopologyOptimizationSettingsDef DeletedDefinition => (ITopologyOptimizationSettingsDef)base.DefinitionEvenIfDeleted;

        public TopologyOptimizationReductionType ReductionType
        {
            get => (TopologyOptimizationReductionType)Definition.ReductionType;
            set => Definition.ReductionType = value;
        }

        public double TargetVolume
        {
            get => Definition.TargetVolume;
            set => Definition.TargetVolume = value;
        }

        public double PercentReduction
        {
            get => Definition.PercentReduction;
            set => Definition.PercentReduction = value;
        }

        public double BCInflationSize
        {
            get => Definition.BCInflationSize;
            set => Definition.BCInflationSize = value;
        }

        /// <summary>
        /// The query is lazy, so each enumeration resolves every stored moniker again in this
        /// context and skips meshes that are no longer alive.
        /// </summary>
        public IEnumerable<IEvaluation> ResultMeshes => from m in Definition.ResultMeshes
                                                        select m.Resolve(Context) into e
                                                        where NominalHelper.IsAlive(e)
                                                        select e;

        public void AddResultMesh(IMesh mesh, bool isSmoothed)
        {
            Definition.AddResultMesh(mesh, isSmoothed);
        }

        /// <summary>
        /// A mesh that is not alive is ignored. Otherwise its moniker is removed from both mesh
        /// maps of the definition, and the runtime map is rebuilt.
        /// </summary>
        public void RemoveResultMesh(IMesh mesh)
        {
            if (!NominalHelper.IsAlive(mesh))
            {
                return;
            }

            var moniker = ((IMoniker)mesh.Moniker).ConvertToTypedMoniker<IEvaluation>();
            Definition.RemoveResultMesh(moniker, true);
        }

        public bool IsMeshSmoothed(IMesh mesh)
        {
            return Definition.IsMeshSmoothed(mesh);
        }
    }
}
#pragma warning restore 1591
