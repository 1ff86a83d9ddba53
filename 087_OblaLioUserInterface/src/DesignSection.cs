using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using OblaLio;
using OblaLio.SessionCore;
using OblaLio.Geometry;
using OblaLio.UserInterface;


namespace OblaLio.UserInterface
{
    /// <summary>
    /// This graphics tracks all of the nominal bodies in its assembly and creates/destroys the
    /// corresponding (BodySection-derived) renderable.
    /// </summary>
    public partial class DesignSection : Base, ISelectable, IDesignSection
    {
        // A map of all the bodySection objects
        private readonly Dictionary<IDesignBody, IBodySection> bodyToSection;

        // The update state of the session when the body sections were last computed
        private SessionUpdateState sessionUpdateState;

        // The set of all documents which, if changed, will force the body sections to be recomputed
        private DocumentUpdateStateSet updateStateSet;

        // Some global shortcuts which also force BodySection recomputation
        private DefinitionGlobalUpdateState globalBodyCreationOrDeletionUpdateState;
        private DefinitionGlobalUpdateState globalComponentCreationOrDeletionUpdateState;


        private IPart rootPart;
        private IHatchSettings settings;
        private readonly IPlane sectionPlane;
        private int prevTessellationQuality;
        private readonly IBodySectionFactory bodySectionFactory;

        private DesignSectionUpdateState lastRemovedUpdateState;
        private DesignSectionUpdateState lastAddedUpdateState;
        private DesignSectionUpdateState lastPlaneChangedUpdateState;
        private DesignSectionUpdateState lastChangedUpdateState;

        public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            return SelectionHitList.GetFirstHit(GetHitListOrNull(renderer, cursorRay));
        }

        public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
        {
            // Always Empty; hits are refreshed through the individual body sections.
            return SelectionHit.Empty; // DesignSection is not an ISelectable object (but the bodySections above are)
        }

        public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
        {
            // Never returns null; with no hits the caller gets a list holding a single empty hit.
            return GetHitListOrNull(renderer, cursorRay) ?? SelectionHitList.CreateWithEmptyHit();
        }

        public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
        {
            SelectionHitList returnList = null;
            // Only sections of visible bodies yield hits. Every body must implement
            // IHasVisibility, or the cast throws InvalidCastException.
            foreach (IBodySection bodySection in WalkBodySections())
                if (AppearanceHelper.IsVisible((IHasVisibility)bodySection.Body, null))
                    SelectionHitList.AddHitRange(ref returnList, bodySection.GetHitListOrNull(renderer, cursorRay));
            return returnList;
        }

        public ICollection<INominalFace> GetConnectedFaceLoop(INominalFace startFace)
        {
            IBodySection bodySection;
            // Looks up by the face's parent body. A body with no section yields an empty
            // collection rather than null.
            if (TryGetBodySection(startFace.Parent, out bodySection))
                return bodySection.GetConnectedFaceLoop(startFace);
            else
                return Collections.EmptyCollection<INominalFace>.Default;
        }

        // Set our global body state to default(GlobalState) so we reset it next update, forcing recreation
        private void ClearGlobalBodyUpdateStates()
        {
            // Empty will differ from the live session states unless those are Empty too, so the
            // next check reports a change and forces a full rebuild.
            globalBodyCreationOrDeletionUpdateState = DefinitionGlobalUpdateState.Empty;
            globalComponentCreationOrDeletionUpdateState = DefinitionGlobalUpdateState.Empty;
        }

        private void SaveGlobalBodyUpdateStates()
        {
            globalBodyCreationOrDeletionUpdateState = NominalBodyDef.CreationOrDeletionUpdateState;
            globalComponentCreationOrDeletionUpdateState = PartComponentBaseDef.CreationOrDeletionOrSourceChangeUpdateState;
        }

        /// <summary>
        /// Read directly from the live definitions on every call rather than cached.
        /// </summary>
        private bool HaveGlobalBodyUpdateStatesChanged
        {
            get
            {
                // We have to check every time in our "Walk" functions because session
                // changes can occur between these calls, and not necessarily force a
                // document open.
                if (globalBodyCreationOrDeletionUpdateState != NominalBodyDef.CreationOrDeletionUpdateState)
                    return true;
                if (globalComponentCreationOrDeletionUpdateState != PartComponentBaseDef.CreationOrDeletionOrSourceChangeUpdateState)
                    return true;
                return false;
            }
        }


