/*
 * Builds an options-panel group with two radio options, spline and circle, each created from a
 * resource key and added to the group's sub-items; both are exposed read-only so callers can read
 * or set them.
 */
using OblaLio.Properties;


namespace OblaLio.UserInterface
{
    /// <summary>
    /// Group builder to hold the check boxes for the sketch type 
    /// </summary>
    sealed class BrokenOutSketchTypeGroup : DynamicToolOptionsPanelGroupBuilder
    {
        #region Fields

        readonly ICheckBoxOption splineRadio;
        readonly ICheckBoxOption circleRadio;

        #endregion Fields

        #region Constructors

        public BrokenOutSketchTypeGroup(IDynamicToolOptionsPanel panel, IHasIsActive manager)
            : base(panel)
        {
            // Adding them in this order puts the spline option before the circle option in
            // SubItems.
            splineRadio = CreateRadioButton("BrokenOutSectionToolCreateSplineSketch");
            circleRadio = CreateRadioButton("BrokenOutSectionToolCreateCircleSketch");
            SubItems.Add(splineRadio);
            SubItems.Add(circleRadio);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The header reuses the detail view tool's sketch options group name.
        /// </summary>
        protected override string HeaderText => Resources.DetailViewToolSketchOptionsGroupName;
        protected override System.Drawing.Image HeaderImage => null;
        public ICheckBoxOption SplineRadio => splineRadio;
        public ICheckBoxOption CircleRadio => circleRadio;

        #endregion Properties
    }
}
