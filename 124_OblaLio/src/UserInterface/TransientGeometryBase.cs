/*
 * Abstract base for short-lived geometry evaluations whose deletion state and index are kept by an
 * ITransientGeometryManager, while subclasses supply the actual geometry through GetGeometry and
 * IsGeometry. The constructor hands the parent to the ImplicitEvaluation base, stores the display
 * box as given and copies derivedFrom into a new list. Every moniker accessor routes to
 * GetMoniker, which returns null here, so these objects carry no moniker, and CreateOccurrence
 * gives no occurrence. Transform and Scale throw NotSupportedException, so the geometry can't be
 * moved or resized in place.
 */
using IGeometry = OblaLio.Geometry.IGeometry;

using OblaLio.Geometry;
using System.Collections.Generic;
using System;

namespace OblaLio.UserInterface
{
    public abstract class TransientGeometryBase : ImplicitEvaluation<IEvaluation>, IBounded, IGeometric, IDatumBase, ITransformable, IScalable
    {
        public abstract TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry;
        public abstract Boolean IsGeometry<TGeometry>() where TGeometry : class, IGeometry;

        private readonly ICollection<IEvaluation> derivedFrom;
        private readonly ITransientGeometryManager manager;
        private readonly Box displayBox;

        protected TransientGeometryBase(IEvaluation parent, Box displayBox, ITransientGeometryManager manager, ICollection<IEvaluation> derivedFrom)
            : base(parent)
        {
            this.displayBox = displayBox;
            this.manager = manager;
            // Copying means later changes to the caller's collection don't show up in DerivedFrom;
            // a null derivedFrom throws here, since the List constructor rejects null.
            this.derivedFrom = new List<IEvaluation>(derivedFrom);
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return null;
        }

        public Box DisplayBox
        {
            get { return displayBox; }
        }

        public Box GetBoundingBox(Matrix transform)
        {
            return transform * displayBox;
        }

        public Boolean IsDeleted
        {
            // The deleted state lives in the manager, not in this object, so it can change without
            // any call on this instance.
            get { return manager.IsTransientGeometryDeleted(this); }
        }

        public override void Delete()
        {
            manager.DeleteTransientGeometry();
        }

        public ICollection<IEvaluation> DerivedFrom
        {
            get { return derivedFrom; }
        }

        public int TransientGeometryIndex
        {
            // The index is looked up in the manager on each read rather than stored, so it follows
            // whatever order the manager keeps.
            get { return manager.GetIndex(this); }
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        public bool IsReversed
        {
            get { return false; }
        }

        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = GetGeometry<IGeometry>();
            // A null from GetGeometry<IGeometry> means the subclass has no geometry of that kind,
            // which gives false.
            return geometry != null;
        }

        public void Transform(Matrix transform)
        {
            throw new NotSupportedException();
        }

        public void Scale(NonUniformScale scale)
        {
            throw new NotSupportedException();
        }
    }
}