        private void BumpLastRemovedUpdateState()
        {
            DesignSectionUpdateState newState = DesignSectionUpdateState.CreateDesignSectionUpdateState();
            // Removal also counts as a change, so lastChangedUpdateState is always at least as
            // recent as the removal, addition and plane stamps.
            lastRemovedUpdateState = lastChangedUpdateState = newState;
        }

        private void BumpLastAddedUpdateState()
        {
            DesignSectionUpdateState newState = DesignSectionUpdateState.CreateDesignSectionUpdateState();
            lastAddedUpdateState = lastChangedUpdateState = newState;
        }

        private void BumpLastPlaneChangedUpdateState()
        {
            DesignSectionUpdateState newState = DesignSectionUpdateState.CreateDesignSectionUpdateState();
            lastPlaneChangedUpdateState = lastChangedUpdateState = newState;
        }

        /// <summary>
        /// A modification in place moves only the change stamp; callers watching additions,
        /// removals or plane changes see nothing new.
        /// </summary>
        private void BumpLastChangedUpdateState()
        {
            DesignSectionUpdateState newState = DesignSectionUpdateState.CreateDesignSectionUpdateState();
            // NOTE: Only affects lastChangedUpdateState
            lastChangedUpdateState = newState;
        }

        #region Constructors

        /// <summary>
        /// The common start of every constructor: an empty body-to-section map, and sections made
        /// by the shared body section factory unless a constructor gives another. Alone it is the
        /// null section DesignSectionFactory.CreateNull hands out.
        /// </summary>
        internal DesignSection()
        {
            this.bodyToSection = new Dictionary<IDesignBody, IBodySection>();
            this.bodySectionFactory = BodySectionFactory.Instance;
        }

        /// <summary>
        /// Constructs a new DesignSection from the specified part and section plane.
        /// </summary>
        public DesignSection(IPart rootPart, IHatchSettings settings, IPlane plane, IBodySectionFactory bodySectionFactory)
            : this(rootPart, settings, plane)
        {
            this.bodySectionFactory = bodySectionFactory;
        }

        /// <summary>
        /// Constructs a new DesignSection from the specified part and section plane.
        /// </summary>
        public DesignSection(IPart rootPart, IHatchSettings settings, IPlane plane)
            : this()
        {
            this.rootPart = rootPart;
            this.settings = settings;
            this.sectionPlane = plane;
        }

        /// <summary>
        /// Construct a new document display section by copying the other section, but specifying
        /// a new section plane.
        /// </summary>
        /// <param name="other">Another section of the same root part. Beware! This may be recursive!</param>
        /// <param name="newPlane">The new section plane.</param>
        public DesignSection(IDesignSection other, IPlane newPlane)
            : this()
        {
            // Only the root part and hatch settings are taken; no sections are copied. They are
            // built lazily on first access against the new plane.
            this.rootPart = other.RootPart;
            this.settings = other.HatchSettings;
            this.sectionPlane = newPlane;
        }
        #endregion

        public void HintThatAssemblyGeometryIsUnchanged(DesignSectionUpdateState lastAddedOrRemovedUpdateState)
        {
            SessionUpdateState newSessionUpdateState = Session.Current.CurrentSessionUpdateState;
            // Adopts the current session state only when nothing has changed since the caller's
            // stamp. The next HandlePendingUpdate can then skip its rebuild, unless tessellation
            // changed or no documents are recorded yet.
            if (sessionUpdateState != newSessionUpdateState && lastChangedUpdateState == lastAddedOrRemovedUpdateState)
                sessionUpdateState = newSessionUpdateState;
        }

