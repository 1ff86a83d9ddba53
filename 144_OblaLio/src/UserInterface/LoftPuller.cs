/*
 * Sets up the blend (loft) pull mode by delegating to a LoftAggregator. SetupHandles adds one
 * LoftHandle and starts or continues lofting. The full-pull, validity and interruption queries are
 * answered by the aggregator, and disposal releases it.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    internal class LoftPuller : BasePuller
    {
        private LoftAggregator loftAggr;

        public LoftPuller(PullTool tool)
            : base(tool)
        {
        }

        /// <summary>
        /// The finally block always clears the aggregator reference and runs the base disposal,
        /// even if disposing the aggregator throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && loftAggr != null)
                    loftAggr.Dispose();
            }
            finally
            {
                loftAggr = null;
                base.Dispose(disposing);
            }
        }

        public override void SetupHandles()
        {
            base.SetupHandles();
            // The early return keeps repeated calls from adding a second LoftHandle.
            if (Handles.Count > 0) return; //Prevent adding the same PullHandle several times.
            // Nothing is lofted when the selected or preselected box is empty.
            if (SelectionCache.SelectedOrPreselectedOrientedBox.Box.IsEmpty) return;
            Handles.Add(new LoftHandle(Window, loftAggr));
            loftAggr.StartOrContinueLofting();
        }

        public override bool IgnorePreselection
        {
            get { return Tool.SelectionCache.Selection.Count > 0; } //Use detected faces if nothing is selected else use the selected objects.
        }

        public override string Text
        {
            get { return HintResources.BlendObjects; }
        }

        /// <summary>
        /// Offset pulls produce no command in this mode; the loft is built through the aggregator
        /// instead.
        /// </summary>
        public override ICommand Pull(IInteractionHandler handle, double offset, PullResults pullResults)
        {
            return null;
        }

        public override bool IsFullPullEnabled
        {
            get { return true; }
        }

        public override bool TryFullPull()
        {
            return loftAggr.CompleteLoft();
        }

        public override PullAction Action
        {
            get { return PullAction.Loft; }
        }

        /// <summary>
        /// Turns the tool's BlendFaces option off after the aggregator is released.
        /// </summary>
        public void CancelLofting()
        {
            loftAggr.Dispose();
            loftAggr = null;
            Tool.Options.BlendFaces = false;
        }

        public void ChangeOptions()
        {
            loftAggr.AdjustShape(LoftHelper.ChangeType.Adjust);
        }

        public bool IsValidTarget(IEvaluation target)
        {
            return loftAggr.IsLoftable(target);
        }

        public bool RudelyInterrupted()
        {
            return loftAggr.RudelyInterrupted();
        }

        public int SectionCount
        {
            // Reports zero sections once the aggregator is gone.
            get { return loftAggr == null ? 0 : loftAggr.SectionCount; }
        }

        public bool InLastUndo
        {
            get { return !IsDisposed && loftAggr != null && loftAggr.InLastUndo; }
        }
    }
}
