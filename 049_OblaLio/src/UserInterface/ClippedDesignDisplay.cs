using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
using DxWrapper;

using OblaLio.SessionCore;
using OblaLio.Collections;

using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Modeler;
using OblaLio.Section;

using BoundingBox = OblaLio.Geometry.Box;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
    #region ClippedDesignDisplay class

    /// <summary>
    /// Wrapper class for actual display. This design display is not actually added to scene but it is used as an entry into regular design body display. This here
    /// only tests the partial intersection of a specific view and returns one of the three conditions. CompletelyClipped, PartiallyClipped or Unclipped.
    /// </summary>
    internal class ClippedDesignDisplay : Disposable
    {
        ///<inheritdoc />
        protected override void Dispose(bool disposing)
        {
            try
            {
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Uses the view's current stamp as the cache key, so the same trajectory object is
        /// returned to every proxy until the view's clipping determinants change or some proxy's
        /// Validate clears the cache.
        /// </summary>
        private OblaLio.Geometry.ITrimmedCurve GetDrawingViewClippingTrajectory()
        {
            return GetDrawingViewClippingTrajectory(UpdateState);
        }

        /// <summary>
        /// The cache behind this overload is keyed only by the update stamp; the plane's direction
        /// is read only when the curve has to be rebuilt.
        /// </summary>
        private OblaLio.Geometry.ITrimmedCurve GetDrawingViewCompositeSectionClippingTrajectory(
            OblaLio.Geometry.IPlane modelSpacePlane)
        {
            return GetDrawingViewCompositeSectionClippingTrajectory(modelSpacePlane, UpdateState);
        }

        private OblaLio.Geometry.ITrimmedCurve GetDrawingViewClippingTrajectory(
            ClippedViewUpdateState currentUpdateState)
        {
            // A hit needs both a stored curve and a matching stamp. The stored stamp starts as the
            // default struct, which equals ClippedViewUpdateState.Empty, while every minted stamp
            // is non-empty. A null curve from the helper is stored but fails the first test, so it
            // is requested again on every call until one comes back.
            if (cachedTrajectory != null && updateStateWhenTrajectoryCached == currentUpdateState)
                return cachedTrajectory;

            // Create curve
            //
            cachedTrajectory = ViewRegionHelper.GetDrawingViewClippingTrajectory(view);
            // The stamp is stored together with the curve, so the pair always describes the same
            // view state.
            updateStateWhenTrajectoryCached = currentUpdateState;

            return cachedTrajectory;
        }

        private OblaLio.Geometry.ITrimmedCurve GetDrawingViewCompositeSectionClippingTrajectory(
            OblaLio.Geometry.IPlane modelSpacePlane, ClippedViewUpdateState currentUpdateState)
        {
            // Same caching rule as the plain trajectory, with its own curve and stamp fields, so
            // clearing or refreshing one cache leaves the other untouched.
            if (cachedCompositeTrajectory != null && updateStateWhenCompositeTrajectoryCached == currentUpdateState)
                return cachedCompositeTrajectory;

            // Create curve
            //
            cachedCompositeTrajectory = ViewRegionHelper.GetDrawingViewClippingTrajectory(modelSpacePlane.DirZ, view);
            updateStateWhenCompositeTrajectoryCached = currentUpdateState;

            return cachedCompositeTrajectory;
        }

        /// <summary>
        /// Try and get the clipped display
        /// </summary>
        /// <param name="desBodyOcc">the drawing design body</param>
        /// <param name="display">returns clipped display</param>
        /// <returns>test result</returns>
        public bool TryGetBodyDisplay(IDesignBody desBodyOcc, out IBodyDisplay display)
        {
            // Passing null as the old display means the reuse shortcut is skipped and only the
            // shared dictionary is consulted.
            return TryGetBodyDisplay(desBodyOcc, null, out display);
        }

        /// <summary>
        /// Try and get the clipped display
        /// </summary>
        /// <param name="desBodyOcc">the drawing design body</param>
        /// <param name="display">returns clipped display</param>
        /// <returns>test result</returns>
        public bool TryGetBodyDisplay(IDesignBody desBodyOcc, IBodyDisplay oldBodyDisplay, out IBodyDisplay display)
        {
            // Callers may hand in a paper-space occurrence; it is mapped back to model space so
            // the proxy is always built on the model-space body. If that mapping yields null, the
            // method fails through TryGetHelper and nothing is created or registered.
            desBodyOcc = DrawingViewHelper.ConvertToModelSpace<IDesignBody>(desBodyOcc);

            if (desBodyOcc == null)
                return TryGetHelper.Failed<IBodyDisplay>(out display);

            // The dictionary key is the body's occurrence inside this particular view, so the same
            // model body gets a separate proxy in each drawing view that shows it.
            IDesignBody clippedBodyDesBody = view.GetOccurrence<IDesignBody>(desBodyOcc);

            display = null;

            // First check if we have an old display for this body and is valid. If so, just get the old one.
            // This is an optimization to avoid looking it up in the AlternativeBodyDisplays dictionary,
            // where avoiding the look up does matter.
            if (oldBodyDisplay != null && ReferenceEquals(oldBodyDisplay.Body, clippedBodyDesBody) && oldBodyDisplay.IsInContext)
            {
                // The caller's old display is reused only if its Body is the very same object as
                // the view occurrence and it is still flagged as in context; otherwise the shared
                // dictionary is searched.
                display = oldBodyDisplay;
            }
            else if (!GraphicsSceneContext.AlternativeBodyDisplays.TryGetValue(clippedBodyDesBody, out display))
            {
                // A missing key leaves display null, which falls through to creation below.
                display = null;
            }

            // Runs both when nothing was found and when a stored entry was itself null. The new
            // proxy is written straight back into the shared dictionary, so later lookups for this
            // occurrence find it without creating another.
            if (display == null)
            {
                GraphicsSceneContext.AlternativeBodyDisplays[clippedBodyDesBody] =
                    display = new ClippedBodyDisplayProxy(this, desBodyOcc);
            }

            // Always true at this point, because display was either found non-null or has just
            // been created.
            return (display != null);
        }

        //-------------------------------------------------------

        #region IDisplaySource Members

        /// <summary>
        /// IsDirty property
        /// </summary>
        public bool IsDirty
        {
            // Set to true by a proxy's Validate whenever that proxy finds its cached clip results
            // stale.
            get { return isDirty; }
            set { isDirty = value; }
        }

        /// <summary>
        /// Update the display
        /// </summary>
        /// <returns>true if successful</returns>
        internal bool Update()
        {
            //Don't need to check parent because DrawingView source part is updated before design scene.
            //The child design body display will notice updating of the parent.

            //If it is deleted then bail
            //
            if (IsDeletedOrRemoved)
                return false;

            // there are no changes to this section that require special update.  this behavior used to live in
            // GraphicsScene.Draw but it was causing performance issues when we track regen in a tighter loop then
            // draw
            return true;
        }

        #endregion

        /// <summary>
        /// Curves per model-space body, then per broken cut id. Each proxy replaces its own lists
        /// during clip computation, its Validate removes its whole entry, and TryGetCurvesForCut
        /// merges the lists of all bodies for one cut id.
        /// </summary>
        private IDictionary<IDesignBody, IDictionary<int, ICollection<ITrimmedCurve>>> brokenViewCutsExtremes = new Dictionary<IDesignBody, IDictionary<int, ICollection<ITrimmedCurve>>>();

        //---------------------

        /// <summary>
        /// try getting curves for cut in view
        /// </summary>
        /// <param name="cut">cut id</param>
        /// <param name="curves">curves by cut id</param>
        /// <returns>true if found, false otherwise</returns>
        public bool TryGetCurvesForCut(int cut, out ICollection<ITrimmedCurve> curves)
        {
            // The out value is set to the shared empty collection first, so a negative cut id
            // still hands back a usable collection together with false.
            curves = EmptyCollection<ITrimmedCurve>.Default;
            if (cut < 0)
                return false;

            // Any non-negative id returns true, even when no body holds curves for it. Curves are
            // gathered from every body's entry for that id in dictionary order; for example,
            // bodies A and B each holding two curves for cut 3 give four curves for cut 3.
            LazyList<ITrimmedCurve> lcurves = new LazyList<ITrimmedCurve>();

            // Go through all display occ
            foreach (IDictionary<int, ICollection<ITrimmedCurve>> displayCurves in brokenViewCutsExtremes.Values)
            {
                ICollection<ITrimmedCurve> curveForCut;
                if (displayCurves.TryGetValue(cut, out curveForCut))
                {
                    foreach (ITrimmedCurve curve in curveForCut)
                    {
                        lcurves.Add(curve);
                    }
                }
            }

            curves = lcurves.List;
            return true;
        }

        /// <summary>
        /// The drawing view this display is bound to, set once by the constructor; proxies reach it
        /// through View and, in RefreshBoundingBoxes, through the field directly.
        /// </summary>
        OblaLio.Drawing.IDrawingView view;

        #region Inner classes
        // <summary>
        // Struct class to detect if the View needs updated
        //
        // </summary>
        internal struct ClippedViewUpdateState : IEquatable<ClippedViewUpdateState>
        {
            private bool isNonEmpty;
            private int count;

            /// <summary>
            /// Chains to the default constructor so every field is assigned before the two set
            /// here, as struct constructors require.
            /// </summary>
            private ClippedViewUpdateState(int count)
                : this()
            {
                this.count = count;
                this.isNonEmpty = true;
            }

            /// <summary>
            /// Increments the shared static counter before use; the counter starts at 1, so the
            /// first minted stamp has count 2 and count 0 stays for Empty. In the default unchecked
            /// context the int wraps to negative after its maximum, and a wrapped count of 0 still
            /// differs from Empty because isNonEmpty is true.
            /// </summary>
            internal static ClippedViewUpdateState CreateClippedViewUpdateState()
            {
                return (new ClippedViewUpdateState(++counter));
            }

            /// <summary>
            /// Holds the same field values as default(ClippedViewUpdateState), so any uninitialised
            /// field of this type compares equal to Empty.
            /// </summary>
            public static ClippedViewUpdateState Empty
            {
                get
                {
                    return (new ClippedViewUpdateState()
                            {
                                count = 0,
                                isNonEmpty = false
                            });
                }
            }

            public bool IsEmpty
            {
                get { return (!this.isNonEmpty); }
            }

            /// <summary>
            /// Both fields must match; the == operator and object Equals apply the same rule, and
            /// GetHashCode combines the same two fields, so equal stamps always hash alike.
            /// </summary>
            public bool Equals(ClippedViewUpdateState other)
            {
                return other.isNonEmpty == this.isNonEmpty && this.count == other.count;
            }

            public override string ToString()
            {
                // Prints only the counter, so Empty and an uninitialised stamp both print 0.
                return (count.ToString());
            }

            public static bool operator ==(ClippedViewUpdateState first, ClippedViewUpdateState second)
            {
                return first.isNonEmpty == second.isNonEmpty && first.count == second.count;
            }

            public static bool operator !=(ClippedViewUpdateState first, ClippedViewUpdateState second)
            {
                return !(first == second);
            }

            public override bool Equals(object obj)
            {
                return (obj is ClippedViewUpdateState && this.Equals((ClippedViewUpdateState)obj));
            }

            public override int GetHashCode()
            {
                return count.GetHashCode() ^ isNonEmpty.GetHashCode();
            }

            /// <summary>
            /// Static, so stamps are unique across every ClippedDesignDisplay in the process rather
            /// than per view.
            /// </summary>
            private static int counter = 1;
        }

        /// <summary>
        /// Snapshot of everything in a drawing view that can change its clipping result: clip
        /// boundary update states, the orientation transform, the outer cross-section's update and
        /// rendering states, and one state pair per broken-out section. UpdateState compares a
        /// fresh snapshot against the stored one to decide whether to mint a new stamp.
        /// </summary>
        internal struct ClippedViewUpdateStateDeterminants
        {
            public ClippedViewUpdateStateDeterminants(IDrawingView view)
            {
                // The boundary collection is kept as the view returns it and compared later
                // through CollectionHelper.Equals.
                this.clipBoundaryUpdateStates = view.ClipBoundaryUpdateStates;
                this.viewOrientation = view.Orientation.Transform;
                // Defaults used when the view has no outer section, so snapshots of such views
                // compare equal on these two fields.
                this.outerSectionRenderingUpdateState = ObjectId.Empty;
                this.outerSectionUpdateState = null;

                // hasBrokenViewCut holds HasBrokenOutSections; it helps gate the outer-section
                // capture and alone gates the broken-out list below.
                bool hasBrokenViewCut = view.HasBrokenOutSections;
                // Check cross-section
                ICrossSection section;
                // The outer section is captured only for composite cross-section views, views with
                // broken view cuts or views with broken-out sections, and only when the view
                // actually reports one. The rendering state additionally needs the view's
                // cross-section info.
                if ((view.IsCompositeCrossSectionView || view.HasBrokenViewCuts || hasBrokenViewCut) &&
                    view.TryGetOuterSection(out section))
                {
                    this.outerSectionUpdateState = section.UpdateState;

                    IViewCrossSectionInfo viewInfo = DrawingViewRenderingHelper.GetCrossSectionInfo(view);
                    if (viewInfo != null)
                    {
                        this.outerSectionRenderingUpdateState = viewInfo.RenderingUpdateState;
                    }
                }

                // Null means no broken-out states were captured, which Equals distinguishes from
                // an empty array.
                this.brokenOutUpdateStates = null;

                // Check broken out
                IViewRegion outerRegion;
                // Entries without section info or without a subject still add a (null, Empty)
                // pair, so each array index keeps matching the same position in
                // BrokenOutSectionsList. Example: three broken-out entries, one lacking a subject,
                // yield three pairs, the missing one as (null, Empty).
                if (hasBrokenViewCut && view.TryGetOuterRegion(out outerRegion))
                {
                    List<Pair<IUpdateState, ObjectId>> states = new
                        List<Pair<IUpdateState, ObjectId>>();
                    foreach (ICrossSectionInfo sectionInfo in outerRegion.BrokenOutSectionsList)
                    {
                        // Add default
                        if (sectionInfo == null)
                        {
                            states.Add(new Pair<IUpdateState, ObjectId>(null, ObjectId.Empty));
                            continue;
                        }

                        ICrossSection cross = sectionInfo.Subject;
                        if (cross == null)
                        {
                            states.Add(new Pair<IUpdateState, ObjectId>(null, ObjectId.Empty));
                            continue;
                        }

                        // The rendering state falls back to ObjectId.Empty when the view holds no
                        // cross-section info for this entry.
                        IViewCrossSectionInfo viewInfo = view.GetViewCrossSectionInfo(sectionInfo);

                        states.Add(
                            new Pair<IUpdateState, ObjectId>(cross.UpdateState,
                                                             viewInfo != null
                                                                 ? viewInfo.RenderingUpdateState
                                                                 : ObjectId.Empty));
                    }

                    // Stays null when the view has no broken-out sections or no outer region.
                    this.brokenOutUpdateStates = states.ToArray();
                }
            }

            /// <summary>
            /// Compares field by field and stops at the first difference. Section update states are
            /// compared by reference, so a new IUpdateState object counts as a change even if it
            /// describes the same state.
            /// </summary>
            public bool Equals(ClippedViewUpdateStateDeterminants other)
            {
                // Check clip boundaries
                if (!CollectionHelper.Equals(this.clipBoundaryUpdateStates, other.clipBoundaryUpdateStates))
                    return (false);

                if (this.viewOrientation != other.viewOrientation)
                    return (false);

                if (!ReferenceEquals(this.outerSectionUpdateState, other.outerSectionUpdateState))
                    return (false);

                if (this.outerSectionRenderingUpdateState != other.outerSectionRenderingUpdateState)
                    return (false);

                // Check broken out
                if (this.brokenOutUpdateStates == null && other.brokenOutUpdateStates != null)
                    return (false);

                if (this.brokenOutUpdateStates != null && other.brokenOutUpdateStates == null)
                    return (false);

                if (this.brokenOutUpdateStates != null && other.brokenOutUpdateStates != null)
                {
                    // Differing lengths mean sections were added or removed, which counts as a
                    // change before any pair is compared.
                    if (this.brokenOutUpdateStates.Length != other.brokenOutUpdateStates.Length)
                        return (false);

                    // Pairs are compared position by position, so the same sections in a different
                    // order count as a change.
                    for (int k = 0; k < this.brokenOutUpdateStates.Length; ++k)
                    {
                        if (!ReferenceEquals(this.brokenOutUpdateStates[k].First, other.brokenOutUpdateStates[k].First))
                            return (false);

                        if (this.brokenOutUpdateStates[k].Second != other.brokenOutUpdateStates[k].Second)
                            return (false);
                    }
                }

                return (true);
            }

            public override bool Equals(object obj)
            {
                return (obj is ClippedViewUpdateStateDeterminants && this.Equals((ClippedViewUpdateStateDeterminants)obj));
            }

            public override int GetHashCode()
            {
                return (base.GetHashCode());
            }

            public static bool operator ==(ClippedViewUpdateStateDeterminants first,
                                           ClippedViewUpdateStateDeterminants second)
            {
                // Routes through the struct's typed Equals, so == and Equals always agree.
                return (first.Equals(second));
            }

            public static bool operator !=(ClippedViewUpdateStateDeterminants first,
                                           ClippedViewUpdateStateDeterminants second)
            {
                return (!(first == second));
            }

            #region Private members

            private ICollection<IViewRegionModelBoundaryUpdateState> clipBoundaryUpdateStates;
            private Matrix viewOrientation;

            private IUpdateState outerSectionUpdateState;
            private ObjectId outerSectionRenderingUpdateState;

            private Pair<IUpdateState, ObjectId>[] brokenOutUpdateStates;

            #endregion
        }

        /// <summary>
        /// Stands in for one model-space body inside one drawing view. Rendering, faceting and
        /// query members go through GetActualBodyDisplay, which returns the clipped partial-body
        /// display, the master body's normal scene display or null according to the cached clip
        /// status. Selection, edge rendering and per-face queries instead use the unclipped display
        /// after a cheap rejection test.
        /// </summary>
        internal class ClippedBodyDisplayProxy : Disposable, IBodyDisplay
        {
            /// <summary>
            /// Read by TryGetBodyDisplay to decide whether a caller's old display can be reused;
            /// the proxy itself only stores the flag.
            /// </summary>
            bool IBodyDisplay.IsInContext
            {
                get { return isInContext; }
                set { isInContext = value; }
            }

            /// <summary>
            /// Always -1; the proxy has no runtime id of its own.
            /// </summary>
            public int RuntimeID() => -1;
            /// <summary>
            /// The stored model-space body is converted again here, while the master is taken from
            /// the argument exactly as passed; TryGetBodyDisplay already passes a model-space body.
            /// </summary>
            public ClippedBodyDisplayProxy(ClippedDesignDisplay parent, IDesignBody modelSpaceDesignBody)
            {
                this.parent = parent;
                this.modelSpaceDesignBody = DrawingViewHelper.ConvertToModelSpace<IDesignBody>(modelSpaceDesignBody);
                this.masterDesignBody = modelSpaceDesignBody.GetMaster<IDesignBody>();
            }

            /// <summary>
            /// Dispose
            /// </summary>
            /// <param name="disposing">dispose or not</param>
            protected override void Dispose(bool disposing)
            {
                try
                {
                    // Releasing the clipped display and clearing the status together keeps the
                    // rule that a PartiallyClipped status always has a clipped display behind it.
                    if (disposing)
                    {
                        if (clippedBodyDisplay != null)
                        {
                            clippedBodyDisplay.Dispose();
                            clippedBodyDisplay = null;
                        }
                        lastClipStatus = null;
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }

            public IDrawingView View
            {
                get
                {
                    // Delegates to the parent, so every proxy of one ClippedDesignDisplay reports
                    // the same view.
                    return parent.View;
                }
            }

            public IDictionary<KeyValuePair<ITrimmedCurve, ISurface>, IPlane> BrokenOutClippingEdges
            {
                // Keys pair a broken-out clipping curve with its surface; values are the plane of
                // the broken-out section that produced them. Until a clip run with broken-out
                // sections creates the backing field, the shared empty dictionary is returned.
                get { return brokenOutClippingEdges ?? EmptyDictionary<KeyValuePair<ITrimmedCurve, ISurface>, IPlane>.Default; }
            }

            /// <summary>
            /// Cleared rather than replaced on later runs and by Validate, except where the
            /// clip-sheet branch retrims it.
            /// </summary>
            private IDictionary<KeyValuePair<ITrimmedCurve, ISurface>, IPlane> brokenOutClippingEdges;

            public IDictionary<ITrimmedCurve, ISurface> DetailViewClippingSurface
            {
                // Clipping curves mapped to the surface of the sheet edge they come from; filled
                // only for views with broken view cuts, and the shared empty dictionary is
                // returned before that.
                get { return detailViewClippingSurface ?? EmptyDictionary<ITrimmedCurve, ISurface>.Default; }
            }

            private IDictionary<ITrimmedCurve, ISurface> detailViewClippingSurface;

            /// <summary>
            /// Collects clipping curves with their surfaces into detailViewClippingSurface in two
            /// ways: faces created by the clip go to the helper, which resolves them through the
            /// face-to-sheet-edge and sheet-edge-to-surface maps; open-body curves are looked up by
            /// their original sheet edge and added after transforming by the inverse of
            /// modelToMasterTransform. Open curves whose edge has no surface are skipped. A curve
            /// already present as a key makes Dictionary.Add throw, which the clip computation's
            /// catch turns into CompletelyClipped.
            /// </summary>
            private static void FillTrimmedCurveToSurface(ICollection<IFace> capFaces, ICollection<IFace> clipFaces,
                IDictionary<ITrimmedCurve, IEdge> openBodyCurveToOriginalEdge, List<IEdge> openBodyClipEdges,
                IDictionary<IFace, IEdge> faceToOriginalClippingSheetEdge,
                IDictionary<IEdge, ISurface> sheetEdgeToSurface,
                IDictionary<ITrimmedCurve, ISurface> detailViewClippingSurface, Matrix modelToMasterTransform)
            {
                // Capture nothing if there is not clip faces
                // and no wires on clip boundary.
                if (clipFaces.Count > 0 ||
                    (openBodyClipEdges != null && openBodyClipEdges.Count > 0))
                {
                    DrawingViewRenderingHelper.GetDetailViewClippingEdgesFillDictionaries(capFaces, clipFaces,
                        faceToOriginalClippingSheetEdge, sheetEdgeToSurface,
                        detailViewClippingSurface, modelToMasterTransform);
                }

                // Broken-out passes pass null here, so only the clip-sheet passes contribute
                // open-body curves.
                if (openBodyCurveToOriginalEdge != null)
                {
                    foreach (KeyValuePair<ITrimmedCurve, IEdge> openEdge in openBodyCurveToOriginalEdge)
                    {
                        ISurface surface;
                        if (sheetEdgeToSurface.TryGetValue(openEdge.Value, out surface))
                        {
                            detailViewClippingSurface.Add(
                                TrimmedCurve.Create(openEdge.Key, modelToMasterTransform.Inverse), surface);
                        }
                    }
                }

            }

            /// <summary>
            /// Carries clip-face identity from one clipping pass to the next: a face produced now
            /// whose original was a clip face of the previous pass is itself treated as a clip
            /// face, so it leaves the clipped-to-original map and joins the current clip faces.
            /// Example: if pass one produced clip face F1 and pass two yields F2 with original F1,
            /// the pair F2 to F1 is removed and F2 is added to currentClipFaces.
            /// </summary>
            private static void FixClippingFacesBetweenPasses(ICollection<IFace> oldClipFaces,
                ICollection<IFace> currentClipFaces,
                Dictionary<IFace, IFace> currentClippedToOriginalFaces)
            {
                // Removals go through the modifier rather than directly into the dictionary that
                // is being enumerated.
                using (DictionaryModifier<IFace, IFace> modifier = DictionaryHelper.GetModifier(currentClippedToOriginalFaces))
                {
                    foreach (KeyValuePair<IFace, IFace> pair in currentClippedToOriginalFaces)
                    {
                        if (oldClipFaces.Contains(pair.Value))
                        {
                            modifier.Remove(pair.Key);
                            currentClipFaces.Add(pair.Key);
                        }
                    }
                }
            }

            /// <summary>
            /// Compute partial body display. This is part of OblaLio.UserInterface code and shouldn't be exposed.
            /// If this is a partial clipped body then a body display will be created for it and saved. Then we check
            /// clip status again to return one of three conditions in computed clip status.
            /// </summary>
            /// <returns>clip status</returns>
            private ClipStatus CheckComputeBodyDisplayAndClipStatus(bool needWire)
            {
                // Check if drawing preferences suspends the clipped body displays.
                // If so, just return the Unclipped clip status. This bypasses all the expensive
                // clipping intersections, speeding up the drawing generation.
                if (GraphicsSceneContext.SuspendClippedBodyDisplays)
                {
                    // Returns without reading or writing any cached state, so caches stay exactly
                    // as they were while suspension lasts.
                    return ClipStatus.Unclipped;
                }

                // Example: a status computed for faceting with needWire false is reused by later
                // faceting calls, but the first DrawWire call finds wireReady false and recomputes
                // everything with wire. A status computed with wire serves both kinds of caller.
                bool needToCheck = false;
                if (!lastClipStatus.HasValue)
                {
                    needToCheck = true;
                }

                if (needWire && !wireReady)
                {
                    needToCheck = true;
                }

                //
                // Create a new partial body display and set its clip status.
                //
                if (needToCheck)
                {
                    // All caches are cleared before any geometry work, so an exception later
                    // leaves no stale display behind; the catch then records CompletelyClipped.
                    try
                    {
                        //
                        // Reset caches now
                        //
                        lastClipStatus = null;
                        lastUpdateState = null;
                        wireReady = false;
                        if (clippedBodyDisplay != null)
                        {
                            clippedBodyDisplay.Dispose();
                            clippedBodyDisplay = null;
                        }

                        //
                        // Get view.
                        //
                        IDrawingView curView = View;

                        //
                        // Still check this here just to produce different results for New and ISC.
                        // We may remove the whole composite cut plane and set the behavior in the default body based on that.
                        //
                        IViewRegion viewRegion;
                        // TryGetOuterRegion doubles as the test for a partial view, and the region
                        // it returns is needed for the broken-out sheet bodies.
                        bool isPartialView = curView.TryGetOuterRegion(out viewRegion);

                        //
                        // Get clippings.
                        //
                        ISolidBody compSectionVolume = null;
                        ISolidBody compSectionVolumeAdj = null;
                        IPlane origCompSectionPlane = null;
                        bool hasCompSectionBigClip = false;
                        bool hasBadCompVolume = false;
                        bool isForcedCompClip = false;
                        bool isExcludedFromSection = false;

                        IPlane outwardSectionPlane = null;
                        bool hasOutwardSectionPlane = false;

                        // Non-null only for views with a cross-section; without it no composite
                        // volume, forced clip, exclusion or outward plane is set for this body.
                        IViewCrossSectionInfo sectionInfo = DrawingViewRenderingHelper.GetCrossSectionInfo(curView);

                        //create volumes for CS
                        if (sectionInfo != null)
                        {

                            // The body's occurrence in the view, used to ask the section whether
                            // this body is excluded from sectioning.
                            IDesignBody occ =
                                ((IInstance) curView).GetOccurrence<IDesignBody>(this.modelSpaceDesignBody);
                            ICompositeCrossSection csct = sectionInfo.Subject as ICompositeCrossSection;
                            if (csct != null)
                            {
                                // An aligned composite section forces the composite clip even for
                                // excluded bodies and suppresses broken-out processing below.
                                isForcedCompClip = csct.IsAligned;
                            }

                            isExcludedFromSection = sectionInfo.ExcludeBodyFromSectioning(occ as INominalBody);
                            hasOutwardSectionPlane = sectionInfo.TryGetOutwardSectionPlane(out outwardSectionPlane);

                            // if it is free sectioning and the body is excluded then we will not generate the volumes. else we process always.
                            if (isForcedCompClip || !isExcludedFromSection)
                            {
                                // Returns whether an overall composite volume exists.
                                // hasBadCompVolume, if set, later sends the body straight to
                                // CompletelyClipped without further booleans.
                                hasCompSectionBigClip = ViewRegionHelper.
                                    GetDrawingViewOverallCompositeSectionClippingBody(curView, out compSectionVolume,
                                                                                      out compSectionVolumeAdj,
                                                                                      out origCompSectionPlane,
                                                                                      out hasBadCompVolume);
                                // An excluded body that is still clipped because the section is
                                // aligned uses the adjusted volume when one is available.
                                if (hasCompSectionBigClip && isExcludedFromSection && compSectionVolumeAdj != null)
                                {
                                    compSectionVolume = compSectionVolumeAdj;
                                }
                            }
                        }

                        //
                        // Get broken out half space.
                        //
                        IEnumerable<BrokenOutClippingInfo> brokenOutInfoList = null;
                        bool hasFoundBrokenOutInfoList = false;
                        // Broken-out sheet bodies are looked up only in partial views that aren't
                        // forced composite sections.
                        if (isPartialView && !isForcedCompClip) //there should not be any detail regions in a FULL_CS
                        {
                            hasFoundBrokenOutInfoList =
                                ViewRegionHelper.GetDrawingViewBrokenOutClippingSheetBodies(curView, viewRegion,
                                                                                            out brokenOutInfoList);
                        }

                        bool viewHasBrokenViewCuts = curView.HasBrokenViewCuts;
                        bool hasBrokenOutSections = hasFoundBrokenOutInfoList;

                        // Get clip sheet of drawing view
                        ISolidBody clippingSheetBody;
                        IPlane clippingPlane;
                        bool clippingPlaneIsCone;
                        IDictionary<IEdge, ISurface> edgeToSurface;

                        // Besides the sheet body, yields the clipping plane, whether the clip
                        // surface is a cone, and the sheet edge surfaces later used for detail
                        // clipping curves; a conical clip later forces CompletelyClipped.
                        bool hasClipSheet = ViewRegionHelper.GetDrawingViewClippingSheetBody(curView,
                                                                                             out clippingSheetBody,
                                                                                             out clippingPlane,
                                                                                             out clippingPlaneIsCone,
                                                                                             out edgeToSurface);
                        // Booleans run on the master body's geometry; tToMaster carries the view's
                        // clipping geometry into master coordinates.
                        ISolidBody mDesBody = this.masterDesignBody.Form.Body;
                        Matrix tToMaster = ModelToMasterTransform;

                        // Check broken cut planes
                        Pair<int, ICollection<ISolidBody>>[] cut;
                        // Broken view cut curves are collected only for a planar clip sheet with
                        // master geometry present. This step runs before the clip status is
                        // decided and doesn't affect it.
                        if (hasClipSheet && mDesBody != null && !clippingPlaneIsCone &&
                            ViewRegionHelper.GetDrawingViewBrokenCutIntersectionSheets(curView, out cut))
                        {
                            // The clipping plane is moved into master coordinates once, so
                            // intersection curves can be projected onto it there.
                            IPlane newCPlane = clippingPlane.CreateTransformedCopy(tToMaster);
                            using (Transaction trans = new Transaction())
                            {
                                foreach (Pair<int, ICollection<ISolidBody>> bCut in cut)
                                {
                                    // Collects the curves of one cut id across all of that cut's
                                    // sheet bodies.
                                    LazyList<ITrimmedCurve> cCurve = new LazyList<ITrimmedCurve>();
                                    foreach (ISolidBody solid in bCut.Second)
                                    {
                                        // Intersects the master body, placed by tToMaster, with
                                        // one cut sheet; each resulting curve is projected onto
                                        // the clipping plane in master coordinates.
                                        ICollection<IBodyIntersectionResult> results =
                                            ((IBodyWithFacesInternal) mDesBody).GetIntersections(
                                                null, null, solid, tToMaster, null, 0d);

                                        if (results != null && results.Count > 0)
                                        {
                                            foreach (IBodyIntersectionResult result in results)
                                            {
                                                ITrimmedCurve cc =
                                                    ProjectionHelper.ProjectTrimmedCurve(result.Intersection,
                                                                                         newCPlane);
                                                if (cc != null)
                                                {
                                                    // Projections that vanish, have an empty or zero
                                                    // interval, or have zero length are dropped; the
                                                    // rest are mapped back with the inverse transform
                                                    // before being kept.
                                                    if (!cc.Interval.IsEmpty &&
                                                        !cc.Interval.IsZero &&
                                                        !Accuracy.LengthIsZero(cc.Length))
                                                        cCurve.Add(TrimmedCurve.Create(cc, tToMaster.Inverse));
                                                }
                                            } // END OF - foreach (IBodyIntersectionResult result in results)
                                        } // END OF - if (results != null && results.Count > 0)
                                    } // END OF - foreach (ISolidBody solid in bCut.Second)

                                    // Only cut ids that produced curves are written into the
                                    // parent's map.
                                    if (cCurve.Count > 0)
                                    {
                                        IDictionary<int, ICollection<ITrimmedCurve>> viewsCurves;
                                        if (!parent.brokenViewCutsExtremes.TryGetValue(this.modelSpaceDesignBody,
                                                                                       out viewsCurves))
                                        {
                                            viewsCurves = new Dictionary<int, ICollection<ITrimmedCurve>>();
                                            parent.brokenViewCutsExtremes.Add(this.modelSpaceDesignBody, viewsCurves);
                                        }

                                        ICollection<ITrimmedCurve> curveCol;
                                        // The list for a cut id is replaced, not appended to, so
                                        // repeated runs don't accumulate curves.
                                        if (!viewsCurves.TryGetValue(bCut.First, out curveCol))
                                        {
                                            viewsCurves.Add(bCut.First, cCurve.List);
                                        }
                                        else
                                        {
                                            viewsCurves[bCut.First] = cCurve.List;
                                        }

                                        parent.brokenViewCutsExtremes[this.modelSpaceDesignBody] = viewsCurves;
                                    }
                                }
                            }
                        }

                        OblaLio.Geometry.ITrimmedCurve clippingTrajectory = null;
                        OblaLio.Geometry.ITrimmedCurve compositeclippingTrajectory = null;

                        // Without a clip sheet, composite volume or broken-out section nothing can
                        // clip this body, so no boolean is attempted.
                        if (!hasClipSheet && !hasCompSectionBigClip &&
                              !hasFoundBrokenOutInfoList)
                        {
                            lastClipStatus = ClipStatus.Unclipped;
                        }
                        else
                        {
                            // Only if we need trajectory we get... otherwise no need
                            if (!this.lastClipStatus.HasValue)
                            {
                                // Uses the parent's shared trajectory cache; a null trajectory
                                // ends the computation as Unclipped before any boolean is
                                // attempted.
                                clippingTrajectory = parent.GetDrawingViewClippingTrajectory();
                                if (clippingTrajectory == null)
                                {
                                    lastClipStatus = ClipStatus.Unclipped;
                                }

                                if (!this.lastClipStatus.HasValue)
                                {
                                    // The composite trajectory is fetched only for a usable
                                    // composite volume, and a null one also yields Unclipped.
                                    if (hasCompSectionBigClip && !hasBadCompVolume)
                                    {
                                        compositeclippingTrajectory =
                                            parent.GetDrawingViewCompositeSectionClippingTrajectory(origCompSectionPlane);
                                        if (compositeclippingTrajectory == null)
                                        {
                                            lastClipStatus = ClipStatus.Unclipped;
                                        }
                                    }
                                }
                            }

                            // Entered only when no trajectory check decided the status. Wire
                            // buffers built for the previous display no longer apply, so the
                            // wire-built flag is reset until EnsureBodyWire runs again.
                            if (!this.lastClipStatus.HasValue)
                            {
                                //
                                // Create:
                                // 1. Clip body plane containing nominal position of drawing-view boundary.
                                // 2. partial body.
                                //
                                buildWireFrameDone = false;

                                bool bodyHasOpenSurfaces = false;
                                if (mDesBody != null)
                                {
                                    // A master body that isn't closed counts as having open
                                    // surfaces, which decides which open-plane edge lists are
                                    // allocated for the passes below.
                                    bodyHasOpenSurfaces = !((IBodyWithFacesInternal) mDesBody).IsClosedBody;
                                }

                                using (Transaction trans = new Transaction())
                                {
                                    ICollection<ThreadFaceData> threadFacesData;
                                    // Thread overlay of the body occurrence in the view, handed to
                                    // every ClippedBodyDisplay created below; missing data becomes
                                    // an empty collection.
                                    if (!ThreadFaceData.TryGetThreadOverlay(this.PaperSpaceDesignBody, false,
                                                                            out threadFacesData))
                                    {
                                        threadFacesData = EmptyCollection<ThreadFaceData>.Default;
                                    }

                                    IDictionary<IFace, IEdge> highestOriginalFaceToOriginalSheetEdge = null;
                                    // Detail clipping curves and the face-to-sheet-edge map exist
                                    // only for views with broken view cuts. An existing dictionary
                                    // is cleared rather than replaced, so
                                    // DetailViewClippingSurface keeps returning the same object.
                                    if (viewHasBrokenViewCuts)
                                    {
                                        if (detailViewClippingSurface == null)
                                        {
                                            detailViewClippingSurface = new Dictionary<ITrimmedCurve, ISurface>();
                                        }
                                        else
                                        {
                                            detailViewClippingSurface.Clear();
                                        }

                                        highestOriginalFaceToOriginalSheetEdge = new Dictionary<IFace, IEdge>();
                                    }

                                    // Same reuse rule for broken-out clipping edges, which exist
                                    // only when broken-out sheet bodies were found.
                                    if (hasBrokenOutSections)
                                    {
                                        if (brokenOutClippingEdges == null)
                                        {
                                            brokenOutClippingEdges =
                                                new Dictionary<KeyValuePair<ITrimmedCurve, ISurface>, IPlane>();
                                        }
                                        else
                                        {
                                            brokenOutClippingEdges.Clear();
                                        }
                                    }

                                    // clipFaces stays null until a broken-out pass reports
                                    // UpdatedBody; null tells the boolean helpers and
                                    // FixClippingFacesBetweenPasses that there is no earlier pass.
                                    ICollection<IFace> clipFaces = null;
                                    ICollection<IFace> capFaces = new Set<IFace>();
                                    Dictionary<IFace, IFace> clippedToOriginal = new Dictionary<IFace, IFace>();

                                    // Cap sheet edges likewise stay null until a pass produces
                                    // them, and their presence later decides whether open-plane
                                    // edge lists are allocated.
                                    ICollection<IEdge> capSheetEdges = null;

                                    // Status built up over the broken-out sections; it stays null
                                    // until one of them decides something.
                                    ClipStatus? tempClipStatus = null;

                                    // Check the broken out sections
                                    if (hasFoundBrokenOutInfoList)
                                    {
                                        // The occurrence in the view is needed because exclusion
                                        // from sectioning is asked per occurrence.
                                        IDesignBody desBodyOcc =
                                            ((IInstance) curView).GetOccurrence<IDesignBody>(this.modelSpaceDesignBody);

                                        LazyList<BrokenOutClippingInfo> exitedEdgeToSurface = new LazyList<BrokenOutClippingInfo>();

                                        // Sorts the broken-out sections: those whose view section
                                        // excludes this body record Unclipped if nothing was
                                        // decided yet, while entries with no section info or no
                                        // view info are dropped without touching the status.
                                        foreach (BrokenOutClippingInfo brokenOut in brokenOutInfoList)
                                        {
                                            ICrossSectionInfo currInfo = brokenOut.CrossSectionInfo;
                                            if (currInfo != null)
                                            {
                                                IViewCrossSectionInfo viewCSInfo = curView.GetViewCrossSectionInfo(currInfo);
                                                if (viewCSInfo != null)
                                                {
                                                    if (viewCSInfo.ExcludeBodyFromSectioning(desBodyOcc as INominalBody))
                                                    {
                                                        if (tempClipStatus == null)
                                                            tempClipStatus = ClipStatus.Unclipped;
                                                    }
                                                    else
                                                    {
                                                        exitedEdgeToSurface.Add(brokenOut);
                                                    }
                                                }
                                            }
                                        }

                                        //
                                        // Compute all broken out sections.
                                        //
                                        IDictionary<ITrimmedCurve, ISurface> sheetCurveToSurface = null;

                                        // Only sections that take part in clipping this body reach
                                        // the boolean passes.
                                        foreach (BrokenOutClippingInfo info in exitedEdgeToSurface)
                                        {
                                            // Stops once a section returned the original body,
                                            // since the loop never lets CompletelyClipped be
                                            // replaced by a later section.
                                            if (tempClipStatus != null &&
                                                tempClipStatus.Value == ClipStatus.CompletelyClipped)
                                                break;
                                            //
                                            // Create partial body.
                                            //
                                            IDictionary<IEdge, ISurface> brokenOutEdgeToSurface =
                                                info.EdgeToSurface;

                                            ISolidBody partialBody;
                                            FaceReplacementTracker tracker;
                                            IDictionary<IFace, IEdge> bOutClippingSheetEdges =
                                                new Dictionary<IFace, IEdge>();
                                            ICollection<IFace> bOutClipFaces = new Set<IFace>();
                                            Dictionary<IFace, IFace> bOutClippedToOriginal = new Dictionary<IFace, IFace>();
                                            ICollection<IFace> bOutCapFaces = new Set<IFace>();
                                            bool isClosedBody = false;
                                            List<IEdge> bOutCapSheetEdges = null;

                                            // The non-manifold check runs only for bodies without
                                            // open surfaces; its result, the open-surface flag and
                                            // earlier cap sheet edges together decide whether cap
                                            // sheet edges are collected in this pass.
                                            if (!bodyHasOpenSurfaces)
                                            {
                                                ICollection<IEdge> nonManEdges;
                                                ICollection<IVertex> nonManVerts;
                                                isClosedBody = mDesBody.GetNonManifoldTopology(out nonManEdges,
                                                                                               out nonManVerts);
                                            }
                                            bOutCapSheetEdges = null;
                                            if (bodyHasOpenSurfaces || isClosedBody ||
                                                capSheetEdges != null)
                                            {
                                                bOutCapSheetEdges = new List<IEdge>();
                                            }

                                            // Intersects the master body with this section's sheet
                                            // body. The output maps and sets start empty for each
                                            // section, while clipFaces and capSheetEdges bring in
                                            // the previous section's results.
                                            GraphicalBooleanStatus status =
                                                ViewRegionHelper.TryComputePartialBody(BooleanOperation.Intersect, true,
                                                                                 this.masterDesignBody,
                                                                                 mDesBody, info.SheetBody,
                                                                                 info.Trajectory, info.Plane,
                                                                                 tToMaster,
                                                                                 false, out partialBody, out tracker,
                                                                                 bOutClippedToOriginal,
                                                                                 bOutClipFaces, clipFaces,
                                                                                 bOutClippingSheetEdges,
                                                                                 null, null,
                                                                                 bOutCapSheetEdges, null, bOutCapFaces,
                                                                                 capSheetEdges);
                                            // Once a section has changed the body, the edges
                                            // collected so far are retrimmed against the master
                                            // body.
                                            if (status == GraphicalBooleanStatus.UpdatedBody)
                                            {
                                                ViewRegionHelper.TryRetrimByBody(this.brokenOutClippingEdges,
                                                                                  mDesBody, tToMaster);
                                            }

                                            // Only from the second successful section on is there
                                            // an earlier clipFaces to carry faces over from.
                                            if (clipFaces != null &&
                                                status == GraphicalBooleanStatus.UpdatedBody)
                                            {
                                                FixClippingFacesBetweenPasses(clipFaces, bOutClipFaces,
                                                                              bOutClippedToOriginal);
                                            }

                                            // The per-section curve map is reused and cleared,
                                            // then every curve and surface pair is keyed into
                                            // brokenOutClippingEdges with this section's plane; a
                                            // pair already present makes Add throw, which the
                                            // catch below turns into CompletelyClipped.
                                            if (status == GraphicalBooleanStatus.UpdatedBody)
                                            {
                                                if (sheetCurveToSurface == null)
                                                {
                                                    sheetCurveToSurface =
                                                        new Dictionary<ITrimmedCurve, ISurface>();
                                                }
                                                else
                                                {
                                                    sheetCurveToSurface.Clear();
                                                }

                                                FillTrimmedCurveToSurface(bOutCapFaces, bOutClipFaces, null,
                                                                          bOutCapSheetEdges, bOutClippingSheetEdges,
                                                                          brokenOutEdgeToSurface,
                                                                          sheetCurveToSurface, tToMaster);

                                                foreach (
                                                    KeyValuePair<ITrimmedCurve, ISurface> item in sheetCurveToSurface)
                                                {
                                                    brokenOutClippingEdges.Add(item, info.Plane);
                                                }
                                            }

                                            // The latest successful section becomes the input for
                                            // the next section and for the final display: its clip
                                            // faces serve both as capFaces and, copied into a new
                                            // set, as clipFaces.
                                            if (status == GraphicalBooleanStatus.UpdatedBody)
                                            {
                                                clippedToOriginal = bOutClippedToOriginal;
                                                capFaces = bOutClipFaces;

                                                // Add to clip faces
                                                clipFaces = new Set<IFace>(capFaces);
                                                if (bOutCapSheetEdges != null)
                                                {
                                                    capSheetEdges = new Set<IEdge>(bOutCapSheetEdges);
                                                }
                                                else
                                                {
                                                    capSheetEdges = null;
                                                }
                                            }

                                            // Empty and Unknown record Unclipped only if nothing
                                            // was decided, Original records CompletelyClipped, and
                                            // UpdatedBody records PartiallyClipped, overriding an
                                            // earlier Unclipped. Example: Empty then UpdatedBody
                                            // ends PartiallyClipped; UpdatedBody then Original
                                            // ends CompletelyClipped and the loop stops at the
                                            // next section.
                                            switch (status)
                                            {
                                                case GraphicalBooleanStatus.Empty:
                                                    if (tempClipStatus == null)
                                                        tempClipStatus = ClipStatus.Unclipped;
                                                    break;

                                                case GraphicalBooleanStatus.Original:
                                                    tempClipStatus = ClipStatus.CompletelyClipped;
                                                    break;

                                                case GraphicalBooleanStatus.Unknown:
                                                    if (tempClipStatus == null)
                                                        tempClipStatus = ClipStatus.Unclipped;
                                                    break;

                                                case GraphicalBooleanStatus.UpdatedBody:
                                                    tempClipStatus = ClipStatus.PartiallyClipped;
                                                    break;
                                            }
                                        }

                                        // Without a clip sheet, broken-out edges are cut back to
                                        // the outward section plane, but only when there is no
                                        // composite volume and the body takes part in sectioning.
                                        if (!hasClipSheet && brokenOutClippingEdges.Count > 0)
                                        {
                                            if (hasOutwardSectionPlane && !hasCompSectionBigClip && !isExcludedFromSection)
                                            {
                                                // Very 2D specific, but we need to support it
                                                //
                                                using (
                                                    ISolidBody planeSheet =
                                                        PlanarSection.CreateSectionClipBody(
                                                            outwardSectionPlane,
                                                            this.modelSpaceDesignBody.GetBoundingBox(Matrix.Identity))
                                                    )
                                                {
                                                    // The plane sheet is sized from the model-space body
                                                    // box and is disposed when the using block ends,
                                                    // even if retrimming throws.
                                                    if (planeSheet != null)
                                                    {
                                                        ViewRegionHelper.TryRetrimByBody(
                                                            brokenOutClippingEdges, planeSheet, Matrix.Identity);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    //
                                    // Create partial body.
                                    //
                                    if (hasFoundBrokenOutInfoList && !hasClipSheet && !hasCompSectionBigClip)
                                    {
                                        // Broken-out sections alone: their accumulated status is
                                        // final, and a partial result builds the display from the
                                        // last successful section's faces and cap sheet edges. If
                                        // no section decided anything, the body is Unclipped.
                                        if (tempClipStatus != null)
                                        {
                                            lastClipStatus = tempClipStatus;
                                            if (tempClipStatus.Value == ClipStatus.PartiallyClipped)
                                            {
                                                clippedBodyDisplay = new ClippedBodyDisplay(
                                                    this.PaperSpaceDesignBody, mDesBody, needWire,
                                                    clippedToOriginal,
                                                    capFaces, threadFacesData, capSheetEdges);
                                            }
                                        }
                                        else
                                        {
                                            lastClipStatus = ClipStatus.Unclipped;
                                        }
                                    }
                                    else
                                    {
                                        // Throwaway outputs for the composite or clip-sheet pass;
                                        // they become display input only when that pass changes
                                        // the body.
                                        ICollection<IFace> dummyCapFaces = new Set<IFace>();
                                        Dictionary<IFace, IFace> dummyFaceLookup1 = new Dictionary<IFace, IFace>();

                                        // A bad composite volume, a conical clip surface or a
                                        // broken-out section that returned the original body all
                                        // end as CompletelyClipped without further booleans.
                                        if (hasBadCompVolume || clippingPlaneIsCone || tempClipStatus != null &&
                                            tempClipStatus.Value == ClipStatus.CompletelyClipped)
                                        {
                                            lastClipStatus = ClipStatus.CompletelyClipped;
                                        }
                                        else if (hasCompSectionBigClip && hasClipSheet)
                                        {
                                            // Two Difference passes follow: first the composite
                                            // volume, then the view's clip sheet applied to that
                                            // result.
                                            bool isFirstClipSuccessful = false;

                                            ISolidBody partialBody;
                                            FaceReplacementTracker tracker;

                                            IDictionary<ITrimmedCurve, IEdge> openPlaneOriginalSheetEdges = null;
                                            List<IEdge> openPlaneClipSheetEdges = null;
                                            // The first pass's open-plane edge lists exist only
                                            // when broken-out passes left cap sheet edges behind.
                                            if (capSheetEdges != null)
                                            {
                                                openPlaneOriginalSheetEdges = new
                                                    Dictionary<ITrimmedCurve, IEdge>();
                                                openPlaneClipSheetEdges = new
                                                    List<IEdge>();
                                            }

                                            // Subtracts the composite volume along the composite
                                            // trajectory, feeding in the clip faces and cap sheet
                                            // edges left by any broken-out passes.
                                            GraphicalBooleanStatus firstClipStatus =
                                                ViewRegionHelper.TryComputePartialBody(BooleanOperation.Difference, true,
                                                                                 this.masterDesignBody, mDesBody,
                                                                                 compSectionVolume,
                                                                                 compositeclippingTrajectory,
                                                                                 origCompSectionPlane, tToMaster,
                                                                                 false, out partialBody, out tracker,
                                                                                 dummyFaceLookup1, dummyCapFaces, clipFaces,
                                                                                 null, null,
                                                                                 openPlaneOriginalSheetEdges,
                                                                                 openPlaneClipSheetEdges,
                                                                                 brokenOutClippingEdges, null,
                                                                                 capSheetEdges);

                                            // Carries clip-face identity from the broken-out
                                            // passes into this pass's output.
                                            if (clipFaces != null)
                                            {
                                                FixClippingFacesBetweenPasses(clipFaces, dummyCapFaces,
                                                                              dummyFaceLookup1);
                                            }

                                            // Empty or Original leaves the status unset, which the
                                            // fallback after this block turns into
                                            // CompletelyClipped. Unknown goes on to the second
                                            // pass with the clip faces unchanged, while
                                            // UpdatedBody hands its cap faces and open-plane edges
                                            // to the second pass.
                                            switch (firstClipStatus)
                                            {
                                                case GraphicalBooleanStatus.Empty:
                                                    isFirstClipSuccessful = false;
                                                    break;
                                                case GraphicalBooleanStatus.Original:
                                                    isFirstClipSuccessful = false;
                                                    break;
                                                case GraphicalBooleanStatus.Unknown:
                                                    isFirstClipSuccessful = true;
                                                    break;
                                                case GraphicalBooleanStatus.UpdatedBody:
                                                    // Only the clip faces should be carried over
                                                    // to the next pass.
                                                    clipFaces = dummyCapFaces;

                                                    if (openPlaneClipSheetEdges != null)
                                                    {
                                                        capSheetEdges = new Set<IEdge>(openPlaneClipSheetEdges);
                                                    }
                                                    else
                                                    {
                                                        capSheetEdges = null;
                                                    }
                                                    isFirstClipSuccessful = true;
                                                    break;
                                                default:
                                                    isFirstClipSuccessful = false;
                                                    break;
                                            }

                                            //
                                            // Create partial body again and return final clip status if necessary.
                                            //
                                            if (isFirstClipSuccessful)
                                            {
                                                // Closedness is checked again here because this
                                                // second pass passes the result directly to the
                                                // boolean helper.
                                                bool isClosedBody = false;
                                                if (!bodyHasOpenSurfaces)
                                                {
                                                    ICollection<IEdge> nonManEdges;
                                                    ICollection<IVertex> nonManVerts;
                                                    isClosedBody = mDesBody.GetNonManifoldTopology(out nonManEdges,
                                                                                                   out nonManVerts);
                                                }

                                                IDictionary<ITrimmedCurve, IEdge> finalOpenPlaneOriginalSheetEdges =
                                                    null;
                                                List<IEdge> finalOpenPlaneClipSheetEdges = null;
                                                // The second pass collects open-plane edges when the
                                                // body has open surfaces, counts as closed by the
                                                // non-manifold check, or carries cap sheet edges.
                                                if (bodyHasOpenSurfaces || isClosedBody || capSheetEdges != null)
                                                {
                                                    finalOpenPlaneOriginalSheetEdges =
                                                        new Dictionary<ITrimmedCurve, IEdge>();
                                                    finalOpenPlaneClipSheetEdges = new List<IEdge>();
                                                }

                                                // Outputs of the final pass, kept apart from the
                                                // first pass so the display can be built from
                                                // whichever pass is chosen below.
                                                Set<IFace> finalDummyCapFaces = new Set<IFace>();
                                                Dictionary<IFace, IFace> finalDummyFaceLookup1 = new Dictionary<IFace, IFace>();

                                                // Subtracts the view's clip sheet; the closedness
                                                // result is passed as the second argument here,
                                                // where the other boolean calls pass a constant.
                                                GraphicalBooleanStatus secondClipStatus =
                                                    ViewRegionHelper.TryComputePartialBody(
                                                        BooleanOperation.Difference, isClosedBody, this.masterDesignBody,
                                                        mDesBody, clippingSheetBody,
                                                        clippingTrajectory, clippingPlane, tToMaster, false,
                                                        out partialBody, out tracker,
                                                        finalDummyFaceLookup1, finalDummyCapFaces, clipFaces,
                                                        highestOriginalFaceToOriginalSheetEdge, null,
                                                        finalOpenPlaneOriginalSheetEdges,
                                                        finalOpenPlaneClipSheetEdges,
                                                        brokenOutClippingEdges, null, capSheetEdges);
                                                // Carries clip faces from the composite pass into
                                                // the final pass's output.
                                                if (clipFaces != null)
                                                {
                                                    FixClippingFacesBetweenPasses(clipFaces, finalDummyCapFaces,
                                                                                  finalDummyFaceLookup1);
                                                }

                                                // Detail clipping curves come only from the final
                                                // clip-sheet pass, and only when it changed the
                                                // body.
                                                if (viewHasBrokenViewCuts &&
                                                    secondClipStatus == GraphicalBooleanStatus.UpdatedBody)
                                                {
                                                    FillTrimmedCurveToSurface(null, finalDummyCapFaces,
                                                                              finalOpenPlaneOriginalSheetEdges,
                                                                              finalOpenPlaneClipSheetEdges,
                                                                              highestOriginalFaceToOriginalSheetEdge,
                                                                              edgeToSurface,
                                                                              detailViewClippingSurface,
                                                                              tToMaster);
                                                }

                                                // Empty and Original end CompletelyClipped. Unknown
                                                // still counts as partial: the display uses
                                                // broken-out results when the first pass was also
                                                // Unknown and a broken-out section was partial,
                                                // otherwise the first pass's results. UpdatedBody
                                                // builds the display from the second pass's own
                                                // results.
                                                switch (secondClipStatus)
                                                {
                                                    case GraphicalBooleanStatus.Empty:
                                                        lastClipStatus = ClipStatus.CompletelyClipped;
                                                        break;
                                                    case GraphicalBooleanStatus.Original:
                                                        lastClipStatus = ClipStatus.CompletelyClipped;
                                                        break;
                                                    case GraphicalBooleanStatus.Unknown:
                                                        {
                                                            lastClipStatus = ClipStatus.PartiallyClipped;
                                                            if (firstClipStatus ==
                                                                GraphicalBooleanStatus.Unknown &&
                                                                tempClipStatus != null &&
                                                                tempClipStatus.Value == ClipStatus.PartiallyClipped)
                                                            {
                                                                clippedBodyDisplay = new ClippedBodyDisplay(
                                                                    this.PaperSpaceDesignBody, mDesBody, needWire,
                                                                    clippedToOriginal,
                                                                    capFaces, threadFacesData,
                                                                    openPlaneClipSheetEdges);
                                                            }
                                                            else
                                                            {
                                                                clippedBodyDisplay = new ClippedBodyDisplay(
                                                                    this.PaperSpaceDesignBody, mDesBody, needWire,
                                                                    dummyFaceLookup1,
                                                                    dummyCapFaces, threadFacesData,
                                                                    openPlaneClipSheetEdges);
                                                            }
                                                        }
                                                        break;
                                                    case GraphicalBooleanStatus.UpdatedBody:
                                                        {
                                                            lastClipStatus = ClipStatus.PartiallyClipped;
                                                            clippedBodyDisplay = new ClippedBodyDisplay(
                                                                this.PaperSpaceDesignBody, mDesBody, needWire,
                                                                finalDummyFaceLookup1, finalDummyCapFaces, threadFacesData,
                                                                finalOpenPlaneClipSheetEdges);
                                                        }
                                                        break;
                                                }
                                            }
                                        }
                                        else if (hasClipSheet)
                                        {
                                            // Clip sheet only; open-plane lists exist when the
                                            // body has open surfaces or broken-out passes left cap
                                            // sheet edges.
                                            IDictionary<ITrimmedCurve, IEdge> openPlaneOriginalSheetEdges = null;
                                            List<IEdge> openPlaneClipSheetEdges = null;
                                            if (bodyHasOpenSurfaces || capSheetEdges != null)
                                            {
                                                openPlaneOriginalSheetEdges =
                                                    new Dictionary<ITrimmedCurve, IEdge>();
                                                openPlaneClipSheetEdges = new List<IEdge>();
                                            }

                                            // Clips with the clip sheet along the view's
                                            // trajectory; the first argument is false here and
                                            // true in the composite-only branch.
                                            GraphicalBooleanStatus clipStatus =
                                                ViewRegionHelper.TryClipExistingBody(false, this.masterDesignBody, mDesBody,
                                                                               clippingSheetBody, clippingTrajectory,
                                                                               clippingPlane, tToMaster,
                                                                               dummyFaceLookup1, dummyCapFaces,
                                                                               clipFaces,
                                                                               highestOriginalFaceToOriginalSheetEdge,
                                                                               null,
                                                                               openPlaneOriginalSheetEdges,
                                                                               openPlaneClipSheetEdges,
                                                                               brokenOutClippingEdges, null,
                                                                               capSheetEdges);

                                            // Carries clip faces from the broken-out passes into
                                            // this pass's output.
                                            if (clipFaces != null)
                                            {
                                                FixClippingFacesBetweenPasses(clipFaces, dummyCapFaces, dummyFaceLookup1);
                                            }

                                            // Detail clipping curves are recorded only when this
                                            // pass changed the body in a view with broken view
                                            // cuts.
                                            if (viewHasBrokenViewCuts &&
                                                clipStatus == GraphicalBooleanStatus.UpdatedBody)
                                            {
                                                FillTrimmedCurveToSurface(null, dummyCapFaces,
                                                                          openPlaneOriginalSheetEdges,
                                                                          openPlaneClipSheetEdges,
                                                                          highestOriginalFaceToOriginalSheetEdge,
                                                                          edgeToSurface,
                                                                          detailViewClippingSurface, tToMaster);
                                            }
                                            // Trims collected curves back to the outward section
                                            // plane for sectioned bodies: each detail curve is
                                            // replaced by its intersection pieces with the plane
                                            // sheet, so a curve that doesn't meet the sheet is
                                            // dropped, and broken-out edges are retrimmed.
                                            if (viewHasBrokenViewCuts || hasBrokenOutSections)
                                            {
                                                // Revise our clip volume here as necessary.
                                                if (detailViewClippingSurface != null && detailViewClippingSurface.Count > 0 || brokenOutClippingEdges != null && brokenOutClippingEdges.Count > 0)
                                                {
                                                    if (hasOutwardSectionPlane && !isExcludedFromSection)
                                                    {
                                                        using (ISolidBody planeSheet = PlanarSection.CreateSectionClipBody(
                                                                outwardSectionPlane,
                                                                modelSpaceDesignBody.GetBoundingBox(Matrix.Identity)))
                                                        {
                                                            if (planeSheet != null)
                                                            {
                                                                if (viewHasBrokenViewCuts)
                                                                {
                                                                    if (detailViewClippingSurface.Count > 0)
                                                                    {
                                                                        // The field is then replaced by this new dictionary
                                                                        // rather than cleared and refilled.
                                                                        IDictionary<ITrimmedCurve, ISurface> trimmedCurves = new Dictionary<ITrimmedCurve, ISurface>();
                                                                        foreach (KeyValuePair<ITrimmedCurve, ISurface> item in detailViewClippingSurface)
                                                                        {
                                                                            ICollection<ITrimmedCurve> curves = ((ISolidBodyInternal)planeSheet).IntersectCurve(item.Key);
                                                                            if (curves != null && curves.Count > 0)
                                                                            {
                                                                                foreach (ITrimmedCurve curve in curves)
                                                                                {
                                                                                    if (curve != null)
                                                                                    {
                                                                                        // A piece already present as a key makes Add throw,
                                                                                        // which ends the computation as CompletelyClipped.
                                                                                        trimmedCurves.Add(curve, item.Value);
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                        detailViewClippingSurface = trimmedCurves;
                                                                    }
                                                                }

                                                                if (hasBrokenOutSections)
                                                                {
                                                                    ViewRegionHelper.TryRetrimByBody(
                                                                        brokenOutClippingEdges, planeSheet, Matrix.Identity);

                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // determine clip state and store appropriate extra body
                                            switch (clipStatus)
                                            {
                                                // Empty and Original count as CompletelyClipped.
                                                // Unknown counts as partial only when a broken-out
                                                // section was partial, and then shows the broken-out
                                                // results; otherwise the body is Unclipped.
                                                // UpdatedBody shows this pass's results.
                                                case GraphicalBooleanStatus.Empty:
                                                    lastClipStatus = ClipStatus.CompletelyClipped;
                                                    break;
                                                case GraphicalBooleanStatus.Original:
                                                    lastClipStatus = ClipStatus.CompletelyClipped;
                                                    break;
                                                case GraphicalBooleanStatus.Unknown:
                                                    if (tempClipStatus != null &&
                                                        tempClipStatus.Value == ClipStatus.PartiallyClipped)
                                                    {
                                                        lastClipStatus = ClipStatus.PartiallyClipped;
                                                        clippedBodyDisplay = new ClippedBodyDisplay(
                                                            this.PaperSpaceDesignBody, mDesBody, needWire,
                                                            clippedToOriginal,
                                                            capFaces, threadFacesData, capSheetEdges);
                                                    }
                                                    else
                                                    {
                                                        lastClipStatus = ClipStatus.Unclipped;
                                                    }
                                                    break;
                                                case GraphicalBooleanStatus.UpdatedBody:
                                                    {
                                                        lastClipStatus = ClipStatus.PartiallyClipped;
                                                        clippedBodyDisplay = new ClippedBodyDisplay(
                                                            this.PaperSpaceDesignBody, mDesBody, needWire,
                                                            dummyFaceLookup1, dummyCapFaces, threadFacesData,
                                                            openPlaneClipSheetEdges);
                                                    }
                                                    break;
                                            }
                                        }
                                        else if (hasCompSectionBigClip)
                                        {
                                            // Composite volume only; open-plane lists exist only
                                            // when broken-out passes left cap sheet edges.
                                            IDictionary<ITrimmedCurve, IEdge> openPlaneOriginalSheetEdges = null;
                                            List<IEdge> openPlaneClipSheetEdges = null;
                                            if (capSheetEdges != null)
                                            {
                                                openPlaneOriginalSheetEdges = new
                                                    Dictionary<ITrimmedCurve, IEdge>();
                                                openPlaneClipSheetEdges = new
                                                    List<IEdge>();
                                            }

                                            // Clips with the composite volume; the resulting
                                            // status is mapped exactly as in the clip-sheet
                                            // branch.
                                            GraphicalBooleanStatus clipStatus =
                                                ViewRegionHelper.TryClipExistingBody(true, this.masterDesignBody, mDesBody,
                                                                               compSectionVolume,
                                                                               compositeclippingTrajectory,
                                                                               origCompSectionPlane,
                                                                               tToMaster, dummyFaceLookup1,
                                                                               dummyCapFaces, clipFaces, null, null,
                                                                               openPlaneOriginalSheetEdges,
                                                                               openPlaneClipSheetEdges,
                                                                               brokenOutClippingEdges, null,
                                                                               capSheetEdges);
                                            // Carries clip faces from the broken-out passes into
                                            // the composite pass's output.
                                            if (clipFaces != null)
                                            {
                                                FixClippingFacesBetweenPasses(clipFaces, dummyCapFaces, dummyFaceLookup1);
                                            }

                                            // determine clip state and store appropriate extra body
                                            switch (clipStatus)
                                            {
                                                case GraphicalBooleanStatus.Empty:
                                                    lastClipStatus = ClipStatus.CompletelyClipped;
                                                    break;
                                                case GraphicalBooleanStatus.Original:
                                                    lastClipStatus = ClipStatus.CompletelyClipped;
                                                    break;
                                                case GraphicalBooleanStatus.Unknown:
                                                    if (tempClipStatus != null &&
                                                        tempClipStatus.Value == ClipStatus.PartiallyClipped)
                                                    {
                                                        lastClipStatus = ClipStatus.PartiallyClipped;
                                                        clippedBodyDisplay = new ClippedBodyDisplay(
                                                            this.PaperSpaceDesignBody, mDesBody, needWire,
                                                            clippedToOriginal, capFaces,
                                                            threadFacesData, capSheetEdges);
                                                    }
                                                    else
                                                    {
                                                        lastClipStatus = ClipStatus.Unclipped;
                                                    }
                                                    break;
                                                case GraphicalBooleanStatus.UpdatedBody:
                                                    {
                                                        lastClipStatus = ClipStatus.PartiallyClipped;
                                                        clippedBodyDisplay = new ClippedBodyDisplay(
                                                            this.PaperSpaceDesignBody, mDesBody, needWire,
                                                            dummyFaceLookup1, dummyCapFaces, threadFacesData,
                                                            openPlaneClipSheetEdges);
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Fallback for paths that set nothing, such as a first composite pass
                        // returning Empty or Original.
                        if (!lastClipStatus.HasValue)
                        {
                            lastClipStatus = ClipStatus.CompletelyClipped;
                        }

                        //
                        // Record states that this display is based on.
                        //
                        lastUpdateState = new ClippedBodyViewUpdateState(parent.UpdateState, this.modelSpaceDesignBody);
                        // The recorded view stamp and body state let IsUpToDate tell later whether
                        // this result has gone stale, and wireReady says whether the result was
                        // built with wire.
                        wireReady = needWire;
                    }
                    catch (Exception)
                    {
                        // A failure is cached as CompletelyClipped. With no recorded state
                        // IsUpToDate returns false, so the next Validate clears the result and
                        // forces a retry; wireReady false also makes the next wire request retry.
                        lastClipStatus = ClipStatus.CompletelyClipped;
                        lastUpdateState = null;
                        wireReady = false;
                    }
                }

                // Always has a value here: either the cache was valid or every path above set it.
                return lastClipStatus.Value;
            }

            /// <summary>
            /// clip status of the body, computed without wire.
            /// </summary>
            private ClipStatus BodyClipStatus
            {
                get
                {
                    // Computes without wire, so a status computed earlier either way satisfies it.
                    return CheckComputeBodyDisplayAndClipStatus(false);
                }
            }

            /// <summary>
            /// Non-wire variant of GetActualBodyDisplay.
            /// </summary>
            private IBodyDisplay ActualBodyDisplay => this.GetActualBodyDisplay(false);

            public IBodyDisplay GetActualBodyDisplay(bool needWire)
            {
                // If the global flag is asking us to suspend clipped body displays, issue the body
                // display as usual if the draw settings call for it, otherwise, just issue the
                // full body display of the design body.
                if (GraphicsSceneContext.SuspendClippedBodyDisplays)
                {
                    // While suspended nothing is computed: a cached Unclipped status gives the
                    // master's scene display, anything else gives whatever clipped display is
                    // held, which is null unless the last result was PartiallyClipped.
                    if (lastClipStatus.HasValue &&
                        lastClipStatus.Value == ClipStatus.Unclipped)
                    {
                        return (GraphicsSceneContext.GetBodyDisplay(this.MasterDesignBody));
                    }
                    else
                    {
                        // This may not be the right thing to do because it's fundamentally
                        // doing clipping, even just to check if things are clipped.
                        return this.clippedBodyDisplay;
                    }
                }

                // Completely clipped bodies have no display, partial ones get their own clipped
                // display, and unclipped ones share the master body's ordinary scene display.
                switch (CheckComputeBodyDisplayAndClipStatus(needWire))
                {
                    case ClipStatus.CompletelyClipped:
                        return (null);

                    case ClipStatus.PartiallyClipped:

                        return (this.clippedBodyDisplay);

                    case ClipStatus.Unclipped:

                        return (GraphicsSceneContext.GetBodyDisplay(this.MasterDesignBody));
                }

                // Reached only for a value outside the enum.
                return (GraphicsSceneContext.GetBodyDisplay(this.MasterDesignBody));
            }

            /// <summary>
            /// The master body's ordinary scene display, fetched on each use and independent of any
            /// clip status.
            /// </summary>
            private IBodyDisplay UnclippedBodyDisplay => GraphicsSceneContext.GetBodyDisplay(MasterDesignBody);

            /// <summary>
            /// the bounding box
            /// </summary>
            /// <param name="trans">the transform</param>
            /// <returns>bounding box</returns>
            public BoundingBox GetBoundingBox(OblaLio.Geometry.Matrix trans)
            {
                // Transforms the cached box, which is limited by the clip volume; see
                // RefreshBoundingBoxes.
                return (trans * BoundingBox);
            }

            /// <summary>
            /// the mesh bounding box
            /// </summary>
            /// <param name="trans">the transform</param>
            /// <param name="vertexLevel">use vertex mesh</param>
            /// <returns>bounding box</returns>
            public BoundingBox GetMeshBox(OblaLio.Geometry.Matrix trans, bool vertexLevel)
            {
                // Uses the actual display so the box reflects the partial body; a completely
                // clipped body gives an empty box.
                IBodyDisplay body = GetActualBodyDisplay(false);
                if (body != null)
                {
                    return body.GetMeshBox(trans, vertexLevel);
                }
                return BoundingBox.Empty;
            }

            /// <summary>
            /// The body's occurrence in this view, looked up again on each access.
            /// </summary>
            private IDesignBody PaperSpaceDesignBody => View.GetOccurrence<IDesignBody>(modelSpaceDesignBody);
            private IDesignBody MasterDesignBody => masterDesignBody;

            /// <summary>
            /// Inverse of the body's transform from master; every boolean and box query here takes
            /// it as the model-to-master transform.
            /// </summary>
            private Matrix ModelToMasterTransform => modelSpaceDesignBody.GetTransformFromMaster().Inverse;

            /// <summary>
            /// Computes both boxes when either is missing; Validate clears them when the clip state
            /// goes stale, so they are rebuilt on the next read.
            /// </summary>
            private void RefreshBoundingBoxes()
            {
                if (!boundingBox.HasValue || !possiblyEmptyBoundingBox.HasValue)
                {
                    // Box of the view's clipping volume, placed with the same transform the
                    // booleans use.
                    BoundingBox clipVolumeBox = OblaLio.Drawing.ViewRegionHelper.GetDrawingViewClippingVolumeBox(parent.view, ModelToMasterTransform);

                    BoundingBox modelBox;
                    IDesignBody master = MasterDesignBody;
                    INominalBody nomBody = master as INominalBody;
                    // Nominal bodies take their box from the graphics scene helper; other bodies
                    // use the box of their form body.
                    if (nomBody != null)
                    {
                        modelBox = GraphicsScene.GetDesignBodyBox(nomBody, Matrix.Identity);
                    }
                    else
                    {
                        modelBox = master.Form.Body.GetBoundingBox(Matrix.Identity);
                    }

                    // With a clipping boundary the box is limited to the clip volume. When that
                    // intersection is empty, possiblyEmptyBoundingBox stays empty while
                    // boundingBox becomes a box at the body's center; for a body box spanning 0 to
                    // 10 on every axis, that is a box at (5, 5, 5).
                    if (parent.View.BoundaryType != ClippingBoundaryType.None && !modelBox.IsEmpty)
                    {
                        BoundingBox intersection = BoundingBox.Intersect(clipVolumeBox, modelBox);
                        this.possiblyEmptyBoundingBox = intersection;
                        if (intersection.IsEmpty)
                        {
                            this.boundingBox = new BoundingBox(modelBox.Center);
                        }
                        else
                        {
                            this.boundingBox = intersection;
                        }
                    }
                    else
                    {
                        // Without a boundary, or for an empty body box, both boxes are the full
                        // body box.
                        this.possiblyEmptyBoundingBox = modelBox;
                        this.boundingBox = modelBox;
                    }
                }
            }

            /// <summary>
            /// Read by QuickReject so that an empty overlap with the clip volume can reject rays
            /// without computing the clip status.
            /// </summary>
            private BoundingBox BoundingBoxThatMightBeEmpty
            {
                get
                {
                    RefreshBoundingBoxes();
                    return this.possiblyEmptyBoundingBox.Value;
                }
            }

            /// <summary>
            /// Never empty for a non-empty body, so callers that need a position still get one for
            /// bodies lying wholly outside the clip volume.
            /// </summary>
            public BoundingBox BoundingBox
            {
                get
                {
                    RefreshBoundingBoxes();
                    return this.boundingBox.Value;
                }
            }

            /// <summary>
            /// is transform pending on my parent part
            /// </summary>
            public bool IsTransformPending
            {
                // Only an unclipped body forwards a pending transform; reading this property may
                // run the full clip computation.
                get {return BodyClipStatus == ClipStatus.Unclipped && UnclippedBodyDisplay.IsTransformPending; }
            }

            /// <summary>
            /// The override transform is kept by the display of the unclipped body.
            /// </summary>
            public void SetOverrideTransform(Matrix trans)
            {
                // Always forwarded to the unclipped display, whatever the clip status.
                UnclippedBodyDisplay.SetOverrideTransform(trans);
            }

            /// <summary>
            /// the pending transform on my parent part.  
            /// </summary>
            public Matrix PendingTransform
            {
                get
                {
                    // Clipped or partial bodies report the identity transform, so no pending
                    // motion is applied to them.
                    if (BodyClipStatus == ClipStatus.Unclipped)
                    {
                        return UnclippedBodyDisplay.PendingTransform;
                    }
                    else
                        return Matrix.Identity;
                }
            }

            /// <summary>
            /// draw body box.
            /// </summary>
            public void DrawBodyBox()
            {
                IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(false);
                if (actualBodyDisplay != null)
                {
                    actualBodyDisplay.DrawBodyBox();
                }
            }

            /// <summary>
            /// draw faceted body. Stand-alone faceted body is in scope in body coordinates.
            /// </summary>
            public void DrawMesh()
            {
                IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(false);
                if (actualBodyDisplay != null)
                {
                    actualBodyDisplay.DrawMesh();
                }
            }

            /// <summary>
            /// Draw the design body
            /// </summary>
            /// <param name="options">what to draw</param>
            /// <param name="lineWeightInfo">the line weight info.  If null, weight information will be pulled from the text preferences.</param>
            public void DrawWire(EdgeDisplayOptions options, LineWeightInfo lineWeightInfo)
            {
                // Asks for the wire variant, which recomputes the clip result if the cached one
                // was built without wire.
                IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(true);
                if (actualBodyDisplay != null)
                {
                    actualBodyDisplay.DrawWire(options, lineWeightInfo);
                }
            }

            /// <summary>
            /// Draw a single face
            /// </summary>
            /// <param name="face">the live face</param>
            public void DrawFace(OblaLio.Modeler.IFace face)
            {
                IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(false);
                if (actualBodyDisplay != null)
                {
                    actualBodyDisplay.DrawFace(face);
                }
            }

            /// <summary>
            /// draw a group of faces
            /// </summary>
            /// <param name="faces">the faces to draw</param>
            public void DrawFaces(ICollection<IDesignFace> faces)
            {
                // Partially clipped bodies still draw the listed faces from the unclipped display;
                // only a completely clipped body draws nothing.
                if (BodyClipStatus != ClipStatus.CompletelyClipped)
                {
                    // actual == this, force actual design scene body to show up for drawing LOD by transparency BUG #11433
                    UnclippedBodyDisplay.DrawFaces(faces);
                }
            }

            /// <summary>
            /// write the mesh out as an FMM file via simple xml
            /// </summary>
            /// <param name="xmlWriter">writer</param>
            /// <param name="faces">faces</param>
            /// <param name="lengthType">the length type.  Nominal for entire body, local for per-face</param>
            public void WriteBodyMesh(XmlWriter xmlWriter, IEnumerable<OblaLio.Modeler.IFace> faces, OblaLio.Numeric.LengthType lengthType)
            {
                // can't do this now...BodyDisplay.cs requires faceted form, which we do not have for clipped body displays
            }

            /// <summary>
            /// number of facets
            /// </summary>
            public int FacetCount
            {
                get
                {
                    IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(false);
                    // Zero when the body is completely clipped, since then there is no actual
                    // display to count.
                    return actualBodyDisplay == null ? 0 : actualBodyDisplay.FacetCount;
                }
            }

            /// <summary>
            /// number of vertices
            /// </summary>
            public int VertexCount
            {
                get
                {
                    IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(false);
                    return actualBodyDisplay == null ? 0 : actualBodyDisplay.VertexCount;
                }
            }

            /// <summary>
            /// deleted or removed
            /// </summary>
            public bool IsDeletedOrRemoved
            {
                get
                {
                    // The parent's own check also counts a view with nothing left to clip as
                    // removed, which removes all of its proxies along with it.
                    if (this.IsDisposed)
                        return true;

                    if (parent.IsDeletedOrRemoved)
                        return true;

                    if (this.modelSpaceDesignBody.IsDeletedOrDocumentRemoved)
                        return true;

                    return false;
                }
            }

            public ObjectId UpdateState
            {
                get
                {
                    // Taken from the master body's scene display, so reading it never triggers
                    // clipping; Empty when that display doesn't exist.
                    IBodyDisplay bodyDisplay = GraphicsSceneContext.GetBodyDisplay(this.MasterDesignBody);
                    if (bodyDisplay != null)
                        return bodyDisplay.UpdateState;
                    return ObjectId.Empty;
                }
            }

            public BodyDisplayUpdateState RuntimeUpdateState
            {
                get
                {
                    // Empty when completely clipped; otherwise the chosen display's state.
                    IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(false);
                    if (actualBodyDisplay == null)
                    {
                        return BodyDisplayUpdateState.Empty;
                    }
                    return actualBodyDisplay.RuntimeUpdateState;
                }
            }

            /// <summary>
            /// Check if the BodyDisplay is up to date.
            /// </summary>
            /// <returns>if the BodyDisplay is up to date.</returns>
            public bool IsUpToDate()
            {
                // Without a recorded state, as after a failed computation or before the first one,
                // the display is never up to date.
                if (!lastUpdateState.HasValue)
                    return false;
                return this.lastUpdateState.Value.IsUpToDate(this.modelSpaceDesignBody, parent.UpdateState);
            }


            /// <summary>
            /// make us up-to-date.  An opportunity to validate our display structures
            /// </summary>
            public void Validate()
            {
                // The view and its source part are captured on the first Validate only; later
                // calls reuse them.
                if (this.view == null)
                {
                    this.view = this.View;
                    this.viewSource = ((IComponent) view).Source;
                }

                if (this.viewSource != null)
                {
                    // Set again on every call, before the up-to-date check can return early.
                    viewSource.ConfigurableRoot = view;
                }

                // Check if drawing preferences suspends clipped body displays and that we're up to date with the
                // body version, too. Only continue if these conditions aren't met.
                if (GraphicsSceneContext.SuspendClippedBodyDisplays || IsUpToDate())
                    return;

                // Marks the parent as needing an update whenever this body's results are about to
                // be discarded.
                this.parent.IsDirty = true;

                //
                // We are not up to date, so just clear off our caches
                // so as to force a regen when we are next asked for our data,
                // e.g. bounding boxes, clip status and bodies.
                //
                this.boundingBox = null;
                this.possiblyEmptyBoundingBox = null;
                // A new state is recorded at once, so IsUpToDate stays true and repeated Validate
                // calls don't clear again until something changes; lastClipStatus set to null is
                // what forces the recompute on the next query.
                this.lastUpdateState =
                    new ClippedBodyViewUpdateState(parent.UpdateState, this.modelSpaceDesignBody);
                this.lastClipStatus = null;

                // The trajectory caches live on the parent and are shared by every proxy of the
                // view, so one stale body clears them for all.
                this.parent.cachedCompositeTrajectory = null;
                this.parent.cachedTrajectory = null;

                if (detailViewClippingSurface != null)
                {
                    detailViewClippingSurface.Clear();
                }
                if (brokenOutClippingEdges != null)
                {
                    brokenOutClippingEdges.Clear();
                }

                IDictionary<int, ICollection<ITrimmedCurve>> brokenOutCurves;
                // Drops this body's broken-view-cut curves so TryGetCurvesForCut stops returning
                // them until the next computation.
                if (parent.brokenViewCutsExtremes.TryGetValue(this.modelSpaceDesignBody, out brokenOutCurves))
                {
                    parent.brokenViewCutsExtremes.Remove(this.modelSpaceDesignBody);
                }

                // Disposing the display while the status is null keeps the
                // PartiallyClipped-implies-display rule intact.
                if (clippedBodyDisplay != null)
                {
                    clippedBodyDisplay.Dispose();
                    clippedBodyDisplay = null;
                }
            }

            public bool TryGetEdgeRendering(OblaLio.Modeler.IEdge edge, out OblaLio.Geometry.Point3D[] rendering)
            {
                // Edge data comes from the unclipped display unless the body is completely
                // clipped.
                if (BodyClipStatus == ClipStatus.CompletelyClipped)
                    return TryGetHelper.Failed<OblaLio.Geometry.Point3D[]>(out rendering);
                else
                    return ((IBodyDisplay) UnclippedBodyDisplay).TryGetEdgeRendering(edge, out rendering);
            }

            public bool TryGetEdgeDxRendering(OblaLio.Modeler.IEdge edge, out Vector3[] rendering)
            {
                if (BodyClipStatus == ClipStatus.CompletelyClipped)
                    return TryGetHelper.Failed<Vector3[]>(out rendering);
                else
                    return UnclippedBodyDisplay.TryGetEdgeDxRendering(edge, out rendering);
            }

            public bool TryGetEdgePolylineAdj(OblaLio.Modeler.IEdge edge, out Vector3[] rendering)
            {
                if (BodyClipStatus == ClipStatus.CompletelyClipped)
                    return TryGetHelper.Failed<Vector3[]>(out rendering);
                else
                    return UnclippedBodyDisplay.TryGetEdgePolylineAdj(edge, out rendering);
            }

            public bool TryGetActualBodyDisplay(out BodyDisplay actualDisplay)
            {
                // Fails when completely clipped; otherwise asks the chosen display for its
                // concrete BodyDisplay.
                IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(false);
                if (actualBodyDisplay != null)
                {
                    return actualBodyDisplay.TryGetActualBodyDisplay(out actualDisplay);
                }
                return TryGetHelper.Failed<BodyDisplay>(out actualDisplay);
            }

            public bool IsBodyFacetingReady(bool textured)
            {
                IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(false);
                return actualBodyDisplay != null && actualBodyDisplay.IsBodyFacetingReady(textured);
            }

            public bool IsBodyWireReady()
            {
                // Needs both a display prepared with wire and a completed EnsureBodyWire call
                // since the flag was last reset.
                return GetActualBodyDisplay(true) != null && buildWireFrameDone;
            }

            /// <summary>
            /// ensure graphics resources
            /// </summary>
            public void EnsureGraphics()
            {
                IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(false);
                if (actualBodyDisplay != null)
                {
                    actualBodyDisplay.EnsureGraphics();
                }
            }

            /// <summary>
            /// Validate faceted body display respect to the given stride size of vertices.
            /// </summary>
            public bool ValidateBodyMesh(int strideSize)
            {
                IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(false);
                return actualBodyDisplay != null && actualBodyDisplay.ValidateBodyMesh(strideSize);
            }

            /// <summary>
            /// Check and setup the graphics wire buffer for rendering
            /// </summary>
            public void EnsureBodyWire()
            {
                IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(true);
                if (actualBodyDisplay != null)
                {
                    actualBodyDisplay.EnsureBodyWire();
                    // Set only after the wire buffers were ensured on an existing display.
                    this.buildWireFrameDone = true;
                }
            }

            /// <summary>
            /// Check and build faceting if it doesn't exist. If it exists, check the full tessellation flag.
            /// </summary>
            public void EnsureBodyFaceting()
            {
                IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(false);
                if (actualBodyDisplay != null)
                {
                    actualBodyDisplay.EnsureBodyFaceting();
                }
            }

            /// <summary>
            /// Build the faceting
            /// </summary>
            /// <param name="forceFullTessellation">Force full tessellation</param>
            /// <param name="quality">Quality of the tessellation</param>
            /// <param name="progress">progress bar tracker task</param>
            public void BuildBodyFaceting(bool forceFullTessellation, int quality, double edgeLength,
                                          ProgressTrackerTaskProxy progress)
            {
                IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(false);
                if (actualBodyDisplay != null)
                {
                    actualBodyDisplay.BuildBodyFaceting(forceFullTessellation, quality, edgeLength, progress);
                }
            }

            /// <summary>
            /// gets all the facets. This flattens all contact sets
            /// </summary>
            public IRenderingPoly[] Poly
            {
                get
                {
                    IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(true);
                    return actualBodyDisplay == null ? null : actualBodyDisplay.Poly;
                }
            }

            /// <summary>
            /// helper method to return a sequence of IRenderingPoly that are visible according to the visibility filter.
            /// This method works with any IBodyDisplay. A more performant way of doing this in IBodyDisplay may exist if 
            /// cast to the specific type.
            /// </summary>
            /// <param name="filter">Visibility criteria for the rendered polys</param>
            /// <returns>An iterator that loops through a collection of all the polys that satisfy the filter</returns>
            public IEnumerable<IRenderingPoly> WalkPoly(Visibility filter)
            {
                // As an iterator, this runs the clip lookup only when enumeration starts, not when
                // the method is called.
                IBodyDisplay actualbody = GetActualBodyDisplay(true);
                if (actualbody == null)
                    yield break;

                foreach (IRenderingPoly poly in actualbody.WalkPoly(filter))
                {
                    yield return poly;
                }

            }

            /// <summary>
            /// gets all the curves. This does not flatten
            /// </summary>
            public IRenderingCurve[] Curve
            {
                get
                {
                    IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(true);
                    return actualBodyDisplay == null ? null : actualBodyDisplay.Curve;
                }
            }

            /// <summary>
            /// helper method to return a sequence of IRenderingCurve that are visible according to the visibility filter.
            /// This method works with any IBodyDisplay. A more performant way of doing this in IBodyDisplay may exist if 
            /// cast to the specific type.
            /// </summary>
            /// <param name="filter">Visibility criteria for the rendered curves</param>
            /// <returns>An iterator that loops through a collection of all the curves that satisfy the filter</returns>
            public IEnumerable<IRenderingCurve> WalkCurve(Visibility filter)
            {
                // Same deferred lookup as WalkPoly, using the wire variant of the display.
                IBodyDisplay actualbody = GetActualBodyDisplay(true);
                if (actualbody == null)
                    yield break;

                foreach (IRenderingCurve curve in actualbody.WalkCurve(filter))
                {
                    yield return curve;
                }

            }


            /// <summary>
            /// per-face info.  Used for TopologyField.
            /// </summary>
            public Dictionary<OblaLio.Modeler.IFace, IFaceInfo> PerFaceInfo
            {
                get
                {
                    // A new empty dictionary is returned on every call for completely clipped
                    // bodies.
                    if (BodyClipStatus == ClipStatus.CompletelyClipped)
                        return new Dictionary<IFace, IFaceInfo>();
                    else
                        return ((IBodyDisplay) UnclippedBodyDisplay).PerFaceInfo;
                }
            }

            public bool TryGetFaceMeshBox(IFace face, out BoundingBox box)
            {
                if (BodyClipStatus != ClipStatus.CompletelyClipped)
                {
                    // Face boxes come from the unclipped display for any body that isn't
                    // completely clipped.
                    return UnclippedBodyDisplay.TryGetFaceMeshBox(face, out box);
                }
                else
                {
                    box = BoundingBox.Empty;
                    return false;
                }
            }

            public Dictionary<ObjectId, IFaceInfo> PerFaceInfoIncomplete => null;

            public int TessellationQuality
            {
                get
                {
                    // Before any clip result exists, returns the global quality instead of
                    // triggering the clip computation.
                    if (lastClipStatus == null)
                        return GraphicsSceneContext.TessellationQuality;

                    IBodyDisplay bodyDisplay = GetActualBodyDisplay(false);
                    return bodyDisplay == null
                               ? GraphicsSceneContext.TessellationQuality
                               : bodyDisplay.TessellationQuality;
                }
            }

            public CustomTessQuality CustomTessQuality
            {
                get
                {
                    // Same rule as TessellationQuality: before any clip result exists, defaults
                    // are built rather than triggering the computation.
                    if (lastClipStatus == null)
                        return (new CustomTessQuality(TessellationInfo.CustomSurfaceDeviation,
                                                      TessellationInfo.CustomNormalDeviation,
                                                      TessellationInfo.CustomMaxEdgeLength));

                    IBodyDisplay bodyDisplay = GetActualBodyDisplay(false);
                    return bodyDisplay == null
                               ? (new CustomTessQuality(TessellationInfo.CustomSurfaceDeviation,
                                                        TessellationInfo.CustomNormalDeviation,
                                                        TessellationInfo.CustomMaxEdgeLength))
                               : bodyDisplay.CustomTessQuality;
                }
            }

            public TessellationInfo TessellationInfo
            {
                get
                {
                    // Also answers from global settings before a clip result exists, so querying
                    // tessellation never starts a clip computation.
                    if (lastClipStatus == null)
                        return new TessellationInfo(GraphicsSceneContext.TessellationQuality, UserSettings.Default.MultiThreadedFaceting);

                    IBodyDisplay bodyDisplay = GetActualBodyDisplay(false);
                    return bodyDisplay == null
                               ? new TessellationInfo(GraphicsSceneContext.TessellationQuality, UserSettings.Default.MultiThreadedFaceting)
                               : bodyDisplay.TessellationInfo;
                }
            }

            /// <summary>
            /// helper method to do selection
            /// </summary>
            /// <param name="masterRay">ray in master coordinates</param>
            /// <param name="hitRadius">hit radius</param>
            /// <param name="transFromMaster">transform from master coordinates to screen</param>
            public bool TryGetMeshIntersection(ILine masterRay, double hitRadius, HitTestClipInfo clipInfo, Matrix transFromMaster, bool snap, bool fine, out MeshHitInfoInternal info)
            {
                // Mesh hits are tested against the chosen display, so a completely clipped body
                // never reports a hit.
                IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(false);
                if (actualBodyDisplay != null)
                {
                    return actualBodyDisplay.TryGetMeshIntersection(masterRay, hitRadius, clipInfo, transFromMaster, snap, fine, out info);
                }
                return TryGetHelper.Failed<MeshHitInfoInternal>(out info);
            }

            #region Threading Methods

            public IDesignBody Body
            {
                // Always reports the master body; assignments are ignored.
                get { return MasterDesignBody; }
                set { }
            }

            public bool CompleteReadFacets(IDesignBody body, IPart part)
            {
                return false;
            }

            public bool ReadFacets()
            {
                return false;
            }

            public string BodyInfoString
            {
                get { throw new Exception("The method or operation is not implemented."); }
                set { throw new Exception("The method or operation is not implemented."); }
            }

            public string PositionsString
            {
                get { throw new Exception("The method or operation is not implemented."); }
                set { throw new Exception("The method or operation is not implemented."); }
            }

            public string NormalsString
            {
                get { throw new Exception("The method or operation is not implemented."); }
                set { throw new Exception("The method or operation is not implemented."); }
            }

            public string IndicesString
            {
                get { throw new Exception("The method or operation is not implemented."); }
                set { throw new Exception("The method or operation is not implemented."); }
            }

            public bool IsThreadOverlayUpToDate(IDesignBody bodyOcc)
            {
                // A completely clipped body has no display, so its thread overlay never counts as
                // up to date.
                IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(false);
                if (actualBodyDisplay == null)
                    return false;
                return ((IBodyDisplay)actualBodyDisplay).IsThreadOverlayUpToDate(bodyOcc);
            }

            public bool TryGetThreadOverlay(IDesignBody bodyOcc, out ICollection<PerfaceThreadInfo> perfaceMaterial)
            {
                // Hands back an empty collection with false when completely clipped.
                IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(false);
                if (actualBodyDisplay == null)
                {
                    perfaceMaterial = EmptyCollection<PerfaceThreadInfo>.Default;
                    return false;
                }
                return ((IBodyDisplay)actualBodyDisplay).TryGetThreadOverlay(bodyOcc, out perfaceMaterial);
            }
            #endregion

            /// <summary>
            /// quick rejection test
            /// </summary>
            /// <param name="cursorRay">in world coordinates</param>
            /// <returns></returns>
            private bool QuickReject(ICursorRay cursorRay)
            {
                // Rejects on a cached CompletelyClipped status without computing one; otherwise
                // only the possibly empty box is tested.
                if (lastClipStatus != null && lastClipStatus.Value == ClipStatus.CompletelyClipped)
                    return true;

                BoundingBox bounds = this.BoundingBoxThatMightBeEmpty;
                if (cursorRay.QuickReject(bounds))
                    return true;
                return false;
            }

            public SelectionHit GetFirstHit(OblaLio.IGraphics renderer, ICursorRay cursorRay)
            {
                if (QuickReject(cursorRay))
                    return SelectionHit.Empty;
                // Hit testing after the rejection uses the unclipped display rather than the
                // clipped one.
                return ((ISelectable) UnclippedBodyDisplay).GetFirstHit(renderer, cursorRay);
            }

            /// <summary>
            /// update hit
            /// </summary>
            /// <param name="renderer"></param>
            /// <param name="hit"></param>
            /// <param name="cursorRay">in world coordinates</param>
            /// <returns></returns>
            public SelectionHit UpdateHit(OblaLio.IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
            {
                if (QuickReject(cursorRay))
                    return SelectionHit.Empty;
                // Same rejection test and unclipped display as GetFirstHit.
                return ((ISelectable) UnclippedBodyDisplay).UpdateHit(renderer, hit, cursorRay);
            }

            /// <summary>
            /// get hit list
            /// </summary>
            /// <param name="renderer"></param>
            /// <param name="cursorRay">in world coordinates</param>
            /// <returns></returns>
            public SelectionHitList GetHitList(OblaLio.IGraphics renderer, ICursorRay cursorRay)
            {
                // Never returns null: a rejected ray gives a new empty list.
                return GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
            }

            /// <summary>
            /// get hit list
            /// </summary>
            /// <param name="renderer"></param>
            /// <param name="cursorRay">in world coordinates</param>
            /// <returns></returns>
            public SelectionHitList GetHitListOrNull(OblaLio.IGraphics renderer, ICursorRay cursorRay)
            {
                if (QuickReject(cursorRay))
                    return null;
                return ((ISelectable) UnclippedBodyDisplay).GetHitListOrNull(renderer, cursorRay);
            }

            public void SelectFaceEdgePoints(ICursorRay cursorRay, ref SelectionHitList hitListOrNull)
            {
                // A rejected ray leaves the caller's list untouched.
                if (!QuickReject(cursorRay))
                    UnclippedBodyDisplay.SelectFaceEdgePoints(cursorRay, ref hitListOrNull);
            }

            public void ForceRemovalOnUpdate()
            {
            }

            public ICollection<OblaLio.Modeler.ExtendedWireRendering> GetSceneSpecificWireFrameRendering(Matrix transform)
            {
                // Wire variant; an empty collection when completely clipped.
                IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(true);
                return actualBodyDisplay == null
                           ? EmptyCollection<OblaLio.Modeler.ExtendedWireRendering>.Default
                           : actualBodyDisplay.GetSceneSpecificWireFrameRendering(transform);
            }

            /// <summary>
            /// determines if the body is empty
            /// </summary>
            public bool IsEmpty
            {
                get
                {
                    // A completely clipped body counts as empty.
                    IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(true);
                    return actualBodyDisplay == null || actualBodyDisplay.IsEmpty;
                }
            }

            /// <summary>
            /// Collection of faces.
            /// </summary>
            public ICollection<IFace> Faces
            {
                get
                {
                    // Faces of the chosen display, so a partial body reports the faces of its
                    // clipped display.
                    IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(false);
                    return (actualBodyDisplay == null)
                               ? EmptyCollection<IFace>.Default
                               : actualBodyDisplay.Faces;
                }
            }

            /// <summary>
            /// Try and get the original face(i.e. master face), matching the problem reported in bug 12094
            /// </summary>
            /// <param name="face"></param>
            /// <param name="originalFace"></param>
            /// <returns></returns>
            public bool TryGetOriginalFace(IFace face, out IFace originalFace)
            {
                // Lookup goes to the chosen display, so a partially clipped body maps faces of its
                // partial body.
                IBodyDisplay actualBodyDisplay = GetActualBodyDisplay(false);
                if (actualBodyDisplay != null)
                {
                    return actualBodyDisplay.TryGetOriginalFace(face, out originalFace);
                }

                originalFace = null;
                return false;
            }

            /// <summary>
            /// Dispose the graphics resource.
            /// </summary>
            public void DisposeGraphics()
            {
                // Safe to dereference here, because every path that sets PartiallyClipped also
                // creates a clipped display and every place that drops the display also clears the
                // status.
                if (this.lastClipStatus == ClipStatus.PartiallyClipped)
                {
                    this.clippedBodyDisplay.DisposeGraphics();
                }
            }

            //

            struct ExplicitUpdateAndChangeState
            {
                /// <summary>
                /// State of a nominal master body's definition, its update state and change state,
                /// compared later by SameGeometryState.
                /// </summary>
                private readonly ObjectId updateState;
                private readonly ChangeState changeState;

                public ExplicitUpdateAndChangeState(INominalBodyMaster nomBodyMaster)
                {
                    updateState = nomBodyMaster.Definition.UpdateState;
                    changeState = nomBodyMaster.Definition.ChangeState;
                }

                public ExplicitUpdateAndChangeState(ObjectId updateState, ChangeState changeState)
                {
                    this.updateState = updateState;
                    this.changeState = changeState;
                }

                public ObjectId UpdateState
                {
                    get { return updateState; }
                }

                public ChangeState ChangeState
                {
                    get { return changeState; }
                }

                /// <summary>
                /// Null never matches. An unchanged definition update state matches; otherwise the
                /// body still counts as unchanged if the master reports a transform change since
                /// the recorded change state and that transform is the identity.
                /// </summary>
                public bool SameGeometryState(INominalBodyMaster nomBodyMaster)
                {
                    if (nomBodyMaster == null)
                        return false;

                    if (nomBodyMaster.Definition.UpdateState == updateState)
                        return true;

                    Matrix trans;
                    if (nomBodyMaster.TryGetTransformChange(changeState, out trans) && trans.IsIdentity)
                        return true;

                    return false;
                }
            }

            struct ImplicitUpdateAndChangeState
            {
                /// <summary>
                /// Holds the design body's IUpdateState; == on an interface type compares
                /// references, so only the identical object matches.
                /// </summary>
                private readonly IUpdateState updateState;

                public ImplicitUpdateAndChangeState(IDesignBody desBody)
                {
                    updateState = desBody.UpdateState;
                }

                public bool SameGeometryState(IDesignBody desBody)
                {
                    if (desBody == null)
                        return false;

                    return (updateState == desBody.UpdateState);
                }
            }

            /// <summary>
            /// Both states share offset 0; the owning UpdateAndChangeState's isImplicit flag
            /// decides which field is read.
            /// </summary>
            [StructLayout(LayoutKind.Explicit)]
            struct UpdateAndChangeStateUnion
            {
                [FieldOffset(0)]
                public readonly ExplicitUpdateAndChangeState explicitUpdateAndChangeState;
                [FieldOffset(0)]
                public readonly ImplicitUpdateAndChangeState implicitUpdateState;

                public UpdateAndChangeStateUnion(ExplicitUpdateAndChangeState explicitUpdateAndChangeState)
                {
                    // The unused member is written first and the wanted one last, so the wanted
                    // member's contents are what remain.
                    this.implicitUpdateState = new ImplicitUpdateAndChangeState();
                    this.explicitUpdateAndChangeState = explicitUpdateAndChangeState;
                }

                public UpdateAndChangeStateUnion(ImplicitUpdateAndChangeState implicitUpdateState)
                {
                    // Same ordering in reverse: the explicit default goes first and the implicit
                    // state overwrites it.
                    this.explicitUpdateAndChangeState = new ExplicitUpdateAndChangeState();
                    this.implicitUpdateState = implicitUpdateState;
                }
            }

            /// <summary>
            /// Uses the explicit form for INominalBodyMaster bodies and the implicit form for any
            /// other design body.
            /// </summary>
            public struct UpdateAndChangeState
            {
                public UpdateAndChangeState(IDesignBody desBody)
                {
                    INominalBodyMaster nomBodyMaster = desBody as INominalBodyMaster;
                    if (nomBodyMaster != null)
                    {
                        this.isImplicit = false;
                        this.updateAndChangeStateUnion = new UpdateAndChangeStateUnion(new ExplicitUpdateAndChangeState(nomBodyMaster));
                    }
                    else
                    {
                        this.isImplicit = true;
                        this.updateAndChangeStateUnion = new UpdateAndChangeStateUnion(new ImplicitUpdateAndChangeState(desBody));
                    }
                }

                /// <summary>
                /// A body whose kind differs from the recorded one never matches, before any stored
                /// state is read.
                /// </summary>
                public bool SameGeometryState(IDesignBody desBody)
                {
                    // A change in types automatically means a state change
                    INominalBodyMaster nomBodyMaster = desBody as INominalBodyMaster;
                    if (nomBodyMaster != null)
                    {
                        if (isImplicit)
                            return false;

                        return updateAndChangeStateUnion.explicitUpdateAndChangeState.SameGeometryState(nomBodyMaster);
                    }
                    else
                    {
                        if (!isImplicit)
                            return false;

                        return updateAndChangeStateUnion.implicitUpdateState.SameGeometryState(desBody);
                    }
                }

                // Only one is valid at a time
                private readonly UpdateAndChangeStateUnion updateAndChangeStateUnion;

                // Determines which of the stored states to use to determine equality
                private readonly bool isImplicit;
            }

            /// <summary>
            /// Everything one proxy's clip result depends on: the view stamp, the body's transform
            /// from master, the master body's geometry state and the state of each thread on the
            /// master body.
            /// </summary>
            struct ClippedBodyViewUpdateState
            {
                public ClippedBodyViewUpdateState(ClippedViewUpdateState viewUpdateState, IDesignBody desBody)
                {
                    this.viewUpdateState = viewUpdateState;

                    // A move of the occurrence changes this transform and so makes the result
                    // stale even when the geometry is unchanged.
                    this.transform = desBody.GetTransformFromMaster();

                    IDesignBody masterDesBody = desBody.GetMaster<IDesignBody>();
                    IPart part = masterDesBody.GetParent<IPart>();

                    this.nomBodyUpdateAndChangeState = new UpdateAndChangeState(masterDesBody);

                    this.threadUpdateAndChangeStates = new LazyList<UpdateAndChangeState>();

                    // Leave empty if we're an explicit
                    INominalBodyMaster nomBodyMaster = masterDesBody as INominalBodyMaster;
                    // Thread states are recorded only when the master body has a parent part.
                    if (part != null)
                    {
                        foreach (INominalThread thread in part.ThreadTable.GetBodyThreads(nomBodyMaster))
                        {
                            threadUpdateAndChangeStates.Add(new UpdateAndChangeState(thread));
                        }
                    }
                }

                // Necessary to make sure the state is up to date
                // whenever it is being queried.
                public bool IsUpToDate(IDesignBody desBody, ClippedViewUpdateState newViewUpdateState)
                {
                    // Checks in order of cost: view stamp, body transform, master geometry state,
                    // then threads.
                    if (newViewUpdateState != viewUpdateState)
                        return false;

                    if (transform != desBody.GetTransformFromMaster())
                        return false;

                    IDesignBody masterDesBody = desBody.GetMaster<IDesignBody>();

                    if (!nomBodyUpdateAndChangeState.SameGeometryState(masterDesBody))
                        return false;

                    // Current threads come only from a nominal master body; any other body is
                    // compared against an empty list.
                    ICollection<INominalThread> threads = EmptyCollection<INominalThread>.Default;
                    INominalBodyMaster nomBodyMaster = masterDesBody as INominalBodyMaster;
                    if (nomBodyMaster != null)
                        threads = nomBodyMaster.Parent.ThreadTable.GetBodyThreads(nomBodyMaster);

                    int i = 0;
                    // Counts must match before the pairwise check, which compares threads in the
                    // order the thread table returns them. Example: two recorded states against
                    // three current threads gives false.
                    if (threads.Count != threadUpdateAndChangeStates.Count)
                        return false;
                    foreach (INominalThread threadOcc in threads)
                    {
                        if (!threadUpdateAndChangeStates[i].SameGeometryState(threadOcc))
                            return false;
                        i++;
                    }

                    return true;
                }

                // The part involved in threading.
                UpdateAndChangeState nomBodyUpdateAndChangeState;
                LazyList<UpdateAndChangeState> threadUpdateAndChangeStates;

                // Transformation used for some stuff.
                Matrix transform;

                // Update state for the actual design scene display.
                ClippedViewUpdateState viewUpdateState;
            }

            #region Private members

            /// <summary>
            /// Owner whose view, shared caches and broken-cut map this proxy reads and writes.
            /// </summary>
            private ClippedDesignDisplay parent;
            /// <summary>
            /// Key of this proxy in the parent's broken-cut map and source of the view occurrence.
            /// </summary>
            private IDesignBody modelSpaceDesignBody;
            private IDesignBody masterDesignBody;
            private bool isInContext;
            /// <summary>
            /// Reset when a clipped display is about to be rebuilt and set again by EnsureBodyWire.
            /// </summary>
            private bool buildWireFrameDone;
            /// <summary>
            /// Null means no result is cached, which makes the next query run the full clip
            /// computation.
            /// </summary>
            private ClipStatus? lastClipStatus;
            /// <summary>
            /// Owned by this proxy and disposed before every recomputation, in Validate and in
            /// Dispose.
            /// </summary>
            private IBodyDisplay clippedBodyDisplay;
            /// <summary>
            /// True when the cached result was built with wire, so wire requests can reuse it.
            /// </summary>
            private bool wireReady;
            /// <summary>
            /// Cleared by Validate and rebuilt together with possiblyEmptyBoundingBox by
            /// RefreshBoundingBoxes.
            /// </summary>
            private BoundingBox? boundingBox;
            private BoundingBox? possiblyEmptyBoundingBox;
            /// <summary>
            /// Null until a computation finishes and after a failed one.
            /// </summary>
            private ClippedBodyViewUpdateState? lastUpdateState;
            private IPart viewSource;
            /// <summary>
            /// Captured by the first Validate along with viewSource.
            /// </summary>
            private IDrawingView view;

            private enum ClipStatus
            {
                /// <summary>
                /// The status decides which display is returned: none for CompletelyClipped, the
                /// clipped display for PartiallyClipped, the master's scene display for Unclipped.
                /// </summary>
                CompletelyClipped = 0,
                PartiallyClipped = 1,
                Unclipped = 2,
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// Starts as the default snapshot, which never equals a real view's snapshot if the view
        /// has a non-null boundary collection.
        /// </summary>
        private ClippedViewUpdateStateDeterminants lastViewUpdateStateDeterminants;
        /// <summary>
        /// Starts equal to Empty, the value proxies would see before any stamp is minted.
        /// </summary>
        private ClippedViewUpdateState lastUpdateState;
        private ITrimmedCurve cachedTrajectory;
        private ClippedViewUpdateState updateStateWhenTrajectoryCached;
        /// <summary>
        /// Holds the result of the composite overload of the trajectory helper.
        /// </summary>
        private LineSegment cachedCompositeTrajectory;
        private ClippedViewUpdateState updateStateWhenCompositeTrajectoryCached;


        /// <summary>
        /// Two-level check: while the session's update state is unchanged since the last mint, the
        /// stored stamp comes back without touching the view. Otherwise a fresh snapshot of the
        /// determinants is compared with the stored one, and only a difference mints a new stamp
        /// and records both. Proxies compare their recorded stamp with this value in IsUpToDate.
        /// </summary>
        private ClippedViewUpdateState UpdateState
        {
            get
            {
                var sessionUpdateState = Session.Current.CurrentSessionUpdateState;
                if (sessionUpdateState == lastSessionUpdateState)
                    return lastUpdateState;

                ClippedViewUpdateStateDeterminants determinants = new ClippedViewUpdateStateDeterminants(view);

                // An equal snapshot returns the old stamp without storing the new session state,
                // so later calls take another snapshot until one differs.
                if (determinants == lastViewUpdateStateDeterminants)
                    return lastUpdateState;

                lastViewUpdateStateDeterminants = determinants;

                lastSessionUpdateState = sessionUpdateState;

                // Only here is a new stamp minted, which makes every proxy's recorded state
                // compare stale.
                lastUpdateState = ClippedViewUpdateState.CreateClippedViewUpdateState();

                return lastUpdateState;
            }
        }

        private bool isDirty;
        /// <summary>
        /// Starts as Empty, so the first read always builds and compares a snapshot.
        /// </summary>
        private OblaLio.SessionCore.SessionUpdateState lastSessionUpdateState = OblaLio.SessionCore.SessionUpdateState.Empty;


        public ClippedDesignDisplay(IDrawingView view)
        {
            // Stored without checks; every proxy later reads this view.
            this.view = view;
        }


        #region IDisplaySource Members

        public IDrawingView View
        {
            get { return view; }
        }

        /// <summary>
        /// Test to see if this source has been deleted or removed.  TBD should be implemented
        /// not by our class but by other significant managers.
        /// </summary>
        public bool IsDeletedOrRemoved
        {
            get
            {
                // The session table's CheckUpdate runs first on every read.
                SessionClippedBodyDisplayTable.Instance.CheckUpdate();

                if (((IDeleteStateProvider) view).IsDeletedOrDocumentRemoved)
                    return true;

                // A view with no clipping boundary, no composite cross-section and no broken-out
                // sections counts as removed.
                if (view.BoundaryType == ClippingBoundaryType.None &&
                    !view.IsCompositeCrossSectionView && !view.HasBrokenOutSections)
                    return true;
                return false;
            }
        }

        #endregion
    }

    #endregion
}
