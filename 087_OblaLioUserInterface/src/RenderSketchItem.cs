/*
 * Builds and caches the rendering state of sketch curves for one window, then uses it to draw,
 * hit-test and bound the curves and the sketch's pen strokes. The geometry lives in
 * MasterSketchRenderingData objects that are shared through two static caches keyed by the master
 * container: one default display per master, and a list of displays for customized block
 * instances, each with its own overridden line style and weight. Each RenderSketchItem pairs one
 * window-space occurrence with one of these displays and keeps only visibility results: a uniform
 * flag, or index ranges of visible curves, plus the visible construction curves. CheckUpdate and
 * NeedsVisualUpdate rebuild those results lazily when recorded update states or view settings
 * change. GetSketchItems and GetSketchItem carry the results over from the previous set of items.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Win32;
using OblaLio.Geometry;
using OblaLio.Sketch;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;

using Point = System.Drawing.Point;
using OblaLio.Collections;
using static OblaLio.Document;
using Plane = OblaLio.Geometry.Plane;

#endregion

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Contains the data to render a sketch item (nominally sketch curves), all translated to a common coordinate
    /// system, typically the window.
    /// </summary>
    public partial class RenderSketchItem
    {
        #region Fields

        /// <summary>
        /// Default displays, one per master container. Lookups always map an occurrence to its
        /// master first, so every occurrence of a sketch reuses the same entry.
        /// CleanupSketchDisplays removes dead entries and DestroyDisplays empties the cache.
        /// </summary>
        private static readonly WeakDictionary<ISketchCurveContainer, MasterSketchRenderingData> sketchDisplays =
            new WeakDictionary<ISketchCurveContainer, MasterSketchRenderingData>();

        /// <summary>
        /// Displays whose line weight and line style are overridden, kept as a list per master
        /// container. DemandSketchDisplay(container, ls, lw) returns the list entry that matches
        /// both overrides and appends a new one when none does.
        /// </summary>
        private static readonly WeakDictionary<ISketchCurveContainer, IList<MasterSketchRenderingData>>
            customizedBlockInstanceDisplays =
                new WeakDictionary<ISketchCurveContainer, IList<MasterSketchRenderingData>>();


        /// <summary>
        /// The occurrence as it appears in the window. Its transform from the master and its path
        /// to the master map master-space rays, planes and hits to and from window space.
        /// </summary>
        private readonly ISketchCurveContainer windowSpaceSketchCurveContainer;
        /// <summary>
        /// The shared display of the master. It is null when the container was null or deleted at
        /// construction, because DemandSketchDisplay returns null in those cases.
        /// </summary>
        internal readonly MasterSketchRenderingData masterSketchRenderingData;
        private readonly LineStyleRenderingKey lineStyleRenderingKey;
        /// <summary>
        /// Line style data for lineStyleRenderingKey, taken from the master display.
        /// NeedsVisualUpdate reads its pendingGraphics flag and its UpdateState.
        /// </summary>
        internal readonly SketchLineStyleRenderingData sketchLineStyleRenderingData;

        /// <summary>
        /// Sectional view plane in master coordinates. When it is set, curves that are not on it
        /// are hidden, ProcessArguments forces construction curves to show off the sketch plane,
        /// and pen strokes are quick-rejected against it.
        /// </summary>
        private readonly IPlane masterSpaceSectionalViewPlane;
        /// <summary>
        /// Inclusive (first, last) index pairs for runs of visible curves, counted in the
        /// enumeration order of the polyline table. DoUpdateVisibility builds it. It is null when
        /// visibility is uniform or the table is empty.
        /// </summary>
        internal List<Pair<int, int>> curveVisibilityRanges;
        /// <summary>
        /// Visible construction curves paired with their line style data. It is null when there are
        /// none.
        /// </summary>
        internal List<Pair<ISketchCurve, ObjectLineStyleData>> visibleConstructionCurves;
        /// <summary>
        /// Reset to -2 on every visibility rebuild and copied over by the carry-over constructor.
        /// </summary>
        internal int gid = -2;
        /// <summary>
        /// Cleared together with gid whenever visibility is rebuilt.
        /// </summary>
        internal RenderingRun[] rendering;

        /// <summary>
        /// Holds true when all curves show and false when none show, which is also the value after
        /// an EvaluationDeletedException. It holds null when visibility is mixed or not yet
        /// determined. Only false makes ProcessArguments reject drawing and selection.
        /// </summary>
        private bool? uniformVisibility;

        /// <summary>
        /// States recorded by RecordCurrentUpdateState after each rebuild, for NeedsVisualUpdate to
        /// compare against. The master state starts at -1 and is set back to -1 whenever uniform
        /// visibility is resolved without a rebuild, so the next per-curve check compares against
        /// -1 instead of a stale recording.
        /// </summary>
        private int lastMasterSketchRenderingDataUpdateState = -1;
        private int lastLineStyleRenderingDataUpdateState = -1;
        /// <summary>
        /// Attribute table states of the master context and of the occurrence context. Each is null
        /// when no presentation or table exists, and the occurrence state is also null when the
        /// occurrence shares the master's context.
        /// </summary>
        private IUpdateState lastMasterCurveAttributeTableUpdateState;
        private IUpdateState lastOccAttributeTableUpdateState;

        #endregion

        #region Members

        /// <summary>
        /// Return a hit in the same data coordinate system as the supplied selection hit
        /// </summary>
        public SelectionHit UpdateHit(GraphicsScene scene, SelectionHit masterHit, ICursorRay masterRay,
            IPlane masterSketchPlane, ICustomSelection customSelection)
        {
            // Each branch returns, so the loop body runs only once.
            while (true)
            {
                // Hit-tests the master display with augmented selection switched on. A null result
                // is replaced by an empty list so that the Contains check below can run.
                var augmentingHits = masterSketchRenderingData.GetHitListOrNull(masterRay, curveVisibilityRanges,
                        masterSketchPlane, true, customSelection, scene.GetCrossSize(), masterSpaceSectionalViewPlane) ??
                    new SelectionHitList();
                var firstHit = augmentingHits.GetFirstHit();

                //Intersect with master hit if available (augmented selection for it) to keep the same behavior
                if (augmentingHits.Contains(masterHit.TargetEvaluation))
                {
                    return new SelectionHit(masterHit, firstHit.ApproximatePoint, firstHit.DistanceAlong);
                }
                return SelectionHit.Empty;
            }
        }

        /// <summary>
        /// The caller supplies the ray and sketch plane in master space, together with the path and
        /// transform that map the hits back. Use the overload below to derive these from the window
        /// occurrence.
        /// </summary>
        public IEnumerable<SelectionHit> Select(
            ICursorRay masterRay,
            IList<IInstance> path,
            Matrix transFromMaster,
            bool showWindowLayoutCurves,
            bool showConstructionCurvesOffPlane,
            IPlane masterSketchPlane,
            bool checkVisible,
            ICustomSelection customSelection,
            double crossSize)
        {
            while (true)
            {
                // With checkVisible set, this refreshes visibility and returns false only when
                // every curve is known to be hidden. It may also force
                // showConstructionCurvesOffPlane to true when a sectional plane is set.
                if (!ProcessArguments(checkVisible, showWindowLayoutCurves, ref showConstructionCurvesOffPlane))
                {
                    return EmptyCollection<SelectionHit>.Default;
                }

                // curveVisibilityRanges is null here when visibility is uniform, and otherwise
                // limits the hit test to the visible runs.
                SelectionHitList hitListOrNull = masterSketchRenderingData.GetHitListOrNull(masterRay,
                    curveVisibilityRanges, masterSketchPlane, showConstructionCurvesOffPlane, customSelection, crossSize,
                    masterSpaceSectionalViewPlane);
                if (hitListOrNull == null)
                {
                    return EmptyCollection<SelectionHit>.Default;
                }

                // Master-space hits are turned into occurrences along path and transformed by
                // transFromMaster into the caller's space.
                return hitListOrNull.WalkConvertToOccurrences(path, transFromMaster);
            }
        }

        public IEnumerable<SelectionHit> Select(ICursorRay cursorRay, bool showWindowLayoutCurves,
            bool showConstructionCurvesOffPlane, ICustomSelection customSelection,
            IPlane hostWindowSketchingPlane, bool checkVisible, double crossSize)
        {
            while (true)
            {
                // The ray and the sketching plane arrive in window space. The inverse of the
                // master-to-window transform brings them into master space, where the display is
                // built, and the hits are later mapped back with transFromMaster.
                Matrix transFromMaster = TransformOcc.GetTransformFromMaster(windowSpaceSketchCurveContainer);
                Matrix inverseTransFromMaster = transFromMaster.Inverse;
                if (!ProcessArguments(checkVisible, showWindowLayoutCurves, ref showConstructionCurvesOffPlane))
                {
                    return EmptyCollection<SelectionHit>.Default;
                }
                IList<IInstance> pathToMaster = Occurrence.GetPathToMaster(windowSpaceSketchCurveContainer);
                // A null sketching plane stays null rather than being transformed.
                IPlane masterPlane = hostWindowSketchingPlane == null
                    ? null
                    : hostWindowSketchingPlane.CreateTransformedCopy(inverseTransFromMaster);
                ICursorRay masterRay = cursorRay.CreateTransformedCopy(inverseTransFromMaster);

                SelectionHitList hitListOrNull = masterSketchRenderingData.GetHitListOrNull(masterRay,
                    curveVisibilityRanges, masterPlane,
                    showConstructionCurvesOffPlane, customSelection, crossSize, masterSpaceSectionalViewPlane);
                if (hitListOrNull == null)
                {
                    return EmptyCollection<SelectionHit>.Default;
                }
                return hitListOrNull.WalkConvertToOccurrences(pathToMaster, transFromMaster);
            }
        }

        /// <summary>
        /// Walks the sketch curves of the default render sketch item.  This is not suitable for blocks, or anywhere that curve
        /// styles overrides may make them not constant.
        /// </summary>
        /// <param name="path">The path across parts.</param>
        /// <param name="showWindowLayoutCurves">If true, offplane curves are shown.</param>
        /// <param name="showConstructionCurvesOffPlane">Whether the construction curves should be shown even if off
        /// the current sketch plane.</param>
        /// <param name="forceAll">If true, then sectional view planes and construction curve visiblity should be
        /// ignored.  This is used for evaluation where we want all curves..</param>
        /// <returns>The sketch curves.</returns>
        public IEnumerable<ISketchCurve> WalkVisibleSketchCurves(IList<IInstance> path, bool showWindowLayoutCurves,
            bool showConstructionCurvesOffPlane, IPlane masterSketchPlane, bool forceAll)
        {
            while (true)
            {
                // Visibility is always checked here, so a sketch that is hidden as a whole yields
                // nothing.
                if (!ProcessArguments(true, showWindowLayoutCurves, ref showConstructionCurvesOffPlane))
                {
                    yield break;
                }

                // When forceAll is false, no section info is passed. When forceAll is true, the
                // section info is Empty if there is no sectional plane, or otherwise the info
                // demanded for the master and that plane.
                SectionPlaneInfo sectionInfo = !forceAll
                    ? null
                    : (masterSpaceSectionalViewPlane == null
                        ? SectionPlaneInfo.Empty
                        : SectionPlaneInfo.DemandSectionPlaneInfo(masterSketchRenderingData.Parent,
                            masterSpaceSectionalViewPlane));
                foreach (var pair in masterSketchRenderingData.WalkSketchCurves(sectionInfo, curveVisibilityRanges,
                    showConstructionCurvesOffPlane, masterSketchPlane, forceAll))
                {
                    // Each master curve is returned as its equivalent occurrence along path.
                    yield return Occurrence.GetEquivalentOccurrence(path, pair.Key);
                }
                yield break;
            }
        }

        /// <summary>
        /// Select annotations.
        /// </summary>
        /// <param name="cursorRay">The cursor.</param>
        /// <returns>The items hit.</returns>
        public IEnumerable<SelectionHit> SelectAnnotations(ICursorRay cursorRay, ICustomSelection customSelection)
        {
            // Unlike Select, there is no visibility check here, so annotations are hit-tested
            // whatever the curve visibility state. The ray is still brought into master space, and
            // the hits are mapped back.
            Matrix transFromMaster = TransformOcc.GetTransformFromMaster(windowSpaceSketchCurveContainer);
            Matrix inverseTransFromMaster = transFromMaster.Inverse;
            IList<IInstance> pathToMaster = Occurrence.GetPathToMaster(windowSpaceSketchCurveContainer);
            ICursorRay masterRay = cursorRay.CreateTransformedCopy(inverseTransFromMaster);

            SelectionHitList hitListOrNull = masterSketchRenderingData.GetHitListOrNullOfAnnotations(masterRay,
                customSelection);
            if (hitListOrNull == null)
            {
                return EmptyCollection<SelectionHit>.Default;
            }
            return hitListOrNull.WalkConvertToOccurrences(pathToMaster, transFromMaster);
        }

        /// <summary>
        /// Builds an item on the default display of the container's master, creating that display
        /// if it is missing.
        /// </summary>
        public RenderSketchItem(ISketchCurveContainer windowSpaceSketchCurveContainer,
            LineStyleRenderingKey lineStyleRenderingKey,
            IPlane masterSpaceSectionalViewPlane, IHostWindow window)
            : this(windowSpaceSketchCurveContainer, DemandSketchDisplay(windowSpaceSketchCurveContainer),
                lineStyleRenderingKey, masterSpaceSectionalViewPlane, window)
        {
        }


        /// <summary>
        /// Builds an item on the customized display whose line style and weight overrides equal ls
        /// and lw.
        /// </summary>
        public RenderSketchItem(ISketchCurveContainer windowSpaceSketchCurveContainer, ILineStyle ls,
            LineWeight lw, LineStyleRenderingKey lineStyleRenderingKey, IPlane masterSpaceSectionalViewPlane,
            IHostWindow window)
            : this(windowSpaceSketchCurveContainer,
                DemandSketchDisplay(windowSpaceSketchCurveContainer, ls, lw), lineStyleRenderingKey,
                masterSpaceSectionalViewPlane, window)
        {
        }

        /// <summary>
        /// Visibility starts undetermined: uniformVisibility and the ranges are null and the
        /// recorded states are -1. The first CheckUpdate therefore compares against these start
        /// values.
        /// </summary>
        private RenderSketchItem(ISketchCurveContainer windowSpaceSketchCurveContainer,
            MasterSketchRenderingData masterSketchRenderingData, LineStyleRenderingKey lineStyleRenderingKey,
            IPlane masterSpaceSectionalViewPlane, IHostWindow window)
        {
            this.windowSpaceSketchCurveContainer = windowSpaceSketchCurveContainer;
            this.masterSketchRenderingData = masterSketchRenderingData;
            this.lineStyleRenderingKey = lineStyleRenderingKey;
            // A deleted container has no display, and so no line style data either.
            this.sketchLineStyleRenderingData = masterSketchRenderingData?.DemandLineStyleRenderingData(lineStyleRenderingKey);
            this.masterSpaceSectionalViewPlane = masterSpaceSectionalViewPlane;
        }

        /// <summary>
        /// A new item for the same sketch that takes over the old item's visibility state, and
        /// rebuilds it only when something it depends on changed since (the old settings are
        /// compared with the new ones).
        /// </summary>
        internal RenderSketchItem(RenderSketchItem oldItem, LineStyleRenderingKey lineStyleRenderingKey,
            IPlane masterSpaceSectionalViewPlane, bool showWindowLayoutCurves, bool componentTransformsMayHaveChanged,
            IHostWindow window)
            : this(oldItem.windowSpaceSketchCurveContainer, oldItem.masterSketchRenderingData, lineStyleRenderingKey,
                masterSpaceSectionalViewPlane, window)
        {
            // These lists and arrays are shared by reference with the old item. DoUpdateVisibility
            // assigns new collections instead of clearing the old ones, so a rebuild here leaves
            // the old item's data intact.
            this.curveVisibilityRanges = oldItem.curveVisibilityRanges;
            this.visibleConstructionCurves = oldItem.visibleConstructionCurves;
            this.uniformVisibility = oldItem.uniformVisibility;
            this.gid = oldItem.gid;
            this.rendering = oldItem.rendering;
            this.lastMasterSketchRenderingDataUpdateState = oldItem.lastMasterSketchRenderingDataUpdateState;
            this.lastLineStyleRenderingDataUpdateState = oldItem.lastLineStyleRenderingDataUpdateState;
            this.lastMasterCurveAttributeTableUpdateState = oldItem.lastMasterCurveAttributeTableUpdateState;
            this.lastOccAttributeTableUpdateState = oldItem.lastOccAttributeTableUpdateState;
            try
            {
                // Setting haveOldValues to true adds comparisons against the old sectional plane
                // and the old rendering key. A new item rebuilds only when one of these, or a
                // recorded update state, has changed.
                if (NeedsVisualUpdate(showWindowLayoutCurves, true, oldItem.masterSpaceSectionalViewPlane,
                    oldItem.lineStyleRenderingKey, componentTransformsMayHaveChanged))
                {
                    DoUpdateVisibility();
                }
            }
            catch (EvaluationDeletedException)
            {
                // A deleted evaluation counts as nothing visible, so drawing and selection are
                // rejected.
                uniformVisibility = false;
            }
        }

        public LineStyleRenderingKey LineStyleRenderingKey
        {
            get { return lineStyleRenderingKey; }
        }

        public SketchLineStyleRenderingData SketchLineStyleRenderingData
        {
            get { return sketchLineStyleRenderingData; }
        }

        public bool IsMasterDeletedOrStoppedMatchingOcc
        {
            get
            {
                // True when the master is deleted or when the occurrence now resolves to a
                // different master than the one the shared display was built for.
                return masterSketchRenderingData.Parent.IsDeleted ||
                       Occurrence.GetMaster(windowSpaceSketchCurveContainer) != masterSketchRenderingData.Parent;
            }
        }

        public ISketchCurveContainer SketchCurveContainer
        {
            get { return windowSpaceSketchCurveContainer; }
        }


        public static RenderSketchItem[] GetSketchItems(IPart masterPart, IComponent[] path,
            LineStyleRenderingKey lineStyleRenderingKey, IPlane masterSpaceSectionalViewPlane,
            bool showWindowLayoutCurves, bool componentTransformsMayHaveChanged,
            RenderSketchItem[] oldSketchItems, IHostWindow window)
        {
            while (true)
            {
                RenderSketchItem[] renderSketchItems = null;
                IList<ISketchCurveContainer> curveContainers = masterPart.GetChildren<ISketchCurveContainer>();
                // Returns null, not an empty array, when the part has no sketch curve containers.
                if (curveContainers.Count == 0)
                {
                    return renderSketchItems;
                }
                int i = 0;
                renderSketchItems = new RenderSketchItem[curveContainers.Count];
                foreach (ISketchCurveContainer curveContainer in curveContainers)
                {
                    // Each master child is mapped through path to its window-space occurrence.
                    // That occurrence is the identity GetSketchItem uses to match an old item.
                    ISketchCurveContainer windowSpaceMember = Occurrence.GetEquivalentOccurrence(path, curveContainer);
                    renderSketchItems[i++] = GetSketchItem(windowSpaceMember, lineStyleRenderingKey,
                        masterSpaceSectionalViewPlane, showWindowLayoutCurves,
                        componentTransformsMayHaveChanged, oldSketchItems, window);
                }
                return renderSketchItems;
            }
        }

        public static RenderSketchItem GetSketchItem(
            ISketchCurveContainer windowSpaceSketchCurveContainer,
            LineStyleRenderingKey lineStyleRenderingKey,
            IPlane masterSpaceSectionalViewPlane,
            bool showWindowLayoutCurves,
            bool componentTransformsMayHaveChanged, RenderSketchItem[] oldSketchItems, IHostWindow window)
        {
            while (true)
            {
                // Linear search for an old item with the same container reference, so building all
                // items costs old count times new count comparisons. A match is rebuilt through
                // the carry-over constructor and keeps its visibility results. Without a match, a
                // fresh item is built on the default display.
                foreach (RenderSketchItem renderSketchItem in oldSketchItems)
                {
                    if (renderSketchItem.windowSpaceSketchCurveContainer == windowSpaceSketchCurveContainer)
                    {
                        return new RenderSketchItem(renderSketchItem,
                            lineStyleRenderingKey, masterSpaceSectionalViewPlane,
                            showWindowLayoutCurves, componentTransformsMayHaveChanged, window);
                    }
                }
                return new RenderSketchItem(windowSpaceSketchCurveContainer,
                    lineStyleRenderingKey, masterSpaceSectionalViewPlane, window);
            }
        }

        public static RenderSketchItem GetCustomizedBlockInstanceSketchItem(
            ISketchCurveContainer windowSpaceSketchCurveContainer, LineWeight lw, ILineStyle ls,
            LineStyleRenderingKey lineStyleRenderingKey,
            IPlane masterSpaceSectionalViewPlane,
            bool showWindowLayoutCurves, bool componentTransformsMayHaveChanged,
            RenderSketchItem[] oldSketchItems, IHostWindow window)
        {
            while (true)
            {
                foreach (RenderSketchItem renderSketchItem in oldSketchItems)
                {
                    // A reused item must also have the same override weight and style, because
                    // each customized display belongs to one weight and style pair. If none
                    // matches, a new item is built on the display for ls and lw.
                    if (renderSketchItem.windowSpaceSketchCurveContainer == windowSpaceSketchCurveContainer &&
                        renderSketchItem.masterSketchRenderingData.OverrideLineWeight == lw &&
                        renderSketchItem.masterSketchRenderingData.OverrideLineStyle == ls)
                    {
                        return new RenderSketchItem(renderSketchItem,
                            lineStyleRenderingKey, masterSpaceSectionalViewPlane,
                            showWindowLayoutCurves, componentTransformsMayHaveChanged, window);
                    }
                }
                return new RenderSketchItem(windowSpaceSketchCurveContainer, ls, lw,
                    lineStyleRenderingKey, masterSpaceSectionalViewPlane, window);
            }
        }

        public void InvalidateSketchDisplay()
        {
            // The display is shared by every item and occurrence of the same master, so this
            // affects all of them.
            masterSketchRenderingData.Invalidate();
        }

        private CurvatureRendering curvatureRendering;

        public CurvatureRendering CurvatureRendering
        {
            // Created on first access. ClearCurvature drops it, so the next access creates a new
            // one.
            get { return curvatureRendering ?? (curvatureRendering = new CurvatureRendering()); }
        }

        public void ClearCurvature()
        {
            curvatureRendering = null;
        }

        /// <summary>
        /// True if any curves are visible, checking based on the window's configuration.,
        /// </summary>
        /// <param name="windowShowLayoutCurves">If true, consider curves not visible in the
        /// window's current sectional view plane.</param>
        /// <returns>True if any curves are visible.</returns>
        public bool AnyCurvesVisible(bool windowShowLayoutCurves)
        {
            // A null flag (mixed or undetermined visibility) counts as visible. Only false means
            // that no curve shows.
            CheckUpdate(windowShowLayoutCurves);
            return uniformVisibility != false;
        }

        private void CheckUpdate(bool windowShowLayoutCurves)
        {
            try
            {
                // haveOldValues is false, so the plane and key comparisons are skipped and only
                // the update states and uniform visibility decide.
                if (NeedsVisualUpdate(windowShowLayoutCurves, false, null, default(LineStyleRenderingKey), false))
                {
                    DoUpdateVisibility();
                }
            }
            catch (EvaluationDeletedException)
            {
                // A deleted evaluation leaves the item treated as showing nothing.
                uniformVisibility = false;
            }
        }

        private bool NeedsVisualUpdate(bool windowShowLayoutCurves,
                                       bool haveOldValues,
                                       IPlane oldSectionalViewPlane,
                                       LineStyleRenderingKey oldRenderingKey,
                                       bool componentTransformsMayHaveChanged)
        {
            while (true)
            {
                // While line style graphics are pending, the check reports no update and the
                // current results stay in place.
                if (sketchLineStyleRenderingData.pendingGraphics)
                {
                    return false;
                }

                // When visibility is settled for the whole sketch, the per-curve pass is skipped.
                // The master state is set back to -1 so that a later mixed case compares against
                // -1.
                bool? newUniformVisibility = GetUniformVisibility(windowShowLayoutCurves);
                if (newUniformVisibility != null)
                {
                    uniformVisibility = newUniformVisibility;
                    lastMasterSketchRenderingDataUpdateState = -1;
                    return false;
                }

                masterSketchRenderingData.CheckUpdate();
                // The checks run in order, and any change since RecordCurrentUpdateState in the
                // master, line style, master attribute table or occurrence attribute table state
                // triggers a rebuild.
                if (masterSketchRenderingData.UpdateState != lastMasterSketchRenderingDataUpdateState)
                {
                    return true;
                }
                if (sketchLineStyleRenderingData.UpdateState != lastLineStyleRenderingDataUpdateState)
                {
                    return true;
                }
                if (GetMasterCurveAttributeTableUpdateState() != lastMasterCurveAttributeTableUpdateState)
                {
                    return true;
                }
                if (GetOccAttributeTableUpdateState() != lastOccAttributeTableUpdateState)
                {
                    return true;
                }
                if (haveOldValues)
                {
                    // When a sectional plane is set and component transforms may have changed, a
                    // rebuild always follows.
                    if (masterSpaceSectionalViewPlane != null && componentTransformsMayHaveChanged)
                    {
                        return true;
                    }
                    // A plane appearing or disappearing forces a rebuild. After this check, both
                    // planes are either null or set when Coincident is reached.
                    if ((oldSectionalViewPlane == null) != (masterSpaceSectionalViewPlane == null))
                    {
                        return true;
                    }
                    if (!Plane.Coincident(oldSectionalViewPlane, masterSpaceSectionalViewPlane))
                    {
                        return true;
                    }
                    // A different rendering key can change the visual override used by
                    // AppearanceHelper.IsVisible, so it forces a rebuild.
                    if (oldRenderingKey != lineStyleRenderingKey)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private IUpdateState GetMasterCurveAttributeTableUpdateState()
        {
            // Reads the attribute table of the master's context. A missing presentation or table
            // gives null, which compares equal to a recorded null, so that case alone never
            // triggers a rebuild.
            IPresentation presentation = AppearanceHelper.GetPresentation(masterSketchRenderingData.Parent.Context);
            if (presentation == null)
            {
                return null;
            }
            IAttributeTable table = presentation.AttributeTable;
            if (table == null)
            {
                return null;
            }
            return table.UpdateState;
        }

        private IUpdateState GetOccAttributeTableUpdateState()
        {
            while (true)
            {
                // An occurrence in the master's own context has no separate table to track.
                // Returning null keeps the master table from being counted twice.
                if (windowSpaceSketchCurveContainer.Context == masterSketchRenderingData.Parent.Context)
                {
                    return null;
                }

                IPresentation presentation =
                    AppearanceHelper.GetPresentation(windowSpaceSketchCurveContainer.Context);
                if (presentation == null)
                {
                    return null;
                }
                IAttributeTable table = presentation.AttributeTable;
                if (table == null)
                {
                    return null;
                }
                return table.UpdateState;
            }
        }

        private bool? GetUniformVisibility(bool windowShowLayoutCurves)
        {
            while (true)
            {
                // Without per-curve visibility, every curve shows.
                if (!masterSketchRenderingData.HasCurveVisibility)
                {
                    return true;
                }

                // A sketch that does not lie on the sectional view plane is hidden entirely. This
                // check applies only when the parent is an ISketch.
                if (masterSpaceSectionalViewPlane != null)
                {
                    var sketch = masterSketchRenderingData.Parent as ISketch;
                    if (sketch != null && !SketchHelper.IsSketchOnPlane(sketch, masterSpaceSectionalViewPlane))
                    {
                        return false;
                    }
                }

                var partSketch = masterSketchRenderingData.Parent as IPartSketchCurveContainer;
                // Drafting sketches are hidden as a whole unless the window shows layout curves.
                // Deleted part sketches are not judged here.
                if (!windowShowLayoutCurves && partSketch != null && !partSketch.IsDeleted && partSketch.IsDraftingSketch)
                {
                    return false;
                }

                // Null means that visibility differs per curve and needs the pass in
                // DoUpdateVisibility.
                return null;
            }
        }

        private void DoUpdateVisibility()
        {
            while (true)
            {
                // Fresh collections are assigned rather than cleared, because an item copied from
                // this one may still hold the previous ones.
                curveVisibilityRanges = new List<Pair<int, int>>();
                uniformVisibility = null;
                gid = -2;
                rendering = null;
                visibleConstructionCurves = new List<Pair<ISketchCurve, ObjectLineStyleData>>();

                IDictionary<ISketchCurve, SketchCurvePolylineData> polylineDataTable = masterSketchRenderingData.PolylineDataTable;

                // With no curves, the ranges are dropped and uniformVisibility stays null, so
                // AnyCurvesVisible still reports true. The states are recorded so that the next
                // check does not rebuild again.
                if (polylineDataTable.Count == 0)
                {
                    curveVisibilityRanges = null;
                    RecordCurrentUpdateState();
                    return;
                }

                // The path maps each master curve to its occurrence in the window, so appearance
                // settings on the occurrence decide its visibility.
                IList<IInstance> path = Occurrence.GetPathToMaster(windowSpaceSketchCurveContainer);
                SectionPlaneInfo sectionInfo = masterSpaceSectionalViewPlane != null
                    ? SectionPlaneInfo.DemandSectionPlaneInfo(masterSketchRenderingData.Parent, masterSpaceSectionalViewPlane)
                    : SectionPlaneInfo.Empty;

                int id = -1;
                int index = 0;
                bool? firstVisibility = null;
                // The section info is updated once before the loop, which lets the per-curve test
                // use the NoUpdate variant.
                sectionInfo.Update();
                foreach (KeyValuePair<ISketchCurve, SketchCurvePolylineData> pair in polylineDataTable)
                {
                    // A curve is visible when it lies on the section plane and its occurrence is
                    // visible under the key's visual override.
                    bool thisVisible =
                        sectionInfo.IsCurveOnPlaneNoUpdate(pair.Key) &&
                        AppearanceHelper.IsVisible(Occurrence.GetEquivalentOccurrence(path, pair.Key),
                            lineStyleRenderingKey.VisualOverride);

                    // firstVisibility takes the first curve's result and turns null at the first
                    // curve that differs. It then stays null, because null never equals a bool in
                    // the else branch.
                    if (firstVisibility == null && index == 0)
                    {
                        firstVisibility = thisVisible;
                    }
                    else if (firstVisibility != thisVisible)
                    {
                        firstVisibility = null;
                    }

                    if (thisVisible)
                    {
                        // id marks the start of the current visible run. A hidden curve closes the
                        // run as (start, index - 1). For visibility T,T,F,T,T, the pair (0,1) is
                        // recorded here and (3,4) is recorded after the loop.
                        if (id == -1)
                        {
                            id = index;
                        }

                        ObjectLineStyleData lineStyleData;
                        // Construction curves with no entry in curveLineStyleData are left out of
                        // the list, although they still count toward the ranges.
                        if (pair.Value.IsConstruction &&
                            sketchLineStyleRenderingData.curveLineStyleData.TryGetValue(pair.Key, out lineStyleData))
                        {
                            visibleConstructionCurves.Add(new Pair<ISketchCurve, ObjectLineStyleData>(pair.Key, lineStyleData));
                        }
                    }
                    else if (id != -1)
                    {
                        curveVisibilityRanges.Add(new Pair<int, int>(id, index - 1));
                        id = -1;
                    }

                    index++;
                }

                if (visibleConstructionCurves.Count == 0)
                {
                    visibleConstructionCurves = null;
                }

                // Closes a run that reaches the last curve.
                if (id != -1)
                {
                    curveVisibilityRanges.Add(new Pair<int, int>(id, index - 1));
                }

                // When every curve had the same result, the ranges are dropped in favour of the
                // flag. For visibility F,F,F, uniformVisibility becomes false and ProcessArguments
                // rejects drawing and selection.
                if (firstVisibility != null)
                {
                    curveVisibilityRanges = null;
                    uniformVisibility = firstVisibility;
                }
                RecordCurrentUpdateState();
                return;
            }
        }

        private void RecordCurrentUpdateState()
        {
            while (true)
            {
                // Records the states that the rebuild was based on, for NeedsVisualUpdate to
                // compare against later.
                lastMasterSketchRenderingDataUpdateState = masterSketchRenderingData.UpdateState;
                lastLineStyleRenderingDataUpdateState = sketchLineStyleRenderingData.UpdateState;
                lastMasterCurveAttributeTableUpdateState = GetMasterCurveAttributeTableUpdateState();
                lastOccAttributeTableUpdateState = GetOccAttributeTableUpdateState();
                return;
            }
        }

        internal bool ProcessArguments(bool checkVisible, bool showWindowLayoutCurves, ref bool showConstructionCurvesOffPlane)
        {
            if (checkVisible)
            {
                CheckUpdate(showWindowLayoutCurves);
                // True only when uniformVisibility is false. Null and true both let the call
                // proceed.
                if (uniformVisibility != null && !uniformVisibility.GetValueOrDefault(true))
                {
                    return false;
                }
            }

            // With a sectional plane, construction curves show whatever the sketch plane is. The
            // caller's flag is overwritten through ref.
            if (masterSpaceSectionalViewPlane != null)
            {
                showConstructionCurvesOffPlane = true;
            }
            return true;
        }

        public void Draw(GraphicsScene scene, bool isDimmed,
            bool showWindowLayoutCurves, bool showConstructionCurvesOffPlane,
            IPlane masterSketchPlane, bool ssDatumIsActive = false)
        {
            while (true)
            {
                // Curves are drawn only if the visibility check passes. Pen strokes below are
                // handled separately and still drawn when the curves are rejected.
                if (ProcessArguments(true, showWindowLayoutCurves, ref showConstructionCurvesOffPlane))
                {
                    sketchLineStyleRenderingData.Draw(scene, this,
                        showConstructionCurvesOffPlane, masterSketchPlane, isDimmed, null, Color.Empty, ssDatumIsActive);
                }

                if (masterSketchRenderingData.HasPenStrokes)
                {
                    IDrawMethods drawMethods = DrawMethods.Manager.GetExtension(typeof(IPenStroke));
                    foreach (IPenStroke penStroke in
                        masterSketchRenderingData.Parent.GetChildren<IPenStroke>())
                    {
                        // Strokes quick-rejected against the sectional plane are skipped. Without
                        // a plane, every stroke is drawn.
                        if (masterSpaceSectionalViewPlane == null || !penStroke.IsInPlaneQuickReject(masterSpaceSectionalViewPlane))
                        {
                            // Each stroke is drawn as its occurrence in the window, scaled by the
                            // key's view scale.
                            drawMethods.Draw(new DrawMethodsParams(penStroke,
                                Occurrence.GetEquivalentOccurrence(windowSpaceSketchCurveContainer, penStroke),
                                scene, SelectionStyle.None, Matrix.CreateScale(lineStyleRenderingKey.ViewScale),
                                isDimmed));
                        }
                    }
                }
                return;
            }
        }

        private class IdComparer : IComparer<ISketchCurve>
        {
            /// <summary>
            /// Orders curves by Id. Two curves with equal Ids compare equal, so a SortedDictionary
            /// treats them as the same key.
            /// </summary>
            public int Compare(ISketchCurve a, ISketchCurve b)
            {
                return a.Id.CompareTo(b.Id);
            }
        }

        public static void DestroyDisplays()
        {
            // Empties both caches. Items that already exist keep their references to their
            // displays.
            sketchDisplays.Clear();
            customizedBlockInstanceDisplays.Clear();
        }

        public static void InvalidateSketchDisplays()
        {
            while (true)
            {
                // Invalidates every cached display, default and customized. Null entries are
                // skipped.
                foreach (MasterSketchRenderingData renderingData in sketchDisplays.Values)
                {
                    if (renderingData != null)
                    {
                        renderingData.Invalidate();
                    }
                }
                foreach (IList<MasterSketchRenderingData> renderingDatas in customizedBlockInstanceDisplays.Values)
                {
                    if (renderingDatas != null)
                    {
                        foreach (MasterSketchRenderingData renderingData in renderingDatas)
                        {
                            if (renderingData != null)
                            {
                                renderingData.Invalidate();
                            }
                        }
                    }
                }
                return;
            }
        }

        public static void CleanupSketchDisplays(bool invalidateExistingDisplays)
        {
            while (true)
            {
                // The traversal lock is held for the whole sweep over both caches.
                using (new TraversalLock(LockType.Traversal))
                {
                    // Removals go through the modifier rather than directly into the dictionary
                    // being enumerated.
                    using (DictionaryModifier<ISketchCurveContainer, MasterSketchRenderingData> modifier
                        = DictionaryHelper.GetModifier(sketchDisplays))
                    {
                        foreach (KeyValuePair<ISketchCurveContainer, MasterSketchRenderingData> pair in sketchDisplays)
                        {
                            // A default entry is dead when its key or value is null, or when the
                            // container is deleted or its document removed. The sketch graphics of
                            // each of its line style entries are disposed before the entry is
                            // removed.
                            if (pair.Key == null || pair.Value == null || pair.Key.IsDeletedOrDocumentRemoved)
                            {
                                if (pair.Value != null)
                                {
                                    foreach (KeyValuePair<LineStyleRenderingKey, SketchLineStyleRenderingData> pair2 in pair.Value.lineStyleRenderingData)
                                    {
                                        if (pair2.Value.sketchGraphics != null)
                                        {
                                            pair2.Value.sketchGraphics.Dispose();
                                        }
                                    }
                                }
                                modifier.Remove(pair.Key);
                            }
                            else if (invalidateExistingDisplays)
                            {
                                pair.Value.Invalidate();
                            }
                        }
                    }

                    using (
                        DictionaryModifier<ISketchCurveContainer, IList<MasterSketchRenderingData>> modifier =
                            DictionaryHelper.GetModifier(customizedBlockInstanceDisplays))
                    {
                        foreach (KeyValuePair<ISketchCurveContainer, IList<MasterSketchRenderingData>> pair in
                            customizedBlockInstanceDisplays)
                        {
                            // Customized entries are judged by the container's parent, and an
                            // entry is removed when that parent is null, deleted or
                            // document-removed.
                            if (pair.Key == null || pair.Value == null || pair.Key.Parent == null ||
                                pair.Key.Parent.IsDeletedOrDocumentRemoved)
                            {
                                modifier.Remove(pair.Key);
                            }
                            else if (invalidateExistingDisplays)
                            {
                                foreach (MasterSketchRenderingData renderingData in pair.Value)
                                {
                                    if (renderingData != null)
                                    {
                                        renderingData.Invalidate();
                                    }
                                }
                            }
                        }
                    }
                }

                return;
            }
        }

        public static ICollection<Action<Set<LineStyleRenderingKey>>> GetDisplayCleaner(ISketchCurveContainer curveContainer)
        {
            while (true)
            {
                // A null container yields null rather than an empty collection.
                if (curveContainer == null)
                {
                    return null;
                }

                LazyList<Action<Set<LineStyleRenderingKey>>> cleaner = new LazyList<Action<Set<LineStyleRenderingKey>>>();

                // Both caches are keyed by master, so the occurrence is mapped to its master
                // first.
                ISketchCurveContainer master = Occurrence.GetMaster(curveContainer);

                MasterSketchRenderingData renderingData;
                if (sketchDisplays.TryGetValue(master, out renderingData) && renderingData != null)
                {
                    // Collects CheckCleanGraphics from the default display and from each
                    // customized display, so the caller can run them all with one set of rendering
                    // keys.
                    cleaner.Add(renderingData.CheckCleanGraphics);
                }
                IList<MasterSketchRenderingData> masterSketchRenderingDatas;
                if (customizedBlockInstanceDisplays.TryGetValue(master, out masterSketchRenderingDatas) &&
                    masterSketchRenderingDatas != null)
                {
                    foreach (MasterSketchRenderingData customizedRenderingData in masterSketchRenderingDatas)
                    {
                        cleaner.Add(customizedRenderingData.CheckCleanGraphics);
                    }
                }

                return cleaner.List;
            }
        }

        private static bool TryGetSketchDisplay(ISketchCurveContainer curveContainer, out MasterSketchRenderingData renderingData)
        {
            // Looks up by master and treats a stored null value as missing. It never creates a
            // display.
            return sketchDisplays.TryGetValue(Occurrence.GetMaster(curveContainer), out renderingData) && renderingData != null;
        }

        private static MasterSketchRenderingData DemandSketchDisplay(ISketchCurveContainer curveContainer)
        {
            while (true)
            {
                // A null or deleted container returns null and nothing is cached for it.
                if (curveContainer == null || curveContainer.IsDeleted)
                {
                    return null;
                }
                curveContainer = Occurrence.GetMaster(curveContainer);
                MasterSketchRenderingData renderingData;
                // The default display is created and cached on first demand, and also when the
                // stored value is null.
                if (!sketchDisplays.TryGetValue(curveContainer, out renderingData) || renderingData == null)
                {
                    renderingData = new MasterSketchRenderingData(curveContainer, null, null);
                    sketchDisplays[curveContainer] = renderingData;
                }
                return renderingData;
            }
        }

        private static MasterSketchRenderingData DemandSketchDisplay(ISketchCurveContainer curveContainer, ILineStyle ls,
            LineWeight lw)
        {
            while (true)
            {
                if (curveContainer == null || curveContainer.IsDeleted)
                {
                    return null;
                }
                curveContainer = Occurrence.GetMaster(curveContainer);
                IList<MasterSketchRenderingData> renderingDatas;
                // When there is no list, or the list is null or empty, a new list is started with
                // a single display.
                if (!customizedBlockInstanceDisplays.TryGetValue(curveContainer, out renderingDatas) ||
                    renderingDatas == null || renderingDatas.Count == 0)
                {
                    MasterSketchRenderingData newRenderingData = new MasterSketchRenderingData(curveContainer, lw, ls);
                    customizedBlockInstanceDisplays[curveContainer] =
                        new List<MasterSketchRenderingData>(Walk.Over(newRenderingData));
                    return newRenderingData;

                }
                foreach (MasterSketchRenderingData renderingData in renderingDatas)
                {
                    // An existing display is reused only when both the style and the weight match.
                    if (renderingData.OverrideLineStyle == ls &&
                        renderingData.OverrideLineWeight == lw)
                    {
                        return renderingData;
                    }
                }
                MasterSketchRenderingData addedRenderingData = new MasterSketchRenderingData(curveContainer, lw, ls);
                // A copied list with the added display replaces the old list. The old list object
                // is left unchanged, so anyone still holding it sees the same contents.
                List<MasterSketchRenderingData> newRenderingDatas = new List<MasterSketchRenderingData>(renderingDatas);
                newRenderingDatas.Add(addedRenderingData);
                customizedBlockInstanceDisplays.Remove(curveContainer);
                customizedBlockInstanceDisplays[curveContainer] = newRenderingDatas;
                return addedRenderingData;
            }
        }

        /// <summary>
        /// Get the bounding box of the sketch curves given the parent of the given occurrence.  This method should only
        /// be used for occurrences of single instances of sketch curve containers and cannot be used for blocks.
        /// </summary>
        /// <param name="sketch">The sketch curves.</param>
        /// <param name="trans">An optional transform to apply to the computed bounding box.</param>
        /// <param name="overrides">Optional overrides to get view specific
        /// line tightening in the bounding box</param>
        /// <param name="evalForDetailSettings">The evaluation with which to apply detail settings.  
        /// If null, this will calculate all curves on gets rid of detail settings.</param>
        /// <returns>The bounding box.</returns>
        public static Box GetSingleSketchBoundingBox(ISketchCurveContainer sketch, Matrix trans,
            IHasVisualOverride overrides, IEvaluation evalForDetailSettings)
        {
            while (true)
            {
                // A sketch that the quick test finds empty gives Box.Empty without building a
                // display.
                if (SketchHelper.IsEmptyQuickReject(sketch))
                {
                    return Box.Empty;
                }

                // Without an evaluation, the box is computed from the sketch directly and no
                // display is created or used.
                if (evalForDetailSettings == null)
                {
                    return SketchHelper.GetBoundingBox(sketch, trans, false);
                }

                // Otherwise the cached default display is demanded, which creates it if it is
                // missing, and the box comes from that display.
                MasterSketchRenderingData renderingData = DemandSketchDisplay(sketch);
                if (renderingData == null)
                {
                    // A deleted sketch has no display, so the box falls back to the direct
                    // computation.
                    return SketchHelper.GetBoundingBox(sketch, trans, false);
                }
                return renderingData.GetBoundingBox(trans);
            }
        }

        /// <summary>
        /// Get the local extent of a sketch.
        /// </summary>
        /// <param name="sketch">The sketch curves.</param>
        /// <returns>The extent.</returns>
        public static Box GetSketchExtent(ISketchCurveContainer sketch)
        {
            // Uses only an existing display and never creates one. Without a display, the extent
            // is Box.Empty.
            MasterSketchRenderingData renderingData;
            if (TryGetSketchDisplay(sketch, out renderingData))
            {
                return renderingData.GetBoundingBox();
            }
            return Box.Empty;
        }

        public static void ClearSketchRenderingData(ISketchCurveContainer sketch)
        {
            MasterSketchRenderingData renderingData;
            // Does nothing when no default display is cached for the sketch's master.
            if (!TryGetSketchDisplay(sketch, out renderingData))
            {
                return;
            }
            renderingData.ClearAndInvalidate();
        }

        public void DrawMasterSketchCurve(GraphicsScene scene, ISketchCurve masterSketchCurve, bool adjustColor,
            IPlane masterSketchPlane, SelectionStyle selectionStyle)
        {
            // Draws a single master curve through the line style data, with no visibility check.
            sketchLineStyleRenderingData.DrawSketchCurve(scene, masterSketchCurve, adjustColor, selectionStyle, masterSketchPlane);
        }

        public void DrawInBlockInstance(GraphicsScene scene, Color overrideSketchColor, SelectionStyle selectionStyle)
        {
            // Demands the line style data for the key on each call instead of reading the cached
            // field.
            masterSketchRenderingData.DemandLineStyleRenderingData(
                lineStyleRenderingKey).DrawInBlockInstance(scene, overrideSketchColor, selectionStyle);
        }

        public static IDictionary<ISketchCurve, TValue> GetPossiblySortedDictionary<TValue>(
            bool hasCurveVisibility)
        {
            // A SortedDictionary with IdComparer enumerates in Id order, while the plain
            // Dictionary gives no guaranteed order. The sorted form is chosen only when curves
            // have individual visibility.
            if (!hasCurveVisibility)
            {
                return new Dictionary<ISketchCurve, TValue>();
            }
            else
            {
                return new SortedDictionary<ISketchCurve, TValue>(new IdComparer());
            }
        }

        public bool UpdateCurvature(double step, double pSize, out double max)
        {
            // Creates the curvature rendering on demand, like the CurvatureRendering property
            // does.
            if (curvatureRendering == null)
            {
                curvatureRendering = new CurvatureRendering();
            }
            return curvatureRendering.UpdateCurvature(sketchLineStyleRenderingData.CurveLineStyleData, step,
                pSize, out max);
        }

        public Box GetVisibleBoundingBox(bool showWindowLayoutCurves, Matrix trans)
        {
            while (true)
            {
                Box b = Box.Empty;

                // With a drafting key, curves count toward the box only when layout curves are
                // shown.
                if (showWindowLayoutCurves || !this.LineStyleRenderingKey.IsDrafting)
                {
                    // true is passed for the layout flag because the drafting case was already
                    // decided above, and the construction flag is not used afterwards.
                    bool dontcare = true;
                    if (ProcessArguments(true, true, ref dontcare))
                    {
                        // Only the visible runs are included; null ranges mean the visibility is
                        // uniform.
                        b = masterSketchRenderingData.GetVisibileBoundingBox(curveVisibilityRanges, trans);
                    }
                }

                if (masterSketchRenderingData.HasPenStrokes)
                {
                    foreach (IPenStroke penStroke in
                        masterSketchRenderingData.Parent.GetChildren<IPenStroke>())
                    {
                        // Pen strokes are added unless they are quick-rejected against the
                        // sectional plane. This happens even when the curves contributed nothing.
                        if (masterSpaceSectionalViewPlane == null ||
                            !penStroke.IsInPlaneQuickReject(masterSpaceSectionalViewPlane))
                        {
                            b += Occurrence.GetEquivalentOccurrence(windowSpaceSketchCurveContainer,
                                penStroke).GetBoundingBox(trans);
                        }
                    }
                }

                return b;
            }
        }

        #endregion
    }
}
