/*
 * Shows SketchUp file options: on save it hands the chosen export version text to a converter, and
 * it keeps the simplify-to-surfaces box enabled only while solid import is selected.
 */
using System;
using System.Windows.Forms;

namespace OblaLio
{
    [System.ComponentModel.ToolboxItem(false)]
    internal partial class SketchUpFileOptionsControl : BaseFileOptionsPanel
    {
        public SketchUpFileOptionsControl()
        {
            nameConverter = new SketchUpVersionNameConverter();
            InitializeComponent();
        }

        private readonly SketchUpVersionNameConverter nameConverter;

        public override bool SaveChanges()
        {
            // The combo box is a drop-down list, so the text is one of its preset entries; the
            // converter turns it into the export version.
            nameConverter.SetSketchUpExportVersionFromString(versionComboBox.SelectedItem.ToString());

            return base.SaveChanges();
                }
        
        private void importAsSolidRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void EnableControls()
        {
            // Follows the solid button on every change, so choosing mesh import disables the box.
            importSimplifyToSurfacesCheckBox.Enabled = importAsSolidRadioButton.Checked;
        }
    }
}
