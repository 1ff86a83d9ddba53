using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexRangeSlider" /> types to UI automation.
    /// </summary>
    public class MelmedexRangeSliderAutomationPeer : UIElementAutomationPeer, IValueProvider
    {
        #region Fields (2)

        /// <summary>
        /// One converter is shared by all instances; the invariant-culture calls keep a comma as
        /// the separator between the two numbers.
        /// </summary>
        private static readonly PointConverter _converter = new PointConverter();
        /// <summary>
        /// Kept so the value can read and set the low and high ends of the range.
        /// </summary>
        private MelmedexRangeSlider _slider;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexRangeSliderAutomationPeer" /> class.
        /// </summary>
        public MelmedexRangeSliderAutomationPeer(MelmedexRangeSlider owner) : base(owner)
        {
            _slider = owner;
        }

        #endregion Constructors

        #region Properties (2)

        /// <summary>
        /// Gets the value of the control.
        /// </summary>
        public string Value => _converter.ConvertToInvariantString(new Point(_slider.LowValue, _slider.HighValue));

        /// <summary>
        /// Gets a value indicating whether the value of a control is read-only.
        /// </summary>
        public bool IsReadOnly => false;

        #endregion Properties

        #region Methods (2)

        // Public Methods (2) 

        /// <summary>
        /// Gets the control pattern that is associated with the specified
        /// <see cref="T:System.Windows.Automation.Peers.PatternInterface" />.
        /// Called by the <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetPattern" /> methods.
        /// </summary>
        /// <param name="patternInterface">
        /// A value from the enumeration.
        /// </param>
        /// <returns>
        /// The object that supports the specified pattern, or null if unsupported.
        /// </returns>
        public override object GetPattern(PatternInterface patternInterface)
        {
            if (patternInterface == PatternInterface.Value)
                return this;

            return base.GetPattern(patternInterface);
        }

        /// <summary>
        /// Sets the value of a control.
        /// </summary>
        /// <param name="value">The value to set.</param>
        public void SetValue(string value)
        {
            // Text that cannot be parsed as a point makes the converter throw, and the exception
            // reaches the caller.
            object objValue = _converter.ConvertFromInvariantString(value);
            // Anything that is not a point leaves both ends unchanged.
            if (objValue is Point)
            {
                Point point = (Point)objValue;

                // Low is set before high, so with the slider's own checks a new range above the
                // current high may not land as given.
                _slider.LowValue = point.X;
                _slider.HighValue = point.Y;
            }
        }

        #endregion Methods
    }
}
