/*
 * Shows stitchable edges as an edge problem area whose tint depends on whether the area is
 * excluded. Areas that are not excluded use red and excluded ones use green. Each state has a more
 * opaque variant for selection. Clone rebuilds the area with a null parent from the same edges and
 * selection controller.
 */
using System.Collections.Generic;
using System.Drawing;

using OblaLio;
using OblaLio.Geometry;
using OblaLio.Nominal;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A special edge problem area showing stitchable edges
    /// </summary>
    internal class StitchableEdgeProblemArea : EdgeProblemArea
    {
        #region Consts & Statics

        /// <summary>
        /// The first argument is the alpha on a 0 to 255 scale. Both selected colors are more
        /// opaque than their unselected ones: 55 over 15 for red and 60 over 35 for green.
        /// </summary>
        private static readonly Color problemColor = Color.FromArgb(15, Color.Red);
        private static readonly Color selectedProblemColor = Color.FromArgb(55, Color.Red);
        private static readonly Color excludedProblemColor = Color.FromArgb(35, Color.Green);
        private static readonly Color excludedSelectedProblemColor = Color.FromArgb(60, Color.Green);

        #endregion

        #region Constructors
        public StitchableEdgeProblemArea(UIObject parent, ICollection<INominalEdge> edges, IControlProblemAreaSelection selectionController)
            : base(parent, edges, selectionController)
        {
        }

        #endregion

        #region Properties

        protected override Color ProblemColor
        {
            get
            {
                // IsExcluded is read on every access, so the color follows the area's current
                // exclusion state.
                return this.IsExcluded ? excludedProblemColor : problemColor;
            }
        }
	protected override Color SelectedProblemColor
        {
            get
            {
                return this.IsExcluded ? excludedSelectedProblemColor : selectedProblemColor;
            }
        }

        #endregion

        #region IProblemArea Members
        public override IProblemArea Clone()
        {
            // The copy gets a null parent, with the current edges and selection controller.
            return new StitchableEdgeProblemArea(null, this.TypedEvals, this.SelectionController);
        }
        #endregion

    }
}
