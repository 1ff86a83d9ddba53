/*
 * Exposes the body's monikers, children and bounded-geometry queries. Each moniker member calls
 * GetMoniker<T> for INominalBody, IDesignBody or IBoundedGeometric; these include the public ones
 * and the explicit IDesignBody, IBoundedGeometric and IHasMoniker implementations.
 * GetTargetMoniker passes the caller's context and Moniker passes the body's own Context. The
 * geometry queries read Form.Body through TryGetBoundedGeometry, or forward extreme-point searches
 * to the definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public partial class NominalBody
    {
        /// <summary>
        /// Builds the moniker for the context passed in rather than for the body's own Context,
        /// which is what Moniker uses.
        /// </summary>
        public IMoniker<INominalBody> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<INominalBody>(sourceContext);
        }

        public IMoniker<INominalBody> Moniker
        {
            get { return GetMoniker<INominalBody>(Context); }
        }
        /// <summary>
        /// Narrows the base definition by cast, so a base definition of any other type throws
        /// InvalidCastException.
        /// </summary>
        public INominalBodyDef Definition
        {
            get { return (INominalBodyDef)base.Definition; }
        }
        /// <summary>
        /// Narrows the base parent to IPart by cast; the setter stores any value on the base
        /// unchanged.
        /// </summary>
        public IPart Parent
        {
            get { return (IPart)base.Parent; }
            set { base.Parent = value; }
        }

        IMoniker<IDesignBody> IDesignBody.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDesignBody>(sourceContext);
        }

        IMoniker<IDesignBody> IDesignBody.Moniker
        {
            get { return GetMoniker<IDesignBody>(Context); }
        }

        IMoniker<IDesignBody> IHasMoniker<IDesignBody>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDesignBody>(sourceContext);
        }

        IMoniker<IDesignBody> IHasMoniker<IDesignBody>.Moniker
        {
            get { return GetMoniker<IDesignBody>(Context); }
        }

        /// <summary>
        /// Occurrences can only be made from an ITransformInstance; the cast throws for any other
        /// kind of instance.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new NominalBodyOcc((ITransformInstance)instance, this);
        }

        public override IList<TChild> GetChildren<TChild>()
        {
            // With IncubatorOptions.MelmedexMeshingIntegration off, only the cached children are
            // returned.
            if (IncubatorOptions.MelmedexMeshingIntegration)
            {
                TChild[] defChildren = this.cachedChildren.GetChildren<TChild>(this);
                LazyList<TChild> evalChildren = default(LazyList<TChild>);
                if (evalChildren.Count < 1)
                    return defChildren;
                return CompoundList<TChild>.Create(defChildren, evalChildren.List);
            }
            else
            {
                return this.cachedChildren.GetChildren<TChild>(this);
            }
        }
        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

        /// <summary>
        /// Succeeds when the current form has a body; ProjectPoint and ContainsPoint both go
        /// through this check.
        /// </summary>
        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedSpatial)
        {
            boundedSpatial = this.Form.Body;
            return boundedSpatial != null;
        }

        /// <summary>
        /// Both overloads delegate to the definition; the second one also passes the modeler
        /// behaviour through.
        /// </summary>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            return this.Definition.TryGetExtremePoint(dir1, dir2, dir3, out extremePoint);
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            return this.Definition.TryGetExtremePoint(dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        /// <summary>
        /// Unlike ContainsPoint, which answers false, a body with no bounded geometry makes this
        /// method throw NotPossibleException.
        /// </summary>
        public Point3D ProjectPoint(Point3D point)
        {
            IBoundedSpatialWithExtremePointsAndSpan boundedSpatial;
            if (!TryGetBoundedGeometry(out boundedSpatial))
            {
                throw new NotPossibleException();
            }
            return boundedSpatial.ProjectPoint(point);
        }

        public bool ContainsPoint(Point3D point)
        {
            IBoundedSpatialWithExtremePointsAndSpan boundedSpatial;
            if (!TryGetBoundedGeometry(out boundedSpatial))
            {
                return false;
            }
            return boundedSpatial.ContainsPoint(point);
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }
    }
}
