/*
 * Draws a drawing sheet and the model views placed on it, and answers picking, zoom, grid and
 * visual-override queries for that sheet on top of the shared graphics scene. Nothing can be drawn
 * or picked until Complete supplies the sheet: IsComplete stays false, Render draws nothing and
 * picking returns an empty list. Render walks the sheet pass by pass: the background and format
 * overlay, reference images, then for each view its bodies, sections, sketches and datums placed
 * through the view's TransformToSheet, then annotations and hints.
 * GetGlobalVariableCrossDrawingViewSectionState decides once per view whether and how that view is
 * sectioned and clipped, and the rendering, cross-cut and clipping helpers all read that decision.
 * Picking follows the same per-view walk: the cursor ray is carried into each view's model space,
 * picked there, and the hits are turned back into sheet hits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    /// <summary>
    /// The IHasVisualOverride members at the end of the class forward every call to the sheet, so
    /// visibility and attribute overrides set through the scene are stored on the sheet and need
    /// Complete to have run first.
    /// </summary>
    public class DrawingScene : OblaLio.UserInterface.GraphicsScene, IHasVisualOverride, OblaLio.UserInterface.IDrawingScene
    {
        /// <summary>
        /// Fill colour of the sheet area, used by the Sheet pass through FillFormatBackground; it
        /// is not changed anywhere in this class.
        /// </summary>
        private Color sheetColor = Color.White;
        /// <summary>
        /// Raw screen background; read through BackgroundColor, which hides it while printing, and
        /// written either through the BackgroundColor setter (with fallback) or through
        /// SetBackgroundColorInternal (without).
        /// </summary>
        private Color backgroundColor;
        /// <summary>
        /// The four grid and ruler colours are static, so a change through the Default... setters
        /// reaches every DrawingScene at once, because the instance overrides further down read
        /// these same fields.
        /// </summary>
        private static Color gridLineColor = Color.Navy;
        private static Color gridXLineColor = Color.Red;
        private static Color gridYLineColor = Color.Green;
        private static Color rulerDimensionColor = Color.Black;
        /// <summary>
        /// SelectAnnotation hands out this same list object on every call, so annotation picking
        /// through the base path always contributes nothing here; sheet annotations are picked
        /// elsewhere.
        /// </summary>
        private SelectionHitList emptyHitList = new SelectionHitList();
        private IDrawingSheet sheet;
        /// <summary>
        /// The interaction window seen as a DrawingWindow. The constructor dereferences it straight
        /// away, so the window passed in must really be a DrawingWindow or construction fails with
        /// a null reference.
        /// </summary>
        internal readonly DrawingWindow drawingWindow;
        /// <summary>
        /// Multiplies the zoom-extents scale when a margin is asked for: a fit scale of 0.004
        /// becomes 0.00396, leaving the scene one percent smaller than the screen.
        /// </summary>
        private readonly double autoScaleMargin = 0.99;
        /// <summary>
        /// Shared record passed to ExecuteOnMainThreadIfNotPending, so every document-completed
        /// event for this scene goes through the same pending-state object.
        /// </summary>
        private InvokeHelper.PendingState documentCompletedPendingState = new InvokeHelper.PendingState();

        /// <summary>
        /// Runs once, before the type is first used, so the extra draw methods are registered with
        /// the manager before any scene can render.
        /// </summary>
        static DrawingScene()
        {
            // Registers the expander-handle draw methods with the shared DrawMethods manager, the
            // same manager RenderAnnotations and SelectSheetRefImages look extensions up in.
            DrawMethods.Manager.AddExtension(new DrawingViewExpanderHandleDrawMethods());
        }

        /// <summary>
        /// Sets the scene's display defaults and subscribes to session and document events; the
        /// sheet is not known yet, so both handlers check IsComplete before doing any work.
        /// </summary>
        public DrawingScene(IInteractionWindow interactionWindow, IGraphicsSceneHost host, int sceneIndex)
            : base(host, sceneIndex, (IHostWindow)interactionWindow)
        {
            datumInflation = 16d;
            drawingWindow = interactionWindow as DrawingWindow;
            // Turns the window's section display off when a scene is created, so sketch section
            // planes stay null until something turns it back on.
            drawingWindow.ShowSection = false;
            DimView = false;
            // Goes through the property setter, so an empty user setting falls back to the same
            // value and SetAxesColor runs once at construction.
            BackgroundColor = UserSettings.Default.DrawingBackGroundColor;
            // Session updates are routed to DrawingScene_SessionUpdated, which refreshes the
            // format-sheet sketch display only after Complete.
            Session.Current.HandleUpdated(this, new OblaLio.SessionCore.UpdatedEventHandler(DrawingScene_SessionUpdated));
            // Document-completed events reach the same refresh, but through
            // HandleDocumentCompleted, which moves the work onto the main thread.
            OblaLio.Document.HandleDocumentCompleted(this, new EventHandler<SubjectEventArgs<IDocument>>(HandleDocumentCompleted));
        }

        /// <summary>
        /// The hidden-line plane is always the plane through the scene centre spanned by the world
        /// X and Y directions, whatever view is passed in.
        /// </summary>
        public override IPlane GetHiddenLinePlane(IAbstractView view)
        {
            return new Plane(SceneCenter, Direction.DirX, Direction.DirY);
        }

        /// <summary>
        /// Snap graphics are owned by the drawing window; the scene only asks its snap manager to
        /// draw into this scene.
        /// </summary>
        public override void DrawSnapManager()
        {
            drawingWindow.SnapManager.Render(this);
        }

        /// <summary>
        /// Changing a default here changes the grid colour of every drawing scene, because
        /// GridLineColor returns the same static field.
        /// </summary>
        public static Color DefaultGridLineColor
        {
            get { return gridLineColor; }
            set { gridLineColor = value; }
        }

        public static Color DefaultGridXLineColor
        {
            get { return gridXLineColor; }
            set { gridXLineColor = value; }
        }

        public static Color DefaultGridYLineColor
        {
            get { return gridYLineColor; }
            set { gridYLineColor = value; }
        }

        public static Color DefaultRulerDimensionColor
        {
            get { return rulerDimensionColor; }
            set { rulerDimensionColor = value; }
        }

        /// <summary>
        /// While printing the getter returns fully transparent white (alpha 0), so the page gets no
        /// screen background; otherwise it returns the stored colour.
        /// </summary>
        public override Color BackgroundColor
        {
            get
            {
                if (!IsPrinting)
                    return backgroundColor;
                return Color.FromArgb(0, 255, 255, 255);
            }
            // An empty colour is replaced by the user's drawing background setting, so the stored
            // value is never Color.Empty after this setter; the axes are then recoloured to match.
            set
            {
                backgroundColor = value;
                if (backgroundColor.IsEmpty)
                    backgroundColor = UserSettings.Default.DrawingBackGroundColor;
                SetAxesColor();
            }
        }

        /// <summary>
        /// Swaps the raw field without the empty-colour fallback and without recolouring the axes,
        /// returning the old value so a caller can put it back: with Gray stored, passing White
        /// returns Gray and leaves White stored.
        /// </summary>
        public override Color SetBackgroundColorInternal(Color color)
        {
            Color previous = backgroundColor;
            backgroundColor = color;
            return previous;
        }

        public override bool AdjustSketchColor
        {
            get { return false; }
        }

        public override Color GridLineColor
        {
            get { return gridLineColor; }
        }

        public override Color GridXLineColor
        {
            get { return gridXLineColor; }
        }

        public override Color GridYLineColor
        {
            get { return gridYLineColor; }
        }

        public override Color RulerDimensionColor
        {
            get { return rulerDimensionColor; }
        }

        /// <summary>
        /// Fills the sheet rectangle in the given colour, except while printing, where nothing is
        /// filled so the paper stays blank under the drawing.
        /// </summary>
        protected override void FillFormatBackground(Color color, bool enableAlpha, bool enableZBuffer)
        {
            if (IsPrinting)
                return;

            // The scene box in sheet coordinates; its four XY corners, listed low-low, high-low,
            // high-high, low-high, go round the rectangle in order so FillRectangle gets a closed
            // outline.
            Box box = GetSceneBox(Matrix.Identity);
            Point3D[] corners = new Point3D[]
            {
                box.GetCorner2D(BoxSide.Low, BoxSide.Low),
                box.GetCorner2D(BoxSide.High, BoxSide.Low),
                box.GetCorner2D(BoxSide.High, BoxSide.High),
                box.GetCorner2D(BoxSide.Low, BoxSide.High)
            };
            FillRectangle(corners, color, enableAlpha, enableZBuffer);
        }

        /// <summary>
        /// Passes used to draw a format overlay sheet. The Sheet flag is not among them, so drawing
        /// a format sheet never fills its background, draws its views or follows its own format
        /// overlay.
        /// </summary>
        private static RenderPasses FormatRenderPasses
        {
            get { return RenderPasses.SheetImages | RenderPasses.Sketches | RenderPasses.Annotations; }
        }

        /// <summary>
        /// The extra grid is shown only when the base flag is set and the user is not sketching on
        /// a part.
        /// </summary>
        protected override bool IsShowExtraGrid
        {
            get { return showExtraGrid && !drawingWindow.SketchingOnPart; }
        }

        /// <summary>
        /// Gives the alpha for dark, light and very light grid lines from three inputs: sketching
        /// on a part, DimView, and line versus other grid styles. Sketching on a part uses stronger
        /// values than the plain sheet and DimView raises them further. For example, on the plain
        /// sheet, not dimmed, a non-line style gets 20, 0 and 0, so only the dark lines show. Every
        /// branch returns true.
        /// </summary>
        protected override bool GetGridLineAlpha(GridStyle gridStyle, out int darkAlpha, out int lightAlpha, out int veryLightAlpha)
        {
            if (drawingWindow.SketchingOnPart)
            {
                if (DimView)
                {
                    if (gridStyle == GridStyle.Lines)
                    {
                        darkAlpha = 64;
                        lightAlpha = 32;
                        veryLightAlpha = 12;
                    }
                    else
                    {
                        darkAlpha = 128;
                        lightAlpha = 64;
                        veryLightAlpha = 24;
                    }
                }
                else if (gridStyle == GridStyle.Lines)
                {
                    darkAlpha = 32;
                    lightAlpha = 16;
                    veryLightAlpha = 8;
                }
                else
                {
                    darkAlpha = 30;
                    lightAlpha = 10;
                    veryLightAlpha = 5;
                }
                return true;
            }

            // Plain-sheet values: much fainter than while sketching on a part, since the grid then
            // sits behind the sheet content.
            if (DimView)
            {
                if (gridStyle == GridStyle.Lines)
                {
                    darkAlpha = 25;
                    lightAlpha = 5;
                    veryLightAlpha = 5;
                }
                else
                {
                    darkAlpha = 50;
                    lightAlpha = 10;
                    veryLightAlpha = 5;
                }
            }
            else if (gridStyle == GridStyle.Lines)
            {
                darkAlpha = 10;
                lightAlpha = 5;
                veryLightAlpha = 5;
            }
            else
            {
                darkAlpha = 20;
                lightAlpha = 0;
                veryLightAlpha = 0;
            }
            return true;
        }

        public override bool UseAlphaForHiddenLine
        {
            get { return false; }
        }

        public override bool UseLineWeightForWire
        {
            get { return IsLineWeightEnabled; }
        }

        public override bool UseLineCapsForWire
        {
            get { return true; }
        }

        /// <summary>
        /// Converts the detail settings' paper line weights into view units by dividing by the view
        /// scale, so lines keep their printed thickness however the view is scaled: a thin weight
        /// of 0.35 in a view at scale 2 becomes 0.175. The context's view must be an IDrawingView
        /// with a view scale and its detail settings must be IUserDetailSettings, since the casts
        /// are not checked.
        /// </summary>
        public override bool GetLineWeightInfo(IRenderingContext context, out LineWeightInfo lineWeightInfo)
        {
            IDrawingView drawingView = context.View as IDrawingView;
            IUserDetailSettings settings = (IUserDetailSettings)context.DetailSettings;
            double scale = ((IHasViewScale)drawingView).Scale;

            lineWeightInfo = LineWeightInfo.Default;
            lineWeightInfo.ThinLineWeight = settings.DefaultThinLineWeight / scale;
            lineWeightInfo.MediumLineWeight = settings.DefaultMediumLineWeight / scale;
            lineWeightInfo.ThickLineWeight = settings.DefaultThickLineWeight / scale;
            lineWeightInfo.UseLineWeight = UseLineWeightForWire;
            // Line caps are used only when line weights are, so a caps request without weights is
            // turned off.
            lineWeightInfo.UseLineCaps = UseLineWeightForWire && UseLineCapsForWire;
            lineWeightInfo.Scale = scale;
            return true;
        }

        /// <summary>
        /// Decides for one view how it is sectioned, which plane clips it, whether a cross cut is
        /// drawn and which inward plane is used. Cases are tried in order: no view or a composite
        /// cross-section view gives unsectioned, then the view's own area section, then its own
        /// total section, then the window's section, and finally unsectioned. Rendering, cross-cut
        /// drawing and reference-image drawing all read this one answer.
        /// </summary>
        private void GetGlobalVariableCrossDrawingViewSectionState(IDrawingView view, out SectionOption sectionState, out ClipSetupOptions clipOption, out bool drawCrossCut, out IPlane inwardSectionPlaneInModelSpace)
        {
            // && binds tighter than ||, so this reads as a null view, or a composite cross-section
            // view while clipped-body displays are not suspended.
            if (view == null || view.IsCompositeCrossSectionView && !GraphicsSceneContext.SuspendClippedBodyDisplays)
            {
                sectionState = SectionOption.Unsectioned;
                clipOption = ClipSetupOptions.None;
                drawCrossCut = false;
                inwardSectionPlaneInModelSpace = null;
                return;
            }

            IPlane sectionPlane;
            // When the view has no outer inward plane, the plane stays null and both the area and
            // total flags below come out false, so the view falls through to the window case.
            if (!view.TryGetOuterInwardSectionPlane(out sectionPlane))
                sectionPlane = null;

            bool areaSectioned = view.HasAreaSections && sectionPlane != null;
            bool totalSectioned = view.HasTotalSections && sectionPlane != null;

            // Area sections are drawn without clipping and without a hardware cross cut; only the
            // plane is passed on.
            if (areaSectioned)
            {
                sectionState = SectionOption.SelfAreaSectioned;
                clipOption = ClipSetupOptions.None;
                drawCrossCut = false;
                inwardSectionPlaneInModelSpace = sectionPlane;
                return;
            }

            bool has3DRotation;
            // A view's own total section is cut by its section plane, but how depends on the
            // device and mode: no cut-plane clipping gives no clip and no cut; hardware hidden
            // line clips and cuts; other hidden modes neither clip nor cut; wireframe clips
            // without a cut; any other mode, such as shaded, clips and cuts.
            if (totalSectioned)
            {
                inwardSectionPlaneInModelSpace = sectionPlane;
                sectionState = SectionOption.SelfTotalSectioned;
                if (!CutPlaneClippingAvailable)
                {
                    clipOption = ClipSetupOptions.None;
                    drawCrossCut = false;
                    return;
                }
                if (UseHardwareHiddenLineForView(view, out has3DRotation))
                {
                    clipOption = ClipSetupOptions.ViewSectionPlane;
                    drawCrossCut = true;
                    return;
                }
                RenderingMode mode = EffectiveViewRenderingMode(view);
                if (OblaLio.Modeler.RenderingModeHelper.IsHiddenMode(mode))
                {
                    clipOption = ClipSetupOptions.None;
                    drawCrossCut = false;
                    return;
                }
                if (OblaLio.Modeler.RenderingModeHelper.IsWireframeRenderingMode(mode))
                {
                    clipOption = ClipSetupOptions.ViewSectionPlane;
                    drawCrossCut = false;
                    return;
                }
                clipOption = ClipSetupOptions.ViewSectionPlane;
                drawCrossCut = true;
                return;
            }

            // The window's section applies to views without a section of their own. The inward
            // plane comes from the window, and the cross cut follows the session's face setting,
            // except that software hidden and wireframe modes also need the window's DeferSection.
            if (HostWindow.ShowCrossSections)
            {
                sectionState = SectionOption.WindowSectioned;
                inwardSectionPlaneInModelSpace = ((IHasSectionSiteReadOnly)HostWindow).SectionPlaneInSectionSpace;
                if (UseHardwareHiddenLineForView(view, out has3DRotation))
                {
                    drawCrossCut = Session.ShowCrossSectionsFaces;
                }
                else
                {
                    RenderingMode mode = EffectiveViewRenderingMode(view);
                    if (OblaLio.Modeler.RenderingModeHelper.IsHiddenMode(mode) || OblaLio.Modeler.RenderingModeHelper.IsWireframeRenderingMode(mode))
                        drawCrossCut = Session.ShowCrossSectionsFaces && HostWindow.DeferSection;
                    else
                        drawCrossCut = Session.ShowCrossSectionsFaces;
                }

                // With ShowFullBody the body is not clipped at all, even though it is still
                // reported as window-sectioned.
                clipOption = ShowFullBody ? ClipSetupOptions.None : ClipSetupOptions.WindowPlane;

                // On an unrotated sheet, if the window plane's normal, carried onto the sheet,
                // lies in the sheet plane (perpendicular to Z), clipping is dropped; with 3D
                // rotation or a plane facing the viewer the window clip stays.
                if (clipOption != ClipSetupOptions.None && !DrawingSceneHas3DRotation &&
                    (view.TransformToSheet * ((IHasFrame)inwardSectionPlaneInModelSpace).DirZ).IsPerpendicularTo(Direction.DirZ))
                    clipOption = ClipSetupOptions.None;
                return;
            }

            sectionState = SectionOption.Unsectioned;
            clipOption = ClipSetupOptions.None;
            drawCrossCut = false;
            inwardSectionPlaneInModelSpace = null;
        }

        /// <summary>
        /// Shortcut that only wants to know whether a cross cut is drawn and discards the clip
        /// option and plane.
        /// </summary>
        private bool DoHardwareCrossCut(IDrawingView view)
        {
            ClipSetupOptions clipOption;
            IPlane inwardSectionPlane;
            return DoHardwareCrossCut(view, out clipOption, out inwardSectionPlane);
        }

        private bool DoHardwareCrossCut(IDrawingView view, out ClipSetupOptions clipOption, out IPlane inwardSectionPlaneInModelSpace)
        {
            SectionOption sectionState;
            bool drawCrossCut;
            GetGlobalVariableCrossDrawingViewSectionState(view, out sectionState, out clipOption, out drawCrossCut, out inwardSectionPlaneInModelSpace);
            return drawCrossCut;
        }

        /// <summary>
        /// True when the base scene needs a cross-cut pass or when any visible view needs a
        /// hardware cross cut; before Complete there are no views, so only the base answer counts.
        /// </summary>
        protected override bool ShouldDoCrossCutRenderPass
        {
            get
            {
                if (base.ShouldDoCrossCutRenderPass)
                    return true;
                if (sheet == null)
                    return false;

                foreach (IDrawingView view in sheet.VisibleViews)
                {
                    if (DoHardwareCrossCut(view))
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Records each live source part's ConfigurableRoot before the base render and writes every
        /// recorded value back in finally, so each part ends with the value it had before, even if
        /// rendering throws. A part shown by several views is recorded once, at its first view.
        /// sheet is used without a null check, so Complete must have run.
        /// </summary>
        protected override void RenderScene(bool drawSelection, bool showUiGuide, bool showToolGraphics, bool showDatums, bool showGrid, bool showWaterMark, bool tryPeriscope)
        {
            Dictionary<IPart, IConfigurable> configurableRoots = new Dictionary<IPart, IConfigurable>();
            try
            {
                foreach (IDrawingView view in sheet.VisibleViews)
                {
                    IPart part = ((IComponent)view).Source;
                    if (NominalHelper.IsAlive((IEvaluation)part) && !configurableRoots.ContainsKey(part))
                        configurableRoots[part] = part.ConfigurableRoot;
                }
                base.RenderScene(drawSelection, showUiGuide, showToolGraphics, showDatums, showGrid, showWaterMark, tryPeriscope);
            }
            finally
            {
                foreach (KeyValuePair<IPart, IConfigurable> entry in configurableRoots)
                    entry.Key.ConfigurableRoot = entry.Value;
            }
        }

        /// <summary>
        /// Draws nothing until Complete has supplied a sheet; the format overlay reaches the
        /// overload below directly with its own sheet.
        /// </summary>
        protected override void Render(RenderPasses passes)
        {
            if (IsComplete)
                Render(sheet, passes);
        }

        /// <summary>
        /// Draws one sheet for the given passes; it is called for the scene's own sheet and,
        /// recursively, for its format sheet. A null or deleted sheet draws nothing.
        /// CurrentRenderPasses is stored first so the draw methods called below can see which
        /// passes are running.
        /// </summary>
        protected void Render(IDrawingSheet sheet, RenderPasses passes)
        {
            if (sheet == null || ((IDeleteStateProvider)sheet).IsDeleted)
                return;

            CurrentRenderPasses = passes;

            // The Sheet pass draws the paper: the background fill, the format overlay, reference
            // images on screen, and the views' own draw methods.
            if ((passes & RenderPasses.Sheet) != 0)
            {
                FillFormatBackground(sheetColor, false, false);

                IFormatOverlay formatOverlay;
                IDrawingSheet formatSheet;
                // A format overlay is drawn only when the sheet has one and that overlay has a
                // source sheet; the assignment inside the condition captures the source for the
                // calls below.
                if (sheet.TryGetFormatOverlay(out formatOverlay) && (formatSheet = ((IDrawingOverlay)formatOverlay).Source) != null)
                {
                    // Both suppression scopes cover the whole format-sheet render and are disposed
                    // when it ends, even if it throws.
                    using (ImplicitReferenceNote.SuppressImplicitReferenceNoteOriginals((IEvaluation)sheet))
                    using (ImplicitReferenceTable.SuppressImplicitReferenceTableOriginals((IEvaluation)sheet))
                    {
                        RenderPasses formatPasses = FormatRenderPasses;
                        if (formatPasses != 0)
                        {
                            Matrix transform = ((ITransformInstance)formatOverlay).Transform;
                            // An identity transform renders the format sheet directly; otherwise a
                            // RenderTask carries the sheet and passes into DrawTransformed, which
                            // runs it under the overlay's transform.
                            if (transform.IsIdentity)
                                Render(formatSheet, formatPasses);
                            else
                                DrawTransformed(transform, new Task(new RenderTask(this, formatSheet, formatPasses).Task));
                        }
                    }
                }

                // While printing, sheet images are left out here; PrintShaded draws them through
                // PrintRefImagesRecursively.
                if (!IsPrinting)
                    RenderRefImages(sheet);

                foreach (IDrawingView view in sheet.VisibleViews)
                {
                    // Bend dimension notes are filtered out here; RenderImplicitReferenceNotes
                    // draws them with their own visibility check.
                    DrawMethods.DrawRecursive<IEvaluation>(view, this, SelectedInternal, input => !(input is IBendDimensionNote));
                }
            }

            // The SheetImages pass also draws the images, which is how a format sheet drawn with
            // FormatRenderPasses gets its images.
            if ((passes & RenderPasses.SheetImages) != 0)
                RenderRefImages(sheet);

            if ((passes & RenderPasses.Datums) != 0)
            {
                RenderDynamicDatumAxes();
                RenderDynamicCurveCenters();
                RenderDynamicFacePoints();
            }

            // Any one of these flags is enough to walk the views; each block below then checks its
            // own flag.
            RenderPasses viewPasses = RenderPasses.Bodies | RenderPasses.Sketches | RenderPasses.CrossSections | RenderPasses.Datums |
                                      RenderPasses.Miscellaneous | RenderPasses.SectionHatching | RenderPasses.ViewImages | RenderPasses.CoordinateSystems;
            if ((passes & viewPasses) != 0)
            {
                // The sketch section plane is used only while sketching on a part with the section
                // shown, and below only for the view of the active root part.
                IPlane sketchPlane = drawingWindow.SketchingOnPart && drawingWindow.ShowSection ? drawingWindow.SectionPlaneInSectionSpace : null;
                foreach (IDrawingView view in sheet.VisibleViews)
                {
                    // The same two filters as in picking: no model means nothing to draw, and an
                    // aligned-section sub-view is skipped while its composite cross section is not
                    // valid.
                    if (view.RootPartMaster == null)
                        continue;
                    if (view.IsAlignedSectionSubView && !view.IsCompositeCrossSectionValid)
                        continue;

                    // Reference comparison: the view is active when the window's active context
                    // object is this view's root part itself.
                    bool isActive = (object)drawingWindow.ActiveContext.Object == (object)view.RootPart;

                    if ((passes & RenderPasses.Bodies) != 0)
                        RenderPartInView(view);

                    if ((passes & RenderPasses.ViewImages) != 0)
                        RenderRefImagesInView(view);

                    if ((passes & (RenderPasses.SectionHatching | RenderPasses.CrossSections)) != 0)
                        RenderSectionFillingInView(view, passes);

                    if ((passes & RenderPasses.Sketches) != 0)
                        RenderSketchesInView(view, isActive ? sketchPlane : null);

                    if ((passes & RenderPasses.Datums) != 0)
                    {
                        RenderTracelinesInView(view);
                        RenderDatumsInView(view, isActive ? sketchPlane : null);
                        RenderSpotWeldsInView(view);
                        RenderWeldObjectsInView(view);
                        RenderDatumTargetsInView(view);
                        RenderSheetMetalMarkersInView(view);
                        RenderDatumReferenceFramesInView(view);
                        RenderFeaturesInView(view);
                    }

                    if ((passes & RenderPasses.Miscellaneous) != 0)
                    {
                        RenderRootPartMiscs(view, new IComponent[] { view }, view.RootPartMaster, view.TransformToSheet);
                        RenderCustomObjectsInView(view);
                        RenderExtensionObjectsInView(view);
                        RenderBlockingEntitiesInView(view);
                    }

                    // Coordinate systems are drawn only when datums are shown, in addition to the
                    // pass flag.
                    if ((passes & RenderPasses.CoordinateSystems) != 0 && showDatumsInternal)
                        RenderCoordSys(view, new IComponent[] { view }, view.RootPartMaster, view.TransformToSheet);
                }
            }

            // Annotations on the sheet itself, drawn after all views: implicit tables, implicit
            // notes, ordinary annotations, paper-space sketch curves, grid presentations, then
            // projection arrows.
            if ((passes & RenderPasses.Annotations) != 0)
            {
                RenderImplicitReferenceTables(sheet);
                RenderImplicitReferenceNotes(sheet, passes);
                RenderAnnotations(sheet, passes);
                RenderPaperSpaceSketchCurves(sheet);
                RenderCarGridPresentations(sheet);
                RenderProjectionArrows(sheet);
            }

            // Hinted views are drawn in translucent black (alpha 150) with the hint style; views
            // no longer alive are skipped, as is the one under the cursor, which the preselection
            // already draws.
            if ((passes & RenderPasses.Hints) != 0)
            {
                List<IEvaluation> hintedViews = drawingWindow.hintedViews;
                if (hintedViews != null && hintedViews.Count > 0)
                {
                    SelectionHit preselectionHit = HostWindow.PreselectionHit;
                    SelectionStyle hintStyle = new SelectionStyle(SelectionType.Hint, Color.FromArgb(150, Color.Black));
                    foreach (IEvaluation hinted in hintedViews)
                    {
                        if (NominalHelper.IsAlive(hinted) && hinted != preselectionHit.TargetEvaluation)
                            DrawObject(hinted, hintStyle);
                    }
                }
            }
        }

        protected override bool ShowCrossSectionsFaces
        {
            get { return true; }
        }

        /// <summary>
        /// The sheet's own plane, or null before Complete, so grid presentations are always laid
        /// out on the sheet.
        /// </summary>
        public override IPlane CarGridPresentationPlane
        {
            get
            {
                IDrawingSheet drawingSheet = Sheet;
                if (drawingSheet != null)
                    return ((IPlanarEvaluation)drawingSheet).Plane;
                return null;
            }
        }

        /// <summary>
        /// Published cross sections draw nothing on a drawing scene.
        /// </summary>
        public override void DrawPublishedCrossSection(IPublishedCrossSectionBase datum, SelectionStyle selectionStyle)
        {
        }

        /// <summary>
        /// Draws one grid presentation if visible under the scene overrides: labels and arrow
        /// texts, then grid lines, base lines, balloon lines, arrow lines and arrow heads. Depth
        /// testing is turned off and blending on, and both device states are restored in finally,
        /// also when the geometry is missing or invalid and the method returns early.
        /// </summary>
        public override void DrawCarGridPresentation(ICarGridPresentation carGridPresent, Color color)
        {
            if (!AppearanceHelper.IsVisible((IHasVisibility)carGridPresent, VisualOverrides))
                return;

            IDetailSettings settings = DetailSettingsHelper.GetSettings((IEvaluation)carGridPresent);
            int oldDepthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
            int oldBlendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
            try
            {
                IPlane plane = CarGridPresentationPlane;
                ICarGridGeometry geometry = carGridPresent.GetGeometry(plane);
                if (geometry == null || !geometry.IsValid)
                    return;

                foreach (OblaLio.Collections.Pair<OblaLio.Annotations.IRegularTextRun, Matrix> label in geometry.GridLabelText)
                    DrawRegularTextRun(label.First, Point3D.Origin, label.Second, false, null);

                foreach (OblaLio.Collections.Pair<OblaLio.Annotations.IRegularTextRun, Matrix> text in geometry.ArrowWidgetText)
                    DrawRegularTextRun(text.First, Point3D.Origin, text.Second, false, null);

                ICollection<ICollection<Point3D[]>> gridLines = null;
                // With ShowBaselinesOnly the grid lines stay null and only the base lines are
                // drawn below.
                if (!carGridPresent.ShowBaselinesOnly)
                    gridLines = carGridPresent.GetRenderedLineChains(plane, false).GetRendering(!IsLineWeightEnabled);

                ICollection<ICollection<Point3D[]>> baseLines = carGridPresent.GetRenderedLineChains(plane, true).GetRendering(!IsLineWeightEnabled);

                ICollection<ICollection<Point3D[]>> balloonLines = null;
                ILineStyleRenderItem balloonChains = carGridPresent.GetRenderedBaloonChains(plane);
                if (balloonChains != null)
                    balloonLines = balloonChains.GetRendering(!IsLineWeightEnabled);

                ICollection<ICollection<Point3D[]>> arrowLines = null;
                ILineStyleRenderItem arrowChains = carGridPresent.GetRenderedArrowChains(plane);
                if (arrowChains != null)
                    arrowLines = arrowChains.GetRendering(!IsLineWeightEnabled);

                double lineWeight;
                double? secondaryLineWeight;
                double tipsLineWeight;
                // Thin is the default weight; the effective value may come from layer, settings or
                // overrides.
                LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, (IHasLayer)carGridPresent, settings, VisualOverrides, null, false, out lineWeight, out secondaryLineWeight, out tipsLineWeight);

                bool useLineWeight = IsLineWeightEnabled;
                // A zero weight, or line weights switched off in the scene, sets the weight to 0
                // and turns weights off, so every DrawAnnotationLines and arrow below draws
                // hairlines.
                if (!useLineWeight || Accuracy.LengthIsZero(lineWeight))
                {
                    lineWeight = 0d;
                    useLineWeight = false;
                }

                ILineStyle lineStyle = AppearanceHelper.GetLineStyle((IHasLayer)carGridPresent, VisualOverrides);
                // The master's override colour wins; without one the grid is drawn in black.
                Color? overrideColor = ((IHasMasterColor)Occurrence.GetMaster<ICarGridPresentation>(carGridPresent)).MasterOverrideColor;
                Color lineColor = overrideColor ?? Color.Black;

                // Grid and base lines use the presentation's line style and are skipped when it
                // has none; balloon and arrow lines always use the default solid style.
                if (lineStyle != null)
                {
                    if (gridLines != null)
                        DrawAnnotationLines(lineStyle.StyleId, gridLines, false, useLineWeight, lineWeight, null, lineColor, SelectionStyle.None);
                    DrawAnnotationLines(lineStyle.StyleId, baseLines, false, useLineWeight, lineWeight, null, lineColor, SelectionStyle.None);
                }

                if (balloonLines != null)
                    DrawAnnotationLines(LineStyle.GetDefaultStyle(SystemLineStyleId.SystemLineStyleType.Solid).StyleId, balloonLines, false, useLineWeight, lineWeight, null, lineColor, SelectionStyle.None);

                if (arrowLines != null)
                    DrawAnnotationLines(LineStyle.GetDefaultStyle(SystemLineStyleId.SystemLineStyleType.Solid).StyleId, arrowLines, false, useLineWeight, lineWeight, null, lineColor, SelectionStyle.None);

                foreach (ArrowHeadDisplay arrowHead in carGridPresent.GetArrowHeads(plane))
                    DimensionPresentationDrawMethods.DrawDimensionArrow(this, lineColor, geometry.DisplayPlane, lineWeight, useLineWeight, arrowHead, null);
            }
            finally
            {
                DxWrapper.Gx.Device.SetDepthState(oldDepthState);
                DxWrapper.Gx.Device.SetBlendState(oldBlendState);
            }
        }

        /// <summary>
        /// Runs the hardware cross cut for each visible view whose section decision asks for one,
        /// with that view's clip option and inward plane.
        /// </summary>
        protected override void DrawCrossCut()
        {
            foreach (IDrawingView view in sheet.VisibleViews)
            {
                ClipSetupOptions clipOption;
                IPlane inwardSectionPlane;
                if (DoHardwareCrossCut(view, out clipOption, out inwardSectionPlane))
                    DrawViewCrossCut(view, clipOption, inwardSectionPlane);
            }
        }

        /// <summary>
        /// No body interference is drawn on a drawing scene.
        /// </summary>
        protected override void DrawBodyInterference()
        {
        }

        /// <summary>
        /// Draws the sheet's paper-space sketch. Its section plane is the window's plane only when
        /// the section is shown and the user is not sketching on a part, the opposite of the sketch
        /// plane given to views.
        /// </summary>
        private void RenderPaperSpaceSketchCurves(IDrawingSheet sheet)
        {
            RenderSketchItem sketchItem;
            if (drawingWindow.TryGetDrawingSpecificSketchItem(sheet, out sketchItem))
            {
                bool showConstructionOffPlane = ((IUserDetailSettings)DetailSettingsHelper.GetSettings((IEvaluation)drawingWindow.Object)).ShowConstructionCurvesOffPlane;
                IPlane sectionPlane = !drawingWindow.SketchingOnPart && drawingWindow.ShowSection ? drawingWindow.SectionPlane : null;
                sketchItem.Draw(this, false, true, showConstructionOffPlane, sectionPlane, false);
            }
        }

        /// <summary>
        /// Gathers the handle's section plane, arrow direction, arrow size, location and thick
        /// cut-line weight, then draws through the overload below. It draws nothing when the arrow
        /// data or the handle plane is missing.
        /// </summary>
        public void DrawCrossSectionArrowLengthHandle(ICrossSectionArrowLengthHandle handle, SelectionStyle selectionStyle, Color lineColor)
        {
            CrossSectionArrowData data = handle.Parent.Data;
            if (data == null)
                return;

            IPlane plane = handle.Plane;
            if (plane == null)
                return;

            // The detail setting's arrow display style decides the drawing: From draws a filled
            // arrow, any other style draws only a sprite at the location.
            bool isFrom = ((IUserDetailSettings)DetailSettingsHelper.GetSettings((IEvaluation)handle)).CrossSectionArrowDirectionDisplayStyle == (ExtensibleEnum<CrossSectionArrowDisplayStyle>)CrossSectionArrowDisplayStyle.From;
            Direction arrowDir;
            handle.TryGetArrowDirection(out arrowDir);
            double arrowSize = data.ArrowSize;
            Point3D location = handle.Location;

            double lineWeight;
            double? secondaryLineWeight;
            double tipsLineWeight;
            LineStyleHelper.GetEffectiveLineWeightByObjectType((IEvaluation)handle.Parent, UserDetailSettings.CrossSectionCutLineType, LineWeight.Thick, null, out lineWeight, out secondaryLineWeight, out tipsLineWeight);

            DrawCrossSectionArrowLengthHandle(plane, isFrom, arrowDir, arrowSize, location, lineWeight, selectionStyle, lineColor);
        }

        /// <summary>
        /// Draws the length handle of a section arrow. When isFrom is false only a sprite is drawn.
        /// Otherwise, with depth testing off and blending on, a filled arrow is drawn in the line
        /// colour, with a lighter emphasis arrow behind it for preselection or primary selection.
        /// Device states are restored in finally.
        /// </summary>
        public void DrawCrossSectionArrowLengthHandle(IPlane plane, bool isFrom, Direction arrowDir, double arrowSize, Point3D location, double lineWeight, SelectionStyle selectionStyle, Color lineColor)
        {
            if (plane == null)
                return;

            // The arrow's side direction comes from the plane normal and the screen direction, so
            // the arrow head faces the viewer.
            Direction normal = LengthDimensionHelper.GetNormalDirection(((IHasFrame)plane).DirZ.UnitVector, Projection.Inverse.DirZ);
            ColorHls hls = (ColorHls)lineColor;
            // A grey colour (saturation below 0.0001) has no hue to strengthen, so the highlight
            // code below sets its hue to 120 instead of raising saturation.
            bool isGray = hls.Saturation < 0.0001;
            bool useLineWeight = IsLineWeightEnabled;
            if (!useLineWeight || Accuracy.LengthIsZero(lineWeight))
            {
                lineWeight = 0d;
                useLineWeight = false;
            }

            Vector offset = Vector.Zero;
            double emphasisWeight = lineWeight;
            double emphasisSize = arrowSize;

            if (!isFrom)
            {
                SnapAnnotation.RenderSprite(this, "OblaLio.Resources.BallLargeColoredHighlit.png", location);
                return;
            }

            int oldDepthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
            int oldBlendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
            try
            {
                // Preselection highlight: lightness 0.5 for primary and 0.6 otherwise. With line
                // weights the emphasis arrow gets three times the weight; without them it is 1.4
                // times larger and pulled back along the arrow by 0.375 of the arrow size, so an
                // arrow of size 4 gets an emphasis of size 5.6 moved back by 1.5.
                if (selectionStyle.IsHighlight && IsPreselectionChanged)
                {
                    hls.Light = selectionStyle.IsPrimary ? 0.5f : 0.6f;
                    if (!isGray)
                        hls.Saturation = 0.75f;
                    else
                        hls.Hue = 120f;

                    Color highlightColor = Color.FromArgb(255, (Color)hls);
                    if (useLineWeight)
                    {
                        emphasisWeight = lineWeight * 3d;
                    }
                    else
                    {
                        offset = -arrowDir * (arrowSize * 1.5) * 0.25;
                        emphasisSize = arrowSize * 1.4;
                    }
                    DrawFilledArrow(highlightColor, location + offset, ((IHasFrame)plane).DirZ, normal, emphasisSize, useLineWeight, emphasisWeight, Direction.DirZ);
                    // The normal arrow is drawn after the emphasis so it stays on top; it uses 1.4
                    // times the line weight.
                    DrawFilledArrow(lineColor, location, ((IHasFrame)plane).DirZ, normal, arrowSize, useLineWeight, lineWeight * 1.4, Direction.DirZ);
                    return;
                }

                // Secondary selection uses light blue; otherwise the colour is made lighter (0.75)
                // and, unless grey, more saturated (0.875).
                if (selectionStyle.IsSecondary)
                {
                    hls = new ColorHls(Color.LightBlue);
                }
                else
                {
                    hls.Light = 0.75f;
                    if (!isGray)
                        hls.Saturation = 0.875f;
                    else
                        hls.Hue = 120f;
                }

                // Only a primary selection gets the emphasis arrow; in every other case just the
                // normal arrow is drawn.
                if (selectionStyle.IsPrimary)
                {
                    Color selectedColor = Color.FromArgb(255, (Color)hls);
                    if (useLineWeight)
                    {
                        emphasisWeight = lineWeight * 3d;
                    }
                    else
                    {
                        offset = -arrowDir * (arrowSize * 1.5) * 0.25;
                        emphasisSize = arrowSize * 1.4;
                    }
                    DrawFilledArrow(selectedColor, location + offset, ((IHasFrame)plane).DirZ, normal, emphasisSize, useLineWeight, emphasisWeight, Direction.DirZ);
                }
                DrawFilledArrow(lineColor, location, ((IHasFrame)plane).DirZ, normal, arrowSize, useLineWeight, lineWeight * 1.4, Direction.DirZ);
            }
            finally
            {
                DxWrapper.Gx.Device.SetDepthState(oldDepthState);
                DxWrapper.Gx.Device.SetBlendState(oldBlendState);
            }
        }

        /// <summary>
        /// Draws one segment handle of a composite section arrow. It needs a valid arrow, a top
        /// contour and composite arrow data; otherwise nothing is drawn. For a connector segment
        /// whose curve is a point curve, the first contour point is passed on, and the geometry
        /// helper then draws only a sprite there.
        /// </summary>
        public void DrawCrossSectionArrowSegmentHandle(ICrossSectionArrowSegmentHandle handle, SelectionStyle selectionStyle, Color lineColor)
        {
            if (handle == null)
                return;

            ICrossSectionArrow arrow = handle.Parent;
            if (arrow == null || !((IValidEvaluation)arrow).IsValid)
                return;

            Point3D? point = null;
            Point3D[] topContour = handle.TopContour;
            if (topContour == null)
                return;

            if (handle.Type == CompositeSegmentType.Connector)
            {
                ITrimmedCurve curve = handle.Curve;
                if (curve != null && ((IHasCurve)curve).GetCurve<IPointCurve>() != null)
                    point = topContour[0];
            }

            IDetailSettings settings = DetailSettingsHelper.GetSettings((IEvaluation)arrow);
            // The single top contour is wrapped as one chain in a one-chain collection, the shape
            // DrawAnnotationLines expects.
            ICollection<ICollection<Point3D[]>> topLineChains = OblaLio.Collections.CollectionHelper.Create<ICollection<Point3D[]>>(new ICollection<Point3D[]>[] { new Point3D[][] { topContour } });
            CrossSectionArrowData data = arrow.Data;
            if (data == null || !data.IsComposite)
                return;

            // isEdgeOn is true when the profile plane's normal is parallel to the screen
            // direction; the helper then skips the translucent plane fill.
            bool isEdgeOn = ((IHasFrame)data.ProfilePlane).DirZ.IsParallelTo(ScreenDirZ);
            DrawCrossSectionArrowSegmentHandleFromGeometry(arrow.ArrowView, settings, topLineChains, selectionStyle, lineColor, lineColor, handle.Plane, handle.Extents, point, isEdgeOn);
        }

        /// <summary>
        /// Same as the segment handle but for the principal segment, which never gets the point
        /// sprite.
        /// </summary>
        public void DrawCrossSectionArrowPrincipalHandle(ICrossSectionArrowPrincipalHandle handle, SelectionStyle selectionStyle, Color lineColor)
        {
            ICrossSectionArrow arrow = handle.Parent;
            if (arrow == null || !((IValidEvaluation)arrow).IsValid)
                return;

            IDetailSettings settings = DetailSettingsHelper.GetSettings((IEvaluation)arrow);
            ICollection<ICollection<Point3D[]>> topLineChains = OblaLio.Collections.CollectionHelper.Create<ICollection<Point3D[]>>(new ICollection<Point3D[]>[] { new Point3D[][] { handle.TopContour } });
            CrossSectionArrowData data = arrow.Data;
            if (data == null || !data.IsComposite)
                return;

            bool isEdgeOn = ((IHasFrame)data.ProfilePlane).DirZ.IsParallelTo(ScreenDirZ);
            DrawCrossSectionArrowSegmentHandleFromGeometry(arrow.ArrowView, settings, topLineChains, selectionStyle, lineColor, lineColor, handle.Plane, handle.Extents, null, isEdgeOn);
        }

        /// <summary>
        /// Draws a segment handle: a point draws just a sprite. Otherwise, with depth off and
        /// blending on, it draws the handle's plane in a translucent highlight colour (alpha 120)
        /// unless isEdgeOn, then the top contour in the cut-line style. Only preselection highlight
        /// and primary selection draw anything beyond the sprite case; an unselected handle draws
        /// nothing.
        /// </summary>
        private void DrawCrossSectionArrowSegmentHandleFromGeometry(IDrawingView arrowView, IDetailSettings settings, ICollection<ICollection<Point3D[]>> topLineChains, SelectionStyle selectionStyle, Color planeColor, Color lineColor, IPlane plane, BoxUV boxUV, Point3D? point, bool isEdgeOn)
        {
            if (point.HasValue)
            {
                SnapAnnotation.RenderSprite(this, "OblaLio.Resources.BallMediumColoredHighlit.png", point.Value);
                return;
            }

            ColorHls hls = (ColorHls)planeColor;
            bool isGray = hls.Saturation < 0.0001;
            int oldDepthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
            int oldBlendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

            double lineWeight;
            double? secondaryLineWeight;
            double tipsLineWeight;
            // Weight comes from the cut-line tips type while the line style comes from the
            // cut-line type.
            LineStyleHelper.GetEffectiveLineWeightByObjectType((IEvaluation)arrowView, UserDetailSettings.CrossSectionCutLineTipsType, LineWeight.Thick, null, out lineWeight, out secondaryLineWeight, out tipsLineWeight);

            bool useLineWeight = IsLineWeightEnabled;
            if (!useLineWeight || Accuracy.LengthIsZero(lineWeight))
            {
                lineWeight = 0d;
                useLineWeight = false;
            }

            LineStyleId lineStyleId;
            LineStyleHelper.TryGetLineStyleFromObjectType(settings, UserDetailSettings.CrossSectionCutLineType, out lineStyleId);
            try
            {
                if (selectionStyle.IsHighlight && IsPreselectionChanged)
                {
                    hls.Light = selectionStyle.IsPrimary ? 0.5f : 0.6f;
                    if (!isGray)
                        hls.Saturation = 0.75f;
                    else
                        hls.Hue = 120f;

                    if (!isEdgeOn)
                        DrawPlane(plane, boxUV, Color.FromArgb(120, (Color)hls));
                    DrawAnnotationLines(lineStyleId, topLineChains, false, useLineWeight, lineWeight, secondaryLineWeight, lineColor, selectionStyle);
                    return;
                }

                if (selectionStyle.IsSecondary)
                {
                    hls = new ColorHls(Color.LightBlue);
                }
                else
                {
                    hls.Light = 0.75f;
                    if (!isGray)
                        hls.Saturation = 0.875f;
                    else
                        hls.Hue = 120f;
                }

                if (selectionStyle.IsPrimary)
                {
                    if (!isEdgeOn)
                        DrawPlane(plane, boxUV, Color.FromArgb(120, (Color)hls));
                    DrawAnnotationLines(lineStyleId, topLineChains, false, useLineWeight, lineWeight, secondaryLineWeight, lineColor, selectionStyle);
                }
            }
            finally
            {
                DxWrapper.Gx.Device.SetDepthState(oldDepthState);
                DxWrapper.Gx.Device.SetBlendState(oldBlendState);
            }
        }

        /// <summary>
        /// Draws a side-offset handle of a section arrow: the left or right arrow chains, with the
        /// arrow head at the start location for the From display style and at the end location
        /// otherwise.
        /// </summary>
        public void DrawCrossSectionArrowSideOffsetHandle(ICrossSectionArrowSideOffsetHandle handle, SelectionStyle selectionStyle, Color lineColor)
        {
            ICrossSectionArrow arrow = handle.Parent;
            if (arrow == null || !((IValidEvaluation)arrow).IsValid)
                return;

            IDetailSettings settings = DetailSettingsHelper.GetSettings((IEvaluation)arrow);
            Direction arrowDir;
            handle.TryGetArrowDirection(out arrowDir);
            bool isFrom = ((IUserDetailSettings)settings).CrossSectionArrowDirectionDisplayStyle == (ExtensibleEnum<CrossSectionArrowDisplayStyle>)CrossSectionArrowDisplayStyle.From;
            ICollection<ICollection<Point3D[]>> arrowChains = handle.IsLeft ? arrow.LeftArrowChains : arrow.RightArrowChains;
            LineStyleId lineStyleId;
            LineStyleHelper.TryGetLineStyleFromObjectType(settings, UserDetailSettings.CrossSectionCutLineType, out lineStyleId);
            DrawCrossSectionArrowSideOffsetHandleFromGeometry(arrow.ArrowView, arrow.Data.ArrowSize, lineStyleId, isFrom ? handle.StartLocation : handle.EndLocation, arrowDir, arrowChains, selectionStyle, lineColor, handle.Plane);
        }

        /// <summary>
        /// The projection-arrow counterpart: uses the projection arrow's cached data, the tips line
        /// style and always the start location; invalid cached data draws nothing.
        /// </summary>
        public void DrawProjectionArrowSideOffsetHandle(IProjectionArrowSideOffsetHandle handle, SelectionStyle selectionStyle, Color lineColor)
        {
            DrawingView.CachedProjectionArrowData data = handle.Parent.ProjectionArrowData;
            if (!data.IsValid)
                return;

            IDetailSettings settings = DetailSettingsHelper.GetSettings((IEvaluation)handle.Parent);
            Direction arrowDir;
            handle.TryGetArrowDirection(out arrowDir);
            ICollection<ICollection<Point3D[]>> arrowChains = handle.IsLeft ? data.LeftArrowChains : data.RightArrowChains;
            LineStyleId lineStyleId;
            LineStyleHelper.TryGetLineStyleFromObjectType(settings, UserDetailSettings.ProjectionArrowTipsType, out lineStyleId);
            DrawCrossSectionArrowSideOffsetHandleFromGeometry(data.ArrowView, data.ArrowSize, lineStyleId, handle.StartLocation, arrowDir, arrowChains, selectionStyle, lineColor, data.SectionPlane);
        }

        /// <summary>
        /// Draws a side arrow: its chains in the line colour, then a filled arrow, with an emphasis
        /// arrow for preselection or primary selection. In those two cases the chains are drawn
        /// again in black after the emphasis arrow so they stay visible over it. A null plane draws
        /// nothing.
        /// </summary>
        private void DrawCrossSectionArrowSideOffsetHandleFromGeometry(IDrawingView arrowView, double arrowSize, LineStyleId linestyleId, Point3D location, Direction arrowDir, ICollection<ICollection<Point3D[]>> tmpArrowChainsArray, SelectionStyle selectionStyle, Color lineColor, IPlane plane)
        {
            if (plane == null)
                return;

            ColorHls hls = (ColorHls)lineColor;
            bool isGray = hls.Saturation < 0.0001;
            int oldDepthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
            int oldBlendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

            double lineWeight;
            double? secondaryLineWeight;
            double tipsLineWeight;
            LineStyleHelper.GetEffectiveLineWeightByObjectType((IEvaluation)arrowView, UserDetailSettings.CrossSectionCutLineTipsType, LineWeight.Thick, null, out lineWeight, out secondaryLineWeight, out tipsLineWeight);

            bool useLineWeight = IsLineWeightEnabled;
            if (!useLineWeight || Accuracy.LengthIsZero(lineWeight))
            {
                lineWeight = 0d;
                useLineWeight = false;
            }

            // Side direction for the arrow head, taken from the plane normal and the screen
            // direction.
            Direction normal = LengthDimensionHelper.GetNormalDirection(((IHasFrame)plane).DirZ.UnitVector, Projection.Inverse.DirZ);
            DrawAnnotationLines(linestyleId, tmpArrowChainsArray, false, useLineWeight, lineWeight, secondaryLineWeight, lineColor, selectionStyle);

            Vector offset = Vector.Zero;
            double emphasisWeight = lineWeight;
            double emphasisSize = arrowSize;
            try
            {
                // Emphasis follows the same rules as the length handle: three times the weight
                // with weights on, otherwise 1.4 times the size moved back by 0.375 of the arrow
                // size.
                if (selectionStyle.IsHighlight && IsPreselectionChanged)
                {
                    hls.Light = selectionStyle.IsPrimary ? 0.5f : 0.6f;
                    if (!isGray)
                        hls.Saturation = 0.75f;
                    else
                        hls.Hue = 120f;

                    Color highlightColor = Color.FromArgb(255, (Color)hls);
                    if (useLineWeight)
                    {
                        emphasisWeight = lineWeight * 3d;
                    }
                    else
                    {
                        offset = -arrowDir * (arrowSize * 1.5) * 0.25;
                        emphasisSize = arrowSize * 1.4;
                    }
                    DrawFilledArrow(highlightColor, location + offset, ((IHasFrame)plane).DirZ, normal, emphasisSize, useLineWeight, emphasisWeight, Direction.DirZ);
                    DrawAnnotationLines(linestyleId, tmpArrowChainsArray, false, useLineWeight, lineWeight, secondaryLineWeight, Color.Black, selectionStyle);
                    DrawFilledArrow(lineColor, location, ((IHasFrame)plane).DirZ, normal, arrowSize, useLineWeight, lineWeight * 1.4, Direction.DirZ);
                    return;
                }

                if (selectionStyle.IsSecondary)
                {
                    hls = new ColorHls(Color.LightBlue);
                }
                else
                {
                    hls.Light = 0.75f;
                    if (!isGray)
                        hls.Saturation = 0.875f;
                    else
                        hls.Hue = 120f;
                }

                if (selectionStyle.IsPrimary)
                {
                    Color selectedColor = Color.FromArgb(255, (Color)hls);
                    if (useLineWeight)
                    {
                        emphasisWeight = lineWeight * 3d;
                    }
                    else
                    {
                        offset = -arrowDir * (arrowSize * 1.5) * 0.25;
                        emphasisSize = arrowSize * 1.4;
                    }
                    DrawFilledArrow(selectedColor, location + offset, ((IHasFrame)plane).DirZ, normal, emphasisSize, useLineWeight, emphasisWeight, Direction.DirZ);
                    DrawAnnotationLines(linestyleId, tmpArrowChainsArray, false, useLineWeight, lineWeight, secondaryLineWeight, Color.Black, selectionStyle);
                }
                DrawFilledArrow(lineColor, location, ((IHasFrame)plane).DirZ, normal, arrowSize, useLineWeight, lineWeight * 1.4, Direction.DirZ);
            }
            finally
            {
                DxWrapper.Gx.Device.SetDepthState(oldDepthState);
                DxWrapper.Gx.Device.SetBlendState(oldBlendState);
            }
        }

        /// <summary>
        /// Draws a detail view's boundary, shadow, note and arrow heads on any scene. It returns
        /// early for a subject that is not valid detail-view graphics, for a null scene, when the
        /// graphics are hidden under the scene overrides, or when there is no rendering. The blend
        /// state is set before the boundary is drawn and restored with the depth state in finally.
        /// </summary>
        public static void DrawDetailViewGraphics(IEvaluation subject, OblaLio.UserInterface.GraphicsScene scene, SelectionStyle selectionStyle, Color color)
        {
            IDetailViewGraphics graphics = subject as IDetailViewGraphics;
            if (graphics == null || scene == null || !((IValidEvaluation)graphics).IsValid)
                return;

            if (!AppearanceHelper.IsVisible((IHasVisibility)graphics, scene.VisualOverrides))
                return;

            IHasDetailViewDisplay display = (IHasDetailViewDisplay)graphics;
            ICollection<ICollection<Point3D[]>> lineChains = display.RenderedLineChains.GetRendering(!scene.IsLineWeightEnabled);
            if (lineChains == null)
                return;

            IPlane plane = display.Plane;
            IDetailSettings settings = DetailSettingsHelper.GetSettings(subject);
            LeaderTerminatorFillStyle fillStyle = (LeaderTerminatorFillStyle)((IUserDetailSettings)settings).DefaultFillStyle;

            double lineWeight;
            double? secondaryLineWeight;
            double tipsLineWeight;
            LineStyleHelper.GetEffectiveLineWeightByObjectType((IEvaluation)graphics, UserDetailSettings.DetailViewBoundaryType, LineWeight.Thin, null, out lineWeight, out secondaryLineWeight, out tipsLineWeight);

            bool isPlanView = scene.ScreenDirZ.IsParallelTo(Direction.DirZ);
            bool isPartialBoundary = display.IsPartialBoundary;
            // Weights are used only when the scene has them enabled, the screen looks straight
            // down the sheet's Z, and the boundary is full; a partial boundary always draws
            // without weights.
            bool useLineWeight = scene.IsLineWeightEnabled & isPlanView && !isPartialBoundary;
            if (!useLineWeight || Accuracy.LengthIsZero(lineWeight))
            {
                lineWeight = 0d;
                useLineWeight = false;
            }

            LineStyleId lineStyleId;
            LineStyleHelper.TryGetLineStyleFromObjectType(settings, UserDetailSettings.DetailViewBoundaryType, out lineStyleId);

            int oldBlendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
            Point3D[] splinePolyline = display.SplinePolyline;
            // A partial boundary is drawn as border polylines: the spline polyline when it has
            // points, otherwise the chains being dragged. A full boundary uses the annotation line
            // style, flagged as a circle when there is a circle boundary.
            if (isPartialBoundary)
            {
                if (splinePolyline != null && splinePolyline.Length != 0)
                {
                    scene.DrawPolyline(splinePolyline, DrawingView.BorderIsConstruction, DrawingView.BorderColor, DrawingView.BorderSelectionWidth(selectionStyle));
                }
                else
                {
                    foreach (Point3D[] polyline in display.DraggingLineChains)
                        scene.DrawPolyline(polyline, DrawingView.BorderIsConstruction, DrawingView.BorderColor, DrawingView.BorderSelectionWidth(selectionStyle));
                }
            }
            else
            {
                bool isCircle = display.CircleBoundary != null;
                scene.DrawAnnotationLines(lineStyleId, lineChains, isCircle, useLineWeight, lineWeight, secondaryLineWeight, color, selectionStyle);
            }

            int oldDepthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
            try
            {
                Color shadowColor = Color.Black;
                // Shadow under the spline: a preselected primary gets a 4-pixel line at alpha 60;
                // when not preselection-highlighted, a primary gets 2 pixels. A spline needs at
                // least two points.
                if (selectionStyle.IsHighlight && selectionStyle.IsPrimary && scene.IsPreselectionChanged)
                {
                    if (splinePolyline != null && splinePolyline.Length > 1)
                        scene.DrawLines(new Point3D[][] { splinePolyline }, 4f, Color.FromArgb(60, shadowColor));
                }
                else if (!selectionStyle.IsHighlight || !scene.IsPreselectionChanged)
                {
                    if (selectionStyle.IsPrimary && splinePolyline != null && splinePolyline.Length > 1)
                        scene.DrawLines(new Point3D[][] { splinePolyline }, 2f, Color.FromArgb(60, shadowColor));
                }

                // The parent's detail note, if the parent has one, is drawn with the same style
                // and colour.
                IHasDetailNote hasDetailNote = graphics.Parent as IHasDetailNote;
                if (hasDetailNote != null)
                    NoteDrawMethods.DrawNote(hasDetailNote.DetailNote, scene, (IEvaluation)null, selectionStyle, color);

                ICollection<ArrowHeadDisplay> arrowHeads = display.ArrowHeads;
                if (arrowHeads != null)
                {
                    // Each arrow head's side direction is the cross product of its direction and
                    // the plane normal, so the head lies in the detail view's plane.
                    foreach (ArrowHeadDisplay arrowHead in arrowHeads)
                        scene.DrawArrow(color, arrowHead.Position, arrowHead.Direction, Vector.Cross(arrowHead.Direction, ((IHasFrame)plane).DirZ).Direction, arrowHead.Length, arrowHead.Width, fillStyle, useLineWeight, lineWeight, ((IHasFrame)plane).DirZ);
                }
            }
            finally
            {
                DxWrapper.Gx.Device.SetDepthState(oldDepthState);
                DxWrapper.Gx.Device.SetBlendState(oldBlendState);
            }
        }

        /// <summary>
        /// Draws a broken-out section boundary while it is handled: the spline as a border
        /// polyline, then the same shadow rules as detail views. A handle without a plane draws
        /// nothing.
        /// </summary>
        public static void DrawBrokenOutHandleBoundary(IEvaluation subject, OblaLio.UserInterface.GraphicsScene scene, SelectionStyle selectionStyle, Color color)
        {
            IBrokenOutBoundaryHandle handle = subject as IBrokenOutBoundaryHandle;
            if (handle == null || scene == null)
                return;

            if (handle.Plane == null)
                return;

            int oldBlendState = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
            Point3D[] splinePolyline = handle.SplinePolyline;
            if (splinePolyline != null && splinePolyline.Length != 0)
                scene.DrawPolyline(splinePolyline, DrawingView.BorderIsConstruction, DrawingView.BorderColor, DrawingView.BorderSelectionWidth(selectionStyle));

            int oldDepthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
            try
            {
                Color shadowColor = Color.Black;
                if (selectionStyle.IsHighlight && selectionStyle.IsPrimary && scene.IsPreselectionChanged)
                {
                    if (splinePolyline != null && splinePolyline.Length > 1)
                        scene.DrawLines(new Point3D[][] { splinePolyline }, 4f, Color.FromArgb(60, shadowColor));
                }
                else if (!selectionStyle.IsHighlight || !scene.IsPreselectionChanged)
                {
                    if (selectionStyle.IsPrimary && splinePolyline != null && splinePolyline.Length > 1)
                        scene.DrawLines(new Point3D[][] { splinePolyline }, 2f, Color.FromArgb(60, shadowColor));
                }
            }
            finally
            {
                DxWrapper.Gx.Device.SetDepthState(oldDepthState);
                DxWrapper.Gx.Device.SetBlendState(oldBlendState);
            }
        }

        /// <summary>
        /// Unpacks the arrow data and the detail settings for the overload below. It returns false
        /// without drawing when the data or the arrow view is missing, and true otherwise.
        /// </summary>
        public static bool DrawCrossSectionArrow(DrawingScene scene, IPlane modelCuttingPlane, IDrawingView arrowView, CrossSectionArrowData data, bool isR3ExtentOffsetActive, SelectionStyle selectionStyle, ICollection<ICollection<Point3D[]>> leftArrowChains, ICollection<ICollection<Point3D[]>> rightArrowChains, ICollection<ICollection<Point3D[]>> contourChains, ICollection<ICollection<Point3D[]>> topSideChains, ILineStyleRenderItem[] effectiveTopContourRendering, Color outlineColor)
        {
            if (data == null || arrowView == null)
                return false;

            IDetailSettings settings = DetailSettingsHelper.GetSettings((IEvaluation)arrowView);
            // The From display style puts the arrow heads at the arrow starts; otherwise they go
            // at the ends.
            bool useStartForArrows = ((IUserDetailSettings)settings).CrossSectionArrowDirectionDisplayStyle == (ExtensibleEnum<CrossSectionArrowDisplayStyle>)CrossSectionArrowDisplayStyle.From;
            LineStyleId sectionLineStyle;
            LineStyleHelper.TryGetLineStyleFromObjectType(settings, UserDetailSettings.CrossSectionCutLineType, out sectionLineStyle);
            DrawCrossSectionArrow(scene, modelCuttingPlane, arrowView, data.SectionPlane, data.LeftPlane, data.RightPlane, data.IsComposite, data.LeftArrowStart, data.LeftArrowEnd, data.RightArrowStart, data.RightArrowEnd, data.ProfilePlane, data.Planes, data.PlaneExtent, data.ArrowSize, isR3ExtentOffsetActive, selectionStyle, useStartForArrows, sectionLineStyle, leftArrowChains, rightArrowChains, contourChains, topSideChains, effectiveTopContourRendering, outlineColor);
            return true;
        }

        /// <summary>
        /// The arrow direction is the cutting plane's normal after the plane is carried onto the
        /// sheet by the arrow view's TransformToSheet.
        /// </summary>
        public static void DrawCrossSectionArrow(DrawingScene scene, IPlane modelCuttingPlane, IDrawingView arrowView, IPlane plane, IPlane leftPlane, IPlane rightPlane, bool isComposite, Point3D leftArrowStart, Point3D leftArrowEnd, Point3D rightArrowStart, Point3D rightArrowEnd, IPlane profilePlane, OblaLio.Collections.Pair<IPlane, BoxUV>[] planes, BoxUV planeExtent, double arrowSize, bool isR3ExtentOffsetActive, SelectionStyle selectionStyle, bool useStartForArrows, LineStyleId sectionLineStyle, ICollection<ICollection<Point3D[]>> leftArrowChains, ICollection<ICollection<Point3D[]>> rightArrowChains, ICollection<ICollection<Point3D[]>> contourChains, ICollection<ICollection<Point3D[]>> topSideChains, ILineStyleRenderItem[] effectiveTopContourRendering, Color outlineColor)
        {
            Direction arrowDir = ((IHasFrame)modelCuttingPlane.CreateTransformedCopy(arrowView.TransformToSheet)).DirZ;
            DrawCrossSectionArrow(scene, arrowDir, arrowView, plane, leftPlane, rightPlane, isComposite, leftArrowStart, leftArrowEnd, rightArrowStart, rightArrowEnd, profilePlane, planes, planeExtent, arrowSize, isR3ExtentOffsetActive, selectionStyle, useStartForArrows, sectionLineStyle, leftArrowChains, rightArrowChains, contourChains, topSideChains, effectiveTopContourRendering, outlineColor);
        }

        /// <summary>
        /// Projection arrows use the projection-arrow line types for both the line and tip weights;
        /// the rest of the drawing is shared with section arrows in DrawDoubleArrow.
        /// </summary>
        public static void DrawProjectionArrow(DrawingScene scene, Direction arrowDir, IDrawingView arrowView, IPlane plane, IPlane leftPlane, IPlane rightPlane, bool isComposite, Point3D leftArrowStart, Point3D leftArrowEnd, Point3D rightArrowStart, Point3D rightArrowEnd, IPlane profilePlane, OblaLio.Collections.Pair<IPlane, BoxUV>[] planes, BoxUV planeExtent, double arrowSize, bool isR3ExtentOffsetActive, SelectionStyle selectionStyle, bool useStartForArrows, LineStyleId id, ICollection<ICollection<Point3D[]>> leftArrowChains, ICollection<ICollection<Point3D[]>> rightArrowChains, ICollection<ICollection<Point3D[]>> contourChains, ICollection<ICollection<Point3D[]>> topSideChains, ILineStyleRenderItem[] effectiveTopContourRendering, Color outlineColor)
        {
            double lineWeight;
            double? secondaryLineWeight;
            double unusedTipsWeight;
            LineStyleHelper.GetEffectiveLineWeightByObjectType((IEvaluation)arrowView, UserDetailSettings.ProjectionArrowType, LineWeight.Thick, null, out lineWeight, out secondaryLineWeight, out unusedTipsWeight);

            double tipsLineWeight;
            double? tipsSecondaryLineWeight;
            double tipsTipsWeight;
            LineStyleHelper.GetEffectiveLineWeightByObjectType((IEvaluation)arrowView, UserDetailSettings.ProjectionArrowTipsType, LineWeight.Thick, null, out tipsLineWeight, out tipsSecondaryLineWeight, out tipsTipsWeight);

            DrawDoubleArrow(scene, arrowDir, arrowView, plane, leftPlane, rightPlane, isComposite, leftArrowStart, leftArrowEnd, rightArrowStart, rightArrowEnd, profilePlane, planes, planeExtent, arrowSize, isR3ExtentOffsetActive, selectionStyle, useStartForArrows, id, leftArrowChains, rightArrowChains, contourChains, topSideChains, effectiveTopContourRendering, outlineColor, lineWeight, secondaryLineWeight, tipsLineWeight);
        }

        /// <summary>
        /// Section arrows use the cut-line types for the line and tip weights and then draw through
        /// DrawDoubleArrow.
        /// </summary>
        public static void DrawCrossSectionArrow(DrawingScene scene, Direction arrowDir, IDrawingView arrowView, IPlane plane, IPlane leftPlane, IPlane rightPlane, bool isComposite, Point3D leftArrowStart, Point3D leftArrowEnd, Point3D rightArrowStart, Point3D rightArrowEnd, IPlane profilePlane, OblaLio.Collections.Pair<IPlane, BoxUV>[] planes, BoxUV planeExtent, double arrowSize, bool isR3ExtentOffsetActive, SelectionStyle selectionStyle, bool useStartForArrows, LineStyleId id, ICollection<ICollection<Point3D[]>> leftArrowChains, ICollection<ICollection<Point3D[]>> rightArrowChains, ICollection<ICollection<Point3D[]>> contourChains, ICollection<ICollection<Point3D[]>> topSideChains, ILineStyleRenderItem[] effectiveTopContourRendering, Color outlineColor)
        {
            double lineWeight;
            double? secondaryLineWeight;
            double unusedTipsWeight;
            LineStyleHelper.GetEffectiveLineWeightByObjectType((IEvaluation)arrowView, UserDetailSettings.CrossSectionCutLineType, LineWeight.Thick, null, out lineWeight, out secondaryLineWeight, out unusedTipsWeight);

            double tipsLineWeight;
            double? tipsSecondaryLineWeight;
            double tipsTipsWeight;
            LineStyleHelper.GetEffectiveLineWeightByObjectType((IEvaluation)arrowView, UserDetailSettings.CrossSectionCutLineTipsType, LineWeight.Thick, null, out tipsLineWeight, out tipsSecondaryLineWeight, out tipsTipsWeight);

            DrawDoubleArrow(scene, arrowDir, arrowView, plane, leftPlane, rightPlane, isComposite, leftArrowStart, leftArrowEnd, rightArrowStart, rightArrowEnd, profilePlane, planes, planeExtent, arrowSize, isR3ExtentOffsetActive, selectionStyle, useStartForArrows, id, leftArrowChains, rightArrowChains, contourChains, topSideChains, effectiveTopContourRendering, outlineColor, lineWeight, secondaryLineWeight, tipsLineWeight);
        }

        /// <summary>
        /// Draws a two-sided arrow (section or projection) with its plane, contours and arrow
        /// heads, in one of two layouts. When isEdgeOn is true, lines are drawn through the
        /// annotation line styles; otherwise translucent planes and plain black lines are drawn,
        /// with highlight colours for preselection and selection. Depth testing is off for the
        /// whole draw and restored in finally.
        /// </summary>
        public static void DrawDoubleArrow(DrawingScene scene, Direction arrowDir, IDrawingView arrowView, IPlane plane, IPlane leftPlane, IPlane rightPlane, bool isComposite, Point3D leftArrowStart, Point3D leftArrowEnd, Point3D rightArrowStart, Point3D rightArrowEnd, IPlane profilePlane, OblaLio.Collections.Pair<IPlane, BoxUV>[] planes, BoxUV planeExtent, double arrowSize, bool isR3ExtentOffsetActive, SelectionStyle selectionStyle, bool useStartForArrows, LineStyleId id, ICollection<ICollection<Point3D[]>> leftArrowChains, ICollection<ICollection<Point3D[]>> rightArrowChains, ICollection<ICollection<Point3D[]>> contourChains, ICollection<ICollection<Point3D[]>> topSideChains, ILineStyleRenderItem[] effectiveTopContourRendering, Color outlineColor, double lineWeight, double? secondaryLineWeight, double tipslineWeight)
        {
            if (arrowView == null)
                return;

            Direction leftNormal = LengthDimensionHelper.GetNormalDirection(((IHasFrame)leftPlane).DirZ.UnitVector, scene.ProjectionInverse.DirZ);
            Direction rightNormal = LengthDimensionHelper.GetNormalDirection(((IHasFrame)rightPlane).DirZ.UnitVector, scene.ProjectionInverse.DirZ);
            int oldDepthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);

            // The sheet normal is the plane of the arrow view's parent, which must be a planar
            // evaluation.
            Direction sheetNormal = ((IHasFrame)((IPlanarEvaluation)arrowView.Parent).Plane).DirZ;
            bool isEdgeOn = scene.ScreenDirZ.IsParallelTo(sheetNormal);
            // When the screen looks along the sheet normal and no extent offset is active,
            // isEdgeOn becomes whether the arrow direction lies in the sheet; for a composite
            // arrow it instead becomes whether the profile plane's normal is parallel to the
            // screen direction. When the screen does not look along the sheet normal, isEdgeOn
            // stays false.
            if (isEdgeOn && !isR3ExtentOffsetActive)
            {
                isEdgeOn = arrowDir.IsPerpendicularTo(sheetNormal);
                if (isComposite)
                    isEdgeOn = ((IHasFrame)profilePlane).DirZ.IsParallelTo(scene.ScreenDirZ);
            }

            bool useLineWeight = scene.IsLineWeightEnabled;
            if (!useLineWeight || Accuracy.LengthIsZero(lineWeight))
            {
                lineWeight = 0d;
                useLineWeight = false;
            }
            // A zero tips weight also turns weights off, so then the lines and the tips are both
            // drawn as hairlines.
            if (!useLineWeight || Accuracy.LengthIsZero(tipslineWeight))
            {
                tipslineWeight = 0d;
                useLineWeight = false;
            }

            try
            {
                // The plane colour is the border colour at alpha 90; its HLS copy is adjusted
                // below for highlight and selection.
                Color borderColor = Color.FromArgb(90, DrawingView.BorderColor);
                ColorHls outlineHls = (ColorHls)outlineColor;
                ColorHls planeHls = (ColorHls)borderColor;
                bool outlineIsGray = outlineHls.Saturation < 0.0001;
                bool planeIsGray = planeHls.Saturation < 0.0001;

                // In the isEdgeOn layout the top contour renderings, both arrow chains (with the
                // tips weight), and the top side chains are drawn in the outline colour, then each
                // side gets its arrow head through the side-offset helper, fed a single straight
                // segment from arrow start to end.
                if (isEdgeOn)
                {
                    foreach (ILineStyleRenderItem renderItem in effectiveTopContourRendering)
                    {
                        ICollection<ICollection<Point3D[]>> rendering = renderItem.GetRendering(!scene.IsLineWeightEnabled);
                        scene.DrawAnnotationLines(id, rendering, false, useLineWeight, lineWeight, secondaryLineWeight, outlineColor, selectionStyle);
                    }
                    scene.DrawAnnotationLines(id, leftArrowChains, false, useLineWeight, tipslineWeight, null, outlineColor, selectionStyle);
                    scene.DrawAnnotationLines(id, rightArrowChains, false, useLineWeight, tipslineWeight, null, outlineColor, selectionStyle);
                    scene.DrawAnnotationLines(id, topSideChains, false, useLineWeight, lineWeight, secondaryLineWeight, outlineColor, selectionStyle);

                    Point3D[][][] leftArrowLine = new Point3D[][][] { new Point3D[][] { new Point3D[] { leftArrowStart, leftArrowEnd } } };
                    Point3D[][][] rightArrowLine = new Point3D[][][] { new Point3D[][] { new Point3D[] { rightArrowStart, rightArrowEnd } } };
                    scene.DrawCrossSectionArrowSideOffsetHandleFromGeometry(arrowView, arrowSize, id, useStartForArrows ? leftArrowStart : leftArrowEnd, arrowDir, leftArrowLine, selectionStyle, outlineColor, leftPlane);
                    scene.DrawCrossSectionArrowSideOffsetHandleFromGeometry(arrowView, arrowSize, id, useStartForArrows ? rightArrowStart : rightArrowEnd, arrowDir, rightArrowLine, selectionStyle, outlineColor, rightPlane);
                }

                Color drawColor;
                // Preselection highlight: both colours get lightness 0.5 for primary and 0.6
                // otherwise. In the isEdgeOn layout nothing more is drawn. Otherwise the section
                // planes get a translucent fill, contours an 8-pixel translucent polyline, and the
                // chains, filled arrows and contours are drawn in black, contours 3 pixels wide
                // for primary and 1 pixel otherwise.
                if (selectionStyle.IsHighlight && scene.IsPreselectionChanged)
                {
                    float light = selectionStyle.IsPrimary ? 0.5f : 0.6f;
                    outlineHls.Light = light;
                    if (!outlineIsGray)
                        outlineHls.Saturation = 0.75f;
                    else
                        outlineHls.Hue = 120f;

                    planeHls.Light = light;
                    if (!planeIsGray)
                        planeHls.Saturation = 0.75f;
                    else
                        planeHls.Hue = 120f;

                    if (isEdgeOn)
                        return;

                    drawColor = Color.FromArgb(120, (Color)planeHls);
                    // A composite arrow fills each of its planes with its own extent; a simple
                    // arrow fills the one plane with planeExtent.
                    if (isComposite)
                    {
                        foreach (OblaLio.Collections.Pair<IPlane, BoxUV> planePair in planes)
                            scene.DrawPlane(planePair.First, planePair.Second, drawColor);
                    }
                    else
                    {
                        scene.DrawPlane(plane, planeExtent, drawColor);
                    }

                    drawColor = Color.FromArgb(120, (Color)outlineHls);
                    foreach (ICollection<Point3D[]> chain in contourChains)
                    {
                        foreach (Point3D[] polyline in chain)
                            scene.DrawPolyline(polyline, false, drawColor, 8f);
                    }

                    drawColor = Color.FromArgb(255, Color.Black);
                    foreach (ICollection<Point3D[]> chain in leftArrowChains)
                        scene.DrawLines(chain, 1f, -1, 1f, drawColor);
                    scene.DrawFilledArrow(drawColor, useStartForArrows ? leftArrowStart : leftArrowEnd, ((IHasFrame)leftPlane).DirZ, leftNormal, arrowSize, false, lineWeight, Direction.DirZ);
                    foreach (ICollection<Point3D[]> chain in rightArrowChains)
                        scene.DrawLines(chain, 1f, -1, 1f, drawColor);
                    scene.DrawFilledArrow(drawColor, useStartForArrows ? rightArrowStart : rightArrowEnd, ((IHasFrame)rightPlane).DirZ, rightNormal, arrowSize, false, lineWeight, Direction.DirZ);

                    float contourWidth = selectionStyle.IsPrimary ? 3f : 1f;
                    foreach (ICollection<Point3D[]> chain in contourChains)
                        scene.DrawLines(chain, contourWidth, -1, 1f, drawColor);
                    return;
                }

                // Not highlighted: secondary selection turns both colours light blue; otherwise
                // they are lightened to 0.75 and, unless grey, saturated to 0.875.
                if (selectionStyle.IsSecondary)
                {
                    outlineHls = new ColorHls(Color.LightBlue);
                    planeHls = new ColorHls(Color.LightBlue);
                }
                else
                {
                    outlineHls.Light = 0.75f;
                    if (!outlineIsGray)
                        outlineHls.Saturation = 0.875f;
                    else
                        outlineHls.Hue = 120f;

                    planeHls.Light = 0.75f;
                    if (!planeIsGray)
                        planeHls.Saturation = 0.875f;
                    else
                        planeHls.Hue = 120f;
                }

                // A primary selection, outside the isEdgeOn layout, gets translucent planes and a
                // 6-pixel translucent contour under the lines drawn next.
                if (selectionStyle.IsPrimary && !isEdgeOn)
                {
                    drawColor = Color.FromArgb(120, (Color)planeHls);
                    if (isComposite)
                    {
                        foreach (OblaLio.Collections.Pair<IPlane, BoxUV> planePair in planes)
                            scene.DrawPlane(planePair.First, planePair.Second, drawColor);
                    }
                    else
                    {
                        scene.DrawPlane(plane, planeExtent, drawColor);
                    }

                    drawColor = Color.FromArgb(120, (Color)outlineHls);
                    foreach (ICollection<Point3D[]> chain in contourChains)
                        scene.DrawLines(chain, 6f, -1, 1f, drawColor);
                }

                // Outside the isEdgeOn layout the chains, filled arrows and contours are always
                // drawn in opaque black at the default width (-1), whatever the selection state.
                if (!isEdgeOn)
                {
                    drawColor = Color.FromArgb(255, Color.Black);
                    foreach (ICollection<Point3D[]> chain in leftArrowChains)
                        scene.DrawLines(chain, -1f, -1, 1f, drawColor);
                    scene.DrawFilledArrow(drawColor, useStartForArrows ? leftArrowStart : leftArrowEnd, ((IHasFrame)leftPlane).DirZ, leftNormal, arrowSize, false, lineWeight, Direction.DirZ);
                    foreach (ICollection<Point3D[]> chain in rightArrowChains)
                        scene.DrawLines(chain, -1f, -1, 1f, drawColor);
                    scene.DrawFilledArrow(drawColor, useStartForArrows ? rightArrowStart : rightArrowEnd, ((IHasFrame)rightPlane).DirZ, rightNormal, arrowSize, false, lineWeight, Direction.DirZ);
                    foreach (ICollection<Point3D[]> chain in contourChains)
                        scene.DrawLines(chain, -1f, -1, 1f, drawColor);
                }
            }
            finally
            {
                DxWrapper.Gx.Device.SetDepthState(oldDepthState);
            }
        }

        /// <summary>
        /// Draws a sheet section arrow if it is valid and visible under the sheet's overrides. It
        /// returns false when the arrow is invalid, hidden, has no section plane in section space,
        /// or the static overload returns false.
        /// </summary>
        public bool DrawCrossSectionArrow(ICrossSectionArrow arrow, SelectionStyle selectionStyle, Color outlineColor)
        {
            if (!((IValidEvaluation)arrow).IsValid || !AppearanceHelper.IsVisible((IHasVisibility)arrow, (IHasVisualOverride)sheet))
                return false;

            CrossSectionArrowData data = arrow.Data;
            IPlane sectionPlane;
            if (!arrow.TryGetSectionPlaneInSectionSpace(out sectionPlane))
                return false;

            return DrawCrossSectionArrow(this, sectionPlane, arrow.ArrowView, data, arrow.IsR3ExtentOffsetActive, selectionStyle, arrow.LeftArrowChains, arrow.RightArrowChains, arrow.ContourChains, arrow.TopSideChains, arrow.EffectiveTopContourRendering, outlineColor);
        }

        /// <summary>
        /// Draws only the first VisibleImagesCount images of the annotation list; nothing is drawn
        /// when the window has no list for the sheet.
        /// </summary>
        private void RenderRefImages(IDrawingSheet sheet)
        {
            AnnotationRenderList annotationList = drawingWindow.GetAnnotationList(sheet);
            if (annotationList != null && annotationList.VisibleImagesCount > 0)
                DrawSheetImages(annotationList.Images, annotationList.VisibleImagesCount);
        }

        /// <summary>
        /// Each grid presentation on the sheet is drawn unselected through its own draw methods.
        /// </summary>
        private void RenderCarGridPresentations(IDrawingSheet sheet)
        {
            foreach (ICarGridPresentation presentation in ((IEvaluation)sheet).GetChildren<ICarGridPresentation>())
                CarGridPresentationDrawMethods.DrawCarGridPresentation((IEvaluation)presentation, this, SelectionStyle.None);
        }

        /// <summary>
        /// Draws the sheet's annotation list, dispatching each visible, undeleted item by type in a
        /// fixed order: tables, notes, leaders, virtual sharps, dimensions, then the draw-method
        /// extension. Block instances are held back and drawn after all other items. Section
        /// arrows, detail views and centre lines are drawn last, straight from the sheet's
        /// children. Items in the apply-command highlight list get their colour adjusted.
        /// </summary>
        private void RenderAnnotations(IDrawingSheet sheet, RenderPasses passes)
        {
            IEvaluation preselection = ((IHasSelection)((IHasRootContext)HostWindow).RootContext).Preselection;
            AnnotationRenderList annotationList = drawingWindow.GetAnnotationList(sheet);
            if (annotationList == null)
                return;

            // During the SheetImages pass (the format overlay), tables with a data source,
            // balloons, notes that depend on a view, and dimensions are skipped.
            bool renderingSheetImages = (passes & RenderPasses.SheetImages) != 0;
            List<AnnotationRenderItem> blockInstances = new List<AnnotationRenderItem>();
            // All annotation items are drawn inside one text setup scope, which is disposed before
            // the block instances are drawn.
            using (GraphicsTextSetup)
            {
                foreach (AnnotationRenderItem item in annotationList.Items)
                {
                    if (!item.visible || ((IDeleteStateProvider)item.annotation).IsDeleted)
                        continue;

                    Color color = item.color;
                    bool isHighlighted = ApplyCommandHighlightList.Contains(item.annotation);
                    if (isHighlighted)
                        color = LineStyle.TryAdjustColor(color);

                    OblaLio.Annotations.ITable table = item.annotation as OblaLio.Annotations.ITable;
                    // Suppressed tables and implicit reference tables are skipped here; implicit
                    // ones are drawn by RenderImplicitReferenceTables. A matching table always
                    // ends the dispatch for its item.
                    if (table != null && !((OblaLio.Annotations.IAnnotation)table).IsSuppressed && !(table is IImplicitReferenceTable))
                    {
                        if (!renderingSheetImages || !table.HasDataSource)
                            TableDrawMethods.DrawTable(table, this, preselection, SelectionStyle.None, color);
                        continue;
                    }

                    OblaLio.Annotations.INote note = item.annotation as OblaLio.Annotations.INote;
                    if (note != null && !((OblaLio.Annotations.IAnnotation)note).IsSuppressed && !(note is IImplicitReferenceNote))
                    {
                        // In the SheetImages pass, balloons and notes whose evaluated frame
                        // depends on any drawing view are not drawn.
                        if (renderingSheetImages)
                        {
                            if (note.IsBalloon)
                                continue;

                            OblaLio.Annotations.IEvaluatedAnnotationFrame frame = ((OblaLio.Annotations.IAnnotation)note).EvaluatedFrame;
                            if (frame != null)
                            {
                                ICollection<IEvaluation> determinants = ((IHasEvaluatedDeterminants<OblaLio.Annotations.IAnnotation>)frame).Determinants((OblaLio.Annotations.IAnnotation)note);
                                if (determinants != null && determinants.Any(determinant => determinant is IDrawingView))
                                    continue;
                            }
                        }

                        // A note tied to any invalid section arrow through its frame is not drawn
                        // at all.
                        bool hasInvalidArrow = OblaLio.Annotations.Note.GetNoteEvaluatedFrameDeterminants<DrawingViewSectionArrowsFrame, ICrossSectionArrow>(note)
                            .Any(arrow => !((IValidEvaluation)arrow).IsValid);
                        if (!hasInvalidArrow)
                            NoteDrawMethods.DrawNote(note, this, preselection, SelectionStyle.None, color);
                        continue;
                    }

                    OblaLio.Annotations.ILeader leader = item.annotation as OblaLio.Annotations.ILeader;
                    if (leader != null)
                    {
                        AnnotationLeaderDrawMethods.DrawLeader(leader, this, SelectionStyle.None, color);
                        continue;
                    }

                    // Virtual sharps ignore the item colour and always start from black.
                    IVirtualSharpPresentation virtualSharp = item.annotation as IVirtualSharpPresentation;
                    if (virtualSharp != null)
                    {
                        color = Color.Black;
                        if (isHighlighted)
                            color = LineStyle.TryAdjustColor(color);
                        VirtualSharpDrawMethods.DrawVirtualSharp((IEvaluation)virtualSharp, this, SelectionStyle.None, color);
                        continue;
                    }

                    IDimensionPresentation dimension = item.annotation as IDimensionPresentation;
                    if (dimension != null)
                    {
                        if (!renderingSheetImages)
                            DimensionPresentationDrawMethods.DrawDimensionPresentation((IEvaluation)dimension, this, SelectionStyle.None, color);
                        continue;
                    }

                    if (item.annotation is IBlockInstance)
                    {
                        blockInstances.Add(item);
                        continue;
                    }

                    // Any other annotation type is drawn through its registered extension, on its
                    // master, unselected; types without one are not drawn.
                    IDrawMethods drawMethods = DrawMethods.Manager.GetExtension(item.annotation);
                    if (drawMethods != null)
                        drawMethods.Draw(new DrawMethodsParams(Occurrence.GetMaster<IEvaluation>(item.annotation), this, SelectionStyle.None, ApplyCommandHighlightList.Contains(item.annotation)));
                }
            }

            foreach (AnnotationRenderItem item in blockInstances)
            {
                IDrawMethods drawMethods = DrawMethods.Manager.GetExtension(item.annotation);
                if (drawMethods != null)
                    drawMethods.Draw(new DrawMethodsParams(Occurrence.GetMaster<IEvaluation>(item.annotation), this, SelectionStyle.None, ApplyCommandHighlightList.Contains(item.annotation)));
            }

            // Every section arrow on the sheet except the current preselection is drawn in black,
            // adjusted when highlighted.
            foreach (ICrossSectionArrow arrow in ((IEvaluation)sheet).GetChildren<ICrossSectionArrow>())
            {
                if ((object)((IHasSelection)((IHasRootContext)HostWindow).RootContext).Preselection != (object)arrow)
                {
                    Color arrowColor = Color.Black;
                    if (ApplyCommandHighlightList.Contains((IEvaluation)arrow))
                        arrowColor = LineStyle.TryAdjustColor(arrowColor);
                    DrawCrossSectionArrow(arrow, SelectionStyle.None, arrowColor);
                }
            }

            foreach (IDetailViewPresentation detailView in ((IEvaluation)sheet).GetChildren<IDetailViewPresentation>())
            {
                Color detailColor = Color.Black;
                if (ApplyCommandHighlightList.Contains((IEvaluation)detailView))
                    detailColor = LineStyle.TryAdjustColor(detailColor);
                DrawDetailViewGraphics(((IHasDetailView)detailView).DetailViewGraphics, this, SelectionStyle.None, detailColor);
            }

            foreach (ICenterLine centerLine in ((IEvaluation)sheet).GetChildren<ICenterLine>())
            {
                Color centerLineColor = Color.Black;
                if (ApplyCommandHighlightList.Contains((IEvaluation)centerLine))
                    centerLineColor = LineStyle.TryAdjustColor(centerLineColor);
                DrawCenterLine((IEvaluation)centerLine, SelectionStyle.None, centerLineColor);
            }
        }

        /// <summary>
        /// Draws the sheet's implicit reference notes, then, except in the SheetImages pass, the
        /// visible bend dimension notes from each view's first implicit annotation container.
        /// </summary>
        private void RenderImplicitReferenceNotes(IDrawingSheet sheet, RenderPasses passes)
        {
            ICollection<IImplicitReferenceNote> notes = ((IEvaluation)sheet).GetChildren<IImplicitReferenceNote>();
            using (GraphicsTextSetup)
            {
                foreach (IImplicitReferenceNote note in notes)
                    NoteDrawMethods.DrawNote((OblaLio.Annotations.INote)note, this, (IEvaluation)null, SelectionStyle.None);
            }

            if ((passes & RenderPasses.SheetImages) != 0)
                return;

            foreach (IDrawingView view in sheet.Views)
            {
                // Only container 0 of each view is read; views without one, or with no bend notes
                // in it, are skipped.
                IImplicitAnnotationContainer container = ((IImplicitAnnotationContainerParent)view).GetImplicitAnnotationContainer(0);
                if (container == null)
                    continue;

                ICollection<IBendDimensionNote> bendNotes = ((IEvaluation)container).GetChildren<IBendDimensionNote>();
                if (bendNotes.Count == 0)
                    continue;

                using (GraphicsTextSetup)
                {
                    foreach (IBendDimensionNote bendNote in bendNotes)
                    {
                        if (AppearanceHelper.IsVisible((IHasVisibility)bendNote, VisualOverrides))
                            NoteDrawMethods.DrawNote((OblaLio.Annotations.INote)bendNote, this, (IEvaluation)null, SelectionStyle.None);
                    }
                }
            }
        }

        /// <summary>
        /// Draws a view's projection arrow and its visible notes, but only when the cached data is
        /// valid and its arrow view sits on this scene's sheet. Two arrows draw a full double
        /// arrow; any other count draws a single side arrow at the left start.
        /// </summary>
        public void RenderProjectionArrow(IDrawingViewProjectionArrow projectionArrow, SelectionStyle style)
        {
            DrawingView.CachedProjectionArrowData data = projectionArrow.ProjectionArrowData;
            if (!data.IsValid)
                return;

            IDrawingView arrowView = data.ArrowView;
            if (arrowView == null)
                return;

            if ((object)arrowView.Parent != (object)sheet)
                return;

            IPlane sectionPlane = data.SectionPlane;
            if (data.ArrowsCount == 2)
            {
                LineStyleId lineStyleId;
                LineStyleHelper.TryGetLineStyleFromObjectType(DetailSettingsHelper.GetSettings((IEvaluation)arrowView), UserDetailSettings.ProjectionArrowType, out lineStyleId);
                // The section plane stands in for the section, left and right planes; arrows are
                // not composite, the heads go at the starts, and there are no top side chains.
                DrawProjectionArrow(this, ((IHasFrame)sectionPlane).DirZ, arrowView, sectionPlane, sectionPlane, sectionPlane, false, data.LeftArrowStart, data.LeftArrowEnd, data.RightArrowStart, data.RightArrowEnd, null, null, data.PlaneExtent, data.ArrowSize, false, style, true, lineStyleId, data.LeftArrowChains, data.RightArrowChains, data.ContourChains, OblaLio.Collections.EmptyCollection<ICollection<Point3D[]>>.Default, data.EffectiveTopContourRendering, Color.Black);
            }
            else
            {
                DrawCrossSectionArrowSideOffsetHandleFromGeometry(arrowView, data.ArrowSize, SystemLineStyleId.SystemSolidId, data.LeftArrowStart, ((IHasFrame)sectionPlane).DirZ, data.LeftArrowChains, style, Color.Black, sectionPlane);
            }

            ICollection<IProjectionArrowNote> notes = ((IEvaluation)projectionArrow).GetChildren<IProjectionArrowNote>();
            if (notes.Count == 0)
                return;

            using (GraphicsTextSetup)
            {
                foreach (IProjectionArrowNote note in notes)
                {
                    if (AppearanceHelper.IsVisible((IHasVisibility)note, VisualOverrides))
                        NoteDrawMethods.DrawNote((OblaLio.Annotations.INote)note, this, (IEvaluation)null, style, Color.Black);
                }
            }
        }

        /// <summary>
        /// Projection arrows are collected from the visible views of every sheet in the parent,
        /// because RenderProjectionArrow keeps only those whose arrow view sits on this sheet.
        /// </summary>
        private void RenderProjectionArrows(IDrawingSheet sheet)
        {
            foreach (IDrawingSheet drawingSheet in sheet.Parent.Sheets)
            {
                foreach (IDrawingView view in drawingSheet.VisibleViews)
                {
                    IDrawingViewProjectionArrow projectionArrow = view.ProjectionArrow;
                    if (projectionArrow != null)
                        RenderProjectionArrow(projectionArrow, SelectionStyle.None);
                }
            }
        }

        /// <summary>
        /// Implicit reference tables are drawn here, after being skipped in RenderAnnotations.
        /// </summary>
        private void RenderImplicitReferenceTables(IDrawingSheet sheet)
        {
            foreach (IImplicitReferenceTable table in ((IEvaluation)sheet).GetChildren<IImplicitReferenceTable>())
                TableDrawMethods.DrawTable((OblaLio.Annotations.ITable)table, this, (IEvaluation)null, SelectionStyle.None);
        }

        /// <summary>
        /// A view with its own rendering mode uses it; a null view or one that follows its parent
        /// uses the window's mode.
        /// </summary>
        public RenderingMode EffectiveViewRenderingMode(IDrawingView view)
        {
            if (view != null && !view.UseParentRenderingMode)
                return view.RenderingMode;
            return (RenderingMode)HostWindow.RenderingMode;
        }

        /// <summary>
        /// Draws the view's bodies in the view's rendering mode. Clipping is set up only when the
        /// section decision asks for it, and DrawClipped then picks the view's own plane or the
        /// window plane. When printing shaded with vector edge overlay on, the bodies are drawn a
        /// second time in wireframe.
        /// </summary>
        private void RenderPart3DGeometryInView(IDrawingView view)
        {
            SectionOption sectionState;
            ClipSetupOptions clipOption;
            bool drawCrossCut;
            IPlane inwardSectionPlane;
            GetGlobalVariableCrossDrawingViewSectionState(view, out sectionState, out clipOption, out drawCrossCut, out inwardSectionPlane);

            // A null resource in a using statement is allowed, so the unclipped case simply
            // disposes nothing.
            using (clipOption != ClipSetupOptions.None ? new DrawClipped(this, view, ClipSetupOptions.ViewSectionPlane | ClipSetupOptions.WindowPlane) : null)
            {
                RenderingMode mode = EffectiveViewRenderingMode(view);
                RenderBodies(view, new IComponent[] { view }, view.RootPartMaster, view.TransformToSheet, mode);
                if (IsPrinting && mode == RenderingMode.Shaded && UserSettings.Default.OverlayVectorEdges)
                    RenderBodies(view, new IComponent[] { view }, view.RootPartMaster, view.TransformToSheet, RenderingMode.Wireframe);
            }
        }

        /// <summary>
        /// In drawing section mode, every visible view with a model is drawn shaded for the
        /// closest-point query; otherwise the base scene handles it.
        /// </summary>
        protected override void RunClosestPointVisible()
        {
            if (HostWindow.SectionMode == SectionMode.Drawing)
            {
                foreach (IDrawingView view in sheet.VisibleViews)
                {
                    if (view.RootPartMaster != null)
                        RenderBodies(view, new IComponent[] { view }, view.RootPartMaster, view.TransformToSheet, RenderingMode.Shaded);
                }
            }
            else
            {
                base.RunClosestPointVisible();
            }
        }

        /// <summary>
        /// Lazily yields, view by view, the visible meshes of each visible view with a model, each
        /// placed through that view's TransformToSheet.
        /// </summary>
        protected override IEnumerable<RenderBodyItem> WalkVisibleMeshes(IPart part)
        {
            foreach (IDrawingView view in sheet.VisibleViews)
            {
                if (view.RootPartMaster == null)
                    continue;

                foreach (RenderBodyItem item in base.WalkVisibleMeshes(part, view, new IComponent[] { view }, view.RootPartMaster, view.TransformToSheet))
                    yield return item;
            }
        }

        /// <summary>
        /// Draws one design section's cross sections and hatching through DrawTransformed, so
        /// section-space geometry is placed by the view's TransformToSheet.
        /// </summary>
        private void RenderBodyCrossSectionsInView(IDrawingView view, IDesignSection designSection)
        {
            Matrix transform = view.TransformToSheet;
            RenderList renderList = ((IAbstractView)view).GetRenderList(new RenderListBuildData(view, (IHostWindow)drawingWindow));
            DrawTransformed(transform, new Task(new DrawBodyCrossSectionsTask(this, designSection, renderList, view, true).Task));
        }

        /// <summary>
        /// Decides whether to draw the view's body geometry. For a view with a cross section or
        /// broken-out sections: a hardware-drawn view with an inward plane draws geometry only for
        /// total sections and otherwise draws a cross cut; other views draw geometry for total
        /// sections, or when the section result is missing or empty. A view without sections always
        /// draws its geometry.
        /// </summary>
        private void RenderPartInView(IDrawingView view)
        {
            if (view == null)
                return;

            bool renderGeometry = true;
            IViewCrossSectionInfo crossSectionInfo;
            if (view.TryGetOuterViewCrossSectionInfo(out crossSectionInfo) || view.HasBrokenOutSections)
            {
                if (HardwareDrawnDrawingViews.Contains(view))
                {
                    IPlane inwardPlane;
                    if (view.TryGetOuterInwardSectionPlane(out inwardPlane))
                    {
                        renderGeometry = view.HasTotalSections;
                        if (!renderGeometry)
                            DrawViewCrossCut(view, ClipSetupOptions.None, inwardPlane);
                    }
                }
                else
                {
                    renderGeometry = view.HasTotalSections;
                    ICrossSection crossSection;
                    if (view.TryGetOuterSection(out crossSection) && !renderGeometry)
                    {
                        IDesignSection designSection = DrawingSectionDatabase.Instance.DemandResult(view, crossSection);
                        if (designSection == null || designSection.IsEmpty)
                            renderGeometry = true;
                    }
                }
            }

            if (renderGeometry)
                RenderPart3DGeometryInView(view);
        }

        /// <summary>
        /// Draws one view's cross cut with the inward plane carried onto the sheet as the cut plane
        /// and the view's scene box as limits. The cut runs unclipped unless clipOption is exactly
        /// ViewSectionPlane or exactly WindowPlane. Hidden views and views without a model draw
        /// nothing. Cut planes and flags are reset in finally.
        /// </summary>
        private void DrawViewCrossCut(IDrawingView view, ClipSetupOptions clipOption, IPlane inwardCrossPlane)
        {
            if (view == null)
                return;

            if (!AppearanceHelper.IsVisible((IHasVisibility)view, (IHasVisualOverride)sheet) || view.RootPartMaster == null)
                return;

            bool unclipped = clipOption != ClipSetupOptions.ViewSectionPlane && clipOption != ClipSetupOptions.WindowPlane;
            CutPlaneFlags oldFlags = SetCutPlaneFlags(unclipped);
            Matrix transform = view.TransformToSheet;
            Box sceneBox = ((ISpinnable)view).GetSceneBox(transform);
            IPlane cutPlane = inwardCrossPlane.CreateTransformedCopy(transform);
            ClipDatumPlane[] clipPlanes = new ClipDatumPlane[] { new ClipDatumPlane(cutPlane, true, false, false, true, Color.Empty) };
            SetCutPlanes(sceneBox, clipPlanes, false);
            try
            {
                DrawCrossCutInternal(view, new IComponent[] { view }, view.RootPartMaster, transform, RenderingMode.Shaded, false);
            }
            finally
            {
                ResetCutPlane();
                ResetCutPlaneFlags(oldFlags);
            }
        }

        /// <summary>
        /// Draws section hatching and window cross sections for one view. Hatching is drawn only
        /// for views that are not hardware drawn, and only while clipped-body displays are not
        /// suspended: each region's cross section, and, unless the view is a composite aligned one,
        /// each broken-out section, from the section database.
        /// </summary>
        private void RenderSectionFillingInView(IDrawingView view, RenderPasses passes)
        {
            if (view == null)
                return;

            if ((passes & RenderPasses.SectionHatching) != 0 && !HardwareDrawnDrawingViews.Contains(view) && !GraphicsSceneContext.SuspendClippedBodyDisplays)
            {
                bool isCompositeAligned = ((IAnnotationView)view).IsCompositeAlignedCrossSectionView;
                foreach (IViewRegion region in view.WalkViewRegions(false))
                {
                    ICrossSection crossSection = region.CrossSection;
                    if (crossSection != null)
                    {
                        IDesignSection designSection = DrawingSectionDatabase.Instance.DemandResult(view, crossSection);
                        if (designSection != null && !designSection.IsEmpty)
                            RenderBodyCrossSectionsInView(view, designSection);
                    }

                    if (!isCompositeAligned)
                    {
                        foreach (ICrossSectionInfo brokenOut in region.BrokenOutSectionsList)
                        {
                            ICrossSection brokenOutSection = brokenOut.Subject;
                            if (brokenOutSection == null)
                                continue;

                            IDesignSection designSection = DrawingSectionDatabase.Instance.DemandResult(view, brokenOutSection);
                            if (designSection != null && !designSection.IsEmpty)
                                RenderBodyCrossSectionsInView(view, designSection);
                        }
                    }
                }
            }

            // Window cross sections are drawn only when the scene actually shows body cross
            // sections. A single-region section view shows them only when it has no area sections,
            // is the window's section path view, and its outward plane does not coincide with the
            // window plane; it is then clipped to the window plane.
            if ((passes & RenderPasses.CrossSections) != 0 && ActuallyShowBodyCrossSections)
            {
                ClipSetupOptions clipOptions = ClipSetupOptions.None;
                if (view.IsSingleRegionSectionView)
                {
                    if (view.HasAreaSections)
                        return;

                    try
                    {
                        if (drawingWindow.SectionPathView != view)
                            return;
                    }
                    catch (Exception)
                    {
                    }

                    IPlane windowPlane = ((IHasSectionSiteReadOnly)HostWindow).SectionPlaneInSectionSpace;
                    IPlane viewPlane;
                    view.TryGetOuterOutwardSectionPlane(out viewPlane);
                    if (Plane.Coincident(viewPlane, windowPlane))
                        return;

                    clipOptions = ClipSetupOptions.WindowPlane;
                }

                IDrawingView sectionPathView = drawingWindow.SectionPathView;
                // The section path view's meshes are brought up to date first, unless that view
                // was deleted.
                if (sectionPathView != null && !((IDeleteStateProvider)sectionPathView).IsDeleted)
                    CheckUpdateMeshSections(sectionPathView);

                using (new DrawClipped(this, view, clipOptions))
                {
                    RenderRootPartWindowCrossSection(view);
                }
            }
        }

        private void RenderRootPartWindowCrossSection(IDrawingView view)
        {
            base.RenderRootPartWindowCrossSection(view, new IComponent[] { view }, view.RootPartMaster, view.TransformToSheet);
        }

        /// <summary>
        /// Reports whether the view is a single-region area section view with an outward section
        /// plane, returning that plane. Layout datum sketches are drawn for cross-section info
        /// created in a version above 131 and layout annotations above 161; with no info both are
        /// true. Every other view fails.
        /// </summary>
        internal static bool GetDrawingSectionalViewSketchRendingParameters(IDrawingView view, out IPlane rootMasterPlane, out bool drawLayoutDatumSketches, out bool drawLayoutAnnotations)
        {
            IViewCrossSectionInfo crossSectionInfo;
            if (view.TryGetSingleRegionAreaSectionViewInfo(out crossSectionInfo) && view.TryGetOuterOutwardSectionPlane(out rootMasterPlane))
            {
                drawLayoutDatumSketches = crossSectionInfo == null || (int)((IVersionedEvaluation)crossSectionInfo).CreatedInVersion > 131;
                drawLayoutAnnotations = crossSectionInfo == null || (int)((IVersionedEvaluation)crossSectionInfo).CreatedInVersion > 161;
                return true;
            }
            return TryGetHelper.Failed<IPlane, bool, bool>(out rootMasterPlane, out drawLayoutDatumSketches, out drawLayoutAnnotations);
        }

        /// <summary>
        /// Sketches in a single-region area section view are drawn unclipped; any other view is
        /// clipped to its own section plane when it has one.
        /// </summary>
        private void RenderSketchesInView(IDrawingView view, IPlane viewSketchPlane)
        {
            if (view == null)
                return;

            IPlane sectionPlane;
            bool drawLayoutDatumSketches;
            bool drawLayoutAnnotations;
            bool clip = !GetDrawingSectionalViewSketchRendingParameters(view, out sectionPlane, out drawLayoutDatumSketches, out drawLayoutAnnotations);

            using (clip ? new DrawClipped(this, view, ClipSetupOptions.ViewSectionPlane) : null)
            {
                RenderRootPartSketches(view, new IComponent[] { view }, view.RootPartMaster, view.TransformToSheet, viewSketchPlane, false);
            }
        }

        /// <summary>
        /// Reference images in a view follow the same clipping decision as its bodies;
        /// single-region area section views draw none.
        /// </summary>
        private void RenderRefImagesInView(IDrawingView view)
        {
            if (view == null || view.IsSingleRegionAreaSectionView)
                return;

            SectionOption sectionState;
            ClipSetupOptions clipOption;
            bool drawCrossCut;
            IPlane inwardSectionPlane;
            GetGlobalVariableCrossDrawingViewSectionState(view, out sectionState, out clipOption, out drawCrossCut, out inwardSectionPlane);

            using (clipOption != ClipSetupOptions.None ? new DrawClipped(this, view, ClipSetupOptions.ViewSectionPlane | ClipSetupOptions.WindowPlane) : null)
            {
                base.RenderRefImages(view, new IComponent[] { view }, view.RootPartMaster, view.TransformToSheet);
            }
        }

        private void RenderCustomObjectsInView(IDrawingView view)
        {
            if (view != null)
                RenderCustomObjects(view, new IComponent[] { view }, view.RootPartMaster, view.TransformToSheet);
        }

        private void RenderExtensionObjectsInView(IDrawingView view)
        {
            if (view != null)
                RenderExtensionObjects(view, new IComponent[] { view }, view.RootPartMaster, view.TransformToSheet);
        }

        private void RenderBlockingEntitiesInView(IDrawingView view)
        {
            if (view != null)
                RenderBlockingObjects(view, new IComponent[] { view }, view.RootPartMaster, view.TransformToSheet);
        }

        /// <summary>
        /// Draws datums. In a single-region area section view the section plane is carried onto the
        /// sheet and datums are drawn unclipped, or not at all when layout datum sketches are off.
        /// Other views pass no section plane and are clipped to their own section plane.
        /// </summary>
        private void RenderDatumsInView(IDrawingView view, IPlane viewSketchPlane)
        {
            if (view == null)
                return;

            IPlane sectionPlane;
            bool drawLayoutDatumSketches;
            bool drawLayoutAnnotations;
            bool clip = false;
            if (GetDrawingSectionalViewSketchRendingParameters(view, out sectionPlane, out drawLayoutDatumSketches, out drawLayoutAnnotations))
            {
                sectionPlane = sectionPlane.CreateTransformedCopy(view.TransformToSheet);
            }
            else
            {
                sectionPlane = null;
                drawLayoutAnnotations = true;
                drawLayoutDatumSketches = true;
                clip = true;
            }

            if (!drawLayoutDatumSketches)
                return;

            using (clip ? new DrawClipped(this, view, ClipSetupOptions.ViewSectionPlane) : null)
            {
                RenderRootPartDatums(view, new IComponent[] { view }, view.RootPartMaster, view.TransformToSheet, false, sectionPlane, viewSketchPlane, drawLayoutAnnotations, false);
            }
        }

        private void RenderSpotWeldsInView(IDrawingView view)
        {
            if (view == null)
                return;
            RenderRootPartSpotWelds(view, new IComponent[] { view }, view.RootPartMaster, view.TransformToSheet);
        }

        private void RenderWeldObjectsInView(IDrawingView view)
        {
            if (view == null)
                return;
            RenderRootPartWeldObjects(view, new IComponent[] { view }, view.RootPartMaster, view.TransformToSheet);
        }

        private void RenderDatumTargetsInView(IDrawingView view)
        {
            if (view == null)
                return;
            RenderRootPartDatumTargets(view, new IComponent[] { view }, view.RootPartMaster, view.TransformToSheet);
        }

        private void RenderDatumReferenceFramesInView(IDrawingView view)
        {
            if (view == null)
                return;
            RenderRootPartDatumReferenceFrames(view, new IComponent[] { view }, view.RootPartMaster, view.TransformToSheet);
        }

        private void RenderFeaturesInView(IDrawingView view)
        {
            if (view == null)
                return;
            RenderRootPartFeatures(view, new IComponent[] { view }, view.RootPartMaster, view.TransformToSheet);
        }

        private void RenderTracelinesInView(IDrawingView view)
        {
            if (view == null)
                return;
            RenderRootPartTracelines(view, new IComponent[] { view }, view.RootPartMaster, view.TransformToSheet);
        }

        private void RenderSheetMetalMarkersInView(IDrawingView view)
        {
            if (view == null)
                return;
            RenderRootPartSheetMetalMarkers(view, new IComponent[] { view }, view.RootPartMaster, view.TransformToSheet);
        }

        /// <summary>
        /// For a face inside a sectioned view, the face is taken into model space and its body is
        /// looked up in that view's section result. A non-empty result gives Sectioned with the
        /// body's section, or NotSectioned when the body was not cut. The transform is the view's
        /// TransformToSheet. Faces outside sectioned views, or with no usable section, go to the
        /// base scene.
        /// </summary>
        protected override FaceSectionDisplayStatus GetFaceSectionDisplayData<TFace>(bool isExplicit, TFace desFace, out TFace sectionFace, out IBodySection[] bodySection, out Matrix transFromSectionSpace, bool wantSectionPlane, out IPlane thisSectionPlane)
        {
            IDrawingView view = DrawingSheetHelper.TryGetViewOfOccurrence((IEvaluation)desFace, true);
            IViewCrossSectionInfo crossSectionInfo;
            if (view != null && view.TryGetOuterViewCrossSectionInfo(out crossSectionInfo))
            {
                sectionFace = GetFaceInSectionSpace<TFace>(desFace, out transFromSectionSpace);
                ICrossSection crossSection = ((ICrossSectionInfo)crossSectionInfo).Subject;
                if (crossSection != null)
                {
                    IDesignBody body = sectionFace.Parent;
                    IDesignSection designSection = DrawingSectionDatabase.Instance.DemandResult(view, crossSection);
                    if (designSection != null && !designSection.IsEmpty)
                    {
                        // The section plane is only built when the caller asks for it; otherwise
                        // it is null.
                        thisSectionPlane = wantSectionPlane ? designSection.SectionPlane.CreateTransformedCopy(view.TransformToSheet) : null;
                        transFromSectionSpace = view.TransformToSheet;

                        IBodySection section;
                        if (designSection.TryGetBodySection(body, out section))
                        {
                            bodySection = new IBodySection[] { section };
                            return FaceSectionDisplayStatus.Sectioned;
                        }
                        bodySection = null;
                        return FaceSectionDisplayStatus.NotSectioned;
                    }
                }
            }
            return base.GetFaceSectionDisplayData<TFace>(isExplicit, desFace, out sectionFace, out bodySection, out transFromSectionSpace, wantSectionPlane, out thisSectionPlane);
        }

        /// <summary>
        /// Takes the face into model space, and returns the transform of the instance path it went
        /// through, so callers can place section geometry back.
        /// </summary>
        protected override TDesignFace GetFaceInSectionSpace<TDesignFace>(TDesignFace desFace, out Matrix transFromSectionSpace)
        {
            IList<IInstance> instancePath;
            desFace = DrawingViewHelper.ConvertToModelSpace<TDesignFace>(desFace, out instancePath);
            transFromSectionSpace = TransformInstance.GetInstancePathTransform(instancePath);
            return desFace;
        }

        public override bool IsTextScaleIndependent
        {
            get { return false; }
        }

        /// <summary>
        /// A null evaluation falls back to the window's root part, and the view is the one that
        /// shows that occurrence.
        /// </summary>
        public override IAbstractView GetAppropriateView(IEvaluation eval)
        {
            if (eval == null)
                eval = CurrentPartHelper.GetRootPart(HostWindow);
            return DrawingSheetHelper.TryGetViewOfOccurrence(eval, true);
        }

        /// <summary>
        /// Collects the sketch display cleaners and the line-style keys still in use for the sheet.
        /// Every sketch of every part in each root part's tree is checked once per view showing
        /// that root. The paper-space sketch and block instances, followed down through nested
        /// blocks, add their own. A deleted sheet adds nothing.
        /// </summary>
        public override void CheckSketchDisplayGraphics(IEvaluation evalForDetailSettings, OblaLio.Collections.Set<Action<OblaLio.Collections.Set<LineStyleRenderingKey>>> displayCleaners, OblaLio.Collections.Set<LineStyleRenderingKey> keysInUse)
        {
            if (((IDeleteStateProvider)sheet).IsDeleted)
                return;

            foreach (IPart rootPartMaster in sheet.RootPartMasters)
            {
                // The view count is only a capacity hint; the list keeps the views whose root
                // master is this one, compared by reference.
                List<IDrawingView> views = new List<IDrawingView>(sheet.Views.Count());
                foreach (IDrawingView view in sheet.Views)
                {
                    if ((object)view.RootPartMaster == (object)rootPartMaster)
                        views.Add(view);
                }

                foreach (IPart partMaster in rootPartMaster.WalkPartMasters)
                {
                    foreach (OblaLio.Sketch.ISketchCurveContainer sketch in OblaLio.Sketch.SketchHelper.WalkPartSketches(partMaster, true))
                    {
                        foreach (IDrawingView view in views)
                            base.CheckSketchDisplayGraphics(sketch, view, evalForDetailSettings, VisualOverrides, displayCleaners, keysInUse, view.BoundaryType != 0);
                    }
                }
            }

            ICollection<Action<OblaLio.Collections.Set<LineStyleRenderingKey>>> paperSpaceCleaners = RenderSketchItem.GetDisplayCleaner((OblaLio.Sketch.ISketchCurveContainer)sheet.PaperSpaceSketch);
            if (paperSpaceCleaners != null)
            {
                displayCleaners.AddRange(paperSpaceCleaners);
                keysInUse.Add(new LineStyleRenderingKey((IAbstractView)null, (IEvaluation)sheet.PaperSpaceSketch, evalForDetailSettings, VisualOverrides, false));
            }

            foreach (IBlockInstance blockInstance in ((IEvaluation)sheet).GetChildren<IBlockInstance>())
                RecurseContainsGraphicsForBlockInstances(blockInstance, this, evalForDetailSettings, displayCleaners, keysInUse);
        }

        /// <summary>
        /// Adds a block instance's cleaners and key, which uses the instance's model-scale
        /// transform, then recurses into the instances inside its block.
        /// </summary>
        private static void RecurseContainsGraphicsForBlockInstances(IBlockInstance instance, DrawingScene scene, IEvaluation evalForDetailSettings, OblaLio.Collections.Set<Action<OblaLio.Collections.Set<LineStyleRenderingKey>>> displayCleaners, OblaLio.Collections.Set<LineStyleRenderingKey> keysInUse)
        {
            ICollection<Action<OblaLio.Collections.Set<LineStyleRenderingKey>>> cleaners = RenderSketchItem.GetDisplayCleaner((OblaLio.Sketch.ISketchCurveContainer)instance.BlockOccurrence);
            if (cleaners != null)
            {
                displayCleaners.AddRange(cleaners);
                keysInUse.Add(new LineStyleRenderingKey(1d, (IEvaluation)instance.BlockOccurrence, evalForDetailSettings, scene.VisualOverrides, ((OblaLio.Annotations.IAnnotation)instance).TransformToModelScale, default(PersistentId)));
            }

            foreach (IBlockInstance child in ((IEvaluation)instance.Block).GetChildren<IBlockInstance>())
                RecurseContainsGraphicsForBlockInstances(child, scene, evalForDetailSettings, displayCleaners, keysInUse);
        }

        /// <summary>
        /// Prints format sheet images first, under the overlay transform pushed and popped around
        /// the recursive call, then the sheet's own images, so the sheet's images are drawn after
        /// those of its format.
        /// </summary>
        private void PrintRefImagesRecursively(IDrawingSheet sheet)
        {
            IFormatOverlay formatOverlay;
            IDrawingSheet formatSheet;
            if (sheet.TryGetFormatOverlay(out formatOverlay) && (formatSheet = ((IDrawingOverlay)formatOverlay).Source) != null)
            {
                using (ImplicitReferenceNote.SuppressImplicitReferenceNoteOriginals((IEvaluation)sheet))
                using (ImplicitReferenceTable.SuppressImplicitReferenceTableOriginals((IEvaluation)sheet))
                {
                    Matrix transform = ((ITransformInstance)formatOverlay).Transform;
                    bool isTransformed = !transform.IsIdentity;
                    if (isTransformed)
                        PushTransform();
                    try
                    {
                        if (isTransformed)
                            AddTransform(transform);
                        PrintRefImagesRecursively(formatSheet);
                    }
                    finally
                    {
                        if (isTransformed)
                            PopTransform();
                    }
                }
            }
            RenderRefImages(sheet);
        }

        /// <summary>
        /// Sheet images are printed before the shaded content because the Sheet pass leaves them
        /// out while printing.
        /// </summary>
        protected override void PrintShaded()
        {
            PrintRefImagesRecursively(sheet);
            base.PrintShaded();
        }

        /// <summary>
        /// Re-picks a sketch curve through its render item. The section plane follows the drawing
        /// rules: paper-space curves use the window plane when not sketching on a part; curves in a
        /// view use it only when sketching on that view's active root part, carried by
        /// transToMaster. An unknown container gives an empty hit.
        /// </summary>
        protected override SelectionHit UpdateSketchHit(OblaLio.Sketch.ISketchCurve windowSpaceSketchCurve, SelectionHit masterHit, ICursorRay masterRay, Matrix transToMaster)
        {
            OblaLio.Sketch.ISketchCurveContainer container = windowSpaceSketchCurve.Parent;
            RenderSketchItem sketchItem;
            if (!TryGetSketchItem(container, out sketchItem))
                return SelectionHit.Empty;

            IPlane sectionPlane;
            IDrawingView view = Occurrence.GetRootInstance((IEvaluation)windowSpaceSketchCurve) as IDrawingView;
            if (view == null)
            {
                sectionPlane = drawingWindow.ShowSection && !drawingWindow.SketchingOnPart ? drawingWindow.SectionPlane : null;
            }
            else
            {
                sectionPlane = drawingWindow.ShowSection && drawingWindow.SketchingOnPart && (object)drawingWindow.ActiveContext.Object == (object)view.RootPart ? drawingWindow.SectionPlane : null;
                if (sectionPlane != null)
                    sectionPlane = sectionPlane.CreateTransformedCopy(transToMaster);
            }
            return sketchItem.UpdateHit(this, masterHit, masterRay, sectionPlane, (ICustomSelection)this);
        }

        /// <summary>
        /// Picks on the sheet: its reference images and paper space sketch, then each visible view
        /// (its frame and section hits, and the model it shows, picked in model space and turned
        /// into sheet hits), the way Render draws them. Hits the window does not accept are removed.
        /// </summary>
        protected override SelectionHitList GetSelectionHitListCore(ICursorRay cursorRay, SelectionHitListParams param)
        {
            // The whole pick runs under a document read lock, released when the using block ends.
            using (new Document.TraversalLock(OblaLio.LockType.Read))
            {
                if (!IsComplete)
                    return new SelectionHitList();

                // The list starts with an empty hit, so it is never empty even when nothing is
                // picked.
                SelectionHitList hitList = SelectionHitList.CreateWithEmptyHit();

                hitList.AddRange(SelectSheetRefImages(cursorRay));

                // Paper space sketch curves, with the window section plane only when not sketching
                // on a part, as RenderPaperSpaceSketchCurves draws them.
                RenderSketchItem paperSketchItem;
                if (drawingWindow.TryGetDrawingSpecificSketchItem(sheet, out paperSketchItem))
                {
                    bool showConstructionOffPlane = ((IUserDetailSettings)DetailSettingsHelper.GetSettings((IEvaluation)drawingWindow.Object)).ShowConstructionCurvesOffPlane;
                    IPlane paperSectionPlane = !drawingWindow.SketchingOnPart && drawingWindow.ShowSection ? drawingWindow.SectionPlane : null;
                    hitList.AddRange(paperSketchItem.Select(cursorRay, true, showConstructionOffPlane, this, paperSectionPlane, false, GetCrossSize()));
                }

                // The sketch section plane is used only while sketching on a part with the section
                // shown, and only in the view of the active root part.
                IPlane sketchPlane = drawingWindow.SketchingOnPart && drawingWindow.ShowSection ? drawingWindow.SectionPlaneInSectionSpace : null;
                foreach (IDrawingView view in sheet.VisibleViews)
                {
                    ISelectable selectableView = view as ISelectable;
                    if (selectableView != null)
                    {
                        SelectionHitList viewHits = selectableView.GetHitListOrNull(this, cursorRay);
                        if (viewHits != null)
                            hitList.AddRange(viewHits);
                    }

                    // Views without a model, and aligned-section sub-views whose composite cross
                    // section is not valid, show no model to pick.
                    if (view.RootPartMaster == null)
                        continue;
                    if (view.IsAlignedSectionSubView && !view.IsCompositeCrossSectionValid)
                        continue;

                    bool isActive = (object)drawingWindow.ActiveContext.Object == (object)view.RootPart;
                    IPlane viewSketchPlane = isActive ? sketchPlane : null;
                    IPlane sectionalViewPlane;
                    bool drawLayoutDatumSketches;
                    bool drawLayoutAnnotations;
                    bool isSectionalView = GetDrawingSectionalViewSketchRendingParameters(view, out sectionalViewPlane, out drawLayoutDatumSketches, out drawLayoutAnnotations);

                    // The cursor ray is carried into the view's model space once and reused for
                    // both model and sketch picking.
                    ICursorRay modelRay = cursorRay.CreateTransformedCopy(view.TransformToModel);
                    IInstance[] viewPath = new IInstance[] { view };
                    if (IsDrawingViewModelGeometrySelectable(view))
                    {
                        RenderList renderList = ((IAbstractView)view).GetRenderList(new RenderListBuildData(view, (IHostWindow)drawingWindow));
                        SelectionHitList modelHits = GetModelHitList(renderList, view.TransformToSheet, modelRay, isSectionalView ? sectionalViewPlane : null, viewSketchPlane, param);
                        ConvertToPaperHits(hitList, modelHits, viewPath, view.TransformToSheet, cursorRay);
                    }
                    else if (isSectionalView)
                    {
                        // Without model geometry, the sketch curves on the section plane of a
                        // sectional view can still be picked.
                        SelectionHitList sketchHits = GetModelSketchCurveHitList(view, modelRay, sectionalViewPlane.CreateTransformedCopy(view.TransformToSheet), viewSketchPlane);
                        ConvertToPaperHits(hitList, sketchHits, viewPath, view.TransformToSheet, cursorRay);
                    }
                }

                ApplyWindowSelectionFilter(hitList);
                return hitList;
            }
        }

        /// <summary>
        /// Picks the view's render list with the model-space ray and both optional planes.
        /// </summary>
        private SelectionHitList GetModelHitList(RenderList renderList, Matrix rootPartToWindowTransform, ICursorRay cursorRay, IPlane sectionalViewPlane, IPlane windowSketchPlane, SelectionHitListParams param)
        {
            return SelectPart(renderList, rootPartToWindowTransform, cursorRay, param, sectionalViewPlane, windowSketchPlane, true);
        }

        /// <summary>
        /// Picks only sketch curves, filtered by the section plane carried from paper into model
        /// space. Any missing input gives an empty list.
        /// </summary>
        private SelectionHitList GetModelSketchCurveHitList(IDrawingView view, ICursorRay rootPartMasterRay, IPlane filterPlaneInPaperSpace, IPlane viewSketchPlane)
        {
            if (filterPlaneInPaperSpace == null || rootPartMasterRay == null || view == null)
                return new SelectionHitList();

            RenderList renderList = ((IAbstractView)view).GetRenderList(new RenderListBuildData(view, (IHostWindow)drawingWindow));
            return SelectSketches(renderList, rootPartMasterRay, filterPlaneInPaperSpace.CreateTransformedCopy(view.TransformToModel), viewSketchPlane);
        }

        /// <summary>
        /// Turns model-space hits into sheet hits. Empty hits are dropped and annotation handles
        /// pass unchanged. When the view path leads to a view, that view can reject the hit, using
        /// a ray carried into its model space (cached between hits of the same view) for hits not
        /// yet tied to a view, and the paper ray otherwise. Hits that throw NotSupportedException
        /// are dropped.
        /// </summary>
        private static void ConvertToPaperHits(SelectionHitList paperHits, IEnumerable<SelectionHit> modelHits, IInstance[] viewPath, Matrix transFromMaster, ICursorRay paperSpaceRay)
        {
            if (paperHits == null || modelHits == null)
                return;

            IDrawingView cachedView = null;
            ICursorRay cachedRay = null;
            foreach (SelectionHit hit in modelHits)
            {
                if (hit.IsEmpty)
                    continue;

                if (hit.TargetEvaluation is IAnnotationSelectionHandle)
                {
                    paperHits.Add(hit);
                    continue;
                }

                try
                {
                    IDrawingView hitView = DrawingSheetHelper.TryGetViewOfOccurrence(hit.TargetEvaluation, true);
                    IDrawingView pathView;
                    if (DrawingViewHelper.TryGetViewFromPathToModelSpace(viewPath, out pathView))
                    {
                        ICursorRay ray;
                        if (hitView == null)
                        {
                            if (pathView == cachedView)
                            {
                                ray = cachedRay;
                            }
                            else
                            {
                                ray = paperSpaceRay.CreateTransformedCopy(pathView.TransformToModel);
                                cachedRay = ray;
                                cachedView = pathView;
                            }
                        }
                        else
                        {
                            ray = paperSpaceRay;
                        }

                        if (pathView.RejectSelection(hit.TargetEvaluation, hit.ApproximatePoint, ray))
                            continue;
                    }

                    // Hits already tied to a view are kept as they are; the rest become occurrence
                    // hits through the view path and transform.
                    if (hitView != null)
                        paperHits.Add(hit);
                    else
                        paperHits.Add(hit.ConvertToOccurrenceHit(viewPath, transFromMaster));
                }
                catch (NotSupportedException)
                {
                }
            }
        }

        /// <summary>
        /// Returns the shared empty list, so this path never yields annotation hits.
        /// </summary>
        protected override SelectionHitList SelectAnnotation(IPart rootPart, IPart currentPart, ICursorRay cursorRay)
        {
            return emptyHitList;
        }

        /// <summary>
        /// Picks the visible sheet images. A selected image that is not fully locked (both low Lock
        /// bits set) can also yield transform handle hits, added before the image's own hit.
        /// </summary>
        private SelectionHitList SelectSheetRefImages(ICursorRay cursorRay)
        {
            SelectionHitList hits = new SelectionHitList();
            AnnotationRenderList annotationList = drawingWindow.GetAnnotationList(sheet);
            if (annotationList != null)
            {
                IDrawMethods drawMethods = DrawMethods.Manager.GetExtension(typeof(IRefImage));
                SelectedByEvalType selectedImages;
                HostWindow.Selected.TryGetValue(typeof(RefImage), out selectedImages);
                CursorRay ray = (CursorRay)cursorRay;
                IRefImage[] images = annotationList.Images;
                for (int index = 0; index < annotationList.VisibleImagesCount; index++)
                {
                    IRefImage image = images[index];
                    SelectionType selectionType;
                    SelectionHitList transformHits;
                    if (((int)image.Lock & 3) != 3 && selectedImages != null && selectedImages.TryGetValue((IEvaluation)image, out selectionType) &&
                        TryGetRefImage2DTransformHelper(image, ray, Matrix.Identity, RefImage2DTransformType.All, out transformHits))
                        hits.AddRange(transformHits);

                    SelectionHit hit = drawMethods.GetSelectionHit((IEvaluation)image, ray);
                    if (hit != null)
                        hits.Add(hit);
                }
            }
            return hits;
        }

        public override void CleanupAfterDXFExport()
        {
        }

        /// <summary>
        /// Draws a visible centre line in its line style. Weights are used only when enabled and
        /// the screen looks straight down Z; a zero weight turns them off.
        /// </summary>
        public override void DrawCenterLine(IEvaluation subject, SelectionStyle selectionStyle, Color color)
        {
            ICenterLine centerLine = subject as ICenterLine;
            if (centerLine == null)
                return;

            if (!AppearanceHelper.IsVisible((IHasVisibility)centerLine, VisualOverrides))
                return;

            ICollection<ICollection<Point3D[]>> lineChains = centerLine.RenderedLineChains.GetRendering(!IsLineWeightEnabled);
            if (lineChains == null)
                return;

            IDetailSettings settings = DetailSettingsHelper.GetSettings(subject);
            double lineWeight;
            double? secondaryLineWeight;
            double tipsLineWeight;
            LineStyleHelper.GetEffectiveLineWeightByObjectType((IEvaluation)centerLine, UserDetailSettings.CenterLinesType, LineWeight.Thin, null, out lineWeight, out secondaryLineWeight, out tipsLineWeight);

            bool isPlanView = ScreenDirZ.IsParallelTo(Direction.DirZ);
            bool useLineWeight = IsLineWeightEnabled & isPlanView;
            if (!useLineWeight || Accuracy.LengthIsZero(lineWeight))
            {
                lineWeight = 0d;
                useLineWeight = false;
            }

            LineStyleId lineStyleId;
            LineStyleHelper.TryGetLineStyleFromObjectType(settings, UserDetailSettings.CenterLinesType, out lineStyleId);
            DrawAnnotationLines(lineStyleId, lineChains, false, useLineWeight, lineWeight, secondaryLineWeight, color, selectionStyle);
        }

        /// <summary>
        /// Looks up the first face centre line the sheet's table holds for the geometric, returning
        /// it with its sheet transform and cross flag. Outputs are reset first, so a false return
        /// leaves a null line, identity transform and false.
        /// </summary>
        public override bool TryGetCenterLineEvalForGeometric(IGeometric geometric, out IEvaluation centerLine, out Matrix transform, out bool isCross)
        {
            centerLine = null;
            transform = Matrix.Identity;
            isCross = false;
            if (sheet == null)
                return false;
            if (geometric == null)
                return false;

            ICenterLine faceCenterLine = sheet.CenterLinesTable.GetFirstFaceCenterLine(geometric);
            if (faceCenterLine == null)
                return false;

            centerLine = faceCenterLine;
            transform = faceCenterLine.TransformToSheet;
            isCross = faceCenterLine.Geometry.IsCross;
            return true;
        }

        public bool IsDrawingViewSectionGeometrySelectable(IDrawingView view)
        {
            return drawingWindow.IsDrawingViewSectionGeometrySelectable(view);
        }

        public bool IsDrawingViewModelGeometrySelectable(IDrawingView view)
        {
            return drawingWindow.IsDrawingViewModelGeometrySelectable(view);
        }

        public ICollection<IDrawingView> HardwareDrawnDrawingViews
        {
            get { return drawingWindow.HardwareDrawnDrawingViews; }
        }

        /// <summary>
        /// True when the projection tilts the sheet: the absolute dot product of the projection's Z
        /// and world Z is below 0.9999. A 2-degree tilt gives 0.99939 and counts as rotated; a tilt
        /// under about 0.8 degree does not.
        /// </summary>
        private bool DrawingSceneHas3DRotation
        {
            get
            {
                Matrix projection = Projection;
                if (projection == null)
                    return false;
                return Math.Abs(Vector.Dot(projection.DirZ, Direction.DirZ)) < 0.9999;
            }
        }

        /// <summary>
        /// Hardware hidden line is used only for hidden or wireframe modes, never for views with
        /// area sections, always when the sheet is rotated, and otherwise only for views the window
        /// draws in hardware. has3Drotation is filled in for the shaded case and for hidden or
        /// wireframe views without area sections.
        /// </summary>
        public override bool UseHardwareHiddenLineForView(IAbstractView view, out bool has3Drotation)
        {
            has3Drotation = false;
            RenderingMode mode = (RenderingMode)HostWindow.RenderingMode;
            IDrawingView drawingView = view as IDrawingView;
            if (drawingView != null)
                mode = EffectiveViewRenderingMode(drawingView);

            bool isHidden = OblaLio.Modeler.RenderingModeHelper.IsHiddenMode(mode);
            bool isWireframe = OblaLio.Modeler.RenderingModeHelper.IsWireframeRenderingMode(mode);
            if (!isHidden && !isWireframe)
            {
                has3Drotation = DrawingSceneHas3DRotation;
                return false;
            }

            if (drawingView != null && drawingView.HasAreaSections)
                return false;

            has3Drotation = DrawingSceneHas3DRotation;
            if (has3Drotation)
                return true;

            return drawingView != null && HardwareDrawnDrawingViews != null && HardwareDrawnDrawingViews.Contains(drawingView);
        }

        /// <summary>
        /// Collects renderings from all views, or from visible views only, into one array.
        /// </summary>
        public override IList<IRendering> GetRendering(bool includeHidden, bool checkUpdate, RenderingMode? defaultMode, bool includeBodyRendering)
        {
            return (includeHidden ? sheet.Views : sheet.VisibleViews)
                .SelectMany(view => view.GetRendering(checkUpdate, defaultMode, this, includeBodyRendering))
                .ToArray();
        }

        /// <summary>
        /// Built once and cached: scene index 2 with id 7 gives "DrawingScene-2:7".
        /// </summary>
        public override string NameToJournal
        {
            get
            {
                if (string.IsNullOrEmpty(nameToJournal))
                    nameToJournal = string.Format("DrawingScene-{0}:{1}", SceneIndex, SceneId);
                return nameToJournal;
            }
        }

        /// <summary>
        /// Moves the session refresh onto the main thread, unless a call is already pending through
        /// the shared state.
        /// </summary>
        private void HandleDocumentCompleted(object sender, SubjectEventArgs<IDocument> args)
        {
            InvokeHelper.ExecuteOnMainThreadIfNotPending(documentCompletedPendingState, this, () => DrawingScene_SessionUpdated(sender, args));
        }

        private IDrawingSheet Sheet
        {
            get { return sheet; }
        }

        /// <summary>
        /// The one condition every render, pick and box query checks before using the sheet.
        /// </summary>
        protected internal override bool IsComplete
        {
            get { return sheet != null; }
        }

        /// <summary>
        /// Stores the sheet before base.Complete so that anything base.Complete triggers sees the
        /// scene as complete. It then subscribes to part changes on the active sheet context, which
        /// must exist, and unsubscribes when the scene is disposed.
        /// </summary>
        public void Complete(IDrawingSheet sheet)
        {
            this.sheet = sheet;
            base.Complete();
            IDrawingSheetContext drawingContext = GetActiveContext<IDrawingSheetContext>();
            drawingContext.CurrentPartChanged += drawingContext_CurrentPartChanged;
            Disposed += (sender, e) => drawingContext.CurrentPartChanged -= drawingContext_CurrentPartChanged;
        }

        /// <summary>
        /// A part change redraws the whole scene, unless the scene is already disposed.
        /// </summary>
        private void drawingContext_CurrentPartChanged(object sender, EventArgs e)
        {
            if (IsDisposed)
                return;
            UpdateScene(UpdateSceneType.Full, true, false);
        }

        private void DrawingScene_SessionUpdated(object sender, EventArgs args)
        {
            if (IsDisposed || !IsComplete)
                return;
            CheckUpdateFormatSheetSketchDisplay();
        }

        private TInteractionContext GetActiveContext<TInteractionContext>() where TInteractionContext : class, IInteractionContext
        {
            if (drawingWindow == null)
                return null;
            return drawingWindow.GetActiveContext<TInteractionContext>();
        }

        /// <summary>
        /// Finds a sketch's render item in order: the render list of the view it sits in, the
        /// drawing window's sheet-specific item, the base scene, and finally the window's block
        /// items.
        /// </summary>
        protected internal override bool TryGetSketchItem(OblaLio.Sketch.ISketchCurveContainer parent, out RenderSketchItem sketchItem)
        {
            IDrawingView view = Occurrence.GetRootInstance((IEvaluation)parent) as IDrawingView;
            if (view != null)
            {
                RenderList renderList = ((IAbstractView)view).GetRenderList(new RenderListBuildData(view, (IHostWindow)drawingWindow));
                sketchItem = renderList.GetSketchItem(parent);
                if (sketchItem != null)
                    return true;
            }
            return drawingWindow.TryGetDrawingSpecificSketchItem(parent as IDrawingSheet, out sketchItem) ||
                   base.TryGetSketchItem(parent, out sketchItem) ||
                   drawingWindow.TryGetBlockSketchItem(this, parent as IBlock, out sketchItem);
        }

        private void CheckUpdateFormatSheetSketchDisplay()
        {
            drawingWindow.CheckUpdateFormatSheetSketchDisplay();
        }

        /// <summary>
        /// Reports the part being sketched on, its root part in model space and the window's
        /// section plane. It fails when not sketching on a part or when the part is missing,
        /// deleted or has no root part. planeToScreen is always left as the identity.
        /// </summary>
        internal bool TryGetSectionSiteInSectionSpace(out IEvaluation sectionSite, out IPlane sectionPlaneInSectionSpace, out Matrix planeToScreen, out IPart rootPartMaster)
        {
            sectionSite = null;
            sectionPlaneInSectionSpace = null;
            planeToScreen = Matrix.Identity;
            rootPartMaster = null;

            IDrawingSheetDesignContext designContext;
            if (!drawingWindow.IsSketchingOnPart(out designContext))
                return false;

            sectionSite = ((IDesignContext)designContext).CurrentPart;
            if (sectionSite == null)
                return false;
            if (((IDeleteStateProvider)sectionSite).IsDeleted)
                return false;

            IPart rootPart;
            if (!DrawingViewHelper.TryGetRootPart(sectionSite, out rootPart))
                return false;

            IList<IInstance> instancePath;
            rootPartMaster = DrawingViewHelper.ConvertToModelSpace<IPart>(rootPart, out instancePath);
            if (rootPartMaster == null)
                return false;

            sectionPlaneInSectionSpace = ((IHasSectionSiteReadOnly)HostWindow).SectionPlaneInSectionSpace;
            return true;
        }

        /// <summary>
        /// Makes sure the scene box has been computed, so graphicsBox holds the latest sheet box
        /// before the union.
        /// </summary>
        public override Box GraphicsBox
        {
            get
            {
                EnsureSceneBoxAndMatrices();
                return base.GraphicsBox + graphicsBox;
            }
        }

        /// <summary>
        /// The bounding-box cache is cleared and then not used.
        /// </summary>
        protected override Box GetSceneBoxCore(Matrix trans, RenderListBoundingBoxCache cache)
        {
            RenderListBoundingBoxCache.Clear(cache);
            return GetSceneBoxCore(trans);
        }

        /// <summary>
        /// Computes and stores the scene box: the base box before Complete, the paper size when the
        /// sheet is deleted, and otherwise the sheet's bounds.
        /// </summary>
        protected override Box GetSceneBoxCore(Matrix trans)
        {
            if (!IsComplete)
            {
                graphicsBox = base.GetSceneBoxCore(trans);
                return graphicsBox;
            }

            if ((sheet == null || ((IDeleteStateProvider)sheet).IsDeleted) && drawingWindow != null)
            {
                graphicsBox = DrawingSheet.GetBoundingBox(trans, drawingWindow.PaperWidth, drawingWindow.PaperHeight);
                return graphicsBox;
            }

            graphicsBox = ((IBounded)sheet).GetBoundingBox(trans);
            return graphicsBox;
        }

        /// <summary>
        /// Landscape only when the width is strictly greater than the height, so a square sheet
        /// prints portrait. Without a live sheet the scene box decides.
        /// </summary>
        public override PrintOrientation PrintOrientation
        {
            get
            {
                if (sheet != null && !((IDeleteStateProvider)sheet).IsDeleted)
                {
                    if (!(((IHasPaperSize)sheet).Width > ((IHasPaperSize)sheet).Height))
                        return PrintOrientation.Portrait;
                    return PrintOrientation.Landscape;
                }

                Box box = GetSceneBox(Matrix.Identity);
                if (!(box.Size.X > box.Size.Y))
                    return PrintOrientation.Portrait;
                return PrintOrientation.Landscape;
            }
        }

        private IPart CurrentPart
        {
            get
            {
                IDrawingSheetDesignContext designContext = GetActiveContext<IDrawingSheetDesignContext>();
                if (designContext == null)
                    return null;
                return ((IDesignContext)designContext).CurrentPart;
            }
        }

        /// <summary>
        /// The sheet uses the scene box; a view uses its own bounds. An empty view gets a box
        /// around its placement, inflated by half the empty grid extent before the transform. Any
        /// failure, or a space that is neither, gives an empty box.
        /// </summary>
        protected override Box GetGridSceneBox(IEvalSpace space, Matrix trans)
        {
            if ((object)space == (object)Sheet)
                return GetSceneBox(trans);

            IDrawingView view = DrawingSheetHelper.TryGetViewOfOccurrence(space, true);
            if (view != null)
            {
                try
                {
                    Box box = ((IBounded)view).GetBoundingBox(trans);
                    if (box.IsEmpty)
                    {
                        box = new Box(view.Placement.Position);
                        double emptyExtent = GetEmptyGridExtent();
                        box.Inflate(0.5 * emptyExtent);
                        box = trans * box;
                    }
                    return box;
                }
                catch (Exception)
                {
                }
            }
            return Box.Empty;
        }

        protected override bool ShouldDrawGridBackground
        {
            get { return drawingWindow.SketchingOnPart; }
        }

        /// <summary>
        /// Extents in the plane's UV, from the grid box with a margin of twice the square root of
        /// the pixel size: a pixel size of 0.0001 gives 0.02. A null plane gives a 0.2 by 0.2
        /// square around the origin; an empty box collapses to the origin before the margin.
        /// </summary>
        private BoxUV GetPlaneSceneExtents(IEvalSpace space, IPlane plane)
        {
            if (plane == null)
                return new BoxUV(new Interval(-0.1, 0.1), new Interval(-0.1, 0.1));

            Matrix toPlane = Matrix.CreateTransformToFrame(((IHasFrame)plane).Frame).Inverse;
            Box box = GetGridSceneBox(space, toPlane);
            if (box.IsEmpty)
                box = new Box(Point3D.Origin);

            double margin = Math.Sqrt(GetPixelSize(Point3D.Origin)) * 2d;
            double minU = box.Minimum[0] - margin;
            double maxU = box.Maximum[0] + margin;
            double minV = box.Minimum[1] - margin;
            double maxV = box.Maximum[1] + margin;
            return new BoxUV(new Interval(minU, maxU), new Interval(minV, maxV));
        }

        protected override BoxUV GetGridSceneExtentsCore(IEvalSpace space, IPlane plane)
        {
            return GetPlaneSceneExtents(space, plane);
        }

        /// <summary>
        /// Datums on this sheet with a plane get the sheet or view extent of their space; others
        /// use the base default.
        /// </summary>
        protected override BoxUV GetDefaultExtent(IDatumPlanarBase datum)
        {
            if (datum == null)
                return base.GetDefaultExtent(datum);

            if (!DrawingSheetHelper.BelongsToSheet(Sheet, datum))
                return base.GetDefaultExtent(datum);

            IPlane plane = ((IPlanarEvaluation)datum).Plane;
            if (plane == null)
                return base.GetDefaultExtent(datum);

            IEvalSpace space = ((IHasSelection)((IHasRootContext)HostWindow).RootContext).ConvertToWindow<IEvalSpace>(OccurrenceTransform.GetEvalSpace((IEvaluation)datum));
            return GetPlaneSceneExtents(space, plane);
        }

        /// <summary>
        /// After the base adjustment, the drawing window can adjust the spacing again to line up
        /// with a grid presentation.
        /// </summary>
        protected override void AdjustDrawGridSpacing(IPlane plane, double spacing, out double adjustedSpacing)
        {
            base.AdjustDrawGridSpacing(plane, spacing, out adjustedSpacing);
            try
            {
                drawingWindow.FixAdjustedGridSpacingToCoincideWithCarGrid(plane, spacing, ref adjustedSpacing);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only evaluations inside a drawing view can be spun, through a proxy for that view.
        /// </summary>
        public override ISpinnable TryGetSpinnableItemToSnap(IEvaluation eval)
        {
            IDrawingView view = DrawingSheetHelper.TryGetViewOfOccurrence(eval, false);
            if (view == null)
                return null;
            return new DrawingViewSpinProxy(view);
        }

        public override IEvaluation GetSelectionInViewSpace(IEvaluation eval)
        {
            return eval;
        }

        public override Matrix GetZoomExtentsProjection(Matrix trans, bool useSelection, bool addMargin)
        {
            bool? isSelectionBoxEmpty;
            return GetZoomExtentsProjection(trans, useSelection, addMargin, out isSelectionBoxEmpty);
        }

        /// <summary>
        /// With a selection, fits the selection box under the given or current projection.
        /// Otherwise fits the whole scene with no rotation, choosing the axis that fills the screen
        /// first. For a 400 by 300 scene on a 1.6 by 1.0 screen: 0.75 is not below 0.625, so height
        /// fits and the scale is 1/300 (0.99/300 with margin); a 400 by 200 scene gives 0.5 below
        /// 0.625, so width fits at 0.004.
        /// </summary>
        public override Matrix GetZoomExtentsProjection(Matrix trans, bool useSelection, bool addMargin, out bool? isSelectionBoxEmpty)
        {
            isSelectionBoxEmpty = null;
            if (useSelection && drawingWindow.WindowContext.Selection.Count > 0 && !LegacyBehavior.IsLegacy(1.119))
            {
                if (trans == null)
                    trans = Projection;
                Box selectionBox = GetSelectionBoundingBox(drawingWindow.WindowContext, Matrix.Identity);
                isSelectionBoxEmpty = selectionBox.IsEmpty;
                return base.GetZoomExtentsProjection(selectionBox, trans, addMargin);
            }

            Box sceneBox = GetSceneBox(Matrix.Identity);
            double sceneWidth = sceneBox.Size.X;
            double sceneHeight = sceneBox.Size.Y;
            double normalizedHeight = NormalizedHeight;
            double normalizedWidth = NormalizedWidth;
            double screenExtent;
            double sceneExtent;
            if (sceneWidth > sceneHeight)
            {
                if (normalizedHeight > normalizedWidth)
                {
                    screenExtent = normalizedWidth;
                    sceneExtent = sceneWidth;
                }
                else if (sceneHeight / sceneWidth < normalizedHeight / normalizedWidth)
                {
                    screenExtent = normalizedWidth;
                    sceneExtent = sceneWidth;
                }
                else
                {
                    screenExtent = normalizedHeight;
                    sceneExtent = sceneHeight;
                }
            }
            else if (normalizedWidth > normalizedHeight)
            {
                screenExtent = normalizedHeight;
                sceneExtent = sceneHeight;
            }
            else if (sceneWidth / sceneHeight < normalizedWidth / normalizedHeight)
            {
                screenExtent = normalizedHeight;
                sceneExtent = sceneHeight;
            }
            else
            {
                screenExtent = normalizedWidth;
                sceneExtent = sceneWidth;
            }

            double scale = screenExtent / sceneExtent;
            if (addMargin)
                scale *= autoScaleMargin;

            // The scene centre is moved to the origin, then scaled.
            return Matrix.CreateScale(scale) * Matrix.CreateTranslation(Point3D.Origin - sceneBox.Center);
        }

        /// <summary>
        /// The selection box result is kept so that KeepSelectedZoomExtents is set only after
        /// fitting a non-empty selection.
        /// </summary>
        public override void ZoomExtents(bool animate, bool useSelection, bool record)
        {
            bool? isSelectionBoxEmpty;
            Matrix projection = GetZoomExtentsProjection(null, useSelection, true, out isSelectionBoxEmpty);
            if (animate)
                StartViewProjectionAnimation(projection, false);
            else
                Projection = projection;

            KeepZoomExtents = true;
            if (isSelectionBoxEmpty.HasValue && !isSelectionBoxEmpty.Value)
                KeepSelectedZoomExtents = true;
        }

        public override Matrix GetAutoScaleMatrix(Matrix trans, bool addMargin)
        {
            return GetZoomExtentsProjection(trans, false, addMargin);
        }

        public override void OnStopAnimateProjection()
        {
            base.OnStopAnimateProjection();
        }

        public override System.Drawing.Image GetThumbNail(System.Drawing.Size size, Matrix viewProjection, ref CreateThumbNailOptions opts)
        {
            return CreateThumbNail(size, opts.KeepScale ? viewProjection : Matrix.Identity, ref opts);
        }

        /// <summary>
        /// Builds an unrotated projection at the current scale that keeps the point where the
        /// current projection puts it on screen: the point goes to the origin, is scaled, then
        /// moved back to its present screen position.
        /// </summary>
        private void SetViewOntoSheetAtPoint(Point3D point)
        {
            Matrix projection = Projection;
            Matrix newProjection = Matrix.CreateTranslation(projection * point - Point3D.Origin) * Matrix.CreateScale(projection.Scale) * Matrix.CreateTranslation(Point3D.Origin - point);
            OblaLio.Commands.SetViewProjectionCommand.Execute(this, newProjection, KeepZoomExtents);
        }

        public void SetViewOntoSheetAtCenter()
        {
            if (IsPlanViewProjection)
                return;
            SetViewOntoSheetAtPoint(((IBounded)Sheet).GetBoundingBox(Matrix.Identity).Center);
        }

        /// <summary>
        /// Centres on the preselected point when there is a live hit, else on the cursor when it
        /// falls on the sheet, else on the sheet centre. Does nothing when already looking straight
        /// at the sheet.
        /// </summary>
        public void SetViewOntoSheetAtCurrentCursorLocation()
        {
            if (IsPlanViewProjection)
                return;

            SelectionHit preselectionHit = HostWindow.PreselectionHit;
            if (preselectionHit != null && !preselectionHit.IsEmpty && !((IDeleteStateProvider)preselectionHit.TargetEvaluation).IsDeleted)
            {
                SetViewOntoSheetAtPoint(preselectionHit.ApproximatePoint);
                return;
            }

            if (CursorLine != null)
            {
                Point3D cursorPoint = Sheet.ToSheet(CursorLine);
                if (((ISpatial)Sheet).ContainsPoint(cursorPoint))
                {
                    SetViewOntoSheetAtPoint(cursorPoint);
                    return;
                }
            }

            SetViewOntoSheetAtPoint(((IBounded)Sheet).GetBoundingBox(Matrix.Identity).Center);
        }

        public Matrix CalculatePlanViewProjection()
        {
            return Matrix.Identity;
        }

        /// <summary>
        /// The scene counts as plan view when the projection has no rotation at all.
        /// </summary>
        public bool IsPlanViewProjection
        {
            get { return Projection.RotationElement == Matrix.Identity; }
        }

        /// <summary>
        /// Each IHasVisualOverride member forwards to the sheet, so overrides live with the sheet
        /// and need Complete first.
        /// </summary>
        void IHasVisualOverride.RemoveOverride(IHasLayer layered)
        {
            ((IHasVisualOverride)sheet).RemoveOverride(layered);
        }

        void IHasVisualOverride.SetVisibleOverride(IHasVisibility eval, bool? visibility)
        {
            ((IHasVisualOverride)sheet).SetVisibleOverride(eval, visibility);
        }

        void IHasVisualOverride.SetViewSpecificVisibleOverride(IHasVisibility eval, bool? visibility)
        {
            ((IHasVisualOverride)sheet).SetViewSpecificVisibleOverride(eval, visibility);
        }

        bool? IHasVisualOverride.GetVisibleOverride(IHasVisibility eval, out bool foundInTable)
        {
            return ((IHasVisualOverride)sheet).GetVisibleOverride(eval, out foundInTable);
        }

        bool? IHasVisualOverride.GetVisibleOverride(IHasVisibility eval, OverrideType overrideType, out bool foundInTable)
        {
            return ((IHasVisualOverride)sheet).GetVisibleOverride(eval, overrideType, out foundInTable);
        }

        public IEnumerable<Tuple<IHasVisibility, bool?>> GetVisibleOverrides(ICollection<IHasVisibility> masters, IList<IInstance> path, OverrideType overrideType)
        {
            return ((IHasVisualOverride)sheet).GetVisibleOverrides(masters, path, overrideType);
        }

        IUpdateState IHasVisualOverride.OverrideUpdateState
        {
            get { return ((IHasVisualOverride)sheet).OverrideUpdateState; }
        }

        IHasVisualOverrideEvaluation IHasVisualOverride.OverrideEvaluation
        {
            get { return ((IHasVisualOverride)sheet).OverrideEvaluation; }
        }

        ViewSpecificOverrideState IHasVisualOverride.GetAllViewSpecificOverrideTypes(IHasVisibility hasVisibility)
        {
            return ((IHasVisualOverride)sheet).GetAllViewSpecificOverrideTypes(hasVisibility);
        }

        IAttributeTable IHasVisualOverride.AttributeTable
        {
            get { return ((IHasAttributeTable)sheet).AttributeTable; }
        }

        IAttributeTable IHasVisualOverride.DemandAttributeTable()
        {
            return ((IHasAttributeTable)sheet).DemandAttributeTable();
        }

        bool IHasVisualOverride.TryGetBodyFaceColorOverrideTable(IEvaluation body, out IDictionary<OblaLio.Modeler.IFace, IColor> table)
        {
            return ((IHasVisualOverride)sheet).TryGetBodyFaceColorOverrideTable(body, out table);
        }

        /// <summary>
        /// Leaving the window clears the hints and redraws once; nothing happens when there is no
        /// hint list.
        /// </summary>
        protected override void OnMouseLeaveInternal(EventArgs e)
        {
            if (drawingWindow.hintedViews != null)
            {
                drawingWindow.hintedViews.Clear();
                UpdateScene(UpdateSceneType.Redraw, false, false);
            }
            base.OnMouseLeaveInternal(e);
        }

        /// <summary>
        /// Holds a sheet and its passes so DrawTransformed can call Render later, under the overlay
        /// transform.
        /// </summary>
        private class RenderTask
        {
            private DrawingScene drawingScene;
            private IDrawingSheet sheet;
            private RenderPasses passes;

            public RenderTask(DrawingScene drawingScene, IDrawingSheet sheet, RenderPasses passes)
            {
                this.drawingScene = drawingScene;
                this.sheet = sheet;
                this.passes = passes;
            }

            public void Task()
            {
                drawingScene.Render(sheet, passes);
            }
        }

        /// <summary>
        /// Sets a clip plane for one view while alive. The view's own total section plane is chosen
        /// first, without a cap; otherwise the window plane when cross sections are shown and the
        /// full body is not, with a cap. It is applied only when the chosen source is among
        /// options, and only then reset on dispose.
        /// </summary>
        private class DrawClipped : Disposable
        {
            private readonly DrawingScene scene;
            private readonly bool resetCutPlane;

            public DrawClipped(DrawingScene scene, IDrawingView view, ClipSetupOptions options)
            {
                this.scene = scene;
                if (view == null)
                    return;

                IPlane clipPlane = null;
                ClipSetupOptions clipSource = ClipSetupOptions.None;
                bool showCap = true;

                IViewCrossSectionInfo crossSectionInfo;
                IPlane inwardPlane;
                if (view.TryGetOuterViewCrossSectionInfo(out crossSectionInfo) && view.HasTotalSections && crossSectionInfo.TryGetInwardSectionPlane(out inwardPlane))
                {
                    clipPlane = inwardPlane;
                    clipSource = ClipSetupOptions.ViewSectionPlane;
                    showCap = false;
                }

                if (clipPlane == null && scene.HostWindow.ShowCrossSections && !scene.ShowFullBody)
                {
                    clipPlane = ((IHasSectionSiteReadOnly)scene.HostWindow).SectionPlaneInSectionSpace;
                    clipSource = ClipSetupOptions.WindowPlane;
                    showCap = true;
                }

                if (clipPlane != null && (options & clipSource) != 0)
                {
                    ClipDatumPlane[] clipPlanes = new ClipDatumPlane[] { new ClipDatumPlane(clipPlane.CreateTransformedCopy(view.TransformToSheet), true, false, false, showCap, Color.Empty) };
                    // The plane is carried onto the sheet, and limited by the view's bounds in
                    // identity space.
                    scene.SetCutPlanes(((IBounded)view).GetBoundingBox(Matrix.Identity), clipPlanes, false);
                    resetCutPlane = true;
                }
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing && resetCutPlane)
                    scene.ResetCutPlane();
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Holds the arguments for one body cross-section draw so DrawTransformed can run it later
        /// with the view's explicit curve provider.
        /// </summary>
        private class DrawBodyCrossSectionsTask
        {
            private readonly DrawingScene parent;
            private readonly IDesignSection designSection;
            private readonly RenderList renderList;
            private readonly bool showHatching;
            private readonly IDrawingView view;

            public DrawBodyCrossSectionsTask(DrawingScene parent, IDesignSection designSection, RenderList renderList, IDrawingView view, bool showHatching)
            {
                this.parent = parent;
                this.designSection = designSection;
                this.renderList = renderList;
                this.showHatching = showHatching;
                this.view = view;
            }

            public void Task()
            {
                parent.DrawBodyCrossSections(designSection, renderList, showHatching, new DrawingRenderingCurveExplicitProvider(view));
            }
        }

        /// <summary>
        /// Flags, so callers can ask DrawClipped for both sources at once; a single source is also
        /// how DrawViewCrossCut decides whether a cut is clipped.
        /// </summary>
        [Flags]
        private enum ClipSetupOptions
        {
            None = 0,
            ViewSectionPlane = 1,
            WindowPlane = 2,
        }

        /// <summary>
        /// The section decision from GetGlobalVariableCrossDrawingViewSectionState: no section, the
        /// view's own area or total section, or the window's section.
        /// </summary>
        private enum SectionOption
        {
            Unsectioned = 0,
            SelfAreaSectioned = 1,
            SelfTotalSectioned = 2,
            WindowSectioned = 3,
        }
    }
}
