/*
 * Presents one edge of a design body as it appears inside a transformed instance, and holds no
 * geometry of its own. Geometric queries go to Master: points are carried into master space with
 * TransformToMaster, and answers are carried back with TransformFromMaster or returned as
 * transformed copies. Topological queries go to Original, and the points, faces and end points it
 * returns are wrapped again with GetOccurrence or GetOccurrences. The explicit interface members
 * route each interface's Original, Master and Moniker to the typed members, and build monikers
 * with GetMoniker.
 */
#pragma warning disable 618

using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;

namespace OblaLio
{
	public abstract class DesignEdgeOcc : TransformOcc, IDesignEdgeOcc, IGeometricOcc
	{
		protected DesignEdgeOcc(ITransformInstance instance, IDesignEdge original) : base(instance, original)
		{
		}

		public new IDesignEdge Original
		{
			get { return (IDesignEdge)base.Original; }
		}

		public new IDesignEdge Master
		{
			get { return (IDesignEdge)base.Master; }
		}

		/// <summary>
		/// Builds the moniker against the caller's evaluation context, while Moniker below always
		/// uses this occurrence's own Context.
		/// </summary>
		public IMoniker<IDesignEdge> GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IDesignEdge>(sourceContext);
		}

		public IMoniker<IDesignEdge> Moniker
		{
			get
			{
				return this.GetMoniker<IDesignEdge>(this.Context);
			}
		}

		public new IDesignBody Parent
		{
			get { return (IDesignBody)base.Parent; }
		}


		/// <summary>
		/// The master computes the box under a single combined matrix: TransformFromMaster is
		/// applied first, then the caller's trans. With an identity trans this gives the edge's box
		/// in occurrence space.
		/// </summary>
		public Box GetBoundingBox(Matrix trans)
		{
			return ((IBounded)Master).GetBoundingBox(trans * TransformFromMaster);
		}

		ISegment IOccurrence<ISegment>.Original
		{
			get { return Original; }
		}

		ISegment IOccurrence<ISegment>.Master
		{
			get { return Master; }
		}

