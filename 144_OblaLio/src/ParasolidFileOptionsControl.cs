using System;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// The Parasolid page of the file options: the version written on export, whether material information
    /// is written, and whether an assembly is written shallow. The page shows the stored settings and
    /// SaveChanges writes them back.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal class ParasolidFileOptionsControl : BaseFileOptionsPanel
    {
        private readonly ComboBox versionComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
        private readonly CheckBox exportMaterialInformationCheckBox = new CheckBox { Text = "Export material information", AutoSize = true };
        private readonly CheckBox shallowAssemblyExportCheckBox = new CheckBox { Text = "Export assemblies as shallow", AutoSize = true };

        public ParasolidFileOptionsControl()
            : base(FileTypes.Parasolid)
        {
            ParasolidFileSettings settings = UserSettings.Default.FileSettings.Parasolid;
            versionComboBox.Items.AddRange(Enum.GetValues(typeof(ParasolidVersion)).Cast<object>().ToArray());
            versionComboBox.SelectedItem = settings.ExportVersion;
            exportMaterialInformationCheckBox.Checked = settings.ExportMaterialInformation;
            shallowAssemblyExportCheckBox.Checked = settings.ShallowAssemblyExport;

            var layout = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, Padding = new Padding(8) };
            layout.Controls.Add(new Label { Text = "Export version:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(versionComboBox, 1, 0);
            layout.Controls.Add(exportMaterialInformationCheckBox, 0, 1);
            layout.SetColumnSpan(exportMaterialInformationCheckBox, 2);
            layout.Controls.Add(shallowAssemblyExportCheckBox, 0, 2);
            layout.SetColumnSpan(shallowAssemblyExportCheckBox, 2);
            Controls.Add(layout);
            Name = "ParasolidFileOptionsControl";
        }

        public override bool SaveChanges()
        {
            ParasolidFileSettings settings = UserSettings.Default.FileSettings.Parasolid;
            if (versionComboBox.SelectedItem is ParasolidVersion version)
            {
                settings.ExportVersion = version;
            }
            settings.ExportMaterialInformation = exportMaterialInformationCheckBox.Checked;
            settings.ShallowAssemblyExport = shallowAssemblyExportCheckBox.Checked;
            return base.SaveChanges();
        }
    }
}
