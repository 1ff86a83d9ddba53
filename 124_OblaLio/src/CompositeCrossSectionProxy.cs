/*
 * Presents an original composite cross section, located through a moniker held in the proxy's
 * definition, as a cross section of its own. While the original is alive, each geometric query is
 * forwarded to it, and most of them first copy the original's last evaluated data (plane, arrow
 * view orientation, segments, valid segment points and intersections) into the proxy's definition.
 * When the original is not alive, the same queries rebuild a geometry object from that saved copy
 * through CompositeCrossSection.TryGetSectionData and read its cached values. The rebuilt geometry
 * and the resolved name are kept until Update clears them, and Update also carries the last
 * section plane forward into the next rebuild. Most remaining members are explicit interface
 * implementations that return a moniker for this object, typed to the interface asked for.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
namespace OblaLio
{
    /// <summary>
    /// Every interface moniker resolves to this same object; only the static type of the returned
    /// moniker differs between the implementations below.
    /// </summary>
    public class CompositeCrossSectionProxy : CrossSection, ICompositeCrossSectionProxy, ICompositeCrossSection, IBasePlanarCrossSection, ICrossSection, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ICrossSection>, IHasName, IHasOccurrenceVisibility, IHasVisibility, IUsesVisualOverrides, IDatumPlanarBase, IDatumBase, IGeometric, IHasMoniker<IGeometric>, IBounded, ITransformable, IScalable, IHasMoniker<IDatumPlanarBase>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasMoniker<IBasePlanarCrossSection>, IHasMoniker<ICompositeCrossSection>, IValidEvaluation, IHasMoniker<ICompositeCrossSectionProxy>
    {
        /// <summary>
        /// This field and the next are the cache pair that OriginalCompositeCrossSection hands by
        /// ref to EvaluationHelper.GetCachedEvaluation, together with the moniker stored in the
        /// definition.
        /// </summary>
        private ICompositeCrossSection cachedCompositeCrossSection;
        private IMoniker<ICompositeCrossSection> lastCompositeCrossSectionMoniker;
        /// <summary>
        /// Built only on the fallback path, when the original is not alive; null until
        /// TryRecoverGeometryFromSavedData runs and set back to null by Update. Readers dereference
        /// it right after calling that method.
        /// </summary>
        private CompositeCrossSection.CompositeCrossSectionGeometry geometry;
        /// <summary>
        /// Holds the section plane of the last discarded geometry; Update fills it before dropping
        /// geometry, and the rebuild receives it by ref.
        /// </summary>
        private IPlane previousPlane;
        /// <summary>
        /// Filled lazily by the Name getter and cleared by Update, so a resolved name stays fixed
        /// between updates.
        /// </summary>
        private string cachedName;
        /// <summary>
        /// Builds a new proxy definition from the parent's definition and the original's moniker,
        /// then evaluates it in the parent's context; the cast requires that evaluation to be an
        /// ICompositeCrossSectionProxy.
        /// </summary>
        public static ICompositeCrossSectionProxy Create(IEvaluation parent, ICompositeCrossSection original)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("original", original);
            return (ICompositeCrossSectionProxy)new CompositeCrossSectionProxyDef(parent.Definition, original.Moniker).GetEvaluation(parent.Context);
        }
        /// <summary>
        /// The definition is passed to the base as a plain ICrossSectionDef; the Definition
        /// properties below cast base.Definition back to the richer interfaces.
        /// </summary>
        protected internal CompositeCrossSectionProxy(IEvalContext context, ICompositeCrossSectionProxyDef def) : base(context, (ICrossSectionDef)def)
        {
        }
        /// <summary>
        /// Returns null for every instance, so this proxy yields no occurrence of its own.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return (IOccurrence)null;
        }
        /// <summary>
        /// Each explicit moniker member follows one pattern: GetTargetMoniker uses the supplied
        /// source context, while the Moniker property uses this object's own Context.
        /// </summary>
        IMoniker<ICompositeCrossSection> ICompositeCrossSection.GetTargetMoniker(
          IEvalContext sourceContext)
        {
            return this.GetMoniker<ICompositeCrossSection>((IEvalContext)sourceContext);
        }
        IMoniker<ICompositeCrossSection> ICompositeCrossSection.Moniker
        {
            get
            {
                return this.GetMoniker<ICompositeCrossSection>(this.Context);
            }
        }
        IMoniker<ICompositeCrossSection> IHasMoniker<ICompositeCrossSection>.GetTargetMoniker(
          IEvalContext sourceContext)
        {
            return this.GetMoniker<ICompositeCrossSection>((IEvalContext)sourceContext);
        }
        IMoniker<ICompositeCrossSection> IHasMoniker<ICompositeCrossSection>.Moniker
        {
            get
            {
                return this.GetMoniker<ICompositeCrossSection>(this.Context);
            }
        }
        /// <summary>
        /// The same base definition object is viewed through several interfaces; an explicit
        /// interface cast throws InvalidCastException if the definition does not implement the
        /// target.
        /// </summary>
        ICompositeCrossSectionDef ICompositeCrossSection.Definition
        {
            get
            {
                return (ICompositeCrossSectionDef)base.Definition;
            }
        }
        IBasePlanarCrossSectionDef IBasePlanarCrossSection.Definition
        {
            get
            {
                return (IBasePlanarCrossSectionDef)base.Definition;
            }
        }
        /// <summary>
        /// Public moniker typed to the proxy interface itself, built the same way as the explicit
        /// ones.
        /// </summary>
        public IMoniker<ICompositeCrossSectionProxy> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ICompositeCrossSectionProxy>((IEvalContext)sourceContext);
        }
        public IMoniker<ICompositeCrossSectionProxy> Moniker
        {
            get
            {
                return this.GetMoniker<ICompositeCrossSectionProxy>(this.Context);
            }
        }
        public ICompositeCrossSectionProxyDef Definition
        {
            get
            {
                return (ICompositeCrossSectionProxyDef)base.Definition;
            }
        }
        /// <summary>
        /// Always Reference; the setter discards the value, so assigning a datum type has no
        /// effect.
        /// </summary>
        public DatumType Type
        {
            get
            {
                return DatumType.Reference;
            }
            set
            {
            }
        }
        /// <summary>
        /// Always false, and assignments are ignored.
        /// </summary>
        public bool CoverCurves
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get
            {
                return this.GetMoniker<IGeometric>(this.Context);
            }
        }
        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>((IEvalContext)sourceContext);
        }
        IMoniker<IGeometric> IGeometric.Moniker
        {
            get
            {
                return this.GetMoniker<IGeometric>(this.Context);
            }
        }
        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>((IEvalContext)sourceContext);
        }
        /// <summary>
        /// Never reversed; the proxy does not flip the orientation it reports.
        /// </summary>
        public bool IsReversed
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// The geometry is the Plane, which goes through SectionPlane, so this call may forward to
        /// the original or trigger a rebuild from saved data; it returns false when there is no
        /// plane.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = (IGeometry)this.Plane;
            return geometry != null;
        }
        /// <summary>
        /// The as cast yields null when there is no plane or when the plane is not a TGeometry.
        /// </summary>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return this.Plane as TGeometry;
        }
        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return this.Plane is TGeometry;
        }
        /// <summary>
        /// Reports an empty box for any transform; together with the empty Transform and Scale
        /// below, the proxy's shape comes only from the original or the saved data.
        /// </summary>
        public Box GetBoundingBox(Matrix transf)
        {
            return Box.Empty;
        }
        public void Transform(Matrix transform)
        {
        }
        public void Scale(NonUniformScale scale)
        {
        }
        IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.Moniker
        {
            get
            {
                return this.GetMoniker<IDatumPlanarBase>(this.Context);
            }
        }
        IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDatumPlanarBase>((IEvalContext)sourceContext);
        }
        IMoniker<IBasePlanarCrossSection> IHasMoniker<IBasePlanarCrossSection>.Moniker
        {
            get
            {
                return this.GetMoniker<IBasePlanarCrossSection>(this.Context);
            }
        }
        IMoniker<IBasePlanarCrossSection> IHasMoniker<IBasePlanarCrossSection>.GetTargetMoniker(
          IEvalContext sourceContext)
        {
            return this.GetMoniker<IBasePlanarCrossSection>((IEvalContext)sourceContext);
        }
        IMoniker<IBasePlanarCrossSection> IBasePlanarCrossSection.Moniker
        {
            get
            {
                return this.GetMoniker<IBasePlanarCrossSection>(this.Context);
            }
        }
        IMoniker<IBasePlanarCrossSection> IBasePlanarCrossSection.GetTargetMoniker(
          IEvalContext sourceContext)
        {
            return this.GetMoniker<IBasePlanarCrossSection>((IEvalContext)sourceContext);
        }
        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker
        {
            get
            {
                return this.GetMoniker<IPlanarEvaluation>(this.Context);
            }
        }
        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarEvaluation>((IEvalContext)sourceContext);
        }
        /// <summary>
        /// Same value as SectionPlane, with the same forwarding or fallback behaviour.
        /// </summary>
        public IPlane Plane
        {
            get
            {
                return this.SectionPlane;
            }
        }
        /// <summary>
        /// Reported as immutable even though the value may change after Update, because it is
        /// derived rather than set.
        /// </summary>
        public bool IsPlaneImmutable
        {
            get
            {
                return true;
            }
        }
        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
        {
            get
            {
                return this.GetMoniker<IPlanarEvaluation>(this.Context);
            }
        }
        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarEvaluation>((IEvalContext)sourceContext);
        }
        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get
            {
                return this.GetMoniker<IFramedEvaluation>(this.Context);
            }
        }
        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFramedEvaluation>((IEvalContext)sourceContext);
        }
        /// <summary>
        /// A new Frame is made on each read from the plane's origin and X and Y directions; it is
        /// null when there is no plane.
        /// </summary>
        public IFrame Frame
        {
            get
            {
                IPlane plane = this.Plane;
                if (plane == null)
                    return (IFrame)null;
                return (IFrame)new Frame(plane.Origin, plane.DirX, plane.DirY);
            }
        }
        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get
            {
                return this.GetMoniker<IFramedEvaluation>(this.Context);
            }
        }
        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFramedEvaluation>((IEvalContext)sourceContext);
        }
        /// <summary>
        /// After the base records its own state, the original's update state is added to the same
        /// state object, but only while the original is alive.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            ICompositeCrossSection compositeCrossSection = this.OriginalCompositeCrossSection;
            if (!NominalHelper.IsAlive((IEvaluation)compositeCrossSection))
                return;
            state.AddState(((IEvaluation)compositeCrossSection).UpdateState);
        }
        /// <summary>
        /// The order matters: the master is updated first, the current section plane is captured
        /// before geometry is discarded, the caches are cleared, and the base update runs last.
        /// </summary>
        public void Update()
        {
            // The master of the original is updated, not the original reference itself, matching
            // the master whose definition SaveOriginalSectionData reads.
            ICompositeCrossSection master = Occurrence.GetMaster<ICompositeCrossSection>(this.OriginalCompositeCrossSection);
            if (NominalHelper.IsAlive((IEvaluation)master))
                ((IEvaluation)master).Update();
            // previousPlane is overwritten only by a non-null plane, so an earlier plane survives
            // a geometry that had none.
            if (this.geometry != null && this.geometry.CachedSectionPlane != null)
                this.previousPlane = this.geometry.CachedSectionPlane;
            this.geometry = (CompositeCrossSection.CompositeCrossSectionGeometry)null;
            this.cachedName = (string)null;
            
            base.Update();
        }
        /// <summary>
        /// Resolves the moniker stored in the definition into the live evaluation, reusing the
        /// cached pair of fields; every forwarding member starts here and then tests the result
        /// with NominalHelper.IsAlive.
        /// </summary>
        public ICompositeCrossSection OriginalCompositeCrossSection
        {
            get
            {
                return EvaluationHelper.GetCachedEvaluation<ICompositeCrossSection>(this.Context, this.Definition.OriginalCompositeCrossSection, ref this.cachedCompositeCrossSection, ref this.lastCompositeCrossSectionMoniker);
            }
        }
        /// <summary>
        /// Forwards reads and writes straight to the original; when it is not alive, reads return
        /// the shared empty array and writes are dropped. The saved copy in the definition is not
        /// used here.
        /// </summary>
        public Pair<Point3D, Point3D>?[] LastEvaluatedValidSegmentPoints
        {
            get
            {
                ICompositeCrossSection origComp = this.OriginalCompositeCrossSection;
                if (!NominalHelper.IsAlive((IEvaluation)origComp))
                    return EmptyArray<Pair<Point3D, Point3D>?>.Default;
                return origComp.LastEvaluatedValidSegmentPoints;
            }
            set
            {
                ICompositeCrossSection origComp = this.OriginalCompositeCrossSection;
                if (!NominalHelper.IsAlive((IEvaluation)origComp))
                    return;
                origComp.LastEvaluatedValidSegmentPoints = value;
            }
        }
        /// <summary>
        /// Same pass-through as LastEvaluatedValidSegmentPoints, with an empty array of nullable
        /// doubles as the result when the original is not alive.
        /// </summary>
        public double?[] LastEvaluatedValidIntersections
        {
            get
            {
                ICompositeCrossSection origComp = this.OriginalCompositeCrossSection;
                if (!NominalHelper.IsAlive((IEvaluation)origComp))
                    return EmptyArray<double?>.Default;
                return origComp.LastEvaluatedValidIntersections;
            }
            set
            {
                ICompositeCrossSection origComp = this.OriginalCompositeCrossSection;
                if (!NominalHelper.IsAlive((IEvaluation)origComp))
                    return;
                origComp.LastEvaluatedValidIntersections = value;
            }
        }
        /// <summary>
        /// True exactly when the original is not alive, which is also when the other members switch
        /// to the saved-data fallback.
        /// </summary>
        public bool IsFrozen
        {
            get
            {
                return !NominalHelper.IsAlive((IEvaluation)this.OriginalCompositeCrossSection);
            }
        }
        /// <summary>
        /// Alive path: the original's data is copied into the definition first and the original's
        /// value is returned. Dead path: geometry is rebuilt from the last copy, if not yet built,
        /// and its cached value is returned. Many members below follow this pattern.
        /// </summary>
        public IDictionary<int, Matrix> CombinedAlignmentTransforms
        {
            get
            {
                ICompositeCrossSection origComp = this.OriginalCompositeCrossSection;
                if (NominalHelper.IsAlive((IEvaluation)origComp))
                {
                    this.SaveOriginalSectionData(origComp);
                    return origComp.CombinedAlignmentTransforms;
                }
                this.TryRecoverGeometryFromSavedData();
                return this.geometry.CachedCombinedAlignmentTransforms;
            }
        }
        public IDictionary<int, Matrix> OrientationAlignmentTransforms
        {
            get
            {
                ICompositeCrossSection origComp = this.OriginalCompositeCrossSection;
                if (NominalHelper.IsAlive((IEvaluation)origComp))
                {
                    this.SaveOriginalSectionData(origComp);
                    return origComp.OrientationAlignmentTransforms;
                }
                this.TryRecoverGeometryFromSavedData();
                return this.geometry.CachedOrientationAlignmentTransforms;
            }
        }
        public IDictionary<int, Pair<int, int>> SectionChunksDictionary
        {
            get
            {
                ICompositeCrossSection origComp = this.OriginalCompositeCrossSection;
                if (NominalHelper.IsAlive((IEvaluation)origComp))
                {
                    this.SaveOriginalSectionData(origComp);
                    return origComp.SectionChunksDictionary;
                }
                this.TryRecoverGeometryFromSavedData();
                return this.geometry.CachedSectionChunksDictionary;
            }
        }
        /// <summary>
        /// The box and section plane go unchanged either to the original or to the rebuilt
        /// geometry.
        /// </summary>
        public CompositeSegment[] GetCompositeSegments(OblaLio.Geometry.Box box, IPlane sectionPlane)
        {
            ICompositeCrossSection origComp = this.OriginalCompositeCrossSection;
            if (NominalHelper.IsAlive((IEvaluation)origComp))
            {
                this.SaveOriginalSectionData(origComp);
                return origComp.GetCompositeSegments(box, sectionPlane);
            }
            this.TryRecoverGeometryFromSavedData();
            return this.geometry.GetCompositeSegments(box, sectionPlane);
        }
        /// <summary>
        /// Both branches pass the out parameters through, so the caller receives whatever the
        /// original or the rebuilt geometry assigns.
        /// </summary>
        public bool GetClosedLoopCurves(bool generateExclusionClipping, int? position, OblaLio.Geometry.Box box, IPlane sectionPlane, out ITrimmedCurve[] loopCurves, out ITrimmedCurve[] exclusionLoopCurves, out bool fullClip)
        {
            loopCurves = (ITrimmedCurve[])null;
            exclusionLoopCurves = (ITrimmedCurve[])null;
            fullClip = false;
            ICompositeCrossSection origComp = this.OriginalCompositeCrossSection;
            if (NominalHelper.IsAlive((IEvaluation)origComp))
            {
                this.SaveOriginalSectionData(origComp);
                return origComp.GetClosedLoopCurves(generateExclusionClipping, position, box, sectionPlane, out loopCurves, out exclusionLoopCurves, out fullClip);
            }
            this.TryRecoverGeometryFromSavedData();
            return this.geometry.GetClosedLoopCurves(generateExclusionClipping, position, box, sectionPlane, out loopCurves, out exclusionLoopCurves, out fullClip);
        }
        /// <summary>
        /// Follows the same save-then-forward or rebuild-then-read pattern as the alignment
        /// transforms.
        /// </summary>
        public ILine ParamLine
        {
            get
            {
                ICompositeCrossSection origComp = this.OriginalCompositeCrossSection;
                if (NominalHelper.IsAlive((IEvaluation)origComp))
                {
                    this.SaveOriginalSectionData(origComp);
                    return origComp.ParamLine;
                }
                this.TryRecoverGeometryFromSavedData();
                return this.geometry.CachedParamLine;
            }
        }
        /// <summary>
        /// Overload that resolves the original itself and does nothing when the original is not
        /// alive.
        /// </summary>
        private void SaveOriginalSectionData()
        {
            ICompositeCrossSection origComp = this.OriginalCompositeCrossSection;
            if (!NominalHelper.IsAlive((IEvaluation)origComp))
                return;
            this.SaveOriginalSectionData(origComp);
        }
        /// <summary>
        /// Reads from the master's definition rather than from the given original. The copy is
        /// overwritten on every call, so the saved data reflects the last time a forwarding member
        /// ran while the original was alive. Both definitions must implement
        /// IHasCompositeSectionLastEvaluatedData for the casts to succeed.
        /// </summary>
        private void SaveOriginalSectionData(ICompositeCrossSection original)
        {
            ICompositeCrossSection origComp = Occurrence.GetMaster<ICompositeCrossSection>(original);

            IHasCompositeSectionLastEvaluatedData generic_def = (IHasCompositeSectionLastEvaluatedData)this.Definition;
            IHasCompositeSectionLastEvaluatedData orig_def = (IHasCompositeSectionLastEvaluatedData)origComp.Definition;
            generic_def.LastEvaluatedArrowViewOrientation = orig_def.LastEvaluatedArrowViewOrientation;
            generic_def.LastEvaluatedPlane = orig_def.LastEvaluatedPlane;
            // Segments come from the master's ICompositeCrossSectionDef and are stored under
            // LastOriginalSegments; the rebuild reads them back from that property.
            this.Definition.LastOriginalSegments = ((ICompositeCrossSectionDef)origComp.Definition).Segments;
            generic_def.LastEvaluatedValidSegmentPoints = orig_def.LastEvaluatedValidSegmentPoints;
            generic_def.LastEvaluatedValidIntersections = orig_def.LastEvaluatedValidIntersections;
        }
        /// <summary>
        /// CheckUpdate runs before the null test, and an existing geometry returns early, so
        /// between updates the rebuild runs only until a non-null geometry is stored.
        /// </summary>
        private void TryRecoverGeometryFromSavedData()
        {
            CheckUpdate();
            if (this.geometry != null)
                return;
            // Both flags stay false when no segments were ever saved, for example when no
            // forwarding member ran while the original was alive.
            bool isAligned = false;
            bool hasSlanted = false;
            ISectionSegment[] lastOriginalSegments = this.Definition.LastOriginalSegments;
            if (lastOriginalSegments != null)
            {
                isAligned = CompositeCrossSectionDef.GetIsAligned(lastOriginalSegments);
                hasSlanted = CompositeCrossSectionDef.GetHasSlantedSections(lastOriginalSegments);
            }
            
            IHasCompositeSectionLastEvaluatedData generic_def = (IHasCompositeSectionLastEvaluatedData)this.Definition;
            // Rebuilds only from the copy stored by SaveOriginalSectionData. No definition, orientation
            // or principal plane is passed. previousPlane goes by ref, so the call may replace it.
            this.geometry = CompositeCrossSection.TryGetSectionData(true, this.Context, null, (ITransformInstance)null, (IPlane)null, isAligned, hasSlanted, generic_def.LastEvaluatedPlane, generic_def.LastEvaluatedArrowViewOrientation, lastOriginalSegments, generic_def.LastEvaluatedValidSegmentPoints, generic_def.LastEvaluatedValidIntersections, ref this.previousPlane);
        }
        /// <summary>
        /// Falls back to the profile plane cached in the rebuilt geometry when the original is not
        /// alive.
        /// </summary>
        public IPlane ProfilePlane
        {
            get
            {
                ICompositeCrossSection origComp = this.OriginalCompositeCrossSection;
                if (NominalHelper.IsAlive((IEvaluation)origComp))
                {
                    this.SaveOriginalSectionData(origComp);
                    return origComp.ProfilePlane;
                }
                this.TryRecoverGeometryFromSavedData();
                return this.geometry.CachedProfilePlane;
            }
        }
        /// <summary>
        /// On the fallback path the flag is read from the rebuilt geometry, which received the
        /// hasSlanted value derived from the saved segments.
        /// </summary>
        public bool HasSlantedSections
        {
            get
            {
                ICompositeCrossSection origComp = this.OriginalCompositeCrossSection;
                if (NominalHelper.IsAlive((IEvaluation)origComp))
                {
                    this.SaveOriginalSectionData(origComp);
                    return origComp.HasSlantedSections;
                }
                this.TryRecoverGeometryFromSavedData();
                return this.geometry.HasSlantedSections;
            }
        }
        /// <summary>
        /// On the fallback path this returns the aligned flag cached by the rebuild, which started
        /// from CompositeCrossSectionDef.GetIsAligned over the saved segments.
        /// </summary>
        public bool IsAligned
        {
            get
            {
                ICompositeCrossSection origComp = this.OriginalCompositeCrossSection;
                if (NominalHelper.IsAlive((IEvaluation)origComp))
                {
                    this.SaveOriginalSectionData(origComp);
                    return origComp.IsAligned;
                }
                this.TryRecoverGeometryFromSavedData();
                return this.geometry.CachedIsAligned;
            }
        }
        

        /// <summary>
        /// No saved-data fallback: reads give null and writes are ignored while the original is not
        /// alive, and nothing is copied to the definition.
        /// </summary>
        public IDerivedPlanarGeometry PrincipalPlanarGeometry
        {
            get
            {
                ICompositeCrossSection origComp = this.OriginalCompositeCrossSection;
                if (!NominalHelper.IsAlive((IEvaluation)origComp))
                    return (IDerivedPlanarGeometry)null;
                return origComp.PrincipalPlanarGeometry;
            }
            set
            {
                ICompositeCrossSection origComp = this.OriginalCompositeCrossSection;
                if (!NominalHelper.IsAlive((IEvaluation)origComp))
                    return;
                origComp.PrincipalPlanarGeometry = value;
            }
        }

        /// <summary>Sets/gets the segment information.</summary>
        public ISectionSegment[] Segments
        {
            // When the original is not alive this returns null instead of the saved
            // LastOriginalSegments; a live read also refreshes the saved copy.
            get
            {
                ICompositeCrossSection origComp = this.OriginalCompositeCrossSection;
                if (!NominalHelper.IsAlive((IEvaluation)origComp))
                    return null;
                this.SaveOriginalSectionData(origComp);
                return origComp.Segments;
            }
            // Writes go only to the original; the saved copy changes on the next forwarding read,
            // not here.
            set
            {
                ICompositeCrossSection origComp = this.OriginalCompositeCrossSection;
                if (!NominalHelper.IsAlive((IEvaluation)origComp))
                    return;
                origComp.Segments = value;
            }
        }

        /// <summary>Returns true if composite cross section is valid.</summary>
        public bool IsValid
        {
            // The branches are in the reverse order of the other members, but the rule is the
            // same: saved data only when the original is not alive.
            get
            {
                ICompositeCrossSection origComp = this.OriginalCompositeCrossSection;
                if (!NominalHelper.IsAlive((IEvaluation)origComp))
                {
                    this.TryRecoverGeometryFromSavedData();
                    return this.geometry.CachedIsValid;
                }
                this.SaveOriginalSectionData(origComp);
                return ((IValidEvaluation)origComp).IsValid;
            }
        }

        /// <summary>Gets the section plane or null.</summary>
        public IPlane SectionPlane
        {
            // Plane and Frame both derive from this value, so its fallback also decides
            // TryGetGeometry and GetGeometry.
            get
            {
                ICompositeCrossSection origComp = this.OriginalCompositeCrossSection;
                if (!NominalHelper.IsAlive((IEvaluation)origComp))
                {
                    this.TryRecoverGeometryFromSavedData();
                    return this.geometry.CachedSectionPlane;
                }
                this.SaveOriginalSectionData(origComp);
                return ((IBasePlanarCrossSection)origComp).SectionPlane;
            }
        }
        /// <summary>
        /// Resolves the name once per update. A non-null name from a live original is stored in
        /// Definition.LastEvaluatedName; otherwise the stored name is used. For example, if the
        /// original is alive and named A, A is cached and saved; after the original stops being
        /// alive and Update clears the cache, the next read returns A from the definition.
        /// </summary>
        public override string Name
        {
            get
            {
                CheckUpdate();
                if (cachedName == null)
                {
                    ICompositeCrossSection origComp = OriginalCompositeCrossSection;
                    if (NominalHelper.IsAlive(origComp))
                        cachedName = ((IHasName)origComp).Name;
                    if (cachedName != null)
                        Definition.LastEvaluatedName = cachedName;
                    else
                        cachedName = Definition.LastEvaluatedName;
                }
                return cachedName;
            }
            // The new name is forwarded only to a live original. cachedName is not changed here,
            // so reads keep the old value until the next Update clears it.
            set
            {
                ICompositeCrossSection origComp = OriginalCompositeCrossSection;
                if (!NominalHelper.IsAlive(origComp))
                    return;
                ((IHasName)origComp).Name = value;
            }
        }

    }
}
