using System;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation;

namespace OblaLio
{
    /// <summary>
    /// The dialog that starts a new simulation solution: its physics, the material of all bodies,
    /// and for a fluid solution whether a fluid volume is made, outside (external flow) or inside
    /// the bodies (internal volume). Only one is shown at a time.
    /// </summary>
    internal class SpecialResultsNewSolutionForm : Form
    {
        private static readonly SrSolutionType[] physicsTypes =
        {
            SrSolutionType.StructuralSolutionType,
            SrSolutionType.ThermalSolutionType,
            SrSolutionType.FluidSolutionType
        };

        private readonly ComboBox physicsCombo = new ComboBox();
        private readonly TextBox materialBox = new TextBox();
        private readonly CheckBox fluidVolumeCheck = new CheckBox();
        private readonly ComboBox fluidBodyTypeCombo = new ComboBox();

        /// <summary>Whether the dialog is open (the command that opens it is off meanwhile).</summary>
        public static bool FormShown { get; private set; }

        /// <summary>
        /// Shows the dialog over the owner with the physics preselected. Returns the choices when
        /// the user confirms with OK, else null.
        /// </summary>
        public static INewSolutionFormResults ShowForm(IWin32Window owner, bool centerOnParent, SrSolutionType physicsType)
        {
            if (FormShown)
                return null;

            using (SpecialResultsNewSolutionForm form = new SpecialResultsNewSolutionForm(centerOnParent, physicsType))
            {
                FormShown = true;
                try
                {
                    if (form.ShowDialog(owner) != DialogResult.OK)
                        return null;
                    return NewSolutionFormResults.Create(form.PhysicsType, form.materialBox.Text,
                        form.PhysicsType == SrSolutionType.FluidSolutionType && form.fluidVolumeCheck.Checked,
                        form.fluidBodyTypeCombo.SelectedIndex);
                }
                finally
                {
                    FormShown = false;
                }
            }
        }

        private SpecialResultsNewSolutionForm(bool centerOnParent, SrSolutionType physicsType)
        {
            Text = "New Solution";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = centerOnParent ? FormStartPosition.CenterParent : FormStartPosition.WindowsDefaultLocation;
            ClientSize = new Size(320, 170);

            Controls.Add(new Label { Text = "Physics", Location = new Point(12, 15), AutoSize = true });
            physicsCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            physicsCombo.SetBounds(110, 12, 198, 21);
            foreach (SrSolutionType type in physicsTypes)
                physicsCombo.Items.Add(type);
            int index = Array.IndexOf(physicsTypes, physicsType);
            physicsCombo.SelectedIndex = index < 0 ? 0 : index;
            physicsCombo.SelectedIndexChanged += (s, e) => UpdateFluidControls();
            Controls.Add(physicsCombo);

            Controls.Add(new Label { Text = "Material", Location = new Point(12, 44), AutoSize = true });
            materialBox.SetBounds(110, 41, 198, 20);
            Controls.Add(materialBox);

            fluidVolumeCheck.Text = "Create fluid volume";
            fluidVolumeCheck.SetBounds(12, 70, 296, 20);
            fluidVolumeCheck.CheckedChanged += (s, e) => UpdateFluidControls();
            Controls.Add(fluidVolumeCheck);

            // Index 0 is the external flow, 1 the internal volume (as CreateSolution reads them).
            fluidBodyTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            fluidBodyTypeCombo.SetBounds(110, 96, 198, 21);
            fluidBodyTypeCombo.Items.Add(Resources.SrExternalFlow);
            fluidBodyTypeCombo.Items.Add(Resources.SrCreateInternalVolume);
            fluidBodyTypeCombo.SelectedIndex = 0;
            Controls.Add(fluidBodyTypeCombo);

            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            okButton.SetBounds(152, 135, 75, 23);
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            cancelButton.SetBounds(233, 135, 75, 23);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;

            UpdateFluidControls();
        }

        private SrSolutionType PhysicsType
        {
            get { return physicsTypes[Math.Max(0, physicsCombo.SelectedIndex)]; }
        }

        private void UpdateFluidControls()
        {
            bool fluid = PhysicsType == SrSolutionType.FluidSolutionType;
            fluidVolumeCheck.Enabled = fluid;
            fluidBodyTypeCombo.Enabled = fluid && fluidVolumeCheck.Checked;
        }
    }
}
