using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Data;

using System.Windows.Automation.Provider;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexNumericTextBox" /> types to UI automation.
    /// </summary>
    public class MelmedexNumericTextBoxAutomationPeer : RangeBaseAutomationPeer, IValueProvider
    {
        #region Fields (1)

        /// <summary>
        /// Kept so the value, read-only flag and SetValue can reach the inner text box.
        /// </summary>
        private MelmedexNumericTextBox _textBox;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexNumericTextBoxAutomationPeer" /> class.
        /// </summary>
        public MelmedexNumericTextBoxAutomationPeer(MelmedexNumericTextBox textBox) : base(textBox)
        {
            _textBox = textBox;
        }

        #endregion Constructors

        #region Properties (2)

        /// <summary>
        /// Gets the value of the control.
        /// </summary>
        public string Value => _textBox.TextBox.Text;

        /// <summary>
        /// Gets a value indicating whether the value of a control is read-only.
        /// </summary>
        public bool IsReadOnly => _textBox.IsReadOnly;

        #endregion Properties

        #region Methods (3)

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
            // The value pattern is served here as text; range value and other patterns come from
            // the range peer.
            if (patternInterface == PatternInterface.Value)
                return this;

            return base.GetPattern(patternInterface);
        }


        /// <summary>
        /// Sets the value of a control.
        /// </summary>
        /// <param name="value">The value to set.</param>
        public virtual void SetValue(string value)
        {
            if (IsReadOnly)
                throw new ElementNotEnabledException();

            // Text is written first, so the dirty check below sees the change.
            _textBox.TextBox.Text = value;
            // GetBindingExpression returns null when Text has no binding.
            var expression = BindingOperations.GetBindingExpression(_textBox.TextBox, TextBox.TextProperty);

            // The source is pushed at once, so the bound value changes without waiting for focus
            // to leave the control.
            if (expression != null && expression.IsDirty)
                expression.UpdateSource();
        }

        // Protected Methods (1) 

        /// <summary>
        /// When overridden in a derived class, is called by
        /// <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetAutomationControlType" />
        /// </summary>
        /// <returns>The edit control type.</returns>
        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            // Reported as an edit field even though the base peer is a range peer.
            return AutomationControlType.Edit;
        }

        #endregion Methods
    }
}
