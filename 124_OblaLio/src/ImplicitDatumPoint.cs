/*
 * Represents one fixed point owned by a parent evaluation as a datum point, and answers geometric
 * queries from that point alone. Geometry, bounded geometry and the proxy curve are built as new
 * PointGeometryCurve objects from the stored point on each call. Extreme points and projections
 * return the point, and the frame sits at the point with the X and Y directions. Deletion is read
 * from the parent. Moniker properties that return a value go through GetMoniker, which pairs the
 * parent's moniker with the point in an ImplicitDatumPointMoniker whose Resolve builds a new
 * ImplicitDatumPoint over the resolved parent.
 */
using OblaLio.Geometry;

#region Using statements
using System;
using System.Collections.Generic;
#endregion

namespace OblaLio
{
    public class ImplicitDatumPoint : ImplicitEvaluationBase, IDatumPoint, IHasMasterVisibility
    {
        /// <summary>
        /// Owning evaluation. IsDeleted and GetMoniker cast it to IDeleteStateProvider and
        /// IHasMoniker&lt;IEvaluation&gt;, so it must implement both.
        /// </summary>
        private readonly IEvaluation parent;

        /// <summary>
        /// The datum's location, fixed at construction and used by the geometric queries.
        /// </summary>
        private readonly Point3D point;

        public ImplicitDatumPoint(IEvaluation parent, Point3D point)
        {
            this.parent = parent;
            this.point = point;
        }

        /// <summary>
        /// Returns the constructor's parent; the setter does not accept a new value.
        /// </summary>
        public override IEvaluation Parent
        {
            get
            {
                return parent;
            }

            set
            {
                throw new NotImplementedException();
            }
        }

        public Point3D Point
        {
            get
            {
                return this.point;
            }
        }

        public IPinReferenceInfo PinReferenceInfo
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public bool IsReversed
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// A new empty list on each read; additions are not retained.
        /// </summary>
        public ICollection<IEvaluation> PinReferences
        {
            get
            {
                return new List<IEvaluation>();
            }
        }

        public bool Pinned
        {
            get
            {
                return false;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool IsCoincidentWithPinReferences
        {
            get
            {
                throw new NotImplementedException();
            }
        }
        /// <summary>
        /// Gives no curve proxy for any datum, so callers get null; CurveProxies below is null as
        /// well.
        /// </summary>
        public IGenericCurveProxy CurveProxy(IDatum datum)
        {
            return null;
        }

        IMoniker<IHasCurveProxy> IHasCurveProxy.Moniker
        {
            get { return this.GetMoniker<IHasCurveProxy>(this.Context); }
        }

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.Moniker
        {
            get { return this.GetMoniker<IHasCurveProxy>(this.Context); }
        }

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IHasCurveProxy>(sourceContext);
        }

        public IList<IGenericCurveProxy> CurveProxies
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Wraps the point in a PointGeometryCurve and trims that, creating both anew on each read.
        /// </summary>
        public ITrimmedCurve ProxyTrimmedCurve
        {
            get
            {
                return TrimmedCurve.Create(new PointGeometryCurve(this.point));
            }
        }

        /// <summary>
        /// Compares with Point3D's == operator. The parameter hides the field, which is why the
        /// stored value is read as this.Point.
        /// </summary>
        public bool ContainsPoint(Point3D point)
        {
            return point == this.Point;
        }

        /// <summary>
        /// Deleted exactly when the parent reports itself deleted, read on each call.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                if (((IDeleteStateProvider)this.parent).IsDeleted)
                {
                    return true;
                }

                return false;
            }
        }

        #region IHasLayer implementation...
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reported read-only. Through IHasLayer the layer reads as null and assignments to it are
        /// dropped.
        /// </summary>
        public bool IsLayerReadOnly
        {
            get
            {
                return true;
            }
        }

        ILayer IHasLayer.Layer
        {
            get
            {
                return null;
            }
            set
            {
                // ignore
            }
        }

        public bool IsLocked
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public ILineStyle LineStyle
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public LineWeight LineWeight
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion

