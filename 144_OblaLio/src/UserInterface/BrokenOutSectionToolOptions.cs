namespace OblaLio.UserInterface
{
    /// <summary>
    /// A class for storing user options in the broken out section tool panel.
    /// </summary>
    public class BrokenOutSectionToolOptions
    {
        #region Fields

        /// <summary>
        /// These two flags are independent. Nothing here keeps them exclusive, so both can be set
        /// true through the properties.
        /// </summary>
        bool sketchCircle;
        bool sketchSpline;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BrokenOutSectionToolOptions"/> class.
        /// </summary>
        public BrokenOutSectionToolOptions()
        {
            // The constructor goes through Reset, so a new instance and a reset one start with the
            // same defaults.
            Reset();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public void Reset()
        {
            // Defaults are circle on and spline off.
            sketchCircle = true;
            sketchSpline = false;
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether to sketch a circle.
        /// </summary>
        /// <value><c>true</c> if to sketch a circle; otherwise, <c>false</c>.</value>
        public bool SketchCircle { get { return sketchCircle; } set { sketchCircle = value; } }

        /// <summary>
        /// Gets or sets a value indicating whether to sketch a spline.
        /// </summary>
        /// <value><c>true</c> if to sketch a spline; otherwise, <c>false</c>.</value>
        public bool SketchSpline { get { return sketchSpline; } set { sketchSpline = value; } }

        #endregion Properties
    }
}