		IMoniker<ISegment> ISegment.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<ISegment>(sourceContext);
		}

		IMoniker<ISegment> ISegment.Moniker
		{
			get
			{
				return this.GetMoniker<ISegment>(this.Context);
			}
		}

		IMoniker<ISegment> IHasMoniker<ISegment>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<ISegment>(sourceContext);
		}

		IMoniker<ISegment> IHasMoniker<ISegment>.Moniker
		{
			get
			{
				return this.GetMoniker<ISegment>(this.Context);
			}
		}

		ISegment ISegmentOcc.Original
		{
			get { return Original; }
		}

		ISegment ISegmentOcc.Master
		{
			get { return Master; }
		}

		IGeometric IOccurrence<IGeometric>.Original
		{
			get { return Original; }
		}

		IGeometric IOccurrence<IGeometric>.Master
		{
			get { return Master; }
		}

		IBoundedGeometric IBoundedGeometricOcc.Original
		{
			get { return Original; }
		}

		IBoundedGeometric IBoundedGeometricOcc.Master
		{
			get { return Master; }
		}

		IGeometric IGeometricOcc.Original
		{
			get { return Original; }
		}

		IGeometric IGeometricOcc.Master
		{
			get { return Master; }
		}

		IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IBoundedGeometric>(sourceContext);
		}

		IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
		{
			get
			{
				return this.GetMoniker<IBoundedGeometric>(this.Context);
			}
		}

		IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IBoundedGeometric>(sourceContext);
		}

		IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
		{
			get
			{
				return this.GetMoniker<IBoundedGeometric>(this.Context);
			}
		}

		/// <summary>
		/// The edge is read through the IDesignEdge interface rather than the public ModelerEdge
		/// property shown here, which throws. A null edge gives false.
		/// </summary>
		public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedSpatial)
		{
			boundedSpatial = ((IDesignEdge)this).ModelerEdge;
			return boundedSpatial != null;
		}

		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			return BoundedGeometricHelper.TryGetExtremePoint(this, dir1, dir2, dir3, out extremePoint);
		}

		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
		{
			return BoundedGeometricHelper.TryGetExtremePoint(this, dir1, dir2, dir3, modelerBehavior, out extremePoint);
		}

		/// <summary>
		/// Round trip: the point is mapped into master space, projected onto the master edge, then
		/// mapped back. With a pure translation of (10,0,0), the point (12,3,0) is projected as
		/// (2,3,0) and the master's answer moves back by +10 in x.
		/// </summary>
		public Point3D ProjectPoint(Point3D point)
		{
			return TransformFromMaster * Master.ProjectPoint(TransformToMaster * point);
		}

		/// <summary>
		/// Only the inbound mapping is needed, because the answer is a flag and not a point.
		/// </summary>
		public bool ContainsPoint(Point3D point)
		{
			return Master.ContainsPoint(TransformToMaster * point);
		}
		IBoundedGeometric IOccurrence<IBoundedGeometric>.Original
		{
			get { return Original; }
		}

		IBoundedGeometric IOccurrence<IBoundedGeometric>.Master
		{
			get { return Master; }
		}

		IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IGeometric>(sourceContext);
		}

		IMoniker<IGeometric> IGeometric.Moniker
		{
			get
			{
				return this.GetMoniker<IGeometric>(this.Context);
			}
		}

		IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IGeometric>(sourceContext);
		}

		IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
		{
			get
			{
				return this.GetMoniker<IGeometric>(this.Context);
			}
		}

		/// <summary>
		/// Read straight from the master; the transform does not change it.
		/// </summary>
		public bool IsReversed
		{
			get { return Master.IsReversed; }
		}

		public IEdgePoint GetCurvePoint(Point3D point)
		{
			// This lookup goes to Original, not Master, and it maps the point with the inverse of
			// the root instance's transform. A null answer is returned as is and is not wrapped.
			IEdgePoint result = Original.GetCurvePoint(RootInstance.Transform.Inverse * (point));
			if (result == null)
			{
				return null;
			}
			return this.GetOccurrence<IEdgePoint>(result);
		}

		public IEdgePoint GetCurvePoint(ITrimmedCurveEvaluation curveEval)
		{
			// The evaluation is re-based onto the original's modeler edge, viewed as a trimmed
			// curve, before the original is asked. Unlike the point and vertex overloads, this
			// path has no null check before wrapping.
			return this.GetOccurrence<IEdgePoint>(
				Original.GetCurvePoint(curveEval.Clone((ITrimmedCurve)Original.ModelerEdge))
			);
		}

		/// <summary>
		/// The original's edge point at the vertex, as it occurs in this copy; none stays none.
		/// </summary>
		public IEdgePoint GetCurvePoint(IVertex vertex)
		{
			IEdgePoint result = Original.GetCurvePoint(vertex);
			if (result == null)
			{
				return null;
			}
			return this.GetOccurrence<IEdgePoint>(result);
		}

		public ICollection<IEdgePoint> GetEndPoints()
		{
			// Each end point of the original is wrapped as an occurrence, one for one.
			return CollectionHelper.ConvertAll(Original.GetEndPoints(),this.GetOccurrence<IEdgePoint>);
		}

		public IEdge ModelerEdge
		{
			// Always throws here.
			get { throw Error.AbstractMemberException(this); }
		}

		public ICollection<IDesignFace> Faces
		{
			get { return this.GetOccurrences<IDesignFace>(Original.Faces); }
		}

		public ITrimmedCurve TrimmedCurve
		{
			get
			{
				// The master's curve is rebuilt in occurrence space with TransformFromMaster.
				return OblaLio.Geometry.TrimmedCurve.Create(Master.TrimmedCurve, TransformFromMaster);
			}
		}

		public bool TryGetTrimmedCurve(out ITrimmedCurve trimmedCurve)
		{
			// Cleared first, so a failed master lookup leaves null. A transformed curve that comes
			// out null also gives false.
			trimmedCurve = null;
			ITrimmedCurve masterTrimmedCurve;
			if (Master.TryGetTrimmedCurve(out masterTrimmedCurve))
			{
				trimmedCurve = OblaLio.Geometry.TrimmedCurve.Create(masterTrimmedCurve, TransformFromMaster);
				return trimmedCurve != null;
			}

			return false;
		}

		ISegmentPoint ISegment.GetCurvePoint(Point3D point)
		{
			// Same inverse-root-transform path as the public overload, but the result is wrapped
			// as a segment point.
			ISegmentPoint result = ((ISegment)Original).GetCurvePoint(RootInstance.Transform.Inverse * (point));
			if (result == null)
			{
				return null;
			}
			return this.GetOccurrence<ISegmentPoint>(result);
		}

		ISegmentPoint ISegment.GetCurvePoint(ITrimmedCurveEvaluation curveEval)
		{
			// Here the evaluation is passed to the original unchanged, with no re-basing onto its
			// modeler edge.
			return this.GetOccurrence<ISegmentPoint>(((ISegment)Original).GetCurvePoint(curveEval));
		}

		ICollection<ISegmentPoint> ISegment.GetEndPoints()
		{
			return CollectionHelper.ConvertAll(((ISegment)Original).GetEndPoints(), point => this.GetOccurrence<ISegmentPoint>(point));
		}

		public bool TryGetGeometry(out IGeometry geometry)
		{
			// The result is true only when the master has geometry and its transformed copy is not
			// null. If the master fails, the out value is whatever the master set.
			if (Master.TryGetGeometry(out geometry))
			{
				geometry = geometry.CreateTransformedCopy(TransformFromMaster);
				return geometry != null;
			}

			return false;
		}

		public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			// A missing geometry comes back as null, because TGeometry is constrained to a class.
			TGeometry geometry = Master.GetGeometry<TGeometry>();
			if (geometry != null)
			{
				return (TGeometry)geometry.CreateTransformedCopy(TransformFromMaster);
			}

			return default(TGeometry);
		}

		public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			// The geometry kind is the master's, because a transform does not change it.
			return Master.IsGeometry<TGeometry>();
		}

	}
}
