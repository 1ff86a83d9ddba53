/*
 * An edge of a generated body whose geometry comes from the modeler edge that the body's form maps
 * it to. Bounding box, extreme points, geometry and trimmed-curve queries go through ModelerEdge,
 * which Parent.Form looks up again on each access. End points come from a per-edge cache and are
 * also exposed as extra children. The many moniker members differ only in the type argument passed
 * to GetMoniker, and use either the edge's own Context or a given source context.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Pairs an edge with one of its vertices; both fields are fixed at construction.
    /// </summary>
    internal struct EdgeEnd
    {
        public readonly IEdge Edge;
        public readonly IVertex Vertex;

        public EdgeEnd( IEdge edge, IVertex vertex )
        {
            Edge = edge;
            Vertex = vertex;
        }
    }

    /// <summary>
    /// Holds an edge together with a flag saying whether the fin to keep is the reversed one. Both
    /// fields are fixed at construction.
    /// </summary>
    internal struct TrimmingEdge
    {
        public readonly IEdge Edge;
        public readonly bool FinToKeepIsReversed;

        public TrimmingEdge( IEdge edge, bool finToKeepIsReversed )
        {
            Edge = edge;
            FinToKeepIsReversed = finToKeepIsReversed;
        }
    }

    public abstract class GeneratedEdge : ImplicitEvaluation<IGeneratedEdge>, IGeneratedEdge
    {
        /// <summary>
        /// Holds the edge's end points; every end-point and curve-point query below passes this
        /// edge into it.
        /// </summary>
        private EdgePoint.EdgePointCache edgePoints;

        /// <summary>
        /// The end points are appended after the base children only when TChild can hold an
        /// IEdgePoint, such as IEdgePoint itself or object. The array cast relies on array
        /// covariance. With no end points, or for any other TChild, the base list is returned
        /// alone.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {
            if (typeof (TChild).IsAssignableFrom(typeof (IEdgePoint)))
            {
                IEdgePoint[] eps = edgePoints.GetEndPoints((IDesignEdge)this);
                if (eps.Length > 0)
                    return CompoundList<TChild>.Create(base.GetChildren<TChild>(), (TChild[])eps);
            }
            return base.GetChildren<TChild>();
        }

        public GeneratedEdge(GeneratedBody parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Lets the edge be moved under a different generated body after it is created.
        /// </summary>
        public void SetParent(GeneratedBody parent)
        {
            base.SetParent(parent);
        }

        #region Monikers

        #region GeneratedEdge monikers

        /// <summary>
        /// The moniker is built relative to sourceContext, while the Moniker property below uses
        /// the edge's own Context.
        /// </summary>
        public IMoniker<IGeneratedEdge> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeneratedEdge>(sourceContext);
        }

        public IMoniker<IGeneratedEdge> Moniker
        {
            get { return GetMoniker<IGeneratedEdge>(Context); }
        }

        #endregion

        #region DesignEdge monikers

        /// <summary>
        /// Narrows the base parent, which the constructor sets from a GeneratedBody, to
        /// IGeneratedBody.
        /// </summary>
        public IGeneratedBody Parent
        {
            get { return (IGeneratedBody)base.Parent; }
        }

        /// <summary>
        /// This and the explicit members below answer alike for every interface view:
        /// GetTargetMoniker uses the caller's context, Moniker uses Context, and only the moniker's
        /// type argument changes.
        /// </summary>
        IMoniker<IDesignEdge> IDesignEdge.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDesignEdge>(sourceContext);
        }

        IMoniker<IDesignEdge> IDesignEdge.Moniker
        {
            get { return GetMoniker<IDesignEdge>(Context); }
        }

        IDesignBody IDesignEdge.Parent
        {
            get { return (IDesignBody)base.Parent; }
        }

        IMoniker<IDesignEdge> IHasMoniker<IDesignEdge>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDesignEdge>(sourceContext);
        }

        IMoniker<IDesignEdge> IHasMoniker<IDesignEdge>.Moniker
        {
            get { return GetMoniker<IDesignEdge>(Context); }
        }

        #endregion

        #region Segment monikers

        IMoniker<ISegment> IHasMoniker<ISegment>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISegment>(sourceContext);
        }

        IMoniker<ISegment> IHasMoniker<ISegment>.Moniker
        {
            get { return GetMoniker<ISegment>(Context); }
        }

        IMoniker<ISegment> ISegment.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISegment>(sourceContext);
        }

        IMoniker<ISegment> ISegment.Moniker
        {
            get { return GetMoniker<ISegment>(Context); }
        }

        #endregion

        #region BoundedGeometric monikers

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

        #endregion


        #region Geometric monikers

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }

        #endregion

        #endregion

        /// <summary>
        /// Recomputed on each read: the form maps this edge to its modeler edge, and the same form
        /// maps each modeler face on that edge back to a generated face.
        /// </summary>
        public ICollection<IGeneratedFace> Faces
        {
            get
            {
                IGeneratedForm form = Parent.Form;
                return form.GetModelerEdge(this).Faces.ConvertAll<IFace, IGeneratedFace>(
                    delegate(IFace modFace) { return form.GetDesignFace(modFace); });
            }
        }

        /// <summary>
        /// Scans the end points linearly and compares positions with ==, so the point must match an
        /// end exactly; otherwise the result is null.
        /// </summary>
        public IEdgePoint GetCurvePoint(Point3D point)
        {
            foreach (IEdgePoint edgePt in edgePoints.GetEndPoints(this))
            {
                if (edgePt.Point == point)
                    return edgePt;
            }
            return null;
        }

        public IEdgePoint GetCurvePoint(ITrimmedCurveEvaluation curveEval)
        {
            return edgePoints.GetCurvePoint(this, curveEval);
        }

        public IEdgePoint GetCurvePoint(IVertex vertex)
        {
            return edgePoints.GetCurvePoint(this, vertex);
        }

        public ICollection<IEdgePoint> GetEndPoints()
        {
            return edgePoints.GetEndPoints(this);
        }

        /// <summary>
        /// Not stored; each access asks the parent body's form to map this edge.
        /// </summary>
        public IEdge ModelerEdge
        {
            get { return Parent.Form.GetModelerEdge(this); }
        }

        /// <summary>
        /// Wraps Faces for the IDesignEdge view, converting the element type.
        /// </summary>
        ICollection<IDesignFace> IDesignEdge.Faces
        {
            get { return new CollectionConverter<IGeneratedFace, IDesignFace>(Faces); }
        }

        #region IBoundedGeometric members

        /// <summary>
        /// The box comes straight from the modeler edge under the given transform.
        /// </summary>
        public Box GetBoundingBox(Matrix trans)
        {
            return ModelerEdge.GetBoundingBox(trans);
        }

        #endregion

        #region IGeneratedObject members

        public IEvaluation NominalSource
        {
            get { throw Error.AbstractMemberException(this); }
        }

        #endregion

        #region IDesignEdge members

        Geometry.ITrimmedCurve IDesignEdge.TrimmedCurve
        {
            get { return ModelerEdge; }
        }

        /// <summary>
        /// The modeler edge itself serves as the trimmed curve, and the result is false only when
        /// the form gives no modeler edge.
        /// </summary>
        public bool TryGetTrimmedCurve(out Geometry.ITrimmedCurve trimCurve)
        {
            trimCurve = ModelerEdge;
            return trimCurve != null;
        }

        ISegmentPoint ISegment.GetCurvePoint(Point3D point)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        ISegmentPoint ISegment.GetCurvePoint(ITrimmedCurveEvaluation curveEval)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        ICollection<ISegmentPoint> ISegment.GetEndPoints()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region IBoundedSpatialWithExtremePointsAndSpan members

        public bool TryGetBoundedGeometry(out Geometry.IBoundedSpatialWithExtremePointsAndSpan boundedGeometry)
        {
            boundedGeometry = ModelerEdge;
            return boundedGeometry != null;
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            // An out value must be assigned before the early false return, so it is preset to the
            // origin. It is meaningful only when the method returns true.
            extremePoint = Point3D.Origin;
            IBoundedSpatialWithExtremePointsAndSpan boundedGeom;
            if (!TryGetBoundedGeometry(out boundedGeom))
                return false;

            return boundedGeom.TryGetExtremePoint(dir1, dir2, dir3, out extremePoint);
        }

        /// <summary>
        /// Same as the overload above, with the modeler behavior passed on to the bounded geometry.
        /// </summary>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            extremePoint = Point3D.Origin;
            IBoundedSpatialWithExtremePointsAndSpan boundedGeom;
            if (!TryGetBoundedGeometry(out boundedGeom))
                return false;

            return boundedGeom.TryGetExtremePoint(dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }
        #endregion

        #region IBoundedGeometric

        /// <summary>
        /// Both projection and containment are computed by BoundedGeometricHelper from this edge's
        /// own bounded-geometry members.
        /// </summary>
        public Point3D ProjectPoint(Point3D point)
        {
            return BoundedGeometricHelper.ProjectPoint(this, point);
        }

        public bool ContainsPoint(Point3D point)
        {
            return BoundedGeometricHelper.ContainsPoint(this, point);
        }
        #endregion


        public bool IsReversed
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        #region Geometry.IHasGeometry members

        /// <summary>
        /// The geometry is the modeler edge's curve. A missing modeler edge gives null and false.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            IEdge modelerEdge = ModelerEdge;
            geometry = modelerEdge != null ? modelerEdge.Curve : null;
            return geometry != null;
        }

        /// <summary>
        /// Both generic geometry members hand the type test or lookup straight to the modeler edge.
        /// </summary>
        public TGeometry GetGeometry<TGeometry>()
            where TGeometry : class, IGeometry
        {
            return ModelerEdge.GetGeometry<TGeometry>();
        }

        public bool IsGeometry<TGeometry>()
            where TGeometry : class, IGeometry
        {
            return ModelerEdge.IsGeometry<TGeometry>();
        }
        #endregion

    }
}
