/*
 * Presents a curve control point as seen through a transform instance: this occurrence wraps an
 * original control point and places it at the master point mapped by the instance transform. Most
 * members are explicit interface implementations that forward Master and Original to the typed
 * properties, which cast the base values, so every interface view returns the same objects. Every
 * moniker request goes to GetMoniker with either the base Context or a caller-supplied source
 * context, changing only the type argument. Index, ImplicitEvalIndex and IsGeometry come from the
 * master, while Point and the geometry methods compute from the transformed position.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    internal class CurveControlPointOcc : TransformOcc, ICurveControlPointOcc, IOccurrence<ICurveControlPoint>, IOccurrence, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IOccurrence>, ICurveControlPoint, IControlPoint, IGeometric, IHasMoniker<IGeometric>, IHasMoniker<IControlPoint>, IHasMoniker<ICurveControlPoint>, IHasImplicitEvalIndex<int>, IHasImplicitEvalIndex, IControlPointOcc, IOccurrence<IControlPoint>, IGeometricOcc, IOccurrence<IGeometric>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        /// <summary>
        /// The original is stored by the base as an IEvaluation; the typed Master and Original
        /// properties cast it back to ICurveControlPoint.
        /// </summary>
        public CurveControlPointOcc(ITransformInstance instance, ICurveControlPoint original) : 
                base(instance, ((IEvaluation)(original)))
        {
        }
        
        /// <summary>
        /// Passes this occurrence as the original, so occurrences of occurrences chain; an instance
        /// that is not an ITransformInstance makes the cast throw InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new CurveControlPointOcc(((ITransformInstance)(instance)), this);
        }

        ICurveControlPoint IOccurrence<ICurveControlPoint>.Original
        {
            get
            {
                return this.Original;
            }
        }

        IGeometric IGeometricOcc.Master
        {
            get
            {
                return this.Master;
            }
        }

        IGeometric IGeometricOcc.Original
        {
            get
            {
                return this.Original;
            }
        }

        IGeometric IOccurrence<IGeometric>.Master
        {
            get
            {
                return this.Master;
            }
        }

        IGeometric IOccurrence<IGeometric>.Original
        {
            get
            {
                return this.Original;
            }
        }

        /// <summary>
        /// Hides the base Master with a typed view; the cast throws InvalidCastException if the
        /// base value is not an ICurveControlPoint.
        /// </summary>
        public new ICurveControlPoint Master
        {
            get
            {
                return ((ICurveControlPoint)(base.Master));
            }
        }

        public new ICurveControlPoint Original
        {
            get
            {
                return ((ICurveControlPoint)(base.Original));
            }
        }

        IControlPoint IControlPointOcc.Master
        {
            get
            {
                return this.Master;
            }
        }

        IControlPoint IControlPointOcc.Original
        {
            get
            {
                return this.Original;
            }
        }

        IControlPoint IOccurrence<IControlPoint>.Master
        {
            get
            {
                return this.Master;
            }
        }

        IControlPoint IOccurrence<IControlPoint>.Original
        {
            get
            {
                return this.Original;
            }
        }

        ICurveControlPoint IOccurrence<ICurveControlPoint>.Master
        {
            get
            {
                return this.Master;
            }
        }

        public OblaLio.Geometry.Point3D Point
        {
            get
            {
                // Recomputed on every read by applying TransformFromMaster to the master's point,
                // going straight from the master rather than through Original.
                return (this.TransformFromMaster * ((IControlPoint)(this.Master)).Point);
            }
        }

        public new IMoniker<ICurveControlPoint> Moniker
        {
            get
            {
                return this.GetMoniker<ICurveControlPoint>(base.Context);
            }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        /// <summary>
        /// A single point has no direction, so the occurrence never reports itself reversed.
        /// </summary>
        public bool IsReversed
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Always succeeds and builds a new PointGeometryCurve from the transformed point on each
        /// call.
        /// </summary>
        public bool TryGetGeometry(out OblaLio.Geometry.IGeometry geometry)
        {
            geometry = new OblaLio.Geometry.PointGeometryCurve(this.Point);
            return true;
        }
        
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, OblaLio.Geometry.IGeometry
        {
            OblaLio.Geometry.IGeometry geometry;
            if (this.TryGetGeometry(out geometry))
            {
                // The as-cast yields null when TGeometry is not a type that PointGeometryCurve can
                // be cast to, so callers must check for null even though TryGetGeometry returned
                // true.
                return (geometry as TGeometry);
            }
            return null;
        }
        
        public bool IsGeometry<TGeometry>() where TGeometry : class, OblaLio.Geometry.IGeometry
        {
            // Answered by the master, not by the geometry that TryGetGeometry builds here.
            return ((IGeometric)(this.Master)).IsGeometry<TGeometry>();
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get
            {
                return this.GetMoniker<IGeometric>(base.Context);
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
                return this.GetMoniker<IGeometric>(base.Context);
            }
        }
        
        public IMoniker<ICurveControlPoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ICurveControlPoint>(sourceContext);
        }

        public int Index
        {
            get
            {
                // The transform moves the point but keeps its position in the curve, so the
                // master's index is reused unchanged.
                return this.Master.Index;
            }
        }

        public new ISketchCurve Parent
        {
            get
            {
                // The cast throws InvalidCastException if the base parent is not an ISketchCurve.
                return ((ISketchCurve)(base.Parent));
            }
        }

        IMoniker<IControlPoint> IControlPoint.Moniker
        {
            get
            {
                return this.GetMoniker<IControlPoint>(base.Context);
            }
        }

        IMoniker<ICurveControlPoint> IHasMoniker<ICurveControlPoint>.GetTargetMoniker(IEvalContext sourceContext)
        {
            // Forwards to the public GetTargetMoniker so both paths build the same
            // ICurveControlPoint moniker.
            return this.GetTargetMoniker(sourceContext);
        }

        IMoniker<ICurveControlPoint> IHasMoniker<ICurveControlPoint>.Moniker
        {
            get
            {
                return this.Moniker;
            }
        }

        IMoniker<IControlPoint> IControlPoint.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IControlPoint>(sourceContext);
        }

        IMoniker<IControlPoint> IHasMoniker<IControlPoint>.Moniker
        {
            get
            {
                return this.GetMoniker<IControlPoint>(base.Context);
            }
        }

        IMoniker<IControlPoint> IHasMoniker<IControlPoint>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IControlPoint>(sourceContext);
        }

        public int ImplicitEvalIndex
        {
            get
            {
                // The master must implement IHasImplicitEvalIndex<int>, otherwise the cast throws
                // InvalidCastException.
                return ((IHasImplicitEvalIndex<int>)(this.Master)).ImplicitEvalIndex;
            }
        }

        System.IComparable IHasImplicitEvalIndex.ImplicitEvalIndex
        {
            get
            {
                // The int is boxed into an IComparable so the non-generic interface can order
                // occurrences by the same value.
                return this.ImplicitEvalIndex;
            }
        }
    }
}
