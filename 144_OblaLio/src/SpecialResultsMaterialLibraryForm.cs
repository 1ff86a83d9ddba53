/*
 * Provides a modal dialog for browsing and editing materials in the material library repository
 * and in the repositories of special-results solutions. A tree shows each repository as a
 * top-level node tagged with the repository, with its materials as child nodes tagged with the
 * material. Selecting a node fills the state combo box and a two-column property grid whose values
 * are shown in metric or imperial units, chosen from the active document's units at load. Renames,
 * state and value edits, adds, copies and deletes change material objects in memory at once. They
 * are recorded in pendingModifications, grouped by change type and repository, and reach the
 * repositories through Add, Update, Remove and Commit only when OK or Apply runs.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.Materials;
using UnitsNet;
using UnitsNet.Units;
using Density = UnitsNet.Density;
using OblaLio.UserInterface;

#endregion

namespace OblaLio
{
    /// <summary>
    /// The dialog is opened through Create, which shows it modally over the main form and disposes
    /// it once it closes.
    /// </summary>
    public class SpecialResultsMaterialLibraryForm : Form
    {
        /// <summary>
        /// Only builds and wires the controls; no repository is read here.
        /// </summary>
        public SpecialResultsMaterialLibraryForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Material tagged on the selected tree node, or null when a repository node or nothing is
        /// selected; most handlers return early or disable controls on null.
        /// </summary>
        private IApolloMaterial selectedMaterial;
        /// <summary>
        /// Top-level node tagged with the material library, set by RebuildMaterialsTree;
        /// AddOrCopySelectedMaterial appends new nodes under it and DeleteMaterial removes nodes
        /// from its children.
        /// </summary>
        private TreeNode materialLibraryNode;
        /// <summary>
        /// Context menu items are rebuilt on every right-click by PopulateContextMenuItems.
        /// </summary>
        private ToolStripMenuItem copyToLibraryMenuItem;
        private ToolStripMenuItem renameMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        /// <summary>
        /// Kind of change recorded for a material; it is the outer key of pendingModifications and
        /// picks the repository call made on commit.
        /// </summary>
        private enum PendingModificationType
        {
            Add,
            Edit,
            Remove
        }
        /// <summary>
        /// Set while UpdateControls moves the combo box to the material's state, so that this
        /// programmatic change is not recorded as an edit.
        /// </summary>
        private Flag ignoreStateComboBoxIndexChange;
        /// <summary>
        /// Maps property ids such as "Density" to the objects placed in grid column 0; the cell
        /// handlers cast column 0 back to SrMaterialProperty and branch on its Id.
        /// </summary>
        private readonly IDictionary<string, SrMaterialProperty> materialProperties;
        /// <summary>
        /// Change type to repository to set of materials; the sets keep a material that is edited
        /// twice from being recorded twice, and an empty dictionary disables OK and Apply.
        /// </summary>
        private IDictionary<PendingModificationType, IDictionary<IApolloMaterialRepository, ICollection<IApolloMaterial>>> pendingModifications;

        /// <summary>
        /// Stays false, which selects the imperial units, unless OnLoad finds document units that
        /// say metric.
        /// </summary>
        private bool isMetric;
        /// <summary>
        /// Captured when a cell edit starts, so that a rejected value or name can be written back;
        /// both are cleared again when the edit ends.
        /// </summary>
        private object origPropertyValue;
        private string origPropertyName;
        /// <summary>
        /// Checked first by CellValueChanged so that the handler's own write of the converted value
        /// is not processed as a user edit.
        /// </summary>
        private Flag ignoreValueChange;
        /// <summary>
        /// Number suffix carried from one GetUniqueName call to the next; it is null when the last
        /// call found no clashing name.
        /// </summary>
        private int? newMaterialCounter;

        /// <summary>
        /// The using block disposes the dialog once ShowDialog returns, whichever button closed it.
        /// </summary>
        public static void Create()
        {
            using (SpecialResultsMaterialLibraryForm dialog = new SpecialResultsMaterialLibraryForm())
            {
                dialog.ShowDialog(MainForm.Instance);
            }
        }

        /// <summary>
        /// Adds a change to the pending modifications dictionary.
        /// </summary>
        /// <param name="modType">Type of change.</param>
        /// <param name="repository">Repository to where change should be committed to.</param>
        /// <param name="material">Material that underwent change.</param>
        private void AddToPending(PendingModificationType modType, IApolloMaterialRepository repository, IApolloMaterial material)
        {
            IDictionary<IApolloMaterialRepository, ICollection<IApolloMaterial>> repoMaterialList;
            // There are three cases: the type and repository already exist, so the material is
            // added if absent; the type exists but not the repository, so a new set is made; or
            // neither exists. For example, a first Edit on a library material creates Edit →
            // {library → {material}}.
            if (pendingModifications.TryGetValue(modType, out repoMaterialList))
            {
                if (repoMaterialList.TryGetValue(repository, out ICollection<IApolloMaterial> materials))
                {
                    if (!materials.Contains(material))
                    {
                        materials.Add(material);
                    }
                }
                else
                {
                    repoMaterialList.Add(repository, new Set<IApolloMaterial> { material });
                }
            }
            else
            {
                pendingModifications.Add(modType,
                    new Dictionary<IApolloMaterialRepository, ICollection<IApolloMaterial>> { { repository, new Set<IApolloMaterial> { material } } });
            }
            // Refreshing here enables OK and Apply as soon as the first change is recorded.
            UpdateControls();
        }

        /// <summary>
        /// A new set of the three localized state names is built on every read.
        /// </summary>
        private ICollection<string> StateStrings => new HashSet<string>
        {
            Properties.Resources.SrMaterialStateSolid,
            Properties.Resources.SrMaterialStateLiquid,
            Properties.Resources.SrMaterialStateGas
        };

        /// <summary>
        /// Index order 0, 1, 2 must match the order of the combo box items and the reverse mapping
        /// in UpdateControls; -1 (no selection) or any other index gives Unknown.
        /// </summary>
        private ApolloMaterialState GetMaterialStateFromIndex(int selectedIndex)
        {
            switch (selectedIndex)
            {
                case 0:
                    return ApolloMaterialState.Solid;
                case 1:
                    return ApolloMaterialState.Liquid;
                case 2:
                    return ApolloMaterialState.Gas;
                default:
                    return ApolloMaterialState.Unknown;
            }
        }

        private bool IsMetric => isMetric;

        protected override void OnLoad(EventArgs e)
        {
            // Theme colours for the form are applied first, then the grid's own background and
            // header colours are set explicitly; visual styles are turned off so the header
            // colours take effect.
            MinimalHelper.Instance.SetMinimalControlColors(this, false, false);

            propertiesGridView.BackgroundColor = MinimalColors.PanelBackground;
            propertiesGridView.DefaultCellStyle.BackColor = MinimalColors.ControlBackground;
            propertiesGridView.ColumnHeadersDefaultCellStyle.ForeColor = MinimalColors.ControlText;
            propertiesGridView.ColumnHeadersDefaultCellStyle.BackColor = MinimalColors.PanelTop;
            propertiesGridView.RowHeadersDefaultCellStyle.BackColor = MinimalColors.PanelTop;
            propertiesGridView.EnableHeadersVisualStyles = false;

            CenterToParent();
            // Selecting a node raises AfterSelect, which sets selectedMaterial and fills the grid.
            if (materialTreeView.Nodes.Count > 0)
            {
                materialTreeView.SelectedNode = materialTreeView.Nodes[0];
            }

            // When the active window gives no units, isMetric keeps its value and values are shown
            // in imperial units.
            IUnits docUnits = ApolloUnits.GetDocUnits(InteractionWindow.ActiveWindow);
            if (docUnits != null)
            {
                isMetric = docUnits.IsMetric;
            }

            // Button states are set again after the load, now that the selection exists.
            UpdateControls();
            base.OnLoad(e);
        }
        private void addButton_Click(object sender, EventArgs e)
        {
            // With a material selected this copies it; otherwise a blank material is created.
            AddOrCopySelectedMaterial();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            DeleteMaterial();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Commits first and then closes, so the closing modal dialog has already written its
            // changes.
            CommitChangesToAllRepositories();
            Close();
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            // Commits without closing; the tree is rebuilt and the pending changes are cleared,
            // which disables OK and Apply.
            CommitChangesToAllRepositories();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Closes without any repository call; pending changes are dropped with the dialog.
            Close();
        }

        private void materialTreeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Don't allow the selected to be editable if it is not a material
            if (selectedMaterial == null) e.CancelEdit = true;
        }

        /// <summary>
        /// The repository is taken from the parent node because material nodes are always direct
        /// children of a repository node.
        /// </summary>
        private void materialTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (selectedMaterial == null) return;

            // No editing to empty labels.
            if (string.IsNullOrEmpty(e.Label))
            {
                e.CancelEdit = true;
                return;
            }

            IApolloMaterialRepository mRepo = (IApolloMaterialRepository)materialTreeView.SelectedNode.Parent.Tag;

            // No duplicate names
            if (mRepo.GetAllMaterials().Select(mat => mat.Name).Contains(e.Label))
            {
                MessageBox.Show(Properties.Resources.SrMaterialLibraryFormMaterialExist);
                e.CancelEdit = true;
                return;
            }

            // Update name if different from original
            if (selectedMaterial.Name != e.Label)
            {
                // The name changes on the object at once, but it reaches the repository only when
                // the recorded Edit is committed.
                selectedMaterial.Name = e.Label;
                AddToPending(PendingModificationType.Edit, mRepo, selectedMaterial);
            }
        }

        private void materialTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Repository nodes carry a repository in Tag, so the cast gives null and the grid
            // becomes disabled and read-only.
            selectedMaterial = e.Node.Tag as IApolloMaterial;

            PopulatePropertyList();
            UpdateControls();

            propertiesGridView.Enabled = selectedMaterial != null;
            propertiesGridView.ReadOnly = selectedMaterial == null;
        }

        // Update material state based on selected combo box item
        private void stateComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the change UpdateControls makes while it moves the combo box to the
            // material's state.
            if (ignoreStateComboBoxIndexChange) return;

            int index = stateComboBox.SelectedIndex;
            ApolloMaterialState state = GetMaterialStateFromIndex(index);
            // Unknown comes back for index -1, for example after SelectedItem is set to null, and
            // no edit is recorded.
            if (state == ApolloMaterialState.Unknown) return;

            // selectedMaterial is non-null here because UpdateControls disables the combo box when
            // nothing is selected.
            selectedMaterial.State = state;
            IApolloMaterialRepository mRepo = (IApolloMaterialRepository)materialTreeView.SelectedNode.Parent.Tag;
            AddToPending(PendingModificationType.Edit, mRepo, selectedMaterial);
        }

        // Store the original values to compare if they are changed.
        private void propertiesGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Column 0 holds the property and column 1 its value; only these two columns record an
            // original.
            if (e.ColumnIndex == 0)
            {
                origPropertyName = (string)propertiesGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            }
            else if (e.ColumnIndex == 1)
            {
                // A FormatException while reading the cell value leaves no original to restore to.
                try
                {
                    origPropertyValue = propertiesGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                }
                catch (FormatException)
                {
                    origPropertyValue = null;
                }
            }
        }

        // Reset the cell the edit ended
        private void propertiesGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Cleared so that a later restore cannot pick up values from a different cell.
            origPropertyName = string.Empty;
            origPropertyValue = null;
        }

        // Show a message box if the user input is invalid for property value
        private void propertiesGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only the value column is checked; column 0 holds SrMaterialProperty objects whose Id
            // selects the unit type.
            if (e.ColumnIndex != 1) return;
            string prop = ((SrMaterialProperty)propertiesGridView.Rows[e.RowIndex].Cells[0].Value).Id;

            // Check if user input is a valid value.
            if (!TryParseQuantityForProperty(prop, (string)e.FormattedValue, CultureInfo.CurrentCulture, out IQuantity quantity)
                && !double.TryParse((string)e.FormattedValue, NumberStyles.Any, CultureInfo.CurrentCulture, out double unused))
            {
                UIMessageBox.Show(Properties.Resources.SrMaterialLibraryFormInvalidValue, MessageBoxIcon.Hand);

                // Cancelling keeps focus in the cell, and CancelEdit discards the typed text.
                e.Cancel = true;
                propertiesGridView.CancelEdit();
            }
        }

        // Save changes of material property or user defined property of the material.
        private void propertiesGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (ignoreValueChange) return;

            // Row index -1 is the header row and an empty column set means the grid is being
            // built, so neither is a real edit.
            if (propertiesGridView.Columns.Count == 0 || e.RowIndex == -1) return;

            // Ensure that the property name does not already exist, if it does restore the original name.
            if (e.ColumnIndex == 0)
            {
                // Every other row's name is compared with the edited row's name, and the first
                // match stops the scan.
                bool duplicate = false;
                foreach (DataGridViewRow row in propertiesGridView.Rows)
                {
                    if (row.Index == e.RowIndex) continue;
                    if ((string)row.Cells[0].Value == (string)propertiesGridView.Rows[e.RowIndex].Cells[0].Value)
                    {
                        MessageBox.Show(Properties.Resources.SrMaterialLibraryFormPropertyExist);
                        duplicate = true;
                        break;
                    }
                }

                // If property of the same name exists, then the row editing was unsuccessful, either remove row, or reset
                // the user defined property name to its original name.
                if (duplicate)
                {
                    // A duplicate row with no value yet is removed outright; one with a value gets
                    // its name reset to the name captured in CellBeginEdit.
                    if (propertiesGridView.Rows[e.RowIndex].Cells[1].Value == null)
                    {
                        propertiesGridView.Rows.RemoveAt(e.RowIndex);
                    }
                    else
                    {
                        propertiesGridView.CancelEdit();
                        propertiesGridView.Rows[e.RowIndex].Cells[0].Value = origPropertyName;
                    }
                }
            }
            // Update the material property value when it is edited.
            else if (e.ColumnIndex == 1)
            {
                // Value edits only make sense for a selected material, and rows exist only while
                // one is selected.
                if (selectedMaterial == null) return;
                string prop = ((SrMaterialProperty)propertiesGridView.Rows[e.RowIndex].Cells[0].Value).Id;
                string value = (string)propertiesGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue;

                // Convert to SI units and store, restore the original value if unsuccessful.
                IQuantity quantity = null;
                // Because of the short-circuit below, a successful unit parse leaves newValue as
                // NaN and a plain-number parse leaves quantity null, so exactly one of them
                // carries the input.
                var newValue = double.NaN;
                if (!TryParseQuantityForProperty(prop, value, CultureInfo.CurrentCulture, out quantity)
                    && !double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out newValue))
                {
                    // Reached only when both parses fail; the cell gets back the value captured in
                    // CellBeginEdit.
                    UIMessageBox.Show(Properties.Resources.SrMaterialLibraryFormInvalidValue, MessageBoxIcon.Hand);

                    propertiesGridView.CancelEdit();
                    propertiesGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = origPropertyValue;
                    return;
                }

                // For example, with metric units "1000" becomes Density.From(1000,
                // KilogramPerCubicMeter), and quantity is then set to that density in the display
                // unit so that the grid holds a value with a unit; "0.036 lb/in³" keeps the unit
                // that was typed.
                if (prop == "Density")
                {
                    selectedMaterial.PhysicalMaterialProps.Density = quantity != null ? ((Density)quantity) :
                        Density.From(newValue, DensityUnit);
                    if (quantity == null) quantity = selectedMaterial.PhysicalMaterialProps.Density.ToUnit(DensityUnit);
                }
                else if (prop == "Viscosity")
                {
                    selectedMaterial.PhysicalMaterialProps.Viscosity = quantity != null ? ((DynamicViscosity)quantity) :
                        DynamicViscosity.From(newValue, DynamicViscosityUnit);
                    if (quantity == null) quantity = selectedMaterial.PhysicalMaterialProps.Viscosity.ToUnit(DynamicViscosityUnit);
                }
                else if (prop == "YoungsModulus")
                {
                    selectedMaterial.MechanicalMaterialProps.YoungsModulus = quantity != null ? ((Pressure)quantity) :
                        Pressure.From(newValue, PressureUnit);
                    if (quantity == null) quantity = selectedMaterial.MechanicalMaterialProps.YoungsModulus.ToUnit(PressureUnit);
                }
                else if (prop == "PoissonsRatio")
                {
                    // Poisson's ratio has no unit type, so only the plain number is used, and an
                    // ArgumentException from the setter is treated as a rejected value.
                    try
                    {
                        selectedMaterial.MechanicalMaterialProps.PoissonsRatio = newValue;
                    }
                    catch (ArgumentException argEx)
                    {
                        // The message and the invariant-culture value are traced before the user
                        // is told and the original value is restored.
                        Trace.WriteLine(argEx.Message + " (value = " + newValue.ToString(CultureInfo.InvariantCulture) + ")");

                        UIMessageBox.Show(Properties.Resources.SrMaterialLibraryFormInvalidValue, MessageBoxIcon.Hand);

                        propertiesGridView.CancelEdit();
                        propertiesGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = origPropertyValue;
                        return;
                    }
                }
                else if (prop == "ThermalConductivity")
                {
                    // The thermal and electric branches follow the Density pattern with their own
                    // unit types and display units.
                    selectedMaterial.ThermalMaterialProps.ThermalConductivity = quantity != null ? ((ThermalConductivity)quantity) :
                        ThermalConductivity.From(newValue, ThermalConductivityUnit);
                    if (quantity == null) quantity = selectedMaterial.ThermalMaterialProps.ThermalConductivity.ToUnit(ThermalConductivityUnit);
                }
                else if (prop == "SpecificHeat")
                {
                    selectedMaterial.ThermalMaterialProps.SpecificHeat = quantity != null ? ((SpecificEntropy)quantity) :
                        SpecificEntropy.From(newValue, SpecificEntropyUnit);
                    if (quantity == null) quantity = selectedMaterial.ThermalMaterialProps.SpecificHeat.ToUnit(SpecificEntropyUnit);
                }
                else if (prop == "CoefficientOfThermalExpansion")
                {
                    selectedMaterial.ThermalMaterialProps.CoefficientOfThermalExpansion = quantity != null ? ((CoefficientOfThermalExpansion)quantity) :
                        CoefficientOfThermalExpansion.From(newValue, CoefficientOfThermalExpansionUnit);
                    if (quantity == null) quantity = selectedMaterial.ThermalMaterialProps.CoefficientOfThermalExpansion.ToUnit(CoefficientOfThermalExpansionUnit);
                }
                else if (prop == "ElectricConductivity")
                {
                    selectedMaterial.ElectromagneticMaterialProps.Conductivity = quantity != null ? ((ElectricConductivity)quantity) :
                        ElectricConductivity.From(newValue, ElectricConductivityUnit);
                    if (quantity == null) quantity = selectedMaterial.ElectromagneticMaterialProps.Conductivity.ToUnit(ElectricConductivityUnit);
                }
                else if (prop == "RelativePermittivity")
                {
                    // Relative permittivity is stored as a plain number, with the same rejection
                    // handling as Poisson's ratio.
                    try
                    {
                        selectedMaterial.ElectromagneticMaterialProps.RelativePermittivity = newValue;
                    }
                    catch (ArgumentException argEx)
                    {
                        Trace.WriteLine(argEx.Message + " (value = " + newValue.ToString(CultureInfo.InvariantCulture) + ")");

                        UIMessageBox.Show(Properties.Resources.SrMaterialLibraryFormInvalidValue, MessageBoxIcon.Hand);

                        propertiesGridView.CancelEdit();
                        propertiesGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = origPropertyValue;
                        return;
                    }
                }

                // Update SI value in grid
                using (SetFlag flag = new SetFlag(ignoreValueChange, true, true))
                {
                    // The grid gets the quantity when there is one, otherwise the raw double; the
                    // ignoreValueChange scope around this write keeps the handler from running its
                    // edit logic again on it.
                    propertiesGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = (quantity != null) ? (object)quantity : (object)newValue;
                }

                // Update material
                IApolloMaterialRepository mRepo = (IApolloMaterialRepository)materialTreeView.SelectedNode.Parent.Tag;
                // One Edit entry per material is recorded, however many properties change before
                // commit.
                AddToPending(PendingModificationType.Edit, mRepo, selectedMaterial);
            }
        }

        // Attempts to convert value to a quantity for property, returns false if unsuccessful.
        private bool TryParseQuantityForProperty(string propertyString, string value, IFormatProvider formatProvider, out IQuantity quantity)
        {
            // Cleared first so that every false return leaves quantity null for the caller.
            quantity = null;

            // Each id is matched to its UnitsNet type; ids without a branch, such as
            // "PoissonsRatio", return false, and callers then try a plain number.
            if (propertyString == "Density")
            {
                if (Density.TryParse(value, formatProvider, out var density))
                {
                    quantity = density;
                    return true;
                }
            }
            else if (propertyString == "Viscosity")
            {
                if (DynamicViscosity.TryParse(value, formatProvider, out var viscosity))
                {
                    quantity = viscosity;
                    return true;
                }
            }
            else if (propertyString == "YoungsModulus")
            {
                if (Pressure.TryParse(value, formatProvider, out var pressure))
                {
                    quantity = pressure;
                    return true;
                }
            }
            else if (propertyString == "ThermalConductivity")
            {
                if (ThermalConductivity.TryParse(value, formatProvider, out var thermCond))
                {
                    quantity = thermCond;
                    return true;
                }
            }
            else if (propertyString == "SpecificHeat")
            {
                if (SpecificEntropy.TryParse(value, formatProvider, out var heat))
                {
                    quantity = heat;
                    return true;
                }
            }
            else if (propertyString == "CoefficientOfThermalExpansion")
            {
                if (CoefficientOfThermalExpansion.TryParse(value, formatProvider, out var expCoeff))
                {
                    quantity = expCoeff;
                    return true;
                }
            }
            else if (propertyString == "ElectricConductivity")
            {
                if (ElectricConductivity.TryParse(value, formatProvider, out var elecCond))
                {
                    quantity = elecCond;
                    return true;
                }
            }
            else if (propertyString == "RelativePermittivity")
            {
                // Relative permittivity input that includes a unit is parsed as Permittivity.
                if (Permittivity.TryParse(value, formatProvider, out var permittivity))
                {
                    quantity = permittivity;
                    return true;
                }
            }

            // Also reached when the id matched a branch but its TryParse failed.
            return false;
        }

		// Format cell text which contains a unit value
		private void PropertiesGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Don't format if cell is already in edit mode.
            if (propertiesGridView.IsCurrentCellInEditMode) return;

            // Only the value column is formatted, and empty cells are left alone.
            if (e.ColumnIndex == 1 && e.Value != null)
            {
                var quantity = e.Value as IQuantity;
                if (quantity != null)
                {
                    // Quantities show as value plus unit abbreviation in the current culture.
                    e.Value = quantity.ToString(CultureInfo.CurrentCulture);
                    e.FormattingApplied = true;
                    return;
                }

                // Materials loaded from OblaLio backend still use double values.
                if (e.Value is double)
                {
                    // Plain doubles, such as Poisson's ratio, are shown without a unit.
                    e.Value = ((double)e.Value).ToString(CultureInfo.CurrentCulture);
                    e.FormattingApplied = true;
                }
            }
        }

        private void materialTreeView_MouseUp(object sender, MouseEventArgs e)
        {
            // The menu is offered only on a right-click over a material node; repository nodes and
            // empty space get no menu.
            if (e.Button == MouseButtons.Right)
            {
                var pt = new Point(e.X, e.Y);
                TreeNode node = materialTreeView.GetNodeAt(pt);
                if (node == null || !(node.Tag is IApolloMaterial)) return;

                // Selecting first raises AfterSelect, so that the menu actions work on the clicked
                // material.
                materialTreeView.SelectedNode = node;

                // Context menu stuff
                PopulateContextMenuItems();
                contextMenuStrip1.Show(materialTreeView, pt);
            }
        }

        private void ContextMenuStrip1_Disposed(object sender, EventArgs e)
        {
            // Unhooks and disposes the menu items when the strip itself is disposed.
            ClearContextMenuItems();
        }

        private void PopulateContextMenuItems()
        {
            // Items from the previous right-click are removed before new ones are made.
            ClearContextMenuItems();

            renameMenuItem = new ToolStripMenuItem();
            renameMenuItem.Text = Properties.Resources.SrMaterialLibraryFormButtonTextRename;
            renameMenuItem.Click += RenameMenuItem_Click;
            contextMenuStrip1.Items.Add(renameMenuItem);

            IApolloMaterialRepository mRepo;
            // Whether the material is in the library decides between the "Copy" and "Copy to
            // library" text and whether Remove is offered.
            bool nodeIsInLibraryRepo = IsSelectedNodeInMaterialLibraryRepo(out mRepo);

            copyToLibraryMenuItem = new ToolStripMenuItem();
            copyToLibraryMenuItem.Text = nodeIsInLibraryRepo ?
                Properties.Resources.SrMaterialLibraryFormButtonTextCopy : Properties.Resources.SrMaterialLibraryFormButtonTextCopyToLibrary;
            copyToLibraryMenuItem.Click += CopyToLibraryMenuItem_Click;
            contextMenuStrip1.Items.Add(copyToLibraryMenuItem);

            // Delete is offered only for library materials; solution materials can only be renamed
            // or copied.
            if (nodeIsInLibraryRepo)
            {
                deleteMenuItem = new ToolStripMenuItem();
                deleteMenuItem.Text = Properties.Resources.SrMaterialLibraryFormButtonTextRemove;
                deleteMenuItem.Click += DeleteMenuItem_Click;
                contextMenuStrip1.Items.Add(deleteMenuItem);
            }
        }

        /// <summary>
        /// Clears the strip and unhooks and disposes the rename and delete items so handlers do not
        /// pile up across right-clicks.
        /// </summary>
        private void ClearContextMenuItems()
        {
            contextMenuStrip1.Items.Clear();
            if (renameMenuItem != null)
            {
                renameMenuItem.Click -= RenameMenuItem_Click;
                renameMenuItem.Dispose();
                renameMenuItem = null;
            }
            if (deleteMenuItem != null)
            {
                deleteMenuItem.Click -= DeleteMenuItem_Click;
                deleteMenuItem.Dispose();
                deleteMenuItem = null;
            }
        }

        private void CopyToLibraryMenuItem_Click(object sender, EventArgs e)
        {
            // Copying from any repository adds the copy to the material library.
            AddOrCopySelectedMaterial();
        }

        private void RenameMenuItem_Click(object sender, EventArgs e)
        {
            // Starts in-place editing, which runs through BeforeLabelEdit and AfterLabelEdit.
            materialTreeView.SelectedNode.BeginEdit();
        }

        private void DeleteMenuItem_Click(object sender, EventArgs e)
        {
            DeleteMaterial();
        }

        /// <summary>
        /// Add a new blank material to the Material Library or if an existing material is selected, then copy that material to library.
        /// </summary>
        private void AddOrCopySelectedMaterial()
        {
            // Default to Material Library if not node is selected in tree.
            if (!IsSelectedNodeInMaterialLibraryRepo(out IApolloMaterialRepository mRepo))
            {
                // A selection inside a solution repository, or no selection, still sends the new
                // material to the library.
                mRepo = ApolloMaterialRepository.MaterialLibrary;
            }

            IApolloMaterial newMaterial = null;
            if (selectedMaterial == null)
            {
                // A blank material starts as Solid and gets a unique default name.
                newMaterial = new ApolloMaterial();
                newMaterial.State = ApolloMaterialState.Solid;
                newMaterial.Name = GetUniqueName(Properties.Resources.SrMaterialLibraryFormNewMatName);
            }
            else
            {
                // The copy constructor copies the selected material, and the name gets a suffix
                // and, when needed, a number that keeps it unique in the library.
                newMaterial = new ApolloMaterial(selectedMaterial);
                // For example, copying "Steel" gives "Steel" plus a space and the localized
                // suffix, and GetUniqueName then adds a number if that name is already taken.
                newMaterial.Name = GetUniqueName(newMaterial.Name + " " + Properties.Resources.SrMaterialLibraryFormCopiedMatSuffix);
            }

            // The Add is recorded before the node exists, so GetUniqueName on the next add already
            // sees this name.
            AddToPending(PendingModificationType.Add, mRepo, newMaterial);

            // The node is added under the library node and tagged with the material; selecting it
            // raises AfterSelect, which shows the copy's properties.
            var newMatNode = materialLibraryNode.Nodes.Add(newMaterial.Name);
            newMatNode.Tag = newMaterial;

            // Assign first to currently selected tree node
            materialTreeView.SelectedNode = newMatNode;
        }

        /// <summary>
        /// Delete material from library.
        /// </summary>
        private void DeleteMaterial()
        {
            // Nothing happens when a repository node is selected.
            if (selectedMaterial == null) return;

            IApolloMaterialRepository mRepo = (IApolloMaterialRepository)materialTreeView.SelectedNode.Parent.Tag;
            // Recording the Remove also refreshes the buttons; the material leaves the repository
            // only on commit.
            AddToPending(PendingModificationType.Remove, mRepo, selectedMaterial);

            // The node is removed from the library node's children, and the material is then read
            // from the node the tree selects afterwards.
            materialLibraryNode.Nodes.Remove(materialTreeView.SelectedNode);
            selectedMaterial = materialTreeView.SelectedNode.Tag as IApolloMaterial;
            // The grid is refilled for the new selection.
            PopulatePropertyList();
        }

        /// <summary>
        /// Rebuild the materials tree from all repository.
        /// </summary>
        private void RebuildMaterialsTree()
        {
            // The repository of the node selected before rebuilding the tree.
            IApolloMaterialRepository origSelectedMRepo = null;
            // Holds the old selection until the tree is cleared, and then a node for the same
            // material if one is found in the rebuilt tree.
            TreeNode newSelectedNode = materialTreeView.SelectedNode;
            // A top-level selection is itself a repository node; otherwise the repository is taken
            // from the parent of the material node.
            if (newSelectedNode != null)
            {
                origSelectedMRepo = newSelectedNode.Tag as IApolloMaterialRepository;
                if (origSelectedMRepo == null)
                {
                    origSelectedMRepo = newSelectedNode.Parent.Tag as IApolloMaterialRepository;
                }
            }

            // The old node is discarded here because every node is recreated below; the variable
            // now holds the match in the new tree.
            newSelectedNode = null;
            // BeginUpdate suspends drawing while the tree is cleared and refilled.
            materialTreeView.BeginUpdate();
            materialTreeView.Nodes.Clear();

            // Library node
            materialLibraryNode = materialTreeView.Nodes.Add(Properties.Resources.SrMaterialLibraryFormMaterialLibNodeText);
            // The library node is always first, so Nodes[0] in OnLoad is the library.
            materialLibraryNode.Tag = ApolloMaterialRepository.MaterialLibrary;
            foreach (IApolloMaterial lMat in ApolloMaterialRepository.MaterialLibrary.GetAllMaterials())
            {
                TreeNode newMaterialNode = materialLibraryNode.Nodes.Add(lMat.Name);
                newMaterialNode.Tag = lMat;

                // If the original selected node is the same material in the library repository.
                if (selectedMaterial != null && origSelectedMRepo.Equals(ApolloMaterialRepository.MaterialLibrary) && lMat.Name == selectedMaterial.Name)
                {
                    newSelectedNode = newMaterialNode;
                }
            }

            // Solution materials nodes
            var solutions = ApolloSolutionDefinitionContextHelper.GetAllSrSolutions();
            foreach (ISpecialResultsSolution sln in solutions)
            {
                IApolloMaterialRepository sMRepo;
                // Each solution returns its materials and, through the out parameter, the
                // repository those materials belong to, which tags the solution node.
                var materials = ApolloMaterialHelper.GetSolutionMaterials(sln, out sMRepo);

                // Don't add new solution that doesn't have materials
                if (!materials.Any()) continue;

                TreeNode sSlnNode = materialTreeView.Nodes.Add(sln.Name);
                sSlnNode.Tag = sMRepo;

                foreach (IApolloMaterial sMat in materials)
                {
                    TreeNode newMaterialNode = sSlnNode.Nodes.Add(sMat.Name);
                    newMaterialNode.Tag = sMat;
                    // If the original selected node is the same material in the library repository.
                    if (selectedMaterial != null && origSelectedMRepo.Equals(sMRepo) && sMat.Name == selectedMaterial.Name)
                    {
                        newSelectedNode = newMaterialNode;
                    }
                }
            }

            materialTreeView.ExpandAll();
            materialTreeView.EndUpdate();

            // Re-assign the selected node to see changes to the tree reflected in the right panel.
            if (newSelectedNode != null)
            {
                // Selecting the matched node raises AfterSelect, so the grid shows the committed
                // state.
                materialTreeView.SelectedNode = newSelectedNode;
            }
            else
            {
                selectedMaterial = null;
                // With no matching material, selection falls back to the top-level node of the
                // original repository, or to the library node when there is none.
                materialTreeView.SelectedNode = materialTreeView.Nodes.Cast<TreeNode>()
                    .FirstOrDefault(n => origSelectedMRepo != null && origSelectedMRepo.Equals(n.Tag)) ?? materialLibraryNode;
            }
            PopulatePropertyList();
        }

        /// <summary>
        /// Populate the property sheet with the selected material's property type and values.
        /// </summary>
        private void PopulatePropertyList()
        {
            propertiesGridView.Rows.Clear();
            // An empty grid is left when no material is selected.
            if (selectedMaterial == null) return;

            PopulateProperty(selectedMaterial);
        }

        /// <summary>
        /// Populate the property grid's value according to supported SR material properties.
        /// </summary>
        /// <param name="material"></param>
        private void PopulateProperty(IApolloMaterial material)
        {
            // Clear the property list
            propertiesGridView.Rows.Clear();

            var doc = InteractionWindow.ActiveWindow.Document;
            DocManager.Instance.GetContext(doc);
            // Rows are added only for property groups the material has; column 0 gets the property
            // object and column 1 the quantity converted to the display unit.
            if (material.PhysicalMaterialProps != null)
            {
                propertiesGridView.Rows.Add(materialProperties["Density"], material.PhysicalMaterialProps.Density.ToUnit(DensityUnit));
                propertiesGridView.Rows.Add(materialProperties["Viscosity"], material.PhysicalMaterialProps.Viscosity.ToUnit(DynamicViscosityUnit));
            }

            if (material.MechanicalMaterialProps != null)
            {
                propertiesGridView.Rows.Add(materialProperties["YoungsModulus"], material.MechanicalMaterialProps.YoungsModulus.ToUnit(PressureUnit));
                // Poisson's ratio is added as a plain double with no unit.
                propertiesGridView.Rows.Add(materialProperties["PoissonsRatio"], material.MechanicalMaterialProps.PoissonsRatio);
            }

            if (material.ThermalMaterialProps != null)
            {
                propertiesGridView.Rows.Add(materialProperties["ThermalConductivity"], material.ThermalMaterialProps.ThermalConductivity.ToUnit(ThermalConductivityUnit));
                propertiesGridView.Rows.Add(materialProperties["SpecificHeat"], material.ThermalMaterialProps.SpecificHeat.ToUnit(SpecificEntropyUnit));
                propertiesGridView.Rows.Add(materialProperties["CoefficientOfThermalExpansion"], material.ThermalMaterialProps.CoefficientOfThermalExpansion.ToUnit(CoefficientOfThermalExpansionUnit));
            }

            if (material.ElectromagneticMaterialProps != null)
            {
                // The electromagnetic group adds a row for conductivity only.
                propertiesGridView.Rows.Add(materialProperties["ElectricConductivity"], material.ElectromagneticMaterialProps.Conductivity.ToUnit(ElectricConductivityUnit));
            }
        }

        // Utility properties for unit types
        private DensityUnit DensityUnit => IsMetric ? DensityUnit.KilogramPerCubicMeter : DensityUnit.PoundPerCubicInch;
        /// <summary>
        /// Each unit property returns its metric unit when IsMetric is true and its imperial
        /// counterpart otherwise; display conversion and plain-number input both use these.
        /// </summary>
        private DynamicViscosityUnit DynamicViscosityUnit => IsMetric ? DynamicViscosityUnit.PascalSecond : DynamicViscosityUnit.PoundForceSecondPerSquareInch;
        private PressureUnit PressureUnit => IsMetric ? PressureUnit.Pascal : PressureUnit.PoundForcePerSquareInch;

        private ThermalConductivityUnit ThermalConductivityUnit => IsMetric ?
            ThermalConductivityUnit.WattPerMeterKelvin : ThermalConductivityUnit.BtuPerHourFootFahrenheit;

        private SpecificEntropyUnit SpecificEntropyUnit => IsMetric ?
            SpecificEntropyUnit.JoulePerKilogramKelvin : SpecificEntropyUnit.BtuPerPoundFahrenheit;

        private CoefficientOfThermalExpansionUnit CoefficientOfThermalExpansionUnit => IsMetric ?
            CoefficientOfThermalExpansionUnit.InverseKelvin : CoefficientOfThermalExpansionUnit.InverseDegreeFahrenheit;

        private ElectricConductivityUnit ElectricConductivityUnit => IsMetric ?
            ElectricConductivityUnit.SiemensPerMeter : ElectricConductivityUnit.SiemensPerInch;

        /// <summary>
        /// Permittivity uses farads per metre whatever the document units are.
        /// </summary>
        private PermittivityUnit PermittivityUnit => PermittivityUnit.FaradPerMeter;

        /// <summary>
        /// Commit changes to all repositories.
        /// </summary>
        private void CommitChangesToAllRepositories()
        {
            // With nothing pending, the tree is not rebuilt either.
            if (!pendingModifications.Any()) return;

            // Changes are applied per change type and then per repository; a repository that has
            // materials under several change types is committed once for each type.
            foreach (KeyValuePair<PendingModificationType, IDictionary<IApolloMaterialRepository, ICollection<IApolloMaterial>>> repoMod in pendingModifications)
            {
                foreach (KeyValuePair<IApolloMaterialRepository, ICollection<IApolloMaterial>> changedMat in repoMod.Value)
                {
                    IApolloMaterialRepository repo = changedMat.Key;
                    foreach (IApolloMaterial material in changedMat.Value)
                    {
                        switch (repoMod.Key)
                        {
                            case PendingModificationType.Add:
                                repo.Add(material);
                                break;
                            case PendingModificationType.Edit:
                                repo.Update(material);
                                break;
                            case PendingModificationType.Remove:
                                repo.Remove(material);
                                break;
                        }
                    }
                    // Commit runs after all materials of this type have been applied to the
                    // repository.
                    repo.Commit();
                }
            }
            // The rebuild shows what the repositories now hold, and the previous selection is
            // restored where it is found.
            RebuildMaterialsTree();
            // Clearing comes after the rebuild, and UpdateControls then disables OK and Apply.
            pendingModifications.Clear();
            UpdateControls();
        }

        /// <summary>
        /// Update the controls according to the material selected.
        /// </summary>
        private void UpdateControls()
        {
            if (selectedMaterial == null)
            {
                stateComboBox.Enabled = false;
                removeButton.Enabled = false;

                // A repository node allows adding a new blank material, so the button reads New;
                // with no node selected it is disabled.
                if (materialTreeView.SelectedNode?.Tag is IApolloMaterialRepository)
                {
                    addButton.Enabled = true;
                    addButton.Text = Properties.Resources.SrMaterialLibraryFormButtonTextNew;
                }
                else
                {
                    addButton.Enabled = false;
                }
            }
            else
            {
                stateComboBox.Enabled = true;
                // Unknown or other states keep -1, which clears the combo box selection rather
                // than showing a wrong state.
                int index = -1;
                switch (selectedMaterial.State)
                {
                    case ApolloMaterialState.Solid: index = 0; break;
                    case ApolloMaterialState.Liquid: index = 1; break;
                    case ApolloMaterialState.Gas: index = 2; break;
                }
                // The guard keeps stateComboBox_SelectedIndexChanged from recording this sync as
                // an edit.
                using (SetFlag flag = new SetFlag(ignoreStateComboBoxIndexChange, true, true))
                {
                    if (index > -1)
                    {
                        stateComboBox.SelectedIndex = index;
                    }
                    else
                    {
                        stateComboBox.SelectedItem = null;
                    }
                }

                addButton.Enabled = true;
                addButton.Text = Properties.Resources.SrMaterialLibraryFormButtonTextCopy;

                // Remove is enabled only for materials in the material library, matching the
                // context menu.
                removeButton.Enabled = IsSelectedNodeInMaterialLibraryRepo(out IApolloMaterialRepository mRepo);
            }

            addButton.Invalidate();
            removeButton.Invalidate();

            // OK and Apply are enabled together, and only while there are changes to commit.
            this.okButton.Enabled = this.applyButton.Enabled = pendingModifications.Any();

            this.okButton.Invalidate();
            this.applyButton.Invalidate();
        }

        /// <summary>
        /// Checks if parent/material node is in material library repository.
        /// </summary>
        /// <param name="materialRepo">Out repository if node is in material repository.</param>
        /// <returns>True if node is in library repository, false otherwise.</returns>
        private bool IsSelectedNodeInMaterialLibraryRepo(out IApolloMaterialRepository materialRepo)
        {
            materialRepo = null;
            TreeNode selectedNode = materialTreeView.SelectedNode;
            if (selectedNode == null) return false;
            // A top-level node is itself a repository node; a child node's repository is its
            // parent's tag.
            if (selectedNode.Parent == null)
            {
                materialRepo = selectedNode.Tag as IApolloMaterialRepository;
            }
            else
            {
                materialRepo = selectedNode.Parent.Tag as IApolloMaterialRepository;
            }
            // A null repository, such as an untagged top-level node, counts as not in the library.
            return materialRepo != null && materialRepo.Equals(ApolloMaterialRepository.MaterialLibrary);
        }

        /// <summary>
        /// Get a unique name spliced with a unique number.
        /// </summary>
        /// <param name="origName">Original name of a material.</param>
        /// <returns>A unique name for the material.</returns>
        private string GetUniqueName(string origName)
        {
            // Construct a unique name
            string name = origName;

            // Search for materials which has the same name;
            IEnumerable<string> materialNames = ApolloMaterialRepository.MaterialLibrary.GetAllMaterials().Select(m => m.Name)
                .Concat(pendingModifications.TryGetValue(PendingModificationType.Add, out var pendingAdds)
                    && pendingAdds.TryGetValue(ApolloMaterialRepository.MaterialLibrary, out var addedMaterials)
                    ? addedMaterials.Select(m => m.Name) : Enumerable.Empty<string>());
            var bSameNameExist = false;

            // Loop through all the names, and find a number (one above the highest used by another material) to postpend to original name
            foreach (string matName in materialNames)
            {
                // Any name that starts with the base name, ignoring case, counts as a clash.
                if (!matName.ToLower().StartsWith(name.ToLower())) continue;
                bSameNameExist = true;
                // Digits are collected from anywhere in the name and joined, so "New Material 2"
                // gives 2.
                var numStr = matName.Where(Char.IsDigit).ToList(); // get only the numeric characters
                if (numStr.Count == 0)
                {
                    // An exact clash without digits sets the counter to at least 1; for example,
                    // with "Material" and "Material 1" present, the first sets 1, the second
                    // raises it to 2, and the result is "Material 2".
                    newMaterialCounter = Math.Max(newMaterialCounter ?? 1, 1);
                    continue;
                }
                if (!Int32.TryParse(new string(numStr.ToArray()), out int number)) continue;
                // The counter only ever rises, so it ends one above the highest number found.
                if (number >= (newMaterialCounter ?? 0)) //only update if it is not below the current counter
                {
                    newMaterialCounter = ++number;
                }
            }

            if (!bSameNameExist)
            {
                // The counter is reset only when nothing clashes; otherwise it carries into the
                // next call.
                newMaterialCounter = null; // reset to null if no duplicate names exist
            }

            // A null counter compares as not greater than zero, so the base name is returned
            // unchanged.
            if (newMaterialCounter > 0)
            {
                name += " " + newMaterialCounter;
            }

            return name;
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components, including the context menu strip, are disposed only on an
            // explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The handlers are detached whenever the controls exist, before the base class
            // disposes them.
            if (contextMenuStrip1 != null)
            {
                contextMenuStrip1.Disposed -= ContextMenuStrip1_Disposed;
            }

            if (propertiesGridView != null)
            {
                propertiesGridView.CellFormatting -= PropertiesGridView_CellFormatting;
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the controls, lays them out, and hooks up every event handler; text, sizes and
        /// positions come from the form's resources through ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(SpecialResultsMaterialLibraryForm));
            cancelButton = new SpecialResultsStyledButton();
            addButton = new SpecialResultsStyledButton();
            removeButton = new SpecialResultsStyledButton();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel3 = new TableLayoutPanel();
            stateComboBox = new ComboBox();
            stateLabel = new Label();
            propertiesGridView = new DataGridView();
            materialTreeView = new TreeView();
            contextMenuStrip1 = new ContextMenuStrip(components);
            tableLayoutPanel2 = new TableLayoutPanel();
            applyButton = new SpecialResultsStyledButton();
            okButton = new SpecialResultsStyledButton();
            propertyColumn = new DataGridViewTextBoxColumn();
            propertyValueColumn = new DataGridViewTextBoxColumn();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            ((ISupportInitialize)propertiesGridView).BeginInit();
            tableLayoutPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // cancelButton
            // 
            resources.ApplyResources(cancelButton, "cancelButton");
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = "cancelButton";
            cancelButton.Click += cancelButton_Click;
            // 
            // addButton
            // 
            resources.ApplyResources(addButton, "addButton");
            addButton.Name = "addButton";
            addButton.Click += addButton_Click;
            // 
            // removeButton
            // 
            resources.ApplyResources(removeButton, "removeButton");
            removeButton.Name = "removeButton";
            removeButton.Click += removeButton_Click;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(tableLayoutPanel3, 0, 0);
            tableLayoutPanel1.Controls.Add(propertiesGridView, 0, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
            tableLayoutPanel3.Controls.Add(stateComboBox, 1, 0);
            tableLayoutPanel3.Controls.Add(stateLabel, 0, 0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // stateComboBox
            // 
            resources.ApplyResources(stateComboBox, "stateComboBox");
            stateComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            stateComboBox.FormattingEnabled = true;
            stateComboBox.Name = "stateComboBox";
            stateComboBox.SelectedIndexChanged += stateComboBox_SelectedIndexChanged;
            // 
            // stateLabel
            // 
            resources.ApplyResources(stateLabel, "stateLabel");
            stateLabel.Name = "stateLabel";
            // 
            // propertiesGridView
            // 
            propertiesGridView.AllowUserToAddRows = false;
            propertiesGridView.AllowUserToDeleteRows = false;
            propertiesGridView.AllowUserToResizeRows = false;
            propertiesGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            propertiesGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            propertiesGridView.Columns.AddRange(new DataGridViewColumn[] { propertyColumn, propertyValueColumn });
            resources.ApplyResources(propertiesGridView, "propertiesGridView");
            propertiesGridView.MultiSelect = false;
            propertiesGridView.Name = "propertiesGridView";
            propertiesGridView.CellBeginEdit += propertiesGridView_CellBeginEdit;
            propertiesGridView.CellEndEdit += propertiesGridView_CellEndEdit;
            propertiesGridView.CellValidating += propertiesGridView_CellValidating;
            propertiesGridView.CellValueChanged += propertiesGridView_CellValueChanged;
            // 
            // materialTreeView
            // 
            resources.ApplyResources(materialTreeView, "materialTreeView");
            materialTreeView.HideSelection = false;
            materialTreeView.LabelEdit = true;
            materialTreeView.Name = "materialTreeView";
            materialTreeView.BeforeLabelEdit += materialTreeView_BeforeLabelEdit;
            materialTreeView.AfterLabelEdit += materialTreeView_AfterLabelEdit;
            materialTreeView.AfterSelect += materialTreeView_AfterSelect;
            materialTreeView.MouseUp += materialTreeView_MouseUp;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(contextMenuStrip1, "contextMenuStrip1");
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(materialTreeView, 0, 0);
            tableLayoutPanel2.Controls.Add(tableLayoutPanel1, 1, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // applyButton
            // 
            resources.ApplyResources(applyButton, "applyButton");
            applyButton.Name = "applyButton";
            applyButton.Click += applyButton_Click;
            // 
            // okButton
            // 
            resources.ApplyResources(okButton, "okButton");
            okButton.Name = "okButton";
            okButton.Click += okButton_Click;
            // 
            // propertyColumn
            // 
            resources.ApplyResources(propertyColumn, "propertyColumn");
            propertyColumn.Name = "propertyColumn";
            propertyColumn.ReadOnly = true;
            // 
            // propertyValueColumn
            // 
            resources.ApplyResources(propertyValueColumn, "propertyValueColumn");
            propertyValueColumn.Name = "propertyValueColumn";
            // 
            // SpecialResultsMaterialLibraryForm
            // 
            AcceptButton = okButton;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelButton;
            Controls.Add(tableLayoutPanel2);
            Controls.Add(removeButton);
            Controls.Add(addButton);
            Controls.Add(okButton);
            Controls.Add(applyButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MinimizeBox = false;
            Name = "SpecialResultsMaterialLibraryForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ((ISupportInitialize)propertiesGridView).EndInit();
            tableLayoutPanel2.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #region Private Controls
        private SpecialResultsStyledButton cancelButton;
        private SpecialResultsStyledButton addButton;
        private SpecialResultsStyledButton removeButton;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Column 0 is the read-only property column holding SrMaterialProperty objects; column 1
        /// holds quantities or doubles. Users can neither add nor delete rows.
        /// </summary>
        private DataGridView propertiesGridView;
        /// <summary>
        /// LabelEdit is on, so a node's name can be edited in place, subject to BeforeLabelEdit and
        /// AfterLabelEdit.
        /// </summary>
        private TreeView materialTreeView;
        /// <summary>
        /// Owned by components, so it is disposed together with them.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel3;
        /// <summary>
        /// DropDownList style allows only the listed states to be chosen.
        /// </summary>
        private ComboBox stateComboBox;
        private Label stateLabel;
        private TableLayoutPanel tableLayoutPanel2;
        private SpecialResultsStyledButton applyButton;
        private SpecialResultsStyledButton okButton;
        private DataGridViewTextBoxColumn propertyColumn;
        private DataGridViewTextBoxColumn propertyValueColumn;
        #endregion
    }
}
