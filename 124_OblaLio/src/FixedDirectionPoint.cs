/*
 * Represents a point with a fixed direction, stored in a part's master coordinates and tied to
 * that part through a moniker. GetDerivedGeometry resolves the part in the given context and maps
 * the stored point and direction through the part's transform from master, yielding a line.
 * GetProjectedGeometry then flattens that line onto a plane as a zero-length curve that keeps the
 * in-plane part of the direction. The resolved part is the only dependency, so validity,
 * dependency checks and remapping all work through the moniker rather than through sub-items.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio
{
    [Serializable]
    public class FixedDirectionPoint : DerivedGeometryBase, IDerivedProjectedTrimmedCurve
    {
        /// <summary>
        /// Point and direction are in the part's master coordinates. They are transformed on every
        /// evaluation and copied unchanged into remapped instances.
        /// </summary>
        private readonly Point3D pointA;
        /// <summary>
        /// Identifies the part whose transform places the point; each evaluation resolves it again.
        /// </summary>
        private readonly IMoniker<IPart> partMoniker;
        private readonly Direction direction;

        public IDerivedGeometry GetReversedCopy()
        {
            // Shallow MemberwiseClone sharing the moniker, point and direction.
            return (IDerivedGeometry)this.MemberwiseClone();
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return this.GetReversedCopy();
        }

        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            // Same shallow clone as GetReversedCopy.
            return (IDerivedGeometry)this.MemberwiseClone();
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return this.GetFrozenCopy(context, freezePredicate);
        }

        /// <summary>
        /// Public ctor
        /// </summary>
        /// <param name="partMoniker"></param>
        /// <param name="point"></param>
        /// <param name="direction"></param>
        public FixedDirectionPoint(IMoniker<IPart> partMoniker, Point3D point, Direction direction)
        {
            this.pointA = point;
            this.partMoniker = partMoniker;
            this.direction = direction;
        }

        /// <summary>
        /// Deserialization ctor
        /// </summary>
        protected FixedDirectionPoint()
        {
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return (object)this.GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// Collects all dependencies
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            // A part that cannot be resolved, or is deleted, contributes no dependency; otherwise
            // the part itself is the single determinant.
            IPart part = this.partMoniker.Resolve(context);
            if (part == null || part.IsDeleted)
                return (ICollection<IEvaluation>)Collections.EmptyCollection<IEvaluation>.Default;
            else
                return (ICollection<IEvaluation>)new IPart[]
          {
            part
          };
        }

        public bool IsValid(IDocument doc)
        {
            // Valid as long as the moniker can be resolved in the document; null is passed for the
            // definition argument.
            return this.partMoniker.IsResolvable(doc, (IDefinition)null);
        }

        public bool IsDependentOn(IEvaluation eval)
        {
            if (eval == null)
                return false;
            // The moniker is resolved in the evaluation's own context, and the match is a
            // reference comparison with the resolved part.
            IPart part = this.partMoniker.Resolve(eval.Context);
            return part != null && part == eval;
        }

        protected override bool EqualData(IDerivedGeometry other)
        {
            FixedDirectionPoint fixedDirectionPoint = other as FixedDirectionPoint;
            if (fixedDirectionPoint == null)
                return false;
            // Points compare with ==, directions with IsSameAs, and monikers with object.Equals.
            if (this.pointA == fixedDirectionPoint.pointA && this.direction.IsSameAs(fixedDirectionPoint.direction))
                return object.Equals((object)this.partMoniker, (object)fixedDirectionPoint.partMoniker);
            else
                return false;
        }

        public IGeometry GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            // A missing or deleted part gives null here, and GetProjectedGeometry then returns
            // null as well.
            IPart part = this.partMoniker.Resolve(context);
            if (part == null || part.IsDeleted)
                return null;
            // Point and direction go through the same matrix, so the line follows the part's
            // placement.
            Matrix transformFromMaster = TransformOcc.GetTransformFromMaster(part);
            return new Line(transformFromMaster * this.pointA, transformFromMaster * this.direction);
        }

        public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return (IBoundedSpatial)this.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return this.GetProjectedGeometry(context, plane, forcePaperSpace, (Func<ITrimmedCurve>)(() =>
          {
              if (plane == null || context == null)
                  return (ITrimmedCurve)null;
              // The line is built with forcePaperSpace false, whatever the caller passed.
              ILine line = this.GetDerivedGeometry(context, false) as ILine;
              if (line == null)
                  return (ITrimmedCurve)null;
              // Removing the component along the plane normal keeps only the in-plane direction. A
              // direction along DirZ leaves nothing, and the projection fails. Example: direction
              // (1,0,1) on a plane with DirZ=+Z keeps (1,0,0).
              Direction withoutComponent = line.Direction.RemoveComponent(plane.DirZ);
              if (withoutComponent.IsZero)
                  return (ITrimmedCurve)null;
              // The zero interval makes the result a single projected point carrying the in-plane
              // direction, the same shape DerivedOrientedPoint produces.
              return (ITrimmedCurve)new TrimmedCurve((ICurve)new Line(plane.ProjectPoint(line.Origin).Point, withoutComponent), new Interval(0.0, 0.0));
          }));
        }

        public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
        {
            heightRange = new Interval();
            defaultHeight = 0.0;
            // The reference height is derived from the projected point, computed with
            // implicitSplineProjections and forcePaperSpace both false.
            ITrimmedCurve projectedGeometry = this.GetProjectedGeometry(context, plane, false, false);
            if (projectedGeometry == null)
                return false;
            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(projectedGeometry, plane, out heightRange, out defaultHeight);
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry copy1;
            bool remappedCopy = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out copy1);
            copy = (IDerivedObject)copy1;
            return remappedCopy;
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = (IDerivedGeometry)null;
            if (this.partMoniker == null)
                return false;
            // The old moniker is resolved in the old context and the delegate maps that
            // evaluation; only a result that is an IPart is accepted.
            IEvaluation eval1 = (IEvaluation)DerivedGeometryHelper.ResolveMonikerAs<IEvaluation>((IMoniker)this.partMoniker, myOldContext);
            if (eval1 == null)
                return false;
            IPart newEval = remapDelegate(eval1) as IPart;
            if (newEval == null)
                return false;
            // A fresh typed moniker for the mapped part is taken from the new context; point and
            // direction are copied unchanged.
            copy = (IDerivedGeometry)new FixedDirectionPoint(newEval.GetTargetMoniker(myNewContext).ConvertToTypedMoniker<IPart>(), this.pointA, this.direction);
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry copy1;
            bool remappedCopy = this.TryCreateRemappedCopy(remapDelegate, out copy1);
            copy = (IDerivedObject)copy1;
            return remappedCopy;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = (IDerivedGeometry)null;
            // This remap maps the moniker directly and fails unless the result is an
            // IMoniker<IPart>.
            IMoniker<IPart> newMoniker = remapDelegate((IMoniker)this.partMoniker) as IMoniker<IPart>;
            if ((IMoniker)newMoniker == (IMoniker)null)
                return false;
            copy = (IDerivedGeometry)new FixedDirectionPoint(newMoniker, this.pointA, this.direction);
            return true;
        }

        /// <summary>
        /// Array of sub items
        /// </summary>
        public IDerivedGeometry[] Items
        {
            get
            {
                // There are no derived sub-items: the only dependency is the part reached through
                // the moniker.
                return Collections.EmptyArray<IDerivedGeometry>.Default;
            }
        }
    }
}
