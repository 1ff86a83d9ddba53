using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// An occurrence of datum point.
    /// </summary>
    /// <remarks>
    /// Holds a reference to a point, it belongs to a specific point further down the tree
    /// </remarks>
    public class DatumPointOcc : LayeredTransformOcc, IDatumPointOcc
    {
        public DatumPointOcc(ITransformInstance instance, IDatumPoint original) : base(instance, original)
        {}

        /// <summary>
        /// The datum point that this occurrence is based on
        /// </summary>
        public new IDatumPoint Original {get {return (IDatumPoint)base.Original;}}

        public new IDatumPoint Master { get { return (IDatumPoint)base.Master; } }
        /// <summary>
        /// The explicit interface members all forward to the typed Original or Master, so each
        /// interface view sees the same datum point.
        /// </summary>
        IHasLayer IOccurrence<IHasLayer>.Master
        {
            get { return Master; }
        }

        IHasLayer IOccurrence<IHasLayer>.Original
        {
            get { return Original; }
        }
        IDatumBase IOccurrence<IDatumBase>.Original { get { return Original; } }
        IDatumBase IOccurrence<IDatumBase>.Master { get { return Master; } }
        IGeometric IOccurrence<IGeometric>.Original { get { return Original; } }
        IGeometric IOccurrence<IGeometric>.Master { get { return Master; } }

        public IMoniker<IDatumPoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatumPoint>(sourceContext);
        }

        public IMoniker<IDatumPoint> Moniker
        {
            get { return GetMoniker<IDatumPoint>(Context); }
        }

        // IDatumPoint
        public IDatumPointDef Definition
        {
            get { return (IDatumPointDef)base.Definition; }
        }

        /// <summary>
        /// The current IGenericCurveProxy for this point as applied to the provided datum.
        /// </summary>
        public IGenericCurveProxy CurveProxy(IDatum datum)
        {
            return DCMDataManagerBase.Instance.GetActiveCurveProxy(datum, this);
        }

        /// <summary>
        /// A list of all of the IGenericCurveProxy for this point.
        /// </summary>
        public IList<IGenericCurveProxy> CurveProxies
        {
            get { return DCMDataManagerBase.Instance.GetAllCurveProxies(this); }
        }

        /// <summary>
        /// Allows the CurveProxy.ProxyTrimmedCurve to be customized (instead of being always auto-generated at
        /// MakevisualTrimmedCurve).
        /// </summary>
        /// <remarks>
        /// Keeps the active curve proxy up to date with the specified point underneath.
        /// </remarks>
        public ITrimmedCurve ProxyTrimmedCurve
        {
            get
            {
                return TrimmedCurve.Create(new PointGeometryCurve(Point));
            }
            set
            {
                throw new System.NotImplementedException();
            }
        }

        //-----------------------------------
        // IHasCurveProxy
        IMoniker<IHasCurveProxy> IHasCurveProxy.Moniker
        {
            get { return GetMoniker<IHasCurveProxy>(Context); }
        }
        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IHasCurveProxy>(sourceContext);
        }
        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.Moniker
        {
            get { return GetMoniker<IHasCurveProxy>(Context); }
        }

        IHasCurveProxy IOccurrence<IHasCurveProxy>.Original
        {
            get { return Original; }
        }

        IHasCurveProxy IOccurrence<IHasCurveProxy>.Master
        {
            get { return Master; }
        }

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

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new OblaLio.DatumPointOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Calculate a bounding box for a datum point (in its parent's space)
        /// </summary>
        /// <param name="matrix">A matrix to use when calculating the bounding box</param>
        /// <returns>A bounding box for the datum point (in its parent's space)</returns>
        public Box GetBoundingBox(Matrix matrix)
        {
            // The occurrence transform is applied first, then the caller's matrix, so the master's
            // box comes out in the requested space.
            return Master.GetBoundingBox(matrix * TransformFromMaster);
        }

        /// <summary>
        /// The position is always derived from the master, so it tracks edits to the master without
        /// its own stored state.
        /// </summary>
        public Point3D Point { get { return TransformFromMaster * Master.Point; } }

        public bool TryGetFrame(out IFrame frame)
        {
            if (!Master.TryGetFrame(out frame))
            {
                return TryGetHelper.Failed(out frame);
            }
            // The master's frame is copied into occurrence space. On failure the out value comes
            // from TryGetHelper.Failed.
            frame = frame.CreateTransformedCopy(TransformFromMaster);
            return true;
        }

        public ICollection<IEvaluation> PinReferences
        {
            get { return Master.PinReferences; }
        }

        public bool Pinned
        {
            get { return Master.Pinned; }
            // Pinning is stored on the master, so setting it here changes every occurrence of the
            // same point.
            set { Master.Pinned = value; }
        }

        public IPinReferenceInfo PinReferenceInfo
        {
            get
            {
                return Master.PinReferenceInfo;
            }
        }

        public bool IsCoincidentWithPinReferences
        {
            get { return Master.IsCoincidentWithPinReferences; }
        }

        public void Transform(Matrix trans)
        {
            // The transform arrives in occurrence space and is conjugated into master space
            // (inverse, then trans, then TransformFromMaster). It moves the master, and with it
            // every occurrence of that master.
            var tr = TransformFromMaster.Inverse * trans * TransformFromMaster;
            Master.Transform(tr);
        }

        public void Scale(NonUniformScale scale)
        {
            // The scale is carried into master space before it is applied. Like Transform, it
            // changes the shared master and not just this occurrence.
            var sc = TransformFromMaster.Inverse * scale;
            Master.Scale(sc);
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get
            {
                return GetMoniker<IBoundedGeometric>(Context);
            }
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

        /// <summary>
        /// Returns true since a point is a bounded geometry (has an extreme point and a bounding box)
        /// </summary>
        /// <param name="boundedGeom">The geometry to use as a bounded geom</param>
        /// <returns>true since a point is a bounded geometry (has an extreme point and a bounding box)</returns>
        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeom)
        {
            // Always succeeds. The curve is built from the occurrence-space point on every call.
            boundedGeom = new OblaLio.Geometry.PointGeometryCurve(Point);
            return true;
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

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

        public bool TryGetGeometry(out IGeometry geometry)
        {
            if (Master.TryGetGeometry(out geometry))
            {
                geometry = geometry.CreateTransformedCopy(TransformFromMaster);
                // A transformed copy that comes back null is reported as failure, not as success
                // with null geometry.
                return geometry != null;
            }
            return false;
        }

        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            // Returns null both when there is no geometry and when it is not of the requested
            // type.
            if (TryGetGeometry(out var geometry))
            {
                return geometry as TGeometry;
            }
            return null;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            // The type check asks the master directly without building a transformed copy.
            return Master.IsGeometry<TGeometry>();
        }

        public bool IsReversed
        {
            get { return Master.IsReversed; }
        }

        /// <summary>
        /// A point is its own nearest point, so every input projects onto it.
        /// </summary>
        public Point3D ProjectPoint(Point3D point)
        {
            return Point;
        }

        /// <summary>
        /// Returns true if the provided point is located anywhere along the datum point geometry.
        /// </summary>
        /// <param name="point">The point to check</param>
        /// <returns>true if the point is located anywhere along the datum point geometry.</returns>
        public bool ContainsPoint(Point3D point)
        {
            // Exact equality with no tolerance. Points that differ only by rounding do not count
            // as contained.
            return Point == point;
        }

        /// <summary>
        /// Returns true since the extreme point of this geometry is its point.
        /// </summary>
        /// <param name="dir1">The first extreme point direction to use</param>
        /// <param name="dir2">The second extreme point direction to use</param>
        /// <param name="dir3">The third extreme point direction to use</param>
        /// <param name="extremePoint">When this returns, contains a Point3D representing the extreme point in the specified 3 directions.
        /// This paramter is passed uninitialized.</param>
        /// <returns>true since the extreme point of this geometry is its point.</returns>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3,
            out Point3D extremePoint)
        {
            // A single point is extreme in every direction, so the directions are ignored and this
            // never fails.
            extremePoint = Point;
            return true;
        }

        /// <summary>
        /// Returns true since the extreme point of this geometry is its point.
        /// </summary>
        /// <param name="dir1">The first extreme point direction to use</param>
        /// <param name="dir2">The second extreme point direction to use</param>
        /// <param name="dir3">The third extreme point direction to use</param>
        /// <param name="modelerBehavior">The modeler behavior to use</param>
        /// <param name="extremePoint">When this returns, contains a Point3D representing the extreme point in the specified 3 directions.
        /// This paramter is passed uninitialized.</param>
        /// <returns>true since the extreme point of this geometry is its point.</returns>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior,
            out Point3D extremePoint)
        {
            extremePoint = Point;
            return true;
        }

        // IHasSuppressState
        public bool CanSuppress
        {
            get
            {
                // Suppression capability is taken from the master, so all occurrences of a point
                // answer alike.
                return ((IHasSuppressState)Master).CanSuppress;
            }
        }
    }
}
