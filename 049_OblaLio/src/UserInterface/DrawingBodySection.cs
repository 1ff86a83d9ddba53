/*
 * Builds a drawing view's version of one body's section: the cut curves and hatch lines of the
 * master section are clipped to the view's clipping volume and to any broken-out section volumes,
 * then drawn, hatched and hit-tested in view coordinates. Most entry points first run CheckUpdate,
 * which compares a set of update stamps and, on any change, drops the clipped caches and clears
 * the trim-curve and hatch up-to-date flags. UpdateBoundary and the hatch updates then rebuild
 * those caches, and the drawing, selection and query overrides read them, falling back to base
 * results when a cache is null. For composite cross sections each non-reference segment is
 * sectioned on its own plane, clipped to its segment box and mapped onto the profile, with results
 * inside the valid chunk range kept apart from the rest.
 */
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Section;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

namespace OblaLio.UserInterface
{
    internal sealed class DrawingBodySection : BodySection
    {
        /// <summary>
        /// The drawing view this section belongs to; it supplies detail settings, clipping volumes,
        /// broken-out section data and the view scale, and a deleted view stops all updates.
        /// </summary>
        readonly IDrawingView view;
        /// <summary>
        /// For composite sections, after UpdateBoundary this holds the clipped in-range cuts plus
        /// the clipped cuts outside the valid chunk range, while clippedCutResultsTrimetric holds
        /// only the in-range ones. Null means not computed yet.
        /// </summary>
        ICollection<SelectableCutResult> clippedCutResultsTrimetricHighlight;
        /// <summary>
        /// Highlight hatch caches returned by the hatch line getters when a composite section is
        /// asked for highlight lines; null makes the getters fall back to the base lines.
        /// </summary>
        ICollection<HatchLine> clippedSolidHatchLinesTrimetricHighlight;
        ICollection<HatchLine> clippedSurfaceHatchLinesTrimetricHighlight;
        /// <summary>
        /// Curve tessellation cache used when drawing section curves; CheckUpdate empties it
        /// whenever any tracked stamp changes, so tessellations are rebuilt after a change.
        /// </summary>
        CurveRenderingDictionary renderingCache;
        /// <summary>
        /// Last stamps seen for the detail settings, the composite cross section and the outer
        /// section of a broken-out section; CheckUpdate compares new stamps with these by
        /// reference, since they are interface values.
        /// </summary>
        IUpdateState detailSettingsUpdateState;
        IUpdateState lastCompositeSectionUpdateState;
        IUpdateState lastBrokenOutSectionUpdateState;
        /// <summary>
        /// Values produced by GenerateHatchCosmetics in UpdateCompositeHatching and read by
        /// hatching_HatchingCalculated, which records the used cosmetics once and then clears the
        /// write flag. The exclude flag stays null until the first composite hatch update.
        /// </summary>
        bool GenerateHatchCosmetics_shouldWrite;
        bool? GenerateHatchCosmetics_exclude;
        /// <summary>
        /// Planar sections demanded for each composite segment, indexed like the segment array with
        /// null for segments that are not usable arms; used only by TrySelectEntireIntersection and
        /// discarded by CheckUpdate.
        /// </summary>
        List<PlanarSection> cachedCompositePlanarSections;
        /// <summary>
        /// Clip boundary stamps from the view at the last accepted change, compared with
        /// CollectionHelper.Equals in CheckUpdate.
        /// </summary>
        ICollection<IViewRegionModelBoundaryUpdateState> boundaryUpdateStates = EmptyCollection<IViewRegionModelBoundaryUpdateState>.Default;
        /// <summary>
        /// Global document stamp from the last CheckUpdate; while
        /// Document.UpdateStateOfAllDocuments returns the same value, all finer comparisons are
        /// skipped.
        /// </summary>
        ObjectId updateStateOfAllDocuments = ObjectId.Empty;
        /// <summary>
        /// Rendering and section stamps of the live broken-out cross sections in the view, in table
        /// order; they are empty collections whenever the view has no broken-out sections.
        /// </summary>
        ICollection<ObjectId> sectionRenderingUpdateStates = EmptyCollection<ObjectId>.Default;
        ICollection<IUpdateState> sectionUpdateStates = EmptyCollection<IUpdateState>.Default;

        /// <summary>
        /// The ref arguments go straight to the base constructor. The rendering cache is created
        /// with the tessellation quality and TransFromMaster as it stands once the base constructor
        /// has run.
        /// </summary>
        public DrawingBodySection(IPlane sectionPlane, INominalBody nomBody, ref Matrix knownTransFromMaster, ref IPlane knownMasterSectionPlane, IHatchSettings hatchSettings, int tessellationQuality, IDrawingView view, ICrossSection xsec)
            : base(sectionPlane, nomBody, xsec, ref knownTransFromMaster, ref knownMasterSectionPlane, hatchSettings, tessellationQuality)
        {
            this.view = view;
            this.renderingCache = new CurveRenderingDictionary(tessellationQuality, TransFromMaster);
        }

        /// <summary>
        /// Reads the two view-specific stamps: the detail settings stamp is null when the view has
        /// no effective detail settings evaluation, and the boundary stamps come straight from the
        /// view.
        /// </summary>
        private void GetSpecificUpdateStates(out IUpdateState newDetailSettingsUpdateState, out ICollection<IViewRegionModelBoundaryUpdateState> newBoundaryUpdateStates)
        {
            IEvaluation detailSettingsEval = DetailSettingsHelper.GetEffectiveDetailSettingsEval(view);
            if (detailSettingsEval != null)
                newDetailSettingsUpdateState = detailSettingsEval.UpdateState;
            else
                newDetailSettingsUpdateState = null;

            // If there are modeled region boundaries, they can get out of sync without the view updating... so store them...
            newBoundaryUpdateStates = view.ClipBoundaryUpdateStates;
        }

        /// <summary>
        /// The Conditional attribute removes every call to this method from builds that do not
        /// define DEBUG.
        /// </summary>
        [Conditional("DEBUG")]
        private void AssertSpecificUpdateStatesUnchanged()
        {
            IUpdateState tempDetailSettingsUpdateState;
            ICollection<IViewRegionModelBoundaryUpdateState> tempBoundaryUpdateStates = view.ClipBoundaryUpdateStates;
            GetSpecificUpdateStates(out tempDetailSettingsUpdateState, out tempBoundaryUpdateStates);
        }

        /// <summary>
        /// Staleness check run at the start of most queries. It returns at once for a deleted view
        /// or an unchanged global stamp; otherwise it gathers detail, boundary, composite,
        /// broken-out and per-section stamps and, only if at least one differs from the stored
        /// value, stores them all and invalidates every clipped cache.
        /// </summary>
        private void CheckUpdate()
        {
            if (view.IsDeleted)
                return;

            // The global stamp is stored before the detailed comparison, so a second call under
            // the same stamp returns here without comparing anything else.
            ObjectId updateState = Document.UpdateStateOfAllDocuments;
            if (updateStateOfAllDocuments == updateState)
                return;
            updateStateOfAllDocuments = updateState;

            IUpdateState newDetailSettingsUpdateState;
            ICollection<IViewRegionModelBoundaryUpdateState> newBoundaryUpdateStates = view.ClipBoundaryUpdateStates;
            GetSpecificUpdateStates(out newDetailSettingsUpdateState, out newBoundaryUpdateStates);

            // Boundary stamps are compared as collections, so a region added or removed in the
            // view counts as a change even when the view stamp itself does not move.
            bool isBoundaryDifferent = !CollectionHelper.Equals(boundaryUpdateStates, newBoundaryUpdateStates);
            bool isDetailSettingsChanged = (newDetailSettingsUpdateState != detailSettingsUpdateState);
            bool compositeStateChanged = false;
            bool isBrokenOutSectionChanged = false;

            IUpdateState newCompositeSectionUpdateState = null;
            // The composite stamp is read only for composite sections; for other sections it stays
            // null.
            if (isComposite)
            {
                newCompositeSectionUpdateState = compositeXsec.UpdateState;
                compositeStateChanged = (newCompositeSectionUpdateState != lastCompositeSectionUpdateState);
            }

            IUpdateState newBrokenOutSectionUpdateState = null;
            // For a broken-out cross section the outer section's stamp is tracked; when the view
            // reports no outer section the new stamp is null, and going from a stored non-null
            // stamp to null still counts as a change.
            if (xsec is IBrokenOutCrossSection)
            {
                ICrossSection outerCrossSection;
                if (this.view.TryGetOuterSection(out outerCrossSection))
                    newBrokenOutSectionUpdateState = outerCrossSection.UpdateState;

                isBrokenOutSectionChanged = (newBrokenOutSectionUpdateState != lastBrokenOutSectionUpdateState);
            }

            ICollection<ObjectId> newRenderingUpdateStates = EmptyCollection<ObjectId>.Default;
            ICollection<IUpdateState> newSectionUpdateStates = EmptyCollection<IUpdateState>.Default;

            // Stamps are taken only from table entries that exist and are not deleted, and a
            // section stamp only when the entry has a subject, so the two lists can differ in
            // length.
            if (view.HasBrokenOutSections)
            {
                LazyList<ObjectId> newRenderings = new LazyList<ObjectId>();
                LazyList<IUpdateState> newContextRenderings = new LazyList<IUpdateState>();
                foreach (KeyValuePair<ICrossSection, IViewCrossSectionInfo> pair in this.view.CrossSectionInfoTable)
                {
                    IViewCrossSectionInfo information = pair.Value;
                    if (information != null && !information.IsDeleted)
                    {
                        newRenderings.Add(information.RenderingUpdateState);
                        ICrossSection section = information.Subject;
                        if (section != null)
                            newContextRenderings.Add(section.UpdateState);
                    }
                }
                newRenderingUpdateStates = newRenderings.List;
                newSectionUpdateStates = newContextRenderings.List;
            }

            // The leading false only lets each condition sit on its own line. Any one difference
            // invalidates everything below; when all match, the caches and flags are left as they
            // are.
            if (!(false
                || isDetailSettingsChanged 
                || isBoundaryDifferent 
                || compositeStateChanged 
                || isBrokenOutSectionChanged 
                || !CollectionHelper.Equals(newRenderingUpdateStates, sectionRenderingUpdateStates) 
                || !CollectionHelper.Equals(newSectionUpdateStates, sectionUpdateStates)))
                return;

            // All stored stamps are replaced together so the next call compares against this exact
            // state.
            sectionRenderingUpdateStates = newRenderingUpdateStates;
            sectionUpdateStates = newSectionUpdateStates;
            lastBrokenOutSectionUpdateState = newBrokenOutSectionUpdateState;
            boundaryUpdateStates = newBoundaryUpdateStates;
            detailSettingsUpdateState = newDetailSettingsUpdateState;
            lastCompositeSectionUpdateState = newCompositeSectionUpdateState;

            // Dropping the clipped curve and hatch caches makes the getters fall back to base
            // results until UpdateBoundary or a hatch update rebuilds them; isEmptyComposite and
            // the cached composite planar sections are recomputed lazily on next use.
            clippedCutResultsTrimetric = null;
            clippedCutResultsTrimetricHighlight = null;
            clippedSolidHatchLinesTrimetric = null;
            clippedSolidHatchLinesTrimetricHighlight = null;
            clippedSurfaceHatchLinesTrimetric = null;
            clippedSurfaceHatchLinesTrimetricHighlight = null;
            isEmptyComposite = null;
            cachedCompositePlanarSections = null;

            // Clearing these flags is what makes UpdateBoundary and the hatch updates recompute;
            // both return early while their flag is still true.
            trimCurvesUpToDate = false;
            hatchLinesUpToDate = false;
            if (this.renderingCache != null)
                this.renderingCache.Clear();
        }

        /// <summary>
        /// Lazy iterator pairing each cut curve with its face: the clipped cut results are used
        /// when present, otherwise the base Cuts. The cache field is read when enumeration starts,
        /// not when the method is called. Faces are null when there is no body.
        /// </summary>
        IEnumerable<KeyValuePair<INominalFace, ITrimmedCurve>> WalkTrimCurvesAndFaces()
        {
            IEvalContext context = Body == null ? null : Body.Context;

            ICollection<SelectableCutResult> temp = this.clippedCutResultsTrimetric;
            if (temp != null)
            {
                foreach (SelectableCutResult c in temp)
                {
                    INominalFace face = context == null ? null : c.GetFace(context);
                    yield return new KeyValuePair<INominalFace, ITrimmedCurve>(face, c.Geometry);
                }
            }
            else
            {
                foreach (SectionCut cut in Cuts)
                {
                    INominalFace face = context == null ? null : cut.GetFace(context);
                    yield return new KeyValuePair<INominalFace, ITrimmedCurve>(face, cut.Geometry);
                }
            }
        }
        
