/*
 * Represents a section view cut by a plane: the plane is derived on demand from the definition's
 * cutting-plane derivation and cached until the next Update. SectionPlane is the one place that
 * computes it, and Plane, Frame and the geometry queries all read through it, so each of them
 * triggers CheckUpdate and the lazy derivation. Update moves the cached plane into previousPlane
 * and clears the cache, so the next read can reuse the old plane object when the new one has an
 * equal form. When derivation yields null, the last plane stored on the definition is returned
 * instead.
 */
using OblaLio.Geometry;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace OblaLio
{
    [ClassId("{082806C1-E4C0-423b-87B8-FEA483B74494}")]
    [RevisionNumber(0)]
    [DisplayName("Section View")]
    [ReadOnly(true)]
    [Hidden()]
    [Alias(new[] { "SectionView" })]
    public class PlanarCrossSection : CrossSection, IPlanarCrossSection
    {
        // Cached plane for the current update; null means it must be derived again on the next
        // SectionPlane read.
        private IPlane plane;
        // Plane from the last derivation, kept across Update so that an equal-form result can
        // reuse the same object.
        private IPlane previousPlane;

        // Each explicit moniker member forwards to GetMoniker for its own interface, using this
        // evaluation's Context for Moniker and the caller's context for GetTargetMoniker.
        IMoniker<IBasePlanarCrossSection> IHasMoniker<IBasePlanarCrossSection>.Moniker { get { return GetMoniker<IBasePlanarCrossSection>(Context); } }

        IMoniker<IBasePlanarCrossSection> IHasMoniker<IBasePlanarCrossSection>.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IBasePlanarCrossSection>(sourceContext); }

        IMoniker<IBasePlanarCrossSection> IBasePlanarCrossSection.Moniker { get { return GetMoniker<IBasePlanarCrossSection>(Context); } }

        IMoniker<IBasePlanarCrossSection> IBasePlanarCrossSection.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IBasePlanarCrossSection>(sourceContext); }

        [Hidden]
        public DatumType Type
        {
            // Always reports a reference datum; the setter discards any value.
            get { return DatumType.Reference; }
            set { }
        }

        [ReadOnly(true)]
        public bool CoverCurves
        {
            // Curves are never covered; the setter discards any value.
            get { return false; }
            set { }
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker { get { return GetMoniker<IGeometric>(Context); } }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IGeometric>(sourceContext); }

        IMoniker<IGeometric> IGeometric.Moniker { get { return GetMoniker<IGeometric>(Context); } }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IGeometric>(sourceContext); }

        public bool IsReversed { get { return false; } }

        // The section plane is the only geometry; returns false when no plane could be derived or
        // recovered from the definition.
        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = Plane;
            return geometry != null;
        }

        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            // Yields null when the plane is null or is not of the requested type.
            return Plane as TGeometry;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return Plane is TGeometry;
        }

        public virtual Box GetBoundingBox(Matrix transf)
        {
            // No extent is reported for any matrix; the box is always empty.
            return Box.Empty;
        }

        // Does nothing: the plane is only ever set by SectionPlane from its derivation.
        public virtual void Transform(Matrix transform)
        { }

        public void Scale(NonUniformScale scale)
        { }

        IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.Moniker { get { return GetMoniker<IDatumPlanarBase>(Context); } }

        IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IDatumPlanarBase>(sourceContext); }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker { get { return GetMoniker<IPlanarEvaluation>(Context); } }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IPlanarEvaluation>(sourceContext); }

        // Reads SectionPlane, so it triggers CheckUpdate and may derive the plane.
        public IPlane Plane { get { return SectionPlane; } }

        public bool IsPlaneImmutable { get { return true; } }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker { get { return GetMoniker<IPlanarEvaluation>(Context); } }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IPlanarEvaluation>(sourceContext); }

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker { get { return GetMoniker<IFramedEvaluation>(Context); } }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IFramedEvaluation>(sourceContext); }

        public IFrame Frame
        {
            get
            {
                IPlane plane = Plane;
                // A new Frame is built on each read from the plane's origin and its X and Y
                // directions; null when there is no plane.
                return plane == null ? null : new Frame(plane.Origin, plane.DirX, plane.DirY);
            }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker { get { return GetMoniker<IFramedEvaluation>(Context); } }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IFramedEvaluation>(sourceContext); }

        // Both arguments must be non-null; the definition is built against the parent's definition
        // and evaluated in the parent's context, so the result belongs to that context.
        public static IPlanarCrossSection Create(IEvaluation parent, IDerivedPlanarGeometry cuttingPlane)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("cuttingPlane", cuttingPlane);
            IPlanarCrossSectionDef def = new PlanarCrossSectionDef(parent.Definition, cuttingPlane);
            return def.GetEvaluation(parent.Context);
        }

        protected internal PlanarCrossSection(IEvalContext context, IPlanarCrossSectionDef def) : base(context, def) { }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance; any other type makes the cast throw
            // InvalidCastException.
            return new PlanarCrossSectionOcc((ITransformInstance)instance, this);
        }

        public IMoniker<IPlanarCrossSection> GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IPlanarCrossSection>(sourceContext); }

        public IMoniker<IPlanarCrossSection> Moniker { get { return GetMoniker<IPlanarCrossSection>(Context); } }

        [XmlIgnore]
        public new IPlanarCrossSectionDef Definition
        {
            // Narrows the base definition; the cast throws if it is not an IPlanarCrossSectionDef.
            get { return (IPlanarCrossSectionDef)base.Definition; }
        }

        IBasePlanarCrossSectionDef IBasePlanarCrossSection.Definition
        {
            get { return (IBasePlanarCrossSectionDef)base.Definition; }
        }

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            // Adds the update state of each evaluation the cutting-plane derivation depends on, so
            // a change in any of them marks this section out of date; the derivation must
            // implement IHasDeterminants or the cast throws.
            foreach (IEvaluation plane in ((IHasDeterminants)SectionPlaneDerivation).Determinants(Context))
                state.AddState(plane.UpdateState);
        }

        public override void Update()
        {
            // Keep the cached plane before clearing it; the null check stops a second Update with
            // no read in between from wiping the saved previousPlane.
            if (plane != null)
                previousPlane = plane;
            plane = null;
            base.Update();
        }

        public override string Name
        {
            get
            {
                // The name is stored on the definition, not on this evaluation.
                return ((IHasName)Definition).Name;
            }
            set
            {
                ((IHasName)Definition).Name = value;
            }
        }

        public virtual void SetSectionPlaneDerivation(IEvalContext viewContext, IDerivedPlanarGeometry geometry)
        {
            // viewContext is not used; the derivation is written straight to the definition.
            Definition.SectionPlaneDerivation = geometry;
        }

        [XmlElement]
        [ReadOnly(true)]
        [DefaultVisibility(false)]
        [AutoCompute]
        [DisplayName("Cutting Plane")]
        public virtual IDerivedPlanarGeometry SectionPlaneDerivation
        {
            get
            {
                return Definition.SectionPlaneDerivation;
            }
        }

        [ReadOnly(true)]
        [AutoCompute]
        [DisplayName("Plane")]
        public IPlane SectionPlane
        {
            get
            {
                // Runs any pending update first; Update clears the cache, so the plane is derived
                // again after it.
                CheckUpdate();
                if (plane == null)
                {
                    // Derives the plane in this evaluation's context, passing false as the
                    // derivation's second argument.
                    plane = SectionPlaneDerivation.GetDerivedGeometry(Context, false);
                    if (plane == null)
                    {
                        // Derivation gave nothing: fall back to the plane saved on the definition
                        // by an earlier successful derivation, which may itself be null.
                        plane = Definition.LastEvaluatedPlane;
                    }
                    else
                    {
                        // If the new plane has the same form as the previous one, keep the
                        // previous object so readers see an unchanged instance; the result is then
                        // saved on the definition as the fallback.
                        if (OblaLio.Geometry.Plane.EqualForms(plane, previousPlane))
                            plane = previousPlane;
                        Definition.LastEvaluatedPlane = plane;
                    }
                    // Recorded on either path, so a later Update always starts from the last plane
                    // returned.
                    previousPlane = plane;
                }
                return plane;
            }
        }
    }
}
