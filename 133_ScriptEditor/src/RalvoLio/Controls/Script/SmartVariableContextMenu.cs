using System;
using OblaLio;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace RalvoLio.Controls.Script
{
    /// <summary>
    /// The context menu performs actions on the smart variable
    /// </summary>
    public class SmartVariableContextMenu : ContextMenuStrip
    {
        /// <summary>
        /// Delegate for the OpenEditWindow event
        /// </summary>
        public delegate void OpenEditHandler();

        /// <summary>
        /// Delegate for the VariableNameChanged event
        /// </summary>
        /// <param name="variable">The variable which has its name changed</param>
        /// <param name="newName">The new variable name</param>
        /// <param name="args">The argument sent to the call back</param>
        public delegate void VariableNameChangedHandler(IScriptSmartVariable variable, string newName,
            CancelEventArgs args);

        private readonly IScriptSmartVariable _smartVariable;

        /// <summary>
        /// A smart variable context menu
        /// </summary>
        /// <param name="variable">The smart variable which has the context menu</param>
        public SmartVariableContextMenu(IScriptSmartVariable variable)
        {
            _smartVariable = variable;
            Initialize();
        }

        /// <summary>
        /// Triggered when the edit smart variable is actioned on
        /// </summary>
        public event OpenEditHandler OpenEditWindow;

        /// <summary>
        /// Triggered when the name of the variable is changed
        /// </summary>
        public event VariableNameChangedHandler VariableNameChanged;

        private void Initialize()
        {
            Size = new Size(161, 95);
            CreateName();
            CreateEdit();
        }

        private void CreateName()
        {
            // The box starts with the current name, so leaving it unchanged raises nothing.
            var nameToolBox = new ToolStripTextBox {Text = _smartVariable.Name};
            // The check runs when the box loses focus, not on each keystroke, so partial names
            // typed mid-edit are never validated.
            nameToolBox.LostFocus += nameToolBox_TextChanged;
            Items.Add(nameToolBox);
        }

        private void CreateEdit()
        {
            // This also sets the menu strip's own Text, since the assignment is an expression
            // passed as the item text.
            var editMenu = new ToolStripMenuItem(Text = "Edit (Beta)");
            editMenu.Click += EditMenuItemOnClick;
            Items.Add(editMenu);
        }

        private void EditMenuItemOnClick(object sender, EventArgs eventArgs)
        {
            if (OpenEditWindow != null)
                OpenEditWindow();
        }

        private void nameToolBox_TextChanged(object sender, EventArgs e)
        {
            var nameToolBox = sender as ToolStripTextBox;
            if (nameToolBox == null)
                return;

            string newName = nameToolBox.Text;
            // The box text is compared with the variable's name, which the handler may or may not
            // have updated.
            if (newName == _smartVariable.Name)
                return;

            // A name is rejected when it holds any character outside letters, digits and
            // underscore, or starts with a digit; the box then reverts to the current name. An
            // empty name passes both tests.
            if (Regex.IsMatch(newName, @"\W") || Regex.IsMatch(newName, @"^\d"))
            {
                nameToolBox.Text = _smartVariable.Name;
                return;
            }
            if (VariableNameChanged != null)
            {
                // Handlers may set Cancel to veto the rename; the box then shows the old name
                // again.
                var arg = new CancelEventArgs(false);
                VariableNameChanged(_smartVariable, newName, arg);
                if (arg.Cancel)
                    nameToolBox.Text = _smartVariable.Name;
            }
        }
    }
}
