using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Data;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexNumericComboBox" /> types to UI automation.
    /// </summary>
    public class MelmedexNumericComboBoxAutomationPeer : MelmedexNumericTextBoxAutomationPeer, IValueProvider
    {
        #region Fields (1)

        /// <summary>
        /// The combo's own reference, kept in addition to the base class's field.
        /// </summary>
        private MelmedexNumericTextBox _textBox;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexNumericComboBoxAutomationPeer" /> class.
        /// </summary>
        public MelmedexNumericComboBoxAutomationPeer(MelmedexNumericComboBox textBox) : base(textBox)
        {
            _textBox = textBox;
        }

        #endregion Constructors

        #region Methods (1)

        #region Public Methods (1) 

        /// <summary>
        /// Sets the value of a control.
        /// </summary>
        /// <param name="value">The value to set.</param>
        public override void SetValue(string value)
        {
            if (IsReadOnly)
                throw new ElementNotEnabledException();

            // Text is written to the inner text box first, then the binding is pushed.
            _textBox.TextBox.Text = value;
            // The combo's inner text box binds ValueTextProperty rather than Text, so that binding
            // is the one flushed here.
            var expression = BindingOperations.GetBindingExpression(_textBox.TextBox, MelmedexNumericComboTextBox.ValueTextProperty);

            // GetBindingExpression returns null when that property has no binding.
            if (expression != null && expression.IsDirty)
                expression.UpdateSource();
        }
        #endregion
        #endregion Methods
    }
}
