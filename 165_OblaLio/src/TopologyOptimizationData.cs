/*
 * Presents topology optimization settings to evaluation-level callers and also upgrades old
 * settings stored in a document. Almost every property and method forwards to the typed
 * Definition. Members that return solutions, result meshes or excluded bodies first resolve the
 * stored monikers in this object's Context, then drop any whose results are not alive. The static
 * upgrade routine turns each old settings def found under a special-results solution into a new
 * data def and deletes the old one. Create builds a new def under a part and returns its
 * evaluation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

#pragma warning disable 1591

namespace OblaLio
{
	public class TopologyOptimizationData : Evaluation,
		ITopologyOptimizationData
	{
		#region ITopologyOptimizationData implementation

		#region constants

		public const double DefaultVolumeReduction = 0.6;
		public const double DefaultTargetFrequency = 1000;
		public const double DefaultComplianceIncrease = 0.6;

		#endregion

		#region IActiveToggler

		public bool IsActive
		{
			get => Definition.IsActive;
			set => Definition.IsActive = value;
		}

		#endregion

		#region ITopologyOptimizationSettings implementation

		public bool TargetSolutionsUpdated => Definition.TargetSolutionsUpdated;


		public ObjectiveType ObjectiveType
		{
			get => Definition.ObjectiveType;
			set => Definition.ObjectiveType = value;
		}

		public IList<GeometryConstraintData> GeometryConstraints
		{
			get => Definition.GeometryConstraints;
			set => Definition.GeometryConstraints = value;
		}

		private IDictionary<ISpecialResultsSolution, TopoOptSolutionSettingsData> solutionSettings;

		public IDictionary<ISpecialResultsSolution, TopoOptSolutionSettingsData> SolutionSettings
		{
			get
			{
				// A new dictionary is built on every read, so editing the returned dictionary does
				// not change Definition.SolutionSettings. Entries whose solution is not alive are
				// skipped. If two settings resolve to the same solution, Dictionary.Add throws.
				solutionSettings = new Dictionary<ISpecialResultsSolution, TopoOptSolutionSettingsData>();
				foreach (var settingsData in Definition.SolutionSettings)
				{
					var solution = settingsData.Solution.Resolve(Context);
					if (NominalHelper.IsAlive(solution))
					{
						solutionSettings.Add(solution, settingsData);
					}
				}

				return solutionSettings;
			}
		}

		public double? TargetVolume
		{
			get => Definition.TargetVolume;
			set => Definition.TargetVolume = value;
		}

		public double? VolumeReduction
		{
			get => Definition.VolumeReduction;
			set => Definition.VolumeReduction = value;
		}

		public double? MaximumThickness
		{
			get => Definition.MaximumThickness;
			set => Definition.MaximumThickness = value;
		}

		public Direction? PullDirection
		{
			get => Definition.PullDirection;
			set => Definition.PullDirection = value;
		}

		public Direction? OneSidedPullDirection
		{
			get => Definition.OneSidedPullDirection;
			set => Definition.OneSidedPullDirection = value;
		}

		public double BCInflationSize
		{
			get => Definition.BCInflationSize;
			set => Definition.BCInflationSize = value;
		}

		public double? ComplianceIncrease
		{
			get => Definition.ComplianceIncrease;
			set => Definition.ComplianceIncrease = value;
		}

		public double? TargetFrequency
		{
			get => Definition.TargetFrequency;
			set => Definition.TargetFrequency = value;
		}

		/// <summary>
		/// This is lazy, so the monikers are resolved again and dead meshes filtered out on each
		/// enumeration.
		/// </summary>
		public IEnumerable<IEvaluation> ResultMeshes => Definition.ResultMeshes.Select(m => m.Resolve(Context))
			.Where(e => NominalHelper.IsAlive(e));

		public void AddResultBody(IEvaluation body, bool isSmoothed) =>
			Definition.AddResultBody(body, isSmoothed);

		public void RemoveResultMesh(IEvaluation body)
		{
			// A body that is not alive is ignored rather than passed on to the definition.
			if (!NominalHelper.IsAlive(body))
			{
				return;
			}

			var topMoniker = body.Moniker.ConvertToTypedMoniker<IEvaluation>();
			Definition.RemoveResultBody(topMoniker, true);
		}

		public bool IsMeshSmoothed(IMesh mesh) =>
			Definition.IsMeshSmoothed(mesh);

		public IEnumerable<IEvaluation> ExcludedBodies => Definition.ExcludedBodies.Select(m => m.Resolve(Context)).Where(e => NominalHelper.IsAlive(e));

		public void ExcludeBodies(IEnumerable<IEvaluation> bodies) =>
			Definition.ExcludeBodies(bodies);

		public void IncludeBodies(IEnumerable<IEvaluation> bodies) =>
			Definition.IncludeBodies(bodies);

		public void IncludeAllBodies() =>
			Definition.IncludeAllBodies();

		#endregion

		public static void UgradeOldTopologyOptimizationSettings(
			IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc,
			DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight,
			BuildVersion.MajorReleaseVersions lastSavedVersion)
		{
			// Nothing is upgraded for lightweight loads or for inactive archiver loads.
			if (isLightweight)
			{
				return;
			}

			if (ApplicationHelper.Instance.IsInactiveSrArchiverLoad)
			{
				return;
			}

			// ToList takes a snapshot before the loop, so ConvertToNew deleting old defs does not
			// change the sequence being walked.
			var concreteSrOptDefs = OblaLio.Collections.Walk.Filter<ITopologyOptimizationSettingsDef>(doc.Definitions).ToList();
			var isFirstEval = false;
			foreach (var oldSettingsDef in concreteSrOptDefs)
			{
				// Only defs whose grandparent is a part def are converted. Skipped defs do not use
				// up the active slot.
				if (!(oldSettingsDef.Parent.Parent is IPartDef partDef))
				{
					continue;
				}

				// This is null when the parent is not a special-results solution def, and the null
				// is passed through unchanged.
				var solutionDef = oldSettingsDef.Parent as ISpecialResultsSolutionDef;

				// Only the first converted def is created active. Example: for defs A (grandparent
				// not a part), B and C, A is skipped, B gets isActive true and C gets false.
				ConvertToNew(partDef, solutionDef, oldSettingsDef, !isFirstEval);

				if (!isFirstEval)
				{
					isFirstEval = true;
				}
			}
		}

		private static ITopologyOptimizationDataDef ConvertToNew(IPartDef rootPartDef,
			ISpecialResultsSolutionDef targetSolutionDef, ITopologyOptimizationSettingsDef oldSettingsDef,
			bool isActive)
		{
			// The new def is created before the old one is deleted, so Upgrade can still read
			// oldSettingsDef.
			var newTopoOptDataDef = TopologyOptimizationDataDef.Upgrade(rootPartDef, targetSolutionDef, oldSettingsDef,
				isActive);

			oldSettingsDef.Delete();

			return newTopoOptDataDef;
		}

		#endregion

		#region Factory methods

		/// <summary>
		/// The def is created under the parent part's definition, and its evaluation is returned in
		/// the part's context.
		/// </summary>
		public static ITopologyOptimizationData Create(IPart parentPart,
			ICollection<ISpecialResultsSolution> targetSolutions)
			=> new TopologyOptimizationDataDef(parentPart.Definition, targetSolutions)
				.GetEvaluation(parentPart.Context);

		#endregion

		#region Ctor

		protected internal TopologyOptimizationData(IEvalContext context, ITopologyOptimizationDataDef def) : base(
			context, def)
		{
		}

		#endregion

		#region Eval

		public new IPart Parent
		{
			// Throws InvalidCastException if the base parent is not an IPart.
			get => (IPart) base.Parent;

			set => base.Parent = value;
		}

		/// <summary>
		/// Returns null for every instance, so this evaluation never produces occurrences.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance) => null;

		#endregion

		#region Monikers

		public IMoniker<ITopologyOptimizationData> GetTargetMoniker(IEvalContext sourceContext) =>
			GetMoniker<ITopologyOptimizationData>(sourceContext);


		public new IMoniker<ITopologyOptimizationData> Moniker => GetMoniker<ITopologyOptimizationData>(Context);

		#endregion

		#region Defs

		/// <summary>
		/// Every forwarding member above depends on this cast. A def of another type would throw
		/// here.
		/// </summary>
		public new ITopologyOptimizationDataDef Definition => (ITopologyOptimizationDataDef) base.Definition;

		/// <summary>
		/// Unlike Definition, this still returns the def after it has been deleted.
		/// </summary>
		public new ITopologyOptimizationDataDef DeletedDefinition =>
			(ITopologyOptimizationDataDef) DefinitionEvenIfDeleted;

		#endregion
	}
}
