/*
 * Dialog that searches option names as the user types and lets the user toggle the matching
 * options. The TextChanged handler splits the text on commas and matches each word against every
 * IncubatorOption name and every entry of the static dbgKeys list. It then refills the checked
 * list box with the matches and their current states. Checking an item flips the matching option's
 * Checked value through the ItemCheck handler, and the updating flag keeps that handler quiet
 * during a refill. The last search text is kept in a static field so the dialog can show it again
 * when it next opens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio.Forms
{
    public class OptionFinderForm : UIBaseForm
    {
        /// <summary>
        /// True only while the list box is being refilled; ItemCheck events raised during that time
        /// are ignored.
        /// </summary>
        private bool updating = false;
        private CheckedListBox foundOptionsClb;
        private System.ComponentModel.IContainer components;
        private TextBox optionNameTextBox;
        private Button buttonCancel;

        /// <summary>
        /// This field is shared by all instances, so the search text survives closing and reopening
        /// the dialog.
        /// </summary>
        private static string _lastSearchText = null;
        private static List<string> dbgKeys = null;

        private void OptionFinderForm_Load(object sender, EventArgs e)
        {
            // Assigning the saved text raises TextChanged, which rebuilds the list for it. A null
            // saved text leaves the box empty.
            this.OptionName = string.Empty;
            this.OptionName = _lastSearchText;
        }

        private void OptionNameTextBox_TextChanged(object sender, EventArgs e)
        {
            string searchItem = (sender as TextBox).Text;
            // Empty text returns early, leaving the previous results and the saved search
            // untouched.
            if (String.IsNullOrEmpty(searchItem))
                return;
                
            _lastSearchText = searchItem;
            searchItem = searchItem.ToLower();
            Dictionary<string, bool> foundOptions = new Dictionary<string, bool>();
            // The text is lower-cased before splitting. For example, "Grid, a" becomes the words
            // "grid" and "a".
            string[] searchWords = Array.ConvertAll(searchItem.Split(new char[]{','}), w => w.Trim());
            
            ICollection<IncubatorOption> options = IncubatorOptions.Options;
            // Both dictionaries act as sets, so an option matched by several words is listed only
            // once.
            Dictionary<IncubatorOption, bool> foundNames = new Dictionary<IncubatorOption, bool>();

            foreach (string word in searchWords) {
                if (string.IsNullOrWhiteSpace(word) || string.IsNullOrEmpty(word))
                    continue;
            
                foreach (IncubatorOption option in options) {
                    
                    // A one-letter word matches only at the start of a name, so "a" finds names
                    // that begin with a rather than every name containing one. Longer words match
                    // anywhere in the name.
                    if (word.Length == 1) {
                        if (option.Name.ToLower().StartsWith(word))
                        {
                            foundNames[option] = true;
                        }
                    }
                    else {
                        if (option.Name.ToLower().Contains(word))
                        {
                            foundNames[option] = true;
                        }
                    }
                }
                
                foreach (string dbgKey in dbgKeys) {
                
                    if (word.Length == 1) {
                        if (dbgKey.ToLower().StartsWith(word))
                        {
                            foundOptions[dbgKey] = true;
                        }
                    }
                    else {
                        if (dbgKey.ToLower().Contains(word))
                        {
                            foundOptions[dbgKey] = true;
                        }
                    }
                }
            }
            
            updating = true;
            // The results replace the whole list, with option names added first and debug keys
            // after them.
            foundOptionsClb.Items.Clear();
            
            if (foundNames.Count > 0) {
                foreach (KeyValuePair<IncubatorOption, bool> foundName in foundNames)
                {
                    CheckState checkedValue = CheckState.Unchecked;
                    if (foundName.Key.Checked)
                        checkedValue = CheckState.Checked;
                    foundOptionsClb.Items.Add(foundName.Key.Name, checkedValue);
                }
            }
            
            if (foundOptions.Count > 0) {

                foreach (KeyValuePair<string, bool> found in foundOptions)
                {
                    CheckState checkedValue = CheckState.Unchecked;
                    // Debug key entries hold a part before a colon. The part after the colon is
                    // looked up in DebugKeys to decide whether the entry is shown checked.
                    string[] keyParts = found.Key.Split(new char[]{':'});
                    if (DebugKeys.ContainsKey(keyParts[1]))
                        checkedValue = CheckState.Checked;
                    foundOptionsClb.Items.Add(found.Key, checkedValue);
                }
            }
            
            updating = false;
        }
    


        private void FoundOptionsClb_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (updating)
                return;
                
            int index = e.Index;
            // CurrentValue is the state before the click, so the option's new state is its
            // opposite.
            CheckState checkedValue = e.CurrentValue;

            string item = (foundOptionsClb.Items[index]) as string;
            
            try {
                if (item.StartsWith("DebugKey:")) {
  
                    foreach (string dbgKey in dbgKeys) {                       
                        if (dbgKey.Equals(item)) {
                            string[] kPart = dbgKey.Split(new char[]{':'});
                            break;
                        }
                    }
                }
                else {

                    foreach (IncubatorOption property in IncubatorOptions.Options) {
                        if (property.Name.Equals(item)) {
                            // An option that was unchecked before the click becomes checked, and a
                            // checked one becomes unchecked.
                            property.Checked = (checkedValue == CheckState.Checked) ? false: true;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        string OptionName
        {
            get
            {
                return this.optionNameTextBox.Text;
            }
            set
            {
                this.optionNameTextBox.Text = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls in code. The text box suggests every option name present when the
        /// form is built, and both event handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.optionNameTextBox = new System.Windows.Forms.TextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.foundOptionsClb = new CheckedListBox();
            this.SuspendLayout();            
            this.optionNameTextBox.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.optionNameTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            foreach (IncubatorOption option in IncubatorOptions.Options)
                this.optionNameTextBox.AutoCompleteCustomSource.Add(option.Name);
            this.optionNameTextBox.Location = new System.Drawing.Point(10, 10);
            this.optionNameTextBox.Name = "optionNameTextBox";
            this.optionNameTextBox.Size = new System.Drawing.Size(150, 20);
            optionNameTextBox.TextChanged += new EventHandler(OptionNameTextBox_TextChanged);
            foundOptionsClb.Location = new System.Drawing.Point(10, 40);
            foundOptionsClb.Name = "foundOptionsClb";
            foundOptionsClb.Size = new System.Drawing.Size(400, 100);
            foundOptionsClb.ItemCheck += new ItemCheckEventHandler(FoundOptionsClb_ItemCheck);
            this.foundOptionsClb.SelectionMode = SelectionMode.One;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "OK";
            buttonCancel.Location = new System.Drawing.Point(335, 145);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(450, 200);
            this.Controls.Add(this.optionNameTextBox);
            this.Controls.Add(this.foundOptionsClb);
            this.Controls.Add(this.buttonCancel);
            this.Size = new System.Drawing.Size(450, 200);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "OptionFinderForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Option Finder";
            this.Load += new EventHandler(this.OptionFinderForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