        /// <summary>
        /// The walked curves are in master coordinates; when TransFromMaster is not the identity
        /// each is rebuilt through it, keeping color, weight and line style. This method does not
        /// call UpdateBoundary, so it renders whatever clipped cuts are cached, or the raw cuts
        /// when none are.
        /// </summary>
        public override ICollection<RenderingCurveExplicit> GetRendering(Color color)
        {
            Matrix trans = this.TransFromMaster;

            LazyList<RenderingCurveExplicit> result = new LazyList<RenderingCurveExplicit>();
            if (trans.IsIdentity)
                result.AddRange(WalkRendering(color));
            else
            {
                foreach (RenderingCurveExplicit r in this.WalkRendering(color))
                    result.Add(new RenderingCurveExplicit(TrimmedCurve.Create(r.Curve, trans), r.Color, r.Weight, r.LineStyleId));
            }
            return result.List;
        }

        /// <summary>
        /// Composite sections build their own hatch curves: hatching is refreshed first, then each
        /// hatch curve is returned as a solid line of weight 0 in the given color. Non-composite
        /// sections use the base implementation.
        /// </summary>
        public override ICollection<RenderingCurveExplicit> GetHatchRendering(Color color)
        {
            if (!this.IsComposite)
                return base.GetHatchRendering(color);
            this.UpdateHatching();
            LazyList<RenderingCurveExplicit> lines = new LazyList<RenderingCurveExplicit>();
            foreach (ITrimmedCurve line in this.GetHatching())
                lines.Add(new RenderingCurveExplicit(line, color, 0, SystemLineStyleId.SystemSolidId));
            return lines.List;
        }

        /// <summary>
        /// Uses the view's detail settings for weights and styles; an empty section yields an empty
        /// sequence without reading the settings.
        /// </summary>
        IEnumerable<RenderingCurveExplicit> WalkRendering(Color color)
        {
            if (IsEmpty)
                return EmptyCollection<RenderingCurveExplicit>.Default;

            IDetailSettings settings = DetailSettingsHelper.GetSettings(view);
            return WalkRendering(color, settings);
        }

        /// <summary>
        /// Wraps the given settings in a drawing provider and hands it by ref to the generic
        /// walker.
        /// </summary>
        IEnumerable<RenderingCurveExplicit> WalkRendering(Color color, IDetailSettings settings)
        {
            if (IsEmpty)
                return EmptyCollection<RenderingCurveExplicit>.Default;
            DrawingRenderingCurveExplicitProvider provider = new DrawingRenderingCurveExplicitProvider(view, settings);
            return this.WalkRendering(color, ref provider);
        }

        /// <summary>
        /// The section curves with the provider's weight and style: a thread's curves go with the
        /// faces they lie on, any other body's curves all take the regular border rendering.
        /// </summary>
        IEnumerable<RenderingCurveExplicit> WalkRendering<TBodySectionRenderingCurveExplicitProvider>(Color color, ref TBodySectionRenderingCurveExplicitProvider provider)
            where TBodySectionRenderingCurveExplicitProvider : IBodySectionRenderingCurveExplicitProvider
        {
            // For a thread the faces go along with the curves; for any other body the faces found
            // by WalkTrimCurvesAndFaces are dropped by Select and only the curves are rendered.
            INominalThread nomThread = Body as INominalThread;
            if (nomThread != null)
                return provider.WalkThreadRendering(nomThread, WalkTrimCurvesAndFaces(), color);
            return provider.WalkRegularRendering(Body, WalkTrimCurvesAndFaces().Select(pair => pair.Value), color);
        }

        /// <summary>
        /// Provider built from the view alone, without an explicit detail settings object.
        /// </summary>
        protected override IBodySectionRenderingCurveExplicitProvider DefaultRenderingProvider
        {
            get { return new DrawingRenderingCurveExplicitProvider(view); }
        }

        /// <summary>
        /// UpdateBoundary runs before the emptiness check so the clipped cut cache is fresh when
        /// the curves are walked.
        /// </summary>
        public override void Draw(GraphicsScene scene, Color color)
        {
            UpdateBoundary();
            if (IsEmpty)
                return;
            DrawingRenderingCurveExplicitProvider provider = new DrawingRenderingCurveExplicitProvider(view);
            DoDraw(scene, color, ref provider);
        }

        /// <summary>
        /// The caller's provider is used unless it is a null reference; for a value-type provider
        /// the type test short-circuits the null comparison. A null provider is replaced by a
        /// drawing provider built from the view.
        /// </summary>
        public override void Draw<TBodySectionRenderingCurveExplicitProvider>(GraphicsScene scene, Color color, TBodySectionRenderingCurveExplicitProvider provider)
        {
            UpdateBoundary();
            if (IsEmpty)
                return;
            if (typeof(TBodySectionRenderingCurveExplicitProvider).IsValueType || provider != null)
                DoDraw(scene, color, ref provider);
            else
            {
                DrawingRenderingCurveExplicitProvider drawingProvider = new DrawingRenderingCurveExplicitProvider(view);
                DoDraw(scene, color, ref drawingProvider);
            }
        }

        /// <summary>
        /// Scene and provider values are read once before the loop and shared by every curve drawn.
        /// </summary>
        void DoDraw<TBodySectionRenderingCurveExplicitProvider>(GraphicsScene scene, Color color, ref TBodySectionRenderingCurveExplicitProvider provider)
            where TBodySectionRenderingCurveExplicitProvider : IBodySectionRenderingCurveExplicitProvider
        {
            bool overallUseLineWeight = scene.IsLineWeightEnabled;
            double weightScale = provider.ViewScale;
            double defaultThickWeight = provider.DefaultThickLineWeight;
            double defaultThinWeight = provider.DefaultThinLineWeight;
            Direction? masterHatchLineDirZPtr = MasterHatchLineDirZPtr;
            //If we are printing we want to use the native printer line style code for speed reasons
            ICustomLine customLine = null;
            if (scene.IsPrinting)
                customLine = scene.CustomLine;

            foreach (RenderingCurveExplicit curveRendering in this.WalkRendering(color, ref provider))
                DrawRenderingCurveExplicit(customLine, overallUseLineWeight, weightScale, defaultThickWeight, defaultThinWeight, masterHatchLineDirZPtr, curveRendering);
        }

        /// <summary>
        /// The curve's weight is divided by the view scale, e.g. 0.5 at scale 2 gives 0.25. A
        /// result that is zero within length accuracy turns line weights off for this curve even
        /// when the scene draws them; the default thin and thick weights still go to the helper.
        /// </summary>
        void DrawRenderingCurveExplicit(ICustomLine customLine, bool overallUseLineWeight, double weightScale, double defaultThickWeight, double defaultThinWeight, Direction? masterHatchLineDirZPtr, RenderingCurveExplicit curveRendering)
        {
            bool useLineWeight = overallUseLineWeight;
            double weight = curveRendering.Weight / weightScale;
            if (Accuracy.LengthIsZero(weight))
                useLineWeight = false;

            BodySectionDisplayHelper.DrawSectionCurveWithLineWeight(customLine, renderingCache, curveRendering.Curve, curveRendering.LineStyleId, useLineWeight, weight, defaultThinWeight, defaultThickWeight, curveRendering.Color, SelectionStyle.None);
        }

        /// <summary>
        /// Prefers the view weight of the default cross-hatching line weight when that weight is
        /// valid and its effective value can be resolved; otherwise it returns the settings'
        /// default thin line weight. The settings are always handed back through the out parameter.
        /// </summary>
        private double GetEffectiveLineWeight(out IDetailSettings settings)
        {
            settings = DetailSettingsHelper.GetSettings(view);
            double masterStyleDefaultWeight = settings.DefaultThinLineWeight;

            if ((LineWeight.GetDefaultLineweight(settings, UserDetailSettings.CrossHatchingType) is LineWeight lw) && lw.IsValid)
            {
                if (LineWeight.TryGetEffectiveLineWeight(settings, lw, out double viewWeight, out double? textWeight, out double screenWeight))
                    return viewWeight;
            }

            return masterStyleDefaultWeight;
        }

        /// <summary>
        /// Hatch line direction is taken from the normal of the master plane.
        /// </summary>
        protected override Direction? MasterHatchLineDirZPtr
        {
            get
            {
                return MasterPlane.DirZ;
            }
        }

        /// <summary>
        /// Passes the caller's selection style straight to the internal hatching routine.
        /// </summary>
        protected override void DrawUpdatedHatching(GraphicsScene scene, bool drawSolidHatchLines, bool drawSurfaceHatchLines, Color color, SelectionStyle style)
        {
            DrawUpdatedHatchingInternal(scene, drawSolidHatchLines, drawSurfaceHatchLines, color, style);
        }

        /// <summary>
        /// Line weight stays 0 unless the scene draws line weights and the effective weight is not
        /// zero within accuracy; the view scale is passed alongside it.
        /// </summary>
        protected override void DrawUpdatedHatchingWithNoStyle(GraphicsScene scene, bool drawSolidHatchLines, bool drawSurfaceHatchLines, Color color)
        {
            double lineWeight = 0;
            if (scene.IsLineWeightEnabled)
            {
                IDetailSettings settings;
                lineWeight = GetEffectiveLineWeight(out settings);
                if (Accuracy.LengthIsZero(lineWeight))
                    lineWeight = 0;
            }
            DrawHatchingNoStyleInternal(scene, drawSolidHatchLines, drawSurfaceHatchLines, color, scene.IsLineWeightEnabled, lineWeight, view.Scale);
        }

        /// <summary>
        /// Like the no-style path, but also passes the default thin and thick weights, which stay 1
        /// when line weights are off; hatch lines use the solid system line style.
        /// </summary>
        protected override void DrawUpdatedHatchingWithStyle(GraphicsScene scene, bool drawSolidHatchLines, bool drawSurfaceHatchLines, Color color, SelectionStyle style)
        {
            double lineWeight = 0;
            double defaultThinLineWeight = 1;
            double defaultThickLineWeight = 1;
            if (scene.IsLineWeightEnabled)
            {
                IDetailSettings settings;
                lineWeight = GetEffectiveLineWeight(out settings);
                if (Accuracy.LengthIsZero(lineWeight))
                    lineWeight = 0;

                defaultThinLineWeight = settings.DefaultThinLineWeight;
                defaultThickLineWeight = settings.DefaultThickLineWeight;
            }

            DrawUpdatedHatchingWithStyleInternal(scene, drawSolidHatchLines, drawSurfaceHatchLines, color, style, scene.IsLineWeightEnabled, lineWeight, view.Scale, defaultThinLineWeight, defaultThickLineWeight, SystemLineStyleId.SystemSolidId);
        }

        /// <summary>
        /// For a composite section with a highlight cache, returns the cached cuts whose face id
        /// matches this face; that cache holds cuts inside and outside the valid chunk range. A
        /// face with no matching cuts gets an empty list, not the base result. Without the cache,
        /// or for a non-composite section, the base lookup is used.
        /// </summary>
        protected override ICollection<ITrimmedCurve> GetSectionCutsForFace(INominalFace nomFace)
        {
            if (!this.IsComposite)
                return base.GetSectionCutsForFace(nomFace);

            ICollection<SelectableCutResult> localTemp = this.clippedCutResultsTrimetricHighlight;
            if (localTemp == null)
                return base.GetSectionCutsForFace(nomFace);

            ObjectId<INominalFaceDef> nomFaceId = new ObjectId<INominalFaceDef>(nomFace.Id);
            List<ITrimmedCurve> sectionCuts = new List<ITrimmedCurve>();
            foreach (SelectableCutResult cut in localTemp)
            {
                if (cut.FaceId == nomFaceId)
                    sectionCuts.Add(cut.Geometry);
            }
            return sectionCuts;
        }

