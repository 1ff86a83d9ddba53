/*
 * Represents a point fixed on one attachment curve of an evaluation, stored as the evaluation's
 * moniker, the curve's index in its AttachmentCurves list and a proportion along that curve's
 * interval. TryCreate turns a picked 3D point into this form by projecting it onto every
 * attachment curve and keeping the nearest. GetPoint later resolves the moniker and evaluates the
 * stored curve at the stored proportion, and its result feeds both the point geometry and the
 * extreme point. The copy and remap methods keep the index and proportion and swap only the
 * moniker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	[Serializable]
	public class PointOnAttachmentCurve : DerivedGeometryBase, IDerivedPointGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IHasExtremes
	{
		private readonly IMoniker<IEvaluation> moniker;

		private readonly int index;

		private readonly double proportion;

		/// <summary>
		/// A usable source implements IHasAttachmentCurves and has at least one curve.
		/// </summary>
		public static bool IsValid(IEvaluation evaluation)
		{
			IHasAttachmentCurves hasAttachmentCurves = evaluation as IHasAttachmentCurves;
			return hasAttachmentCurves != null && hasAttachmentCurves.AttachmentCurves.Count > 0;
		}

		public IDerivedGeometry GetReversedCopy()
		{
			return (IDerivedGeometry)this.MemberwiseClone();
		}

		IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
		{
			return GetReversedCopy();
		}


        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return (IDerivedGeometry)this.MemberwiseClone();
		}
		IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return GetFrozenCopy(context, freezePredicate);
		}
		public PointOnAttachmentCurve(IEvaluation evaluation, int index, double proportion)
		{
			// The explicit cast throws InvalidCastException when the evaluation does not implement
			// IHasMoniker<IEvaluation>.
			this.moniker = ((IHasMoniker<IEvaluation>)evaluation).Moniker;
			this.index = index;
			this.proportion = proportion;
		}

		public PointOnAttachmentCurve(PointOnAttachmentCurve other) : base(other)
		{
			this.moniker = other.moniker;
			this.index = other.index;
			this.proportion = other.proportion;
		}

		/// <summary>
		/// A null moniker keeps the one copied from other.
		/// </summary>
		protected PointOnAttachmentCurve(PointOnAttachmentCurve other, IMoniker<IEvaluation> moniker) : this(other)
		{
			if (moniker != null)
			{
				this.moniker = moniker;
			}
		}

		protected PointOnAttachmentCurve()
		{
		}

		/// <summary>
		/// Returns null for a source without attachment curves. Every curve is tried, and only a
		/// strictly smaller distance replaces the current choice, so the earlier curve wins a tie.
		/// For example, distances 3, 1 and 1 pick the second curve.
		/// </summary>
		public static PointOnAttachmentCurve TryCreate(IEvaluation evaluation, Point3D point)
		{
			IHasAttachmentCurves hasAttachmentCurves = evaluation as IHasAttachmentCurves;
			if (hasAttachmentCurves == null || hasAttachmentCurves.AttachmentCurves.Count == 0)
			{
				return null;
			}
			ITrimmedCurve closestCurve = null;
			double closestProportion = 0;
			double closestDistance = 0;
			foreach (ITrimmedCurve candidate in hasAttachmentCurves.AttachmentCurves)
			{
				ICurveEvaluation curveEvaluation = candidate.ProjectPointToCurve(point);
				double magnitude = (curveEvaluation.Point - point).Magnitude;
				if (closestCurve == null || closestDistance > magnitude)
				{
					closestCurve = candidate;
					closestDistance = magnitude;
					// The proportion is kept only for the current winner and is measured within
					// that curve's own interval.
					closestProportion = candidate.Interval.GetProportion(curveEvaluation.Param);
				}
			}
			// IndexOf recovers the winner's position in the same list that was searched.
			int index = hasAttachmentCurves.AttachmentCurves.IndexOf(closestCurve);
			return new PointOnAttachmentCurve(evaluation, index, closestProportion);
		}

		object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
		{
			return GetDerivedGeometry(context, forcePaperSpace);
		}

		public ICollection<IEvaluation> Determinants(IEvalContext context)
		{
			return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, this.moniker);
		}

		public bool IsValid(IDocument doc)
		{
			return this.moniker != null && this.moniker.IsResolvable(doc, null);
		}

        public bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedPointGeometry> survivors)
		{
			if (this.moniker == null)
			{
				return TryGetHelper.FailedCollection<IDerivedPointGeometry>(out survivors);
			}
			if (this.moniker.IsDirectlyResolvable(doc, null))
			{
				survivors = Collections.EmptyCollection<IDerivedPointGeometry>.Default;
				return true;
			}
            // Each survivor moniker yields a copy with the same index and proportion, and false
            // tells the caller to use these survivors.
            survivors = (from survivor in doc.GetSurvivors(this.moniker)
			select new PointOnAttachmentCurve(this, survivor.ConvertToTypedMoniker<IEvaluation>())).ToArray<PointOnAttachmentCurve>();
			return false;
		}

		public bool IsDependentOn(IEvaluation eval)
		{
			if (this.moniker == null)
			{
				return false;
			}
			IHasAttachmentCurves hasAttachmentCurves = eval as IHasAttachmentCurves;
			// Dependence requires an evaluation that still has attachment curves and that the
			// moniker resolves to.
			return hasAttachmentCurves != null && hasAttachmentCurves.AttachmentCurves.Count != 0 && this.moniker.ResolvesTo(eval);
		}

		IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			return GetDerivedGeometry(context, forcePaperSpace);
		}

		protected override bool EqualData(IDerivedGeometry other)
		{
			PointOnAttachmentCurve PointOnAttachmentCurve = other as PointOnAttachmentCurve;
			// The proportion is compared through Accuracy.EqualDoubles rather than exact equality.
			return PointOnAttachmentCurve != null && object.Equals(this.moniker, PointOnAttachmentCurve.moniker) && this.index == PointOnAttachmentCurve.index && Accuracy.EqualDoubles(this.proportion, PointOnAttachmentCurve.proportion);
		}

		public IDerivedPointGeometry CopyAndSetForm(IEvalContext context, Point3D newPoint)
		{
			if (this.moniker == null)
			{
				return null;
			}
			// Projects newPoint against the current attachment curves again, so the new point may
			// land on a different curve and index; the result is null if the source no longer has
			// any curves.
			return PointOnAttachmentCurve.TryCreate(this.moniker.Resolve(context), newPoint);
		}

		public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			Point3D? point = GetPoint(context);
			if (point == null)
			{
				extremePoint = Point3D.Origin;
				return false;
			}
			extremePoint = point.Value;
			return true;
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
		{
			IDerivedGeometry derivedGeometry;
			bool result = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out derivedGeometry);
			copy = derivedGeometry;
			return result;
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
			if (this.moniker == null)
			{
				return false;
			}
			IEvaluation evaluation = this.moniker.Resolve(myOldContext);
			IHasAttachmentCurves hasAttachmentCurves = evaluation as IHasAttachmentCurves;
			// The index must fit the curve list both before and after remapping; otherwise no copy
			// is made.
			if ((hasAttachmentCurves == null) || (this.index >= hasAttachmentCurves.AttachmentCurves.Count))
			{
				return false;
			}
			IEvaluation remappedEvaluation = remapDelegate(evaluation);
			IHasAttachmentCurves remappedAttachmentCurves = remappedEvaluation as IHasAttachmentCurves;
			if (remappedAttachmentCurves == null || this.index >= remappedAttachmentCurves.AttachmentCurves.Count)
			{
				return false;
			}
			// The remapped evaluation must implement IHasMoniker<IEvaluation>, because this cast
			// throws otherwise.
			copy = new PointOnAttachmentCurve(this, ((IHasMoniker<IEvaluation>)remappedEvaluation).GetTargetMoniker(myNewContext));
			return true;
		}

		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
		{
			IDerivedGeometry derivedGeometry;
			bool result = TryCreateRemappedCopy(remapDelegate, out derivedGeometry);
			copy = derivedGeometry;
			return result;
		}

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
			IMoniker moniker = remapDelegate(this.moniker);
			IMoniker<IEvaluation> TargetMoniker = moniker as IMoniker<IEvaluation>;
			if (TargetMoniker == null)
			{
				return false;
			}
			copy = new PointOnAttachmentCurve(this, TargetMoniker);
			return true;
		}

        public IPointCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			Point3D? point3D = this.GetPoint(context);
			if (point3D == null)
			{
				return null;
			}
			return new PointGeometryCurve(point3D.Value);
		}

		private Point3D? GetPoint(IEvalContext context)
		{
			if (this.moniker == null)
			{
				return null;
			}
			IHasAttachmentCurves hasAttachmentCurves = this.moniker.Resolve(context) as IHasAttachmentCurves;
			// An index past the end gives no point; for example, index 2 when the source now has
			// two curves. Otherwise the proportion is evaluated on the curve at that index.
			if (hasAttachmentCurves == null || this.index >= hasAttachmentCurves.AttachmentCurves.Count)
			{
				return null;
			}
			return new Point3D?(hasAttachmentCurves.AttachmentCurves[this.index].EvalProportion(this.proportion).Point);
		}
	}
}
