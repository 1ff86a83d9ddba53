/*
 * Exposes a view of an evaluated datum reference frame that keeps only its first N datum reference
 * levels (primary, secondary, tertiary). Each per-level query is gated on that count, and position
 * and orientation are computed on demand and cached in non-serialized nullable fields. The
 * remaining types pair monikers with handles. A frame-handle moniker stores the frame's moniker
 * and bases equality, resolvability and inter-document relationship on it. The axis-arrow moniker
 * adds an axis id and resolves to an axis-arrow handle over the resolved frame, and that handle
 * rebuilds the same kind of moniker in GetMoniker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{

	/// <summary>
	/// Read-only wrapper: setters accept values and discard them, and the SetDesignated methods
	/// report false without changing anything.
	/// </summary>
	public class ReducedDatumReferenceFrame : IDatumReferenceFrame
	{
		private readonly IDatumReferenceFrameEval original;
		/// <summary>
		/// Number of leading levels kept: 0 hides all, 1 keeps primary, 2 adds secondary, 3 adds
		/// tertiary.
		/// </summary>
		private readonly int repeatedDatumReferences;
		/// <summary>
		/// These caches are null until the first read that needs them triggers
		/// GetPositionAndOrientation, which fills all of them in one pass.
		/// </summary>
		[NonSerialized]
		private Point3D? position;
		[NonSerialized]
		private Direction? dirX;
		[NonSerialized]
		private Direction? dirY;
		[NonSerialized]
		private Direction? dirZ;
		[NonSerialized]
		private bool? fullyContrainedTranslation;
		[NonSerialized]
		private double? originX;
		[NonSerialized]
		private double? originY;
		[NonSerialized]
		private double? originZ;
		[NonSerialized]
		private bool? overConstrained;
		[NonSerialized]
		private double? axisLength;
		[NonSerialized]
		private bool? swapX;
		[NonSerialized]
		private bool? swapZ;
		private ReducedDatumReferenceFrame(IDatumReferenceFrameEval original, int repeatedDatumReferences)
		{
			Argument.IsNotNull("original", original);
			Argument.IsTrue("repeatedDatumReferences > -1", repeatedDatumReferences > -1);
			this.original = original;
			this.repeatedDatumReferences = repeatedDatumReferences;
		}

		/// <summary>
		/// Counts the levels that hold at least one datum and clamps the request to that count. For
		/// example, with primary and secondary filled and a request of 3, the count is 2, so the
		/// wrapper keeps 2. Negative requests are not clamped here and reach the constructor's
		/// check.
		/// </summary>
		public static bool TryGetReducedDRF(IDatumReferenceFrame original, int repeatedDatumReferences, out IDatumReferenceFrame datumReferenceFrame)
		{
			datumReferenceFrame = null;
			// Frames without the evaluation interface cannot be wrapped; the caller gets false and
			// a null frame.
			if (original is not IDatumReferenceFrameEval eval)
			{
				return false;
			}
			var num = 0;
			// Enumerable.Count walks each full sequence just to test whether it is non-empty.
			foreach (var datumReferences in new[] { original.Primary, original.Secondary, original.Tertiary })
			{
				if (Enumerable.Count(datumReferences) > 0)
				{
					++num;
				}
			}
			if (repeatedDatumReferences >= num)
			{
				repeatedDatumReferences = num;
			}
			datumReferenceFrame = new ReducedDatumReferenceFrame(eval, repeatedDatumReferences);
			return true;
		}

		/// <summary>
		/// The sequence is empty unless at least one level is kept; otherwise it streams the
		/// wrapped frame's primary datums lazily on each enumeration.
		/// </summary>
		public IEnumerable<IDatumFeature> Primary
		{
			get
			{
				if (repeatedDatumReferences < 1)
				{
					yield break;
				}
				foreach (var datumReference in original.Primary)
				{
					yield return datumReference;
				}
			}
		}

		public IEnumerable<IDatumFeature> Secondary
		{
			get
			{
				if (repeatedDatumReferences < 2)
				{
					yield break;
				}
				foreach (var datumReference in original.Secondary)
				{
					yield return datumReference;
				}
			}
		}

		public IEnumerable<IDatumFeature> Tertiary
		{
			get
			{
				if (repeatedDatumReferences < 3)
				{
					yield break;
				}
				foreach (var datumReference in original.Tertiary)
				{
					yield return datumReference;
				}
			}
		}

		/// <summary>
		/// If the computation still leaves the position null, UnDefined is returned but not cached,
		/// so every later read recomputes.
		/// </summary>
		public Point3D Origin
		{
			get
			{
				if (!position.HasValue)
				{
					GetPositionAndOrientation();
					if (!position.HasValue)
					{
						return Point3D.UnDefined;
					}
				}
				return position.Value;
			}
		}

		/// <summary>
		/// Same lazy pattern as Origin; Direction.Zero stands for an unresolved axis and is not
		/// cached.
		/// </summary>
		public Direction DirX
		{
			get
			{
				if (!dirX.HasValue)
				{
					GetPositionAndOrientation();
					if (!dirX.HasValue)
					{
						return Direction.Zero;
					}
				}
				return dirX.Value;
			}
		}

		public Direction DirY
		{
			get
			{
				if (!dirY.HasValue)
				{
					GetPositionAndOrientation();
					if (!dirY.HasValue)
					{
						return Direction.Zero;
					}
				}
				return dirY.Value;
			}
		}

		public Direction DirZ
		{
			get
			{
				if (!dirZ.HasValue)
				{
					GetPositionAndOrientation();
					if (!dirZ.HasValue)
					{
						return Direction.Zero;
					}
				}
				return dirZ.Value;
			}
		}

		/// <summary>
		/// True only when the origin is fully constrained and all three directions are non-zero;
		/// any of these reads may trigger the shared computation.
		/// </summary>
		public bool IsFullyConstrained
		{
			get
			{
				if (IsOriginFullyConstrained && !DirX.IsZero && !DirY.IsZero)
				{
					return !DirZ.IsZero;
				}
				return false;
			}
		}

		public bool IsOriginFullyConstrained
		{
			get
			{
				if (!fullyContrainedTranslation.HasValue)
				{
					GetPositionAndOrientation();
					if (!fullyContrainedTranslation.HasValue)
					{
						return false;
					}
				}
				return fullyContrainedTranslation.Value;
			}
		}

		/// <summary>
		/// Stays null while the origin is not fully constrained; otherwise the value comes from the
		/// computation or, failing that, from Origin.X.
		/// </summary>
		public double? X
		{
			get
			{
				if (!originX.HasValue && IsOriginFullyConstrained)
				{
					originX = Origin.X;
				}
				return originX;
			}
		}

		public double? Y
		{
			get
			{
				if (!originY.HasValue && IsOriginFullyConstrained)
				{
					originY = Origin.Y;
				}
				return originY;
			}
		}

		public double? Z
		{
			get
			{
				if (!originZ.HasValue && IsOriginFullyConstrained)
				{
					originZ = Origin.Z;
				}
				return originZ;
			}
		}

		/// <summary>
		/// Defaults to false, without caching, when the computation gives no answer.
		/// </summary>
		public bool IsOverConstrained
		{
			get
			{
				if (!overConstrained.HasValue)
				{
					GetPositionAndOrientation();
					if (!overConstrained.HasValue)
					{
						return false;
					}
				}
				return overConstrained.Value;
			}
		}

		/// <summary>
		/// A reduced frame has no presentation of its own.
		/// </summary>
		public IDatumReferenceFramePresentation? DatumReferenceFramePresentation => null;

		/// <summary>
		/// Copied from the wrapped frame on first read and then fixed for this instance;
		/// assignments are ignored.
		/// </summary>
		public double AxisLength
		{
			get
			{
				if (!axisLength.HasValue)
				{
					axisLength = original.AxisLength;
				}
				return axisLength.Value;
			}
			set
			{
			}
		}

		/// <summary>
		/// Unlike the other lazy properties, a missing result is cached as false here, so the
		/// computation runs at most once for this property.
		/// </summary>
		public bool SwapX
		{
			get
			{
				if (!swapX.HasValue)
				{
					GetPositionAndOrientation();
					if (!swapX.HasValue)
					{
						swapX = new bool?(false);
					}
				}
				return swapX.Value;
			}
			set
			{
			}
		}

		public bool SwapZ
		{
			get
			{
				if (!swapZ.HasValue)
				{
					GetPositionAndOrientation();
					if (!swapZ.HasValue)
					{
						swapZ = new bool?(false);
					}
				}
				return swapZ.Value;
			}
			set
			{
			}
		}

		/// <summary>
		/// A reduced frame cannot be reduced again; the result is always false with a null frame.
		/// </summary>
		public bool TryGetReducedDRF(int repeatedDatumReferences, out IDatumReferenceFrame datumReferenceFrame)
		{
			datumReferenceFrame = null;
			return false;
		}

		/// <summary>
		/// Levels beyond the kept count never constrain; kept levels defer to the wrapped frame,
		/// passing the customization flag through.
		/// </summary>
		public bool IsConstrainedByPrimary(DegreeOfFreedom degreeOfFreedom, bool ignoreCustomization = false)
		{
			if (repeatedDatumReferences < 1)
			{
				return false;
			}
			return original.IsConstrainedByPrimary(degreeOfFreedom, ignoreCustomization);
		}

		public bool IsConstrainedBySecondary(DegreeOfFreedom degreeOfFreedom, bool ignoreCustomization = false)
		{
			if (repeatedDatumReferences < 2)
			{
				return false;
			}
			return original.IsConstrainedBySecondary(degreeOfFreedom, ignoreCustomization);
		}

		public bool IsConstrainedByTertiary(DegreeOfFreedom degreeOfFreedom, bool ignoreCustomization = false)
		{
			if (repeatedDatumReferences < 3)
			{
				return false;
			}
			return original.IsConstrainedByTertiary(degreeOfFreedom, ignoreCustomization);
		}

		/// <summary>
		/// Designations cannot be changed through the wrapper; all three setters return false.
		/// </summary>
		public bool SetDesignatedDegreesOfFreedomConstrainedByPrimary(IEnumerable<DegreeOfFreedom>? designatedDegreesOfFreedom = null)
		{
			return false;
		}

		public bool SetDesignatedDegreesOfFreedomConstrainedBySecondary(IEnumerable<DegreeOfFreedom>? designatedDegreesOfFreedom = null)
		{
			return false;
		}

		public bool SetDesignatedDegreesOfFreedomConstrainedByTertiary(IEnumerable<DegreeOfFreedom>? designatedDegreesOfFreedom = null)
		{
			return false;
		}

		/// <summary>
		/// Empty when the level is not kept; otherwise yields the wrapped frame's designations
		/// lazily.
		/// </summary>
		public IEnumerable<DegreeOfFreedom> DesignatedDegreesOfFreedomConstrainedByPrimary
		{
			get
			{
				if (repeatedDatumReferences < 1)
				{
					yield break;
				}
				foreach (var freedom in original.DesignatedDegreesOfFreedomConstrainedByPrimary)
				{
					yield return freedom;
				}
			}
		}

		public IEnumerable<DegreeOfFreedom> DesignatedDegreesOfFreedomConstrainedBySecondary
		{
			get
			{
				if (repeatedDatumReferences < 2)
				{
					yield break;
				}
				foreach (var freedom in original.DesignatedDegreesOfFreedomConstrainedBySecondary)
				{
					yield return freedom;
				}
			}
		}

		public IEnumerable<DegreeOfFreedom> DesignatedDegreesOfFreedomConstrainedByTertiary
		{
			get
			{
				if (repeatedDatumReferences < 3)
				{
					yield break;
				}
				foreach (var freedom in original.DesignatedDegreesOfFreedomConstrainedByTertiary)
				{
					yield return freedom;
				}
			}
		}

		/// <summary>
		/// All three orientation-only flags are fixed at true, and IsCustomized likewise, whatever
		/// the wrapped frame reports.
		/// </summary>
		public bool PrimaryForOrientationConstraintOnly
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		public bool SecondaryForOrientationConstraintOnly
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		public bool TertiaryForOrientationConstraintOnly
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		public bool IsCustomized => true;

		/// <summary>
		/// The plane, line and point "only needed" flags follow one rule: false for dropped levels,
		/// the wrapped frame's value for kept ones.
		/// </summary>
		public bool OnlyPlaneIsNeededFromPrimary
		{
			get
			{
				if (repeatedDatumReferences < 1)
				{
					return false;
				}
				return original.OnlyPlaneIsNeededFromPrimary;
			}
			set
			{
			}
		}
		public bool OnlyPlaneIsNeededFromSecondary
		{
			get
			{
				if (repeatedDatumReferences < 2)
				{
					return false;
				}
				return original.OnlyPlaneIsNeededFromSecondary;
			}
			set
			{
			}
		}
		public bool OnlyPlaneIsNeededFromTertiary
		{
			get
			{
				if (repeatedDatumReferences < 3)
				{
					return false;
				}
				return original.OnlyPlaneIsNeededFromTertiary;
			}
			set
			{
			}
		}
		public bool OnlyStraightLineIsNeededFromPrimary
		{
			get
			{
				if (repeatedDatumReferences < 1)
				{
					return false;
				}
				return original.OnlyStraightLineIsNeededFromPrimary;
			}
			set
			{
			}
		}
		public bool OnlyStraightLineIsNeededFromSecondary
		{
			get
			{
				if (repeatedDatumReferences < 2)
				{
					return false;
				}
				return original.OnlyStraightLineIsNeededFromSecondary;
			}
			set
			{
			}
		}
		public bool OnlyStraightLineIsNeededFromTertiary
		{
			get
			{
				if (repeatedDatumReferences < 3)
				{
					return false;
				}
				return original.OnlyStraightLineIsNeededFromTertiary;
			}
			set
			{
			}
		}
		public bool OnlyPointIsNeededFromPrimary
		{
			get
			{
				if (repeatedDatumReferences < 1)
				{
					return false;
				}
				return original.OnlyPointIsNeededFromPrimary;
			}
			set
			{
			}
		}
		public bool OnlyPointIsNeededFromSecondary
		{
			get
			{
				if (repeatedDatumReferences < 2)
				{
					return false;
				}
				return original.OnlyPointIsNeededFromSecondary;
			}
			set
			{
			}
		}
		public bool OnlyPointIsNeededFromTertiary
		{
			get
			{
				if (repeatedDatumReferences < 3)
				{
					return false;
				}
				return original.OnlyPointIsNeededFromTertiary;
			}
			set
			{
			}
		}
		/// <summary>
		/// Builds the result from the wrapped frame, its definition's swap flags and a true flag,
		/// then copies every result into the caches at once, overwriting any value already cached.
		/// It can run several times when results stay null.
		/// </summary>
		private void GetPositionAndOrientation()
		{
			var positionAndOrientationInfo = new PositionAndOrientationInfo(original, original.Definition.SwapX, original.Definition.SwapZ, true);
			position = positionAndOrientationInfo.position;
			dirX = positionAndOrientationInfo.dirX;
			dirY = positionAndOrientationInfo.dirY;
			dirZ = positionAndOrientationInfo.dirZ;
			fullyContrainedTranslation = positionAndOrientationInfo.IsOriginFullyConstrained;
			originX = positionAndOrientationInfo.originX;
			originY = positionAndOrientationInfo.originY;
			originZ = positionAndOrientationInfo.originZ;
			overConstrained = positionAndOrientationInfo.overConstrained;
			swapX = positionAndOrientationInfo.swapX;
			swapZ = positionAndOrientationInfo.swapZ;
		}
	}
	/// <summary>
	/// Base moniker for handles bound to one datum reference frame; subclasses add what tells
	/// handles of the same frame apart.
	/// </summary>
	[Serializable]
	public abstract class DatumReferenceFrameHandleMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
	{
		private IMoniker<IDatumReferenceFrameEval> datumReferenceFrameMoniker;

		public DatumReferenceFrameHandleMoniker(IMoniker<IDatumReferenceFrameEval> datumReferenceFrameMoniker)
		{
			this.datumReferenceFrameMoniker = datumReferenceFrameMoniker;
		}

		protected DatumReferenceFrameHandleMoniker()
		{
		}

		/// <summary>
		/// Subclasses use this to resolve the frame before building their handle.
		/// </summary>
		protected IMoniker<IDatumReferenceFrameEval> DatumReferenceFrameMoniker => datumReferenceFrameMoniker;

		/// <summary>
		/// Compares only the frame monikers, so two instances with the same TEvaluation and frame
		/// moniker are equal at this level; subclasses add their own fields.
		/// </summary>
		public override bool Equals(object? obj)
		{
			if (obj is not DatumReferenceFrameHandleMoniker<TEvaluation> datumReferenceFrameHandleMoniker)
			{
				return false;
			}
			return datumReferenceFrameMoniker.Equals(datumReferenceFrameHandleMoniker.datumReferenceFrameMoniker);
		}

		public override int GetHashCode()
		{
			return datumReferenceFrameMoniker.GetHashCode();
		}

		/// <summary>
		/// Matches any frame handle whose parent's moniker equals the stored one. Because this is
		/// sealed, subclass fields such as the axis are not compared here.
		/// </summary>
		public sealed override bool ResolvesTo(IEvaluation? eval)
		{
			if (eval is not IDatumReferenceFrameHandle datumReferenceFrameHandle)
			{
				return false;
			}
			return object.Equals(datumReferenceFrameHandle.Parent.Moniker, datumReferenceFrameMoniker);
		}

		/// <summary>
		/// Resolvability is decided entirely by the frame moniker.
		/// </summary>
		public sealed override bool IsDirectlyResolvable(IDocument? doc, IDefinition? def)
		{
			return datumReferenceFrameMoniker.IsResolvable(doc, def);
		}

		/// <summary>
		/// Only this member tolerates a null frame moniker, which the protected parameterless
		/// constructor leaves unset.
		/// </summary>
		protected sealed override bool HasInterDocRelationshipCore => datumReferenceFrameMoniker != null && datumReferenceFrameMoniker.HasInterDocRelationship;

		public sealed override InterDocRelationship InterDocRelationship => datumReferenceFrameMoniker.InterDocRelationship;
	}
	/// <summary>
	/// Implicit child evaluation of a frame; equality, hashing, validity and update state all come
	/// from the parent frame.
	/// </summary>
	public abstract class DatumReferenceFrameHandle : ImplicitEvaluation<IDatumReferenceFrameHandle>, IDatumReferenceFrameHandle, IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
	{
		public DatumReferenceFrameHandle(IDatumReferenceFrameEval parent)
      : base(parent)
    {
    }

    public IDatumReferenceFrameEval Parent
    {
      get => (IDatumReferenceFrameEval) base.Parent;
      // The parent is fixed by the constructor; assigning it throws.
      set => throw ImplicitEvaluationBase.ErrorNotSupported;
    }

    /// <summary>
    /// The base creates no occurrence; subclasses such as the axis-arrow handle override this.
    /// </summary>
    public override IOccurrence CreateOccurrence(IInstance instance) => (IOccurrence) null;

    /// <summary>
    /// Parents are compared by reference, since == on an interface type is reference equality.
    /// </summary>
    public override bool Equals(object? obj)
    {
      if (!(obj is DatumReferenceFrameHandle))
        return false;
      return ((DatumReferenceFrameHandle) obj).Parent == Parent;
    }

    public override int GetHashCode() => Parent.GetHashCode();

    /// <summary>
    /// Adds the parent's update state so the handle is refreshed when the frame changes; a null or
    /// deleted parent adds nothing beyond the base state.
    /// </summary>
    public void RecordUpdateState(IUpdateState state)
    {
      base.RecordUpdateState(state);
      if (Parent == null || Parent.IsDeleted)
        return;
      state.AddState(Parent.UpdateState);
    }

    /// <summary>
    /// A handle is valid only while its frame is fully constrained.
    /// </summary>
    public bool IsValid => Parent.IsFullyConstrained;

    public abstract bool IsDeleted { get; }
	}
	/// <summary>
	/// Identifies one axis arrow of a frame by the frame's moniker plus the axis id.
	/// </summary>
	[Serializable]
	public class DatumReferenceFrameAxisArrowHandleMoniker<TEvaluation> : DatumReferenceFrameHandleMoniker<TEvaluation> where TEvaluation : class, IEvaluation
	{
		private AxisId axisId;

		protected DatumReferenceFrameAxisArrowHandleMoniker()
		{
		}

		public DatumReferenceFrameAxisArrowHandleMoniker(IMoniker<IDatumReferenceFrameEval> datumReferenceFrameMoniker, AxisId axisId)
      : base(datumReferenceFrameMoniker)
    {
      this.axisId = axisId;
    }

    /// <summary>
    /// Equal only when the base frame-moniker check and the axis id both match.
    /// </summary>
    public override bool Equals(object? obj)
    {
      return obj is DatumReferenceFrameAxisArrowHandleMoniker<TEvaluation> datumReferenceFrameAxisArrowHandleMoniker && base.Equals(obj) && this.axisId == datumReferenceFrameAxisArrowHandleMoniker.axisId;
    }

    public override int GetHashCode() => base.GetHashCode() ^ this.axisId.GetHashCode();

    /// <summary>
    /// A new handle object is built on each resolve, so callers should compare handles with Equals
    /// rather than by reference. Null is returned when the frame does not resolve.
    /// </summary>
    public override IEvaluation? Resolve(IEvalContext context)
    {
      var parent = this.DatumReferenceFrameMoniker.Resolve(context);
      return parent == null ? (IEvaluation) null : (IEvaluation) new DatumReferenceFrameAxisArrowHandle(parent, this.axisId);
    }

    /// <summary>
    /// Produces one axis-arrow handle, with the same axis, for each surviving frame.
    /// </summary>
    public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
    {
      return CollectionHelper.ConvertAll(this.DatumReferenceFrameMoniker.ResolveSurvivors(context), (Converter<IDatumReferenceFrameEval, IEvaluation>) (datumReferenceFrame => (IEvaluation) new DatumReferenceFrameAxisArrowHandle(datumReferenceFrame, this.axisId)));
    }

    /// <summary>
    /// Only the evaluation type argument changes; the frame moniker and axis id are carried over.
    /// </summary>
    public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
    {
      return (IMoniker<TOtherEvaluation>) new DatumReferenceFrameAxisArrowHandleMoniker<TOtherEvaluation>(this.DatumReferenceFrameMoniker, this.axisId);
    }
	}
	public class DatumReferenceFrameAxisArrowHandle : DatumReferenceFrameHandle, IDatumReferenceFrameAxisArrowHandle, IDatumReferenceFrameHandle, IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasImplicitEvalIndex
	{
		private AxisId axisId;

		public DatumReferenceFrameAxisArrowHandle(IDatumReferenceFrameEval parent, AxisId axisId)
      : base(parent)
    {
      this.axisId = axisId;
    }

    public override bool Equals(object? obj)
    {
      if (!(obj is DatumReferenceFrameAxisArrowHandle))
        return false;
      DatumReferenceFrameAxisArrowHandle referenceFrameAxisArrowHandle = (DatumReferenceFrameAxisArrowHandle) obj;
      return referenceFrameAxisArrowHandle.Parent == this.Parent && this.axisId == referenceFrameAxisArrowHandle.axisId;
    }

    public override int GetHashCode() => this.Parent.GetHashCode() ^ this.axisId.GetHashCode();

    /// <summary>
    /// Uses the parent's target moniker for the source context, so the moniker matches what Resolve
    /// rebuilds.
    /// </summary>
    protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(
      IEvalContext sourceContext)
    {
      return (IMoniker<TEvaluation>) new DatumReferenceFrameAxisArrowHandleMoniker<TEvaluation>(this.Parent.GetTargetMoniker(sourceContext), this.axisId);
    }

    /// <summary>
    /// Deleted when the parent is deleted or when this handle is no longer among the parent's
    /// axis-arrow children.
    /// </summary>
    public override bool IsDeleted => this.Parent.IsDeleted || !this.Parent.GetChildren<IDatumReferenceFrameAxisArrowHandle>().Contains((IDatumReferenceFrameAxisArrowHandle) this);

    public override IOccurrence CreateOccurrence(IInstance instance)
    {
      return (IOccurrence) new DatumReferenceFrameAxisArrowHandleOcc((ITransformInstance) instance, this);
    }

    public AxisId AxisId => this.axisId;

    /// <summary>
    /// Sort key for the implicit child: Y maps to 1, Z to 2, and X or any other value to 0.
    /// </summary>
    public IComparable ImplicitEvalIndex
    {
      get
      {
        switch (this.axisId)
        {
          case AxisId.Y:
            return (IComparable) 1;
          case AxisId.Z:
            return (IComparable) 2;
          default:
            return (IComparable) 0;
        }
      }
    }
	}
}