        /// <summary>
        /// The box spans the single point. With an identity matrix the multiplication is skipped
        /// and the stored point is used; otherwise the transformed point is used.
        /// </summary>
        public Box GetBoundingBox(Matrix matrix)
        {
            if (matrix.IsIdentity)
                return new Box(this.Point);
            return new Box(matrix * this.Point);
        }

        public bool CanSuppress
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Reads as true regardless of the parent.
        /// </summary>
        bool? IHasMasterVisibility.MasterOverrideVisibility
        {
            get
            {
                return true;
            }
        }

        IMoniker<IDatumPoint> IDatumPoint.Moniker
        {
            get
            {
                return this.GetMoniker<IDatumPoint>(this.Context);
            }
        }

        public Point3D ProjectPoint(Point3D point)
        {
            // Every point projects onto the datum point.
            return this.point;
        }

        public void Scale(NonUniformScale scale)
        {
            throw new NotImplementedException();

        }

        public void Transform(Matrix transform)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns true unconditionally, handing out a new PointGeometryCurve at the point.
        /// </summary>
        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeom)
        {
            boundedGeom = new PointGeometryCurve(this.Point);
            return true;
        }

        /// <summary>
        /// The directions are ignored: a point is its own extreme in any direction, so the stored
        /// point is returned and the call succeeds.
        /// </summary>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            extremePoint = this.point;
            return true;
        }

        /// <summary>
        /// Same result as the overload above; the modeler behavior is not consulted.
        /// </summary>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            extremePoint = this.point;
            return true;
        }

        /// <summary>
        /// The frame origin is the point and its axes are Direction.DirX and Direction.DirY, since
        /// a point carries no orientation of its own.
        /// </summary>
        public bool TryGetFrame(out IFrame frame)
        {
            frame = new Geometry.Frame(this.point, Direction.DirX, Direction.DirY);
            return true;
        }

        /// <summary>
        /// Unlike the datum line, which hands out its stored line, this builds a new
        /// PointGeometryCurve on each call and reports success.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = new PointGeometryCurve(this.point);
            return true;
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get
            {
                return this.GetMoniker<IGeometric>(this.Context);
            }
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get
            {
                return this.GetMoniker<IGeometric>(this.Context);
            }
        }


        /// <summary>
        /// Carries the same part moniker and point as the other moniker properties; only
        /// TEvaluation differs, so Equals keeps them apart.
        /// </summary>
        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get
            {
                return this.GetMoniker<IBoundedGeometric>(this.Context);
            }
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get
            {
                return this.GetMoniker<IBoundedGeometric>(this.Context);
            }
        }

        IMoniker<IDatumPoint> IHasMoniker<IDatumPoint>.Moniker
        {
            get
            {
                return this.GetMoniker<IDatumPoint>(this.Context);
            }
        }

        IDatumPointDef IDatumPoint.Definition
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// The context argument is not used. The moniker pairs the parent's moniker with the point,
        /// and a new moniker object is made on each call.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {

            return new ImplicitDatumPointMoniker<TEvaluation>(((IHasMoniker<IEvaluation>)this.parent).Moniker, this.Point);
        }

        /// <summary>
        /// Returns a new PointGeometryCurve, or null when TGeometry cannot hold one.
        /// </summary>
        TGeometry IGeometric.GetGeometry<TGeometry>()
        {
            return new PointGeometryCurve(point) as TGeometry;
        }

        IMoniker<IDatumPoint> IDatumPoint.GetTargetMoniker(IEvalContext sourceContext)
        {
            throw new NotImplementedException();
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            throw new NotImplementedException();
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            throw new NotImplementedException();
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            throw new NotImplementedException();
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            throw new NotImplementedException();
        }

        IMoniker<IDatumPoint> IHasMoniker<IDatumPoint>.GetTargetMoniker(IEvalContext sourceContext)
        {
            throw new NotImplementedException();
        }

        bool IGeometric.IsGeometry<TGeometry>()
        {
            // Any type that can hold a PointGeometryCurve counts, like the cast in GetGeometry.
            return typeof(TGeometry).IsAssignableFrom(typeof(PointGeometryCurve));
        }
    }
}
