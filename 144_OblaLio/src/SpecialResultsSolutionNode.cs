namespace OblaLio
{
    using System.Collections.Generic;
    using System.Linq;

    using DevComponents.AdvTree;

    using OblaLio.Properties;
    using OblaLio.SpecialResultsFoundation.Commands;
    using OblaLio.SpecialResultsFoundation.TopologyOptimization;
    using OblaLio.UserInterface;

    /// <summary>
    /// Class to represent a Special Results solution.
    /// </summary>
    internal partial class SpecialResultsSolutionNode : CategoryNode, IEditableNode, IHyperlinkNode
    {
        /// <summary>
        /// The highlight color of the current solution
        /// </summary>
        private const string liteOrange = "#F58F1E";

        /// <summary>
        /// The solution
        /// </summary>
        private readonly ISpecialResultsSolution solution;

        /// <summary>
        /// The load case drop down items
        /// </summary>
        private IList<LoadCaseDropDownItemBase> loadCaseDropDownItems;

        /// <summary>
        /// The node shows the label with the solution's image; its second cell holds the solution's
        /// time integration text and its third the active load case.
        /// </summary>
        private SpecialResultsSolutionNode(ISpecialResultsSolution solution, string label, bool isCurrentSolution)
            : base(label, GetImage(solution))
        {
            this.solution = solution;
            this.Text = label;
            this.Image = GetImage(solution);
            this.Cells.Add(new DevComponents.AdvTree.Cell(this.GetSolutionInfoLabel(isCurrentSolution)));
            this.UpdateLoadCaseCell();
        }

        /// <summary>
        /// Create a Special Results solution
        /// </summary>
        /// <param name="solution">solution interface for data</param>
        /// <param name="solutionName">Priority name of solution if no labels found</param>
        /// <returns>The newly constructed node.</returns>
        public static SpecialResultsSolutionNode Create(ISpecialResultsSolution solution, string solutionName)
        {
            // Whether the solution is active is read once here; the label and the node keep that
            // state until the node is rebuilt.
            var isCurrentSln = solution.IsActive;
            var label = FormatLabel(solutionName, isCurrentSln);

            return new SpecialResultsSolutionNode(solution, label, isCurrentSln);
        }

        /// <summary>
        /// Updates load case cell in the tree
        /// </summary>
        private void UpdateLoadCaseCell()
        {
            // The load case cell is shown only for the active solution that has a load case.
            if (this.solution.IsActive &&
                SpecialResultsLoadCase.IsLoadCase(this.solution.Parent, this.solution, out var activeLoadCase))
            {
                // While optimization is running the plain name is shown, so the load case cannot
                // be changed from the tree.
                var linkLabel = ApolloTopologyOptimizationInstance.IsInProgress
                    ? activeLoadCase.Name
                    : GetLoadCaseLinkLabel(activeLoadCase);

                if (string.IsNullOrEmpty(linkLabel) == false)
                {
                    // add/replace load case cell (third cell) to tree
                    var cell = new DevComponents.AdvTree.Cell(linkLabel);
                    // With two cells the load case is added as the third cell; otherwise the
                    // existing third cell is replaced. At most one load case cell is kept.
                    if (this.Cells.Count == 2)
                    {
                        this.Cells.Add(cell);
                    }
                    else
                    {
                        this.Cells[2] = cell;
                    }

                    // Both the drawing and the layout are refreshed, because the new cell can
                    // change the width of the row.
                    this.Invalidate();
                    this.InvalidateLayout();
                }
            }
        }

        /// <summary>
        /// Gets the solution
        /// </summary>
        public ISpecialResultsSolution Solution => this.solution;

        /// <summary>
        /// Gets whether the current solution is the current solution
        /// </summary>
        public bool IsCurrentSolution => this.solution.IsActive;

        /// <summary>
        /// Join attributes of solution into label and format.
        /// </summary>
        /// <param name="solutionNameString">solution name string</param>
        /// <param name="isCurrentSolution">is current solution</param>
        /// <returns>formatted solution label</returns>
        private static string FormatLabel(string solutionNameString, bool isCurrentSolution)
        {
            if (!isCurrentSolution)
            {
                return solutionNameString;
            }

            // The active solution is shown bold in the highlight color; the name is not
            // HTML-escaped.
            return string.Format("<font color=\"{1}\"><b>{0}</b></font>", solutionNameString, liteOrange);
        }

        /// <summary>
        /// Join attributes of solution into label and format.
        /// </summary>
        /// <param name="isCurrentSolution">is current solution</param>
        /// <returns>formatted solution label</returns>
        private string GetSolutionInfoLabel(bool isCurrentSolution)
        {
            var regularFormat = isCurrentSolution ? "<b>{0}</b>" : "{0}";
            var orangeBoldFormat = isCurrentSolution ? "<font color=\"{1}\"><b>{0}</b></font>" : "{0}";
            // Only the minimal mode adds the color; otherwise the active solution is shown in bold
            // only.
            var format = MinimalHelper.Instance.IsMinimalSr ? orangeBoldFormat : regularFormat;

            var timeIntegrationString = string.Empty;
            // A steady fluid solution is called steady state, while other steady solutions are
            // called static.
            var isSteadyStateFluid = solution.SolutionType == SrSolutionType.FluidSolutionType;

            // The time integration text is shown only where the type can be changed; otherwise the
            // label is empty.
            if (MainForm.Instance.SpecialResults.SolutionManager.GetCanChangeTimeIntegrationType(this.solution))
            {
                var tim = this.solution.TimeIntegrationType;

                if (tim == SrTimeIntegrationType.Steady)
                {
                    if (isSteadyStateFluid)
                    {
                        timeIntegrationString = OblaLio.Properties.Resources.SrSolutionNodeSteadyState;
                    }
                    else
                    {
                        timeIntegrationString = OblaLio.Properties.Resources.SrSolutionNodeStatic;
                    }
                }
                else if (tim == SrTimeIntegrationType.Transient)
                {
                    timeIntegrationString = OblaLio.Properties.Resources.SrSolutionNodeTransient;
                }
            }

            if (!string.IsNullOrEmpty(timeIntegrationString))
            {
                timeIntegrationString = "(" + timeIntegrationString + ")";
            }

            // With no time integration text the format still runs, so the result is the bare
            // format markup with no content.
            return string.Format(format, timeIntegrationString, liteOrange);
        }

        /// <summary>
        /// Gets hyperlink name of the load case
        /// </summary>
        public static string HyperlinkName
        {
            get
            {
                return "solution.LoadCase";
            }
        }

        /// <summary>
        /// Gets load case link label
        /// </summary>
        /// <param name="loadCase">load case</param>
        /// <returns>load case link label</returns>
        private static string GetLoadCaseLinkLabel(ISpecialResultsLoadCase loadCase)
        {
            var hyperlinkName = SpecialResultsSolutionNode.HyperlinkName;
            return string.Format("<a href=\"{0}\" color=\"{2}\"><b>{1}</b></a>", hyperlinkName, loadCase.Name, liteOrange);
        }

        /// <summary>
        /// Returns string describing the solution type
        /// </summary>
        /// <returns>The formatted string.</returns>
        private string GetSolutionTypeText()
        {
            var type = this.solution.SolutionType;
            var timeType = this.solution.TimeIntegrationType;

            var formatString = string.Empty;
            switch (type)
            {
                case SrSolutionType.ThermalSolutionType:
                    formatString = OblaLio.Properties.Resources.SrSolutionNodeThermal;
                    break;
                case SrSolutionType.FluidSolutionType:
                    formatString = OblaLio.Properties.Resources.SrSolutionNodeFluid;
                    break;
                case SrSolutionType.StructuralSolutionType:
                    formatString = OblaLio.Properties.Resources.SrSolutionNodeStructural;
                    break;
                case SrSolutionType.ModalSolutionType:
                    formatString = OblaLio.Properties.Resources.SrSolutionNodeModal;
                    break;
                case SrSolutionType.ElectricSolutionType:
                    formatString = OblaLio.Properties.Resources.SrSolutionNodeElectricalConduction;
                    break;
                // The multiphysics types are not constants, so they are checked in order at run
                // time; a type that matches none gives an empty string.
                default:
                    if (type == MultiPhysicsHelper.GetSolutionType(SpecialResultsSolutionManager.ThermalStress))
                    {
                        formatString = OblaLio.Properties.Resources.SrSolutionNodeThermalStress;
                    }
                    else if (type == MultiPhysicsHelper.GetSolutionType(SpecialResultsSolutionManager.ElectroThermalStress))
                    {
                        formatString = OblaLio.Properties.Resources.SrSolutionNodeElectroThermalStress;
                    }
                    else if (type == MultiPhysicsHelper.GetSolutionType(SpecialResultsSolutionManager.ElectroThermal))
                    {
                        formatString = OblaLio.Properties.Resources.SrSolutionNodeElectroThermal;
                    }

                    break;
            }

            return formatString;
        }

        /// <summary>
        /// Gets solution image by type.
        /// </summary>
        /// <param name="solution">solution</param>
        /// <returns>The image to use for the solution node</returns>
        private static System.Drawing.Image GetImage(ISpecialResultsSolution solution)
        {
            var type = solution.SolutionType;
            switch (type)
            {
                case SrSolutionType.ThermalSolutionType:
                    return solution.IsActive ? SpecialResultsModule.ThermalActiveSolutionIcon : SpecialResultsModule.ThermalSolutionIcon;
                case SrSolutionType.FluidSolutionType:
                    return solution.IsActive ? SpecialResultsModule.FluidActiveSolutionIcon : SpecialResultsModule.FluidSolutionIcon;
                case SrSolutionType.StructuralSolutionType:
                    return solution.IsActive ? SpecialResultsModule.StructuralActiveSolutionIcon : SpecialResultsModule.StructuralSolutionIcon;
                case SrSolutionType.ModalSolutionType:
                    return solution.IsActive ? SpecialResultsModule.ModalActiveSolutionIcon : SpecialResultsModule.ModalSolutionIcon;
                case SrSolutionType.ElectricSolutionType:
                    return solution.IsActive ? SpecialResultsModule.ElectricalActiveSolutionIcon : SpecialResultsModule.ElectricalSolutionIcon;
                default:
                    if (type == MultiPhysicsHelper.GetSolutionType(SpecialResultsSolutionManager.ThermalStress))
                    {
                        return solution.IsActive ? SpecialResultsModule.ThermalStressActiveSolutionIcon : SpecialResultsModule.ThermalStressSolutionIcon;
                    }
                    else if (type == MultiPhysicsHelper.GetSolutionType(SpecialResultsSolutionManager.ElectroThermalStress))
                    {
                        return solution.IsActive ? SpecialResultsModule.ElectroThermalStressActiveSolutionIcon : SpecialResultsModule.ElectroThermalStressSolutionIcon;
                    }
                    else if (type == MultiPhysicsHelper.GetSolutionType(SpecialResultsSolutionManager.ElectroThermal))
                    {
                        return solution.IsActive ? SpecialResultsModule.ElectroThermalActiveSolutionIcon : SpecialResultsModule.ElectroThermalSolutionIcon;
                    }
                    break;
            }

            // An unknown type falls back to the folder icon.
            return OblaLio.Properties.ImageResources.FolderIcon;
        }

        /// <summary>
        /// start editing the node.
        /// </summary>
        public void EditNode()
        {
            // set the value displayed in the node to the name of the object being edited
            // (the displayed name will be updated when the action is committed)
            this.Text = this.solution.Name;

            var advTree = this.TreeControl as JournalAdvTree;
            advTree?.ForceEditNode(this);
        }

        /// <summary>
        /// Sets node name
        /// </summary>
        /// <param name="newText">new name</param>
        public void SetName(string newText)
        {
            // A solution that was deleted while the editor was open is left alone.
            if (!NominalHelper.IsAlive(this.solution))
            {
                return;
            }

            if (!string.IsNullOrEmpty(newText) && newText != this.solution.Name)
            {
                MainForm.Instance.SpecialResults.SolutionManager.RenameSolution(this.solution, newText);
            }

            // update the displayed text to the new name
            this.Text = FormatLabel(this.solution.Name, IsCurrentSolution);
        }

        /// <summary>
        /// Determines whether the node is editable or not
        /// </summary>
        /// <param name="action">tree action</param>
        /// <returns>True if the node should be editable, false otherwise.</returns>
        public bool AllowEdit(eTreeAction action)
        {
            // only edit the solution's name
            return action == eTreeAction.Mouse;
        }

        /// <summary>
        /// Sets the load case chosen from the drop down as the active one
        /// </summary>
        /// <param name="hyperlinkName">hyperlink name</param>
        /// <param name="value">A string that can be validated and used as value</param>
        /// <returns>true if successful, false otherwise</returns>
        bool IHyperlinkNode.TrySetValue(string hyperlinkName, string value)
        {
            // Empty input means the dropdown was dismissed; it counts as success and changes
            // nothing.
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }

            // The value is an index into the list built by the last TryGetInputValue call, so that
            // call must run first. The last entry is the edit item.
            if (!int.TryParse(value, out var lcIndex) ||
                lcIndex < 0 ||
                lcIndex > this.loadCaseDropDownItems.Count - 1)
            {
                return false;
            }

            // The cast gives null for the edit item at the last index; TryGetInputValue never
            // returns that index.
            var dropDownItem = this.loadCaseDropDownItems[lcIndex] as LoadCaseDropDownItem;
            // The change runs as one named command, so setting the load case and switching the
            // solution can be undone together.
            Session.Current.ExecuteCommand(
                Properties.Resources.SetActiveLoadCase,
                new Task(() =>
                {
                    var activeLoadCase = dropDownItem.LoadCase;
                    activeLoadCase.IsActive = true;
                    // With topology optimization enabled only the load case flag changes and the
                    // current solution stays.
                    if (!ApolloTopologyOptimizationInstance.IsEnabled)
                    {
                        // Set flag to be sure solution will get deactivated
                        using (var forceActiveSolution = new SetFlag(((SpecialResultsSolutionManager)MainForm.Instance.SpecialResults.SolutionManager).ForceSetActiveSolution, true, true))
                        {
                            var loadCaseSolution = activeLoadCase.LoadCaseSolution;

                            MainForm.Instance.SpecialResults.SolutionManager.ExecuteSetCurrentSolutionCommand(loadCaseSolution);
                        }
                    }
                }));
            return true;
        }

        /// <summary>
        /// The method returns true if a node text should be edited by regular
        /// means of editors, like from the Properties window. In this case
        /// the <see cref="TryGetInputValue" /> method will not be used
        /// </summary>
        /// <param name="hyperlinkName">The hyperlink name</param>
        /// <param name="value">The current value</param>
        /// <returns>The method returns true if a node text should be edited</returns>
        bool IHyperlinkNode.TryGetInputValue(string hyperlinkName, out string value)
        {
            value = string.Empty;

            // A solution with no load case gets no dropdown.
            if (!SpecialResultsLoadCase.IsLoadCase(this.solution.Parent, this.solution, out var rootLoadCase))
            {
                return false;
            }

            // Set up editor and commit value if user pressed Enter
            var currentLoadCase = LoadCaseDropDownItem.Create(rootLoadCase);
            // The list is rebuilt on every call, so it always matches the current load case
            // family.
            this.loadCaseDropDownItems = rootLoadCase.GetLoadCaseFamily().Select(l => LoadCaseDropDownItem.Create(l)).ToList();
            // The edit item is always last, which places it after every real load case index.
            this.loadCaseDropDownItems.Add(EditLoadCaseDropDownItem.Instance);

            object val;
            var didInput = HyperlinkNodeHelper.TryGetObjectInputValue(
                InteractionWindow.ActiveWindow, this.TreeControl, this, currentLoadCase, this.loadCaseDropDownItems, out val);
            if (!didInput)
            {
                return false;
            }

            // Choosing the edit item opens the load case editor and returns false, so no value is
            // committed.
            if (val is EditLoadCaseDropDownItem)
            {
                LoadCaseEditor.Show(this.Solution);
                return false;
            }

            // Items are compared by load case, so IndexOf finds the entry for the chosen load
            // case.
            value = this.loadCaseDropDownItems.IndexOf(val as LoadCaseDropDownItem).ToString();
            return true;
        }

        /// <summary>
        /// load case dron down item
        /// </summary>
        private class LoadCaseDropDownItemBase
        {
        }

        /// <summary>
        /// load case dropdown item
        /// </summary>
        private class LoadCaseDropDownItem : LoadCaseDropDownItemBase
        {
            /// <summary>
            /// load case
            /// </summary>
            private ISpecialResultsLoadCase loadCase;

            /// <summary>
            /// Creates an instance of the LoadCaseDropDownItem
            /// </summary>
            /// <param name="loadCase">load case</param>
            /// <returns>an instance of LoadCaseDropDownItem</returns>
            public static LoadCaseDropDownItemBase Create(ISpecialResultsLoadCase loadCase)
            {
                return new LoadCaseDropDownItem(loadCase);
            }

            /// <summary>
            /// Initializes an instance of LoadCaseDropDownItem
            /// </summary>
            /// <param name="loadCase">load case</param>
            private LoadCaseDropDownItem(ISpecialResultsLoadCase loadCase)
            {
                this.loadCase = loadCase;
            }

            /// <summary>
            /// Gets load case
            /// </summary>
            public ISpecialResultsLoadCase LoadCase => this.loadCase;

            /// <summary>
            /// Returns the load case name
            /// </summary>
            /// <returns>load case name</returns>
            public override string ToString()
            {
                // A load case with a null name is shown as an empty entry, not as an error.
                return this.loadCase.Name ?? string.Empty;
            }

            /// <summary>
            /// return if the other item is the same.
            /// </summary>
            /// <param name="obj">load case dropdown item</param>
            /// <returns>true if it is the same</returns>
            public override bool Equals(object obj)
            {
                var item = obj as LoadCaseDropDownItem;
                if (item == null)
                {
                    return false;
                }

                // Two items are equal when they refer to the same load case object; this is what
                // lets IndexOf find the selected item.
                return item.loadCase == this.loadCase;
            }

            /// <summary>
            /// Gets hashcode
            /// </summary>
            /// <returns>generated hash code</returns>
            public override int GetHashCode()
            {
                // The hash follows the load case, to agree with Equals.
                return this.loadCase.GetHashCode();
            }
        }

        /// <summary>
        /// edit load case dropdown item
        /// </summary>
        private class EditLoadCaseDropDownItem : LoadCaseDropDownItemBase
        {
            /// <summary>
            /// The instance.
            /// </summary>
            private static EditLoadCaseDropDownItem instance;

            /// <summary>
            /// Gets an instance of EditLoadCaseDropDownItem
            /// </summary>
            public static EditLoadCaseDropDownItem Instance
            {
                get
                {
                    // The instance is created lazily and never locked, so this getter expects a
                    // single thread.
                    if (instance == null)
                    {
                        instance = new EditLoadCaseDropDownItem();
                    }

                    return instance;
                }
            }

            /// <summary>
            /// Returns item label
            /// </summary>
            /// <returns>item label</returns>
            public override string ToString()
            {
                return Resources.EditLoadCasesItemLabel;
            }
        }
    }
}
