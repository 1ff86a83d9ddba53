/*
 * Presents a datum plane as it appears through a transform instance. Geometric reads take the
 * master's plane or geometry and copy it through TransformFromMaster into this occurrence's space.
 * Property writes and Transform/Scale go to the master, with transforms first mapped back into
 * master space. The many explicit interface members return the same Original, Master or a moniker
 * typed for that interface, all built by GetMoniker<T> from a given context or this occurrence's
 * own Context. Collections and children are wrapped in filtered occurrence views bound to
 * RootInstance.
 */
#pragma warning disable CS0618                                                  // Plugin developers are allowed to use obsolete OblaLio methods
using OblaLio;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
    public class DatumOcc : LayeredTransformOcc, IDatumOcc
    {
        public bool CanSuppress { get { return Master.CanSuppress; } }

        /// <summary>
        /// The original is typed IDatum, so the Original cast below holds for objects built here;
        /// CreateOccurrence passes this occurrence as the original, so nested instances chain
        /// occurrences.
        /// </summary>
        public DatumOcc(ITransformInstance instance, IDatum original) : base(instance, original)
        {
        }

        /// <summary>
        /// Returns a wrapping view over originals tied to RootInstance rather than a new
        /// collection; the IList overload below does the same but keeps indexed access.
        /// </summary>
        protected override ICollection<TEvaluation> GetOccurrences<TEvaluation>(ICollection<TEvaluation> originals)
        {
            return new Occurrence.FilteredOccurrenceCollection<TEvaluation>(RootInstance, originals);
        }

        protected override IList<TEvaluation> GetOccurrences<TEvaluation>(IList<TEvaluation> originals)
        {
            return new Occurrence.FilteredOccurrenceList<TEvaluation>(RootInstance, originals);
        }

        public new IDatum Original { get { return (IDatum)base.Original; } }

        /// <summary>
        /// Cast throws InvalidCastException if the base master is not an IDatum.
        /// </summary>
        public new IDatum Master { get { return (IDatum)base.Master; } }
        /// <summary>
        /// Each explicit Original/Master pair returns the same object, only retyped so the
        /// occurrence satisfies every IOccurrence&lt;T&gt; it implements.
        /// </summary>
        IHasLayer IOccurrence<IHasLayer>.Master
{
            get { return Master; }
        }

        IHasLayer IOccurrence<IHasLayer>.Original
{
            get { return Original; }
        }
        IDatumPlanarBase IOccurrence<IDatumPlanarBase>.Master
{
            get { return Master; }
        }


        IDatumPlanarBase IOccurrence<IDatumPlanarBase>.Original
{
            get { return Original; }
        }
        IDatumBase IOccurrence<IDatumBase>.Original
{
            get { return Original; }
        }

        IDatumBase IOccurrence<IDatumBase>.Master
{
            get { return Master; }
        }
        /// <summary>
        /// Unlike Moniker, which resolves against this occurrence's own Context, this resolves
        /// against the caller's sourceContext.
        /// </summary>
        public IMoniker<IDatum> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDatum>(sourceContext);
        }
        public IMoniker<IDatum> Moniker { get { return this.GetMoniker<IDatum>(Context); } }

        public IDatumDef Definition { get { return (IDatumDef)base.Definition; } }

        /// <summary>
        /// When Original is already an occurrence (a nested instance), the base class resolves
        /// children; otherwise children are a filtered view built from this occurrence.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {
            if(Original is IOccurrence) return base.GetChildren<TChild>();
            return new Occurrence.FilteredOccurrenceChildren<TChild>(this);
        }

        /// <summary>
        /// Throws InvalidCastException if instance is not an ITransformInstance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DatumOcc((ITransformInstance)instance, this);
        }
        /// <summary>
        /// Builds a slab around the transformed plane from two opposite corners, one unit along
        /// DirX and DirY and 0.1 along DirZ; with origin (0,0,0) and axis-aligned unit directions
        /// the corners are (-1,-1,-0.1) and (1,1,0.1), a 2 by 2 by 0.2 box.
        /// </summary>
        public OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.Matrix matrix)
        {
            OblaLio.Geometry.Matrix inverse = this.TransformFromMaster.Inverse;
            IPlane datum = this.Master.Plane;
            datum = datum.CreateTransformedCopy(this.TransformFromMaster);
            OblaLio.Geometry.Point3D origin = datum.Origin;
            OblaLio.Geometry.Point3D pt1 = origin - datum.DirX * 1 - datum.DirY * 1 - datum.DirZ * 0.1;
            OblaLio.Geometry.Point3D pt2 = origin + datum.DirX * 1 + datum.DirY * 1 + datum.DirZ * 0.1;
            return new OblaLio.Geometry.Box(new OblaLio.Geometry.Point3D[] { pt1, pt2 });
        }

        /// <summary>
        /// Moniker members differ only in the type argument given to GetMoniker, so each interface
        /// gets a moniker of its own element type.
        /// </summary>
        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker { get { return this.GetMoniker<IPlanarEvaluation>(Context); } }
        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker { get { return this.GetMoniker<IPlanarEvaluation>(Context); } }
        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarEvaluation>(sourceContext);
        }
        IGeometric IOccurrence<IGeometric>.Original
{
            get { return Original; }
        }

        IGeometric IOccurrence<IGeometric>.Master
{
            get { return Master; }
        }
        IPlanarEvaluation IOccurrence<IPlanarEvaluation>.Original
{
            get { return Original; }
        }

        IPlanarEvaluation IOccurrence<IPlanarEvaluation>.Master
{
            get { return Master; }
        }
        IFramedEvaluation IOccurrence<IFramedEvaluation>.Original
        {
            get { return Original; }
        }

        IFramedEvaluation IOccurrence<IFramedEvaluation>.Master
{
            get { return Master; }
        }

        IGeometric IGeometricOcc.Original
{
            get { return Original; }
        }

        IGeometric IGeometricOcc.Master
{
            get { return Master; }
        }
        public bool IsPlaneImmutable { get { return Master.IsPlaneImmutable; } }
        /// <summary>
        /// Builds a new transformed copy on every read, so Frame reads it once to keep origin and
        /// directions from the same copy.
        /// </summary>
        public IPlane Plane { get { return Master.Plane.CreateTransformedCopy(this.TransformFromMaster); } }
        public IFrame Frame
        {
            get
            {
                IPlane plane = this.Plane;
                return new Frame(plane.Origin, plane.DirX, plane.DirY);
            }
        }
        /// <summary>
        /// Returned straight from the master with no transform or occurrence wrapping.
        /// </summary>
        public ICollection<IEvaluation> Determinants { get { return Master.Determinants; } }
        /// <summary>
        /// The setter changes the master, so every occurrence reading this master's Type sees the
        /// new value.
        /// </summary>
        public DatumType Type
{
            get { return Master.Type; }
            set { Master.Type = value; }
        }
        public bool CoverCurves
{
            get { return Master.CoverCurves; }
            set { Master.CoverCurves = value; }
        }
        public ICollection<IEvaluation> PinReferences { get { return Master.PinReferences; } }
        public bool Pinned
{
            get { return Master.Pinned; }
            set { Master.Pinned = value; }
        }
        public bool IsCoincidentWithPinReferences { get { return Master.IsCoincidentWithPinReferences; } }
        /// <summary>
        /// Conjugates trans by TransformFromMaster so that a change expressed in occurrence space
        /// is applied to the master in its own space, and seen through this occurrence it matches
        /// trans.
        /// </summary>
        public void Transform(Matrix trans)
        {
            Matrix local = TransformFromMaster.Inverse * trans * TransformFromMaster;
            Master.Transform(local);
        }
        /// <summary>
        /// Only the inverse is applied here, with no right-hand TransformFromMaster factor as in
        /// Transform.
        /// </summary>
        public void Scale(NonUniformScale scale)
        {
            NonUniformScale local = TransformFromMaster.Inverse * scale;
            Master.Scale(local);
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker { get { return this.GetMoniker<IFramedEvaluation>(Context); } }
        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker {  get { return this.GetMoniker<IFramedEvaluation>(Context); } }
        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker { get { return this.GetMoniker<IGeometric>(Context); } }
        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }
        IMoniker<IGeometric> IGeometric.Moniker { get { return this.GetMoniker<IGeometric>(Context); } }

        IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDatumPlanarBase>(sourceContext);
        }

        IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.Moniker { get { return this.GetMoniker<IDatumPlanarBase>(Context); } }

        /// <summary>
        /// Returns false when the master has no geometry or the transformed copy is null; on false,
        /// geometry should not be used.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            if (Master.TryGetGeometry(out geometry))
            {
                geometry = geometry.CreateTransformedCopy(this.TransformFromMaster);
                return geometry != null;
            }
            return false;
        }
        /// <summary>
        /// The as cast yields null when geometry exists but is of another type, the same as when
        /// there is none.
        /// </summary>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            IGeometry local;
            return this.TryGetGeometry(out local) ? (local as TGeometry) : default(TGeometry);
        }
        /// <summary>
        /// Asks the master directly, without building a transformed copy.
        /// </summary>
        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return Master.IsGeometry<TGeometry>();
        }
        public bool IsReversed { get { return Master.IsReversed; } }
    }
}
#pragma warning restore CS0618
