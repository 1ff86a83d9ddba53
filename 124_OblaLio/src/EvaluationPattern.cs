/*
 * Models a design pattern as an evaluation whose children are its members, with pattern data kept
 * on its definition. Create builds a pattern definition under the container's definition and gets
 * its evaluation in the container's context. It then attaches the generator and demands a default
 * caption. PatternBase and IsLightweight read and write through Definition. GetEvaluationPattern
 * maps each evaluation held by a parent's patterns to the members holding it.
 * GetAllOtherPatternedEvaluations walks that map to collect every evaluation linked through
 * patterns, each with a transform carried into its member's frame.
 */
using System;
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Collections;
using System.Linq;

namespace OblaLio
{
	/// <summary>
	/// Represents a design pattern that gets cached in the part
	/// </summary>
	public class EvaluationPattern : Evaluation, IEvaluationPattern
	{
		#region Cutout Pattern Info

		CutoutPatternInfo cutoutPatternInfo;

		public CutoutPatternInfo CutoutPatternInfo
		{
			get
			{
				// Each read calls TryCreate anew and stores the result in the field, so the getter
				// never hands back an earlier stored value.
				cutoutPatternInfo = CutoutPatternInfo.TryCreate(this);
				return cutoutPatternInfo;
			}
		}

		public void RefreshCutoutPatternInfo()
		{
			// The field is cleared first; SetModified is then called only when TryCreate yields an
			// instance for this pattern.
			cutoutPatternInfo = null;
			if (CutoutPatternInfo != null)
				CutoutPatternInfo.SetModified();
		}

		#endregion

		public static string DefaultName
		{
			get { return Properties.Resources.Pattern; }
		}

		/// <summary>
		/// Create a new design pattern
		/// </summary>
		/// <param name="parent">An IEvalutation that will be the geometric ancestor of the new design pattern</param>
		/// <param name="storedGenerator">An IPattrenGenerator</param>
		/// <returns>A new design pattern</returns>
		public static IEvaluationPattern Create(IPatternContainer parent, IPatternGenerator storedGenerator)
		{
			// The parent must also implement IEvaluation, because its definition and context are
			// reached through that cast.
			EvaluationPatternDef def = new EvaluationPatternDef(((IEvaluation)parent).Definition);
			// The evaluation comes from the new definition in the parent's context, so it lives in
			// the same context as the parent.
			IEvaluationPattern result = def.GetEvaluation(((IEvaluation)parent).Context);
			PatternBase.SetPatternBase(result, storedGenerator);

			// The caption uses the parent's presentation and DefaultName, after the generator has
			// been stored.
			Caption.Demand(Presentation.GetPresentation((IEvaluation)parent), (IEvaluation)result, DefaultName, CaptionType.Default);

			return result;
		}

		protected internal EvaluationPattern(IEvalContext context, IEvaluationPatternDef def)
			: base(context, def)
		{
		}

		IList<IPatternMemberBase> IPatternBase.Members
		{
			// Returns the same children as Members, typed for the IPatternBase interface.
			get { return GetChildren<IPatternMemberBase>(); }
		}

		public IList<Geometry.Matrix> Transforms
		{
			// Yields one transform per member, in member order.
			get { return ListHelper.ConvertAll(Members, member => ((IPatternMemberBase)member).Transform); }
		}

		public int TryGetPatternOrigin(bool ignoreCommonFaces, out Geometry.Point3D origin)
		{
			// The origin and the int result come straight from the bounding-box helper, whatever
			// ignoreCommonFaces holds.
			return PatternBaseHelper.TryGetPatternOriginFromBoundingBox(this, out origin);
		}
		public IPatternGenerator Generator
		{
			get { return PatternBaseHelper.GetGenerator(this); }
		}

		public PatternBase PatternBase
		{
			get
			{
				return Definition.PatternBase;
			}
			set
			{
				Definition.PatternBase = value;
			}
		}

		public ICollection<IEvaluation> AllEvaluations
		{
			get
			{
				var result = new List<IEvaluation>();
				// Null and deleted evaluations are dropped, but an evaluation held by two members
				// is listed twice.
				foreach (var member in Members)
					foreach (var item in member.Evaluations)
						if (item != null && !item.IsDeleted)
							result.Add(item);
				return result;
			}
		}

		/// <summary>
		/// Indicates whether this pattern is lightweight
		/// </summary>
		public bool IsLightweight
		{
			get
			{
				return Definition.IsLightweight;
			}
			set
			{
				Definition.IsLightweight = value;
			}
		}

		/// <summary>
		/// Returns a list of the members in the design pattern.
		/// </summary>
		/// <returns>A list containing the design pattern members</returns>
		public IList<IEvaluationPatternMember> Members
		{
			get { return GetChildren<IEvaluationPatternMember>(); }
		}

		/// <summary>
		/// ToStateFreeMoniker() to the given context
		/// </summary>
		public IMoniker<IEvaluationPattern> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IEvaluationPattern>(sourceContext);
		}

