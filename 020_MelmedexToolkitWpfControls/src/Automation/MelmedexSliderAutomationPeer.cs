using System.Windows.Automation.Peers;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexSlider" /> types to UI automation.
    /// </summary>
    public class MelmedexSliderAutomationPeer : SliderAutomationPeer
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexSliderAutomationPeer" /> class.
        /// </summary>
        public MelmedexSliderAutomationPeer(MelmedexSlider owner) : base(owner)
        {
        }

        #endregion Constructors
    }
}