        /// <summary>
        /// Refreshes the clipped curves first; when they exist they are presented as
        /// master-coordinate curves, otherwise the base cross section is returned.
        /// </summary>
        protected override ICollection<ITrimmedCurve> GetMasterCrossSection()
        {
            UpdateBoundary();
            ICollection<SelectableCutResult> temp = this.clippedCutResultsTrimetric;
            if (temp == null)
                return base.GetMasterCrossSection();
            return new SelectableCutResultToCurveCollection(temp);
        }

        /// <summary>
        /// Same source as GetMasterCrossSection, mapped into view coordinates; with an identity
        /// transform the master curves are returned directly instead of being rebuilt.
        /// </summary>
        public override ICollection<ITrimmedCurve> GetCrossSection()
        {
            UpdateBoundary();
            ICollection<SelectableCutResult> temp = this.clippedCutResultsTrimetric;
            if (temp == null)
                return base.GetCrossSection();
            if (this.TransFromMaster.IsIdentity)
                return GetMasterCrossSection();

            LazyList<ITrimmedCurve> result = new LazyList<ITrimmedCurve>();
            foreach (SelectableCutResult c in temp)
                result.Add(TrimmedCurve.Create(c.Geometry, this.TransFromMaster));

            return result.List;
        }

        /// <summary>
        /// Clips hatch lines to a solid. With no clip volume the input comes back as is, and null
        /// input stays null. Zero-length lines are dropped, and when a volume box is given a line
        /// whose own bounding box misses it is skipped without the solid test. A line that leaves
        /// and re-enters the solid comes back as two hatch lines, one per inside piece.
        /// </summary>
        private static ICollection<HatchLine> ClipHatchLines(ICollection<HatchLine> hatchLines, ISolidBody clipVolume, Box? volumeBox)
        {
            if (clipVolume == null)
                return hatchLines;
            if (hatchLines == null)
                return null;

            // An empty collection is returned itself, so the caller may get the same instance
            // back.
            if (hatchLines.Count < 1)
                return hatchLines;

            bool useVolumeBoxClip = volumeBox != null;

            LazyList<HatchLine> result = new LazyList<HatchLine>();
            foreach (HatchLine line in hatchLines)
            {
                if (line.Start == line.End)
                    continue;

                if (useVolumeBoxClip)
                {
                    Box c = new Box(new[] { line.Start, line.End });
                    if (Box.Intersect(volumeBox.Value, c).IsEmpty)
                        continue;
                }

                ITrimmedCurve lineCurve = new LineSegment(line.Start, line.End);
                ICollection<ITrimmedCurve> segments = clipVolume.IntersectCurve(lineCurve);
                if (segments == null)
                    continue;

                foreach (ITrimmedCurve segment in segments)
                {
                    Point3D startPoint = segment.StartPoint;
                    Point3D endPoint = segment.EndPoint;

                    if (startPoint == endPoint)
                        continue;

                    result.Add(new HatchLine(startPoint, endPoint));
                }
            }
            return result.List;
        }

        static ICollection<ITrimmedCurve> ClipTrimCurves(ICollection<ITrimmedCurve> trimCurves, ISolidBody clipVolume)
        {
            if (clipVolume == null)
                return null;
            if (trimCurves == null)
                return null;
            if (trimCurves.Count < 1)
                return trimCurves;

            LazyList<ITrimmedCurve> clippedCurves = new LazyList<ITrimmedCurve>();
            foreach (ITrimmedCurve trimCurve in trimCurves)
            {
                ICollection<ITrimmedCurve> segments = clipVolume.IntersectCurve(trimCurve);
                if (segments != null)
                    clippedCurves.AddRange(segments);
            }

            return clippedCurves.List;
        }

        /// <summary>
        /// Compute sections cuts for alignable compositeXsecs
        /// </summary>
        static bool TryComputeCompositeSectionCuts(IDrawingView view, INominalBodyMaster nomBody, ICompositeCrossSection compositeXsec, Matrix transToMaster, out ICollection<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>> trimetricCuts, out ICollection<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>> trimetricCutsOther)
        {
            // Both outputs start as empty collections so every early false return leaves them safe
            // to enumerate. On success the clipped, profile-aligned cuts of segments inside the
            // valid chunk range go mostly to trimetricCuts and the rest to trimetricCutsOther; the
            // result is true only when trimetricCuts is non-empty.
            trimetricCuts = EmptyCollection<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>.Default;
            trimetricCutsOther = EmptyCollection<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>.Default;

            if (nomBody == null || compositeXsec == null || transToMaster == null)
                return false;

            IPlane masterPlane = compositeXsec.ProfilePlane;
            if (masterPlane == null)
                return false;

            // The profile plane is brought into master coordinates; later segment planes and
            // profile curves get the same transform.
            if (!transToMaster.IsIdentity)
                masterPlane = masterPlane.CreateTransformedCopy(transToMaster);

            // The view's clipping trajectory along the profile normal fixes the extrusion length;
            // a zero-length trajectory leaves nothing to extrude.
            ITrimmedCurve trajectory = ViewRegionHelper.GetDrawingViewClippingTrajectory(masterPlane.DirZ, view);
            if (trajectory == null)
                return false;
            double extrusionLength = trajectory.Interval.Span;
            if (Accuracy.LengthIsZero(extrusionLength))
                return false;

            BoxUV[] overallSectionBoxUVs;
            CompositeSegment[] sectionSegments;
            int? overallIdx;
            ICrossSection overallCrossSection;
            // Fetches per-segment box extents and segment descriptions; overallSectionBoxUVs and
            // sectionSegments are read with the same index below.
            if (!ViewRegionHelper.GetDrawingViewOverallPerSegmentCompositeSectionClippingSheetBody(view, out overallCrossSection, out overallIdx, out overallSectionBoxUVs, out sectionSegments))
                return false;

            Matrix sectionDataAlignment;
            Pair<int, int>? validChunkRange;
            // sectionDataAlignment undoes the overall segment's alignment, and validChunkRange,
            // when present, bounds the segment indices treated as in range.
            if (!GetAlignedSectionData(compositeXsec, overallIdx, out sectionDataAlignment, out validChunkRange))
                return false;

            // Null entries are kept as placeholders so profileCurves stays index-aligned with
            // sectionSegments.
            ITrimmedCurve[] profileCurves = null;
            List<ITrimmedCurve> profileCurveCandidates = new List<ITrimmedCurve>();
            for (int i = 0; i < sectionSegments.Length; ++i)
            {
                ITrimmedCurve profileCurve = sectionSegments[i].Curve;
                if (profileCurve == null)
                {
                    profileCurveCandidates.Add(null);
                    continue;
                }

                if (!transToMaster.IsIdentity)
                    profileCurveCandidates.Add(TrimmedCurve.Create(profileCurve, transToMaster));
                else
                    profileCurveCandidates.Add(profileCurve);
            }
            profileCurves = profileCurveCandidates.ToArray();

            // One flag per segment marks the plinths for the partial-body computation.
            List<bool> plinthArms = new List<bool>();
            for (int i = 0; i < sectionSegments.Length; ++i)
                plinthArms.Add(sectionSegments[i].Type == CompositeSegmentType.Plinth);

            // TryComputePartialBody fills outExtrudedCurves with extruded curves keyed by profile
            // curve; these decide below which stretches of a non-arm segment's cuts are kept. Its
            // failure aborts the whole composite cut.
            MultiValueDictionary<ITrimmedCurve, ITrimmedCurve> outExtrudedCurves = new MultiValueDictionary<ITrimmedCurve, ITrimmedCurve>();
            if (!BodySection.TryComputePartialBody(nomBody, nomBody.Form.Body, profileCurves, plinthArms.ToArray(), extrusionLength, masterPlane, ref outExtrudedCurves))
                return false;

            // When no extruded curves were produced at all, every non-arm segment keeps all of its
            // cuts.
            bool hasExtraDefs = outExtrudedCurves.KeyCount > 0;

            trimetricCuts = new List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>();
            trimetricCutsOther = new List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>();
            for (int i = 0; i < sectionSegments.Length; ++i)
            {
                // Reference segments produce no cuts.
                if (sectionSegments[i].Type == CompositeSegmentType.Reference)
                    continue;

                ITrimmedCurve profileCurve = profileCurves[i];
                BoxUV overSectionBoxUV = overallSectionBoxUVs[i];
                IPlane segmentPlane = sectionSegments[i].Plane;
                if (segmentPlane == null || profileCurve == null)
                    continue;

                // Maps segment geometry onto the profile: the overall alignment inverse composed
                // with the segment's own alignment. In a transformed instance the matrix is
                // conjugated by transToMaster, so a point is taken out of master coordinates,
                // aligned, and put back.
                Matrix segmentToProfileTransform = sectionDataAlignment * sectionSegments[i].AlignmentTransform;
                if (!transToMaster.IsIdentity)
                {
                    segmentPlane = segmentPlane.CreateTransformedCopy(transToMaster);
                    if (!segmentToProfileTransform.IsIdentity)
                        segmentToProfileTransform = transToMaster * segmentToProfileTransform * transToMaster.Inverse;
                }

                // The clipping body limits this segment's plane to its box; it is disposed on each
                // exit from this iteration.
                ISolidBody clippedBody = BodySection.CreateSectionCutClippingBody(segmentPlane, overSectionBoxUV);
                if (clippedBody == null)
                    continue;

                // Only straight profile segments are handled; the same line later orients the
                // rectangular sheet.
                ILine lineCurve = profileCurve.GetCurve<ILine>();
                if (lineCurve == null)
                {
                    clippedBody.Dispose();
                    clippedBody = null;
                    continue;
                }

                // Planar section of the master body on this segment's plane; its cuts are then
                // limited to the segment box and aligned onto the profile.
                PlanarSection section = SectionManager.DemandPlanarSection(nomBody, segmentPlane, true);
                if (section == null)
                {
                    clippedBody.Dispose();
                    clippedBody = null;
                    continue;
                }

                // Each cut is clipped to the segment's box body and every resulting piece is moved
                // onto the profile, keeping its face id.
                List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>> correctedDefinitions = new List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>();
                foreach (SectionCut cut in section.Cuts)
                {
                    ITrimmedCurve cutCurve = cut.Geometry;
                    if (cutCurve == null)
                        continue;

                    ICollection<ITrimmedCurve> segments = clippedBody.IntersectCurve(cutCurve);
                    if (segments != null)
                    {
                        foreach (ITrimmedCurve segment in segments)
                        {
                            correctedDefinitions.Add(new KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>(TrimmedCurve.Create(segment, segmentToProfileTransform), cut.FaceId));
                        }
                    }
                }

                // A segment is in range when its index lies within the inclusive chunk range, e.g.
                // range (2, 4) accepts segments 2, 3 and 4.
                bool isInValidRange;
                if (!validChunkRange.HasValue)    //We cannot provide user a valid section (we don't have information about chunk sections), so show everything
                    isInValidRange = true;
                else
                    isInValidRange = i >= validChunkRange.Value.First && i <= validChunkRange.Value.Second;

                // Arm segments keep all their aligned cuts, sorted by chunk range.
                if (sectionSegments[i].Type == CompositeSegmentType.Arm)
                {
                    foreach (KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>> item in correctedDefinitions)
                    {
                        if(isInValidRange)
                            trimetricCuts.Add(item);
                        else
                            trimetricCutsOther.Add(item);
                    }
                    clippedBody.Dispose();
                    clippedBody = null;
                    continue;
                }
                else if (!hasExtraDefs)
                {
                    foreach (KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>> item in correctedDefinitions)
                    {
                        if(isInValidRange)
                            trimetricCuts.Add(item);
                        else
                            trimetricCutsOther.Add(item);
                    }

                    clippedBody.Dispose();
                    clippedBody = null;
                    continue;
                }

                // Other segments are trimmed against the extruded curves of their own profile
                // curve; with none, they keep all their cuts.
                ICollection<ITrimmedCurve> extraDefs = outExtrudedCurves.GetValues(profileCurve);
                if (extraDefs.Count < 1)
                {
                    foreach (KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>> item in correctedDefinitions)
                    {
                        if(isInValidRange)
                            trimetricCuts.Add(item);
                        else
                            trimetricCutsOther.Add(item);
                    }

                    clippedBody.Dispose();
                    clippedBody = null;
                    continue;
                }

                // The profile end points are projected onto the master plane and a reference line
                // is built through the start along the plane's Direction; lineIntervalFull spans
                // the extrusion length to either side of that start.
                Point3D profileStartPoint = masterPlane.ProjectPoint(profileCurve.StartPoint).Point;
                Point3D profileEndPoint = masterPlane.ProjectPoint(profileCurve.EndPoint).Point;
                ILine lineExtraDef = new Line(profileStartPoint, masterPlane.Direction);
                Interval lineIntervalFull = new Interval(-extrusionLength, extrusionLength);

                List<ITrimmedCurve> leftProfileCandidates = new List<ITrimmedCurve>();
                List<ITrimmedCurve> rightProfileCandidates = new List<ITrimmedCurve>();
                // Only straight extruded curves parallel to the plane's Direction count; each goes
                // to the side whose projected profile end point lies nearer to its origin.
                foreach (ITrimmedCurve extraDef in extraDefs)
                {
                    ILine lineExtraCurve = extraDef.GetCurve<ILine>();
                    if (lineExtraCurve == null)
                        continue;

                    if (!lineExtraCurve.Direction.IsParallelTo(masterPlane.Direction))
                        continue;

                    if (IsLeft(masterPlane, profileStartPoint, profileEndPoint, lineExtraCurve.Origin))
                        leftProfileCandidates.Add(extraDef);
                    else
                        rightProfileCandidates.Add(extraDef);
                }

                // If either side has no extruded curves, all the segment's aligned cuts are added
                // to trimetricCuts.
                if (leftProfileCandidates.Count < 1 || rightProfileCandidates.Count < 1)
                {
                    foreach (KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>> item in correctedDefinitions)
                    {
                        trimetricCuts.Add(item);
                    }

                    clippedBody.Dispose();
                    clippedBody = null;
                    continue;
                }

                // Each side's curves are projected onto the reference line as parameter intervals
                // with overlaps removed. Stretches covered by both sides are dropped; the loss set
                // is the full interval minus that common part. Example: extrusion length 10, left
                // covering -10 to 4 and right -2 to 10 gives common -2 to 4, so the loss is -10 to
                // -2 and 4 to 10.
                IParameterization parameterizationLine = Line.LineParameterization;
                List<Interval> paramIntervals = new List<Interval>();

                foreach (ITrimmedCurve c in leftProfileCandidates)
                {
                    Interval paramInterval = parameterizationLine.CreateInterval(lineExtraDef.ProjectPoint(c.StartPoint).Param, lineExtraDef.ProjectPoint(c.EndPoint).Param);
                    paramIntervals.Add(paramInterval);
                }
                IntervalSet allLeftDef = new IntervalSet(parameterizationLine, paramIntervals).RemoveOverlaps();
                paramIntervals.Clear();

                foreach (ITrimmedCurve c in rightProfileCandidates)
                {
                    Interval paramInterval = parameterizationLine.CreateInterval(lineExtraDef.ProjectPoint(c.StartPoint).Param, lineExtraDef.ProjectPoint(c.EndPoint).Param);
                    paramIntervals.Add(paramInterval);
                }
                IntervalSet allRightDef = new IntervalSet(parameterizationLine, paramIntervals).RemoveOverlaps();

                IntervalSet commonDef = allLeftDef & allRightDef;
                IntervalSet resultLoss = new IntervalSet(parameterizationLine, new Interval[] { lineIntervalFull }) - commonDef;

                List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>> extraLoss = new List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>();
                // Each non-zero, valid loss stretch becomes a rectangular sheet through its start,
                // extruded along the stretch into a clipping volume; only the parts of the aligned
                // cuts inside that volume are kept.
                foreach (Interval resInterval in resultLoss.Intervals)
                {
                    if (resInterval.IsZero)
                        continue;

                    Point3D start = lineExtraDef.Evaluate(resInterval.Low).Point;
                    Point3D end = lineExtraDef.Evaluate(resInterval.High).Point;
                    if (!LineSegment.IsValidLine(start, end))
                        continue;

                    LineSegment lineSegment = new LineSegment(start, end);
                    IPlane realPlane = null;
                    // Both modeler bodies are disposed by the using blocks, also when the
                    // iteration continues early.
                    using (ISolidBody clipEntity = CreateRectangularSheet(profileCurve, lineSegment, masterPlane, lineExtraDef, lineCurve, out realPlane))
                    {
                        if (clipEntity == null || realPlane == null)
                            continue;

                        using (ISolidBody frontalClipVolume = BodySection.CreateClippingVolume(clipEntity, lineSegment, realPlane, Matrix.Identity))
                        {
                            if (frontalClipVolume == null)
                                continue;

                            foreach (KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>> currReference in correctedDefinitions)
                            {
                                ITrimmedCurve referenceCurve = currReference.Key;
                                if (referenceCurve == null)
                                    continue;

                                ICollection<ITrimmedCurve> segments = frontalClipVolume.IntersectCurve(referenceCurve);
                                if (segments != null)
                                {
                                    foreach (ITrimmedCurve segment in segments)
                                    {
                                        extraLoss.Add(new KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>(segment, currReference.Value));
                                    }
                                }
                            }
                        }
                    }
                }

                // Only the pieces inside a loss stretch are added, all to trimetricCuts; the
                // segment's other cuts are left out.
                if (extraLoss.Count > 0)
                {
                    foreach (KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>> item in extraLoss)
                    {
                        trimetricCuts.Add(item);
                    }
                }

                clippedBody.Dispose();
                clippedBody = null;
            }

            // A composite section that yields only out-of-range cuts reports failure, and
            // UpdateBoundary then takes nothing from it.
            return trimetricCuts.Count > 0;
        }

