using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Journal;

namespace OblaLio.UserInterface
{
    #region SelectionMakeCrossSectionWorkflowManager
    // Quick workflow for making a section cut for a selected section arrow.
    public class SelectionMakeCrossSectionWorkflowManager : MakeCrossSectionWorkflowManager
    {
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set { base.IsEnabled = value; }
        }

        public override CrossSectionViewToolSelectionMode SelectionMode
        {
            get { return CrossSectionViewToolSelectionMode.DrawingViews; }
            set { } // Ignore the value, since we're /always/ doing SelectionMode.DrawingViews.
        }

        public override CrossSectionViewToolArrowPlacementMode ArrowPlacementMode
        {
            get { return CrossSectionViewToolArrowPlacementMode.VerticalToSheet; }
            set { } // Ignore the value, since we always want to place the arrows on the sheet.
        }

        public override CrossSectionViewToolViewPlacementMode ViewPlacementMode
        {
            get { return CrossSectionViewToolViewPlacementMode.General; }
            set { } // Ignore the value, since we always want to add the view using General placement.
        }

        bool makeTotal = false;
        public override bool MakeTotalCrossSection
        {
            get { return makeTotal; }
            set { makeTotal = value; }
        }

        /// <summary>
        /// Returns null when the window or evaluation is missing, or when the selection is not on a
        /// section arrow that has an entry in its view's section info table.
        /// </summary>
        public static SelectionMakeCrossSectionWorkflowManager TryCreate(IInteractionWindow window, IEvaluation eval, bool enable)
        {
            if (window == null || eval == null)
                return null;

            // The flip flag is passed on as MakeTotalCrossSection: a total section is made only
            // when the arrow's section info has a SideFlip.
            bool enableFlip = false;
            // Ensure that the selection is on a cross selection arrow.
            ICrossSectionArrow arrow = eval.GetParentOrSelf<ICrossSectionArrow>();
            if (arrow == null)
            {
                enableFlip = false;
                return null;
            }

            // Grab the cross section info and ensure that it's enabled for flipping.
            ICrossSection cs = arrow.CrossSection;
            IViewCrossSectionInfo info;
            // A null section or one missing from the table means no section view can be made, so
            // no manager is created.
            if (cs != null && arrow.CrossSectionView.CrossSectionInfoTable.TryGetValue(cs, out info))
                enableFlip = info.SideFlip != null;
            else
            {
                enableFlip = false;
                return null;
            }

            return new SelectionMakeCrossSectionWorkflowManager(window, eval, enable, enableFlip);
        }

        /// <summary>
        /// Private so that instances come only through TryCreate, which checks the arrow first.
        /// </summary>
        SelectionMakeCrossSectionWorkflowManager(IInteractionWindow window, IEvaluation eval, bool enable, bool makeTotal) : base(window, eval, enable)
        {
            this.makeTotal = makeTotal;
        }
    }
    #endregion
}
