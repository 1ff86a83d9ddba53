/*
 * Presents a planar cross-section inside a transform instance, as an occurrence whose Master and
 * Original are cast back to the cross-section interfaces. Almost all state lives on the master:
 * Name, the cutting-plane derivation, its setter and SectionPlane are forwarded to it, so changing
 * them through any occurrence changes the master and every other occurrence of it. Plane, Frame
 * and the geometry queries read SectionPlane, which returns the master's plane as it is. The datum
 * and geometry members repeat the master class's fixed answers, and the moniker members forward to
 * GetMoniker for each interface.
 */
using System;
using System.ComponentModel;
using OblaLio.Geometry;
using System.Xml.Serialization;

namespace OblaLio
{
    [HasSharedDefinition(typeof(PlanarCrossSection))]
    [ReadOnly(true)]
    [Hidden()]
    [Alias(new[] { "SectionView" }, DefinitionHasSameAlias = true)]
    public class PlanarCrossSectionOcc : TransformOcc, IPlanarCrossSectionOcc, IHasName
    {
        // All explicit Original and Master members cast the base TransformOcc values to the
        // requested interface; each cast throws if the underlying object does not implement it.
        IBasePlanarCrossSection IOccurrence<IBasePlanarCrossSection>.Original
        { get { return (IBasePlanarCrossSection)Original; } }
        IBasePlanarCrossSection IOccurrence<IBasePlanarCrossSection>.Master
        { get { return (IBasePlanarCrossSection)Master; } }

        IBasePlanarCrossSection IBasePlanarCrossSectionOcc.Original
        { get { return (IBasePlanarCrossSection)Original; } }
        IBasePlanarCrossSection IBasePlanarCrossSectionOcc.Master
        { get { return (IBasePlanarCrossSection)Master; } }
        IMoniker<IBasePlanarCrossSection> IBasePlanarCrossSection.GetTargetMoniker(IEvalContext sourceContext)
        { return this.GetMoniker<IBasePlanarCrossSection>(sourceContext); }
        IMoniker<IBasePlanarCrossSection> IHasMoniker<IBasePlanarCrossSection>.GetTargetMoniker(IEvalContext sourceContext)
        { return this.GetMoniker<IBasePlanarCrossSection>(sourceContext); }
        IMoniker<IBasePlanarCrossSection> IBasePlanarCrossSection.Moniker
        { get { return this.GetMoniker<IBasePlanarCrossSection>(Context); } }
        IMoniker<IBasePlanarCrossSection> IHasMoniker<IBasePlanarCrossSection>.Moniker
        { get { return this.GetMoniker<IBasePlanarCrossSection>(Context); } }
        IBasePlanarCrossSectionDef IBasePlanarCrossSection.Definition
        { get { return (IBasePlanarCrossSectionDef)base.Definition; } }

        IDatumPlanarBase IOccurrence<IDatumPlanarBase>.Original { get { return (IDatumPlanarBase)Original; } }
        IDatumPlanarBase IOccurrence<IDatumPlanarBase>.Master { get { return (IDatumPlanarBase)Master; } }

        IDatumBase IOccurrence<IDatumBase>.Original { get { return (IDatumBase)Original; } }
        IDatumBase IOccurrence<IDatumBase>.Master { get { return (IDatumBase)Master; } }

        // Reads and writes the master's name, so renaming here renames the master; DependsOn
        // declares that this value follows Master.Name.
        [XmlIgnore]
        [ReadOnly(true)]
        [DependsOn("Master.Name")]
        public string Name
        {
            get
            {
                return ((IHasName)Master).Name;
            }
            set
            {
                ((IHasName)Master).Name = value;
            }
        }

        // Passes the instance and the section to TransformOcc, which supplies the Original and
        // Master that every member here relies on.
        public PlanarCrossSectionOcc(ITransformInstance instance, IPlanarCrossSection original) : base(instance, original) { }
        ICrossSection IOccurrence<ICrossSection>.Original { get { return (ICrossSection)Original; } }
        ICrossSection IOccurrence<ICrossSection>.Master { get { return (ICrossSection)Master; } }

        ICrossSection ICrossSectionOcc.Original { get { return (ICrossSection)Original; } }
        ICrossSection ICrossSectionOcc.Master { get { return (ICrossSection)Master; } }

        // Typed versions hide the base properties; the cast throws if the wrapped object is not an
        // IPlanarCrossSection.
        public new IPlanarCrossSection Original { get { return (IPlanarCrossSection)base.Original; } }
        public new IPlanarCrossSection Master { get { return (IPlanarCrossSection)base.Master; } }

