/*
 * Derived line geometry that refers to one side of a virtual sharp by moniker and index, and
 * recomputes the segment each time it is asked for. TryGetSideCurve builds the geometry. It
 * resolves the moniker, reads the sharp's geometry, and returns two results: the segment from the
 * indexed reference point to the center, and the indexed extension line. The trimmed-curve, axis,
 * projection and extreme-point members all use these results. Copying, freezing and remapping only
 * keep or replace the moniker and index, because those two values make up the segment's identity
 * in EqualData.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
	[Serializable]
	public class LineSegmentOfVirtualSharp : DerivedGeometryBase, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, Xml.Serialization.IHasXmlUnknownData, Xml.Serialization.IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IHasProjectedExtremes, IDerivedTrimmedCurveGeometry, IHasExtremes, IDerivedAxisGeometry, IStaticDerivedGeometry
	{
		/// <summary>
		/// Moniker of the virtual sharp or of its presentation. It stays null after the
		/// parameterless constructor, and several members treat a null moniker as invalid or
		/// unresolvable.
		/// </summary>
		private readonly IMoniker<IEvaluation> virtualSharpMoniker;

		/// <summary>
		/// Selects which reference point and which extension line of the sharp geometry this
		/// segment uses.
		/// </summary>
		private readonly int index;

		IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
		{
			return GetReversedCopy();
		}

		public IDerivedGeometry GetReversedCopy()
		{
			// Made by memberwise clone, so the copy shares this instance's moniker and index.
			return (IDerivedGeometry)base.MemberwiseClone();
		}

		IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return GetFrozenCopy(context, freezePredicate);
		}

		public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			// Also a memberwise clone; the context and the predicate are not used.
			return (IDerivedGeometry)base.MemberwiseClone();
		}

		public LineSegmentOfVirtualSharp(IEvaluation virtualSharp, int index)
		{
			// Only the moniker is kept, not the evaluation, so the segment can be resolved later
			// in another context. The cast throws if the evaluation does not implement
			// IHasMoniker.
			this.virtualSharpMoniker = ((IHasMoniker<IEvaluation>)virtualSharp).Moniker;
			this.index = index;
		}

		public LineSegmentOfVirtualSharp(LineSegmentOfVirtualSharp other)
			: base(other)
		{
			this.virtualSharpMoniker = other.virtualSharpMoniker;
			this.index = other.index;
		}

		protected LineSegmentOfVirtualSharp(LineSegmentOfVirtualSharp other, IMoniker<IEvaluation> virtualSharpMoniker, int index)
			: this(other)
		{
			// A null moniker keeps the one copied from other, while the index is always replaced.
			if (virtualSharpMoniker != null)
			{
				this.virtualSharpMoniker = virtualSharpMoniker;
			}
			this.index = index;
		}

		protected LineSegmentOfVirtualSharp(IMoniker<IEvaluation> virtualSharpMoniker, int index)
		{
			this.virtualSharpMoniker = virtualSharpMoniker;
			this.index = index;
		}

		protected LineSegmentOfVirtualSharp()
		{
		}

		object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
		{
			return GetDerivedGeometry(context, forcePaperSpace);
		}

		public ICollection<IEvaluation> Determinants(IEvalContext context)
		{
			return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, this.virtualSharpMoniker);
		}

		public bool IsValid(IDocument doc)
		{
			// A null moniker counts as invalid.
			return this.virtualSharpMoniker?.IsResolvable(doc, null) ?? false;
		}

		public bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
		{
			if (this.virtualSharpMoniker == null)
			{
				return TryGetHelper.FailedCollection<IDerivedTrimmedCurveGeometry>(out survivors);
			}
			// A directly resolvable moniker means the segment is valid and has no survivors to
			// report.
			if (this.virtualSharpMoniker.IsDirectlyResolvable(doc, null))
			{
				survivors = EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
				return true;
			}
			// Otherwise each survivor of the moniker becomes a new segment with the same index,
			// and false is returned alongside that list.
			survivors = (from survivor in doc.GetSurvivors(this.virtualSharpMoniker)
						 select new LineSegmentOfVirtualSharp(this, survivor.ConvertToTypedMoniker<IEvaluation>(), this.index)).ToArray();
			return false;
		}

		public bool IsDependentOn(IEvaluation eval)
		{
			if (this.virtualSharpMoniker == null)
			{
				return false;
			}
			IEvaluation eval2 = eval;
			// A null evaluation is never a dependency.
			return eval2 != null && this.virtualSharpMoniker.ResolvesTo(eval2);
		}

		IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			// The interface asks for plain geometry, so the curve underlying the trimmed segment
			// is returned.
			return GetDerivedGeometry(context, forcePaperSpace)?.Curve;
		}

		ILine IDerivedAxisGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			ILine axis;
			ITrimmedCurve trimCurve;
			// The axis view of the same side: the extension line found by TryGetSideCurve, or null
			// whenever that method fails.
			if (TryGetSideCurve(context, forcePaperSpace, out trimCurve, out axis))
			{
				return axis;
			}
			return null;
		}

		protected override bool EqualData(IDerivedGeometry other)
		{
			LineSegmentOfVirtualSharp otherSegment = other as LineSegmentOfVirtualSharp;
			// Both the moniker and the index are compared.
			return otherSegment != null && object.Equals(this.virtualSharpMoniker, otherSegment.virtualSharpMoniker) && this.index == otherSegment.index;
		}

		private bool TryGetSideCurve(IEvalContext context, bool forcePaperSpace, out ITrimmedCurve trimCurve, out ILine axis)
		{
			axis = null;
			trimCurve = null;
			// Without a context or a moniker there is nothing to resolve.
			if (context == null)
			{
				return false;
			}
			if (this.virtualSharpMoniker == null)
			{
				return false;
			}
			IEvaluation eval = this.virtualSharpMoniker.Resolve(context);
			// The moniker may resolve to the sharp itself or to its presentation, and both expose
			// Geometry. If the object is both, the presentation's geometry wins, because it is
			// read second.
			IVirtualSharp virtualSharp = eval as IVirtualSharp;
			IVirtualSharpPresentation virtualSharpPresentation = eval as IVirtualSharpPresentation;
			if (virtualSharp == null && virtualSharpPresentation == null)
			{
				return false;
			}
			IVirtualSharpGeometry virtualSharpGeometryResolve = null;
			if (virtualSharp != null)
			{
				virtualSharpGeometryResolve = virtualSharp.Geometry;
			}
			if (virtualSharpPresentation != null)
			{
				virtualSharpGeometryResolve = virtualSharpPresentation.Geometry;
			}
			// Missing or invalid geometry yields neither a segment nor an axis.
			if (virtualSharpGeometryResolve == null || !virtualSharpGeometryResolve.IsValid)
			{
				return false;
			}
			Point3D centerPoint = virtualSharpGeometryResolve.CenterPoint;
			Point3D refeferencePoint = virtualSharpGeometryResolve.GetRefeferencePoint(this.index);
			axis = virtualSharpGeometryResolve.GetExtensionLine(this.index);
			// When the indexed reference point coincides with the center, a point curve is wrapped
			// instead of building a zero-length LineSegment.
			if (centerPoint == refeferencePoint)
			{
				trimCurve = TrimmedCurve.Create(new PointGeometryCurve(centerPoint));
			}
			else
			{
				// The segment runs from the reference point to the center. For example, reference
				// (10,0,0) and center (0,0,0) give a segment of length 10 that starts at the
				// reference.
				trimCurve = new LineSegment(refeferencePoint, centerPoint);
			}
			// The view orientation transform is applied only when the moniker resolved to the
			// sharp itself and the sharp sits under a view annotation frame. The axis is returned
			// untransformed.
			if (forcePaperSpace && virtualSharp != null)
			{
				IViewAnnotationFrameBase parent = ((IEvaluation)virtualSharp).GetParent<IViewAnnotationFrameBase>();
				if (parent != null)
				{
					Matrix viewOrientTransform = parent.ViewOrientTransform;
					trimCurve = TrimmedCurve.Create(trimCurve, viewOrientTransform);
				}
			}
			// Success needs both outputs, so callers that want only the trimmed curve also get
			// null when there is no extension line for this index.
			return trimCurve != null && axis != null;
		}

		public ITrimmedCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			ILine axis;
			ITrimmedCurve trimCurve;
			if (TryGetSideCurve(context, forcePaperSpace, out trimCurve, out axis))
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
			// The projection is passed to the base class as a delegate. The delegate returns null
			// for a missing context or plane, and otherwise projects the side segment onto the
			// plane.
			return base.GetProjectedGeometry(context, plane, forcePaperSpace, delegate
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
			// The origin is the result whenever no segment can be built.
			extremePoint = Point3D.Origin;
			ITrimmedCurve derivedGeometry = GetDerivedGeometry(context, forcePaperSpace);
			return derivedGeometry != null && BoundedSpatialHelper.TryGetExtremePoint(derivedGeometry, dir1, dir2, dir3, out extremePoint);
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
		{
			IDerivedGeometry result;
			bool result2 = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out result);
			copy = result;
			return result2;
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
			if (this.virtualSharpMoniker == null)
			{
				return false;
			}
			// The old moniker is resolved in the old context, and the delegate then remaps the
			// evaluation. A failure at either step leaves copy null and returns false.
			IEvaluation evaluation = this.virtualSharpMoniker.Resolve(myOldContext);
			if (evaluation == null)
			{
				return false;
			}
			IEvaluation newEvaluation;
			if ((newEvaluation = remapDelegate(evaluation)) == null)
			{
				return false;
			}
			// The new moniker is taken relative to the new context, and the cast throws if the
			// remapped evaluation lacks IHasMoniker.
			copy = new LineSegmentOfVirtualSharp(this, ((IHasMoniker<IEvaluation>)newEvaluation).GetTargetMoniker(myNewContext), this.index);
			return true;
		}

		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
		{
			IDerivedGeometry result;
			bool result2 = TryCreateRemappedCopy(remapDelegate, out result);
			copy = result;
			return result2;
		}

		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
			// This remap works on monikers alone. A result that is not an IMoniker<IEvaluation>,
			// including null, rejects the copy.
			IMoniker<IEvaluation> virtualSharpMoniker = remapDelegate(this.virtualSharpMoniker) as IMoniker<IEvaluation>;
			if (virtualSharpMoniker == null)
			{
				return false;
			}
			// Unlike the context-based remap, this constructor does not copy base state from this
			// instance.
			copy = new LineSegmentOfVirtualSharp(virtualSharpMoniker, this.index);
			return true;
		}
	}
}
