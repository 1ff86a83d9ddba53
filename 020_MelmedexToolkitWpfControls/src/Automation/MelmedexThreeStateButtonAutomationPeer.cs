using System.ComponentModel;
using System.Windows.Automation;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexThreeStateButton" /> types to UI automation, with its third (null) state.
    /// </summary>
    public class MelmedexThreeStateButtonAutomationPeer : MelmedexButtonAutomationPeer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexThreeStateButtonAutomationPeer" /> class.
        /// </summary>
        public MelmedexThreeStateButtonAutomationPeer(MelmedexButton owner) : base(owner)
        {
        }

        /// <summary>
        /// Gets the checked state of the button from the owner's own (three-state) IsChecked: null is the
        /// indeterminate state.
        /// </summary>
        public override ToggleState ToggleState
        {
            get
            {
                var isChecked = DependencyPropertyDescriptor.FromName("IsChecked", Owner.GetType(), Owner.GetType());
                var value = (bool?)Owner.GetValue(isChecked.DependencyProperty);
                return value == null ? ToggleState.Indeterminate : value == true ? ToggleState.On : ToggleState.Off;
            }
        }
    }
}
