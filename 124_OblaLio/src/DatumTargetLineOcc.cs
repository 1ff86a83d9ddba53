/*
 * Presents a datum target line as it appears through a transform instance, as an occurrence of an
 * original line whose data lives on a master. Reads go to Master or Original, and every coordinate
 * crosses between the two spaces. Incoming points are mapped into master space with
 * TransformToMaster or the root instance's inverse transform, and results come back through
 * TransformFromMaster. Points found on the original are wrapped by GetOccurrence so callers stay
 * in occurrence space. Property setters write straight through to the master, and every moniker
 * member resolves through GetMoniker with either the caller's context or this occurrence's own
 * Context.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;

    using OblaLio.Collections;
    using OblaLio.Geometry;

    internal class DatumTargetLineOcc : DatumTargetOcc, IDatumTargetLineOcc
    {
        /// <summary>
        /// The original may itself be an occurrence, since CreateOccurrence passes this, so
        /// occurrences can nest through several instances.
        /// </summary>
        public DatumTargetLineOcc(ITransformInstance instance, IDatumTargetLine original) : base(instance, original) { }

        /// <summary>
        /// The cast throws InvalidCastException if the base master is not an IDatumTargetLine.
        /// </summary>
        public new IDatumTargetLine Master { get { return (IDatumTargetLine)base.Master; } }

        public new IDatumTargetLine Original { get { return (IDatumTargetLine)base.Original; } }

        /// <summary>
        /// The instance must be an ITransformInstance, otherwise the cast throws before any
        /// occurrence is built.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DatumTargetLineOcc((ITransformInstance)instance, this);
        }

        #region IDatumTargetLine Members

        /// <summary>
        /// Setting this changes the master, so the new value shows through every occurrence that
        /// shares that master.
        /// </summary>
        public bool ShowPoints { get { return Master.ShowPoints; } set { Master.ShowPoints = value; } }

        /// <summary>
        /// Conjugates trans so a move given in occurrence space is applied in master space: master
        /// point to occurrence (FromMaster), apply trans, then back (ToMaster). For example, if
        /// TransformFromMaster is a pure translation and trans translates by (0,5,0), the product
        /// is also a translation by (0,5,0), because translations commute.
        /// </summary>
        public void TransformEndPoint(IDatumTargetLinePointHandle handle, OblaLio.Geometry.Matrix trans)
        {
            Master.TransformEndPoint(handle, TransformToMaster * trans * TransformFromMaster);
        }

        /// <summary>
        /// On success the master's segment is replaced by a copy in occurrence space; on failure
        /// false is returned and segment holds whatever the master wrote.
        /// </summary>
        public bool TryGetLineSegment(out LineSegment segment)
        {
            if(Master.TryGetLineSegment(out segment))
            {
                segment = segment.CreateTransformedCopy(TransformFromMaster);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Parameters pass through untransformed and write through to the master.
        /// </summary>
        public double StartParam { get { return Master.StartParam; } set { Master.StartParam = value; } }
        public double EndParam { get { return Master.EndParam; } set { Master.EndParam = value; } }

        /// <summary>
        /// Only a location the master actually produced is mapped; otherwise the master's out value
        /// is returned with false.
        /// </summary>
        public bool TryGetPointHandleLocation(IDatumTargetLinePointHandle handle, out Point3D location)
        {
            if (Master.TryGetPointHandleLocation(handle, out location))
            {
                location = TransformFromMaster * location;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The IHasMoniker and IDatumTargetLine moniker members below give the same result for the
        /// same context.
        /// </summary>
        IMoniker<IDatumTargetLine> IHasMoniker<IDatumTargetLine>.Moniker { get { return this.GetMoniker<IDatumTargetLine>(Context); } }

        IMoniker<IDatumTargetLine> IHasMoniker<IDatumTargetLine>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDatumTargetLine>(sourceContext);
        }

        #endregion IDatumTargetLine Members

        #region IDatumTargetLine Members

        IMoniker<IDatumTargetLine> IDatumTargetLine.Moniker
        {
            get { return this.GetMoniker<IDatumTargetLine>(Context); }
        }

        IMoniker<IDatumTargetLine> IDatumTargetLine.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDatumTargetLine>(sourceContext);
        }

        #endregion IDatumTargetLine Members

        #region ISegment Members

        /// <summary>
        /// Occurrences expose no definition, so callers must handle null here.
        /// </summary>
        public IDatumTargetLineDef Definition => null;

        public bool IsReversed { get { return ((IGeometric)Master).IsReversed; } }

        /// <summary>
        /// Always reports false, and the setter discards the value.
        /// </summary>
        public bool IsPathReversed { get { return false; } set { ; } }

        /// <summary>
        /// The query point is mapped with the inverse of RootInstance.Transform rather than
        /// TransformToMaster, and the lookup goes to Original. A null result is returned as is; a
        /// found point is wrapped as an occurrence tied to this instance.
        /// </summary>
        public new IDatumTargetLinePoint GetCurvePoint(Point3D point)
        {
            IDatumTargetLinePoint curvePoint = Original.GetCurvePoint(RootInstance.Transform.Inverse * point);
            if(curvePoint == null)
            {
                return null;
            }
            return base.GetOccurrence<IDatumTargetLinePoint>(curvePoint);
        }

        /// <summary>
        /// The curve evaluation is handed to Original without any coordinate mapping.
        /// </summary>
        public new IDatumTargetLinePoint GetCurvePoint(ITrimmedCurveEvaluation curveEval)
        {
            return base.GetOccurrence<IDatumTargetLinePoint>(Original.GetCurvePoint(curveEval));
        }

        /// <summary>
        /// Each end point of the original is wrapped individually, so the result has the same count
        /// as the original's collection.
        /// </summary>
        public new ICollection<IDatumTargetLinePoint> GetEndPoints()
        {
            return CollectionHelper.ConvertAll<IDatumTargetLinePoint, IDatumTargetLinePoint>(Original.GetEndPoints(), point => base.GetOccurrence<IDatumTargetLinePoint>(point));
        }

        /// <summary>
        /// Returns false both when the master has no trimmed curve and when TrimmedCurve.Create
        /// yields null.
        /// </summary>
        public bool TryGetTrimmedCurve(out ITrimmedCurve trimmedCurve)
        {
            trimmedCurve = null;
            if(((ISegment)Master).TryGetTrimmedCurve(out ITrimmedCurve masterCurve))
            {
                    trimmedCurve = TrimmedCurve.Create(masterCurve, TransformFromMaster);
                return trimmedCurve != null;
            }
            return false;
        }

        /// <summary>
        /// Follows the same steps as the IDatumTargetLinePoint overload, typed for ISegment
        /// callers.
        /// </summary>
        ISegmentPoint ISegment.GetCurvePoint(Point3D point)
        {
            ISegmentPoint segPoint = ((ISegment)Original).GetCurvePoint(RootInstance.Transform.Inverse * point);
            if(segPoint == null)
            {
                return null;
            }
            return base.GetOccurrence<ISegmentPoint>(segPoint);
        }

        ISegmentPoint ISegment.GetCurvePoint(ITrimmedCurveEvaluation curveEval)
        {
            return base.GetOccurrence<ISegmentPoint>(((ISegment)Original).GetCurvePoint(curveEval));
        }

        ICollection<ISegmentPoint> ISegment.GetEndPoints()
        {
            return CollectionHelper.ConvertAll<ISegmentPoint, ISegmentPoint>(((ISegment)Original).GetEndPoints(), (Converter<ISegmentPoint, ISegmentPoint>) (point => base.GetOccurrence<ISegmentPoint>(point)));
        }

        #endregion ISegment Members

        #region IGeometric Members

        /// <summary>
        /// The transformed copy is cast back to TGeometry, which throws if CreateTransformedCopy
        /// returns a different type; a missing master geometry gives null.
        /// </summary>
        public TGeometry GetGeometry<TGeometry>()
                        where TGeometry : class, OblaLio.Geometry.IGeometry
        {
            TGeometry geometry = ((IGeometric)Master).GetGeometry<TGeometry>();
            if (geometry != null)
            {
                return (TGeometry)geometry.CreateTransformedCopy(TransformFromMaster);
            }
            return null;
        }

        /// <summary>
        /// Asks only about type, so the master is queried without any transform.
        /// </summary>
        public bool IsGeometry<TGeometry>()
                        where TGeometry : class, OblaLio.Geometry.IGeometry
        {
            return ((IGeometric)Master).IsGeometry<TGeometry>();
        }

        #endregion IGeometric Members

        #region IOccurrence<ISegment> Members

        /// <summary>
        /// The explicit Original and Master members below satisfy the several occurrence
        /// interfaces; all return the same typed Original or Master.
        /// </summary>
        ISegment IOccurrence<ISegment>.Original { get { return Original; } }

        ISegment IOccurrence<ISegment>.Master { get { return Master; } }

        IMoniker<ISegment> ISegment.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISegment>(sourceContext);
        }

        IMoniker<ISegment> ISegment.Moniker
        {
            get { return this.GetMoniker<ISegment>(Context); }
        }

        IMoniker<ISegment> IHasMoniker<ISegment>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISegment>(sourceContext);
        }

        IMoniker<ISegment> IHasMoniker<ISegment>.Moniker
        {
            get { return this.GetMoniker<ISegment>(Context); }
        }

        #endregion IOccurrence<ISegment> Members

        #region ISegmentOcc Members

        ISegment ISegmentOcc.Original
        {
            get
            {
                return Original;
            }
        }

        ISegment ISegmentOcc.Master
        {
            get
            {
                return Master;
            }
        }

        #endregion ISegmentOcc Members

        #region IOccurrence<IGeometric> Members

        IGeometric IOccurrence<IGeometric>.Original { get { return Original; } }

        IGeometric IOccurrence<IGeometric>.Master { get { return Master; } }

        #endregion IOccurrence<IGeometric> Members

        #region IBoundedGeometricOcc Members

        IBoundedGeometric IBoundedGeometricOcc.Original
        {
            get
            {
                return Original;
            }
        }

        IBoundedGeometric IBoundedGeometricOcc.Master
        {
            get
            {
                return Master;
            }
        }

        #endregion IBoundedGeometricOcc Members

        #region IGeometricOcc Members

        IGeometric IGeometricOcc.Original
        {
            get
            {
                return Original;
            }
        }

        IGeometric IGeometricOcc.Master
        {
            get
            {
                return Master;
            }
        }

        #endregion IGeometricOcc Members

        #region IBoundedGeometric Members

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get { return this.GetMoniker<IBoundedGeometric>(Context); }
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get { return this.GetMoniker<IBoundedGeometric>(Context); }
        }

        /// <summary>
        /// Built from TryGetLineSegment, so the bounded geometry is already in occurrence space.
        /// </summary>
        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeometry)
        {
            boundedGeometry = null;
            if (TryGetLineSegment(out LineSegment segment))
            {
                boundedGeometry = segment;
            }
            return boundedGeometry != null;
        }

        /// <summary>
        /// The helper is given this occurrence, so extreme points come out in occurrence space.
        /// </summary>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            return BoundedGeometricHelper.TryGetExtremePoint(this, dir1, dir2, dir3, out extremePoint);
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            return BoundedGeometricHelper.TryGetExtremePoint(this, dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        #endregion IBoundedGeometric Members

        #region ISpatial Members

        /// <summary>
        /// Maps the point into master space, projects there, and maps the result back. For example,
        /// if TransformFromMaster translates by (10,0,0), the query (12,3,0) becomes (2,3,0) for
        /// the master, and its projection is shifted back by +10 in x.
        /// </summary>
        public Point3D ProjectPoint(Point3D point)
        {
            return TransformFromMaster * Master.ProjectPoint(TransformToMaster * point);
        }

        /// <summary>
        /// Only the input needs mapping, because the answer is a boolean.
        /// </summary>
        public bool ContainsPoint(Point3D point)
        {
            return Master.ContainsPoint(TransformToMaster * point);
        }

        #endregion ISpatial Members

        #region IOccurrence<IBoundedGeometric> Members

        IBoundedGeometric IOccurrence<IBoundedGeometric>.Original { get { return Original; } }

        IBoundedGeometric IOccurrence<IBoundedGeometric>.Master { get { return Master; } }

        #endregion IOccurrence<IBoundedGeometric> Members

        #region IGeometric Members

        /// <summary>
        /// Returns false if the master has no geometry or if the transformed copy is null.
        /// </summary>
        public bool TryGetGeometry(out OblaLio.Geometry.IGeometry geometry)
        {
            if (((IGeometric)Master).TryGetGeometry(out geometry))
            {
                geometry = geometry.CreateTransformedCopy(TransformFromMaster);
                return geometry != null;
            }
            return false;
        }

        /// <summary>
        /// Resolves against the caller's context, while Moniker below uses this occurrence's own
        /// Context.
        /// </summary>
        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get { return this.GetMoniker<IGeometric>(Context); }
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return this.GetMoniker<IGeometric>(Context); }
        }
        #endregion IGeometric Members
    }
}
