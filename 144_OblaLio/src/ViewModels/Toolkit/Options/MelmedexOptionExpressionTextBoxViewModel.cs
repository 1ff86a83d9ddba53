/*
 * A text box whose text is checked by PreValidate handlers before it is accepted. A handler can
 * change the text through NewValue or reject it, and a rejection throws a FormatException that
 * names the label. Both user edits and code sets take this path.
 */
using System;
using System.ComponentModel;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Toolkit.Options
{
    internal class MelmedexOptionExpressionTextBoxViewModel : MelmedexOptionTextBoxViewModel
    {
        private readonly string _name;
        private string _prevValue;

        public MelmedexOptionExpressionTextBoxViewModel(string label, string journalActionName, IHasIsActive hasIsActive)
            :base(label, journalActionName, hasIsActive)
        {
            _name = label;
        }
        protected override void TextBoxPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.TextBoxPropertyChanged(sender, e);

            // Only Text changes count, and changes made while the text box is being written from
            // the Value setter are skipped, so setting _textBox.Text below does not call Value
            // again.
            if (e.PropertyName != "Text")
                return;
            if (_settingValue.Value)
                return;
            Value = _textBox.Text;
        }

        public override string Value
        {
            get { return base.Value; }
            set
            {
                // The setter does nothing after disposal or while a set is already in progress.
                if (_disposed || (bool)_settingValue)
                    return;
                using (new SetFlag(_settingValue, true, true))
                {
                    var e = new ExpressionPreValidationEventArgs(value) { IsUserModified = true };
                    // Handlers run only when the text differs from the last accepted value, so
                    // repeating the same text does not check it again.
                    if (_prevValue != value)
                    {
                        PreValidate?.Invoke(this, e);
                    }
                    if (!e.IsValid)
                        throw new FormatException("Invalid " + _name);

                    // The accepted text may be the handler's NewValue, not the typed text, and
                    // that is what the box then shows.
                    _prevValue = e.NewValue;
                    _textBox.Text = e.NewValue;
                }
            }
        }

        public event EventHandler<ExpressionPreValidationEventArgs> PreValidate;
    }
}