		/// <summary>
		/// GetMoniker to the given context
		/// </summary>
		public IMoniker<IEvaluationPattern> Moniker
		{
			get { return GetMoniker<IEvaluationPattern>(Context); }
		}

		public new IEvaluationPatternDef Definition
		{
			get
			{
				// The cast throws if the base definition is not an IEvaluationPatternDef.
				return (IEvaluationPatternDef)base.Definition;
			}
		}

		public new IPatternContainer Parent
		{
			get
			{
				return (IPatternContainer)base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

		public new void RecordUpdateState(IUpdateState state)
		{
			base.RecordUpdateState(state);
		}

		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			// The instance must be an ITransformInstance, otherwise the cast throws.
			return new EvaluationPatternOcc((ITransformInstance)instance, this);
		}

		public static IMultiValueDictionary<IEvaluation, IEvaluationPatternMember> GetEvaluationPattern(IEvaluation parent)
		{
			// A null parent, or a parent with no patterns, gets the shared empty dictionary
			// instead of a new one.
			if (parent == null)
				return EmptyMultiValueDictionary<IEvaluation, IEvaluationPatternMember>.Default;
			ICollection<IEvaluationPattern> patterns = parent.GetChildren<IEvaluationPattern>();
			if (patterns.Count == 0)
				return EmptyMultiValueDictionary<IEvaluation, IEvaluationPatternMember>.Default;
			// Each non-null evaluation is keyed to every member holding it. Deleted ones are kept
			// here, unlike in AllEvaluations.
			var result = new MultiValueDictionary<IEvaluation, IEvaluationPatternMember>();
			foreach (var pattern in patterns)
				foreach (var member in pattern.Members)
					foreach (var item in member.Evaluations)
						if (item != null)
							result.Add(item, member);
			return result;
		}

		public delegate Geometry.Matrix GetOtherEvaluationMemberTransform(IEvaluationPatternMember member, IEvaluationPatternMember otherMember, Geometry.Matrix seedTrans);

		public delegate bool SkipEvaluationPatternMember(IEvaluationPatternMember member);

		public static IDictionary<IEvaluation, Geometry.Matrix> GetAllOtherPatternedEvaluations(IMultiValueDictionary<IEvaluation, IEvaluationPatternMember> evaluationToMember,
			IEvaluation evaluation, Geometry.Matrix transform,
			SkipEvaluationPatternMember skipMethod = null, 
			GetOtherEvaluationMemberTransform getOtherMemberTransform = null)
		{
			// A non-living evaluation yields the shared empty dictionary.
			if (!NominalHelper.IsAlive(evaluation))
				return EmptyDictionary<IEvaluation, Geometry.Matrix>.Default;
			if (evaluationToMember == null)
				evaluationToMember = GetEvaluationPattern(evaluation.Parent.Parent);
			var result = new Dictionary<IEvaluation, Geometry.Matrix>();
			// The list grows while it is read by index, giving a breadth-first walk. The loop ends
			// once no unseen evaluation is added.
			var queue = new List<KeyValuePair<IEvaluation, Geometry.Matrix>>();
			queue.Add(new KeyValuePair<IEvaluation, Geometry.Matrix>(evaluation, transform));
			for (int i = 0; i < queue.Count; i++)
			{
				var current = queue[i];
				var e = current.Key;
				var seedTrans = current.Value;
				foreach (var item in evaluationToMember.GetValues(e))
				{
					if (skipMethod != null && skipMethod(item))
						continue;
					// An evaluation's position in its member's list identifies the matching copy
					// at the same position in the other members.
					var index = item.Evaluations.IndexOf(e);
					var parentPattern = ((IEvaluation)item).Parent as IEvaluationPattern;
					var members = parentPattern.Members;
					foreach (var member2 in members)
					{
						if (object.ReferenceEquals(member2, item))
							continue;
						// Members with too few evaluations have no counterpart at this index and
						// are skipped.
						if (member2.Evaluations.Count <= index)
							continue;
						var otherEvaluation = member2.Evaluations[index];
						// Skipping the start and already-found evaluations stops cycles. Each
						// evaluation keeps the first transform reached for it.
						if (otherEvaluation == null || otherEvaluation == evaluation || result.ContainsKey(otherEvaluation))
							continue;
						Geometry.Matrix otherMat = Geometry.Matrix.Identity;
						if (getOtherMemberTransform != null)
						{
							otherMat = getOtherMemberTransform(item, member2, seedTrans);
						}
						else
						{
							// The seed transform is conjugated by the map between the two members'
							// transforms. For example, if both members have the same transform,
							// fromseedMap is the identity and otherMat equals seedTrans.
							var fromseedMap = ((IPatternMemberBase)item).Transform * ((IPatternMemberBase)member2).Transform.Inverse;
							otherMat = (fromseedMap.Inverse * seedTrans) * fromseedMap;
						}
						// Queued with its own transform as the seed, so evaluations reached
						// through further patterns are expanded too.
						queue.Add(new KeyValuePair<IEvaluation, Geometry.Matrix>(otherEvaluation, otherMat));
						result[otherEvaluation] = otherMat;
					}
				}
			}
			return result;
		}
	}
}