        /// <summary>
        /// Project results onto relevant line
        /// </summary>
        private static ICollection<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>> ProjectResultsOntoLine(ICollection<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>> input, ILine line)
        {
            if (line == null || input == null || input.Count < 1)
                return input;

            Direction lineDir = line.Direction;
            Direction arbitrary = line.Direction.ArbitraryPerpendicular;
            Direction other = Direction.Cross(lineDir, arbitrary);

            List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>> results = new List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>();
            foreach (KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>> value in input)
            {
                Point3D lower;
                Point3D upper;
                bool hasLower = value.Key.TryGetExtremePoint(lineDir, arbitrary, other, out lower);
                if (!hasLower)
                    continue;

                bool hasUpper = value.Key.TryGetExtremePoint(-lineDir, -arbitrary, other, out upper);
                if (!hasUpper)
                    continue;

                Point3D startOnLine = line.ProjectPoint(lower).Point;
                Point3D endOnLine = line.ProjectPoint(upper).Point;
                if (startOnLine == endOnLine)
                    continue;

                results.Add(new KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>(new LineSegment(startOnLine, endOnLine), value.Value));
            }

            return results;
        }

        /// <summary>
        /// Create sheet modeler body
        /// </summary>
        private static ISolidBody CreateRectangularSheet(ITrimmedCurve originalCurve, ITrimmedCurve trajectory, IPlane extrusionPlane, ILine line, ILine lineCurve, out IPlane realPlane)
        {
            // realPlane is set first so every early null return leaves it null. The sheet lies in
            // a plane through the reference line's projection of the trajectory start, normal to
            // the extrusion plane; the rectangle spans twice the profile length across the profile
            // and one profile length along it, e.g. profile length 5 gives 10 by 5.
            realPlane = null;
            if (originalCurve == null || trajectory == null || extrusionPlane == null || line == null)
                return null;

            Point3D lineStart = line.Axis.ProjectPoint(trajectory.StartPoint).Point;
            realPlane = new Plane(lineStart, extrusionPlane.DirZ);

            Direction dir = Direction.Cross(lineCurve.Direction, realPlane.DirZ);
            // A profile parallel to the plane normal gives no in-plane width direction, so no
            // sheet is made.
            if (dir.IsZero)
                return null;

            ITrimmedCurve c1 = new LineSegment(lineStart + dir * originalCurve.Length, lineStart - dir * originalCurve.Length);
            ITrimmedCurve c2 = new LineSegment(lineStart + lineCurve.Direction * originalCurve.Length + dir * originalCurve.Length, lineStart + lineCurve.Direction * originalCurve.Length - dir * originalCurve.Length);
            ITrimmedCurve c3 = new LineSegment(c1.StartPoint, c2.StartPoint);
            ITrimmedCurve c4 = new LineSegment(c1.EndPoint, c2.EndPoint);

            // The sheet is created in the intermediate partition.
            using (new SetPartition(Partition.Intermediate))
            {
                return ClippingHelper.CreateTrimmedSheet(realPlane, ListHelper.Create(c1, c3, c2, c4));
            }
        }

        /// <summary>
        /// True when the projected point is strictly nearer the first origin than the second; a tie
        /// goes to the second side.
        /// </summary>
        private static bool IsLeft(IPlane extrusionPlane, Point3D leftOrigin, Point3D rightOrigin, Point3D inputPoint)
        {
            Point3D proj = extrusionPlane.ProjectPoint(inputPoint).Point;
            double vDistSmall = (leftOrigin - proj).Magnitude;
            double vDistMax = (rightOrigin - proj).Magnitude;

            return vDistSmall < vDistMax;
        }