        // Monikers are built for this occurrence, in Context or the given source context, rather
        // than taken from the master.
        IMoniker<ICrossSection> ICrossSection.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<ICrossSection>(sourceContext); }
        IMoniker<ICrossSection> IHasMoniker<ICrossSection>.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<ICrossSection>(sourceContext); }

        IMoniker<ICrossSection> ICrossSection.Moniker { get { return this.GetMoniker<ICrossSection>(Context); } }
        IMoniker<ICrossSection> IHasMoniker<ICrossSection>.Moniker { get { return this.GetMoniker<ICrossSection>(Context); } }
        public IMoniker<IPlanarCrossSection> GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IPlanarCrossSection>(sourceContext); }

        public IMoniker<IPlanarCrossSection> Moniker { get { return this.GetMoniker<IPlanarCrossSection>(Context); } }

        // Both Definition members return the base definition cast to the requested definition
        // interface.
        ICrossSectionDef ICrossSection.Definition { get { return (ICrossSectionDef)base.Definition; } }
        public new IPlanarCrossSectionDef Definition { get { return (IPlanarCrossSectionDef)base.Definition; } }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // An occurrence of this occurrence keeps this object as its original; the instance
            // must be an ITransformInstance or the cast throws.
            return new PlanarCrossSectionOcc((ITransformInstance)instance, this);
        }

        public IDerivedPlanarGeometry SectionPlaneDerivation
        {
            // Forwarded to the master, so every occurrence of one master shares one derivation.
            get { return Master.SectionPlaneDerivation; }
        }

        public void SetSectionPlaneDerivation(IEvalContext context, IDerivedPlanarGeometry geometry)
        {
            // Sets the derivation on the master, which writes it to its definition; the context is
            // passed through unchanged.
            Master.SetSectionPlaneDerivation(context, geometry);
        }

        [ReadOnly(true)]
        [AutoCompute]
        [DisplayName("Plane")]
        public IPlane SectionPlane
        {
            // Read through the master's IBasePlanarCrossSection view, so caching, update checks
            // and the fallback plane all happen on the master, and no instance transform is
            // applied here.
            get { return ((IBasePlanarCrossSection)Master).SectionPlane; }
        }

        [Hidden]
        public DatumType Type
        {
            // Same fixed answers as on the master: a reference datum, no covered curves, and
            // setters that discard the value.
            get { return DatumType.Reference; }
            set { }
        }

        [ReadOnly(true)]
        public bool CoverCurves
        {
            get { return false; }
            set { }
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker { get { return this.GetMoniker<IGeometric>(Context); } }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IGeometric>(sourceContext); }

        IMoniker<IGeometric> IGeometric.Moniker { get { return this.GetMoniker<IGeometric>(Context); } }
        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IGeometric>(sourceContext); }

        // The plane is never reported as reversed.
        public bool IsReversed { get { return false; } }

        // False only when the master has no plane.
        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = Plane;
            return geometry != null;
        }

        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            // Null when the plane is absent or of another type.
            return Plane as TGeometry;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return Plane is TGeometry;
        }

        public Box GetBoundingBox(Matrix transf)
        {
            // Always empty, whatever matrix is passed.
            return Box.Empty;
        }

        // Transform and Scale both do nothing; the plane follows the master's derivation.
        public void Transform(Matrix transform)
        { }

        public void Scale(NonUniformScale scale)
        { }

        IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.Moniker { get { return this.GetMoniker<IDatumPlanarBase>(Context); } }

        IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IDatumPlanarBase>(sourceContext); }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker { get { return this.GetMoniker<IPlanarEvaluation>(Context); } }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IPlanarEvaluation>(sourceContext); }

        // Goes through SectionPlane and so through the master.
        public IPlane Plane { get { return SectionPlane; } }

        // Reported as immutable here as on the master.
        public bool IsPlaneImmutable { get { return true; } }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker { get { return this.GetMoniker<IPlanarEvaluation>(Context); } }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IPlanarEvaluation>(sourceContext); }

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker { get { return this.GetMoniker<IFramedEvaluation>(Context); } }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IFramedEvaluation>(sourceContext); }

        public IFrame Frame
        {
            get
            {
                IPlane plane = Plane;
                // A fresh Frame from the plane's origin and its X and Y directions on each read;
                // null if the master has no plane.
                return plane == null ? null : new Frame(plane.Origin, plane.DirX, plane.DirY);
            }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker { get { return this.GetMoniker<IFramedEvaluation>(Context); } }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IFramedEvaluation>(sourceContext); }
    }
}
