using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    using IComponent = System.ComponentModel.IComponent;
    /// <summary>
    /// Shared helpers for tool option panels. They wire keyboard and focus handlers onto editable
    /// combo boxes and turn a typed value into a command on the active window.
    /// </summary>
    public static class OptionsPanelHelper
    {
        #region Methods

        /// <summary>
        /// Helper method to attach the Keypress and lost focus handlers to ComboBoxEx controls which have
        /// their drop down style set to DropDown.  This is necessary in order to handle keyboard events properly.
        /// </summary>
        /// <param name="comboBox">The combo box.</param>
        /// <param name="keyPressHandler">The keypress handler.</param>
        /// <param name="lostFocusHandler">The lost focus handler.</param>
        public static void AttachKeypressHandlersToOptionsPanelComboBox(ComboBoxItem comboBox, KeyPressEventHandler keyPressHandler, EventHandler lostFocusHandler)
        {
            // A null combo box is ignored, so callers can pass a field that may not exist yet.
            if (comboBox == null) { return; }

            // Only a combo box with no items yet gets wired. Once items exist the call does
            // nothing, so calling it again on a filled combo box adds no second handler.
            if (comboBox.Items.Count != 0) { return; }

            // Set the DropDownStyle to DropDown and attach the command execution just once
            comboBox.DropDownStyle = ComboBoxStyle.DropDown;

            // Attach the keypress event to fire when the user has pressed the enter key - this enables interaction by keyboard input
            AttachKeypressHandlersToOptionsPanelComboBox(comboBox.ComboBoxEx, keyPressHandler, lostFocusHandler);
        }

        /// <summary>
        /// Helper method to attach the Keypress and lost focus handlers to ComboBoxEx controls which have
        /// their drop down style set to DropDown.  This is necessary in order to handle keyboard events properly.
        /// </summary>
        /// <param name="comboBoxEx">The ComboBoxEx</param>
        /// <param name="keyPressHandler">The keypress handler.</param>
        /// <param name="lostFocusHandler">The lost focus handler.</param>
        public static void AttachKeypressHandlersToOptionsPanelComboBox(ComboBoxEx comboBoxEx, KeyPressEventHandler keyPressHandler, EventHandler lostFocusHandler)
        {
            // A null ComboBoxEx is ignored and nothing is attached.
            if (comboBoxEx == null) { return; }

            // Attach the keypress event to fire when the user has pressed the enter key - this enables interaction by keyboard input
            comboBoxEx.KeyPress += keyPressHandler;

            // Attach the text change event to fire when the user looses focus
            comboBoxEx.LostFocus += lostFocusHandler;

            // Detach event handler on dispose
            comboBoxEx.Disposed += (a, b) =>
            {
                // The lambda holds both handlers, so the same delegates are removed when the
                // control is disposed.
                comboBoxEx.KeyPress -= keyPressHandler;
                comboBoxEx.LostFocus -= lostFocusHandler;
            };
        }

        /// <summary>
        /// Helper method to attach the Keypress handler to combo boxes which have their drop down style
        /// set to DropDown.  This is necessary in order to handle keyboard events properly.
        /// </summary>
        /// <param name="component">The combo box 'sender' object.</param>
        /// <param name="keyPressHandler">The keypress handler.</param>
        public static void AttachKeypressHandlersToOptionsPanelComboBoxWhenAdded(IComponent component, KeyPressEventHandler keyPressHandler)
        {
            // The "as" cast gives null for anything that is not a ComboBoxItem, and the overload
            // then returns without attaching anything.
            AttachKeypressHandlersToOptionsPanelComboBoxWhenAdded(component as ComboBoxItem, keyPressHandler);
        }

        /// <summary>
        /// Helper method to attach the Keypress handler to combo boxes which have their drop down style
        /// set to DropDown.  This is necessary in order to handle keyboard events properly.
        /// </summary>
        /// <param name="comboBoxItem">The ComboBoxItem</param>
        /// <param name="keyPressHandler">The keypress handler.</param>
        public static void AttachKeypressHandlersToOptionsPanelComboBoxWhenAdded(ComboBoxItem comboBoxItem, KeyPressEventHandler keyPressHandler)
        {
            // A null item is ignored. A combo box that already has items is left untouched, so no
            // second KeyPress handler is added.
            if (comboBoxItem == null) { return; }

            // The combo box may not have been initialized yet
            if (comboBoxItem.Items.Count == 0)
            {
                // Set the DropDownStyle to DropDown and attach the command execution just once
                comboBoxItem.DropDownStyle = ComboBoxStyle.DropDown;

                // Attach the keypress event to fire when the user has pressed the enter key - this enables interaction by keyboard input
                comboBoxItem.ComboBoxEx.KeyPress += keyPressHandler;

                // Detach event handler on dispose
                comboBoxItem.ComboBoxEx.Disposed += (a, b) => { comboBoxItem.ComboBoxEx.KeyPress -= keyPressHandler; };
            }
        }

        /// <summary>
        /// Allows a value-setting command to be executed from an option panel.
        /// </summary>
        /// <typeparam name="TCommand">The type of command to execute.</typeparam>
        /// <param name="tool">The tool.</param>
        /// <param name="sender">The object that is sending the command.</param>
        /// <param name="existingValue">The existing text/value of the sender object.</param>
        /// <param name="disableExecute">Used to specify whether the command should be executed.</param>
        public static void ExecuteSetValueCommand<TCommand>(WindowTool tool, IComponent sender, string existingValue, Flag disableExecute) where TCommand : WindowCommand, ICommand, IJournalCommand
        {
            // This reads tool.Window without a null check, so tool must not be null.
            if (sender == null) { return; }
            if (tool.Window == null) { return; }
            // Commands run only when the tool's window is the active interaction window, so a
            // panel event from another window changes nothing.
            if (InteractionWindow.ActiveWindow == null || InteractionWindow.ActiveWindow != tool.Window) { return; }

            // While disableExecute is set, the call returns. The using block below sets it during
            // execution, so a handler fired from inside the command does not start a second one.
            if (disableExecute) { return; }

            // Protect against multiple executions
            using (new SetFlag(disableExecute, true, true))
            {
                // A sender that is neither ComboBoxEx nor ComboBoxItem leaves this null and
                // returns at the empty check.
                string currentValue = null;

                // Set the current value
                if (sender is ComboBoxEx) { currentValue = (sender as ComboBoxEx).Text; }
                else if (sender is ComboBoxItem) { currentValue = (sender as ComboBoxItem).Text; }

                // Currently for use with ComboBoxes only
                if (string.IsNullOrEmpty(currentValue)) { return; }

                // Make sure that the existing value to be set is not identical to the current combo box value
                if (existingValue == (string)currentValue) { return; }

                // Execute the command
                try
                {
                    // TCommand needs a constructor taking (window, string). If it has none, or the
                    // command fails, the exception is only written to debug output and the value
                    // is not applied.
                    TCommand command = (TCommand)Activator.CreateInstance(typeof(TCommand), tool.Window, currentValue);
                    Session.Current.ExecuteCommand(command);
                }
                catch (Exception e) { System.Diagnostics.Debug.WriteLine(e.Message); }
            }
        }

        #endregion Methods
    }
}
