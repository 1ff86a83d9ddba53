/*
 * Wraps a drop-down-list combo box as one input of a tool options panel. Create builds the
 * instance and then calls Initialize; the constructor registers the input with its parent and
 * copies the value list. Initialize builds the combo box, fills and widens it, selects the first
 * value and hands it to CreateControls. A change of selected index is reported to the parent's
 * OnValueChanged. Text that differs between gaining and losing focus is passed to EnterTextAction.
 * SetItems can later replace the list and pick a selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using System.Drawing;
using System.Collections;

namespace OblaLio.UserInterface
{
    internal class ComboInput : InputBase
    {
        private ComboBoxEx comboBox;
        private string textOnGotFocus;
        private readonly IList<string> values;

        /// <summary>
        /// Starting width of the combo box and the smallest width TryResizeComboToFitValues will
        /// set.
        /// </summary>
        private const int minComboWidth = 73;

        public static ComboInput Create(IInputBaseParent parent, SubItemsCollection parentSubItemsCollection,
            OptionTextDelegate labelTextDelegate, IList<string> values, IHasIsActive hasIsActive, int index, int indent = 0)
        {
            ComboInput Input = new ComboInput(parent, parentSubItemsCollection,
                hasIsActive, index, indent, labelTextDelegate, values);

            // comboBox is null until Initialize runs, so Value, SelectedIndex and SetItems throw a
            // NullReferenceException on an instance that skipped this call; the constructor does
            // not make it.
            Input.Initialize();
            return Input;
        }

        protected ComboInput(IInputBaseParent parent, SubItemsCollection parentSubItemsCollection,
            IHasIsActive hasIsActive, int index, int indent,
            OptionTextDelegate labelTextDelegate, IList<string> values)
            : base(parent, parentSubItemsCollection, hasIsActive, index, indent, labelTextDelegate)
        {
            // The parent adds this input to its inputs list, which fixes its place in focus
            // cycling and alignment.
            parent.AddInput(this);
            // Takes a copy, so later changes to the caller's list do not affect what Initialize
            // loads.
            this.values = new List<string>(values);
        }

        protected override void Initialize()
        {
            comboBox = new ComboBoxEx();
            comboBox.IsStandalone = true;
            comboBox.ThemeAware = false;
            // DropDownList stops free typing, so Text always follows the selected item.
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            comboBox.Width = minComboWidth;

            ControlContainerItem ctrlItem = new ControlContainerItem();
            ctrlItem.ThemeAware = true;
            ctrlItem.AllowItemResize = true;
            ctrlItem.Control = this.comboBox;
            comboBox.Text = string.Empty;
            foreach (string value in values)
                comboBox.Items.Add(value);
            // With an empty list nothing is selected and SelectedIndex stays -1.
            if (comboBox.Items.Count > 0)
                comboBox.SelectedIndex = 0;

            comboBox.LostFocus += textBoxItem_LostFocus;
            comboBox.GotFocus += textBoxItem_GotFocus;
            comboBox.SelectedIndexChanged += comboBoxItem_SelectedIndexChanged;

            TryResizeComboToFitValues(comboBox, values);
            CreateControls(ctrlItem);

            base.Initialize();
        }

        protected override int TopMargin
        {
            get
            {
                return 1;
            }
        }

        protected override int BottomMargin
        {
            get
            {
                return 1;
            }
        }

        protected override int LabelMargin
        {
            get
            {
                return 2;
            }
        }


        //Resize ComboBox
        private static void TryResizeComboToFitValues(ComboBoxEx comboBox, ICollection<string> values)
        {
            // An empty list keeps the current width.
            if (values.Count == 0)
                return;

            if (comboBox != null)
            {
                using (Graphics g = comboBox.CreateGraphics())
                {
                    // Determine the width of the ComboBox
                    int maxWidth = 0;
                    foreach (string value in values)
                    {
                        var size = g.MeasureString(value, comboBox.Font);
                        if (size.Width > maxWidth)
                            maxWidth = (int)size.Width;
                    }
                    // The 20 pixels added to the measured text width leave room for the drop-down
                    // button. Example: the longest value measures 120.6, so maxWidth is 120 and
                    // width = max(73, 140) = 140; a longest value of 40 gives 73. Width only ever
                    // grows, so replacing the items with shorter ones never narrows the box.
                    int width = System.Math.Max(minComboWidth, maxWidth + 20);
                    if (width > comboBox.Width)
                    {
                        comboBox.Width = width;
                        comboBox.DropDownWidth = width;
                    }
                }
            }
        }

        /// <summary>
        /// Fires for every index change, including those made by SetItems, Value and SelectedIndex.
        /// </summary>
        void comboBoxItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            Parent.OnValueChanged(this);
        }

        public void ClearItems()
        {
            comboBox.Items.Clear();
        }

        public void SetItems(ICollection<string> items)
        {
            comboBox.Items.Clear();
            foreach (string item in items)
                comboBox.Items.Add(item);

            TryResizeComboToFitValues(comboBox, items);

            if (items.Count > 0)
                comboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Finds the index of the first item that is equal to selectedValue. Example: items
        /// {"A","B","C"} and "B" give 1. SetItems first selects index 0 and this method then
        /// selects the match, so listeners can see two changes. A null or absent value leaves index
        /// 0 selected.
        /// </summary>
        public void SetItems(ICollection<string> items, string selectedValue)
        {
            int selectedIndex = -1;
            if (selectedValue != null)
            {
                int index = 0;
                foreach (string item in items)
                {
                    if (item == selectedValue)
                    {
                        selectedIndex = index;
                        break;
                    }
                    index++;
                }
            }

            SetItems(items);

            // Select the required item. 
            if (selectedIndex != -1)
                SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Unhooks the three handlers attached in Initialize before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                comboBox.LostFocus -= textBoxItem_LostFocus;
                comboBox.GotFocus -= textBoxItem_GotFocus;
                comboBox.SelectedIndexChanged -= comboBoxItem_SelectedIndexChanged;
            }

            base.Dispose(disposing);
        }

        public string Value
        {
            get
            {
                return comboBox.Text;
            }
            set
            {
                // A value that is not in the list is ignored, and the current selection stays.
                int index = comboBox.Items.IndexOf(value);
                if (index != -1)
                    comboBox.SelectedIndex = index;
            }
        }
        public int SelectedIndex
        {
            get
            {
                return comboBox.SelectedIndex;
            }
            set
            {
                comboBox.SelectedIndex = value;
            }
        }
        public string[] ComboBoxItems
        {
            get
            {
                // An item that is not a string leaves a null entry at its index.
                string[] items = new string[comboBox.Items.Count];
                for (int i = 0; i < comboBox.Items.Count; i++)
                {
                    string value = comboBox.Items[i] as string;
                    if (value != null)
                        items[i] = value;
                }
                return items;
            }
        }


        /// <summary>
        /// The width comes only from the item texts, so the container width is ignored.
        /// </summary>
        public override void ResizeToFit(int containerWidth)
        {
        }

        public override bool Validate()
        {
            return true;
        }

        protected override string JournalActionName
        {
            get
            {
                // Appends Index, so combos with different indices get different journal names.
                return "EnterComboAction" + Index;
            }
        }

        protected virtual bool Validate(double value)
        {
            return true;
        }

        public event EventHandler OnValueChanged;
        /// <summary>
        /// Sets the combo text from a string value. It returns early when the text already matches,
        /// which avoids a needless refresh and notification. Otherwise it refreshes the parent,
        /// notifies it and raises OnValueChanged. If setting Text changes the selection, the parent
        /// can also hear of it through SelectedIndexChanged.
        /// </summary>
        protected override void ValueChanged(string valueString)
        {
            if (string.Equals(comboBox.Text, valueString))
                return;
            comboBox.Text = valueString;

            Parent.Refresh();
            Parent.OnValueChanged(this);
            if (OnValueChanged != null)
                OnValueChanged(this, new EventArgs());
        }

        /// <summary>
        /// Records the text at focus time so LostFocus can tell whether the user changed it.
        /// </summary>
        private void textBoxItem_GotFocus(object sender, EventArgs e)
        {
            textOnGotFocus = comboBox.Text;
        }

        void textBoxItem_LostFocus(object sender, EventArgs e)
        {
            // Only an actual change is sent to EnterTextAction, with the current text as its
            // single argument.
            if (string.Compare(textOnGotFocus, comboBox.Text) != 0)
                EnterTextAction.OnExecute(new string[]
			{ comboBox.Text });
        }
    }
}