        /// <summary>
        /// Rebuilds the clipped cut curves when CheckUpdate or the flag marks them stale. With a
        /// missing or deleted view it returns without setting the flag, so it tries again on the
        /// next call.
        /// </summary>
        private void UpdateBoundary()
        {
            CheckUpdate();

            if (this.trimCurvesUpToDate)
                return;

            if (this.view == null || this.view.IsDeleted)
                return;

            // Starting from null keeps the fallback to raw cuts when no branch below assigns the
            // caches.
            this.clippedCutResultsTrimetric = null;
            this.clippedCutResultsTrimetricHighlight = null;

            List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>> temp = new List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>();
            List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>> tempHighlight = new List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>();
            // Composite sections split cuts into in-range (temp) and out-of-range (tempHighlight);
            // other sections put every non-null cut into both lists.
            if (this.isComposite)
            {
                ICollection<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>> trimetricCuts;
                ICollection<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>> trimetricCutsOther;
                if (TryComputeCompositeSectionCuts(this.view, this.section.MasterBody, this.compositeXsec, this.TransToMaster, out trimetricCuts, out trimetricCutsOther))
                {
                    temp.AddRange(trimetricCuts);
                    tempHighlight.AddRange(trimetricCutsOther);
                }
            }
            else
            {
                foreach (SectionCut c in Cuts)
                {
                    ITrimmedCurve geometry = c.Geometry;
                    if (geometry == null)
                        continue;
                    KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>> def = new KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>(geometry, c.FaceId);
                    temp.Add(def);
                    tempHighlight.Add(def);
                }
            }

            bool clipVolumeIsEmpty;
            // The copy of the view's clipping volume is disposed when the block ends. An empty
            // volume sets both caches to empty collections, which hides every cut.
            using (ISolidBody volumeBody = ViewRegionHelper.CopyDrawingViewClippingVolume(this.view, this.TransToMaster, out clipVolumeIsEmpty))
            {
                if (clipVolumeIsEmpty)
                {
                    this.clippedCutResultsTrimetric = EmptyCollection<SelectableCutResult>.Default;
                    this.clippedCutResultsTrimetricHighlight = EmptyCollection<SelectableCutResult>.Default;
                }
                else if (volumeBody != null)
                {
                    // With a volume, the main cache gets the clipped pieces of temp; the same list
                    // then keeps growing with the clipped pieces of tempHighlight, so the
                    // highlight cache holds the pieces of both lists.
                    List<SelectableCutResult> selectable = new List<SelectableCutResult>();

                    foreach (KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>> pair in temp)
                    {
                        ITrimmedCurve cut = pair.Key;
                        if (cut != null)
                        {
                            ICollection<ITrimmedCurve> trims = volumeBody.IntersectCurve(cut);
                            if (trims != null)
                            {
                                foreach (ITrimmedCurve trim in trims)
                                    selectable.Add(new SelectableCutResult(trim, pair.Value));
                            }
                        }
                    }
                    this.clippedCutResultsTrimetric = new List<SelectableCutResult>(selectable);
                    foreach (KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>> pair in tempHighlight)
                    {
                        ITrimmedCurve cut = pair.Key;
                        if (cut != null)
                        {
                            ICollection<ITrimmedCurve> trims = volumeBody.IntersectCurve(cut);
                            if (trims != null)
                            {
                                foreach (ITrimmedCurve trim in trims)
                                    selectable.Add(new SelectableCutResult(trim, pair.Value));
                            }
                        }
                    }
                    this.clippedCutResultsTrimetricHighlight = new List<SelectableCutResult>(selectable);
                }
                else
                {
                    // Without a volume, composite cuts are taken unclipped; a non-composite
                    // section leaves both caches null, so readers fall back to the base cuts.
                    if (this.isComposite)
                    {
                        List<SelectableCutResult> selectable = new List<SelectableCutResult>();
                        foreach (KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>> pair in temp)
                        {
                            selectable.Add(new SelectableCutResult(pair.Key, pair.Value));
                        }

                        this.clippedCutResultsTrimetric = new List<SelectableCutResult>(selectable);

                        // do the decals (broken out section)
                        foreach (KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>> pair in tempHighlight)
                        {
                            selectable.Add(new SelectableCutResult(pair.Key, pair.Value));
                        }

                        this.clippedCutResultsTrimetricHighlight = new List<SelectableCutResult>(selectable);
                    }
                }
            }

             // If both full volume clip and broken out volume clip exist, ensure that they are both used
             IList<ISolidBody> brokenOutClipVolumes;
             // Broken-out volumes are applied only when the view volume was not empty; the same
             // variable then receives the full-clip flag, which empties both caches.
             if (!clipVolumeIsEmpty && this.TryGetBrokenOutSectionClippingBodies(out brokenOutClipVolumes, out clipVolumeIsEmpty))
             {
                 if (clipVolumeIsEmpty)
                 {
                     this.clippedCutResultsTrimetric = EmptyCollection<SelectableCutResult>.Default;
                     this.clippedCutResultsTrimetricHighlight = EmptyCollection<SelectableCutResult>.Default;
                 }
                 else
                 {
                     ICollection<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>> curves = new List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>();
                     ICollection<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>> curvesHighlight = new List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>();

                     // Starts from the view-clipped caches when they exist, otherwise from the
                     // unclipped lists.
                     if (this.clippedCutResultsTrimetric != null)
                     {
                         foreach (SelectableCutResult result in this.clippedCutResultsTrimetric)
                             curves.Add(new KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>(result.Geometry, result.FaceId));
                     }
                     else
                     {
                         foreach (KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>> result in temp)
                             curves.Add(result);
                     }

                     if (this.clippedCutResultsTrimetricHighlight != null)
                     {
                         foreach (SelectableCutResult result in this.clippedCutResultsTrimetricHighlight)
                             curvesHighlight.Add(new KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>(result.Geometry, result.FaceId));
                     }
                     else
                     {
                         foreach (KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>> result in tempHighlight)
                             curvesHighlight.Add(result);
                     }

                     // Each volume clips the output of the previous one, so the result is the part
                     // inside all of them; each volume is disposed after its pass.
                     foreach (ISolidBody brokenOutClipVolume in brokenOutClipVolumes)
                     {
                         // trimmedCurves is reset before the highlight pass, so curvesHighlight
                         // receives only its own clipped curves for this body.
                         List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>> trimmedCurves = new List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>();
                         foreach (KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>> pair in curves)
                         {
                             ITrimmedCurve cut = pair.Key;
                             if (cut != null)
                             {
                                 ICollection<ITrimmedCurve> trims = brokenOutClipVolume.IntersectCurve(cut);
                                 if (trims != null)
                                 {
                                     foreach (ITrimmedCurve trim in trims)
                                         trimmedCurves.Add(new KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>(trim, pair.Value));
                                 }
                             }
                         }
                         curves = new List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>(trimmedCurves);
                         trimmedCurves = new List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>();

                         foreach (KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>> pair in curvesHighlight)
                         {
                             ITrimmedCurve cut = pair.Key;
                             if (cut != null)
                             {
                                 ICollection<ITrimmedCurve> trims = brokenOutClipVolume.IntersectCurve(cut);
                                 if (trims != null)
                                 {
                                     foreach (ITrimmedCurve trim in trims)
                                         trimmedCurves.Add(new KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>(trim, pair.Value));
                                 }
                             }
                         }
                         curvesHighlight = new List<KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>>>(trimmedCurves);

                         brokenOutClipVolume.Dispose();
                     }

                     // The final lists replace both caches as new SelectableCutResult objects.
                     List<SelectableCutResult> selectable = new List<SelectableCutResult>();
                     List<SelectableCutResult> selectableHighlight = new List<SelectableCutResult>();

                     foreach (KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>> result in curves)
                         selectable.Add(new SelectableCutResult(result.Key, result.Value));

                     foreach (KeyValuePair<ITrimmedCurve, ObjectId<INominalFaceDef>> result in curvesHighlight)
                         selectableHighlight.Add(new SelectableCutResult(result.Key, result.Value));

                     this.clippedCutResultsTrimetric = selectable;
                     this.clippedCutResultsTrimetricHighlight = selectableHighlight;
                 }
             }

             // Set even when no volume applied, so the raw-cut fallback stays until CheckUpdate
             // sees a change.
             this.trimCurvesUpToDate = true;
        }

        /// <summary>
        /// Raised by a CrossHatching when its lines are calculated. Only hatches held in
        /// compositeHatching count. The cosmetics are recorded at most once per write request,
        /// because the flag is cleared after recording; a zero spacing or an unset exclude flag
        /// records nothing.
        /// </summary>
        void hatching_HatchingCalculated(object sender, EventArgs e)
        {
            CrossHatching hatchHandler = sender as CrossHatching;
            bool isCompositeSectionHatch = false;
            if (this.compositeHatching != null && hatchHandler != null)
            {
                foreach (CrossHatching currHatch in this.compositeHatching)
                {
                    if (hatchHandler == currHatch)
                    {
                        isCompositeSectionHatch = true;
                        break;
                    }
                }
            }

            if (hatchHandler == null || isCompositeSectionHatch == false)
                return;

            if (this.GenerateHatchCosmetics_shouldWrite && hatchHandler != null && this.HatchSettings != null && hatchHandler.Spacing != 0 && this.GenerateHatchCosmetics_exclude != null)
            {
                this.HatchSettings.RecordHatchCosmeticsUsed(Body, section.SectionPlane, this.GenerateHatchCosmetics_exclude.Value, hatchHandler.IgnoreSolidHatchLines, hatchHandler.Angle, hatchHandler.Spacing, hatchHandler.Phase);
                GenerateHatchCosmetics_shouldWrite = false;
            }
        }

        /// <summary>
        /// Gives the inverse of the overall segment's combined alignment transform, or identity
        /// when there is no index or no entry for it, and the chunk range for that index (0 when
        /// none), ordered so First is not above Second, e.g. (5, 2) becomes (2, 5). It returns
        /// false only for a null cross section, or a null alignment dictionary when an index is
        /// given.
        /// </summary>
        static bool GetAlignedSectionData(ICompositeCrossSection compositeXsec, int? sectionIndex, out Matrix chunkTransform, out Pair<int, int>? range)
        {
            chunkTransform = Matrix.Identity;
            range = null;

            if (compositeXsec == null)
                return false;

            Pair<int, int> validRange;
            if (sectionIndex.HasValue)
            {
                IDictionary<int, Matrix> alignTransforms = compositeXsec.CombinedAlignmentTransforms;
                if (alignTransforms == null)
                    return false;

                Matrix chunkMatrix;
                if (alignTransforms.TryGetValue(sectionIndex.Value, out chunkMatrix))
                    chunkTransform = chunkMatrix.Inverse;
            }

            if (compositeXsec.SectionChunksDictionary.TryGetValue(sectionIndex ?? 0, out validRange))
                range = new Pair<int, int>(Math.Min(validRange.First, validRange.Second), Math.Max(validRange.First, validRange.Second));

            return true;
        }

