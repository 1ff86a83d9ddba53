/*
 * Drives a combo box on a window's mini toolbar through a named UI command, with each subclass
 * supplying its items, initial value, validation and how a chosen value is applied. The
 * constructor registers the handlers for the command and Dispose removes them. Enabling, filling
 * and committing are done only when the window found by windowId is the active interaction window.
 * When a combo box is added, it is filled and its events are hooked. Picking an entry or pressing
 * Enter then runs CommitChange, which validates the value and passes it to ApplyValue.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using OblaLio.UICommands;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace OblaLio.UserInterface
{
    internal abstract class MiniToolbarComboBoxDriver : BaseComboBoxDriver
    {
        private readonly int windowId;
        private readonly string commandName;

        public MiniToolbarComboBoxDriver(int windowId, string commandName)
        {
            this.windowId = windowId;
            this.commandName = commandName;
            // Registration begins in the constructor, so handlers are live before subclass
            // construction finishes. Abstract members called from them must therefore not depend
            // on subclass state that is not yet set.
            SetCommandHandlers(true);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Handlers are removed only on an explicit Dispose; the finally block still lets
                // the base class clean up if removal throws.
                if (disposing)
                    SetCommandHandlers(false);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        protected abstract bool Enabled { get; }
        protected abstract string[] Items { get; }
        protected abstract string InitialValue { get; }
        protected abstract void ApplyValue(string value);
        protected abstract bool Validate(string value);

        protected bool IsActive { get { return Window == InteractionWindow.ActiveWindow; } }
        /// <summary>
        /// Looked up again on every access instead of stored, so IsActive compares the current
        /// lookup result with the active window.
        /// </summary>
        protected IInteractionWindow Window { get { return InteractionWindow.FindWindow(windowId); } }

        private void SetCommandHandlers(bool enable)
        {
            UICommandHelper.SetCommandHandlers(commandName, Execute, Update, ComponentAdded, enable);
        }

        private void Execute(object sender, UICommandEventArgs eventArgs)
        {
        }

        private void Update(object sender, EventArgs e)
        {
            // Several windows can have drivers for the same command, so only the active window's
            // driver decides the command's Enabled state.
            if (!IsActive)
                return;
            ((UICommand)sender).Enabled = Enabled;
        }

        private void ComponentAdded(object sender, UICommandEventArgs e)
        {
            // Only an empty combo box is handled. Once it is filled, a repeated add neither fills
            // it again nor hooks it again. If the window is inactive, the box is hooked but left
            // empty.
            if (e.Component is ComboBoxItem comboBox && comboBox.Items.Count == 0)
            {
                if (IsActive)
                {
                    comboBox.Items.AddRange(Items);
                    comboBox.Text = InitialValue;
                }
                ConnectComponent(comboBox);
            }
        }

        protected void ConnectComponent(ComboBoxItem comboBox)
        {
            // Removing the handlers before adding them keeps each event subscribed only once, even
            // when the same combo box is connected more than once.
            comboBox.ComboBoxEx.SelectionChangeCommitted -= comboBoxEx_SelectionChangeCommitted;
            comboBox.ComboBoxEx.KeyPress -= new KeyPressEventHandler(comboBoxEx_KeyPress);
            comboBox.ComboBoxEx.SelectionChangeCommitted += comboBoxEx_SelectionChangeCommitted;
            comboBox.ComboBoxEx.KeyPress += new KeyPressEventHandler(comboBoxEx_KeyPress);
            comboBox.ComboBoxEx.Disposed += (a, b) =>
                {
                    comboBox.ComboBoxEx.SelectionChangeCommitted -= comboBoxEx_SelectionChangeCommitted;
                    comboBox.ComboBoxEx.KeyPress -= new KeyPressEventHandler(comboBoxEx_KeyPress);
                };
        }

        private void comboBoxEx_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter commits and closes the toolbar. A selection made from the drop-down commits
            // and leaves it open.
            if (e.KeyChar == (char)Keys.Return)
                CommitChange((ComboBoxEx)sender, true);
        }

        private void comboBoxEx_SelectionChangeCommitted(object sender, EventArgs e)
        {
            CommitChange((ComboBoxEx)sender, false);
        }

        private void CommitChange(ComboBoxEx comboBox, bool hideAfterCommit)
        {
            if (!IsActive)
                return;

            try
            {
                string value;
                // A selected list entry wins over typed text. For example, if the user types 12
                // with nothing selected, value is 12.
                if (comboBox.SelectedItem != null)
                    value = comboBox.GetItemText(comboBox.SelectedItem);
                else
                    value = comboBox.Text;

                // Empty input and input that fails Validate are dropped without applying the value
                // or closing the toolbar.
                if (string.IsNullOrEmpty(value))
                    return;

                if (!Validate(value))
                    return;

                if (hideAfterCommit)
                {
                    // Clearing the items lets ComponentAdded fill the box again, because it only
                    // acts on a box whose item count is zero.
                    comboBox.Items.Clear();
                    Window.CloseMiniToolbar(null);
                }
                // Exceptions from ApplyValue are shown to the user by the catch below, so a value
                // that fails to apply does not pass unnoticed.
                ApplyValue(value);
            }
            catch (Exception ex)
            {
                UIMessageBox.Show(ex.Message, MessageBoxIcon.Error);
            }
        }

        public override string ToString()
        {
            // Produces the base text followed by each of "Disposed", the window and the command
            // name that applies, each with ", " after it.
            StringBuilder sb = new StringBuilder(base.ToString());
            sb.Append(": ");
            if (IsDisposed)
                sb.Append("Disposed, ");
            if (Window != null)
            {
                sb.Append(Window.ToString());
                sb.Append(", ");
            }
            if (commandName != null)
            {
                sb.Append(commandName);
                sb.Append(", ");
            }
            return sb.ToString();
        }
    }
}