        [Conditional("DEBUG")]
        private void AssertUpToDate()
        {
            // Failures while walking sections are swallowed so this debug check cannot itself
            // throw.
            try
            {
                if (bodyToSection != null)
                {
                    foreach (IBodySection bodySection in bodyToSection.Values)
                    {
                        Debug.Assert(bodySection != null);
                    }
                }
            }
            catch (Exception)
            {
                // Invalid target pointer somewhere.
                // Just let it go; we'll get a lot of useless failures here.
            }
        }

        #region Update
        private readonly Flag DisableUpdate;
        /// <summary>
        /// This method brings the bodySections up to date.  We don't run this in
        /// HandlePendingUpdateContent because we may only need it when they call
        /// a method that walks these guys.
        /// </summary>
        private void HandlePendingUpdate()
        {
            // Re-entrancy guard. It is also held while WalkBodySections enumerates, so a rebuild
            // cannot modify bodyToSection under an active foreach, which would make the Dictionary
            // enumerator throw InvalidOperationException.
            if (DisableUpdate.Value)
                return;
            using (Document.EnableAssertOnDocumentCompletion())
            {
                // Restored in the finally block even if a rebuild throws; otherwise updates would
                // stay disabled for good.
                bool previousDisableUpdate = DisableUpdate.Value;
                try
                {
                    DisableUpdate.Value = true;
                    SessionUpdateState currentSessionUpdateState = Session.Current.CurrentSessionUpdateState;
                    // PERF: Determine if there are any changes to the root part at all
                    //   Avoids creating all the element manager objects.
                    // Avoid creating BodySections if the update is not currently needed
                    if (this.prevTessellationQuality != GraphicsSceneContext.TessellationQuality ||
                        (updateStateSet == null || updateStateSet.Count == 0) || // There haven't been any updates yet
                        (sessionUpdateState != currentSessionUpdateState && (updateStateSet == null || updateStateSet.AnyChanged))) // There may be modification
                    {
                        // Only worry about bodySection management if rootPart is not null.
                        if (RootPart != null)
                        {
                            ICollection<IBodySection> dummy1, modifiedSections;
                            // Order matters. Cleaning removes dead and modified sections from the
                            // map first, and CreateBodySections then recreates the modified ones
                            // and any bodies now missing.
                            CleanObsoleteBodySections(out dummy1, out modifiedSections);
                            CreateBodySections(false, modifiedSections);
                            // Keeps the removed sections reachable until after the new ones are
                            // created.
                            GC.KeepAlive(dummy1);
                        }
                        // Recorded only after a rebuild, so the next call's checks compare against
                        // the state this rebuild saw.
                        this.prevTessellationQuality = GraphicsSceneContext.TessellationQuality;
                        this.sessionUpdateState = currentSessionUpdateState;
                        SaveGlobalBodyUpdateStates();
                    }
                }
                finally
                {
                    DisableUpdate.Value = previousDisableUpdate;
                }
            }
        }

        [Conditional("DEBUG")]
        private void DebugAssertOnDesignSectionUpdateIfEnabled(int prevTessellationQuality, int newTessellationQuality)
        {
        }

        #endregion

        #region Public Properties

        #region Reflectables

        public IPart RootPart
        {
            get { return rootPart; }
        }

        public int Count
        {
            get
            {
                // Reading Count brings the sections up to date first; IsEmpty goes through here
                // too.
                HandlePendingUpdate();
                return bodyToSection != null ? bodyToSection.Count : 0;
            }
        }

        public IPlane SectionPlane
        {
            get { return sectionPlane; }
        }

        /// <summary>
        /// Refers only to the root part; an instance with a root part but no bodies is empty, not
        /// null.
        /// </summary>
        public bool IsNull
        {
            get { return this.rootPart == null; }
        }
        public bool IsEmpty
        {
            get { return Count == 0; }
        }

        #endregion
        #endregion




        #region Public Methods

        public bool TryGetBodySection(IDesignBody body, out IBodySection bodySection)
        {
            HandlePendingUpdate();
            // Before any sections exist this reports no section rather than throwing.
            if (bodyToSection == null)
            {
                bodySection = null;
                return false;
            }
            else
                return bodyToSection.TryGetValue(body, out bodySection);
        }