        /// <summary>
        /// Composite counterpart of UpdateHatching; it returns true only after rebuilding the
        /// clipped hatch caches. One CrossHatching is made per usable segment, each started where
        /// the previous segment's hatch line crosses its plane and with its phase taken from the
        /// previous calculated angle, so the hatching of neighbouring segments lines up.
        /// </summary>
        private bool UpdateCompositeHatching()
        {
            CheckUpdate();

            // An empty section with no existing hatching has nothing to update.
            if (this.IsEmpty && this.compositeHatching == null)
                return false;

            double angle;
            double spacing;
            double phase;
            bool ignoreSurfaces;
            bool ignoreLooseOrientedEdges;
            bool shouldWrite;
            bool useTargetAngle;
            // The cosmetic values are stored before the result is checked, so the event handler
            // sees the latest values even when no cosmetics apply.
            bool hasHatchCosmetics = this.HatchSettings.GenerateHatchCosmetics(this.Body, section.SectionPlane, out ignoreLooseOrientedEdges, out ignoreSurfaces, out angle, out spacing, out phase, out shouldWrite, out useTargetAngle);
            GenerateHatchCosmetics_shouldWrite = shouldWrite;
            GenerateHatchCosmetics_exclude = ignoreLooseOrientedEdges;
            if (!hasHatchCosmetics)
            {
                this.hatchLinesUpToDate = true;
                return false;
            }

            BoxUV[] overallSectionBoxUVs;
            CompositeSegment[] sectionSegments;
            int? overallIdx;
            ICrossSection overallCrossSection;
            bool hasHatchingData = ViewRegionHelper.GetDrawingViewOverallPerSegmentCompositeSectionClippingSheetBody(this.view, out overallCrossSection, out overallIdx, out overallSectionBoxUVs, out sectionSegments);
            // Existing hatching is updated in place first; it is rebuilt only when the flag was
            // already false or the hatch angles changed.
            if (this.compositeHatching != null)
            {
                bool hatchAnglesChanged = false;
                if (hasHatchingData)
                    hatchAnglesChanged = this.TryUpdateExistingCompositeHatching(ignoreSurfaces, angle, spacing, phase, sectionSegments);

                this.hatchLinesUpToDate = this.hatchLinesUpToDate && !hatchAnglesChanged;
                if (this.hatchLinesUpToDate)
                    return false;
            }
            else
            {
                // With no existing hatching a rebuild is forced.
                this.hatchLinesUpToDate = false;
            }

            // The caches are dropped before the segment data check, so a failed lookup leaves them
            // null with the flag false, and the getters fall back to base lines until a later call
            // succeeds.
            this.clippedSolidHatchLinesTrimetricHighlight = null;
            this.clippedSurfaceHatchLinesTrimetricHighlight = null;
            this.clippedSolidHatchLinesTrimetric = null;
            this.clippedSurfaceHatchLinesTrimetric = null;

            if (!hasHatchingData)
                return false;

            Matrix overSectionTransform;
            Pair<int, int>? validChunkRange;
            if (!GetAlignedSectionData(this.compositeXsec, overallIdx, out overSectionTransform, out validChunkRange))
                return false;

            // The list is reused and filled afresh, one entry per segment that gets a
            // CrossHatching.
            if (this.compositeHatching == null)
                this.compositeHatching = new List<CrossHatching>();
            else
                this.compositeHatching.Clear();

            List<HatchLine> clippedSolidHatchLinesTrimetric = new List<HatchLine>();
            List<HatchLine> clippedSolidHatchLinesTrimetricHighlight = new List<HatchLine>();
            List<HatchLine> clippedSurfaceHatchLinesTrimetric = new List<HatchLine>();
            List<HatchLine> clippedSurfaceHatchLinesTrimetricHighlight = new List<HatchLine>();

            // State chained between segments: the last calculated angle, the base line origin and
            // the last hatch line.
            double? prevAngle = null;
            Point3D? previousBaseLineOrigin = null;
            ILine previousLine = null;
            Matrix toMaster = this.TransToMaster;
            for (int i = 0; i < sectionSegments.Length; ++i)
            {
                if (sectionSegments[i].Type == CompositeSegmentType.Reference)
                    continue;

                BoxUV overSectionBoxUV = overallSectionBoxUVs[i];
                IPlane segmentPlane = sectionSegments[i].Plane;

                if (segmentPlane == null)
                    continue;

                // Same alignment mapping as in TryComputeCompositeSectionCuts, conjugated by the
                // master transform when the instance is transformed.
                Matrix segmentToProfileTransform = overSectionTransform * sectionSegments[i].AlignmentTransform;
                if (!toMaster.IsIdentity)
                {
                    segmentPlane = segmentPlane.CreateTransformedCopy(toMaster);
                    if (!segmentToProfileTransform.IsIdentity)
                        segmentToProfileTransform = toMaster * segmentToProfileTransform * toMaster.Inverse;
                }

                Box clipBox;
                Matrix clipXformLocal;
                // Segments without a valid oriented clip box are skipped before any hatching is
                // created.
                if (!BodySection.TryCreateOrientedBox(segmentPlane, overSectionBoxUV, out clipBox, out clipXformLocal))
                    continue;

                PlanarSection section = SectionManager.DemandPlanarSection(this.section.MasterBody, segmentPlane, true);
                if (section == null)
                    continue;

                // The first usable segment seeds the base line origin from its section plane
                // origin.
                if (previousBaseLineOrigin == null)
                    previousBaseLineOrigin = section.SectionPlane.Origin;

                CrossHatching cross = new CrossHatching(section, Section.CrossHatchingType.Any, this.TessellationQuality, ignoreSurfaces, spacing);
                // Each hatch reports back through hatching_HatchingCalculated, which is where the
                // used cosmetics get recorded.
                cross.HatchingCalculated += this.hatching_HatchingCalculated;
                cross.Angle = angle;
                // Once a segment has produced an angle, the phase is that angle minus the
                // configured phase, e.g. 0.8 and 0.2 give 0.6; before that it is the configured
                // phase.
                cross.Phase = prevAngle != null ? prevAngle.Value - phase : phase;
                cross.IgnoreSolidHatchLines = ignoreSurfaces;
                // Algorithm version, spacing limits and scale come from the hatch settings, so
                // every segment hatches with the same parameters.
                cross.HatchAlgorithmVersion = this.HatchSettings.DefaultHatchAlgorithmVersion;
                cross.MinimumHatchSpacing = this.HatchSettings.MinimumHatchSpacing(this.Body);
                cross.MaximumHatchSpacing = this.HatchSettings.MaximumHatchSpacing(this.Body);
                cross.Scale = this.HatchSettings.Scale;
                this.compositeHatching.Add(cross);

                double actualCalculatedAngle;
                Direction actualTrimmedCurveDirection;
                // The first segment projects the seed origin onto its plane; later ones start
                // where the previous hatch line crosses this plane, taking the first intersection
                // point and falling back to projection when there is none.
                if (previousLine == null)
                {
                    previousBaseLineOrigin = section.SectionPlane.ProjectPoint(previousBaseLineOrigin.Value).Point;
                }
                else
                {
                    ICollection<ISurfaceCurveIntPoint> intPoints = section.SectionPlane.IntersectLineOrCircle(previousLine);
                    if (intPoints != null && intPoints.Count > 0)
                    {
                        ISurfaceCurveIntPoint[] intPointsArr = intPoints.ToArray();
                        ISurfaceCurveIntPoint intPoint = intPointsArr[0];
                        previousBaseLineOrigin = intPoint.First.Point;
                    }
                    else
                        previousBaseLineOrigin = section.SectionPlane.ProjectPoint(previousBaseLineOrigin.Value).Point;
                }

                // The target angle is used only when surfaces are ignored. On failure or a zero
                // direction the angle is not chained, but a plinth still passes on a line along
                // its plane's X direction, and another segment passes on the calculated direction
                // when that is non-zero.
                if (!cross.CalculateHatchLines(previousBaseLineOrigin.Value, true, useTargetAngle & ignoreSurfaces, out actualCalculatedAngle, out actualTrimmedCurveDirection) || actualTrimmedCurveDirection.IsZero)
                {
                    if (sectionSegments[i].Type == CompositeSegmentType.Plinth)
                        previousLine = new Line(previousBaseLineOrigin.Value, segmentPlane.DirX);
                    else if (!actualTrimmedCurveDirection.IsZero)
                        previousLine = new Line(previousBaseLineOrigin.Value, actualTrimmedCurveDirection);
                }
                else
                {
                    prevAngle = actualCalculatedAngle;
                    // Plinths pass on their X direction and contribute no hatch lines.
                    previousLine = new Line(previousBaseLineOrigin.Value, sectionSegments[i].Type == CompositeSegmentType.Plinth ? segmentPlane.DirX : actualTrimmedCurveDirection);

                    if (sectionSegments[i].Type != CompositeSegmentType.Plinth && !cross.IsEmpty)
                    {
                        bool isHighlight;
                        if (validChunkRange == null)
                            isHighlight = true;
                        else
                            isHighlight = i >= validChunkRange.Value.First && i <= validChunkRange.Value.Second;

                        // Lines are clipped to the segment's oriented box, moved onto the profile
                        // by the segment transform and sorted by chunk range.
                        foreach (HatchLine hatch in BodySection.ClipHatchLinesByOrientedBox(cross.SolidHatchLines, clipBox, clipXformLocal))
                        {
                            HatchLine correctedHatch = new HatchLine(segmentToProfileTransform * hatch.Start, segmentToProfileTransform * hatch.End);
                            if (isHighlight)
                                clippedSolidHatchLinesTrimetricHighlight.Add(correctedHatch);
                            else
                                clippedSolidHatchLinesTrimetric.Add(correctedHatch);
                        }

                        foreach (HatchLine hatch in BodySection.ClipHatchLinesByOrientedBox(cross.SurfaceHatchLines, clipBox, clipXformLocal))
                        {
                            HatchLine correctedHatch = new HatchLine(segmentToProfileTransform * hatch.Start, segmentToProfileTransform * hatch.End);
                            if (isHighlight)
                                clippedSurfaceHatchLinesTrimetric.Add(correctedHatch);
                            else
                                clippedSurfaceHatchLinesTrimetricHighlight.Add(correctedHatch);
                        }
                    }
                }
            }

            Box clipBoundingBox;
            bool clipVolumeIsEmpty;
            // The copy of the view clipping volume is disposed when the block ends; an empty
            // volume hides all composite hatching.
            using (ISolidBody volumeBody = ViewRegionHelper.CopyDrawingViewClippingVolume(this.view, this.TransToMaster, out clipBoundingBox, out clipVolumeIsEmpty))
            {
                if (clipVolumeIsEmpty)
                {
                    this.clippedSolidHatchLinesTrimetric = EmptyCollection<HatchLine>.Default;
                    this.clippedSurfaceHatchLinesTrimetric = EmptyCollection<HatchLine>.Default;
                    this.clippedSurfaceHatchLinesTrimetricHighlight = EmptyCollection<HatchLine>.Default;
                    this.clippedSolidHatchLinesTrimetricHighlight = EmptyCollection<HatchLine>.Default;
                }
                else if (volumeBody != null)
                {
                    // The box used for the quick reject is inflated by the length accuracy plus 1%
                    // of its diameter, e.g. a diameter of 200 adds 2 plus the accuracy.
                    if (!clipBoundingBox.IsEmpty)
                        clipBoundingBox.Inflate(Accuracy.LengthAccuracy + 0.01 * clipBoundingBox.Diameter);

                    this.clippedSolidHatchLinesTrimetric = ClipHatchLines(clippedSolidHatchLinesTrimetricHighlight, volumeBody, clipBoundingBox);
                    this.clippedSurfaceHatchLinesTrimetric = ClipHatchLines(clippedSurfaceHatchLinesTrimetric, volumeBody, clipBoundingBox);
                    this.clippedSolidHatchLinesTrimetricHighlight = ClipHatchLines(clippedSolidHatchLinesTrimetric, volumeBody, clipBoundingBox);
                    this.clippedSurfaceHatchLinesTrimetricHighlight = ClipHatchLines(clippedSurfaceHatchLinesTrimetricHighlight, volumeBody, clipBoundingBox);
                }
                else
                {
                    // Without a volume the collected lists are used as they are.
                    this.clippedSolidHatchLinesTrimetric = clippedSolidHatchLinesTrimetricHighlight;
                    this.clippedSurfaceHatchLinesTrimetric = clippedSurfaceHatchLinesTrimetric;
                    this.clippedSurfaceHatchLinesTrimetricHighlight = clippedSurfaceHatchLinesTrimetricHighlight;
                    this.clippedSolidHatchLinesTrimetricHighlight = clippedSolidHatchLinesTrimetric;
                }
            }

            // If both full volume clip and broken out volume clip exist, ensure that they are both used
            IList<ISolidBody> brokenOutClipVolumes;
            // Broken-out volumes then clip each list in turn, each volume disposed after its pass;
            // a full clip empties all four.
            if (!clipVolumeIsEmpty && this.TryGetBrokenOutSectionClippingBodies(out brokenOutClipVolumes, out clipVolumeIsEmpty))
            {
                if (clipVolumeIsEmpty)
                {
                    this.clippedSolidHatchLinesTrimetric = EmptyCollection<HatchLine>.Default;
                    this.clippedSurfaceHatchLinesTrimetric = EmptyCollection<HatchLine>.Default;
                    this.clippedSurfaceHatchLinesTrimetricHighlight = EmptyCollection<HatchLine>.Default;
                    this.clippedSolidHatchLinesTrimetricHighlight = EmptyCollection<HatchLine>.Default;
                }
                else
                {
                    ICollection<HatchLine> hatchsSolid = new List<HatchLine>(this.clippedSolidHatchLinesTrimetric);
                    ICollection<HatchLine> hatchsSurface = new List<HatchLine>(this.clippedSurfaceHatchLinesTrimetric);
                    ICollection<HatchLine> hatchsHighlightSurface = new List<HatchLine>(this.clippedSurfaceHatchLinesTrimetricHighlight);
                    ICollection<HatchLine> hatchsHighlightSolid = new List<HatchLine>(this.clippedSolidHatchLinesTrimetricHighlight);

                    foreach (ISolidBody brokenOutClipVolume in brokenOutClipVolumes)
                    {
                        hatchsSolid = ClipHatchLines(hatchsSolid, brokenOutClipVolume, null);
                        hatchsSurface = ClipHatchLines(hatchsSurface, brokenOutClipVolume, null);
                        hatchsHighlightSurface = ClipHatchLines(hatchsHighlightSurface, brokenOutClipVolume, null);
                        hatchsHighlightSolid = ClipHatchLines(hatchsHighlightSolid, brokenOutClipVolume, null);
                        brokenOutClipVolume.Dispose();
                    }

                    this.clippedSolidHatchLinesTrimetric = hatchsSolid;
                    this.clippedSurfaceHatchLinesTrimetric = hatchsSurface;
                    this.clippedSurfaceHatchLinesTrimetricHighlight = hatchsHighlightSurface;
                    this.clippedSolidHatchLinesTrimetricHighlight = hatchsHighlightSolid;
                }
            }

            // The non-highlight lines are appended to the highlight lists, or replace a highlight
            // list that is empty, so highlight drawing covers every segment.
            if (this.clippedSolidHatchLinesTrimetric.Count > 0)
            {
                if (this.clippedSolidHatchLinesTrimetricHighlight.Count > 0)
                    CollectionHelper.AddRange(this.clippedSolidHatchLinesTrimetricHighlight, this.clippedSolidHatchLinesTrimetric);
                else
                    this.clippedSolidHatchLinesTrimetricHighlight = this.clippedSolidHatchLinesTrimetric;
            }

            if (this.clippedSurfaceHatchLinesTrimetric.Count > 0)
            {
                if (this.clippedSurfaceHatchLinesTrimetricHighlight.Count > 0)
                    CollectionHelper.AddRange(this.clippedSurfaceHatchLinesTrimetricHighlight, this.clippedSurfaceHatchLinesTrimetric);
                else
                    this.clippedSurfaceHatchLinesTrimetricHighlight = this.clippedSurfaceHatchLinesTrimetric;
            }
            // Marked up to date only after every cache is assigned; the early false returns above
            // leave the flag false.
            this.hatchLinesUpToDate = true;

            return true;
        }

        /// <summary>
        /// Both alpha overrides return 255, the largest byte value.
        /// </summary>
        public override int SurfaceHatchLinesAlpha
        {
            get { return byte.MaxValue; }
        }

        public override int SolidHatchLinesAlpha
        {
            get { return byte.MaxValue; }
        }

