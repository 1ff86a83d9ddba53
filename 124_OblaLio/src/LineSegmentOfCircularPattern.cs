/*
 * Derives a straight segment from a circular pattern, joining the origin of one pattern member to
 * the centre of the pattern's circle. The pattern is held through a moniker, together with a
 * member count captured at construction (pattentSize) and two member indices. Every geometry query
 * goes through TryGetLineSegmentTrimmedCurve, which resolves the pattern, builds its circle and
 * member origins, and picks which origin to use. The remaining interfaces expose that segment as
 * its underlying curve, as an axis line, as a projection onto a plane or as an extreme point. The
 * copy methods rebuild the instance around a remapped or surviving pattern moniker.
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
	public class LineSegmentOfCircularPattern : DerivedGeometryBase, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IHasProjectedExtremes, IDerivedTrimmedCurveGeometry, IHasExtremes, IDerivedAxisGeometry, IStaticDerivedGeometry
	{
		private readonly IMoniker<IPattern> patternMoniker;

		/// <summary>
		/// Member count of the circular generator at construction. It is 0 when there was no
		/// circular generator or it had fewer than two members. It bounds OtherMemberIndex and
		/// drives the wrap-around in TryGetLineSegmentTrimmedCurve.
		/// </summary>
		private readonly int pattentSize;

		public IDerivedGeometry GetReversedCopy()
		{
			// Shallow copy that keeps the moniker and both indices as they are.
			return (IDerivedGeometry)this.MemberwiseClone();
		}

		IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
		{
			return GetReversedCopy();
		}

		public int MemberIndex
		{
			get
			{
				return memberIndex;
			}
		}

		public int OtherMemberIndex 
		{
			set
			{
				// Out-of-range values and the member's own index are stored as -1, which makes
				// every geometry query return null. For example, with pattentSize 6 and
				// memberIndex 2, setting 5 is kept while 6 or 2 becomes -1; with pattentSize 0,
				// every value becomes -1.
				if ((value < 0) || (value >= pattentSize) || (value == memberIndex))
				{ otherMemberIndex = -1; }
				else
				{ otherMemberIndex = value; }
				
			}
		}

		public IPattern GetPattern(IEvalContext context)
		{
			return this.patternMoniker.Resolve(context);
		}

        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			// Freezing keeps the pattern reference; the freeze predicate is not consulted.
			return (IDerivedGeometry)this.MemberwiseClone();
		}

		IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return GetFrozenCopy(context, freezePredicate);
		}
		/// <summary>
		/// A value of -1 means no member is chosen; TryGetLineSegmentTrimmedCurve rejects any
		/// negative index.
		/// </summary>
		private readonly int memberIndex = -1;
		private int otherMemberIndex = -1;

		public LineSegmentOfCircularPattern(IPattern pattern, int memberIndex, int otherMemberIndex)
		{
			// GetGenerator may yield no circular generator, hence the null-conditional read below;
			// pattern itself must be non-null because its Moniker is read unconditionally.
			CircularPatternGenerator possible = PatternBaseHelper.GetGenerator<CircularPatternGenerator>(pattern);
            
			this.patternMoniker = pattern.Moniker;

            int circularCount = possible?.CircularCount ?? 0;
			// A count below two is stored as 0; for example, a count of 1 gives 0.
			this.pattentSize = ((circularCount >= 2) ? circularCount : 0);
			this.memberIndex = memberIndex;
			this.otherMemberIndex = otherMemberIndex;
		}

		/// <summary>
		/// The segment from a member whose other end is not picked yet (set later through
		/// OtherMemberIndex); until then it makes no geometry.
		/// </summary>
		public LineSegmentOfCircularPattern(IPattern pattern, int memberIndex)
			: this(pattern, memberIndex, -1)
		{
		}

		public LineSegmentOfCircularPattern(LineSegmentOfCircularPattern other) : base(other)
		{
			this.patternMoniker = other.patternMoniker;
			this.pattentSize = other.pattentSize;
			this.memberIndex = other.memberIndex;
			this.otherMemberIndex = other.otherMemberIndex;
		}

		public LineSegmentOfCircularPattern(LineSegmentOfCircularPattern other, int otherMemberIndex) : base(other)
		{
			this.patternMoniker = other.patternMoniker;
			this.pattentSize = other.pattentSize;
			this.memberIndex = other.memberIndex;
			this.otherMemberIndex = otherMemberIndex;
		}

		/// <summary>
		/// Starts from a full copy of other, then overrides the pattern moniker (only when
		/// non-null) and all three numbers.
		/// </summary>
		protected LineSegmentOfCircularPattern(LineSegmentOfCircularPattern other, IMoniker<IPattern> patternMoniker, int pattentSize, int memberIndex, int otherMemberIndex) : this(other)
		{
			if (patternMoniker != null)
			{
				this.patternMoniker = patternMoniker;
			}
			this.pattentSize = pattentSize;
			this.memberIndex = memberIndex;
			this.otherMemberIndex = otherMemberIndex;
		}

		protected LineSegmentOfCircularPattern(IMoniker<IPattern> patternMoniker, int pattentSize, int memberIndex, int otherMemberIndex)
		{
			this.patternMoniker = patternMoniker;
			this.pattentSize = pattentSize;
			this.memberIndex = memberIndex;
			this.otherMemberIndex = otherMemberIndex;
		}

		protected LineSegmentOfCircularPattern()
		{
		}

		object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
		{
			return GetDerivedGeometry(context, forcePaperSpace);
		}
		public ICollection<IEvaluation> Determinants(IEvalContext context)
		{
			return CircularPatternHelper.CreatePatternDeterminants(context, this.patternMoniker);
		}

		public bool IsValid(IDocument doc)
		{
			return this.patternMoniker != null && this.patternMoniker.IsResolvable(doc, null);
		}

		public bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
		{
			if (this.patternMoniker == null)
			{
				return TryGetHelper.FailedCollection<IDerivedTrimmedCurveGeometry>(out survivors);
			}
			// A directly resolvable pattern still exists, so the check succeeds with no survivors.
			if (this.patternMoniker.IsDirectlyResolvable(doc, null))
			{
				survivors = EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
				return true;
			}
            // Otherwise one segment is built for each survivor moniker, keeping the same size and
            // indices, and false tells the caller to use these survivors instead.
            survivors = (from survivor in doc.GetSurvivors(this.patternMoniker)
			select new LineSegmentOfCircularPattern(survivor.ConvertToTypedMoniker<IPattern>(), this.pattentSize, this.memberIndex, this.otherMemberIndex)).ToArray<LineSegmentOfCircularPattern>();
			return false;
		}

		public bool IsDependentOn(IEvaluation eval)
		{
			return this.patternMoniker != null && this.patternMoniker.ResolvesTo(eval);
		}

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            // The untyped geometry is the segment's underlying curve rather than the trimmed
            // segment itself.
            ITrimmedCurve tr = GetDerivedGeometry(context, forcePaperSpace);
            if (tr != null)
            {
                return tr.Curve;
            }
            return null;
        }
        ILine IDerivedAxisGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            // The axis view shares the same computation and returns the line the segment lies on.
            if (TryGetLineSegmentTrimmedCurve(context, forcePaperSpace, out ITrimmedCurve _, out ILine axis))
            {
                return axis;
            }
            return null;
        }
        protected override bool EqualData(IDerivedGeometry other)
		{
			LineSegmentOfCircularPattern LineSegmentOfCircularPattern = other as LineSegmentOfCircularPattern;
			// pattentSize is not compared, so two instances with the same moniker and indices are
			// equal.
			return LineSegmentOfCircularPattern != null && object.Equals(this.patternMoniker, LineSegmentOfCircularPattern.patternMoniker) && this.memberIndex == LineSegmentOfCircularPattern.memberIndex && this.otherMemberIndex == LineSegmentOfCircularPattern.otherMemberIndex;
		}

		private bool TryGetLineSegmentTrimmedCurve(IEvalContext context, bool forcePaperSpace, out ITrimmedCurve trimCurve, out ILine axis)
		{
            axis = null;
			trimCurve = null;
			if (context == null)
			{
				return false;
			}
			if (this.patternMoniker == null)
			{
				return false;
			}
			// Both indices must be set; an other end that has not been picked yet (-1) gives no
			// geometry.
			if (this.memberIndex < 0 || this.otherMemberIndex < 0)
			{
				return false;
			}
			IPattern pattern = this.patternMoniker.Resolve(context);
			if (pattern == null)
			{
				return false;
			}
			ICircle circle;
			if (!CircularPatternHelper.TryMakeCircle(pattern, out circle))
			{
				return false;
			}
			IList<Point3D> memberOrigins;
			if (!CircularPatternHelper.TryGetMemberOrigins(pattern, circle, out memberOrigins))
			{
				return false;
			}
			// The signed gap between the two members is folded when it exceeds half the member
			// count, using integer division. With pattentSize 6, memberIndex 1 and
			// otherMemberIndex 5, the gap 4 exceeds 3 and becomes 6 - 4 = 2; with the indices
			// swapped, -4 becomes -(6 - 4) = -2. With pattentSize 0, any nonzero gap exceeds 0, so
			// 2 becomes -2 and -2 becomes 2.
			int memberOffset = this.otherMemberIndex - this.memberIndex;
			if (System.Math.Abs(memberOffset) > this.pattentSize / 2)
			{
				if (memberOffset > 0)
				{
					memberOffset = this.pattentSize - memberOffset;
				}
				else
				{
					memberOffset = -(this.pattentSize + memberOffset);
				}
			}
			// A folded gap as large as the number of origins actually produced makes the query
			// fail; this check also rejects an empty origin list.
			if (System.Math.Abs(memberOffset) >= memberOrigins.Count)
			{
				return false;
			}
			// Normally the segment starts at memberIndex. If either index lies outside the
			// produced origins, or there are more origins than pattentSize, the start is counted
			// back from the last origin instead. With 4 origins and a gap of 2, it is 4 - 1 - 2 =
			// 1; with a gap of zero or less, it is the last origin, 3.
			int startIndex = this.memberIndex;
			if (startIndex >= memberOrigins.Count || this.otherMemberIndex >= memberOrigins.Count || memberOrigins.Count > this.pattentSize)
			{
				startIndex = memberOrigins.Count - 1 - ((memberOffset > 0) ? memberOffset : 0);
			}
			// IsValidLine is checked first so that the LineSegment constructor below only receives
			// a pair of points it accepts.
			if (!LineSegment.IsValidLine(memberOrigins[startIndex], circle.Origin))
			{
				return false;
			}
			// Only the chosen origin and the circle centre shape the segment; otherMemberIndex
			// affects only which origin is chosen and whether one is chosen at all.
			LineSegment lineSegment = new LineSegment(memberOrigins[startIndex], circle.Origin);
			axis = lineSegment.Axis;
			trimCurve = lineSegment;
			return true;
        }

		public ITrimmedCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			if (TryGetLineSegmentTrimmedCurve(context, forcePaperSpace, out ITrimmedCurve trimCurve, out ILine _))
			{
				return trimCurve;
			}
			return null;
		}

		public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
		}

		public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			// The delegate returns null when the context or plane is missing or when no segment
			// exists; otherwise it projects the segment onto the plane.
			return this.GetProjectedGeometry(context, plane, forcePaperSpace, delegate
			{
				if (context == null || plane == null)
				{
					return null;
				}
				ITrimmedCurve derivedGeometry = GetDerivedGeometry(context, forcePaperSpace);
				if (derivedGeometry != null)
				{
					return DerivedGeometryHelper.ProjectTrimmedCurve(derivedGeometry, plane, implicitSplineProjections);
				}
				return null;
			});
		}

		public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
		{
			return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(this, forcePaperSpace, context, plane, out heightRange, out defaultHeight);
		}

		public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			extremePoint = Point3D.Origin;
			ITrimmedCurve derivedGeometry = GetDerivedGeometry(context, forcePaperSpace);
			// Without a segment there is no extreme point, and extremePoint stays at the origin.
			return derivedGeometry != null && BoundedSpatialHelper.TryGetExtremePoint(derivedGeometry, dir1, dir2, dir3, out extremePoint);
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
		{
			IDerivedGeometry derivedGeometry;
			bool result = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out derivedGeometry);
			copy = derivedGeometry;
			return result;
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
			if (this.patternMoniker == null)
			{
				return false;
			}
			IEvaluation evaluation = this.patternMoniker.Resolve(myOldContext);
			if (evaluation == null)
			{
				return false;
			}
			IEvaluation remappedEvaluation = remapDelegate(evaluation);
			IPattern pattern = remappedEvaluation as IPattern;
			if (pattern == null)
			{
				return false;
			}
			// Size and indices are carried over unchanged; only the moniker is replaced, by the
			// remapped pattern's moniker in myNewContext.
			copy = new LineSegmentOfCircularPattern(this, pattern.GetTargetMoniker(myNewContext), this.pattentSize, this.memberIndex, this.otherMemberIndex);
			return true;
		}

		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
		{
			IDerivedGeometry derivedGeometry;
			bool result = this.TryCreateRemappedCopy(remapDelegate, out derivedGeometry);
			copy = derivedGeometry;
			return result;
		}

		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
			IMoniker moniker = remapDelegate(this.patternMoniker);
			IMoniker<IPattern> TargetMoniker = moniker as IMoniker<IPattern>;
			if (TargetMoniker == null)
			{
				return false;
			}
			// Unlike the context-based remap, this copy is built from the moniker and the three
			// numbers alone rather than from this instance.
			copy = new LineSegmentOfCircularPattern(TargetMoniker, this.pattentSize, this.memberIndex, this.otherMemberIndex);
			return true;
		}
	}

}
