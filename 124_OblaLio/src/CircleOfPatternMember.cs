/*
 * Builds the circle of one member of a circular pattern. The pattern is held as a moniker and
 * resolved against an evaluation context only when geometry is asked for. CircularPatternHelper
 * then supplies the pattern circle, the member origins and the member radius, and the private
 * Circle method joins them into a circle at the chosen member's origin. The trimmed circle,
 * projected curves, extreme points and reference heights are all derived from Circle. Reversed,
 * frozen, remapped and survivor copies keep the member index and carry over or transform the
 * resolution instruction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	[Serializable]
	public class CircleOfPatternMember : DerivedGeometryBase, IDerivedCircleGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IDerivedTrimmedCurveGeometry, IHasExtremes, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IHasProjectedExtremes, IHasResolutionInstruction, IStaticDerivedGeometry
	{
		/// <summary>
		/// Identifies the pattern this member belongs to. It is resolved per context in Circle,
		/// GetPattern and the evaluation-based remap. A null value is treated as failure by
		/// IsValidOrGetSurvivors and the evaluation-based remap, and is copied through unchanged by
		/// the moniker-based remap.
		/// </summary>
		private readonly IMoniker<IPattern> patternMoniker;

		/// <summary>
		/// Selects which of the pattern's member origins is used as the centre. An index past the
		/// end is clamped to the last origin, and a negative index gives no circle.
		/// </summary>
		private int memberIndex = -1;

		/// <summary>
		/// Optional instruction stored as an extensible enum. When it holds an unknown value,
		/// IsValid fails and the main geometry getters return null or an empty array instead of
		/// evaluating the pattern.
		/// </summary>
		private ExtensibleEnum<ResolutionInstruction>? resolutionInstruction;

		public IDerivedGeometry GetReversedCopy()
		{
			// Reversal keeps the pattern and index and only replaces the instruction with
			// DerivedGeometryBase.ReverseResolutionInstruction of the current one.
			return new CircleOfPatternMember(this, DerivedGeometryBase.ReverseResolutionInstruction(ResolutionInstruction));
		}

		IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
		{
			return GetReversedCopy();
		}

		public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			// Freezing is a plain shallow clone, so the context and freeze predicate are not
			// consulted and the clone still resolves the pattern through the same moniker.
			return (IDerivedGeometry)MemberwiseClone();
		}

		IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return GetFrozenCopy(context, freezePredicate);
		}

		public IPattern GetPattern(IEvalContext context)
		{
			return patternMoniker.Resolve(context);
		}

		/// <summary>
		/// Exposes the stored extensible enum as a plain nullable instruction, giving null when
		/// nothing is stored. The setter wraps the value back into the field.
		/// </summary>
		public ResolutionInstruction? ResolutionInstruction
		{
			get
			{
				if (!resolutionInstruction.HasValue)
				{
					return null;
				}
				return resolutionInstruction.GetValueOrDefault();
			}
			set
			{
				resolutionInstruction = value;
			}
		}

		/// <summary>
		/// Returns null only for a null pattern. The member index is stored as given, with no
		/// instruction, and any range problem surfaces later in Circle.
		/// </summary>
		public static CircleOfPatternMember TryCreate(IPattern pattern, int memberIndex)
		{
			if (pattern == null)
			{
				return null;
			}
			return new CircleOfPatternMember(pattern.Moniker, memberIndex, null);
		}

		public CircleOfPatternMember(IMoniker<IPattern> boltCircleMoniker, int memberIndex, ResolutionInstruction? resolutionInstruction = null)
		{
			patternMoniker = boltCircleMoniker;
			this.memberIndex = memberIndex;
			this.resolutionInstruction = resolutionInstruction;
		}

		protected CircleOfPatternMember(CircleOfPatternMember other)
			: base(other)
		{
			patternMoniker = other.patternMoniker;
			memberIndex = other.memberIndex;
			resolutionInstruction = other.resolutionInstruction;
		}

		protected CircleOfPatternMember(CircleOfPatternMember other, ResolutionInstruction? resolutionInstruction)
			: base(other)
		{
			patternMoniker = other.patternMoniker;
			memberIndex = other.memberIndex;
			this.resolutionInstruction = resolutionInstruction;
		}

		/// <summary>
		/// Leaves the moniker null, memberIndex at -1 and no instruction.
		/// </summary>
		protected CircleOfPatternMember()
		{
		}

		/// <summary>
		/// Each helper step (pattern circle, member origins, member radius) can fail, and any
		/// failure, like an unresolved pattern, makes the whole result null.
		/// </summary>
		private ICircle Circle(IEvalContext context)
		{
			IPattern pattern = patternMoniker.Resolve(context);
			if (pattern == null)
			{
				return null;
			}
			ICircle patternCircle;
			if (!CircularPatternHelper.TryMakeCircle(pattern, out patternCircle))
			{
				return null;
			}
			IList<Point3D> allOrigins;
			if (!CircularPatternHelper.TryGetMemberOrigins(pattern, patternCircle, out allOrigins))
			{
				return null;
			}
			double memberRadius;
			if (!CircularPatternHelper.TryGetPatternMemberRadius(pattern, out memberRadius))
			{
				return null;
			}
			// Clamps the index to the available origins. With 6 origins, index 8 becomes 5 while
			// index 3 stays 3. With no origins at all, i becomes -1 and the next check returns
			// null.
			int i = memberIndex;
			if (i >= allOrigins.Count)
			{
				i = allOrigins.Count - 1;
			}
			if (i < 0)
			{
				return null;
			}
			// Uses the pattern circle's DirX and DirY, so every member circle lies in the same
			// orientation as the pattern, centred on its own origin with the shared member radius.
			return new Circle(allOrigins[i], patternCircle.DirX, patternCircle.DirY, memberRadius);
		}

		private ITrimmedCurve TrimmedCircle(IEvalContext context)
		{
			ICircle circle = Circle(context);
			if (circle == null)
			{
				return null;
			}
			// Wraps the full member circle as a trimmed curve for the trimmed-curve, projection,
			// extreme and height queries.
			return TrimmedCurve.Create(circle);
		}

		object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
		{
			return GetDerivedGeometry(context, forcePaperSpace);
		}

		public ICollection<IEvaluation> Determinants(IEvalContext context)
		{
			// The member depends on whatever the pattern depends on, so determinants come entirely
			// from the pattern moniker.
			return CircularPatternHelper.CreatePatternDeterminants(context, patternMoniker);
		}

		public bool IsValid(IDocument doc)
		{
			// Only the instruction is checked here; the pattern moniker is not resolved.
			if (resolutionInstruction.HasValue)
			{
				ExtensibleEnum<ResolutionInstruction> value = resolutionInstruction.Value;
				if (value.HasUnknownValue)
				{
					return false;
				}
			}
			return true;
		}

		public bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
		{
			// An unknown instruction or a missing moniker is an outright failure with no
			// replacement candidates.
			if ((resolutionInstruction.HasValue && resolutionInstruction.Value.HasUnknownValue) || (object)patternMoniker == null)
			{
				return TryGetHelper.FailedCollection<IDerivedTrimmedCurveGeometry>(out survivors);
			}
			// A moniker that still resolves directly in the document means this object is valid,
			// so the survivor list is left empty.
			if (((IMoniker)patternMoniker).IsDirectlyResolvable(doc, null))
			{
				survivors = EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
				return true;
			}
			// Otherwise it builds one candidate per surviving pattern moniker, keeping the same
			// member index and instruction. It returns false to signal that this object itself is
			// no longer valid.
			survivors = (from survivor in doc.GetSurvivors(patternMoniker)
				select new CircleOfPatternMember(survivor.ConvertToTypedMoniker<IPattern>(), memberIndex, ResolutionInstruction)).ToArray();
			return false;
		}

		public bool IsDependentOn(IEvaluation eval)
		{
			// Reports no dependency for any evaluation.
			return false;
		}

		IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			return GetDerivedGeometry(context, forcePaperSpace);
		}

		ICircle IDerivedCircleGeometry.GetDerivedGeometryByPlane(IEvalContext context, IPlane plane)
		{
			// The plane argument is ignored; the circle is returned in its own plane, with no
			// unknown-instruction handling beyond GetDerivedGeometry's.
			return GetDerivedGeometry(context, forcePaperSpace: false);
		}

		/// <summary>
		/// Equal when the other object is the same type and has an equal pattern moniker and member
		/// index. The instructions must also be either both absent or equal.
		/// </summary>
		protected override bool EqualData(IDerivedGeometry other)
		{
			if (!(other is CircleOfPatternMember circleOfPatternMember))
			{
				return false;
			}
			if (patternMoniker.Equals(circleOfPatternMember.patternMoniker) && memberIndex == circleOfPatternMember.memberIndex)
			{
				ExtensibleEnum<ResolutionInstruction>? extensibleEnum = resolutionInstruction;
				ExtensibleEnum<ResolutionInstruction>? extensibleEnum2 = circleOfPatternMember.resolutionInstruction;
				if (extensibleEnum.HasValue != extensibleEnum2.HasValue)
				{
					return false;
				}
				if (!extensibleEnum.HasValue)
				{
					return true;
				}
				return extensibleEnum.GetValueOrDefault() == extensibleEnum2.GetValueOrDefault();
			}
			return false;
		}

		public ICircle GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			if (resolutionInstruction.HasValue)
			{
				ExtensibleEnum<ResolutionInstruction> value = resolutionInstruction.Value;
				if (value.HasUnknownValue)
				{
					return null;
				}
			}
			return Circle(context);
		}

		public ITrimmedCurve[] GetProjectedSideCurves(IEvalContext context, IPlane plane)
		{
			if (resolutionInstruction.HasValue)
			{
				ExtensibleEnum<ResolutionInstruction> value = resolutionInstruction.Value;
				if (value.HasUnknownValue)
				{
					return EmptyArray<ITrimmedCurve>.Default;
				}
			}
			// Side curves are computed from the untrimmed member circle projected onto the given
			// plane.
			return DerivedGeometryHelper.GetProjectedSideCurves(Circle(context), plane);
		}

		ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			if (resolutionInstruction.HasValue)
			{
				ExtensibleEnum<ResolutionInstruction> value = resolutionInstruction.Value;
				if (value.HasUnknownValue)
				{
					return null;
				}
			}
			return TrimmedCircle(context);
		}

		public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
		}

		public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			// The core projection is passed as a deferred callback, so it runs only when the base
			// GetProjectedGeometry calls it.
			return GetProjectedGeometry(context, plane, forcePaperSpace, () => GetProjectedGeometryCore());
			ITrimmedCurve GetProjectedGeometryCore()
			{
				if (resolutionInstruction.HasValue)
				{
					ExtensibleEnum<ResolutionInstruction> value = resolutionInstruction.Value;
					if (value.HasUnknownValue)
					{
						return null;
					}
				}
				// Projects the trimmed member circle onto the plane.
				return DerivedGeometryHelper.ProjectTrimmedCurve(TrimmedCircle(context), plane, implicitSplineProjections);
			}
		}

		public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
		{
			// Unlike the other getters, this uses the trimmed circle directly without checking the
			// instruction.
			return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(TrimmedCircle(context), plane, out heightRange, out defaultHeight);
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
		{
			IDerivedGeometry copy2;
			bool result = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out copy2);
			copy = copy2;
			return result;
		}

		/// <summary>
		/// Resolves the pattern in the old context, maps it through the delegate and takes its
		/// moniker for the new context. Any null along the way returns false with copy left null.
		/// </summary>
		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
			if ((object)patternMoniker == null)
			{
				return false;
			}
			IPattern pattern = patternMoniker.Resolve(myOldContext);
			if (pattern == null)
			{
				return false;
			}
			IPattern pattern2 = remapDelegate(pattern) as IPattern;
			if (pattern2 == null)
			{
				return false;
			}
			IMoniker<IPattern> targetMoniker = pattern2.GetTargetMoniker(myNewContext);
			int num = memberIndex;
			copy = new CircleOfPatternMember(targetMoniker, num, ResolutionInstruction);
			return true;
		}

		public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			// Evaluates the trimmed circle directly and passes it to the extreme-point search
			// along the three directions.
			return BoundedSpatialHelper.TryGetExtremePoint(TrimmedCircle(context), dir1, dir2, dir3, out extremePoint);
		}

		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
		{
			IDerivedGeometry copy2;
			bool result = TryCreateRemappedCopy(remapDelegate, out copy2);
			copy = copy2;
			return result;
		}

		/// <summary>
		/// Moniker remapping applies the delegate to the pattern moniker; index and instruction are kept.
		/// </summary>
		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
		{
			// With no moniker there is nothing to remap, so an unchanged copy is returned as
			// success.
			copy = null;
			if ((object)patternMoniker == null)
			{
				copy = new CircleOfPatternMember(this);
				return true;
			}
			// A null result from the delegate means the moniker could not be mapped, and the copy
			// fails.
			IMoniker remapped = remapDelegate((IMoniker)patternMoniker);
			if (remapped == null)
			{
				return false;
			}
			copy = new CircleOfPatternMember(remapped.ConvertToTypedMoniker<IPattern>(), memberIndex, ResolutionInstruction);
			return true;
		}
	}
}
