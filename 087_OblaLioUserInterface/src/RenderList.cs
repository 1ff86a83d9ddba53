/*
 * Builds and holds the list of things to draw for one view. A traversal, either of the part tree
 * or of an older list's part items, first fills parts and the per-category counts. BuildRenderList
 * then sizes one array per category and sorts every visible body, mesh, beam, bolt, shell,
 * blocking item, reference image and part-level item into it. Body and mesh arrays are split into
 * back-to-back Range slices by transparency, rendering style, texture, whether an evaluation is
 * present and whether the body is a sheet. A new list gets the list it replaces in its constructor
 * and reuses that list's traversal, update states and section lookups where nothing relevant
 * changed, then drops the reference once built.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    public sealed partial class RenderList
    {
        /// <summary>
        /// The empty list that views without rendering return.
        /// </summary>
        public static readonly RenderList Empty = new RenderList(null);

        /// <summary>
        /// Set at the start of every BuildRenderList, even when the build is then skipped.
        /// CompatibleTraversals compares its part and path with the old list's; a null value on
        /// either list rules out reusing the old traversal.
        /// </summary>
        internal RenderListBuildData buildData;
        /// <summary>
        /// The list this one is built from; dropped once the build has reused its state.
        /// </summary>
        internal RenderList oldList;
        /// <summary>
        /// Part items in traversal order. BuildRenderList walks them in this order, so this order
        /// sets the order inside every category array and in visibleBodyItems.
        /// </summary>
        internal List<RenderPartItem> parts = new List<RenderPartItem>();
        /// <summary>
        /// Its Count is compared with the number of parts traversed in the next build. The old
        /// list's update states are only carried over when the two numbers are equal.
        /// </summary>
        internal readonly Dictionary<IPart, RenderPartItem> partToItem = new Dictionary<IPart, RenderPartItem>();
        internal readonly Dictionary<IEvaluation, RenderBodyItem> bodyToItem = new Dictionary<IEvaluation, RenderBodyItem>();
        /// <summary>
        /// Rebuilt near the end of every build from the sketch items of datums and sketches. It is
        /// filled with Add, so two sketch items for one container throw, and the build then ends in
        /// the catch block.
        /// </summary>
        internal readonly Dictionary<ISketchCurveContainer, RenderSketchItem> sketchToSketchItem = new Dictionary<ISketchCurveContainer, RenderSketchItem>();
        internal Dictionary<IPart, Dictionary<INominalBody, BodyColorOverride>> partPerFaceColor;
        internal readonly List<RenderBlockingItem> globalRenderBlockingItems = new List<RenderBlockingItem>();
        /// <summary>
        /// Replaced by the build's new constraint set when that set is not empty. Set to null when
        /// the build found none while a set was held.
        /// </summary>
        internal Dictionary<ISketchConstraintProxy, SketchConstraintItem> allSketchConstraints;
        /// <summary>
        /// Bumped together with allSketchConstraintsUpdateLast each time the constraint set is
        /// replaced or dropped. A build that finds no constraints while none were held leaves both
        /// counters unchanged.
        /// </summary>
        internal int allSketchConstraintsUpdate;
        internal int allSketchConstraintsUpdateLast;
        internal LineStyleRenderingKey lineStyleRenderingKey;
        /// <summary>
        /// Written by IsAreaSectionView on every build that has a part or not, and only moved with
        /// the master transform when that call returns true.
        /// </summary>
        internal IPlane windowSpaceSectionalViewPlane;
        /// <summary>
        /// Both boxes are reset to Box.Empty at the start of every build, before any traversal
        /// runs.
        /// </summary>
        internal Box entireBox = Box.Empty;
        internal Box visibleBox = Box.Empty;
        /// <summary>
        /// Stored as Empty while undo rolls back or a color preview is active. The following build
        /// then always treats body appearance as changed, because it only compares a non-empty
        /// state.
        /// </summary>
        internal NominalBodyAppearanceGlobalUpdateState nominalBodyAppearanceGlobalUpdateState;
        /// <summary>
        /// This state and the next are captured at build time. Both must equal the old list's
        /// values for CompatibleTraversals to reuse the old traversal.
        /// </summary>
        internal DefinitionGlobalUpdateState componentCreationOrDeletionOrSourceChangeUpdateState;
        internal DefinitionGlobalUpdateState partIsAlwaysInvisibleInsideUpdateState;
        /// <summary>
        /// A new state each list; a build copies the old list's state when nothing it covers changed.
        /// </summary>
        internal BodyDisplayUpdateState overallBodyDisplayAndTransformUpdateState = BodyDisplayUpdateState.CreateRuntimeUpdateState();
        /// <summary>
        /// Like the state above, each of these three starts as a fresh state. It is replaced by the
        /// old list's object only when the flags it depends on stayed false and the traversed part
        /// count matched the old list's part count.
        /// </summary>
        internal BodyDisplayUpdateState overallBodyDisplayAndOrientationUpdateState = BodyDisplayUpdateState.CreateRuntimeUpdateState();
        internal BodyDisplayUpdateState overallTransformUpdateState = BodyDisplayUpdateState.CreateRuntimeUpdateState();
        internal BodyDisplayUpdateState overallOrientationUpdateState = BodyDisplayUpdateState.CreateRuntimeUpdateState();
        /// <summary>
        /// False once an item was taken from incomplete (stored) data.
        /// </summary>
        internal bool isComplete = true;
        /// <summary>
        /// Set while undo is rolling. A list with this flag is never used as the traversal source
        /// of the next build.
        /// </summary>
        internal bool isUnusableForTraversalInRebuild;
        internal bool hasAmiMeshing;
        /// <summary>
        /// Set once any part in the build has mesh items.
        /// </summary>
        internal bool hasFacets;
        internal bool meshEdgeControlGraphicsReady;
        internal bool meshFaceControlGraphicsReady;
        internal bool meshFaceStyleControlGraphicsReady;
        internal bool meshBoundaryLayersControlGraphicsReady;
        internal bool meshMatchControlGraphicsReady;
        internal bool meshSuppressedEdgesGraphicsReady;

        /// <summary>
        /// Ranges of visibleBodyItemsSorted (opaque, transparent T, lightweight L and TL, ghost),
        /// of visibleBodyItemsOpaqueFace (MO) and visibleBodyItemsTranspFace (MT), and of visibleMeshItems.
        /// </summary>
        internal Range plastic, metallic, sketch, hatch, textured, plasticT, metallicT, sketchT, hatchT, texturedT;
        /// <summary>
        /// The L and ghost ranges follow the transparent block in visibleBodyItemsSorted. Their
        /// Start values are laid out in BuildRenderList, with ghost placed between plasticL and
        /// metallicL, and ghostT placed between plasticTL and metallicTL.
        /// </summary>
        internal Range plasticL, metallicL, sketchL, hatchL, plasticTL, metallicTL, sketchTL, hatchTL, ghost, ghostT;
        /// <summary>
        /// MO and MT ranges index their own arrays from zero, not visibleBodyItemsSorted. A body
        /// listed here is also listed in the sorted array.
        /// </summary>
        internal Range plasticMO, metallicMO, sketchMO, hatchMO, texturedMO, plasticMT, metallicMT, sketchMT, hatchMT, texturedMT;
        /// <summary>
        /// Mesh ranges index visibleMeshItems from zero in this order: plasticMesh, coloredMesh,
        /// texturedMesh, transparentMesh, coloredTransparentMesh, texturedTransparentMesh,
        /// ghostMesh, ghostTranspMesh.
        /// </summary>
        internal Range plasticMesh, coloredMesh, texturedMesh, transparentMesh, coloredTransparentMesh, texturedTransparentMesh, ghostMesh, ghostTranspMesh;

        /// <summary>
        /// Totals summed from the Range counts in BuildRenderList and used to size the body,
        /// mixed-face and mesh arrays.
        /// </summary>
        internal int opaqueBodyCount, transparentBodyCount, lwBodyCount, mixedOpaqueBodyCount, mixedTranspBodyCount, opaqueMeshCount, transpMeshCount;
        /// <summary>
        /// The counters from datumCnt on each size one array. The distribution loop writes one
        /// entry per matching item, so each count has to agree with what the traversal produced or
        /// the loop runs past the end of its array.
        /// </summary>
        internal int lwMeshCount, datumCnt, datumTargetCnt, spotWeldCnt, filletWeldCnt, sheetMetalMarkerCnt, sheetMetalCrossBreakCnt;
        /// <summary>
        /// opaqueRefImageCnt is not a size like its neighbours. It is the cursor that fills
        /// visibleRefImageItemsSorted from the front, and after the loop it holds the number of
        /// images in the front block.
        /// </summary>
        internal int sketchCnt, miscCnt, coordSysCnt, refImageCnt, opaqueRefImageCnt, customObjectCnt, extensionObjectCnt;
        /// <summary>
        /// previewBeamCnt is computed only after the distribution loop, as the number of preview
        /// beams placed at the end of visibleBeamItems.
        /// </summary>
        internal int visibleBeamCnt, previewBeamCnt, visibleBoltCnt, visibleThickShellCnt, datumReferenceFrameCnt, featureCnt, meshEdgeControlCnt;
        /// <summary>
        /// opaqueBlockingCount is set equal to blockingCnt on every build.
        /// </summary>
        internal int meshFaceControlCnt, meshFaceStyleControlCnt, meshBoundaryLayersControlCnt, meshMatchControlCnt, meshSuppressedEdgeCnt, blockingCnt, opaqueBlockingCount;
        internal int boundaryConditionCnt, specialResultsCalculationCnt, srVisualizationToolDataCnt, tracelineCnt;

        /// <summary>
        /// Bodies grouped by the Range fields above. visibleBodyItems holds the same items in
        /// part-then-body order, with each extra ghost clone placed right after the body it was
        /// made from.
        /// </summary>
        internal RenderBodyItem[] visibleBodyItemsSorted = EmptyArray<RenderBodyItem>.Default;
        internal RenderBodyItem[] visibleBodyItems = EmptyArray<RenderBodyItem>.Default;
        internal RenderBodyItem[] visibleBodyItemsOpaqueFace = EmptyArray<RenderBodyItem>.Default;
        internal RenderBodyItem[] visibleBodyItemsTranspFace = EmptyArray<RenderBodyItem>.Default;
        /// <summary>
        /// Meshes grouped by the mesh Range fields. Count and the indexer read this array.
        /// </summary>
        internal RenderBodyItem[] visibleMeshItems = EmptyArray<RenderBodyItem>.Default;
        /// <summary>
        /// Each array from here to tracelineItems holds one entry per part item that has the
        /// matching data, not one entry per object.
        /// </summary>
        internal RenderPartItem[] datumItems = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] datumTargetItems = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] spotWeldItems = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] weldObjectItems = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] sheetMetalMarkerItems = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] sheetMetalCrossBreakItems = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] sketchItems = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] miscItems = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] coordSysItems = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] partsWithCustomObjects = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] partsWithExtensionObjects = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] datumReferenceFrameItems = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] featureItems = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] meshEdgeControlItems = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] meshFaceControlItems = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] meshFaceStyleControlItems = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] meshBoundaryLayersControlItems = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] meshMatchControlItems = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] meshSuppressedEdgesItems = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] boundaryConditionItems = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] specialResultsCalculationItems = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] srVisualizationToolDataItems = EmptyArray<RenderPartItem>.Default;
        internal RenderPartItem[] tracelineItems = EmptyArray<RenderPartItem>.Default;
        /// <summary>
        /// Reference images with a transparency of exactly 1 come first, and all other visible
        /// images come after them, filled from the end backwards.
        /// </summary>
        internal RenderRefImageItem[] visibleRefImageItemsSorted = EmptyArray<RenderRefImageItem>.Default;
        /// <summary>
        /// Beams that are not being previewed fill from the front; previewed beams fill from the
        /// end backwards.
        /// </summary>
        internal RenderBeamItem[] visibleBeamItems = EmptyArray<RenderBeamItem>.Default;
        internal RenderBoltItem[] visibleBoltItems = EmptyArray<RenderBoltItem>.Default;
        internal RenderThickShellItem[] visibleThickShellItems = EmptyArray<RenderThickShellItem>.Default;
        /// <summary>
        /// Null until a build finds blocking items; a build with none keeps the previous array.
        /// </summary>
        internal RenderBlockingItem[] visibleBlockingItems;

        /// <summary>
        /// Creates a list to be built; oldList is the list it replaces, whose items and states the
        /// build reuses (null for a first build).
        /// </summary>
        public RenderList(RenderList oldList)
        {
            // Kept only until the build finishes. BuildRenderList, its catch block and Clear all
            // set it to null.
            this.oldList = oldList;
        }

        /// <summary>
        /// True when the list no longer shows the model and has to be built again.
        /// </summary>
        public bool NeedUpdate { get; set; }

        /// <summary>
        /// True when a part in the list has mesh items (the mesh paint options show only then).
        /// </summary>
        public bool HasFacets
        {
            get { return hasFacets; }
        }

        public RenderListBuildData BuildData
        {
            get { return buildData; }
        }

        public IPlane WindowSpaceSectionalViewPlane
        {
            get { return windowSpaceSectionalViewPlane; }
        }

        /// <summary>
        /// Either the fresh state this list was created with, or the old list's state when the
        /// build found no body display or transform change.
        /// </summary>
        public BodyDisplayUpdateState OverallBodyDisplayAndTransformUpdateState
        {
            get { return overallBodyDisplayAndTransformUpdateState; }
        }

        public BodyDisplayUpdateState OverallBodyDisplayAndOrientationUpdateState
        {
            get { return overallBodyDisplayAndOrientationUpdateState; }
        }

        /// <summary>
        /// The visible meshes, in list order.
        /// </summary>
        public int Count
        {
            // Reads visibleMeshItems and not the body arrays, so this counts visible meshes, ghost
            // meshes included.
            get { return visibleMeshItems.Length; }
        }

        /// <summary>
        /// The visible bodies of the list, in build order.
        /// </summary>
        public IList<RenderBodyItem> VisibleBodyItems
        {
            // Returns the array itself, so its size is fixed: Add or Remove throws
            // NotSupportedException, while writing an element changes the list's own contents.
            get { return visibleBodyItems; }
        }

        public RenderBodyItem this[int index]
        {
            // Indexes visibleMeshItems in range order, so index 0 is the first item of the
            // plasticMesh range. An index outside 0 to Count-1 throws.
            get { return visibleMeshItems[index]; }
        }

        /// <summary>
        /// The new list can walk the old list's part items instead of the part tree when the old
        /// list was built for the same root part and path, no component was created, deleted or
        /// re-sourced and no part's always-invisible-inside state changed since, and nothing marked
        /// the old list unusable.
        /// </summary>
        private static bool CompatibleTraversals(RenderList list, RenderList oldList)
        {
            // A null old list, an old list built during undo, or either list without build data
            // cannot share a traversal.
            if (oldList == null || oldList.isUnusableForTraversalInRebuild || oldList.buildData == null || list.buildData == null)
                return false;
            // The part and each path component are compared by reference. A path of a different
            // length ends the check before the element loop.
            if (oldList.buildData.part != list.buildData.part || oldList.buildData.path.Length != list.buildData.path.Length)
                return false;
            for (int i = 0; i < list.buildData.path.Length; i++)
            {
                if (oldList.buildData.path[i] != list.buildData.path[i])
                    return false;
            }
            // Both states are captured at the start of each build. An undo build stores Empty for
            // both, but it is already ruled out above by isUnusableForTraversalInRebuild.
            return oldList.componentCreationOrDeletionOrSourceChangeUpdateState.Equals(list.componentCreationOrDeletionOrSourceChangeUpdateState)
                && oldList.partIsAlwaysInvisibleInsideUpdateState.Equals(list.partIsAlwaysInvisibleInsideUpdateState);
        }

        /// <summary>
        /// The visible bodies cut by a section, with their section, cached per render pass.
        /// </summary>
        private readonly Dictionary<RenderPasses, VisibleBodySectionItemsCache> visibleBodySectionCaches = new Dictionary<RenderPasses, VisibleBodySectionItemsCache>();

        /// <summary>
        /// Looks up the pass's cache and asks it for the pairs matching the current
        /// visibleBodyItems. A missing entry starts from the default cache value. The cache is
        /// stored back after the call, so whatever it recorded is kept for the next request of the
        /// same pass.
        /// </summary>
        public Pair<RenderBodyItem, IBodySection>[] GetVisibleBodySectionItems(IDesignSection designSection, RenderPasses pass)
        {
            VisibleBodySectionItemsCache cache;
            visibleBodySectionCaches.TryGetValue(pass, out cache);
            Pair<RenderBodyItem, IBodySection>[] items = cache.GetVisibleBodySectionItems(visibleBodyItems, designSection);
            visibleBodySectionCaches[pass] = cache;
            return items;
        }

        /// <summary>
        /// The visible bodies cut by a section, with their section, for the pass; a section whose
        /// body is excluded from hatching is left out unless includeExcluded.
        /// </summary>
        public IEnumerable<Pair<RenderBodyItem, IBodySection>> WalkVisibleBodySectionItems(IDesignSection designSection, RenderPasses pass, bool includeExcluded)
        {
            // Pairs are filtered lazily: GetVisibleBodySectionItems runs when the enumeration
            // starts, not when this method is called.
            foreach (Pair<RenderBodyItem, IBodySection> pair in GetVisibleBodySectionItems(designSection, pass))
            {
                if (includeExcluded || !pair.Second.ExcludeBodyFromHatching)
                    yield return pair;
            }
        }

        /// <summary>
        /// Reuses the old list's section items for the pass when they still hold (see
        /// VisibleBodySectionItemsCache.TryShare), so they are not searched again.
        /// </summary>
        internal bool TryShareVisibleBodySectionList(RenderList oldList, IDesignSection designSection, RenderPasses pass)
        {
            VisibleBodySectionItemsCache old;
            // With no old list, or no old cache for this pass, there is nothing to share, and the
            // pairs are worked out on the next request.
            if (oldList == null || !oldList.visibleBodySectionCaches.TryGetValue(pass, out old))
                return false;
            var cache = new VisibleBodySectionItemsCache();
            // TryShare gets the visible bodies of both lists so it can check whether the old pairs
            // still fit the new list. When it fails, nothing is stored for the pass.
            if (!cache.TryShare(old, oldList.visibleBodyItems, visibleBodyItems, designSection))
                return false;
            visibleBodySectionCaches[pass] = cache;
            return true;
        }

        /// <summary>
        /// Lets go of the items of a list that has been replaced; it then needs an update.
        /// </summary>
        public void Clear()
        {
            // The collections are emptied in place, since most of them are readonly fields shared
            // with the build code.
            parts.Clear();
            partToItem.Clear();
            bodyToItem.Clear();
            sketchToSketchItem.Clear();
            globalRenderBlockingItems.Clear();
            visibleBodySectionCaches.Clear();
            partPerFaceColor = null;
            allSketchConstraints = null;
            oldList = null;
            // The body and mesh arrays are reset to the shared empty arrays, so Count, the indexer
            // and VisibleBodyItems show nothing after a clear.
            visibleBodyItemsSorted = visibleBodyItems = visibleBodyItemsOpaqueFace = visibleBodyItemsTranspFace = visibleMeshItems = EmptyArray<RenderBodyItem>.Default;
            visibleBlockingItems = null;
            NeedUpdate = true;
        }

        /// <summary>
        /// Builds the list for data in three stages. First it captures update states and decides
        /// what changed against the old list. Then it traverses the parts. Last, it sizes the
        /// category arrays from the counts and distributes every visible item. uniqueView only
        /// feeds the line style key. Any exception ends the build, goes to
        /// GraphicsSceneContext.OnException and drops the old list; the build context opened at the
        /// start is closed in finally on every path.
        /// </summary>
        public void BuildRenderList(RenderListBuildData data, bool uniqueView = false)
        {
            // Stored before anything else, so the traversal and later builds can read it even when
            // this build is skipped or fails.
            this.buildData = data;
            try
            {
                // Paired with EndBuildingRenderListInternal in finally, as is the attribute path
                // bypass on the next line, so both are undone on every exit, including a throw.
                GraphicsSceneContext.StartBuildingRenderListInternal(data.View);
                AttributeTableHelper.EnableAttributePathBypass(true);
                // When the scene context already holds an exception, the whole build is skipped.
                // NeedUpdate, oldList, the boxes and all arrays stay as they were.
                if (!GraphicsSceneContext.IsException)
                {
                    // During an undo rollback the global states are stored as Empty, and the list
                    // is marked so that the next build does not reuse its traversal.
                    if (UndoManagerBase.Instance.IsRolling)
                    {
                        this.nominalBodyAppearanceGlobalUpdateState = NominalBodyAppearanceGlobalUpdateState.Empty;
                        this.componentCreationOrDeletionOrSourceChangeUpdateState = DefinitionGlobalUpdateState.Empty;
                        this.partIsAlwaysInvisibleInsideUpdateState = DefinitionGlobalUpdateState.Empty;
                        this.isUnusableForTraversalInRebuild = true;
                    }
                    else
                    {
                        // With a color preview active, the appearance state is stored as Empty, so
                        // the next build treats appearance as changed.
                        this.nominalBodyAppearanceGlobalUpdateState = AppearanceHelper.IsColorPreviewActive ? NominalBodyAppearanceGlobalUpdateState.Empty : NominalBodyAppearanceGlobalUpdateState.Current;
                        this.componentCreationOrDeletionOrSourceChangeUpdateState = PartComponentBaseDef.CreationOrDeletionOrSourceChangeUpdateState;
                        this.partIsAlwaysInvisibleInsideUpdateState = PartDef.PartIsAlwaysInvisibleInsideUpdateState;
                    }
                    this.entireBox = Geometry.Box.Empty;
                    this.visibleBox = Geometry.Box.Empty;
                    // Without an old list everything counts as changed. With one, the flags start
                    // false and are set by the rotation check below or by the traversal, which
                    // gets them by ref.
                    bool bodyDisplayChanged = this.oldList == null;
                    bool transformChanged = this.oldList == null;
                    bool orientationChanged = this.oldList == null;
                    Matrix deltaTransform = null;
                    if (this.oldList != null && this.oldList.BuildData != null && this.oldList.BuildData.transFromMaster != null)
                    {
                        // deltaTransform maps the old list's master transform onto the new one.
                        // For example, an old translation by 5 and a new translation by 8 give a
                        // translation by 3 with identity rotation, so neither flag is set here.
                        deltaTransform = data.transFromMaster * this.oldList.BuildData.transFromMaster.Inverse;
                        // Only the rotation part is tested here. A rotation marks both transform
                        // and orientation as changed.
                        if (!deltaTransform.RotationElement.IsIdentity)
                        {
                            transformChanged = true;
                            orientationChanged = true;
                        }
                    }
                    int traversedPartCount = 0;
                    // Appearance counts as changed unless the old list has a non-empty appearance
                    // state equal to this list's state.
                    bool bodyAppearanceChanged = true;
                    if (this.oldList != null && !this.oldList.nominalBodyAppearanceGlobalUpdateState.IsEmpty)
                    {
                        bodyAppearanceChanged = (this.nominalBodyAppearanceGlobalUpdateState != this.oldList.nominalBodyAppearanceGlobalUpdateState);
                    }
                    // The key is made from the view, the window's object or else the root part
                    // occurrence, the overrides, and uniqueView.
                    this.lineStyleRenderingKey = new LineStyleRenderingKey(data.View, null, (IEvaluation)(data.window != null ? data.window.Object : data.RootPartOccurrence), data.Overrides, uniqueView);
                    // IsAreaSectionView writes the plane straight into the field; the plane is
                    // then moved into window space with the master transform.
                    if (data.View.IsAreaSectionView(out this.windowSpaceSectionalViewPlane))
                    {
                        this.windowSpaceSectionalViewPlane = this.windowSpaceSectionalViewPlane.CreateTransformedCopy(data.TransFromMaster);
                    }
                    // Without a part there is no traversal, the sketch constraint set stays as it
                    // was, and the arrays below are sized from whatever counts this list already
                    // holds.
                    if (data.part != null)
                    {
                        // The cross-cut provider is taken from the view field and may be null.
                        IsSkipCrossCutProvider isSkipCrossCutProvider = (data.view == null) ? null : data.view.IsSkipCrossCutProvider;
                        // The traversal collects sketch constraints into this new dictionary,
                        // which is detached from data again after the traversal.
                        data.newSketchConstraints = new Dictionary<ISketchConstraintProxy, SketchConstraintItem>();
                        // A compatible old list is traversed through its part items. Otherwise the
                        // part tree is walked from data.part, with its path and master transform.
                        if (RenderList.CompatibleTraversals(this, this.oldList))
                        {
                            this.TraverseParts(this.oldList, data, bodyAppearanceChanged, isSkipCrossCutProvider, ref bodyDisplayChanged, ref transformChanged, ref orientationChanged, ref deltaTransform, ref traversedPartCount);
                        }
                        else
                        {
                            this.TraverseParts(data.part, data.path, data.transFromMaster, data, true, bodyAppearanceChanged, isSkipCrossCutProvider, ref bodyDisplayChanged, ref transformChanged, ref orientationChanged, ref deltaTransform, ref traversedPartCount);
                        }
                        // Worked example: with allSketchConstraintsUpdateLast at 4, finding
                        // constraints sets both counters to 5. A later build that finds none while
                        // the set is held sets both to 6.
                        if (data.newSketchConstraints.Count > 0)
                        {
                            this.allSketchConstraints = data.newSketchConstraints;
                            this.allSketchConstraintsUpdate = this.allSketchConstraintsUpdateLast = this.allSketchConstraintsUpdateLast + 1;
                        }
                        else if (this.allSketchConstraints != null)
                        {
                            this.allSketchConstraints = null;
                            this.allSketchConstraintsUpdate = this.allSketchConstraintsUpdateLast = this.allSketchConstraintsUpdateLast + 1;
                        }
                        data.newSketchConstraints = null;
                    }
                    // Each of the four states is taken from the old list only when its flags
                    // stayed false and the traversal visited as many parts as the old list had.
                    // The transform-only and orientation-only states do not depend on the body
                    // display flag.
                    if (!bodyDisplayChanged && !transformChanged && this.oldList != null && traversedPartCount == this.oldList.partToItem.Count)
                    {
                        this.overallBodyDisplayAndTransformUpdateState = this.oldList.overallBodyDisplayAndTransformUpdateState;
                    }
                    if (!bodyDisplayChanged && !orientationChanged && this.oldList != null && traversedPartCount == this.oldList.partToItem.Count)
                    {
                        this.overallBodyDisplayAndOrientationUpdateState = this.oldList.overallBodyDisplayAndOrientationUpdateState;
                    }
                    if (!transformChanged && this.oldList != null && traversedPartCount == this.oldList.partToItem.Count)
                    {
                        this.overallTransformUpdateState = this.oldList.overallTransformUpdateState;
                    }
                    if (!orientationChanged && this.oldList != null && traversedPartCount == this.oldList.partToItem.Count)
                    {
                        this.overallOrientationUpdateState = this.oldList.overallOrientationUpdateState;
                    }
                    // The sketch lookup is rebuilt in the loop below from this build's datum and
                    // sketch items.
                    this.sketchToSketchItem.Clear();
                    // The opaque, transparent and lightweight counts (L, TL and ghost ranges) add
                    // up to the slots of visibleBodyItemsSorted, and visibleBodyItems gets the
                    // same size. Ghost clones made in the loop use ghost slots and
                    // visibleBodyItems slots, so the ghost counts have to include them.
                    this.opaqueBodyCount = (this.plastic.Count + this.metallic.Count + this.textured.Count + this.sketch.Count + this.hatch.Count);
                    this.transparentBodyCount = (this.plasticT.Count + this.metallicT.Count + this.texturedT.Count + this.sketchT.Count + this.hatchT.Count);
                    this.lwBodyCount = (this.plasticL.Count + this.metallicL.Count + this.sketchL.Count + this.hatchL.Count);
                    this.lwBodyCount += (this.plasticTL.Count + this.metallicTL.Count + this.sketchTL.Count + this.hatchTL.Count);
                    this.lwBodyCount += (this.ghost.Count + this.ghostT.Count);
                    int bodyItemCount = this.opaqueBodyCount + this.transparentBodyCount + this.lwBodyCount;
                    this.visibleBodyItemsSorted = this.CreateArray<RenderBodyItem>(bodyItemCount);
                    this.visibleBodyItems = this.CreateArray<RenderBodyItem>(bodyItemCount);
                    // The mixed arrays hold transparent bodies with an opaque face (MO) and opaque
                    // bodies with a transparent face (MT). Such a body also has its slot in
                    // visibleBodyItemsSorted.
                    this.mixedOpaqueBodyCount = (this.plasticMO.Count + this.metallicMO.Count + this.texturedMO.Count + this.sketchMO.Count + this.hatchMO.Count);
                    this.visibleBodyItemsOpaqueFace = this.CreateArray<RenderBodyItem>(this.mixedOpaqueBodyCount);
                    this.mixedTranspBodyCount = (this.plasticMT.Count + this.metallicMT.Count + this.texturedMT.Count + this.sketchMT.Count + this.hatchMT.Count);
                    this.visibleBodyItemsTranspFace = this.CreateArray<RenderBodyItem>(this.mixedTranspBodyCount);
                    // Mesh totals are opaque, transparent and ghost, in the same order as the mesh
                    // ranges in visibleMeshItems.
                    this.opaqueMeshCount = (this.plasticMesh.Count + this.coloredMesh.Count + this.texturedMesh.Count);
                    this.transpMeshCount = (this.transparentMesh.Count + this.coloredTransparentMesh.Count + this.texturedTransparentMesh.Count);
                    this.lwMeshCount = (this.ghostMesh.Count + this.ghostTranspMesh.Count);
                    int meshItemCount = this.opaqueMeshCount + this.transpMeshCount + this.lwMeshCount;
                    this.visibleMeshItems = this.CreateArray<RenderBodyItem>(meshItemCount);
                    this.datumItems = this.CreateArray<RenderPartItem>(this.datumCnt);
                    this.datumTargetItems = this.CreateArray<RenderPartItem>(this.datumTargetCnt);
                    this.spotWeldItems = this.CreateArray<RenderPartItem>(this.spotWeldCnt);
                    this.weldObjectItems = this.CreateArray<RenderPartItem>(this.filletWeldCnt);
                    this.sheetMetalMarkerItems = this.CreateArray<RenderPartItem>(this.sheetMetalMarkerCnt);
                    this.sheetMetalCrossBreakItems = this.CreateArray<RenderPartItem>(this.sheetMetalCrossBreakCnt);
                    this.sketchItems = this.CreateArray<RenderPartItem>(this.sketchCnt);
                    this.miscItems = this.CreateArray<RenderPartItem>(this.miscCnt);
                    this.coordSysItems = this.CreateArray<RenderPartItem>(this.coordSysCnt);
                    this.visibleRefImageItemsSorted = this.CreateArray<RenderRefImageItem>(this.refImageCnt);
                    this.partsWithCustomObjects = this.CreateArray<RenderPartItem>(this.customObjectCnt);
                    this.partsWithExtensionObjects = this.CreateArray<RenderPartItem>(this.extensionObjectCnt);
                    this.visibleBeamItems = this.CreateArray<RenderBeamItem>(this.visibleBeamCnt);
                    this.visibleBoltItems = this.CreateArray<RenderBoltItem>(this.visibleBoltCnt);
                    this.visibleThickShellItems = this.CreateArray<RenderThickShellItem>(this.visibleThickShellCnt);
                    this.datumReferenceFrameItems = this.CreateArray<RenderPartItem>(this.datumReferenceFrameCnt);
                    this.featureItems = this.CreateArray<RenderPartItem>(this.featureCnt);
                    this.meshEdgeControlItems = this.CreateArray<RenderPartItem>(this.meshEdgeControlCnt);
                    this.meshFaceControlItems = this.CreateArray<RenderPartItem>(this.meshFaceControlCnt);
                    this.meshFaceStyleControlItems = this.CreateArray<RenderPartItem>(this.meshFaceStyleControlCnt);
                    this.meshBoundaryLayersControlItems = this.CreateArray<RenderPartItem>(this.meshBoundaryLayersControlCnt);
                    this.meshMatchControlItems = this.CreateArray<RenderPartItem>(this.meshMatchControlCnt);
                    this.meshSuppressedEdgesItems = this.CreateArray<RenderPartItem>(this.meshSuppressedEdgeCnt);
                    // The blocking array is only replaced when there are blocking items, so with a
                    // count of 0 the field keeps its previous array or null.
                    this.opaqueBlockingCount = this.blockingCnt;
                    if (this.blockingCnt > 0)
                    {
                        this.visibleBlockingItems = new RenderBlockingItem[this.blockingCnt];
                    }
                    this.boundaryConditionItems = this.CreateArray<RenderPartItem>(this.boundaryConditionCnt);
                    this.specialResultsCalculationItems = this.CreateArray<RenderPartItem>(this.specialResultsCalculationCnt);
                    this.srVisualizationToolDataItems = this.CreateArray<RenderPartItem>(this.srVisualizationToolDataCnt);
                    this.tracelineItems = this.CreateArray<RenderPartItem>(this.tracelineCnt);
                    // Start of each range in visibleBodyItemsSorted, laid out back to back. For
                    // example, counts plastic 2, metallic 1, sketch 0, hatch 0, textured 1 give
                    // plastic slots 0 and 1, metallic slot 2, sketch and hatch empty at 3,
                    // textured slot 3, and plasticT starting at 4. The End values are where the
                    // backward fill of sheet bodies starts.
                    int plasticIndex = 0;
                    int plasticEnd = this.plastic.Count;
                    int metallicIndex = plasticEnd;
                    int metallicEnd = metallicIndex + this.metallic.Count;
                    int sketchIndex = metallicEnd;
                    int sketchEnd = sketchIndex + this.sketch.Count;
                    int hatchIndex = sketchEnd;
                    int hatchEnd = hatchIndex + this.hatch.Count;
                    int texturedIndex = hatchEnd;
                    int texturedEnd = texturedIndex + this.textured.Count;
                    // MO and MT cursors start at 0 because they index their own arrays, in the
                    // order plastic, metallic, sketch, hatch, textured.
                    int plasticMOIndex = 0;
                    int metallicMOIndex = plasticMOIndex + this.plasticMO.Count;
                    int sketchMOIndex = metallicMOIndex + this.metallicMO.Count;
                    int hatchMOIndex = sketchMOIndex + this.sketchMO.Count;
                    int texturedMOIndex = hatchMOIndex + this.hatchMO.Count;
                    int plasticMTIndex = 0;
                    int metallicMTIndex = plasticMTIndex + this.plasticMT.Count;
                    int sketchMTIndex = metallicMTIndex + this.metallicMT.Count;
                    int hatchMTIndex = sketchMTIndex + this.sketchMT.Count;
                    int texturedMTIndex = hatchMTIndex + this.hatchMT.Count;
                    // plasticTIndex is the end of the textured range. The transparent block then
                    // follows in the order plasticT, metallicT, sketchT, hatchT, texturedT.
                    int plasticTIndex = texturedIndex + this.textured.Count;
                    int metallicTIndex = plasticTIndex + this.plasticT.Count;
                    int sketchTIndex = metallicTIndex + this.metallicT.Count;
                    int hatchTIndex = sketchTIndex + this.sketchT.Count;
                    int texturedTIndex = hatchTIndex + this.hatchT.Count;
                    // The lightweight block mixes in the ghost ranges: plasticL, ghost, metallicL,
                    // sketchL, hatchL, then plasticTL, ghostT, metallicTL, sketchTL, hatchTL.
                    int plasticLIndex = texturedTIndex + this.texturedT.Count;
                    int ghostIndex = plasticLIndex + this.plasticL.Count;
                    int metallicLIndex = ghostIndex + this.ghost.Count;
                    int sketchLIndex = metallicLIndex + this.metallicL.Count;
                    int hatchLIndex = sketchLIndex + this.sketchL.Count;
                    int plasticTLIndex = hatchLIndex + this.hatchL.Count;
                    int ghostTIndex = plasticTLIndex + this.plasticTL.Count;
                    int metallicTLIndex = ghostTIndex + this.ghostT.Count;
                    int sketchTLIndex = metallicTLIndex + this.metallicTL.Count;
                    int hatchTLIndex = sketchTLIndex + this.sketchTL.Count;
                    // Starts are stored before the loop moves the cursors. Each range's Count
                    // comes from the traversal and is not changed in this method.
                    this.plastic.Start = plasticIndex;
                    this.metallic.Start = metallicIndex;
                    this.sketch.Start = sketchIndex;
                    this.hatch.Start = hatchIndex;
                    this.textured.Start = texturedIndex;
                    this.plasticT.Start = plasticTIndex;
                    this.metallicT.Start = metallicTIndex;
                    this.sketchT.Start = sketchTIndex;
                    this.hatchT.Start = hatchTIndex;
                    this.texturedT.Start = texturedTIndex;
                    this.plasticL.Start = plasticLIndex;
                    this.ghost.Start = ghostIndex;
                    this.metallicL.Start = metallicLIndex;
                    this.sketchL.Start = sketchLIndex;
                    this.hatchL.Start = hatchLIndex;
                    this.plasticTL.Start = plasticTLIndex;
                    this.ghostT.Start = ghostTIndex;
                    this.metallicTL.Start = metallicTLIndex;
                    this.sketchTL.Start = sketchTLIndex;
                    this.hatchTL.Start = hatchTLIndex;
                    // For example, plasticMesh 3, coloredMesh 0 and texturedMesh 1 put coloredMesh
                    // and texturedMesh at 3 and transparentMesh at 4.
                    int plasticMeshIndex = 0;
                    int coloredMeshIndex = this.plasticMesh.Count;
                    int texturedMeshIndex = coloredMeshIndex + this.coloredMesh.Count;
                    int transparentMeshIndex = texturedMeshIndex + this.texturedMesh.Count;
                    int coloredTransparentMeshIndex = transparentMeshIndex + this.transparentMesh.Count;
                    int texturedTransparentMeshIndex = coloredTransparentMeshIndex + this.coloredTransparentMesh.Count;
                    int ghostMeshIndex = texturedTransparentMeshIndex + this.texturedTransparentMesh.Count;
                    int ghostTranspMeshIndex = ghostMeshIndex + this.ghostMesh.Count;
                    this.plasticMesh.Start = plasticMeshIndex;
                    this.coloredMesh.Start = coloredMeshIndex;
                    this.texturedMesh.Start = texturedMeshIndex;
                    this.transparentMesh.Start = transparentMeshIndex;
                    this.coloredTransparentMesh.Start = coloredTransparentMeshIndex;
                    this.texturedTransparentMesh.Start = texturedTransparentMeshIndex;
                    this.ghostMesh.Start = ghostMeshIndex;
                    this.ghostTranspMesh.Start = ghostTranspMeshIndex;
                    int visibleBodyIndex = 0;
                    int datumIndex = 0;
                    int sketchItemIndex = 0;
                    int miscIndex = 0;
                    int coordSysIndex = 0;
                    int customObjectIndex = 0;
                    int extensionObjectIndex = 0;
                    int spotWeldIndex = 0;
                    int datumTargetIndex = 0;
                    int weldObjectIndex = 0;
                    int beamIndex = 0;
                    int sheetMetalMarkerIndex = 0;
                    int sheetMetalCrossBreakIndex = 0;
                    // Preview beams are written from the last slot backwards.
                    int previewBeamIndex = this.visibleBeamCnt - 1;
                    int boltIndex = 0;
                    int thickShellIndex = 0;
                    // Non-opaque reference images are written by pre-decrement from just past the
                    // last slot.
                    int transparentRefImageIndex = this.refImageCnt;
                    int datumReferenceFrameIndex = 0;
                    int featureIndex = 0;
                    int meshEdgeControlIndex = 0;
                    int meshFaceControlIndex = 0;
                    int meshFaceStyleControlIndex = 0;
                    int meshBoundaryLayersControlIndex = 0;
                    int meshMatchControlIndex = 0;
                    int meshSuppressedEdgesIndex = 0;
                    int blockingIndex = 0;
                    int boundaryConditionIndex = 0;
                    int specialResultsCalculationIndex = 0;
                    int srVisualizationToolDataIndex = 0;
                    int tracelineIndex = 0;
                    // Every part item is visited once in traversal order. Each visible object is
                    // written at its category's cursor, and the cursor moves on.
                    foreach (RenderPartItem renderPartItem in this.parts)
                    {
                        foreach (RenderBodyItem renderBodyItem in renderPartItem.bodies)
                        {
                            if (renderBodyItem.IsVisible)
                            {
                                // Ghost bodies are split only by transparency. Style, texture and
                                // mixed faces are not looked at for them.
                                if (renderBodyItem.ghost)
                                {
                                    // An alpha below 255 counts as transparent, here and in the
                                    // branches below.
                                    if (renderBodyItem.bodyColor.A < byte.MaxValue)
                                    {
                                        this.visibleBodyItemsSorted[ghostTIndex++] = renderBodyItem;
                                    }
                                    else
                                    {
                                        this.visibleBodyItemsSorted[ghostIndex++] = renderBodyItem;
                                    }
                                }
                                else if (renderBodyItem.bodyColor.A < byte.MaxValue)
                                {
                                    // A transparent body with an opaque face is also listed in
                                    // visibleBodyItemsOpaqueFace by style. Metallic is tested
                                    // first, then sketch and hatch, and texture decides between
                                    // plastic and textured.
                                    if (renderBodyItem.hasOpaqueFace)
                                    {
                                        if (renderBodyItem.FillStyle == FillStyle.OpaqueMetal || renderBodyItem.renderingStyle == RenderingStyle.Metallic)
                                        {
                                            this.visibleBodyItemsOpaqueFace[metallicMOIndex++] = renderBodyItem;
                                        }
                                        else if (renderBodyItem.renderingStyle == RenderingStyle.Sketch)
                                        {
                                            this.visibleBodyItemsOpaqueFace[sketchMOIndex++] = renderBodyItem;
                                        }
                                        else if (renderBodyItem.renderingStyle == RenderingStyle.Hatch)
                                        {
                                            this.visibleBodyItemsOpaqueFace[hatchMOIndex++] = renderBodyItem;
                                        }
                                        else if (renderBodyItem.texture == null)
                                        {
                                            this.visibleBodyItemsOpaqueFace[plasticMOIndex++] = renderBodyItem;
                                        }
                                        else
                                        {
                                            this.visibleBodyItemsOpaqueFace[texturedMOIndex++] = renderBodyItem;
                                        }
                                    }
                                    // In the sorted array, transparent bodies without an
                                    // evaluation go to the TL range of their style. For plain
                                    // bodies the evaluation is tested before the texture, so a
                                    // textured body without one lands in plasticTL.
                                    if (renderBodyItem.FillStyle == FillStyle.OpaqueMetal || renderBodyItem.renderingStyle == RenderingStyle.Metallic)
                                    {
                                        if (renderBodyItem.eval.eval == null)
                                        {
                                            this.visibleBodyItemsSorted[metallicTLIndex++] = renderBodyItem;
                                        }
                                        else
                                        {
                                            this.visibleBodyItemsSorted[metallicTIndex++] = renderBodyItem;
                                        }
                                    }
                                    else if (renderBodyItem.renderingStyle == RenderingStyle.Sketch)
                                    {
                                        if (renderBodyItem.eval.eval == null)
                                        {
                                            this.visibleBodyItemsSorted[sketchTLIndex++] = renderBodyItem;
                                        }
                                        else
                                        {
                                            this.visibleBodyItemsSorted[sketchTIndex++] = renderBodyItem;
                                        }
                                    }
                                    else if (renderBodyItem.renderingStyle == RenderingStyle.Hatch)
                                    {
                                        if (renderBodyItem.eval.eval == null)
                                        {
                                            this.visibleBodyItemsSorted[hatchTLIndex++] = renderBodyItem;
                                        }
                                        else
                                        {
                                            this.visibleBodyItemsSorted[hatchTIndex++] = renderBodyItem;
                                        }
                                    }
                                    else if (renderBodyItem.eval.eval == null)
                                    {
                                        this.visibleBodyItemsSorted[plasticTLIndex++] = renderBodyItem;
                                    }
                                    else if (renderBodyItem.texture == null)
                                    {
                                        this.visibleBodyItemsSorted[plasticTIndex++] = renderBodyItem;
                                    }
                                    else
                                    {
                                        this.visibleBodyItemsSorted[texturedTIndex++] = renderBodyItem;
                                    }
                                }
                                else
                                {
                                    // An opaque body with a transparent face is also listed in
                                    // visibleBodyItemsTranspFace, using the same style order as
                                    // the MO case.
                                    if (renderBodyItem.hasTranspFace)
                                    {
                                        if (renderBodyItem.FillStyle == FillStyle.OpaqueMetal || renderBodyItem.renderingStyle == RenderingStyle.Metallic)
                                        {
                                            this.visibleBodyItemsTranspFace[metallicMTIndex++] = renderBodyItem;
                                        }
                                        else if (renderBodyItem.renderingStyle == RenderingStyle.Sketch)
                                        {
                                            this.visibleBodyItemsTranspFace[sketchMTIndex++] = renderBodyItem;
                                        }
                                        else if (renderBodyItem.renderingStyle == RenderingStyle.Hatch)
                                        {
                                            this.visibleBodyItemsTranspFace[hatchMTIndex++] = renderBodyItem;
                                        }
                                        else if (renderBodyItem.texture == null)
                                        {
                                            this.visibleBodyItemsTranspFace[plasticMTIndex++] = renderBodyItem;
                                        }
                                        else
                                        {
                                            this.visibleBodyItemsTranspFace[texturedMTIndex++] = renderBodyItem;
                                        }
                                    }
                                    // For opaque bodies, texture is checked before style, so a
                                    // textured metallic body goes to textured. Bodies without an
                                    // eval go to the L group of their style. The others are split
                                    // by whether bodyType is at least OpenForm (a sheet body).
                                    if (renderBodyItem.texture != null)
                                    {
                                        if (renderBodyItem.bodyType >= DesignBodyType.OpenForm)
                                        {
                                            // Textured sheet bodies fill the textured range
                                            // from its end backwards, so within one range solid
                                            // bodies come first and sheet bodies last.
                                            // texturedEnd starts at the range's end, and the two
                                            // cursors must never cross, which holds as long as the
                                            // range size matches textured.Count.
                                            this.visibleBodyItemsSorted[--texturedEnd] = renderBodyItem;
                                        }
                                        else
                                        {
                                            this.visibleBodyItemsSorted[texturedIndex++] = renderBodyItem;
                                        }
                                    }
                                    else if (renderBodyItem.FillStyle == FillStyle.OpaqueMetal || renderBodyItem.renderingStyle == RenderingStyle.Metallic)
                                    {
                                        if (renderBodyItem.eval.eval == null)
                                        {
                                            this.visibleBodyItemsSorted[metallicLIndex++] = renderBodyItem;
                                        }
                                        else if (renderBodyItem.bodyType >= DesignBodyType.OpenForm)
                                        {
                                            // Same front-and-back split as the textured range:
                                            // solids go forward from metallicIndex, and sheets go
                                            // backward from metallicEnd.
                                            this.visibleBodyItemsSorted[--metallicEnd] = renderBodyItem;
                                        }
                                        else
                                        {
                                            this.visibleBodyItemsSorted[metallicIndex++] = renderBodyItem;
                                        }
                                    }
                                    else if (renderBodyItem.renderingStyle == RenderingStyle.Sketch)
                                    {
                                        if (renderBodyItem.eval.eval == null)
                                        {
                                            this.visibleBodyItemsSorted[sketchLIndex++] = renderBodyItem;
                                        }
                                        else if (renderBodyItem.bodyType >= DesignBodyType.OpenForm)
                                        {
                                            this.visibleBodyItemsSorted[--sketchEnd] = renderBodyItem;
                                        }
                                        else
                                        {
                                            this.visibleBodyItemsSorted[sketchIndex++] = renderBodyItem;
                                        }
                                    }
                                    else if (renderBodyItem.renderingStyle == RenderingStyle.Hatch)
                                    {
                                        if (renderBodyItem.eval.eval == null)
                                        {
                                            this.visibleBodyItemsSorted[hatchLIndex++] = renderBodyItem;
                                        }
                                        else if (renderBodyItem.bodyType >= DesignBodyType.OpenForm)
                                        {
                                            this.visibleBodyItemsSorted[--hatchEnd] = renderBodyItem;
                                        }
                                        else
                                        {
                                            this.visibleBodyItemsSorted[hatchIndex++] = renderBodyItem;
                                        }
                                    }
                                    else if (renderBodyItem.eval.eval == null)
                                    {
                                        this.visibleBodyItemsSorted[plasticLIndex++] = renderBodyItem;
                                    }
                                    else if (renderBodyItem.bodyType >= DesignBodyType.OpenForm)
                                    {
                                        this.visibleBodyItemsSorted[--plasticEnd] = renderBodyItem;
                                    }
                                    else
                                    {
                                        this.visibleBodyItemsSorted[plasticIndex++] = renderBodyItem;
                                    }
                                }
                                // Every visible body also goes into visibleBodyItems in visiting
                                // order, whatever its category.
                                this.visibleBodyItems[visibleBodyIndex++] = renderBodyItem;
                                // When the body's mesh display state is 3, a copy with its
                                // evaluations cleared and the mesh off is added next to the
                                // original. It goes into visibleBodyItems and into a ghost range
                                // chosen by the original's alpha.
                                if (renderBodyItem.actualBodyDisplay != null && renderBodyItem.actualBodyDisplay.melmedexMesh != null && renderBodyItem.actualBodyDisplay.melmedexMesh.displayState == 3)
                                {
                                    RenderBodyItem plainItem = renderBodyItem.Clone();
                                    plainItem.eval.eval = null;
                                    plainItem.master.eval = null;
                                    plainItem.showAmiMesh = false;
                                    this.visibleBodyItems[visibleBodyIndex++] = plainItem;
                                    if (renderBodyItem.bodyColor.A < byte.MaxValue)
                                    {
                                        this.visibleBodyItemsSorted[ghostTIndex++] = plainItem;
                                    }
                                    else
                                    {
                                        this.visibleBodyItemsSorted[ghostIndex++] = plainItem;
                                    }
                                }
                            }
                        }
                        // Meshes are taken only from parts that have a mesh list, and only the
                        // visible ones.
                        if (renderPartItem.meshes != null)
                        {
                            foreach (RenderBodyItem meshItem in renderPartItem.meshes)
                            {
                                if (meshItem.IsVisible)
                                {
                                    if (meshItem.ghost)
                                    {
                                        // Ghost meshes that are transparent or drawn with
                                        // NoShading go to the transparent ghost range.
                                        if (meshItem.bodyColor.A < byte.MaxValue || meshItem.fillStyle == FillStyle.NoShading)
                                        {
                                            this.visibleMeshItems[ghostTranspMeshIndex++] = meshItem;
                                        }
                                        else
                                        {
                                            this.visibleMeshItems[ghostMeshIndex++] = meshItem;
                                        }
                                    }
                                    else if (meshItem.bodyColor.A < byte.MaxValue)
                                    {
                                        // Textured meshes are split by material: a
                                        // DefaultMeshDeviationMaterial goes to the textured range,
                                        // and any other material goes to the colored range.
                                        if (meshItem.texture != null)
                                        {
                                            if (meshItem.material is DefaultMeshDeviationMaterial)
                                            {
                                                this.visibleMeshItems[texturedTransparentMeshIndex++] = meshItem;
                                            }
                                            else
                                            {
                                                this.visibleMeshItems[coloredTransparentMeshIndex++] = meshItem;
                                            }
                                        }
                                        else
                                        {
                                            this.visibleMeshItems[transparentMeshIndex++] = meshItem;
                                        }
                                    }
                                    else if (meshItem.texture != null)
                                    {
                                        if (meshItem.material is DefaultMeshDeviationMaterial)
                                        {
                                            this.visibleMeshItems[texturedMeshIndex++] = meshItem;
                                        }
                                        else
                                        {
                                            this.visibleMeshItems[coloredMeshIndex++] = meshItem;
                                        }
                                    }
                                    else
                                    {
                                        this.visibleMeshItems[plasticMeshIndex++] = meshItem;
                                    }
                                }
                            }
                        }
                        if (renderPartItem.beams != null)
                        {
                            foreach (RenderBeamItem renderBeamItem in renderPartItem.beams)
                            {
                                if (renderBeamItem.IsVisible)
                                {
                                    // Beams whose master is in the scene's preview set fill
                                    // visibleBeamItems from the end; all others fill from the
                                    // front.
                                    if (GraphicsSceneContext.PreviewBeams.Contains(renderBeamItem.beamMaster))
                                    {
                                        this.visibleBeamItems[previewBeamIndex--] = renderBeamItem;
                                    }
                                    else
                                    {
                                        this.visibleBeamItems[beamIndex++] = renderBeamItem;
                                    }
                                }
                            }
                        }
                        if (renderPartItem.bolts != null)
                        {
                            foreach (RenderBoltItem renderBoltItem in renderPartItem.bolts)
                            {
                                if (renderBoltItem.IsVisible)
                                {
                                    this.visibleBoltItems[boltIndex++] = renderBoltItem;
                                }
                            }
                        }
                        if (renderPartItem.thickShells != null)
                        {
                            foreach (RenderThickShellItem renderThickShellItem in renderPartItem.thickShells)
                            {
                                if (renderThickShellItem.IsVisible)
                                {
                                    this.visibleThickShellItems[thickShellIndex++] = renderThickShellItem;
                                }
                            }
                        }
                        if (renderPartItem.blocking != null)
                        {
                            foreach (RenderBlockingItem renderBlockingItem in renderPartItem.blocking)
                            {
                                // The visible blocking items of all parts are expected to number
                                // blockingCnt, which sized the array above.
                                if (renderBlockingItem.IsVisible)
                                {
                                    this.visibleBlockingItems[blockingIndex++] = renderBlockingItem;
                                }
                            }
                        }
                        // A part with datums is listed once in datumItems. Every sketch item of
                        // its datums, active and inactive, is registered in sketchToSketchItem.
                        if (renderPartItem.datums != null)
                        {
                            this.datumItems[datumIndex++] = renderPartItem;
                            foreach (RenderDatumItem renderDatumItem in renderPartItem.datums)
                            {
                                foreach (RenderSketchItem renderSketchItem in renderDatumItem.SketchItems)
                                {
                                    this.sketchToSketchItem.Add(renderSketchItem.SketchCurveContainer, renderSketchItem);
                                }
                                if (renderDatumItem.inactiveSuperSketchItems != null)
                                {
                                    foreach (RenderSketchItem inactiveSketchItem in renderDatumItem.inactiveSuperSketchItems)
                                    {
                                        this.sketchToSketchItem.Add(inactiveSketchItem.SketchCurveContainer, inactiveSketchItem);
                                    }
                                }
                            }
                        }
                        // A part with sketches is listed once in sketchItems, and each of its
                        // sketch items is registered by container.
                        if (renderPartItem.sketches != null)
                        {
                            this.sketchItems[sketchItemIndex++] = renderPartItem;
                            foreach (RenderSketchItem sketchItem in renderPartItem.sketches)
                            {
                                this.sketchToSketchItem.Add(sketchItem.SketchCurveContainer, sketchItem);
                            }
                        }
                        if (renderPartItem.miscs != null)
                        {
                            this.miscItems[miscIndex++] = renderPartItem;
                        }
                        if (renderPartItem.coordSys != null)
                        {
                            this.coordSysItems[coordSysIndex++] = renderPartItem;
                        }
                        if (renderPartItem.refImages != null)
                        {
                            foreach (RenderRefImageItem renderRefImageItem in renderPartItem.refImages)
                            {
                                // GetRefImages puts visible images before hidden ones, so the
                                // first hidden image ends this part's images.
                                if (!renderRefImageItem.visible)
                                {
                                    break;
                                }
                                // A transparency of exactly 1 places the image in the front block.
                                // Any other value places it in the back block, which is filled
                                // downward from refImageCnt.
                                if (renderRefImageItem.Item.Transparency == 1f)
                                {
                                    this.visibleRefImageItemsSorted[this.opaqueRefImageCnt++] = renderRefImageItem;
                                }
                                else
                                {
                                    this.visibleRefImageItemsSorted[--transparentRefImageIndex] = renderRefImageItem;
                                }
                            }
                        }
                        // From here on, each category lists the part item once when its data is
                        // not null.
                        if (renderPartItem.customObjects != null)
                        {
                            this.partsWithCustomObjects[customObjectIndex++] = renderPartItem;
                        }
                        if (renderPartItem.extensionObjects != null)
                        {
                            this.partsWithExtensionObjects[extensionObjectIndex++] = renderPartItem;
                        }
                        if (renderPartItem.spotWelds != null)
                        {
                            this.spotWeldItems[spotWeldIndex++] = renderPartItem;
                        }
                        if (renderPartItem.datumTargets != null)
                        {
                            this.datumTargetItems[datumTargetIndex++] = renderPartItem;
                        }
                        if (renderPartItem.weldObjects != null)
                        {
                            this.weldObjectItems[weldObjectIndex++] = renderPartItem;
                        }
                        if (renderPartItem.sheetMetalMarkers != null)
                        {
                            this.sheetMetalMarkerItems[sheetMetalMarkerIndex++] = renderPartItem;
                        }
                        if (renderPartItem.sheetMetalCrossBreaks != null)
                        {
                            this.sheetMetalCrossBreakItems[sheetMetalCrossBreakIndex++] = renderPartItem;
                        }
                        if (renderPartItem.datumReferenceFrames != null)
                        {
                            this.datumReferenceFrameItems[datumReferenceFrameIndex++] = renderPartItem;
                        }
                        if (renderPartItem.features != null)
                        {
                            this.featureItems[featureIndex++] = renderPartItem;
                        }
                        if (renderPartItem.meshEdgeControls != null)
                        {
                            this.meshEdgeControlItems[meshEdgeControlIndex++] = renderPartItem;
                        }
                        if (renderPartItem.meshFaceControls != null)
                        {
                            this.meshFaceControlItems[meshFaceControlIndex++] = renderPartItem;
                        }
                        if (renderPartItem.meshFaceStyleControls != null)
                        {
                            this.meshFaceStyleControlItems[meshFaceStyleControlIndex++] = renderPartItem;
                        }
                        if (renderPartItem.meshBoundaryLayersControls != null)
                        {
                            this.meshBoundaryLayersControlItems[meshBoundaryLayersControlIndex++] = renderPartItem;
                        }
                        if (renderPartItem.meshMatchControls != null)
                        {
                            this.meshMatchControlItems[meshMatchControlIndex++] = renderPartItem;
                        }
                        if (renderPartItem.boundaryConditions != null)
                        {
                            this.boundaryConditionItems[boundaryConditionIndex++] = renderPartItem;
                        }
                        // Suppressed edges and suppressed vertices share one array, and a part
                        // with either is listed once.
                        if (renderPartItem.meshSuppressedEdges != null || renderPartItem.meshSuppressedVertices != null)
                        {
                            this.meshSuppressedEdgesItems[meshSuppressedEdgesIndex++] = renderPartItem;
                        }
                        if (renderPartItem.specialResultsCalculation != null)
                        {
                            this.specialResultsCalculationItems[specialResultsCalculationIndex++] = renderPartItem;
                        }
                        if (renderPartItem.srVisualizationToolData != null)
                        {
                            this.srVisualizationToolDataItems[srVisualizationToolDataIndex++] = renderPartItem;
                        }
                        if (renderPartItem.tracelines != null)
                        {
                            this.tracelineItems[tracelineIndex++] = renderPartItem;
                        }
                    }
                    // Example: visibleBeamCnt 5 and two preview beams move previewBeamIndex from 4
                    // to 2, giving 5 - 2 - 1 = 2.
                    this.previewBeamCnt = this.visibleBeamCnt - previewBeamIndex - 1;
                    // Section pairs are offered for sharing only when the window shows sections,
                    // once per body section, for the window cross-section pass. This needs
                    // oldList, so it runs before oldList is dropped.
                    if (data.window != null && ((IHasSectionSiteReadOnly)data.window).ShowSection)
                    {
                        foreach (IDesignSection section in data.window.BodySections)
                        {
                            this.TryShareVisibleBodySectionList(this.oldList, section, RenderPasses.WindowCrossSection);
                        }
                    }
                    // Once its data has been reused, the old list is dropped so this list holds no
                    // reference to it. NeedUpdate false marks the list as current.
                    this.oldList = null;
                    this.NeedUpdate = false;
                    // Body displays queued by the traversal are faceted in one batch. The faceting
                    // runs asynchronously unless a journal or a progress tracker is running, and
                    // then the queue and face count are reset.
                    if (data.bodyDisplaysToFacet.Count > 0)
                    {
                        bool async = !Session.Current.IsJournalRunning && !ProgressTracker.Instance.IsRunning;
                        GraphicsSceneContext.BuildFaceting(data.bodyDisplaysToFacet, data.faceCount, -1, false, async);
                        data.bodyDisplaysToFacet.Clear();
                        data.faceCount = 0;
                        // After faceting, bodies without an overlay appearance color switch to
                        // per-face drawing when their display has punch cap displays. perface is
                        // only ever set here, never cleared.
                        if (data.updatePerFace)
                        {
                            foreach (RenderBodyItem bodyItem in this.visibleBodyItems)
                            {
                                if (!bodyItem.hasOverlayAppearColor && bodyItem.actualBodyDisplay != null)
                                {
                                    bodyItem.perface |= (bodyItem.actualBodyDisplay.punchCapDisplays != null);
                                }
                            }
                            data.updatePerFace = false;
                        }
                        SelectedByEvalType selectedByEvalType;
                        // After faceting, the graphics of selected nominal faces in the window are
                        // marked for update.
                        if (data.window != null && data.window.Selected.TryGetValue(typeof(NominalFace), out selectedByEvalType) && selectedByEvalType.graphics != null)
                        {
                            selectedByEvalType.graphics.NeedUpdate = true;
                        }
                    }
                    if (data.thickShellDisplaysToFacet.Count > 0)
                    {
                        // Thick shell displays queued by the traversal are faceted one by one, and
                        // the queue is emptied.
                        foreach (ThickShellDisplay thickShellDisplay in data.thickShellDisplaysToFacet)
                        {
                            thickShellDisplay.EnsureFaceting();
                        }
                        data.thickShellDisplaysToFacet.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the old list is dropped too, so this list has nothing left to reuse.
                // NeedUpdate is left as it was.
                this.oldList = null;
                GraphicsSceneContext.OnException(ex);
            }
            finally
            {
                AttributeTableHelper.EnableAttributePathBypass(false);
                GraphicsSceneContext.EndBuildingRenderListInternal(data.View);
            }
        }

        /// <summary>
        /// Fills partItem.miscs and partItem.coordSys from the part's children that have draw
        /// methods, using their occurrence along path. Coordinate systems and their axes go to
        /// coordSys, and everything else goes to miscs.
        /// </summary>
        private static void GetMiscItems(RenderPartItem partItem, IPart part, IComponent[] path, IHasVisualOverride overrides, IHostWindow window)
        {
            LazyList<IEvaluation> miscs = default(LazyList<IEvaluation>);
            LazyList<IEvaluation> coordSystems = default(LazyList<IEvaluation>);
            foreach (IHasDrawMethods child in ((IEvaluation)part).GetChildren<IHasDrawMethods>())
            {
                // Each child is mapped to its occurrence along path, so visibility and draw items
                // are taken for this instance.
                IEvaluation equivalentOccurrence = Occurrence.GetEquivalentOccurrence<IEvaluation, IComponent>(path, (IEvaluation)child);
                // Occurrences without a layer always pass this test; those with one must be
                // visible under the overrides.
                if (!(equivalentOccurrence is IHasLayer) || AppearanceHelper.IsVisible(equivalentOccurrence as IHasLayer, overrides))
                {
                    // A world origin that is invisible in this window is skipped.
                    if (!(equivalentOccurrence is ICoordinateSystem) || !CoordinateSystemAndAxisDrawMethods.IsInvisibleWorldOrigin(equivalentOccurrence as ICoordinateSystem, window))
                    {
                        ICollection<IEvaluation> itemsToDraw = null;
                        IHasDrawMethods hasDrawMethods = equivalentOccurrence as IHasDrawMethods;
                        if (hasDrawMethods != null)
                        {
                            itemsToDraw = hasDrawMethods.GetItemsToDraw();
                        }
                        // Without draw items, the occurrence itself is sorted. With draw items,
                        // each item is sorted instead, and the occurrence itself is not added.
                        if (itemsToDraw == null)
                        {
                            if (equivalentOccurrence is ICoordinateSystem || equivalentOccurrence is ICoordinateSystemAxis)
                            {
                                coordSystems.Add(equivalentOccurrence);
                            }
                            else
                            {
                                miscs.Add(equivalentOccurrence);
                            }
                        }
                        else
                        {
                            foreach (IEvaluation drawItem in itemsToDraw)
                            {
                                if (drawItem is ICoordinateSystem || drawItem is ICoordinateSystemAxis)
                                {
                                    coordSystems.Add(drawItem);
                                }
                                else
                                {
                                    miscs.Add(drawItem);
                                }
                            }
                        }
                    }
                }
            }
            // An empty collection leaves the field null, which BuildRenderList reads as the part
            // having no items of that kind.
            if (miscs.Count > 0)
            {
                partItem.miscs = miscs.ToArray();
            }
            else
            {
                partItem.miscs = null;
            }
            if (coordSystems.Count > 0)
            {
                partItem.coordSys = coordSystems.ToArray();
                return;
            }
            partItem.coordSys = null;
        }

        /// <summary>
        /// Creates one item per reference image of the part, records whether each is visible under
        /// the overrides, and adds the number of visible images to visibleCnt.
        /// </summary>
        private static RenderRefImageItem[] GetRefImages(IPart part, RenderPartItem partItem, IComponent[] path, IHasVisualOverride overrides, ref int visibleCnt)
        {
            IList<IRefImage> refImages = part.RefImages;
            // Returns null rather than an empty array when the part has no reference images.
            if (refImages.Count == 0)
            {
                return null;
            }
            // Visible images fill from the front and hidden ones from the back. For example, A
            // visible, B hidden, C visible gives A, C, B and adds 2 to visibleCnt.
            int visibleIndex = 0;
            int hiddenIndex = refImages.Count - 1;
            RenderRefImageItem[] items = new RenderRefImageItem[refImages.Count];
            foreach (IRefImage refImage in refImages)
            {
                RenderRefImageItem renderRefImageItem = new RenderRefImageItem(partItem);
                IEvaluation equivalentOccurrence = Occurrence.GetEquivalentOccurrence<IEvaluation, IComponent>(path, (IEvaluation)refImage);
                renderRefImageItem.image = refImage;
                // An occurrence that is not IHasLayer is passed to IsVisible as null.
                renderRefImageItem.visible = AppearanceHelper.IsVisible(equivalentOccurrence as IHasLayer, overrides);
                if (renderRefImageItem.visible)
                {
                    items[visibleIndex++] = renderRefImageItem;
                    // visibleCnt is a running total passed by ref, only added to here and never
                    // reset.
                    visibleCnt++;
                }
                else
                {
                    items[hiddenIndex--] = renderRefImageItem;
                }
            }
            return items;
        }
    }
}
