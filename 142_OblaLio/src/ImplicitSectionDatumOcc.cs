/*
 * An implicit section datum is seen here through a transform instance. Geometric and styling reads
 * go to the master datum, with Plane and Frame moved into this occurrence's position by
 * TransformFromMaster. Incoming transforms and scales are composed with TransformToMaster before
 * reaching the master. Setters for layer, line style, line weight, pinning and locking discard
 * their value. Each Moniker member resolves through GetMoniker with the current Context, and each
 * GetTargetMoniker member resolves with the caller's source context. OnReplaceWithExplicit
 * forwards a replacement to the master only when the explicit datum sits at the same instance
 * path.
 */
using System;
namespace OblaLio
{
    public class ImplicitSectionDatumOcc : TransformOcc, IImplicitSectionDatumOcc, IOccurrence<IDatum>
    {
        public ImplicitSectionDatumOcc(ITransformInstance instance, IDatum original)
            : base(instance, original)
        {
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // This occurrence becomes the Original of the new occurrence under the given instance;
            // the cast throws InvalidCastException when instance is not an ITransformInstance.
            return new ImplicitSectionDatumOcc((ITransformInstance)instance, this);
        }

        public IImplicitSectionDatum Original => (IImplicitSectionDatum)base.Original;

        public IImplicitSectionDatum Master => (IImplicitSectionDatum)base.Master;

        public void OnReplaceWithExplicit(IDatum explicitDatum)
        {
            // The method does nothing unless the explicit datum is an IDatumOcc whose path to its
            // master has the same length as this one; path lengths 2 and 3, for example, return at
            // once.
            if (!(explicitDatum is IDatumOcc target) || ((IOccurrence)target).PathToMaster.Count != base.PathToMaster.Count)
                return;
            // Instances are compared position by position, and the first mismatch returns without
            // touching the master.
            for (int index = 0; index < base.PathToMaster.Count; ++index)
            {
                if (!((IInstance)((IOccurrence)target).PathToMaster[index]).Equals((object)base.PathToMaster[index]))
                    return;
            }
            // Only with identical paths is the replacement handed on, as the explicit occurrence's
            // own master, to this occurrence's master.
            Master.OnReplaceWithExplicit(target.Master);
        }

        IMoniker<IImplicitSectionDatum> IImplicitSectionDatum.Moniker => this.GetMoniker<IImplicitSectionDatum>(Context);

        IMoniker<IDatum> IDatum.Moniker => this.GetMoniker<IDatum>(Context);

        /// <summary>
        /// This datum has no definition, so null is returned.
        /// </summary>
        IDatumDef IDatum.Definition => (IDatumDef)null;

        public DatumType Type
        {
            get => Master.Type;
            // Unlike the ignored style setters, Type and CoverCurves write into the master, so any
            // other occurrence reading that master sees the change.
            set => Master.Type = value;
        }

        public bool CoverCurves
        {
            get => Master.CoverCurves;
            set => Master.CoverCurves = value;
        }

        IMoniker<IGeometric> IGeometric.Moniker => this.GetMoniker<IGeometric>(Context);

        public bool IsReversed => Master.IsReversed;

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker => this.GetMoniker<IGeometric>(Context);

        IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.Moniker => this.GetMoniker<IDatumPlanarBase>(Context);

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker => this.GetMoniker<IPlanarEvaluation>(Context);

        /// <summary>
        /// The master's plane is moved into this occurrence's position by TransformFromMaster.
        /// </summary>
        public OblaLio.Geometry.IPlane Plane => Master.Plane.CreateTransformedCopy(TransformFromMaster);

        public bool IsPlaneImmutable => Master.IsPlaneImmutable;

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker => this.GetMoniker<IPlanarEvaluation>(Context);

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker => this.GetMoniker<IFramedEvaluation>(Context);

        public OblaLio.Geometry.IFrame Frame => Master.Frame.CreateTransformedCopy(TransformFromMaster);

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker => this.GetMoniker<IFramedEvaluation>(Context);

        /// <summary>
        /// Null is returned rather than an empty collection, so callers must test for null.
        /// </summary>
        public System.Collections.Generic.ICollection<IEvaluation> PinReferences => (System.Collections.Generic.ICollection<IEvaluation>)null;

        /// <summary>
        /// Pinning is fixed at false here, and the setter discards the value.
        /// </summary>
        public bool Pinned
        {
            get => false;
            set { }
        }

        public bool IsCoincidentWithPinReferences => false;

        IMoniker<IDatum> IHasMoniker<IDatum>.Moniker => this.GetMoniker<IDatum>(Context);

        public System.Collections.Generic.ICollection<IEvaluation> Determinants => null;

        public ILayer Layer
        {
            get => Master.Layer;
            // The setter is empty, so the layer can only change on the master.
            set { }
        }

        public bool IsLayerReadOnly => Master.IsLayerReadOnly;

        public bool IsLocked
        {
            get => false;
            set { }
        }

        public ILineStyle LineStyle
        {
            get => Master.LineStyle;
            set { }
        }

        public LineWeight LineWeight
        {
            get => Master.LineWeight;
            set { }
        }

        public bool CanSuppress => Master.CanSuppress;

        IDatum IOccurrence<IDatum>.Original => (IDatum)Original;

        IDatum IOccurrence<IDatum>.Master => (IDatum)Master;

        IMoniker<IImplicitSectionDatum> IImplicitSectionDatum.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IImplicitSectionDatum>(sourceContext);

        IMoniker<IDatum> IDatum.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IDatum>(sourceContext);

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IGeometric>(sourceContext);

        /// <summary>
        /// The geometry is the transformed plane, so false is returned only when Plane yields null.
        /// </summary>
        public bool TryGetGeometry(out OblaLio.Geometry.IGeometry geometry)
        {
            geometry = (OblaLio.Geometry.IGeometry)this.Plane;
            return geometry != null;
        }

        /// <summary>
        /// Returns null when the transformed plane is not a TGeometry.
        /// </summary>
        TGeometry IGeometric.GetGeometry<TGeometry>() => this.Plane as TGeometry;

        bool IGeometric.IsGeometry<TGeometry>() => this.Plane is TGeometry;

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IGeometric>(sourceContext);

        /// <summary>
        /// TransformToMaster is composed with the caller's matrix, so the master computes the box
        /// from its own coordinates.
        /// </summary>
        public OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.Matrix transf) => Master.GetBoundingBox(this.TransformToMaster * transf);

        /// <summary>
        /// This moves the master datum itself, after composing TransformToMaster with the given
        /// matrix.
        /// </summary>
        public void Transform(OblaLio.Geometry.Matrix transform) => Master.Transform(this.TransformToMaster * transform);

        /// <summary>
        /// As with Transform, the scale is combined with TransformToMaster and applied to the
        /// master.
        /// </summary>
        public void Scale(OblaLio.Geometry.NonUniformScale scale) => Master.Scale(this.TransformToMaster * scale);

        IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IDatumPlanarBase>(sourceContext);

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IPlanarEvaluation>(sourceContext);

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IPlanarEvaluation>(sourceContext);

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IFramedEvaluation>(sourceContext);

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IFramedEvaluation>(sourceContext);

        /// <summary>
        /// Like the other GetTargetMoniker members, this builds the moniker against sourceContext
        /// rather than this occurrence's Context.
        /// </summary>
        IMoniker<IDatum> IHasMoniker<IDatum>.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IDatum>(sourceContext);
    }
}
