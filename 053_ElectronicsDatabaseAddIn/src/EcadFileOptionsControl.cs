using System.Windows.Forms;

namespace ElectronicsDatabaseAddIn
{
    /// <summary>
    /// The control of the ECAD file options page: the import mode and the solderballs mode, read from and written to
    /// the add-in's settings.
    /// </summary>
    public class EcadFileOptionsControl : UserControl
    {
        private readonly RadioButton layoutGeometry = new RadioButton { Text = "Layout Geometry", AutoSize = true };
        private readonly RadioButton layerTopology = new RadioButton { Text = "Layer Topology", AutoSize = true };
        private readonly RadioButton boundingBox = new RadioButton { Text = "Bounding Box", AutoSize = true };
        private readonly RadioButton cylinder = new RadioButton { Text = "Cylinders/Spheroids", AutoSize = true };

        public EcadFileOptionsControl()
        {
            var importGroup = new GroupBox { Text = "Import Model", Dock = DockStyle.Top, Height = 70 };
            var importPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            importPanel.Controls.AddRange(new Control[] { layoutGeometry, layerTopology });
            importGroup.Controls.Add(importPanel);

            var solderballsGroup = new GroupBox { Text = "Solderballs", Dock = DockStyle.Top, Height = 70 };
            var solderballsPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            solderballsPanel.Controls.AddRange(new Control[] { boundingBox, cylinder });
            solderballsGroup.Controls.Add(solderballsPanel);

            // The solderballs mode applies to the layer topology import only.
            layerTopology.CheckedChanged += (sender, e) => solderballsGroup.Enabled = layerTopology.Checked;

            Controls.Add(solderballsGroup);
            Controls.Add(importGroup);
        }

        /// <summary>
        /// Sets the controls from the stored options.
        /// </summary>
        public void LoadOptions()
        {
            var importMode = (EcadFileOptions.ImportMode)Properties.Settings.Default.ImportMode;
            layerTopology.Checked = importMode == EcadFileOptions.ImportMode.LayerTopology;
            layoutGeometry.Checked = !layerTopology.Checked;

            var solderballsMode = (EcadFileOptions.SolderballsMode)Properties.Settings.Default.SolderballsMode;
            cylinder.Checked = solderballsMode == EcadFileOptions.SolderballsMode.Cylinder;
            boundingBox.Checked = !cylinder.Checked;
        }

        /// <summary>
        /// Stores the options the controls show.
        /// </summary>
        public void SaveOptions()
        {
            Properties.Settings.Default.ImportMode = (int)(layerTopology.Checked
                ? EcadFileOptions.ImportMode.LayerTopology
                : EcadFileOptions.ImportMode.LayoutGeometry);
            Properties.Settings.Default.SolderballsMode = (int)(cylinder.Checked
                ? EcadFileOptions.SolderballsMode.Cylinder
                : EcadFileOptions.SolderballsMode.BoundingBox);
            Properties.Settings.Default.Save();
        }
    }
}
