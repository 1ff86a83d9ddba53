/*
 * Shows IGES import and export options and writes the chosen ones into the user settings on save.
 * Ticking the subset check box disables the body-type group and its three radio buttons, and each
 * toggle also rewrites the group's caption with the licence-dependent product name. SaveChanges
 * stores whichever radio button of each group is checked, then returns the base panel's result.
 */
using System;
using System.Windows.Forms;
using OblaLio.Properties;

namespace OblaLio
{
    [System.ComponentModel.ToolboxItem(false)]
    internal partial class IgesFileOptionsControl : BaseFileOptionsPanel
    {
        public IgesFileOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs only from the subset check box's CheckedChanged handler: checked disables the group
        /// and all three body-type buttons, unchecked re-enables them.
        /// </summary>
        private void UpdateRadioButtons()
        {
            if (exportUsingJAMAIgesSubsetCheckBox.Checked)
            {
                exportScBodyBox.Enabled = false;
                exportScBodyAsMSBORadioButton.Enabled = false;
                exportScBodyAsTrimmedSurfacesRadioButton.Enabled = false;
                exportScBodyAsBoundedSurfacesRadioButton.Enabled = false;
            }
            else
            {
                exportScBodyBox.Enabled = true;
                exportScBodyAsMSBORadioButton.Enabled = true;
                exportScBodyAsTrimmedSurfacesRadioButton.Enabled = true;
                exportScBodyAsBoundedSurfacesRadioButton.Enabled = true;
            }

            // VALDANO licences get their adjusted product name in place of "OblaLio"; all others
            // go through the general OEM rename.
            if (License.Instance.IsTRUMPF)
            {
                // Replace swaps only the literal text, so a caption that lacks it stays unchanged.
                exportScBodyBox.Text = exportScBodyBox.Text.Replace("OblaLio", OEMConfig.Instance.AdjustProductName(Resources.VALDANOProductName, true, true));
            }
            else
            {
                exportScBodyBox.Text = License.Instance.RenameForOEM(exportScBodyBox.Text);
            }
        }

        public override bool SaveChanges()
        {
            // Every assignment below goes to the IGES section of the default user settings.
            IGESFileSettings settings = UserSettings.Default.FileSettings.IGES;

            // If neither import button is checked, the stored import method keeps its previous
            // value.
            if (useFacewiseConnectionsRadioButton.Checked)
            {
                settings.ImportIgesMethod =  ImportMethod.UseFacewiseConnections;
            }
            else if (importFacesIndependentlyRadioButton.Checked)
            {
                settings.ImportIgesMethod =  ImportMethod.ImportFacesIndependently;
            }

            // Tested in the order MSBO, trimmed, bounded; the first checked button wins, and with
            // none checked ExportBodyType is left as it was.
            if (exportScBodyAsMSBORadioButton.Checked)
            {
                settings.ExportBodyType = IgesExportBodyType.MSBO;
            }
            else if (exportScBodyAsTrimmedSurfacesRadioButton.Checked)
            {
                settings.ExportBodyType = IgesExportBodyType.TrimmedSurfaces144;
            }
            else if (exportScBodyAsBoundedSurfacesRadioButton.Checked)
            {
                settings.ExportBodyType = IgesExportBodyType.BoundedSurfaces143;
            }

            return base.SaveChanges();
        }

        private void exportUsingJAMAIgesSubsetCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateRadioButtons();
        }
    }
}
