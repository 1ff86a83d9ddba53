/*
 * Presents a design pattern as seen through an occurrence. Members are mapped into the
 * occurrence's scope with GetOccurrences. Cutout info, the lightweight flag and PatternBase are
 * read and written on the Master pattern, so a change through any occurrence affects that shared
 * pattern. Original and Master are exposed typed as IEvaluationPattern and also through the
 * IPatternBase occurrence interfaces.
 */
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Collections;

namespace OblaLio
{
	/// <summary>
	/// Represents an occurrence of a design pattern
	/// </summary>
	public class EvaluationPatternOcc : TransformOcc, IEvaluationPatternOcc
	{
		public EvaluationPatternOcc(ITransformInstance instance, IEvaluationPattern original)
			: base(instance, original)
		{
		}

		/// <summary>
		/// Returns the members of a pattern as occurrences in the scope of some occurrence.
		/// </summary>
		public IList<IEvaluationPatternMember> Members
		{
			get
			{
				// Each of the original pattern's members is turned into an occurrence within this
				// occurrence's scope.
				return GetOccurrences(Original.Members);
			}
		}

		#region Cutout Pattern Info

		public CutoutPatternInfo CutoutPatternInfo { get { return Master.CutoutPatternInfo; } }

		public void RefreshCutoutPatternInfo()
		{
			// Clears the master's cutout info, so every occurrence of that master sees the
			// refreshed value.
			Master.RefreshCutoutPatternInfo();
		}

		#endregion

		#region PatternBase implementation

		#region IOccurrence<IPatternBase>, IPatternBaseOcc

		/// <summary>
		/// These interface members return the typed Original and Master, so all views agree.
		/// </summary>
		IPatternBase IOccurrence<IPatternBase>.Original { get { return Original; } }
		IPatternBase IOccurrence<IPatternBase>.Master { get { return Master; } }

		public new IEvaluationPattern Original
		{
			get
			{
				return (IEvaluationPattern)base.Original;
			}
		}

		public new IEvaluationPattern Master
		{
			get
			{
				return (IEvaluationPattern)base.Master;
			}
		}

		IPatternBase IPatternBaseOcc.Original { get { return Original; } }
		IPatternBase IPatternBaseOcc.Master { get { return Master; } }

		#endregion

		public ICollection<IEvaluation> AllEvaluations
		{
			get
			{
				// Unlike the pattern's own AllEvaluations, null or deleted evaluations are not
				// filtered out here.
				var result = new List<IEvaluation>();
				foreach (var member in Members)
					foreach (var item in member.Evaluations)
						result.Add(item);
				return result;
			}
		}

		public bool IsLightweight
		{
			get
			{
				return Master.IsLightweight;
			}
			set
			{
				// The flag lives on the master's definition, so setting it here changes it for the
				// pattern and all its occurrences.
				Master.IsLightweight = value;
			}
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
				// An occurrence cannot be reparented, so any assignment throws.
				throw Occurrence.ErrorNotSupported;
			}
		}

		IList<IPatternMemberBase> IPatternBase.Members
		{
			get { return GetOccurrences(((IPatternBase)Original).Members); }
		}

		public IList<Geometry.Matrix> Transforms
		{
			get { return ListHelper.ConvertAll(Members, member => ((IPatternMemberBase)member).Transform); }
		}

		public int TryGetPatternOrigin(bool ignoreCommonFaces, out Geometry.Point3D origin)
		{
			// The origin is computed from this occurrence, whose members are occurrences in its
			// scope.
			return PatternBaseHelper.TryGetPatternOriginFromBoundingBox(this, out origin);
		}
		public PatternBase PatternBase
		{
			get
			{
				return Master.PatternBase;
			}
			set
			{
				Master.PatternBase = value;
			}
		}

		#endregion

		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			// This occurrence becomes the original of the nested occurrence, so occurrences can be
			// stacked.
			return new EvaluationPatternOcc((ITransformInstance)instance, this);
		}
	}
}