        public IEnumerable<IBodySection> WalkBodySections()
        {
            HandlePendingUpdate();
            if (this.bodyToSection == null)
                yield break;
            // Held for the whole enumeration and released when the iterator is disposed. Foreach
            // disposes it on completion or early exit, so callers that enumerate by hand must
            // dispose too. HandlePendingUpdate runs on the first MoveNext, not when this method is
            // called.
            using (new SetFlag(DisableUpdate, true, true))
            {
                foreach (IBodySection bodySection in this.bodyToSection.Values)
                {
                    yield return bodySection;
                }
            }
        }
        #endregion

        #region Private Methods

        #region Component Management

        private void DestroyBodySections(out ICollection<IBodySection> deadSections)
        {
            if (bodyToSection != null)
                deadSections = new List<IBodySection>(bodyToSection.Values);
            else
                deadSections = Collections.EmptyList<IBodySection>.Default;
            DestroyBodySections();
        }

        private void DestroyBodySections()
        {
            if (bodyToSection != null)
            {
                // Removal is stamped only when sections actually existed.
                if (bodyToSection.Count > 0)
                    BumpLastRemovedUpdateState();
                bodyToSection.Clear();
            }
            // An empty set makes the next HandlePendingUpdate rebuild unconditionally.
            if (updateStateSet != null)
                updateStateSet.Clear();
            ClearGlobalBodyUpdateStates();
        }

        /// <summary>
        /// Runs an iteration on the root part collecting bodies and occurrences.
        /// Because walkBodiesAndOccurrences is depthFirstPreOrder we don't need to
        /// worry about an occurrence being added to our dictionary before its bodies are
        /// walked.
        /// </summary>
        private void CreateBodySections(bool forceCreate, ICollection<IBodySection> modifiedSections)
        {
            // clear everything
            if (forceCreate)
                DestroyBodySections();

            IEvalContext prevContext = null;

            // track how many body sections we actually add/modify
            int createdBodySections = 0;
            int modifiedBodySections = 0;

            try
            {
                if (RootPart != null)
                {
                    // A full rebuild also happens when any body or component was created or
                    // deleted anywhere in the session. Clearing the saved global states forces
                    // this.
                    bool fullRebuild = forceCreate || HaveGlobalBodyUpdateStatesChanged;

                    if (fullRebuild)
                    {
                        // create new update state set
                        if (this.updateStateSet == null)
                            this.updateStateSet = new DocumentUpdateStateSet();
                        else
                            this.updateStateSet.Clear();

                        using (OblaLio.Section.SectionManager.SuspendCompaction())
                        {
                            foreach (IPart part in RootPart.WalkParts)
                            {
                                // Reset for each part and passed by ref, so whatever the factory
                                // stores in them is shared only by bodies of the same part.
                                Matrix localTransform = null;
                                IPlane planeInOriginal = null;

                                var bodies = part.Bodies;
                                foreach (INominalBody body in bodies)
                                {
                                    // Without forceCreate, bodies that already have a live section
                                    // keep it. Only bodies missing from the map are created,
                                    // including the modified ones that cleaning just removed.
                                    if (forceCreate || !bodyToSection.ContainsKey((IDesignBody)body))
                                    {
                                        bodyToSection[(IDesignBody)body] = this.bodySectionFactory.CreateBodySection(SectionPlane, body, ref localTransform, ref planeInOriginal, settings, GraphicsSceneContext.TessellationQuality);
                                        createdBodySections++;
                                    }
                                }
                                foreach (IPart p in Occurrence.WalkOriginals<IPart>(part))
                                {
                                    IEvalContext context = ((IEvaluation)p).Context;
                                    // Skips only consecutive repeats of the same context; a
                                    // context met again later is passed to Add once more.
                                    if (!ReferenceEquals(context, prevContext))
                                    {
                                        updateStateSet.Add(context.Document);
                                        prevContext = context;
                                    }
                                }
                            }
                        }
                    }
                    else if (modifiedSections != null && modifiedSections.Count > 0)
                    {
                        // update the update state set
                        foreach (IBodySection bodySection in modifiedSections)
                        {
                            INominalBody body = bodySection.Body;
                            // Rebuilt from the old section's body. Cleaning already removed it
                            // from the map, so this re-inserts it.
                            bodyToSection[(IDesignBody)body] = this.bodySectionFactory.CreateBodySection(SectionPlane, body, settings, GraphicsSceneContext.TessellationQuality);
                            modifiedBodySections++;
                            updateStateSet = new DocumentUpdateStateSet((ICollection<IDocument>)updateStateSet);
                        }
                    }
                    else
                    {
                        // just copy it to update the version
                        updateStateSet = new DocumentUpdateStateSet((ICollection<IDocument>)updateStateSet);
                    }
                }
            }
            finally
            {
                // say that we've changed
                if (createdBodySections > 0)
                    BumpLastAddedUpdateState();
                if (modifiedBodySections > 0)
                    BumpLastChangedUpdateState();
            }

            // track tessellation changes so we can notice them on update and attribute
            // cost to changing tessellation as opposed to document changes
            prevTessellationQuality = GraphicsSceneContext.TessellationQuality;

        }

