/*
 * Modal dialog listing every solution of a type the topology optimization session manager
 * supports, each with a checkbox. ShowForm builds the form, places it above and to the right of
 * the cursor, fills the list with the current selection pre-checked, and shows it over the main
 * form. OK returns the checked solutions in list order. True is returned only when that list
 * differs from the one passed in. Cancel, via the form's CancelButton, leaves the out value null
 * and returns false.
 */
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio
{
    using OblaLio.SpecialResultsFoundation.TopologyOptimization;

    /// <summary>
    /// Form to select which solver result files to load.
    /// </summary>
    public partial class TopoOptSolutionSelectionForm : ParameterSweepBaseForm
    {
        /// <summary>
        /// Used only while populating, to pre-check solutions that were already selected.
        /// </summary>
        private IList<ISpecialResultsSolution> currentSelectedSolutions;


        /// <summary>
        /// The constructor does not fill the list; PopulateItems must run before the form is shown,
        /// as ShowForm does.
        /// </summary>
        public TopoOptSolutionSelectionForm(IList<ISpecialResultsSolution> currentSelectedSolutions)
        {
            InitializeComponent();
            this.currentSelectedSolutions = currentSelectedSolutions;
        }

        private IContainer components = null;
        private SpecialResultsStyledButton okButton;
        private SpecialResultsStyledButton cancelButton;
        private CheckedListBox solutionListBox;
        private SpecialResultsStyledButton selectAllButton;

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="currentSelectedSolutions">The solutions selected before the dialog box is shown.</param>
        /// <param name="newSelectedSolutions">The solutions selected after the dialog box is closed, or null if cancelled.</param>
        /// <returns>True if the OK button is clicked and the selection is changed, False if not.</returns>
        public static bool ShowForm(IList<ISpecialResultsSolution> currentSelectedSolutions, out IList<ISpecialResultsSolution> newSelectedSolutions)
        {
            newSelectedSolutions = null;

            using (var form = new TopoOptSolutionSelectionForm(currentSelectedSolutions))
            {
                Point mouse = Cursor.Position;
                // Puts the form's bottom-left corner at the cursor: with the cursor at (500, 400)
                // and a form height of 300, the location is (502, 100).
                form.Location = new Point(mouse.X + 2, mouse.Y - form.Height);
                form.PopulateItems();
                form.ShowDialog(MainForm.Instance);

                if (form.DialogResult == DialogResult.OK)
                {
                    newSelectedSolutions = form.GetSelectedSolutions().ToList();

                    // An unchanged selection still returns false, but the out list is filled with
                    // it.
                    if (CollectionHelper.Equals<ISpecialResultsSolution>(currentSelectedSolutions, newSelectedSolutions))
                        return false;
                    else
                        return true;
                }

                return false;
            }
        }

        private IEnumerable<ISpecialResultsSolution> GetSelectedSolutions()
        {
            // CheckedItems follows list order, so solutions come back in the order they were
            // listed, and non-solution items are skipped.
            foreach (var item in this.solutionListBox.CheckedItems)
            {
                if (item is SolutionCheckBoxItem solutionCheckBoxItem)
                {
                    yield return solutionCheckBoxItem.Solution;
                }
            }
        }

        private void solutionListBox_Click(object sender, EventArgs e)
        {
            var listBox = sender as CheckedListBox;
            if (listBox == null)
            {
                return;
            }

            // Finds the item whose rectangle contains the mouse in list-box client coordinates and
            // inverts its state. Both Unchecked and Indeterminate become Checked.
            for (int i = 0; i < listBox.Items.Count; i++)
            {
                if (listBox.GetItemRectangle(i).Contains(listBox.PointToClient(MousePosition)))
                {
                    CheckState checkValue = listBox.GetItemCheckState(i)
                                          == CheckState.Checked
                                          ? CheckState.Unchecked
                                          : CheckState.Checked;
                    listBox.SetItemCheckState(i, checkValue);
                }
            }
        }

        private IList<ISpecialResultsSolution> GetAllSolutions()
        {
            // Only solutions whose type is in the supported set appear in the list.
            return MainForm.Instance.SpecialResults.SolutionManager.AllSolutions
                .Where(s => TopologyOptimizationSessionManager.SupportedSolutionTypes.Contains(s.SolutionType))
                .ToList();
        }

        /// <summary>
        /// Populate result file items.
        /// </summary>
        private void PopulateItems()
        {
            foreach (var solution in this.GetAllSolutions())
            {
                int index = this.solutionListBox.Items.Add(new SolutionCheckBoxItem(solution));
                // Pre-checking relies on the current selection's Contains, so matching follows the
                // solutions' equality.
                if (this.currentSelectedSolutions.Contains(solution))
                {
                    this.solutionListBox.SetItemChecked(index, true);
                }
            }
        }

        private void selectAllButton_Click(object sender, EventArgs e)
        {
            // Checks every item; no matching button clears them.
            for (int i = 0; i < this.solutionListBox.Items.Count; i++)
            {
                this.solutionListBox.SetItemChecked(i, true);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult to OK is what ShowForm reads after the modal call returns.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose, not from the finalizer path.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            if (disposing)
            {
                // Detaches the click toggle before the base disposes the controls.
                this.solutionListBox.Click -= this.solutionListBox_Click;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the form.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(TopoOptSolutionSelectionForm));
            this.okButton = new SpecialResultsStyledButton();
            this.cancelButton = new SpecialResultsStyledButton();
            this.solutionListBox = new System.Windows.Forms.CheckedListBox();
            this.selectAllButton = new SpecialResultsStyledButton();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // solutionListBox
            // 
            resources.ApplyResources(this.solutionListBox, "solutionListBox");
            this.solutionListBox.CheckOnClick = true;
            this.solutionListBox.FormattingEnabled = true;
            this.solutionListBox.Name = "solutionListBox";
            // 
            // selectAllButton
            // 
            resources.ApplyResources(this.selectAllButton, "selectAllButton");
            this.selectAllButton.Name = "selectAllButton";
            this.selectAllButton.UseVisualStyleBackColor = true;
            this.selectAllButton.Click += new System.EventHandler(this.selectAllButton_Click);
            // 
            // TopoOptSolutionSelectionForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.selectAllButton);
            this.Controls.Add(this.solutionListBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Name = "TopoOptSolutionSelectionForm";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Internal class for items in the listbox.
        /// </summary>
        private class SolutionCheckBoxItem
        {
            /// <summary>
            /// Wraps a solution so the CheckedListBox can show it, since the list box displays each
            /// item's ToString, here the solution's Name.
            /// </summary>
            public ISpecialResultsSolution Solution { get; private set; }

            public SolutionCheckBoxItem(ISpecialResultsSolution solution)
            {
                this.Solution = solution;
            }

            public override string ToString()
            {
                return this.Solution.Name;
            }
        }
    }
}
