/*
 * Gathers facts about the active interaction window and its documents for one update pass. Each
 * fact is computed only when first read and then kept in a nullable field for the rest of the
 * pass. The model-space checks walk the design contexts under the window's root context, collected
 * once, and stop at the first match. The drawing-sheet checks look up the window's sheet directly.
 * Part types are combined as flags, which IsCommandEnabledForActivePart and
 * IsCommandEnabledForAnyPart test against. Construction snapshots the document and session update
 * states, and the copying constructor compares them to decide whether the previous pass's document
 * facts can be reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SessionCore;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class UpdateInfo
    {
        /// <summary>
        /// For every field in this group, null means not yet computed in this pass. The matching
        /// property fills it on first read and returns the stored value from then on.
        /// </summary>
        private bool? isSketchEmpty;
        private bool? isGeometryEmpty;
        private bool? isDrawingSheetWithNo3DGeometry;
        private bool? isDrawingSheetEmpty;
        private bool? isADrawingSheet;
        private bool? hasMeshes;
        private bool? hasSubD;
        private bool? hasSolid;
        private bool? hasDatum;
        private bool? hasNomBodies;
        private bool? hasClosedNomBodies;
        private bool? hasClosedNomBodiesExcludeBeamProfiles;
        private bool? hasCustomObjects;
        private bool? hasLightweightCustomObjects;
        private bool? hasBlocking;
        private bool? hasRefImages;
        private bool? windowIsComplete;

        /// <summary>
        /// Built once per pass by DesignContexts. Every model-space check below iterates this same
        /// collection instead of walking the root context again.
        /// </summary>
        private ICollection<IModelSpaceDesignContext> allDesignContexts;
        private IDesignContext designContext;
        private IDrawingSheetContext drawingSheetContext;
        private IInteractionWindow activeWindow;

        /// <summary>
        /// activePartType describes only the current part of the active design context.
        /// allPartTypes is the OR of the types of every part master in all design contexts.
        /// </summary>
        private UpdatePartType? activePartType;
        private UpdatePartType? allPartTypes;

        /// <summary>
        /// Compared with Equals by the copying constructor, while sessionUpdateState is compared
        /// with !=. A change in either one discards everything the previous pass found.
        /// </summary>
        private ObjectId updateStateOfAllDocuments;

        private SessionUpdateState sessionUpdateState;

        private ICollection<IEvaluation> selection;
        private IConfigurable configurable;

        /// <summary>
        /// Both are derived from ActivePartType, which depends on the active context, so the
        /// copying constructor does not carry them over.
        /// </summary>
        private bool? isSheetMetalUnfoldedPart;
        private bool? isSheetMetalFoldedPart;

        public UpdateInfo()
        {
            // Both snapshots are taken at construction; the next pass compares them (UpdateInfo(previous)).
            this.updateStateOfAllDocuments = Document.UpdateStateOfAllDocuments;
            this.sessionUpdateState = Session.Current.CurrentSessionUpdateState;
        }

        /// <summary>
        /// A new pass that keeps what <paramref name="previous"/> found of the window's documents
        /// (emptiness, the kinds of objects held, the part types) when it was taken of the same
        /// window and neither the documents nor the session have been updated since; what depends
        /// on the active context or the selection is found again.
        /// </summary>
        public UpdateInfo(UpdateInfo previous)
            : this()
        {
            // The field previous.activeWindow is read rather than the property, so no lookup is
            // triggered. If the previous pass never read ActiveWindow, none of its facts can be
            // tied to the current window, and the new pass starts with all facts uncomputed.
            if (previous == null || previous.activeWindow == null || previous.activeWindow != InteractionWindow.ActiveWindow
                || !previous.updateStateOfAllDocuments.Equals(this.updateStateOfAllDocuments)
                || previous.sessionUpdateState != this.sessionUpdateState)
            {
                return;
            }

            // A fact the previous pass never computed is copied as null and is computed lazily
            // here as usual. The drawing-sheet facts, the sheet-metal flags, the active part type
            // and the design-context collection are not copied, so they are looked up again.
            this.isSketchEmpty = previous.isSketchEmpty;
            this.isGeometryEmpty = previous.isGeometryEmpty;
            this.hasMeshes = previous.hasMeshes;
            this.hasSubD = previous.hasSubD;
            this.hasSolid = previous.hasSolid;
            this.hasDatum = previous.hasDatum;
            this.hasNomBodies = previous.hasNomBodies;
            this.hasClosedNomBodies = previous.hasClosedNomBodies;
            this.hasClosedNomBodiesExcludeBeamProfiles = previous.hasClosedNomBodiesExcludeBeamProfiles;
            this.hasCustomObjects = previous.hasCustomObjects;
            this.hasLightweightCustomObjects = previous.hasLightweightCustomObjects;
            this.hasBlocking = previous.hasBlocking;
            this.hasRefImages = previous.hasRefImages;
            this.allPartTypes = previous.allPartTypes;
        }

        public IInteractionWindow ActiveWindow
        {
            get
            {
                // A null active window is not stored, so the lookup repeats on every read until a
                // window exists. windowIsComplete is captured only at the moment the window is
                // first found.
                if (this.activeWindow == null)
                {
                    this.activeWindow = InteractionWindow.ActiveWindow;
                    windowIsComplete = this.activeWindow?.IsComplete;
                }

                return this.activeWindow;
            }
        }

        private ICollection<IModelSpaceDesignContext> GetDesignContexts()
        {
            // With no window or no root context, an empty collection is returned, and every loop
            // over DesignContexts then runs zero times.
            if (this.ActiveWindow == null || this.ActiveWindow.RootContext == null)
            {
                return EmptyList<IModelSpaceDesignContext>.Default;
            }

            var hashset = new LazyList<IModelSpaceDesignContext>(this.ActiveWindow.RootContext.WalkContexts<IModelSpaceDesignContext>());
            return hashset.List;
        }

        private ICollection<IModelSpaceDesignContext> DesignContexts
        {
            get
            {
                // Once a non-null collection is stored, later reads return it even if the window's
                // contexts change. A new UpdateInfo is needed to see them.
                if (this.allDesignContexts == null)
                {
                    this.allDesignContexts = this.GetDesignContexts();
                }

                return this.allDesignContexts;
            }
        }

        public IDesignContext DesignContext
        {
            get
            {
                // A missing window returns null without storing anything. A null from
                // GetActiveContext is also not stored, so the lookup is retried on the next read.
                if (this.designContext == null)
                {
                    if (this.ActiveWindow == null)
                    {
                        return null;
                    }

                    this.designContext = this.ActiveWindow.GetActiveContext<IDesignContext>();
                }

                return this.designContext;
            }
        }

        private IPart CurrentPart
        {
            get
            {
                IDesignContext designContext = this.DesignContext;
                if (designContext == null)
                {
                    return null;
                }

                return designContext.CurrentPart;
            }
        }

        public IDrawingSheetContext DrawingSheetContext
        {
            get
            {
                // Stored only when non-null. When the active context is not a drawing sheet, every
                // read asks the window again.
                if (this.drawingSheetContext == null)
                {
                    this.drawingSheetContext = this.ActiveWindow.GetActiveContext<IDrawingSheetContext>();
                }

                return this.drawingSheetContext;
            }
        }

        public ICollection<IEvaluation> Selection
        {
            get
            {
                if (this.selection == null)
                {
                    // Without a window this falls back to the shared empty collection. Because
                    // that collection is non-null, it stays stored for the pass even if a window
                    // appears later.
                    this.selection = this.ActiveWindow != null ?
                        this.ActiveWindow.RootContext.Selection : EmptyCollection<IEvaluation>.Default;
                }

                return this.selection;
            }
        }

        public IConfigurable Configurable
        {
            get
            {
                if (this.configurable == null)
                {
                    // Taken from AssemblyConfigurationsModule rather than from the window, and
                    // fetched only if some caller reads it.
                    this.configurable = AssemblyConfigurationsModule.GetConfigurable();
                }

                return this.configurable;
            }
        }

        /// <summary>
        /// A missing view or an incomplete window counts as empty. Otherwise, the active drawing
        /// sheet's paper-space sketch is checked first, then every part master of each design
        /// context's root part. The first curve or sketch found ends the search with false.
        /// </summary>
        private bool GetIsSketchEmpty()
        {
            IInteractionWindow window = this.ActiveWindow;
            if (window == null || window.ActiveView == null || !window.IsComplete)
            {
                return true;
            }

            IDrawingSheetContext drawingSheetContext = this.DrawingSheetContext;
            if (drawingSheetContext != null)
            {
                // Only a drawing-sheet window reaches this line; in a design window
                // DrawingSheetContext is null and the check is skipped.
                ISketch paperSpaceSketch = drawingSheetContext.Sheet.PaperSpaceSketch;
                if (paperSpaceSketch != null && paperSpaceSketch.HasAnySketchCurves)
                {
                    return false;
                }
            }

            foreach (IModelSpaceDesignContext modelspaceContext in this.DesignContexts)
            {
                if (modelspaceContext == null || modelspaceContext.RootPart == null)
                {
                    continue;
                }

                foreach (IPart part in modelspaceContext.RootPart.WalkPartMasters)
                {
                    foreach (ISketchCurveContainer sketchCurveContainer in part.GetChildren<ISketchCurveContainer>())
                    {
                        if (sketchCurveContainer.HasAnySketchCurves)
                        {
                            return false;
                        }
                    }

                    foreach (IDatum datum in part.GetChildren<IDatum>())
                    {
                        // The body returns on the first element, so a datum holding any sketch,
                        // even one with no curves, makes the result false. Example: a design whose
                        // only content is an empty sketch on a datum plane is not sketch-empty.
                        foreach (ISketch sketch in datum.GetChildren<ISketch>())
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        public bool IsSketchEmpty
        {
            get
            {
                if (!this.isSketchEmpty.HasValue)
                {
                    this.isSketchEmpty = this.GetIsSketchEmpty();
                }

                return this.isSketchEmpty.Value;
            }
        }

        /// <summary>
        /// Unlike the sketch check, this inspects only the root part of each design context and
        /// does not walk its part masters. If nothing is found, the result falls back to
        /// IsSketchEmpty, so geometry-empty always implies sketch-empty.
        /// </summary>
        private bool GetIsGeometryEmpty()
        {
            IInteractionWindow window = this.ActiveWindow;
            if (window == null || window.ActiveView == null)
            {
                return true;
            }

            foreach (IModelSpaceDesignContext modelspaceContext in this.DesignContexts)
            {
                if (modelspaceContext == null || modelspaceContext.RootPart == null)
                {
                    continue;
                }

                if (modelspaceContext.RootPart.Components.Count > 0 ||
                    modelspaceContext.RootPart.Bodies.Count > 0 ||
                    modelspaceContext.RootPart.Datums.Count > 0 ||
                    modelspaceContext.RootPart.GetChildren<IDatumLine>().Count > 0 ||
                    modelspaceContext.RootPart.GetChildren<IDatumPoint>().Count > 0 ||
                    modelspaceContext.RootPart.GetChildren<IMesh>().Count > 0 ||
                    modelspaceContext.RootPart.GetChildren<ICoordinateSystem>().Where((coordinateSystem) => !coordinateSystem.IsDefault).ToList().Count > 0)
                {
                    return false;
                }
            }

            // An incomplete window reaches this line and is reported empty, because
            // GetIsSketchEmpty returns true for it.
            return this.IsSketchEmpty;
        }

        public bool HasCustomObjects
        {
            get
            {
                if (!this.hasCustomObjects.HasValue)
                {
                    this.hasCustomObjects = this.GetHasCustomObjects();
                }

                return this.hasCustomObjects.Value;
            }
        }

        /// <summary>
        /// Looks only at GetChildren of each root part, while the body and mesh checks use
        /// WalkChildren.
        /// </summary>
        private bool GetHasCustomObjects()
        {
            IInteractionWindow window = this.ActiveWindow;
            if (window == null || window.ActiveView == null)
            {
                return false;
            }

            foreach (IModelSpaceDesignContext modelspaceContext in this.DesignContexts)
            {
                if (modelspaceContext == null || modelspaceContext.RootPart == null)
                {
                    continue;
                }

                if (modelspaceContext.RootPart.GetChildren<ICustomObject>().Any())
                {
                    return true;
                }
            }

            return false;
        }

        public bool HasLightweightCustomObjects
        {
            get
            {
                if (!this.hasLightweightCustomObjects.HasValue)
                {
                    this.hasLightweightCustomObjects = this.GetHasLightweightCustomObjects();
                }

                return this.hasLightweightCustomObjects.Value;
            }
        }

        /// <summary>
        /// Lightweight custom objects are read from the window itself rather than from the design
        /// contexts.
        /// </summary>
        private bool GetHasLightweightCustomObjects()
        {
            IInteractionWindow window = this.ActiveWindow;
            if (window == null || window.ActiveView == null)
            {
                return false;
            }

            return window.ImplicitCustomObjects.Any();
        }

        public bool HasBlocking
        {
            get
            {
                if (!this.hasBlocking.HasValue)
                {
                    this.hasBlocking = this.GetHasBlocking();
                }

                return this.hasBlocking.Value;
            }
        }

        /// <summary>
        /// Returns false whenever the MelmedexMeshingIntegration incubator option is off, without
        /// walking any context.
        /// </summary>
        private bool GetHasBlocking()
        {
            IInteractionWindow window = this.ActiveWindow;
            if (window == null || window.ActiveView == null)
            {
                return false;
            }

            if (!IncubatorOptions.MelmedexMeshingIntegration)
            {
                return false;
            }

            foreach (IModelSpaceDesignContext modelspaceContext in this.DesignContexts)
            {
                // Unlike the other checks, this one also skips root parts that are marked deleted.
                if (modelspaceContext == null || modelspaceContext.RootPart == null || modelspaceContext.RootPart.IsDeleted)
                {
                    continue;
                }

                if (modelspaceContext.RootPart.WalkChildren<IBlocking>().Any())
                {
                    return true;
                }
            }

            return false;
        }

        public bool HasRefImages
        {
            get
            {
                if (!this.hasRefImages.HasValue)
                {
                    this.hasRefImages = this.GetHasRefImages();
                }

                return this.hasRefImages.Value;
            }
        }

        private bool GetHasRefImages()
        {
            IInteractionWindow window = this.ActiveWindow;
            if (window == null || window.ActiveView == null)
            {
                return false;
            }

            foreach (IModelSpaceDesignContext modelspaceContext in this.DesignContexts)
            {
                if (modelspaceContext == null || modelspaceContext.RootPart == null)
                {
                    continue;
                }

                if (modelspaceContext.RootPart.GetChildren<IRefImage>().Any())
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsGeometryEmpty
        {
            get
            {
                if (!this.isGeometryEmpty.HasValue)
                {
                    this.isGeometryEmpty = this.GetIsGeometryEmpty();
                }

                return this.isGeometryEmpty.Value;
            }
        }

        /// <summary>
        /// Both fields are cleared together because isGeometryEmpty can be derived from
        /// isSketchEmpty. Clearing only the geometry flag would recompute it from a stale sketch
        /// answer.
        /// </summary>
        public void ResetGeometryInfo()
        {
            this.isGeometryEmpty = null;
            this.isSketchEmpty = null;
        }

        private bool GetHasClosedNomBodies()
        {
            IInteractionWindow window = this.ActiveWindow;
            if (window == null || window.ActiveView == null)
            {
                return false;
            }

            foreach (IModelSpaceDesignContext modelspaceContext in this.DesignContexts)
            {
                if (modelspaceContext == null || modelspaceContext.RootPart == null)
                {
                    continue;
                }

                // A nominal body counts here when its Type is DesignBodyType.Auto, wherever it
                // sits under the root part.
                if (modelspaceContext.RootPart.WalkChildren<INominalBody>().Any((b) => b.Type == DesignBodyType.Auto))
                {
                    return true;
                }
            }

            return false;
        }

        private bool GetHasClosedNomBodiesExcludeBeamProfiles()
        {
            IInteractionWindow window = this.ActiveWindow;
            if (window == null || window.ActiveView == null)
            {
                return false;
            }

            foreach (IModelSpaceDesignContext modelspaceContext in this.DesignContexts)
            {
                if (modelspaceContext == null || modelspaceContext.RootPart == null)
                {
                    continue;
                }

                // Same as GetHasClosedNomBodies, except that an Auto body whose parent part has
                // type InfoPart is not counted. Such a body makes HasClosedNomBodies true but
                // leaves this false.
                if (modelspaceContext.RootPart.WalkChildren<INominalBody>().Any((b) => b.Parent.Type != PartType.InfoPart && b.Type == DesignBodyType.Auto))
                {
                    return true;
                }
            }

            return false;
        }

        public bool HasClosedNomBodies
        {
            get
            {
                if (!this.hasClosedNomBodies.HasValue)
                {
                    this.hasClosedNomBodies = this.GetHasClosedNomBodies();
                }

                return this.hasClosedNomBodies.Value;
            }
        }

        public bool HasClosedNomBodiesExcludeBeamProfiles
        {
            get
            {
                if (!this.hasClosedNomBodiesExcludeBeamProfiles.HasValue)
                {
                    this.hasClosedNomBodiesExcludeBeamProfiles = this.GetHasClosedNomBodiesExcludeBeamProfiles();
                }

                return this.hasClosedNomBodiesExcludeBeamProfiles.Value;
            }
        }

        private bool GetHasNomBodies()
        {
            IInteractionWindow window = this.ActiveWindow;
            if (window == null || window.ActiveView == null)
            {
                return false;
            }

            foreach (IModelSpaceDesignContext modelspaceContext in this.DesignContexts)
            {
                if (modelspaceContext == null || modelspaceContext.RootPart == null)
                {
                    continue;
                }

                if (modelspaceContext.RootPart.WalkChildren<INominalBody>().Any())
                {
                    return true;
                }
            }

            return false;
        }

        public bool HasNomBodies
        {
            get
            {
                if (!this.hasNomBodies.HasValue)
                {
                    this.hasNomBodies = this.GetHasNomBodies();
                }

                return this.hasNomBodies.Value;
            }
        }

        private bool GetHasMeshes()
        {
            IInteractionWindow window = this.ActiveWindow;
            if (window == null || window.ActiveView == null)
            {
                return false;
            }

            foreach (IModelSpaceDesignContext modelspaceContext in this.DesignContexts)
            {
                if (modelspaceContext == null || modelspaceContext.RootPart == null)
                {
                    continue;
                }

                if (modelspaceContext.RootPart.WalkChildren<IMesh>().Any())
                {
                    return true;
                }
            }

            return false;
        }

        public bool HasMeshes
        {
            get
            {
                if (!this.hasMeshes.HasValue)
                {
                    this.hasMeshes = this.GetHasMeshes();
                }

                return this.hasMeshes.Value;
            }
        }

        private bool GetHasSubD()
        {
            IInteractionWindow window = this.ActiveWindow;
            if (window == null || window.ActiveView == null)
            {
                return false;
            }

            foreach (IModelSpaceDesignContext modelspaceContext in this.DesignContexts)
            {
                if (modelspaceContext == null || modelspaceContext.RootPart == null)
                {
                    continue;
                }

                // The null-conditional chain treats a body with no Form, or no Body in its Form,
                // as not SubD.
                if (modelspaceContext.RootPart.WalkChildren<INominalBody>().Any((s) => (s as INominalBody)?.Form?.Body is ISubDivBody))
                {
                    return true;
                }
            }

            return false;
        }

        public bool HasSubD
        {
            get
            {
                if (!this.hasSubD.HasValue)
                {
                    this.hasSubD = this.GetHasSubD();
                }

                return this.hasSubD.Value;
            }
        }

        private bool GetHasSolid()
        {
            IInteractionWindow window = this.ActiveWindow;
            if (window == null || window.ActiveView == null)
            {
                return false;
            }

            foreach (IModelSpaceDesignContext modelspaceContext in this.DesignContexts)
            {
                if (modelspaceContext == null || modelspaceContext.RootPart == null)
                {
                    continue;
                }

                // This is the negation of the SubD test, so a body with a null Form counts as
                // solid. A document holding both kinds makes HasSubD and HasSolid true at once.
                if (modelspaceContext.RootPart.WalkChildren<INominalBody>().Any((s) => !((s as INominalBody)?.Form?.Body is ISubDivBody)))
                {
                    return true;
                }
            }

            return false;
        }

        public bool HasSolid
        {
            get
            {
                if (!this.hasSolid.HasValue)
                {
                    this.hasSolid = this.GetHasSolid();
                }

                return this.hasSolid.Value;
            }
        }

        private bool GetHasDatum()
        {
            IInteractionWindow window = this.ActiveWindow;
            if (window == null || window.ActiveView == null)
            {
                return false;
            }

            foreach (IModelSpaceDesignContext modelspaceContext in this.DesignContexts)
            {
                if (modelspaceContext == null || modelspaceContext.RootPart == null)
                {
                    continue;
                }

                // Only the Datums collection of the root part is counted. Datum lines and points
                // under GetChildren, which GetIsGeometryEmpty checks, are not counted here.
                if (modelspaceContext.RootPart.Datums.Count > 0)
                {
                    return true;
                }
            }

            return false;
        }

        public bool HasDatum
        {
            get
            {
                if (!this.hasDatum.HasValue)
                {
                    this.hasDatum = this.GetHasDatum();
                }

                return this.hasDatum.Value;
            }
        }

        public bool IsSheetMetalUnfoldedPartActive
        {
            get
            {
                if (!this.isSheetMetalUnfoldedPart.HasValue)
                {
                    // ActivePartType holds a single value from GetPartType or SketchOnly, so at
                    // most one of the folded and unfolded flags can be true for the active part.
                    this.isSheetMetalUnfoldedPart = (this.ActivePartType & UpdatePartType.SheetMetalUnfolded) != 0;
                }

                return this.isSheetMetalUnfoldedPart.Value;
            }
        }

        public bool IsSheetMetalFoldedPartActive
        {
            get
            {
                if (!this.isSheetMetalFoldedPart.HasValue)
                {
                    this.isSheetMetalFoldedPart = (this.ActivePartType & UpdatePartType.SheetMetalFolded) != 0;
                }

                return this.isSheetMetalFoldedPart.Value;
            }
        }

        public bool IsDrawingSheetWithNoDesign
        {
            get
            {
                if (!this.isDrawingSheetWithNo3DGeometry.HasValue)
                {
                    this.isDrawingSheetWithNo3DGeometry = GetIsDrawingSheetWithNoDesign();
                }

                return this.isDrawingSheetWithNo3DGeometry.Value;
            }
        }

        /// <summary>
        /// Reads InteractionWindow.ActiveWindow directly instead of the cached ActiveWindow. A
        /// window without a sheet gives false, and a deleted sheet gives true.
        /// </summary>
        private static bool GetIsDrawingSheetWithNoDesign()
        {
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(InteractionWindow.ActiveWindow);
            if (sheet == null)
            {
                return false;
            }

            if (sheet.IsDeleted)
            {
                return true;
            }

            // True when the sheet's parent has no default design, or that design has no root part.
            return (sheet.Parent.DefaultDesign == null || sheet.Parent.DefaultDesign.RootPart == null);
        }

        public bool IsADrawingSheet
        {
            get
            {
                if (!this.isADrawingSheet.HasValue)
                {
                    this.isADrawingSheet = GetIsADrawingSheet();
                }

                return this.isADrawingSheet.Value;
            }
        }

        /// <summary>
        /// True only for a sheet that exists and is not deleted.
        /// </summary>
        private static bool GetIsADrawingSheet()
        {
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(InteractionWindow.ActiveWindow);
            if (sheet == null)
            {
                return false;
            }

            if (sheet.IsDeleted)
            {
                return false;
            }

            return true;
        }

        public bool IsDrawingSheetEmpty
        {
            get
            {
                if (!this.isDrawingSheetEmpty.HasValue)
                {
                    this.isDrawingSheetEmpty = GetIsDrawingSheetEmpty();
                }

                return this.isDrawingSheetEmpty.Value;
            }
        }

        private static bool GetIsDrawingSheetEmpty()
        {
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(InteractionWindow.ActiveWindow);
            // Here a missing sheet counts as empty, whereas IsDrawingSheetWithNoDesign reports
            // false for the same case.
            if (sheet == null)
            {
                return true;
            }

            if (sheet.IsDeleted)
            {
                return true;
            }

            // The sheet is empty only when all three checks fail: no paper-space sketch curves, no
            // annotations and no reference images.
            return !sheet.PaperSpaceSketch.HasAnySketchCurves &&
                !sheet.GetChildren<IAnnotation>().Any() &&
                !sheet.GetChildren<IRefImage>().Any();
        }

        /// <summary>
        /// The test is a bitwise AND, so it holds when any flag in allowedPartTypes is in the
        /// active part's type. Example: allowing Normal | SheetMetalFolded enables the command for
        /// a folded sheet-metal part, but not for SketchOnly.
        /// </summary>
        public bool IsCommandEnabledForActivePart(UpdatePartType allowedPartTypes)
        {
            return (this.ActivePartType & allowedPartTypes) != 0;
        }

        /// <summary>
        /// The same test against the OR of the types of all part masters, so one matching part
        /// anywhere is enough.
        /// </summary>
        public bool IsCommandEnabledForAnyPart(UpdatePartType allowedPartTypes)
        {
            return (this.AllPartTypes & allowedPartTypes) != 0;
        }

        private UpdatePartType GetPartType(IPart part)
        {
            if (part == null)
            {
                return UpdatePartType.Unknown;
            }

            // Folded is tested before unfolded, so a part that both helpers accept is reported as
            // SheetMetalFolded. Any other non-null part is Normal.
            if (SheetMetalHelper.IsFoldedSheetMetalPart(part))
            {
                return UpdatePartType.SheetMetalFolded;
            }

            if (SheetMetalHelper.IsUnfoldedSheetMetalPart(part))
            {
                return UpdatePartType.SheetMetalUnfolded;
            }

            return UpdatePartType.Normal;
        }

        /// <summary>
        /// The types of every part master are ORed together. Example: one folded sheet-metal part
        /// and one plain part give SheetMetalFolded | Normal.
        /// </summary>
        private UpdatePartType GetAllPartTypes()
        {
            UpdatePartType result = UpdatePartType.Unknown;
            foreach (IModelSpaceDesignContext context in this.DesignContexts)
            {
                IPart rootPart = context.RootPart;
                if (rootPart == null)
                {
                    continue;
                }

                foreach (IPart part in rootPart.WalkPartMasters)
                {
                    result |= this.GetPartType(part);
                }
            }

            // When no part type has been added but there is sketch content, SketchOnly is
            // reported, so commands that allow SketchOnly can still be enabled.
            if (result == UpdatePartType.Unknown && !this.IsSketchEmpty)
            {
                result = UpdatePartType.SketchOnly;
            }

            return result;
        }

        private UpdatePartType AllPartTypes
        {
            get
            {
                if (!this.allPartTypes.HasValue)
                {
                    this.allPartTypes = GetAllPartTypes();
                }

                return this.allPartTypes.Value;
            }
        }

        /// <summary>
        /// Uses only the current part of the active design context, while the SketchOnly fallback
        /// uses IsSketchEmpty, which looks at every design context in the window.
        /// </summary>
        private UpdatePartType GetActivePartType()
        {
            IPart part = this.CurrentPart;
            UpdatePartType result = this.GetPartType(part);

            if (result == UpdatePartType.Unknown && !this.IsSketchEmpty)
            {
                result = UpdatePartType.SketchOnly;
            }

            return result;
        }

        private UpdatePartType ActivePartType
        {
            get
            {
                if (!this.activePartType.HasValue)
                {
                    this.activePartType = GetActivePartType();
                }

                return this.activePartType.Value;
            }
        }
    }
}