        [Conditional("DEBUG")]
        private void AssertNoMissingBodySections()
        {
            try
            {
                if (RootPart != null)
                {
                    foreach (INominalBody body in RootPart.WalkAllBodies)
                    {
                        bodyToSection.ContainsKey((IDesignBody)body);
                    }
                }
            }
            catch (Exception)
            {
                // Invalid target pointer somewhere.
                // Just let it go; we'll get a lot of useless failures here.
            }
        }
        #endregion

        #region Creation

        public void UpdateBodySections()
        {
            this.HandlePendingUpdate();
        }

        private void CleanObsoleteBodySections(out ICollection<IBodySection> returnedDeadSections, out ICollection<IBodySection> returnedModifiedSections)
        {
            // With an empty map or no root part there is nothing to check; both outputs are empty,
            // never null.
            if (bodyToSection == null || bodyToSection.Count == 0)
            {
                returnedDeadSections = Collections.EmptyList<IBodySection>.Default;
                returnedModifiedSections = Collections.EmptyList<IBodySection>.Default;
                return;
            }
            else if (RootPart == null)
            {
                returnedDeadSections = Collections.EmptyList<IBodySection>.Default;
                returnedModifiedSections = Collections.EmptyList<IBodySection>.Default;
                return;
            }
            else if (GraphicsSceneContext.TessellationQuality != prevTessellationQuality) // Tesselation settings have changed. Rebuild all.
            {
                returnedModifiedSections = Collections.EmptyList<IBodySection>.Default;
                DestroyBodySections(out returnedDeadSections);
                return;
            }
            else
            {
                Collections.LazyList<IBodySection> bodySectionsToRemove = new Collections.LazyList<IBodySection>();
                Collections.LazyList<IBodySection> modifiedBodySections = new Collections.LazyList<IBodySection>();
                // flags to determine if we modify the changed state
                bool deleted = false, planeChanged = false, changed = false;
                // Results are collected first and removed after the loop; removing inside this
                // foreach would invalidate the enumerator.
                foreach (IBodySection bodySection in bodyToSection.Values)
                {
                    switch (bodySection.GetStatus(sectionPlane))
                    {
                        case BodySectionStatus.DeadDeleted:
                            deleted = true;
                            bodySectionsToRemove.Add(bodySection);
                            break;
                        case BodySectionStatus.DeadModified:
                            changed = true;
                            modifiedBodySections.Add(bodySection);
                            break;
                        case BodySectionStatus.DeadPlaneChanged:
                            planeChanged = true;
                            modifiedBodySections.Add(bodySection);
                            break;
                        case BodySectionStatus.Alive:
                            break;
                        // An unknown status is treated as modified. Clearing the global states
                        // also makes the following CreateBodySections do a full rebuild.
                        default:
                            modifiedBodySections.Add(bodySection);
                            ClearGlobalBodyUpdateStates();
                            changed = true;
                            break;
                    }
                }

                // now we know what's changed and we can notify the update system about it
                if (deleted)
                    BumpLastRemovedUpdateState();
                if (planeChanged)
                    BumpLastPlaneChangedUpdateState();
                if (changed)
                    BumpLastChangedUpdateState();

                // now that we know what's changed we can remove the lists from the actual shown bodysections
                foreach (IBodySection deadBodySection in bodySectionsToRemove)
                    bodyToSection.Remove((IDesignBody)deadBodySection.Body);

                foreach (IBodySection modifiedBodySection in modifiedBodySections)
                    bodyToSection.Remove((IDesignBody)modifiedBodySection.Body);

                // write out final output
                returnedDeadSections = bodySectionsToRemove.List;
                returnedModifiedSections = modifiedBodySections.List;
                return;
            }
        }
        #endregion

