using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexDropdownSlider" /> types to UI automation.
    /// </summary>
    public class MelmedexDropdownSliderAutomationPeer : MelmedexSliderAutomationPeer, IExpandCollapseProvider
    {
        #region Fields (1)

        /// <summary>
        /// Kept so the expand and collapse calls can read and set the slider's open state.
        /// </summary>
        private MelmedexDropdownSlider _slider;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexDropdownSliderAutomationPeer" /> class.
        /// </summary>
        public MelmedexDropdownSliderAutomationPeer(MelmedexDropdownSlider slider) : base(slider)
        {
            _slider = slider;
        }

        #endregion Constructors

        #region Properties (1)

        /// <summary>
        /// Gets the state of the element: expanded or collapsed.
        /// </summary>
        public ExpandCollapseState ExpandCollapseState => StateConverters.Convert(_slider.IsOpen);

        #endregion Properties

        #region Methods (3)

        // Public Methods (3) 

        /// <summary>
        /// Hides all nodes, controls, or content that are descendants of the control.
        /// </summary>
        public void Collapse()
        {
            _slider.IsOpen = false;
        }

        /// <summary>
        /// Displays all child nodes, controls, or content of the control.
        /// </summary>
        public void Expand()
        {
            // Setting IsOpen here works just like the user opening the dropdown, and value
            // patterns still come from the slider peer.
            _slider.IsOpen = true;
        }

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
            // Expand-collapse is answered here; range value and other patterns come from the
            // slider peer.
            if (patternInterface == PatternInterface.ExpandCollapse)
                return this;

            return base.GetPattern(patternInterface);
        }

        #endregion Methods
    }
}
