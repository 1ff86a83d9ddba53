/*
 * Tree nodes for named views whose second cell shows the view's keyboard shortcut either as text
 * or as an editable ShortcutCombo. Choosing an entry in the combo maps it to a shortcut from 0 to
 * 9 or to -1, compares that with the shortcut stored on the view in the node's DataKey, and runs a
 * ChangeShortcutNamedViewCommand on the active window's object when they differ.
 * CustomNamedViewNode adds renaming through a session command and permits editing from
 * non-keyboard actions. ViewNode disposes any hosted combo whenever the cell content is replaced
 * or the node is disposed.
 */
#region directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.AdvTree;
using Keys = System.Windows.Forms.Keys;
using OblaLio.Commands;

#endregion

namespace OblaLio
{
    internal class ViewNode : Node
    {
        /// <summary>
        /// Values 0 through 9 are shortcuts; any other value, such as -1, is shown as no shortcut.
        /// </summary>
        internal int shortcut;
        public ViewNode(OblaLio.UserInterface.NamedProjectionView view)
        {
            // Tag holds the command of the projection view.
            Tag = view.Command;
        }

        /// <summary>
        /// For a node of a view that is no projection view (a custom named view, which its node
        /// keeps in DataKey).
        /// </summary>
        protected ViewNode()
        {
        }

        /// <summary>
        /// Hosted combos in every cell are disposed before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Cell cell in Cells)
                {
                    DisposeCombo(cell);
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts the shortcut text in cell 1, adding that cell when the node has fewer than two, and
        /// disposes any combo hosted there. Example: shortcut 3 gives the control-key resource
        /// text, a plus sign and 3.
        /// </summary>
        public void ShowText()
        {
            while (true)
            {
                Cell cell;
                if (Cells.Count < 2)
                {
                    cell = new Cell();
                    DisposeCombo(cell);
                    Cells.Add(cell);
                }
                else
                {
                    cell = Cells[1];
                    DisposeCombo(cell);
                }

                if (shortcut >= 0 && shortcut < 10)
                {
                    cell.Text = Properties.Resources.ControlKey + "+" + shortcut;
                }
                else
                {
                    cell.Text = Properties.Resources.KeyboardShortCutNone;
                }

                return;
            }
        }

        /// <summary>
        /// Hosts a new ShortcutCombo preselected from shortcut in cell 1; an existing combo there
        /// is disposed first so each node keeps at most one. ShowText switches the cell back to
        /// text.
        /// </summary>
        public void ShowCombo()
        {
            while (true)
            {
                Cell cell;
                ShortcutCombo combo = new ShortcutCombo(this, shortcut);
                if (Cells.Count < 2)
                {
                    cell = new Cell();
                    cell.HostedControl = combo;
                    Cells.Add(cell);
                }
                else
                {
                    cell = Cells[1];
                    DisposeCombo(cell);
                    cell.HostedControl = combo;
                }

                return;
            }
        }

        /// <summary>
        /// The control is detached before disposal so the cell no longer refers to a disposed
        /// control.
        /// </summary>
        private void DisposeCombo(Cell cell)
        {
            if (cell.HostedControl != null)
            {
                Control hostedControl = cell.HostedControl;
                cell.HostedControl = null;
                hostedControl.Dispose();
            }
        }
    }

    internal class ShortcutCombo : ShortcutComboBase
    {
        /// <summary>
        /// Stays false while the constructor sets the initial index, so the preselection does not
        /// run a command.
        /// </summary>
        bool acceptSelectionChange;
        Node node;

        public ShortcutCombo(Node node, int shortcut)
        {
            this.node = node;
            // An out-of-range shortcut leaves the combo's default selection untouched.
            if (shortcut >= 0 && shortcut < 10)
            {
                SelectedIndex = shortcut;
            }
            acceptSelectionChange = true;
        }

