/*
 * Derives a model-space line segment from one arm of a cross-shaped center line in a drawing view.
 * Only a moniker to the center line and a vertical flag are stored. Each geometry request resolves
 * the moniker in the given context and rebuilds the segment through TryGetLineSegmentTrimmedCurve,
 * which the trimmed-curve, axis, projection and extreme-point members share. The remaining members
 * answer validity, dependency, survivor and remapping questions by inspecting or replacing the
 * moniker while keeping the flag.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Xml.Serialization;
namespace OblaLio {
	[System.Serializable]
	public class LineSegmentOfCenterLine : DerivedGeometryBase, IDerivedProjectedTrimmedCurve, IDerivedAxisGeometry, IStaticDerivedGeometry, IDerivedTrimmedCurveGeometry, IHasExtremes {
		/// <summary>
		/// Reference to the source center line. It can be null after the parameterless constructor,
		/// and several members return false early in that case.
		/// </summary>
		readonly IMoniker<ICenterLine> centerLineMoniker;
		/// <summary>
		/// True selects the South-to-North arm of the cross, and false selects the West-to-East
		/// arm.
		/// </summary>
		readonly bool isVertical;
		public IDerivedGeometry GetReversedCopy() {
			return (IDerivedGeometry)MemberwiseClone();
		}
		IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy() {
			return GetReversedCopy();
		}
		public bool IsVertical { get { return ((bool)(isVertical)); } }
		public ICenterLine GetCenterLine(IEvalContext context) {
			return centerLineMoniker.Resolve(context);
		}
		/// <summary>
		/// Returns a memberwise clone that shares the same moniker; the context and predicate are
		/// not consulted.
		/// </summary>
		public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate) {
			return (IDerivedGeometry)MemberwiseClone();
		}
		IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate) {
			return GetFrozenCopy(context, freezePredicate);
		}
		public LineSegmentOfCenterLine(ICenterLine centerLine, bool isVertical) {
			this.centerLineMoniker = centerLine.Moniker;
			this.isVertical = isVertical;
		}
		public LineSegmentOfCenterLine(LineSegmentOfCenterLine other) : base(other) {
			centerLineMoniker = other.centerLineMoniker;
			isVertical = other.isVertical;
		}
		/// <summary>
		/// A null moniker keeps the one copied from other, while the flag is always overwritten.
		/// </summary>
		protected LineSegmentOfCenterLine(LineSegmentOfCenterLine other, IMoniker<ICenterLine> centerLineMoniker, bool isVertical) : this(other) {
			if ((object)centerLineMoniker != null) {
				this.centerLineMoniker = centerLineMoniker;
			}
			this.isVertical = isVertical;
		}
		/// <summary>
		/// Unlike the copy constructors, this does not chain to base(other), so base-class state
		/// comes from the base parameterless constructor rather than from another instance.
		/// </summary>
		protected LineSegmentOfCenterLine(IMoniker<ICenterLine> centerLineMoniker, bool isVertical) {
			this.centerLineMoniker = centerLineMoniker;
			this.isVertical = isVertical;
		}
		protected LineSegmentOfCenterLine() {
		}
		object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace) {
			return GetDerivedGeometry(context, forcePaperSpace);
		}
		/// <summary>
		/// The center line is the only determinant.
		/// </summary>
		public System.Collections.Generic.ICollection<IEvaluation> Determinants(IEvalContext context) {
			return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, centerLineMoniker);
		}
		public bool IsValid(IDocument doc) {
			if (centerLineMoniker == null) {
				return false;
			}
			return centerLineMoniker.IsResolvable(doc, null);
		}
		/// <summary>
		/// Returns true with no survivors when the moniker resolves directly. Otherwise it returns
		/// false and wraps each survivor moniker from the document in a new segment with the same
		/// flag. For example, a center line replaced by two survivors yields two candidate
		/// segments.
		/// </summary>
		public bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors) {
			if (centerLineMoniker == null) {
				return TryGetHelper.FailedCollection(out survivors);
			}
			if (centerLineMoniker.IsDirectlyResolvable(doc, null)) {
				survivors = EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
				return true;
			}
			survivors = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(doc.GetSurvivors(centerLineMoniker),
			                                      delegate(IMoniker survivor) {
			                                      	return new LineSegmentOfCenterLine(survivor.ConvertToTypedMoniker<ICenterLine>(), isVertical);
			                                      }));
			return false;
		}
		public bool IsDependentOn(IEvaluation eval) {
			if (centerLineMoniker == null) {
				return false;
			}
			return centerLineMoniker.ResolvesTo(eval);
		}
		/// <summary>
		/// Returns the underlying curve of the segment rather than the trimmed segment, or null
		/// when no segment can be built.
		/// </summary>
		IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace) {
			ITrimmedCurve result = GetDerivedGeometry(context, forcePaperSpace);
			if ((object)result != null) {
				return result.Curve;
			}
			else {
				return null;
			}
		}
		/// <summary>
		/// Returns the axis line of the segment instead of the bounded segment, or null when no
		/// segment can be built.
		/// </summary>
		ILine IDerivedAxisGeometry.GetDerivedGeometry(IEvalContext context,	bool forcePaperSpace) {
			ITrimmedCurve trimCurve;
			ILine axis;
			if (TryGetLineSegmentTrimmedCurve(context, forcePaperSpace, out trimCurve, out axis)) {
				return axis;
			}
			else {
				return null;
			}
		}
		/// <summary>
		/// Two instances are equal only when the other is a LineSegmentOfCenterLine, their monikers
		/// are equal by object.Equals, and their flags match.
		/// </summary>
		protected override bool EqualData(IDerivedGeometry other) {
			LineSegmentOfCenterLine otherProjection = other as LineSegmentOfCenterLine;
			if ((object)otherProjection == null) {
				return false;
			}
			return
				(object.Equals(centerLineMoniker, otherProjection.centerLineMoniker) &&
				 isVertical == otherProjection.isVertical);
		}
		/// <summary>
		/// Fails and leaves both outputs null when the context or moniker is null, when the moniker
		/// does not resolve, or when the center line geometry is invalid or not a cross.
		/// </summary>
		private bool TryGetLineSegmentTrimmedCurve(IEvalContext context,
		                                           bool forcePaperSpace,
		                                           out ITrimmedCurve trimCurve,
		                                           out ILine axis) {
			axis = null;
			trimCurve = null;
			if (context == null) {
				return false;
			}
			if (centerLineMoniker == null) {
				return false;
			}
			ICenterLine centerLine = centerLineMoniker.Resolve(context);
			if (centerLine == null) {
				return false;
			}
			ICenterLineGeometry geom = centerLine.Geometry;
			if (geom.IsValid == false || geom.IsCross == false) {
				return false;
			}
			// Maps the cross points into model coordinates by combining the view's orientation
			// transform with its transform to model.
			var transformToModel = centerLine.DrawingView.Orientation.Transform * centerLine.DrawingView.TransformToModel;
			OblaLio.Geometry.LineSegment line;
			// The vertical arm always runs South to North and the horizontal arm West to East, so
			// the flag also fixes the segment direction.
			if (isVertical) {
				 line = new OblaLio.Geometry.LineSegment(transformToModel * geom.Points[CenterLineOffsetType.South],
				                                            transformToModel * geom.Points[CenterLineOffsetType.North]);
			}
			else {
				 line = new OblaLio.Geometry.LineSegment(transformToModel * geom.Points[CenterLineOffsetType.West],
				                                            transformToModel * geom.Points[CenterLineOffsetType.East]);
			}
			axis = line.Axis;
			trimCurve = line;
			return true;
		}
		public ITrimmedCurve GetDerivedGeometry(IEvalContext context,	bool forcePaperSpace) {
			ITrimmedCurve trimCurve;
			ILine axis;
			if (TryGetLineSegmentTrimmedCurve(context,
			                                  forcePaperSpace,
			                                  out trimCurve,
			                                  out axis)) {
				return trimCurve;
			}
			else {
				return null;
			}
		}
		public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace) {
			return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
		}
		public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace) {
			// The lambda computes the projection when it is called. It yields null when the
			// context or plane is null or no segment can be built, and the enclosing overload
			// receives the lambda instead of a ready result.
			return GetProjectedGeometry(context, plane, forcePaperSpace, (() => {if (context == null || plane == null) {
                                                                                	return null;
                                                                                }
			                                                                   
			                                                                   ITrimmedCurve trimCurve = GetDerivedGeometry(context, forcePaperSpace);
			                                                                   if (trimCurve != null) {
			                                                                   	return DerivedGeometryHelper.ProjectTrimmedCurve(trimCurve, plane, implicitSplineProjections);
			                                                                   }
			                                                                   return null;
			                                                                   }));
		}
		public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight) {
			return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(this, forcePaperSpace, context, plane, out heightRange, out defaultHeight);
		}
		public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint) {
			// Reports Point3D.Origin and returns false when no segment can be built.
			extremePoint = Point3D.Origin;
			ITrimmedCurve geom = GetDerivedGeometry(context, forcePaperSpace);
			if ((object)geom == null) {
				return false;
			}
			return geom.TryGetExtremePoint(dir1, dir2, dir3, out extremePoint);
		}
		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy) {
			IDerivedGeometry geometry;
			// Forwards to the IDerivedGeometry overload and hands back its copy as an
			// IDerivedObject.
			bool result = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out geometry);
			copy = geometry;
			return result;
		}
		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy) {
			copy = null;
			if (centerLineMoniker == null) {
				return false;
			}
			// The center line is looked up in the old context first and then in the new one. False
			// is returned when neither lookup resolves it or when the delegate does not map it to
			// a center line.
			ICenterLine existing = centerLineMoniker.Resolve(myOldContext);
			if (existing == null) {
				existing = centerLineMoniker.Resolve(myNewContext);
				if (existing == null) {
					return false;
				}
			}
			ICenterLine remapped = remapDelegate(existing) as ICenterLine;
			if (remapped == null) {
				return false;
			}
			// The copy starts from this instance, including base state, and takes a moniker
			// targeted at the new context.
			copy = new LineSegmentOfCenterLine(this, remapped.GetTargetMoniker(myNewContext), isVertical);
			return true;
		}
		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy) {
			IDerivedGeometry geometry;
			bool result = TryCreateRemappedCopy(remapDelegate, out geometry);
			copy = geometry;
			return result;
		}
		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy) {
			copy = null;
			// The delegate must return a center-line moniker; any other result, including null,
			// makes the remap fail.
			var remapped = remapDelegate(centerLineMoniker) as IMoniker<ICenterLine>;
			if (remapped == null) {
				return false;
			}
			copy = new LineSegmentOfCenterLine(remapped, isVertical);
			return true;
		}
	}
}
