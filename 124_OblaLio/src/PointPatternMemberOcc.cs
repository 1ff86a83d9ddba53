/*
 * Represents a pattern member as it appears through a transform instance. The proportion and the
 * edge-point test come from the master member, and Transform comes from the original. The curve is
 * the master's curve carried by TransformFromMaster. Position evaluates that carried curve at the
 * proportion and then applies the parent pattern occurrence's transform; geometry, bounds and
 * monikers derive from Position. The explicit interface members route the base-typed Original and
 * Master to the typed ones, and Parent and Transform cannot be set.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio
{
    public class PointPatternMemberOcc : TransformOcc, IPointPatternMemberOcc
    {
        public PointPatternMemberOcc(ITransformInstance instance, IPointPatternMember original) : base(instance, original) { }

        public new IPointPatternMember Original
        {
            get
            {
                return (IPointPatternMember)base.Original;
            }
        }
        public new IPointPatternMember Master
        {
            get
            {
                return (IPointPatternMember)base.Master;
            }
        }
        /// <summary>
        /// These four explicit members expose the same typed Original and Master under each
        /// interface that declares them.
        /// </summary>
        IPatternMemberBase IPatternMemberBaseOcc.Original
        {
            get
            {
                return Original;
            }
        }
        IPatternMemberBase IPatternMemberBaseOcc.Master
        {
            get
            {
                return Master;
            }
        }
        IPatternMemberBase IOccurrence<IPatternMemberBase>.Original
        {
            get
            {
                return Original;
            }
        }
        IPatternMemberBase IOccurrence<IPatternMemberBase>.Master
        {
            get
            {
                return Master;
            }
        }
        IPatternBase IPatternMemberBase.Pattern
        {
            get
            {
                return Parent;
            }
        }

        /// <summary>
        /// Returns the original member's matrix unchanged; TransformFromMaster is not applied to
        /// it.
        /// </summary>
        public Matrix Transform
        {
            get
            {
                return Original.Transform;
            }
            set
            {
                throw Error.NotImplementedException(this);
            }
        }
        public IMoniker<IPointPatternMember> GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IPointPatternMember>(sourceContext); ;
        }
        public IMoniker<IPointPatternMember> Moniker
        {
            get
            {
                return base.GetMoniker<IPointPatternMember>(Context);
            }
        }
        public IPointPatternMemberDef Definition
        {
            get
            {
                return (IPointPatternMemberDef)base.Definition;
            }
        }
        public new IPointPattern Parent
        {
            get
            {
                return (IPointPattern)base.Parent;
            }
            set
            {
                throw ErrorNotSupported;
            }
        }
        public ITrimmedCurve Curve
        {
            get
            {
                // Each read creates a new trimmed curve, mapping the master's curve into this
                // occurrence's space through TransformFromMaster.
                return TrimmedCurve.Create(Master.Curve, TransformFromMaster);
            }
        }

        public double Percent
        {
            get
            {
                return Master.Percent;
            }
        }

        public bool LiesOnEdgePoint
        {
            get
            {
                // Delegated to the master, so the test runs against the master's untransformed
                // path.
                return Master.LiesOnEdgePoint;
            }
        }

        Box IBounded.GetBoundingBox(Matrix transform)
        {
            return new Box(transform * Position);
        }
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Occurrences can nest: an occurrence of this occurrence takes it as its original.
            return new PointPatternMemberOcc((ITransformInstance)instance, this);
        }

        public Point3D Position
        {
            get
            {
                // The proportion comes from the master and the point from the carried curve, with
                // the parent occurrence's transform applied last. Each read of Curve here builds a
                // new curve.
                if (Curve == null)
                    return Point3D.Origin;

                return Parent.Transform * Curve.EvalProportion(Percent).Point;
            }
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get
            {
                // Monikers are taken from this occurrence and typed as IGeometric.
                return GetMoniker<IGeometric>(Context);
            }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        public bool IsReversed
        {
            get
            {
                return false;
            }
        }

        public bool TryGetGeometry(out IGeometry geometry)
        {
            // Same scheme as PointPatternMember: each call builds a new point geometry from
            // Position, and TryGetGeometry always returns true.
            geometry = new PointGeometryCurve(Position);
            return true;
        }

        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return new PointGeometryCurve(Position) as TGeometry;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return new PointGeometryCurve(Position) is TGeometry;
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get
            {
                return GetMoniker<IGeometric>(Context);
            }
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }
    }
}
