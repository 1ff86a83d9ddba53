/*
 * Lets the user build a list of cross-sections from the manager's library. The family combo box is
 * filled once at construction, and each change of family refills the left list from the library
 * and swaps the preview image. The add and remove buttons copy highlighted items into the right
 * list, skipping duplicates, or take them out of it. OK and Cancel close the dialog with the
 * matching DialogResult, after which the caller reads SelectedCrossSectionItems.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Linq;
using System.Resources;
using System.ComponentModel;
using OblaLio.Commands.CAE.Beams;

namespace OblaLio
{
    public class CrossSectionManagerDialog : UIBaseForm
    {
        /// <summary>
        /// Container for designer components; Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Shows the families of the manager's library; choosing one lists its cross-sections.
        /// </summary>
        public CrossSectionManagerDialog(CrossSectionLibraryManager manager)
        {
            // The controls must exist before handlers are attached and the combo box is filled
            // below.
            InitializeComponent();
            Manager = manager;
            // Library is read from the manager once here; assigning Manager later does not change
            // Library.
            Library = manager.Library;
            // Handlers are attached before the combo box is filled so that setting SelectedIndex
            // to 0 below raises SelectedIndexChanged and fills the family list and preview right
            // away.
            selFamily.SelectedIndexChanged += selFamily_SelectedIndexChanged;
            addSelected.Click += addSelected_Click;
            removeSelected.Click += removeSelected_Click;
            // Families appear in the order the library returns them.
            foreach (string family in Library.Families)
                selFamily.Items.Add(family);
            // With an empty library no family is selected, so both lists stay empty and no preview
            // image is set.
            if (selFamily.Items.Count > 0)
                selFamily.SelectedIndex = 0;
        }

        /// <summary>
        /// InitializeComponent creates these controls; okButton and cancelButton carry DialogResult
        /// values and are the form's Accept and Cancel buttons, so Enter and Escape also close the
        /// dialog.
        /// </summary>
        public Button cancelButton;
        public Button okButton;
        public Button addSelected;
        public Button removeSelected;
        public ListBox familyCrossSectionsList;
        public ListBox selectedCrossSectionsList;
        public Label selectedCSLabel;
        public Label familyLabel;
        public ComboBox selFamily;
        public PictureBox SelFamilyPreviewPictureBox;

        /// <summary>
        /// Gets the cross section items.
        /// </summary>
        /// <value>The cross section items.</value>
        public List<CrossSectionItem> SelectedCrossSectionItems
        {
            get
            {
                // ListBox items form a non-generic collection, hence Cast; the as-conversion turns
                // any entry that is not a CrossSectionItem into null, though addSelected only
                // copies items that came from GetItems as CrossSectionItem. A new list is built on
                // each read.
                return selectedCrossSectionsList.Items.Cast<object>()
                    .Select(item => item as CrossSectionItem).ToList();
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the selFamily control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void selFamily_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first so that items of the previously chosen family do not remain.
            familyCrossSectionsList.Items.Clear();
            foreach (CrossSectionItem item in Library.GetItems(selFamily.SelectedItem as string))
            {
                familyCrossSectionsList.Items.Add(item);
            }

            // The preview is chosen by comparing the combo box text, which with the DropDownList
            // style equals the selected family string, against fixed family codes; several codes
            // share one image, e.g. "UPE" and "PFC" both show the C image. Comparisons are
            // case-sensitive, and a family matching none of the codes leaves the previous image in
            // place.
            if (selFamily.Text == "UPE" || selFamily.Text == "PFC")
            { SelFamilyPreviewPictureBox.Image = OblaLio.Properties.ImageResources.StandardBeamProfileC; }
            else
            {
                if (selFamily.Text == "C" || selFamily.Text == "MC" || selFamily.Text == "UPN" || selFamily.Text == "U" || selFamily.Text == "CH" || selFamily.Text == "UE")
                { SelFamilyPreviewPictureBox.Image = OblaLio.Properties.ImageResources.StandardBeamProfileCf; }
                else
                {
                    if (selFamily.Text == "R")
                    { SelFamilyPreviewPictureBox.Image = OblaLio.Properties.ImageResources.StandardBeamProfileDisk; }
                    else
                    {
                        if (selFamily.Text == "FlatBar")
                        { SelFamilyPreviewPictureBox.Image = OblaLio.Properties.ImageResources.StandardBeamProfileFlatBar; }
                        else
                        {
                            if (selFamily.Text == "HP")
                            { SelFamilyPreviewPictureBox.Image = OblaLio.Properties.ImageResources.StandardBeamProfileHP; }
                            else
                            {
                                if (selFamily.Text == "HSS")
                                { SelFamilyPreviewPictureBox.Image = OblaLio.Properties.ImageResources.StandardBeamProfileHSS; }
                                else
                                {
                                    // Ten family codes share the I-profile image.
                                    if (selFamily.Text == "IPE" || selFamily.Text == "H" || selFamily.Text == "HG" || selFamily.Text == "W" || selFamily.Text == "HE" || selFamily.Text == "HL" || selFamily.Text == "HD" || selFamily.Text == "UB" || selFamily.Text == "UC" || selFamily.Text == "UBP")
                                    { SelFamilyPreviewPictureBox.Image = OblaLio.Properties.ImageResources.StandardBeamProfileI; }
                                    else
                                    {
                                        if (selFamily.Text == "L")
                                        { SelFamilyPreviewPictureBox.Image = OblaLio.Properties.ImageResources.StandardBeamProfileL; }
                                        else
                                        {
                                            if (selFamily.Text == "M")
                                            { SelFamilyPreviewPictureBox.Image = OblaLio.Properties.ImageResources.StandardBeamProfileM; }
                                            else
                                            {
                                                if (selFamily.Text == "PIPE")
                                                { SelFamilyPreviewPictureBox.Image = OblaLio.Properties.ImageResources.StandardBeamProfilePIPE; }
                                                else
                                                {
                                                    if (selFamily.Text == "S" || selFamily.Text == "IPN" || selFamily.Text == "J")
                                                    { SelFamilyPreviewPictureBox.Image = OblaLio.Properties.ImageResources.StandardBeamProfileS; }
                                                    else
                                                    {
                                                        if (selFamily.Text == "ST")
                                                        { SelFamilyPreviewPictureBox.Image = OblaLio.Properties.ImageResources.StandardBeamProfileST; }
                                                        else
                                                        {
                                                            if (selFamily.Text == "SquareBar")
                                                            { SelFamilyPreviewPictureBox.Image = OblaLio.Properties.ImageResources.StandardBeamProfileSquareBar; }
                                                            else
                                                            {
                                                                // Last case; with no final else, an unmatched family
                                                                // changes nothing here.
                                                                if (selFamily.Text == "WT" || selFamily.Text == "MT")
                                                                { SelFamilyPreviewPictureBox.Image = OblaLio.Properties.ImageResources.StandardBeamProfileWT; }
                                                            }
                                                        }
                                                    }
                                                }

                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the addSelected control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void addSelected_Click(object sender, EventArgs e)
        {
            // The family list allows multi-selection (MultiExtended), so every highlighted item is
            // copied in one click.
            foreach (var item in familyCrossSectionsList.SelectedItems)
            {
                // Contains compares with Equals, so an item already in the right list, for example
                // one added earlier from the same family, is not added twice.
                if (!selectedCrossSectionsList.Items.Contains(item))
                {
                    selectedCrossSectionsList.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the removeSelected control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void removeSelected_Click(object sender, EventArgs e)
        {
            // The selection is copied with ToList before removing, because removing items changes
            // SelectedItems and would break enumeration of the live collection.
            foreach (
                var item in
                    selectedCrossSectionsList.SelectedItems.Cast<object>().OfType<CrossSectionItem>().ToList())
                selectedCrossSectionsList.Items.Remove(item);
        }

        /// <summary>
        /// The manager
        /// </summary>
        /// 
        public CrossSectionLibraryManager Manager { get; set; }
        /// <summary>
        /// Gets or sets the library.
        /// </summary>
        public CrossSectionLibrary Library { get; set; }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call, not when called
            // from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CrossSectionManagerDialog));
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.addSelected = new System.Windows.Forms.Button();
            this.removeSelected = new System.Windows.Forms.Button();
            this.familyCrossSectionsList = new System.Windows.Forms.ListBox();
            this.selectedCrossSectionsList = new System.Windows.Forms.ListBox();
            this.selectedCSLabel = new System.Windows.Forms.Label();
            this.familyLabel = new System.Windows.Forms.Label();
            this.selFamily = new System.Windows.Forms.ComboBox();
            this.SelFamilyPreviewPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.SelFamilyPreviewPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // addSelected
            // 
            resources.ApplyResources(this.addSelected, "addSelected");
            this.addSelected.Name = "addSelected";
            this.addSelected.UseVisualStyleBackColor = true;
            // 
            // removeSelected
            // 
            resources.ApplyResources(this.removeSelected, "removeSelected");
            this.removeSelected.Name = "removeSelected";
            this.removeSelected.UseVisualStyleBackColor = true;
            // 
            // familyCrossSectionsList
            // 
            resources.ApplyResources(this.familyCrossSectionsList, "familyCrossSectionsList");
            this.familyCrossSectionsList.Name = "familyCrossSectionsList";
            this.familyCrossSectionsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // selectedCrossSectionsList
            // 
            resources.ApplyResources(this.selectedCrossSectionsList, "selectedCrossSectionsList");
            this.selectedCrossSectionsList.Name = "selectedCrossSectionsList";
            this.selectedCrossSectionsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // selectedCSLabel
            // 
            resources.ApplyResources(this.selectedCSLabel, "selectedCSLabel");
            this.selectedCSLabel.Name = "selectedCSLabel";
            // 
            // familyLabel
            // 
            resources.ApplyResources(this.familyLabel, "familyLabel");
            this.familyLabel.Name = "familyLabel";
            // 
            // selFamily
            // 
            this.selFamily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.selFamily, "selFamily");
            this.selFamily.Name = "selFamily";
            // 
            // SelFamilyPreviewPictureBox
            // 
            resources.ApplyResources(this.SelFamilyPreviewPictureBox, "SelFamilyPreviewPictureBox");
            this.SelFamilyPreviewPictureBox.Name = "SelFamilyPreviewPictureBox";
            this.SelFamilyPreviewPictureBox.TabStop = false;
            // 
            // CrossSectionManagerDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.CausesValidation = false;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.familyCrossSectionsList);
            this.Controls.Add(this.selectedCrossSectionsList);
            this.Controls.Add(this.selectedCSLabel);
            this.Controls.Add(this.familyLabel);
            this.Controls.Add(this.selFamily);
            this.Controls.Add(this.addSelected);
            this.Controls.Add(this.removeSelected);
            this.Controls.Add(this.SelFamilyPreviewPictureBox);
            this.DoubleBuffered = true;
            this.Name = "CrossSectionManagerDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.SelFamilyPreviewPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
