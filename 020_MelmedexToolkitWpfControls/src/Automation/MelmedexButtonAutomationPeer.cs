using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexButton" /> types to UI automation; a toggle button also offers the toggle pattern.
    /// </summary>
    public class MelmedexButtonAutomationPeer : ButtonAutomationPeer, IToggleProvider
    {
        private readonly MelmedexButton _button;

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexButtonAutomationPeer" /> class.
        /// </summary>
        public MelmedexButtonAutomationPeer(MelmedexButton owner) : base(owner)
        {
            _button = owner;
        }

        /// <summary>
        /// Gets the checked state of the button.
        /// </summary>
        public virtual ToggleState ToggleState => _button.IsChecked ? ToggleState.On : ToggleState.Off;

        /// <summary>
        /// Toggles the button as a click does.
        /// </summary>
        public void Toggle()
        {
            _button.Toggle();
        }

        /// <summary>
        /// Offers the toggle pattern while the button is a toggle; every other pattern comes from the button peer.
        /// </summary>
        public override object GetPattern(PatternInterface patternInterface)
        {
            if (patternInterface == PatternInterface.Toggle && _button.IsToggle)
                return this;

            return base.GetPattern(patternInterface);
        }
    }
}
