using System.Windows.Forms;

using OblaLio.Commands;
using OblaLio.Core.Design;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Tools;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Persistent tool option class that supports spin input with units.
    /// </summary>
    internal class SpinInputPersistentToolOption : PersistentToolOption<double>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SpinInputPersistentToolOption"/> class.
        /// </summary>
        /// <param name="optionName">
        /// The name under which the value of this option is persisted.
        /// </param>
        /// <param name="defaultValue">
        /// The default value for the persisted option.
        /// </param>
        /// <param name="persist">
        /// If true, this option will attempt to persist its value,
        /// otherwise the option will only persist the value per instance.
        /// </param>
        public SpinInputPersistentToolOption(string optionName, double defaultValue, bool persist = true) : base(optionName, defaultValue, persist)
        {
        }

        /// <summary>
        /// Transfers the persisted option value back and forth between the current option
        /// class and the specified <paramref name="spinInput"/> when the value on the input
        /// has been enabled or disabled.
        /// </summary>
        /// <param name="parent">
        /// The object that owns the specified <paramref name="spinInput"/>,
        /// usually this would be the tool handler.
        /// </param>
        /// <param name="spinInput">
        /// The spin input whose value has been enabled or disabled.
        /// </param>
        /// <param name="isEnabled">
        /// If true, then the spin input has been enabled.
        /// </param>
        public void TransferValue(object parent, ISpinInputOption spinInput, bool isEnabled)
        {
            // Capture the value the user left on the spin input before the base transfer runs, so
            // that value is the one persisted when the input is disabled.
            if ((isEnabled == false) && (spinInput != null))
            {
                this.CurrentValue = spinInput.Value;
            }

            // The base transfer must sit between the two steps: after the capture on disable, and
            // before the input is refreshed on enable.
            this.TransferValue(parent, isEnabled);

            // Refresh the input only after the base transfer, so the input shows the persisted
            // value rather than the one from the previous instance.
            if ((isEnabled == true) && (spinInput != null))
            {
                spinInput.SetValue(this.CurrentValue);
            }
        }

        /// <summary>
        /// Transfers the persisted option value back and forth between the current option
        /// class and the specified <paramref name="textInput"/> when the value on the input
        /// has been enabled or disabled.
        /// </summary>
        /// <param name="parent">
        /// The object that owns the specified <paramref name="textInput"/>,
        /// usually this would be the tool handler.
        /// </param>
        /// <param name="textInput">
        /// The text input whose value has been enabled or disabled.
        /// </param>
        /// <param name="isEnabled">
        /// If true, then the text input has been enabled.
        /// </param>
        public void TransferValue(object parent, TextInput textInput, bool isEnabled)
        {
            // Unlike the spin input overload, this one has no null check, so textInput must not be
            // null.
            if (isEnabled == false)
            {
                this.CurrentValue = textInput.Value;
            }

            // Same order as the spin input overload: capture on disable, transfer, then push the
            // result back to the input on enable.
            this.TransferValue(parent, isEnabled);

            if (isEnabled == true)
            {
                // Push the persisted value onto the text input once the base transfer has loaded
                // it.
                textInput.SetValue(this.CurrentValue);
            }
        }
    }
}
