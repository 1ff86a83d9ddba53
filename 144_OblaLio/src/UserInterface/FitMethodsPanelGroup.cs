/*
 * Options panel group with the fix header that keeps a reference to the curve-fitting tool it was
 * built for.
 */
using System.Drawing;
using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class FitMethodsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Set once by the constructor and kept for the group's lifetime.
        /// </summary>
        FitCurvesTool tool;

        public FitMethodsPanelGroup(IDynamicToolOptionsPanel panel, FitCurvesTool tool)
            : base(panel)
        {
            this.tool = tool;
        }

        #region UI

        protected override string HeaderText => (Properties.Resources.CaeToolPanelGroupFix);

        protected override Image HeaderImage => Properties.ImageResources.FixOptionsHeader16;

        #endregion
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