        #region Bookkeeping Methods

        /// <summary>
        /// Returns a DesignSectionUpdateState that identifies the most recent removal of a body section from
        /// this DesignSection.  (NOTE: The presence or absence of a removal says nothing
        /// about the addition of body sections from this graphics.  E.g., replacing a single body in 
        /// design could show up as a single removal and a single addition.)
        /// </summary>
        public DesignSectionUpdateState GetLastBodySectionRemovalUpdateState()
        {
            // Returns the stored stamp without updating; the Current variant below brings sections
            // up to date first.
            return lastRemovedUpdateState;
        }

        /// <summary>
        /// Returns a DesignSectionUpdateState that identifies the most recent removal of a body section from
        /// this DesignSection.  (NOTE: The presence or absence of a removal says nothing
        /// about the addition of body sections from this graphics.  E.g., replacing a single body in 
        /// design could show up as a single removal and a single addition.)
        /// </summary>
        public DesignSectionUpdateState GetCurrentBodySectionRemovalUpdateState()
        {
            // Calls HandlePendingUpdate first, so the stamp covers changes not yet processed.
            HandlePendingUpdate();
            return lastRemovedUpdateState;
        }

        /// <summary>
        /// Returns a DesignSectionUpdateState that identifies the most recent addition of a body section to
        /// this DesignSection.  (NOTE: The presence or absence of an addition says nothing
        /// about the removal of body sections from this graphics.  E.g., replacing a single body in 
        /// design could show up as a single addition and a single removal.)
        /// </summary>
        public DesignSectionUpdateState GetLastBodySectionAdditionUpdateState()
        {
            return lastAddedUpdateState;
        }

        /// <summary>
        /// Returns a DesignSectionUpdateState that identifies the most recent addition of a body section to
        /// this DesignSection.  (NOTE: The presence or absence of an addition says nothing
        /// about the removal of body sections from this graphics.  E.g., replacing a single body in 
        /// design could show up as a single addition and a single removal.)
        /// </summary>
        public DesignSectionUpdateState GetCurrentBodySectionAdditionUpdateState()
        {
            HandlePendingUpdate();
            return lastAddedUpdateState;
        }

        /// <summary>
        /// Picks the most recent of the three stamps, relying on ids only growing. For example,
        /// added 5, removed 7 and plane changed 3 gives 7. An Empty stamp (0) never wins over a
        /// real one.
        /// </summary>
        public DesignSectionUpdateState GetLastBodySectionAdditionOrRemovalOrPlaneChangeUpdateState()
        {
            DesignSectionUpdateState lastState = lastAddedUpdateState;
            if (lastRemovedUpdateState > lastState)
                lastState = lastRemovedUpdateState;
            if (lastPlaneChangedUpdateState > lastState)
                lastState = lastPlaneChangedUpdateState;
            return lastState;
        }

        public DesignSectionUpdateState GetCurrentBodySectionAdditionOrRemovalOrPlaneChangeUpdateState()
        {
            HandlePendingUpdate();
            return GetLastBodySectionAdditionOrRemovalOrPlaneChangeUpdateState();
        }

        /// <summary>
        /// Identifies the most recent change to any body section within this graphics.
        /// A change means that the bodySection existed last time it was updated (not a
        /// creation), but has since been altered from its original state.  The very first
        /// time this graphics is updated will <b>not</b> count as a change.
        /// </summary>
        public DesignSectionUpdateState GetLastBodySectionChangeUpdateState()
        {
            return lastChangedUpdateState;
        }

