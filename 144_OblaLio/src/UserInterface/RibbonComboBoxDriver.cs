using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using OblaLio;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Typed dervied class of <see cref="BaseComboBoxDriver"/>
    /// </summary>
    /// <seealso cref="BaseComboBoxDriver"/>
    internal class RibbonComboBoxDriver<T> : BaseComboBoxDriver
        where T : class, IRibbonComboBoxDriverItem
    {
        #region Helpers
        /// <summary>
        /// Helper function for getting a <see cref="ComboBoxItem"/> from the Command Database.
        /// </summary>
        /// <param name="commandName">
        /// The name of the command to search for.
        /// </param>
        /// <returns>
        /// The <see cref="ComboBoxItem"/> with the commandName or null if the command does
        /// not have an instance of this control type on any of the ribbon tabs.
        /// </returns>
        public static ComboBoxItem GetComboBoxFromCommand(string commandName)
        {
            return UICommandHelper.GetSingleComponent(commandName) as ComboBoxItem;
        }
        #endregion Helpers

        #region Methods

        /// <summary>
        /// The Return key commits the current selection and passes true as the hide-after-commit
        /// flag.
        /// </summary>
        private void comboBoxEx_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') // Return
                CommitChange((ComboBoxEx)sender, true);
        }

        /// <summary>
        /// In Windows Forms, SelectionChangeCommitted is raised for user choices, not for code that
        /// sets SelectedIndex. Only user picks therefore reach CommitChange from here.
        /// </summary>
        private void comboBoxEx_SelectionChangeCommitted(object sender, EventArgs e)
        {
            CommitChange((ComboBoxEx)sender, false);
        }

        /// <summary>
        /// Seed items into collection
        /// </summary>
        /// <param name="items">The items to add</param>
        /// <param name="selectedIndex">The index to select in the collection or -1 for no selection</param>
        public void SetItems(T[] items, int selectedIndex = -1)
        {
            // clear, then add
            do
            {
                // The list is cleared first, so an empty array leaves it empty and selectedIndex
                // is ignored. An out-of-range selectedIndex is also ignored by SelectItem(int).
                comboBoxItem.Items.Clear();

                if (items.Length == 0)
                    return;

                comboBoxItem.Items.AddRange(items.Cast<object>().ToArray());

                if (selectedIndex != -1)
                    SelectItem(selectedIndex);
            } while (false);
        }

        /// <summary>
        /// Clears items from collection
        /// </summary>
        public void ClearItems()
        {
            comboBoxItem.Items.Clear();
        }

        /// <summary>
        /// Helper function to find the index of an item with a specific display name/journal string.
        /// </summary>
        /// <param name="text">The display or journal string to search for.</param>
        /// <param name="journal">Bool for filtering on journal string</param>
        /// <returns>The index of the item or -1 if not found.</returns>
        protected int FindIndex(string text, bool journal)
        {
            // The first match wins. Items that do not implement IRibbonComboBoxDriverItem are
            // skipped but still count toward the returned index. Texts are compared with ordinal,
            // case-sensitive string equality.
            for (int i = 0; i < comboBoxItem.Items.Count; ++i)
            {
                IRibbonComboBoxDriverItem item = comboBoxItem.Items[i] as IRibbonComboBoxDriverItem;
                if (item != null)
                {
                    if (journal)
                    {
                        if (text == item.JournalText)
                            return i;
                    }
                    else
                    {
                        if (text == item.DisplayText)
                            return i;
                    }
                }
            }
            return -1;
        }

        public void SelectItem(int index)
        {
            // Out-of-range indexes, including -1, leave the current selection unchanged.
            if (index >= 0 && index < comboBoxItem.Items.Count)
                comboBoxItem.SelectedIndex = index;
        }

        /// <summary>
        /// Selects an item by the text if it exists in the collection
        /// </summary>
        /// <param name="item">Item to select</param>
        /// <returns>True on item found, False otherwise</returns>
        public bool SelectItem(string item)
        {
            int index = FindIndex(item, false);
            if (index != -1)
            {
                comboBoxItem.SelectedIndex = index;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds and selects an item by predicate in the collection.</summary>
        /// <param name="findPredicate"></param>
        /// <returns></returns>
        public bool SelectItem(Predicate<T> findPredicate)
        {
            // search through items
            do
            {
                int index = 0;
                // The foreach casts every item to T, so an item of another type throws
                // InvalidCastException. The first item matching the predicate is selected.
                foreach (T obj in comboBoxItem.Items)
                {
                    if(findPredicate(obj))
                    {
                        comboBoxItem.SelectedIndex = index;
                        return true;
                    }
                    ++index;
                }
            } while (false);

            return false;
        }

        /// <summary>
        /// Gets the selected item
        /// </summary>
        public T SelectedItem
        {
            // Null when nothing is selected or the selected item is not a T.
            get { return comboBoxItem.SelectedItem as T; }
        }

        /// <summary>
        /// Return the number of items
        /// </summary>
        public int ItemCount
        {
            get { return comboBoxItem.Items.Count; }
        }
        #endregion Methods

        #region Event Handlers
        #region Journal Event Handlers
        /// <summary>
        /// Reponsible for executing the journal action.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">JournalActionEventArgs</param>
        protected virtual void journalAction_Execute(object sender, JournalActionEventArgs e)
        {
            // Replay needs the journal text as the first parameter; any further parameters are
            // ignored.
            if (e.Parameters.Length < 1)
                throw new ArgumentException(string.Format(Resources.NumberArgumentsException,
                    1, e.Parameters.Length));

            string journalString = e.Parameters[0];
            int index = FindIndex(journalString, true);
            // Unknown journal text is silently ignored, so replaying against a list without that
            // item leaves the selection unchanged and raises no event.
            if (index == -1)
                return;

            comboBoxItem.SelectedIndex = index;
            // Raise the ValueChanged event
            if (ValueChanged != null)
            {
                // The old value is always reported as null; only the new item is supplied.
                ValueChanged(this,
                    new ValueChangedEventArgs<T>(null, this.comboBoxItem.Items[index] as T));
            }
        }

        /// <summary>
        /// Accessor for the JournalAction, protected for derived class use.
        /// </summary>
        protected JournalExecutableAction JournalAction
        {
            get { return journalAction; }
        }
        #endregion Journal Event Handlers
        #endregion Event Handlers

        #region IDisposable Pattern
        /// <summary>
        /// This method releases the unmanaged resources used by this instance.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The journal action is unhooked and removed from the manager only on explicit
                // disposal. The finally block makes sure base disposal still runs if that cleanup
                // throws.
                if (disposing)
                {
                    journalAction.Execute -= journalAction_Execute;
                    JournalManager.Instance.JournalActionManager.Remove(journalAction);
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion IDisposable Pattern

        #region Variables

        /// <summary>
        /// Journal action that happens when the user changes the value for current combobox control.
        /// </summary>
        private readonly JournalExecutableAction journalAction;

        /// <summary>
        /// Combox box item.
        /// </summary>
        private readonly ComboBoxItem comboBoxItem;
        #endregion Variables

        #region Public

        /// <summary>
        /// Event raised when the value changes.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs<T>> ValueChanged;

        protected ComboBoxItem ComboBoxItem
        {
            get { return comboBoxItem; }
        }

        /// <summary>
        /// A child class should override this method to handle updating its
        /// object to the selected value.
        /// </summary>
        /// <param name="value">The text of the selected item</param>
        protected virtual void ApplyValue(String value)
        {
        }

        /// <summary>
        /// A child class should override this method to handle validating the
        /// selection before ApplyValue is called.
        /// </summary>
        /// <param name="value">The text of the selected item</param>
        protected virtual bool Validate(String value)
        {
            return true;
        }

        protected bool IsActive
        {
            get { return true; }
        }

        protected void ConnectComponent(ComboBoxItem comboBox)
        {
            comboBox.ComboBoxEx.SelectionChangeCommitted += comboBoxEx_SelectionChangeCommitted;
            comboBox.ComboBoxEx.KeyPress += comboBoxEx_KeyPress;
            // Both handlers detach themselves when the underlying control is disposed, so the
            // control does not keep calling into this driver.
            comboBox.ComboBoxEx.Disposed += delegate(object s, EventArgs args)
            {
                comboBox.ComboBoxEx.SelectionChangeCommitted -= comboBoxEx_SelectionChangeCommitted;
                comboBox.ComboBoxEx.KeyPress -= comboBoxEx_KeyPress;
            };
        }

        /// <summary>
        /// A commit does not apply the value directly. It hands the item's journal text to the
        /// journal action, and any exception is shown to the user so a failing commit does not reach
        /// the UI event loop.
        /// </summary>
        protected virtual void CommitChange(ComboBoxEx comboBox, bool hideAfterCommit)
        {
            if (!IsActive)
                return;

            try
            {
                if (comboBox.SelectedItem == null)
                    return;

                IRibbonComboBoxDriverItem item = comboBox.SelectedItem as IRibbonComboBoxDriverItem;
                if (item == null)
                    return;

                // The journal text, not the display text, is recorded. FindIndex matches on it
                // during replay, so journal texts should be distinct within one list.
                string value = item.JournalText;
                journalAction.OnExecute(value);
            }
            catch (Exception ex)
            {
                UIMessageBox.Show(ex.Message, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion Public

        #region Misc

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(base.ToString());
            sb.Append(": ");
            if (IsDisposed) sb.Append("Disposed, ");
            return sb.ToString();
        }
        #endregion Misc

        /// <summary>
        /// Drives the ribbon combo box: a user's pick is journaled under the journal name (the
        /// combo's command name) and replayed through the journal action, which Dispose removes.
        /// </summary>
        public RibbonComboBoxDriver(ComboBoxItem comboBoxItem, string journalName)
        {
            this.comboBoxItem = comboBoxItem;
            ConnectComponent(comboBoxItem);
            journalAction = new JournalExecutableAction(journalName);
            journalAction.Execute += journalAction_Execute;
            JournalManager.Instance.JournalActionManager.Add(journalAction);
        }
    }
}