        /// <summary>
        /// Hit-tests a cursor ray against the section's hatched area. The ray is taken into master
        /// coordinates; a hit is reported when a solid hatch line of the relevant planar section
        /// contains the ray's point on the plane, and hitPoint comes back in view coordinates.
        /// </summary>
        public override bool TrySelectEntireIntersection(ICursorRay modelRay, out Point3D hitPoint)
        {
            hitPoint = Point3D.Origin;
            Point3D hitPointInSection;

            Matrix toModel = this.TransToMaster;
            Matrix toSection = this.TransFromMaster;
            ICursorRay modelRayInSectionCoords = modelRay.CreateTransformedCopy(toModel);

            if (!this.isComposite)
            {
                // Non-composite: the ray must meet the section plane inside the master bounding
                // box; a ray that does not meet the plane falls through to failure.
                if (this.section.SectionPlane.TryGetPointInPlane(modelRayInSectionCoords.Ray, out hitPointInSection))
                {
                    Box bounding = this.GetMasterBoundingBox(Matrix.Identity);
                    if (bounding.IsEmpty || !bounding.Contains(hitPointInSection))
                        return TryGetHelper.Failed(out hitPoint);
                    return IsSelectHatching(this.TessellationQuality, toSection, this.section, hitPointInSection, out hitPoint);
                }
            }
            else
            {
                // Composite: the per-segment data and alignment must be available, and only arm
                // segments in the valid chunk range take part.
                this.CheckUpdate();

                BoxUV[] overallSectionBoxUVs;
                CompositeSegment[] sectionSegments;
                int? overallIdx;
                ICrossSection overallCrossSection;
                Matrix sectionDataAlignment;
                Pair<int, int>? validChunkRange;
                if (ViewRegionHelper.GetDrawingViewOverallPerSegmentCompositeSectionClippingSheetBody(this.view, out overallCrossSection, out overallIdx, out overallSectionBoxUVs, out sectionSegments) && GetAlignedSectionData(compositeXsec, overallIdx, out sectionDataAlignment, out validChunkRange))
                {
                    IList<IPlane> segmentPlanes = new List<IPlane>();
                    foreach (CompositeSegment cs in sectionSegments)
                        segmentPlanes.Add(cs.Plane);

                    // Planes of arms in range are moved into master coordinates; other entries
                    // keep their original planes, which the later loops skip.
                    for (int i = 0; i < overallSectionBoxUVs.Length; ++i)
                    {
                        if (sectionSegments[i].Type == CompositeSegmentType.Arm)
                        {
                            if (validChunkRange == null || validChunkRange != null && i >= validChunkRange.Value.First && i <= validChunkRange.Value.Second)   //we cannot provide user a valid section (we don't have information about chunk sections), so show everything
                            {
                                IPlane segmentPlane = segmentPlanes[i];
                                if (segmentPlane != null && !toModel.IsIdentity)
                                    segmentPlanes[i] = segmentPlane.CreateTransformedCopy(toModel);
                            }
                        }
                    }

                    // The cached planar sections are reused only if their count matches and each
                    // used arm's freshly demanded section still matches the cached section's
                    // plane; any mismatch or null entry discards the whole cache.
                    if (this.cachedCompositePlanarSections != null)
                    {
                        if (overallSectionBoxUVs.Length != this.cachedCompositePlanarSections.Count)
                            this.cachedCompositePlanarSections = null;
                        else
                        {
                            for (int i = 0; i < overallSectionBoxUVs.Length; ++i)
                            {
                                if (sectionSegments[i].Type == CompositeSegmentType.Arm)
                                {
                                    if (validChunkRange == null || validChunkRange != null && i >= validChunkRange.Value.First && i <= validChunkRange.Value.Second)   //we cannot provide user a valid section (we don't have information about chunk sections), so show everything
                                    {
                                        IPlane segmentPlane = segmentPlanes[i];
                                        if (segmentPlane != null)
                                        {
                                            PlanarSection originalSection = this.cachedCompositePlanarSections[i];
                                            if (originalSection == null)
                                            {
                                                this.cachedCompositePlanarSections = null;
                                                break;
                                            }

                                            PlanarSection demandPlanarSection = SectionManager.DemandPlanarSection(section.MasterBody, segmentPlane, true);
                                            if (demandPlanarSection == null)
                                            {
                                                this.cachedCompositePlanarSections = null;
                                                break;
                                            }
                                            if (!demandPlanarSection.Matches(section.MasterBody, originalSection.SectionPlane, true))
                                            {
                                                this.cachedCompositePlanarSections = null;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Rebuilds the cache with one entry per segment, null for non-arms,
                    // out-of-range segments and missing planes, so indexes match the segment
                    // array.
                    if (this.cachedCompositePlanarSections == null)
                    {
                        this.cachedCompositePlanarSections = new List<PlanarSection>();
                        for (int i = 0; i < overallSectionBoxUVs.Length; ++i)
                        {
                            if (sectionSegments[i].Type != CompositeSegmentType.Arm)
                            {
                                this.cachedCompositePlanarSections.Add(null);
                                continue;
                            }

                            if (validChunkRange != null && (i < validChunkRange.Value.First || i > validChunkRange.Value.Second))   // we cannot provide user a valid section (we don't have information about chunk sections), so show everything
                            {
                                this.cachedCompositePlanarSections.Add(null);
                                continue;
                            }

                            IPlane segmentPlane = segmentPlanes[i];
                            if (segmentPlane == null)
                            {
                                this.cachedCompositePlanarSections.Add(null);
                                continue;
                            }

                            PlanarSection demandPlanarSection = SectionManager.DemandPlanarSection(section.MasterBody, segmentPlane, true);
                            this.cachedCompositePlanarSections.Add(demandPlanarSection);
                        }
                    }

                    // For each usable arm with a non-empty box, the ray's point on the plane must
                    // fall inside the box in plane parameters before the hatch test; the first arm
                    // that hits wins.
                    if (this.cachedCompositePlanarSections != null && this.cachedCompositePlanarSections.Count == overallSectionBoxUVs.Length)
                    {
                        for (int i = 0; i < overallSectionBoxUVs.Length; ++i)
                        {
                            BoxUV segmentBoxUV = overallSectionBoxUVs[i];
                            if (segmentBoxUV.IsEmpty || sectionSegments[i].Type != CompositeSegmentType.Arm)
                                continue;
                            if (validChunkRange != null && (i < validChunkRange.Value.First || i > validChunkRange.Value.Second))   //we cannot provide user a valid section (we don't have information about chunk sections), so show everything
                                continue;

                            IPlane segmentPlane = segmentPlanes[i];
                            if (segmentPlane != null && segmentPlane.TryGetPointInPlane(modelRayInSectionCoords.Ray, out hitPointInSection))
                            {
                                ParamUV segmentPointInSegmentBoxUVSpace = segmentPlane.ProjectPoint(hitPointInSection).Param;
                                if (segmentBoxUV.Contains(segmentPointInSegmentBoxUVSpace))
                                {
                                    PlanarSection section = this.cachedCompositePlanarSections[i];
                                    if (section != null && !section.IsEmpty)
                                    {
                                        if (IsSelectHatching(this.TessellationQuality, toSection, section, hitPointInSection, out hitPoint))
                                            return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return TryGetHelper.Failed(out hitPoint);
        }

        /// <summary>
        /// Hatches the section once at the angle AngleHelper gives for the hit point, with phase 0
        /// and the largest spacing, and reports a hit when a solid hatch line contains the point,
        /// which is then mapped through transFromMaster. When no angle is found it returns false.
        /// </summary>
        private static bool IsSelectHatching(int tesselationQuality, Matrix transFromMaster, PlanarSection inputSection, Point3D masterHitPoint, out Point3D hitPoint)
        {
            hitPoint = Point3D.Origin;
            if (inputSection == null)
                return false;

            double angle = 0;
            if (AngleHelper.GetAngle(inputSection.SectionPlane, masterHitPoint, out angle))
            {
                CrossHatching cross = new CrossHatching(inputSection, Section.CrossHatchingType.Any, tesselationQuality, false, double.MaxValue);
                cross.Phase = 0;
                cross.Angle = angle;
                cross.CalculateHatchLines();
                if (cross.SolidHatchLines.Count > 0)
                {
                    foreach (HatchLine line in cross.SolidHatchLines)
                    {
                        if (line.ContainsPoint(masterHitPoint))
                        {
                            hitPoint = transFromMaster * masterHitPoint;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Composite sections go to UpdateCompositeHatching. Otherwise the base hatching is
        /// updated, and when lines exist and are stale they are clipped by the view volume and then
        /// the broken-out volumes into the clipped caches; it returns true after a rebuild and
        /// passes on the base result when there is no hatching.
        /// </summary>
        protected override bool UpdateHatching()
        {
            if (this.IsComposite)
                return this.UpdateCompositeHatching();

            this.CheckUpdate();

            bool anglesChanged = base.UpdateHatching();
            bool hatchingMade = this.Hatching != null;
            if (!hatchingMade)    //there are no solid or surface hatch lines...moving on
            {
                this.clippedSolidHatchLinesTrimetricHighlight = null;
                this.clippedSolidHatchLinesTrimetricHighlight = null;
                this.clippedSolidHatchLinesTrimetric = null;
                this.clippedSurfaceHatchLinesTrimetric = null;
                this.hatchLinesUpToDate = true;
                return anglesChanged;
            }
            // An angle change from the base update forces a rebuild even when nothing else
            // changed.
            this.hatchLinesUpToDate = this.hatchLinesUpToDate && !anglesChanged;
            if (this.hatchLinesUpToDate)
                return false;

            this.clippedSolidHatchLinesTrimetricHighlight = null;
            this.clippedSurfaceHatchLinesTrimetricHighlight = null;
            this.clippedSolidHatchLinesTrimetric = null;
            this.clippedSurfaceHatchLinesTrimetric = null;
            // The flag is set before clipping, so the work below runs once per invalidation.
            this.hatchLinesUpToDate = true;

            Box clipBoundingBox;
            bool clipVolumeIsEmpty;
            using (ISolidBody volumeBody = ViewRegionHelper.CopyDrawingViewClippingVolume(this.view, this.TransToMaster, out clipBoundingBox, out clipVolumeIsEmpty))
            {
                // An empty view volume hides all hatching; without a volume the caches stay null,
                // so the getters use the base lines.
                if (clipVolumeIsEmpty)
                {
                    this.clippedSolidHatchLinesTrimetric = EmptyCollection<HatchLine>.Default;
                    this.clippedSurfaceHatchLinesTrimetric = EmptyCollection<HatchLine>.Default;
                }
                else if (volumeBody != null)
                {
                    if (!clipBoundingBox.IsEmpty)
                        clipBoundingBox.Inflate(Accuracy.LengthAccuracy + 0.01 * clipBoundingBox.Diameter);

                    this.clippedSolidHatchLinesTrimetric = ClipHatchLines(this.Hatching.SolidHatchLines, volumeBody, clipBoundingBox);
                    this.clippedSurfaceHatchLinesTrimetric = ClipHatchLines(this.Hatching.SurfaceHatchLines, volumeBody, clipBoundingBox);
                }
            }

            // If both full volume clip and broken out volume clip exist, ensure that they are both used
            IList<ISolidBody> brokenOutClipVolumes;
            // Broken-out clipping starts from the view-clipped lines when present, otherwise from
            // the base lines; each volume clips the previous result and is then disposed.
            if (!clipVolumeIsEmpty && this.TryGetBrokenOutSectionClippingBodies(out brokenOutClipVolumes, out clipVolumeIsEmpty))
            {
                if (clipVolumeIsEmpty)
                {
                    this.clippedSolidHatchLinesTrimetric = EmptyCollection<HatchLine>.Default;
                    this.clippedSurfaceHatchLinesTrimetric = EmptyCollection<HatchLine>.Default;
                }
                else
                {
                    ICollection<HatchLine> solidLines = new List<HatchLine>();
                    if (this.clippedSolidHatchLinesTrimetric != null)
                    {
                        foreach (HatchLine hatch in this.clippedSolidHatchLinesTrimetric)
                            solidLines.Add(hatch);
                    }
                    else
                    {
                        foreach (HatchLine hatch in this.Hatching.SolidHatchLines)
                            solidLines.Add(hatch);
                    }

                    ICollection<HatchLine> surfaceLines = new List<HatchLine>();
                    if (this.clippedSurfaceHatchLinesTrimetric != null)
                    {
                        foreach (HatchLine hatch in this.clippedSurfaceHatchLinesTrimetric)
                            surfaceLines.Add(hatch);
                    }
                    else
                    {
                        foreach (HatchLine hatch in this.Hatching.SurfaceHatchLines)
                            surfaceLines.Add(hatch);
                    }
                    foreach (ISolidBody brokenOutClipvolume in brokenOutClipVolumes)
                    {
                        solidLines = ClipHatchLines(solidLines, brokenOutClipvolume, null);
                        surfaceLines = ClipHatchLines(surfaceLines, brokenOutClipvolume, null);
                        brokenOutClipvolume.Dispose();
                    }

                    this.clippedSolidHatchLinesTrimetric = solidLines;
                    this.clippedSurfaceHatchLinesTrimetric = surfaceLines;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds a clip solid around a box: a sheet through the box centre, normal to the section
        /// direction and sized to the box's projection, extruded along a line reaching the box
        /// diameter to each side of the centre. It returns null for an empty box, a zero direction,
        /// a failed sheet or a deleted extrusion.
        /// </summary>
        static ISolidBody CreateViewSectionClipBody(Direction sectionDirZ, Box box)
        {
            if (box.IsEmpty || sectionDirZ.IsZero)
                return null;

            IPlane plane = new Plane(box.Center, sectionDirZ);

            IModel modeler = DefaultModeler.Modeler.CreateModel();
            // The temporary sheet wrapper is disposed when the block ends; only the extruded body
            // goes back to the caller.
            using (ModelerEvents.TemporaryBodyWrapper sheetWrapper = new ModelerEvents.TemporaryBodyWrapper(modeler.CreateSheet(plane, BoxUV.GetExtentFromBoundingBoxProjectedOntoAPlane(box, plane, 0))))
            {
                ISolidBody sheetBody = sheetWrapper.Body;
                if (sheetBody == null)
                    return null;

                double l = box.Diameter;
                ITrimmedCurve line = new LineSegment(plane.Origin - l * plane.DirZ, plane.Origin + l * plane.DirZ);
                ISolidBody clippingBody = modeler.ExtrudeSketch(new List<ITrimmedCurve> { line }, sheetBody, null, true, 1e-08, true, null);

                if (clippingBody == null || clippingBody.IsDeleted)
                    return null;

                return clippingBody;
            }
        }

        /// <summary>
        /// Collects the broken-out clip volumes for this body, which the caller disposes, and sets
        /// fullClip when the body is clipped away entirely. It returns false when the view has no
        /// broken-out sections, no outer region, or an outer section without an outward plane.
        /// </summary>
        bool TryGetBrokenOutSectionClippingBodies(out IList<ISolidBody> brokenOutClipVolumes, out bool fullClip)
        {
            brokenOutClipVolumes = EmptyList<ISolidBody>.Default;
            fullClip = false;

            if (!this.view.HasBrokenOutSections)
                return false;

            IViewRegion outerModelBoundary;
            if (!this.view.TryGetOuterRegion(out outerModelBoundary))
                return false;

            bool subjectIsOuterSection = false;
            ICrossSection outerSection = null;
            IViewCrossSectionInfo outerSectionInformation;
            bool hasOuter = this.view.TryGetOuterViewCrossSectionInfo(out outerSectionInformation);
            IPlane outwardPlane = null;
            if (hasOuter)
            {
                outerSection = outerSectionInformation.Subject;
                subjectIsOuterSection = outerSection == this.xsec;
                if (!outerSectionInformation.TryGetOutwardSectionPlane(out outwardPlane))
                    return false;
            }

            // When this body's own section is the outer one, a single volume is built: a clip
            // solid around the view's unclipped bounding box, moved into master coordinates, from
            // which each broken-out clip volume is cut away.
            if (subjectIsOuterSection)
            {
                IEnumerable<BrokenOutClippingInfo> possibleClips = null;
                if (ViewRegionHelper.GetDrawingViewBrokenOutClippingSheetBodies(this.view, outerModelBoundary, out possibleClips))
                {
                    ISolidBody inwardClipVolume = null;
                    using (new SetPartition(Partition.Intermediate))
                    {
                        inwardClipVolume = CreateViewSectionClipBody(outwardPlane.DirZ, this.view.GetUnclippedBoundingBox(this.view.TransformToModel));
                    }

                    if (inwardClipVolume != null)
                    {
                        using (new SetPartition(Partition.Intermediate))
                        {
                            inwardClipVolume.Transform(this.TransToMaster);
                        }

                        foreach (BrokenOutClippingInfo info in possibleClips)
                        {
                            ICrossSectionInfo crossInfo = info.CrossSectionInfo;
                            if (crossInfo == null)
                                continue;

                            IViewCrossSectionInfo viewCrossInfo = this.view.GetViewCrossSectionInfo(crossInfo);
                            if (viewCrossInfo == null)
                                continue;

                            // Broken-out sections that exclude this body do not cut the volume.
                            if (viewCrossInfo.ExcludeBodyFromSectioning(this.Body))
                                continue;

                            // Cutting stops once the volume is deleted or empty.
                            if (inwardClipVolume.IsDeleted)
                                break;
                            if (inwardClipVolume.IsEmpty)
                                break;

                            using (new SetPartition(Partition.Intermediate))
                            {
                                using (ISolidBody clippedBody = BodySection.CreateClippingVolume(info.SheetBody, info.Trajectory, info.Plane, this.TransToMaster))
                                {
                                    if (clippedBody == null)
                                        continue;

                                    BooleanOperation finalOperation = BooleanOperation.Cut;
                                    BooleanOptions options = PlanarSection.GetSectionBooleanOptions(inwardClipVolume, true, BooleanOperation.Cut);
                                    options.AllowDisjoint = NominalBody.GetAllowDisjoint(finalOperation);
                                    options.AllowNonManifold = false;

                                    //Cut away existing volume (want intersection of big box with the view bounding volume and the new section view)
                                   inwardClipVolume.Boolean(clippedBody, finalOperation, options, null, null);
                                }
                            }
                        }

                        // A volume cut away completely is disposed and reported as no clipping.
                        if (inwardClipVolume.IsDeleted || inwardClipVolume.IsEmpty)
                        {
                            inwardClipVolume.Dispose();
                            return false;
                        }

                        brokenOutClipVolumes = new List<ISolidBody>(new ISolidBody[] { inwardClipVolume });
                        return true;
                    }
                }

                return false;
            }
            else
            {
                // For any other section: this body's broken-out volume first, then, unless the
                // outer section excludes the body, a volume for the outer section, composite or
                // planar.
                brokenOutClipVolumes = new List<ISolidBody>();

                ISolidBody clippedBody = ViewRegionHelper.CopyDrawingViewBrokenOutClippingVolume(this.Body, this.view, outerModelBoundary, this.xsec, this.TransToMaster, out fullClip);
                // A full clip of this body's broken-out volume returns at once, with fullClip set
                // and no volumes.
                if (fullClip)
                    return true;
                if (clippedBody != null)
                    brokenOutClipVolumes.Add(clippedBody);

                if (outerSection != null)
                {
                    if (outerSectionInformation.ExcludeBodyFromSectioning(this.Body))
                        return true;

                    if (outerSection is ICompositeCrossSection)
                    {
                        ISolidBody outerVolumeBody;
                        ISolidBody outerChunkBody;
                        IPlane overallPlane;
                        if (ViewRegionHelper.GetDrawingViewOverallCompositeSectionClippingBody(view, out outerVolumeBody, out outerChunkBody, out overallPlane, out fullClip) && !fullClip)
                        {
                            ITrimmedCurve trajectory = ViewRegionHelper.GetDrawingViewClippingTrajectory(overallPlane.DirZ, view);
                            if (trajectory != null)
                            {
                                ISolidBody clipBody = BodySection.CreateClippingVolume(outerVolumeBody, trajectory, overallPlane, this.TransToMaster);
                                if (clipBody != null)
                                    brokenOutClipVolumes.Add(clipBody);
                            }
                        }
                    }
                    else if (outerSection is IPlanarCrossSection)
                    {
                        using (new SetPartition(Partition.Intermediate))
                        {
                            ISolidBody clipBody = PlanarSection.CreateSectionClipBody(outwardPlane, this.view.GetUnclippedBoundingBox(this.view.TransformToModel));
                            if (clipBody != null)
                            {
                                clipBody.Transform(this.TransToMaster);
                                brokenOutClipVolumes.Add(clipBody);
                            }
                        }
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Composite sections pick the cache matching the highlight flag; non-composite sections
        /// use the clipped cache for both cases. A null cache falls back to the base lines.
        /// </summary>
        protected override ICollection<HatchLine> GetSolidHatchLines(bool isHighlight)
        {
            if (this.isComposite)
            {
                if (clippedSolidHatchLinesTrimetric != null && !isHighlight)
                    return clippedSolidHatchLinesTrimetric;
                if (clippedSolidHatchLinesTrimetricHighlight != null & isHighlight)
                    return clippedSolidHatchLinesTrimetricHighlight;
            }
            else
            {
                if (clippedSolidHatchLinesTrimetric != null)
                    return clippedSolidHatchLinesTrimetric;
            }
            return base.GetSolidHatchLines(isHighlight);
        }

        protected override ICollection<HatchLine> GetSurfaceHatchLines(bool isHighlight)
        {
            if (this.isComposite)
            {
                if (clippedSurfaceHatchLinesTrimetric != null && !isHighlight)
                    return clippedSurfaceHatchLinesTrimetric;
                if (clippedSurfaceHatchLinesTrimetricHighlight != null & isHighlight)
                    return clippedSurfaceHatchLinesTrimetricHighlight;
            }
            else
            {
                if( clippedSurfaceHatchLinesTrimetric!=null)
                    return clippedSurfaceHatchLinesTrimetric;
            }
            return base.GetSurfaceHatchLines(false);
        }

        /// <summary>
        /// For composite sections the answer is cached in isEmptyComposite until CheckUpdate clears
        /// it: the section is non-empty as soon as any non-reference segment plane, in master
        /// coordinates, gives a non-empty planar section of the master body. When segment data is
        /// unavailable it answers true without caching, so it asks again next time.
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                if (this.IsComposite)
                {
                    this.CheckUpdate();
                    if (this.isEmptyComposite == null)
                    {
                        BoxUV[] overallSectionBoxUVs;
                        CompositeSegment[] sectionSegments;
                        int? overallIdx;
                        ICrossSection overallCrossSection;
                        if (ViewRegionHelper.GetDrawingViewOverallPerSegmentCompositeSectionClippingSheetBody(this.view, out overallCrossSection, out overallIdx, out overallSectionBoxUVs, out sectionSegments))
                        {
                            Matrix toMaster = this.TransToMaster;
                            for (int i = 0; i < sectionSegments.Length; ++i)
                            {
                                if (sectionSegments[i].Type == CompositeSegmentType.Reference)
                                    continue;

                                IPlane segmentPlane = sectionSegments[i].Plane;
                                if (segmentPlane == null)
                                    continue;

                                if (!toMaster.IsIdentity)
                                    segmentPlane = segmentPlane.CreateTransformedCopy(toMaster);

                                PlanarSection partialMasterSection = SectionManager.DemandPlanarSection(this.section.MasterBody, segmentPlane, true);
                                if (partialMasterSection != null && !partialMasterSection.IsEmpty)
                                {
                                    this.isEmptyComposite = false;
                                    return false;
                                }
                            }
                            this.isEmptyComposite = true;
                            return true;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    return (bool)this.isEmptyComposite;
                }

                return base.IsEmpty;
            }
        }

        /// <summary>
        /// A deleted view always reports the section as not up to date; otherwise the base status
        /// applies.
        /// </summary>
        public override BodySectionStatus GetStatus(IPlane newSectionPlane)
        {
            if (this.view.IsDeleted)
                return BodySectionStatus.NotUpToDate;
            return base.GetStatus(newSectionPlane);
        }

        /// <summary>
        /// Selection uses the clipped cut results when cached, otherwise the base results; this
        /// method does not refresh the cache itself.
        /// </summary>
        protected override IEnumerable<SelectableCutResult> WalkSelectableCutResults(IGraphics renderer)
        {
            ICollection<SelectableCutResult> temp = this.clippedCutResultsTrimetric;
            if (temp == null)
                return base.WalkSelectableCutResults(renderer);
            return temp;
        }
    }
}