        /// <summary>
        /// Identifies the most recent change to any body section within this graphics.
        /// A change means that the bodySection existed last time it was updated (not a
        /// creation), but has since been altered from its original state.  The very first
        /// time this graphics is updated will <b>not</b> count as a change.
        /// </summary>
        public DesignSectionUpdateState GetCurrentBodySectionChangeUpdateState()
        {
            HandlePendingUpdate();
            return lastChangedUpdateState;
        }


        public IHatchSettings HatchSettings
        {
            get { return settings; }
        }

        [Conditional("DESIGNSECTION_DEBUG")]
        internal static void DebugWriteLine(string message)
        {
            Trace.WriteLine(message);
        }
        #endregion
        #endregion

        protected override StringFormat StringFormat
        {
            get
            {
                StringFormat ret = base.StringFormat;

                try
                {
                    if (rootPart != null)
                        ret.AddProperty("rootPart", rootPart);
                    if (sectionPlane != null)
                        ret.AddProperty("sectionPlane", sectionPlane);
                }
                catch (Exception e) // Probably a dead pointer
                {
                    ret.AddStatement(e.Message);
                }
                return ret;
            }
        }
    }

    /// <summary>
    /// Opaque stamp ordered by id. Every DesignSection draws from one static counter, so stamps
    /// from different instances still compare in creation order, and a larger id always means a
    /// later stamp. The default value (id 0) is Empty.
    /// </summary>
    public struct DesignSectionUpdateState : IEquatable<DesignSectionUpdateState>, IComparable<DesignSectionUpdateState> // Keep in UserInterface so clients can see but not construct
    {
        private int id;

        private DesignSectionUpdateState(int count)
        {
            id = count;
        }

        /// <summary>
        /// Starts at 1 and is incremented before use, so the first stamp handed out has id 2 and no
        /// created stamp collides with Empty's 0. Interlocked.Increment wraps from int.MaxValue to
        /// int.MinValue, after which comparisons no longer follow creation order.
        /// </summary>
        static private int nextRuntimeId = 1;
        internal static DesignSectionUpdateState CreateDesignSectionUpdateState()
        {
            // Interlocked makes each id unique even when stamps are created on several threads at
            // once.
            return new DesignSectionUpdateState(Interlocked.Increment(ref nextRuntimeId));
        }

        public static DesignSectionUpdateState Empty
        {
            get { return new DesignSectionUpdateState(); }
        }
        public bool IsEmpty
        {
            get { return id == 0; }
        }
        public bool Equals(DesignSectionUpdateState other)
        {
            return id == other.id;
        }
        public override string ToString()
        {
            return id.ToString();
        }
        #region Comparison Operators
        public static bool operator ==(DesignSectionUpdateState first, DesignSectionUpdateState second)
        {
            return first.id == second.id;
        }

        public static bool operator !=(DesignSectionUpdateState first, DesignSectionUpdateState second)
        {
            return !(first == second);
        }

        public static bool operator >(DesignSectionUpdateState first, DesignSectionUpdateState second)
        {
            return first.CompareTo(second) > 0;
        }

        public static bool operator >=(DesignSectionUpdateState first, DesignSectionUpdateState second)
        {
            return first.CompareTo(second) >= 0;
        }

        public static bool operator <(DesignSectionUpdateState first, DesignSectionUpdateState second)
        {
            return first.CompareTo(second) < 0;
        }

        public static bool operator <=(DesignSectionUpdateState first, DesignSectionUpdateState second)
        {
            return first.CompareTo(second) <= 0;
        }
        #endregion

        #region Object Methods
        #region Equals and GetHashCode implementation
        public override bool Equals(object obj)
        {
            return (obj is DesignSectionUpdateState && Equals((DesignSectionUpdateState)obj));
        }

        public override int GetHashCode()
        {
            return id.GetHashCode();
        }
        #endregion
        #endregion
        #region IComparable<DesignSectionUpdateState> Members

        public int CompareTo(DesignSectionUpdateState other)
        {
            return id.CompareTo(other.id);
        }
        #endregion
    }
}
