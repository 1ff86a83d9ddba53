/*
 * Builds a menu item that pairs a check box with a text input and keeps the check state in sync
 * with a named UI command. The factory looks up the command, builds the input and then calls
 * Initialize. Initialize attaches the command handlers and binds the check box item to the
 * command; Dispose detaches them again. Command execution toggles the state and raises the change
 * event. Command updates push that state back onto the command.
 */
using System;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class CheckBoxTextInput : CheckBoxTextInputBase
    {
        /// <summary>
        /// Name of the command that drives the check box; the command handlers and the item binding
        /// all use it.
        /// </summary>
        readonly string checkboxUICommandName;

        public static CheckBoxTextInput CreateSelfContained(IInputBaseParent parent, 
            SubItemsCollection parentSubItemsCollection,
            OptionValueType valueType, 
            IHasIsActive hasIsActive, 
            int index,
            string checkboxUICommandName)
        {
            // The command is looked up once, and the label lambda below captures it. Each time the
            // label is read, it shows the command's current Text.
            UICommand command = UICommandManager.Instance.GetUICommand(checkboxUICommandName);
            var checkboxInput  = new CheckBoxTextInput(parent, parentSubItemsCollection, valueType, hasIsActive, index, checkboxUICommandName,
                                      () => command.Text);

            // Initialize runs only after the constructor has finished, because it reads
            // checkboxUICommandName, which the derived constructor sets after the base constructor
            // has run.
            checkboxInput.Initialize();

            return checkboxInput;
        }

        /// <summary>
        /// A new input starts checked.
        /// </summary>
        bool isChecked = true;

        protected CheckBoxTextInput(IInputBaseParent parent,
                                 SubItemsCollection parentSubItemsCollection,
                                 OptionValueType valueType,
                                 IHasIsActive hasIsActive,
                                 int index,
                                 string checkboxUICommandName,
                                 OptionTextDelegate labelTextDelegate)
            : base(parent, parentSubItemsCollection, valueType, hasIsActive, index, labelTextDelegate, false, false)
        {
            this.checkboxUICommandName = checkboxUICommandName;
        }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                // Setting the same value again does nothing, so EnableControls runs only on a real
                // change.
                if (isChecked == value) return;
                isChecked = value;
                EnableControls(value);
            }
        }

        protected override void Initialize()
        {
            base.Initialize();
            // The handlers added here are removed in Dispose, so each input holds exactly one
            // registration for as long as it lives.
            SetCommandHandlers(true);
            UICommandManager.Instance.SetUICommand(CheckBoxItem, checkboxUICommandName);
        }

        protected override void Dispose(bool disposing)
        {
            // Handlers are detached only on explicit disposal, not when disposing is false.
            if (disposing) SetCommandHandlers(false);
            base.Dispose(disposing);
        }

        void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers(checkboxUICommandName,
                                               checkboxCommand_Execute,
                                               checkboxCommand_Update,
                                               add);
        }

        void checkboxCommand_Execute(object sender, EventArgs e)
        {
            // The field is flipped directly rather than through the Checked setter, so
            // EnableControls does not run here; listeners are told through OnCheckBoxChanged
            // instead.
            isChecked = !isChecked;
            OnCheckBoxChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Copies the stored state onto the sending command so that the bound check box shows the
        /// current value.
        /// </summary>
        void checkboxCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = isChecked;
        }
    }
}
