/*
 * Draws the baselines of offset relationships found in the parts under the current part, using a
 * cached list of render items. The list is rebuilt only after Update marks it stale, and Update
 * also runs when the ShowOffsetBaselineFaces user setting changes, in which case the window's
 * scenes are redrawn. GetUpdatedRenderItems returns an empty collection when nothing is to be
 * shown, the context is missing or the root part is not alive. Otherwise it returns the cache or
 * rebuilds it. Render and NumRenderedFaces both go through it, so the first of them called after
 * Update does the rebuild.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace OblaLio.UserInterface
{
    internal class OffsetBaselineRenderer : BaseRenderer
    {
        #region Fields

        /// <summary>
        /// Cached items, filled only by GetUpdatedRenderItems and valid only while needsUpdate is
        /// false.
        /// </summary>
        private readonly List<AbstractRenderItem> renderItems = new List<AbstractRenderItem>();
        /// <summary>
        /// Starts true so that the first request builds the list.
        /// </summary>
        private bool needsUpdate = true;

        #endregion

        #region Construction

        public OffsetBaselineRenderer(IInteractionWindow window)
            : base(window)
        {
        }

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

        protected override void SetHandlers(bool add)
        {
            base.SetHandlers(add);

            // Subscribes when handlers are added and unsubscribes when they are removed, so add
            // and remove calls must come in pairs or the handler stays attached.
            if (add)
                UserSettings.Default.PropertyChanged += UserSettings_PropertyChanged;
            else
                UserSettings.Default.PropertyChanged -= UserSettings_PropertyChanged;
        }

        #endregion

        #region Event Handlers

        void UserSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only this setting matters, because ShowAll reads it and a change alters what is
            // drawn.
            if ("ShowOffsetBaselineFaces" != e.PropertyName)
                return;

            // force an update
            Update();
            Window.UpdateScenes();
        }

        #endregion

        #region Update

        protected override void Update()
        {
            // The rebuild is deferred: the list is only refilled on the next Render or
            // NumRenderedFaces call.
            renderItems.Clear();
            needsUpdate = true;
        }

        private ICollection<AbstractRenderItem> GetUpdatedRenderItems()
        {
            try
            {
                if (!ShowAll && !ShowSelected)
                    return Collections.EmptyCollection<AbstractRenderItem>.Default;

                var context = Context;
                if (context == null)
                    return Collections.EmptyCollection<AbstractRenderItem>.Default;
                if (!NominalHelper.IsAlive(context.RootPart))
                    return Collections.EmptyCollection<AbstractRenderItem>.Default;

                // The early returns above leave needsUpdate as it was, so a later call that passes
                // these checks still rebuilds.
                if (!needsUpdate)
                    return renderItems;

                // With ShowSelected true and ShowAll false, the list ends up empty and is marked
                // current, since only the ShowAll branch adds items.
                renderItems.Clear();

                // Remembers per part whether it is a flexible deformation or flexible component,
                // because relationships in such parts are skipped.
                var flexiblePartLookup = new Dictionary<IPart, bool>();

                if (ShowAll)
                {
                    var renderedFaces = new Collections.Set<INominalFace>();

                    // Remembers the visibility of the last part and body pair, so consecutive
                    // relationships on the same body of the same part reuse it. For example, three
                    // relationships on one body cost one AppearanceHelper.IsVisible call instead
                    // of three.
                    IPart previousMasterPart = null;
                    INominalBody previousMasterBody = null;
                    bool previousResult = true;

                    var part = context.CurrentPart;
                    foreach (var masterComp in part.WalkParts)
                    {
                        // Parts concealed inside the current part contribute nothing.
                        if (masterComp.IsConcealedInside(part))
                            continue;

                        // Relationships are read from the master of each part occurrence.
                        var offsetRelationships = ((IEvaluation)Occurrence.GetMaster(masterComp)).GetChildren<IOffsetRelationship>();
                        foreach (var offsetRelationship in offsetRelationships)
                        {
                            var baselineFace = offsetRelationship.BaselineFace;
                            var surface1 = offsetRelationship.FirstFace;
                            var surface2 = offsetRelationship.SecondFace;

                            // A relationship without both faces is skipped, and the body used for
                            // the visibility check is the first face's parent.
                            if (surface2 == null || surface1 == null)
                                continue;

                            var masterBody = surface1.Parent;

                            // check for visibility on the body and component
                            var visible = masterBody == previousMasterBody && masterComp == previousMasterPart
                                ? previousResult
                                : AppearanceHelper.IsVisible(Occurrence.GetEquivalentOccurrence(masterComp, masterBody), Window.VisualOverrides);

                            previousResult = visible;
                            previousMasterPart = masterComp;
                            previousMasterBody = masterBody;

                            if (!visible)
                                continue;

                            bool isFlexiblePart;
                            if (!flexiblePartLookup.TryGetValue(masterComp, out isFlexiblePart))
                            {
                                isFlexiblePart = masterComp.Type == PartType.FlexibleDeformation
                                    || masterComp.Type == PartType.FlexibleComponent;
                                flexiblePartLookup[masterComp] = isFlexiblePart;
                            }
                            if (isFlexiblePart)
                                continue;

                            // Each center baseline gets its own item with no check for duplicates,
                            // while face baselines are deduplicated below.
                            if (offsetRelationship.Baseline == OffsetRelationshipBaseline.Center)
                            {
                                renderItems.Add(new CenterBaselineRenderItem(offsetRelationship, masterComp));
                            }
                            else if (offsetRelationship.Baseline == OffsetRelationshipBaseline.FirstFace ||
                                offsetRelationship.Baseline == OffsetRelationshipBaseline.SecondFace)
                            {
                                // Maps the master baseline face to its occurrence in this part,
                                // which is the key used for deduplication.
                                var occurrence = Occurrence.GetEquivalentOccurrence(masterComp, baselineFace);
                                // Skips a face baseline whose occurrence is already in the set.
                                // The set is filled with each drawn baseline face's occurrence, so
                                // each baseline face is drawn only once.
                                if (renderedFaces.Contains(occurrence))
                                    continue;

                                var renderFaceItem = new FaceBaselineRenderItem(occurrence);
                                renderItems.Add(renderFaceItem);
                                renderedFaces.Add(occurrence);
                            }
                        }

                    }
                }

                // The flag is cleared only after a full rebuild. If an exception occurs, an empty
                // collection is returned and the flag stays true, so the next call clears the
                // partial list and tries again.
                needsUpdate = false;
                return renderItems;
            }
            catch (Exception)
            {
                return Collections.EmptyCollection<AbstractRenderItem>.Default;
            }
        }

        #endregion

        public override bool ShowAll
        {
            // True whenever the user setting is on, whatever the base value. The setter only
            // changes the base value, so it cannot turn ShowAll off while the setting is on.
            get { return UserSettings.Default.ShowOffsetBaselineFaces || base.ShowAll; }
            set { base.ShowAll = value; }
        }

        public int NumRenderedFaces
        {
            // Counts all render items, center baselines included, and may trigger a rebuild.
            get { return GetUpdatedRenderItems().Count; }
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            var renderItemsCollection = GetUpdatedRenderItems();

            if (renderItemsCollection.Count == 0)
                return true;

            var context = Context;
            if (context == null)
                return true;

            foreach (var renderItem in  renderItemsCollection)
            {
                renderItem.Render(render, pixelSize, highLight);
            }
            return true;
        }
    }
}
