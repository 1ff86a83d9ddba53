using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio;
using OblaLio.UICommands;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Stitch handler. The gap, coincidence and within-component options are static, so they
    /// outlast a single tool session and are shared by every instance.
    /// </summary>
    class CaeStitchHandler : BaseFixHandler
    {
        /// <summary>
        /// The maximum distance that stitched edges may separate.
        /// </summary>
        public static double maxGap = defaultMaxGap;

        /// <summary>
        /// Default maximum stitch gap, in model length units.
        /// </summary>
        private const double defaultMaxGap = 0.0001;

        /// <summary>
        /// If set, the stitching tool will find coincident surfaces where
        /// the stitch distance is zero..
        /// </summary>
        public static bool findCoincidentSurfaces = defaultFindCoincidentSurfaces;

        /// <summary>
        /// Default value for the find coincident surfaces option.
        /// </summary>
        public const bool defaultFindCoincidentSurfaces = false;

        /// <summary>
        /// If set, stitching will be done between faces within the same
        /// component.
        /// </summary>
        public static bool stitchWithinComponents = defaultStitchWithinComponents;

        /// <summary>
        /// Default value for the stitch within components option.
        /// </summary>
        public const bool defaultStitchWithinComponents = true;

        public StitchOptionsPanelGroup optionsGroup;

        /// <summary>
        /// a field to determine the max gap from user defined tolerance on HUD
        /// </summary>
        private static double primaryDistanceValue = 0;

        /// <summary>
        /// Cache of the last edge-pair search. It is reused while maxGap is unchanged, and cleared
        /// whenever the options or the geometry may have changed the answer.
        /// </summary>
        private ICollection<Pair<Pair<INominalEdge, INominalEdge>, double>> _previousStitchableEdges;
        private Set<Set<INominalBody>> _previousStitchableBodySets;
        /// <summary>
        /// -1 means no search has been cached yet. Because it is negative, no real gap can match
        /// it.
        /// </summary>
        private double _prevMaxGap = -1;

        public ISewHandle SewHandle { get; set; }

        /// <summary>
        /// Creates a new stitch handler.
        /// </summary>
        /// <param name="window">the window of this handler.</param>
        public CaeStitchHandler(IInteractionWindow window)
            : base(window)
        { }


        /// <summary>
        /// Stitches a collection of bodies
        /// </summary>
        /// <param name="window">The interaction window</param>
        /// <param name="nomBodies">Collection of bodies.</param>
        /// <remarks>
        /// This is required for integration testing purpose.
        /// </remarks>
        public static void StitchBodies(IInteractionWindow window, ICollection<SelectionPoint> nomBodies)
        {
            // Static entry point that uses the shared option values. It always allows multiple
            // bodies and passes false for stitching within components.
            Session.Current.ExecuteCommand(new StitchWithToleranceCommand(window, nomBodies, maxGap, true, findCoincidentSurfaces, false));
        }


        /// <summary>
        /// <see cref="OblaLio.UserInterface.IHandler.IsEnabled">see
        /// description in base class</see>
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set 
            {
                base.IsEnabled = value;
                // Registers or unregisters the toggle commands together with the enabled state.
                UICommandHelper.SetCommandHandlers("CaeFixStitchCheckForCoincidence", new UICommandEventHandler(CaeFixStitchCheckForCoincidence_Execute), new EventHandler(CaeFixStitchCheckForCoincidence_Update), value);
                UICommandHelper.SetCommandHandlers("CaeFixStitchWithinComponents", new UICommandEventHandler(CaeFixStitchWithinComponents_Execute), new EventHandler(CaeFixStitchWithinComponents_Update), value);
            }
        }

        /// <summary>
        /// <see cref="OblaLio.UserInterface.FixToolHandler.FindProblemAreas">see
        /// description in base class</see>.
        /// </summary>
        /// <param name="nomBodies">The bodies to search</param>
        /// <returns>The collection of problem areas</returns>
        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);

            // Result is discarded; the construction alone is what the interrupt checks rely on.
            new FindInterruptor(this);

            List<IProblemArea> problemAreas = new List<IProblemArea>();

            Set<Set<INominalBody>> bodySets = null;
            bool doCalc = true;
            ICollection<Pair<Pair<INominalEdge, INominalEdge>, double>> nomEdgePairs = null;
            // The cache is reused only when maxGap equals the gap of the last computation within
            // length accuracy. A new search also replaces SewHandle.
            if (_previousStitchableEdges != null && Accuracy.EqualLengths(_prevMaxGap, maxGap))
            {
                nomEdgePairs = _previousStitchableEdges;
                bodySets = _previousStitchableBodySets;
                doCalc = false;
            }
            if (doCalc)
            {
                var results = FindFixHelper.FindStitchableEdges(Window, nomBodies, maxGap, findCoincidentSurfaces, stitchWithinComponents, out bodySets);
                _prevMaxGap = maxGap;
                nomEdgePairs = new List<Pair<Pair<INominalEdge, INominalEdge>, double>>(results.Item1);
                SewHandle = results.Item2;
                _previousStitchableEdges = nomEdgePairs;
                _previousStitchableBodySets = bodySets;
            }

            foreach (Set<INominalBody> body in bodySets)
            {
                ICollection<INominalEdge> overlaidEdges = new List<INominalEdge>();
                foreach (Pair<Pair<INominalEdge, INominalEdge>, double> nomEdgesWithDistance in nomEdgePairs)
                {
                    double tolerance = nomEdgesWithDistance.Second;
                    // Pairs wider than the current gap are skipped but stay in the cache.
                    if (tolerance > maxGap)
                    {
                        continue;
                    }
                    // Add any edge that is not deleted to the problem list.
                    INominalEdge first = nomEdgesWithDistance.First.First;
                    // An edge counts only if neither it nor its modeler edge is deleted, and its
                    // body belongs to this body set. One problem area is made per body set.
                    if (!first.IsDeleted && !first.ModelerEdge.IsDeleted && body.Contains(first.GetParent<INominalBody>()))
                    {
                        overlaidEdges.Add(first);
                    }

                    INominalEdge second = nomEdgesWithDistance.First.Second;
                    if (!second.IsDeleted && !second.ModelerEdge.IsDeleted && body.Contains(second.GetParent<INominalBody>()))
                    {
                        overlaidEdges.Add(second);
                    }
                }

                // Body sets with no surviving edges produce no problem area.
                if (overlaidEdges.Count > 0)
                {
                    problemAreas.Add(new StitchableEdgeProblemArea(RootProblemArea, overlaidEdges, this));
                }
            }

            return problemAreas;
        }

        /// <summary>
        /// <see cref="OblaLio.UserInterface.IHandler.InitializeToolOptions">see
        /// description in base class</see>
        /// </summary>
        /// <param name="optionsPanel">The panel that will contain the options.</param>
        /// <param name="enable"></param>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            // Any panel toggle resets the cache, so the next search always recomputes.
            _prevMaxGap = -1;
            ClearCachedStitchInfo();
            if (enable)
            {
                optionsGroup = new StitchOptionsPanelGroup(optionsPanel, this);

                optionsGroup.DistanceInput.SetValue(maxGap);
                // The lower bound is the modeler's length accuracy. A zero gap cannot be entered
                // here, although the HUD field allows 0.
                optionsGroup.DistanceInput.MinimumValue = Accuracy.LengthAccuracy;
                optionsGroup.DistanceInput.DecimalPlaces = 5;
            }
            else
            {
                // On disable the panel value becomes the static maxGap before the panel is
                // disposed below.
                maxGap = optionsGroup.DistanceInput.Value;
            }

            if (enable)
            {
                optionsGroup.ValueChanged += new InputValueChangedEventHandler(optionsGroup_ValueChanged);
            }
            else
            {
                optionsGroup.ValueChanged -= new InputValueChangedEventHandler(optionsGroup_ValueChanged);
            }
            if (!enable)
            {
                optionsGroup.Dispose();
            }
        }

        /// <summary>
        /// Handles a change to the value of the option group <see cref="optionsGroup"/>
        /// </summary>
        /// <param name="sender">The object sending the notification</param>
        /// <param name="e">Any additional data related to the notification</param>
        public void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            maxGap = optionsGroup.DistanceInput.Value;
            UpdateProblemAreas(true);
        }

        private void CaeFixStitchCheckForCoincidence_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            // Changing the coincidence option changes which pairs exist, so the edge cache is
            // cleared before the refresh.
            findCoincidentSurfaces = !findCoincidentSurfaces;
            ClearCachedStitchInfo();
            UpdateProblemAreas(true);
        }

        private void CaeFixStitchCheckForCoincidence_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = findCoincidentSurfaces;
        }

        private void CaeFixStitchWithinComponents_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            stitchWithinComponents = !stitchWithinComponents;
            // Toggling within-components changes which pairs exist, so the cache is dropped before
            // the refresh.
            _previousStitchableEdges = null;
            _previousStitchableBodySets = null;
            UpdateProblemAreas(true);
        }

        private void CaeFixStitchWithinComponents_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = stitchWithinComponents;
        }
        #region Protected Methods

        /// <summary>
        /// <see cref="OblaLio.UserInterface.BaseFixHandler.PickBoxFilter">see
        /// description in base class</see>
        /// </summary>
        public override PickBoxFilter PickBoxFilter
        {
            get
            {
                return PickBox.Default3DFilter | PickBox.Default2DFilter;
            }
        }

        protected override void FixComplete()
        {
            base.FixComplete();
            ClearCachedStitchInfo();
        }

        /// <summary>
        /// Fixes a single problem area.
        /// </summary>
        /// <param name="problemArea">the problem area to fix.</param>
        protected override IFixCommand Fix(IProblemArea problemArea)
        {
            if (!problemArea.IsAlive)
            {
                return null;
            }

            // Areas that supply their own command are fixed that way. Everything else is
            // restitched from all the bodies the area touches.
            IProvideFixCommand fixProblemArea = problemArea as IProvideFixCommand;
            if (fixProblemArea != null)
            {
                return fixProblemArea.Fix();
            }

            // The cache is cleared before stitching because the fix changes the geometry.
            ClearCachedStitchInfo();

            // if there are two or more bodies involved - we can stitch them together
            return Fix(problemArea.AllBodies.Select(b => new SelectionPoint(b, null)).ToList(), false);
        }

        protected void ClearCachedStitchInfo()
        {
            _previousStitchableEdges = null;
            _previousStitchableBodySets = null;
        }

        /// <summary>
        /// Fixes a collection of selected items.
        /// </summary>
        /// <param name="selectionPoints">The items to fix.</param>
        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            return Fix(selectionPoints, true);
        }

        private IFixCommand Fix(ICollection<SelectionPoint> points, bool allowMultipleBodies)
        {
            Set<INominalBody> bodies = new Set<INominalBody>();
            Set<SelectionPoint> bodySelectionPoints = new Set<SelectionPoint>();
            foreach (SelectionPoint point in points)
            {
                IEvaluation nominalTarget = point.Target;
                if (nominalTarget.IsDeleted)
                {
                    continue;
                }

                // Each body is taken once, however many of its parts were selected. Deleted
                // targets are skipped.
                INominalBody nominalBody = nominalTarget.GetParentOrSelf<INominalBody>();
                if (nominalBody != null && !bodies.Contains(nominalBody))
                {
                    bodies.Add(nominalBody);
                    bodySelectionPoints.Add(new SelectionPoint(
                       nominalBody, nominalTarget is INominalBody ? point.SelectionInfo : point.SelectionInfo.CopyRayInfo(true)));
                }
            }

            // Reuses the sew handle from the last search, which may be null or out of date if no
            // search ran.
            return new StitchWithToleranceCommand(Window, bodySelectionPoints,
                maxGap, allowMultipleBodies, findCoincidentSurfaces, stitchWithinComponents) { SewHandle = SewHandle };
        }

        protected override FixArrayCommand FixWrapper(List<IFixCommand> commands, ICollection<ICollection<SelectionPoint>> excludedAreas)
        {
            return new StitchWithToleranceCommandWraper(commands, ShowPopupProgressForm, excludedAreas);
        }

        /// <summary>
        /// <see cref="OblaLio.UserInterface.FixToolHandler.IsValidSelection">see
        /// description in base class</see>.
        /// </summary>
        /// <param name="selection">The selection</param>
        /// <returns>true if the selection is a valid starting point in stitching</returns>
        protected override bool IsValidSelection(IEvaluation selection)
        {
            INominalBody body = selection as INominalBody;

            // Open bodies, edges with one face, and faces with laminar edges are valid starts.
            // Each is checked on its master occurrence.
            if (body != null && !Occurrence.GetMaster<INominalBody>(body).Form.Body.IsClosedBody) return true;

            INominalEdge edge = selection as INominalEdge;

            if (edge != null && Occurrence.GetMaster<INominalEdge>(edge).Faces.Count == 1) return true;

            INominalFace design = selection as INominalFace;

            if (design != null && Occurrence.GetMaster<INominalFace>(design).ModelerFace.GetLaminarEdges().Count > 0) return true;

            return false;
        }


        /// <summary>
        /// The hint retrieved after a pre-selection has been made on the model.
        /// </summary>
        protected override string PostHint()
        {
            // These checks run in priority order. A held Control key in geometry mode comes first,
            // and "no problems" is the fallback.
            if (Mode == SelectMode.SelectGeometry && ModifierKeyHelper.IsPressed(Keys.Control))
            {
                return Properties.HintResources.CaeStitchGeometryCtrlSelect;

            }
            if (Mode == SelectMode.SelectGeometry && CurrentContext.Selection.Count > 0)
            {
                return Properties.HintResources.CaeStitchComplete;
            }
            if (Mode == SelectMode.SelectGeometry)
            {
                return Properties.HintResources.CaeStitchGeometrySelect;
            }
            if (CurrentContext.Preselection != null)
            {
                return Properties.HintResources.CaeStitchPreSelect;
            }
            if (SelectedProblemAreas.Count > 0)
            {
                return Properties.HintResources.CaeStitchComplete;
            }
            if (ProblemAreas.Count > 0)
            {
                return Properties.HintResources.CaeStitchSelect;
            }

            return Properties.HintResources.CaeStitchNoProblems;
        }

        /// <summary>
        /// The hint retrieved before selection, when an active tool is selected. 
        /// </summary>
        protected override string PreHint()
        {
            if (ProblemAreas.Count == 1)
            {
                return Properties.HintResources.CaeStitchPreHintSingle;
            }

            if (ProblemAreas.Count > 0)
            {
                return string.Format(Properties.HintResources.CaeStitchPreHintPlural, ProblemAreas.Count);
            }

            return string.Empty;
        }

        /// <summary>
        /// Determines if a modal progress form should be shown while the
        /// magnifier is fixing problems.
        /// </summary>
        /// <value><c>true</c> if a modal form is to be show, or
        /// <c>false</c> otherwise.</value>
        protected override bool ShowPopupProgressForm
        {
            get
            {
                return true;
            }
        }

        public double MaxGap
        {
            get
            {
                return maxGap;
            }
        }

        /// <summary>
        /// Backed by a static field, so the value is shared by every handler.
        /// </summary>
        internal double PrimaryDistanceValue
        {
            get
            {
                return primaryDistanceValue;
            }
            set
            {
                primaryDistanceValue = value;
            }
        }

        #endregion
    }
}