        /// <summary>
        /// Nothing runs without an active window, and the base handler is called in every case so
        /// selection events still reach other listeners.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (acceptSelectionChange)
            {
                UserInterface.IInteractionWindow currentWindow = UserInterface.InteractionWindow.ActiveWindow;
                if (currentWindow != null)
                {
                    IEvaluation root = currentWindow.Object;


                    int newShortcut;
                    if (SelectedIndex >= 0 && SelectedIndex < 10)
                    {
                        newShortcut = SelectedIndex;
                    }
                    else
                    {
                        newShortcut = -1;
                    }

                    int oldShortcut;
                    // DataKey is read as INamedView when it is one, otherwise as
                    // NamedProjectionView.
                    if (node.DataKey is INamedView)
                    {
                        oldShortcut = (node.DataKey as INamedView).Shortcut;
                    }
                    else // node.DataKey is NamedProjectionView
                    {
                        oldShortcut = (node.DataKey as UserInterface.NamedProjectionView).Shortcut;
                    }

                    bool isDrawing = false;
                    // The command is told whether the active object is a drawing sheet.
                    if (currentWindow.Object is Drawing.IDrawingSheet)
                    {
                        isDrawing = true;
                    }

                    // Compares with newShortcut, so an out-of-range index counts as -1.
                    if (oldShortcut != newShortcut)
                    {
                        // The view is identified by the node's name, and -1 removes the shortcut.
                        UserInterface.Session.Current.ExecuteCommand(new ChangeShortcutNamedViewCommand(root, node.Name, newShortcut, isDrawing));
                    }
                }
            }

            base.OnSelectedIndexChanged(e);
        }
    }

    /// <summary>
    /// This is a custom node with an edit control. It has an associated <see cref="INamedView"/>
    /// </summary>
    internal class CustomNamedViewNode : ViewNode, IEditableNode
    {
        /// <summary>
        /// Renames the INamedView held in DataKey through a command run by the session; it does
        /// nothing without such a view or without an active window. Empty text falls back to the
        /// node name and the result is trimmed, e.g. "Top " becomes "Top" and "  " trims to empty
        /// and becomes Name.
        /// </summary>
        public void SetName(string newText)
        {
            while (true)
            {
                if (DataKey == null)
                    return;

                INamedView view = DataKey as INamedView;
                if (view == null)
                    return;

                if (string.IsNullOrEmpty(newText))
                {
                    newText = Name;
                }

                string actualText = newText.Trim();
                if (string.IsNullOrEmpty(actualText))
                {
                    actualText = Name;
                }
                
                UserInterface.IInteractionWindow currentWindow = UserInterface.InteractionWindow.ActiveWindow;
                if (currentWindow == null)
                    return;
                IEvaluation root = currentWindow.Object;
                // Drawing sheets and other roots keep separate view lists, so the flag selects
                // which list is fetched.
                bool isDrawing = (root is Drawing.IDrawingSheet);

                UserInterface.Session.Current.ExecuteCommand(CreateOrModifyNamedViewCommand.RenameNamedViewString,
                    () =>
                    {
                        // need to get these views again since we had to exit the command in order
                        // to get proper behavior for future names
                        IList<INamedView> views = NamedViewHelper.GetOrCreateViews(root, isDrawing);
                        CreateOrModifyNamedViewCommand.TryChangeViewStateName(view, views, actualText);
                    });

                return;
            }
        }

        /// <summary>
        /// Editing may start from any tree action except the keyboard.
        /// </summary>
        public bool AllowEdit(eTreeAction action)
        {
            return (action != eTreeAction.Keyboard);
        }
    }

    /// <summary>
    /// A journal tree that passes its runtime type name to Initialize, so a subclass would pass its
    /// own name.
    /// </summary>
    internal class NamedViewsTree : JournalAdvTree
    {
        public NamedViewsTree() 
        {
            this.Initialize(this.GetType().Name);
        }
    }
}
