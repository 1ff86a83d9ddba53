namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using OblaLio.Properties;
    using OblaLio.SpecialResultsFoundation.Commands;
    using OblaLio.UserInterface;

    /// <summary>
    /// Dialog that lists the load cases of a solution's family: a name cell renames its load case, Add makes a
    /// new load case from the selected one and Delete removes the selected one. Every change runs as a command.
    /// </summary>
    internal class LoadCaseEditor : Form
    {
        private readonly ISpecialResultsSolution solution;
        private readonly DataGridView grid;
        private readonly Button addButton;
        private readonly Button deleteButton;
        private readonly Button closeButton;
        private List<ISpecialResultsLoadCase> loadCases = new List<ISpecialResultsLoadCase>();

        /// <summary>
        /// Shows the editor for the load case family of the solution; does nothing when the solution is no load case.
        /// </summary>
        public static void Show(ISpecialResultsSolution solution)
        {
            ISpecialResultsLoadCase loadCase;
            if (solution == null || !SpecialResultsLoadCase.IsLoadCase(solution.Parent, solution, out loadCase))
                return;
            using (var editor = new LoadCaseEditor(solution))
                editor.ShowDialog(MainForm.Instance);
        }

        private LoadCaseEditor(ISpecialResultsSolution solution)
        {
            this.solution = solution;
            Text = Resources.EditLoadCasesItemLabel;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(320, 240);

            grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("Name", Resources.SrLoadCasePlural);
            grid.CellValidating += Grid_CellValidating;
            grid.CellEndEdit += Grid_CellEndEdit;

            addButton = new Button { Text = "Add", AutoSize = true };
            addButton.Click += AddButton_Click;
            deleteButton = new Button { Text = "Delete", AutoSize = true };
            deleteButton.Click += DeleteButton_Click;
            closeButton = new Button { Text = "Close", AutoSize = true, DialogResult = DialogResult.OK };
            CancelButton = closeButton;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(closeButton);
            buttons.Controls.Add(deleteButton);
            buttons.Controls.Add(addButton);

            Controls.Add(grid);
            Controls.Add(buttons);
            FillGrid();
        }

        /// <summary>
        /// Refills the rows from the family of the solution; closes the editor when the family is gone.
        /// </summary>
        private void FillGrid()
        {
            ISpecialResultsLoadCase loadCase;
            if (solution.IsDeleted || !SpecialResultsLoadCase.IsLoadCase(solution.Parent, solution, out loadCase))
            {
                Close();
                return;
            }
            loadCases = loadCase.GetLoadCaseFamily().Where(l => !l.IsDeleted).ToList();
            grid.Rows.Clear();
            foreach (ISpecialResultsLoadCase familyLoadCase in loadCases)
                grid.Rows.Add(familyLoadCase.Name);
        }

        private ISpecialResultsLoadCase SelectedLoadCase
        {
            get
            {
                DataGridViewRow row = grid.CurrentRow;
                return row != null && row.Index < loadCases.Count ? loadCases[row.Index] : null;
            }
        }

        private void Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(Convert.ToString(e.FormattedValue)))
            {
                grid.Rows[e.RowIndex].ErrorText = Resources.SrLoadCaseEditorNameCellBlank;
                e.Cancel = true;
            }
        }

        private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            grid.Rows[e.RowIndex].ErrorText = string.Empty;
            if (e.RowIndex >= loadCases.Count)
                return;
            ISpecialResultsLoadCase loadCase = loadCases[e.RowIndex];
            string name = Convert.ToString(grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            if (name == loadCase.Name)
                return;
            Session.Current.ExecuteCommand(new CustomCommand(Resources.EditLoadCasesCommandName, () => loadCase.Name = name));
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            ISpecialResultsLoadCase source = SelectedLoadCase ?? loadCases.FirstOrDefault();
            if (source == null)
                return;
            SpecialResultsCreateLoadCaseCommand.Execute(InteractionWindow.ActiveWindow, source.LoadCaseSolution, Resources.SrLoadCaseSingle);
            FillGrid();
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            ISpecialResultsLoadCase loadCase = SelectedLoadCase;
            if (loadCase == null)
                return;
            DeleteLoadCaseCommand.Execute(loadCase, false);
            FillGrid();
        }
    }
}
