/*
 * Builds the special results mini-toolbar inside a container supplied by the caller. The rows are
 * a calculation split button filtered by solution type and selection, a material drop-down, and
 * one row per boundary condition, each registered with BoundaryConditionMiniToolbar for filling.
 * The drop-down and a UI command share one name, and the command's Tag holds the combo box so the
 * static handler can read the chosen index. Both are unhooked when the container is disposed. The
 * handler applies or removes a material through Session.Current.ExecuteCommand and journals the
 * index so a replay can repeat it. A static flag lets the initial selection be set without the
 * handler acting on it.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using DevComponents.DotNetBar;

    using OblaLio.Collections;
    using OblaLio.Core;
    using OblaLio.Geometry;
    using OblaLio.Journal;
    using OblaLio.SpecialResultsFoundation.Commands.Calculators;
    using NominalBoundaryConditionHelper = OblaLio.SpecialResultsFoundation.NominalBoundaryConditionHelper;
    using OblaLio.SpecialResultsFoundation.Materials;
    using OblaLio.UICommands;
    using OblaLio.UserInterface;

    /// <summary>
    /// A helper class for the special results mini-toolbar bits.
    /// </summary>
    internal static class SrMiniToolbarHelper
    {
        /// <summary>
        /// srSetMateriaMinitoolbarCommand_Execute reads this flag first and ignores combo box
        /// changes while it is set. AddSrMaterialAssignment sets it through SetFlag only around
        /// assigning the initial item. Being static, it is shared by every open mini-toolbar.
        /// </summary>
        private static Flag ignoreMaterialDropDownIndexChange = false;

        /// <summary>
        /// Adds the special result boundary condition buttons.
        /// </summary>
        public static bool AddSrBoundaryConditionsButtons(DynamicItemContainer container, IEvaluation eval, bool addCalButtons, out DynamicItemContainer addItemsContainer)
        {
            // The out value is null on every false return, so callers must check the result before
            // using it.
            addItemsContainer = null;
            // The null-conditional chain makes a missing main form behave the same as having no
            // current solution.
            var solution = MainForm.Instance?.SpecialResults.SolutionManager.CurrentSolution;
            if (solution == null)
            {
                return false;
            }

            // Vertical layout turns each horizontal container added below into its own row. The
            // calculation row comes first, then the material row, then one row per boundary
            // condition.
            container.LayoutOrientation = eOrientation.Vertical;

            addItemsContainer = container.AddContainer(eOrientation.Horizontal);
            // The calc row is registered before it is filled. The results of the two Add calls
            // below are ignored, so a row may stay empty when no calculation or no body applies.
            BoundaryConditionMiniToolbar.CreateBcMiniToolBarControls.Add(addItemsContainer);
            AddSrCalcButtons(addItemsContainer, eval);

            var materialContainer = container.AddContainer(eOrientation.Horizontal);
            AddSrMaterialAssignment(materialContainer, eval);

            // Boundary conditions are gathered for the evaluation within the part that is current
            // in the active interaction window.
            var boundaryConditions = NominalBoundaryConditionHelper
                .SpecialResultsGetAllBCInfo(eval, solution, CurrentPartHelper.GetCurrentPart(InteractionWindow.ActiveWindow))
                .ToList();

            if (boundaryConditions != null)
            {
                foreach (var bc in boundaryConditions)
                {
                    var editContainer = container.AddContainer(eOrientation.Horizontal);
                    // Each condition gets an empty row keyed by that condition, to be filled
                    // through EditBcMiniToolBarControls.
                    BoundaryConditionMiniToolbar.EditBcMiniToolBarControls.Add(bc, editContainer);
                }
            }

            // Returns true whenever a solution exists, even if no boundary condition rows were
            // added.
            return true;
        }

        /// <summary>
        /// Adds the special results calc buttons.
        /// </summary>
        public static bool AddSrCalcButtons(DynamicItemContainer container, IEvaluation eval)
        {
            var sr = (MainForm.Instance).SpecialResults;

            // Stays null when the solution matches none of the five types checked below, in which
            // case nothing is added and the method returns false.
            DevComponents.DotNetBar.ButtonItem calcButtonItem = null;

            if (sr.SolutionManager.CurrentSolution == null)
            {
                return false;
            }

            // Rejects only the body-surface domain for a mesh point that is not persistent. A
            // BodySurface command for a persistent mesh point, or any other domain, passes.
            Func<CalculationDomainType, bool> isValidCalcDomain = (CalculationDomainType domainType) =>
            {
                if (domainType == CalculationDomainType.BodySurface && eval is IMeshPoint && (!(eval is IPersistentMeshPoint)))
                {
                    return false;
                }

                return true;
            };

            // Determine the solution type
            if (sr.SolutionManager.IsFluidSolution())
            {
                // The top button shows the fluid command used last, or the first fluid command if
                // none has been used, and the filtered commands become its drop-down items. The
                // solution checks run in this order, and only the first match builds a button.
                calcButtonItem = DynamicControlHelper.CreateButton((sr.MiniToolbar.PrevMiniToolBarFluidCalc != null) ? sr.MiniToolbar.PrevMiniToolBarFluidCalc.CommandName :
                        SpecialResultsModule.MiniToolbarCalcCommands[SrSolutionType.FluidSolutionType].First().CommandName,
                    eButtonStyle.Default);
                calcButtonItem.Orientation = eOrientation.Horizontal;
                // Whether the evaluated item itself is an inlet or outlet decides whether
                // mass-flow-average commands are offered.
                var isInletOrOutlet = CreateCalculatorCommandHelper.IsInletOrOulet(eval);
                var hasInlet = false;
                var hasOutlet = false;
                // Scans the selection for at least one inlet and one outlet and stops once both
                // are found. An item is tested as an inlet first, so it never counts as both.
                foreach (var thing in InteractionWindow.ActiveWindow.RootContext.Selection)
                {
                    if (CreateCalculatorCommandHelper.IsFluidInlet(thing))
                    {
                        hasInlet = true;
                    }
                    else if (CreateCalculatorCommandHelper.IsFluidOutlet(thing))
                    {
                        hasOutlet = true;
                    }

                    if (hasInlet && hasOutlet)
                    {
                        break;
                    }
                }

                foreach (var cmd in SpecialResultsModule.MiniToolbarCalcCommands[SrSolutionType.FluidSolutionType])
                {
                    // Each command's Tag must be a pair of calculation type and domain, or this
                    // cast throws.
                    var calcTag = (Pair<QuickCalcType, CalculationDomainType>)cmd.Tag;
                    var quickCalcType = calcTag.First;

                    if (isValidCalcDomain(calcTag.Second))
                    {
                        // Mass flow average needs the evaluated item to be an inlet or outlet and
                        // is never offered for the Body domain.
                        if (quickCalcType == QuickCalcType.MassFlowAverage && (!isInletOrOutlet || calcTag.Second == CalculationDomainType.Body))
                        {
                            continue;
                        }
                        // Flow rate needs both an inlet and an outlet in the selection; for
                        // example, selecting a single inlet face hides it.
                        if (quickCalcType == QuickCalcType.FlowRate && (!hasInlet || !hasOutlet))
                        {
                            continue;
                        }
                        calcButtonItem.SubItems.Add(DynamicControlHelper.CreateButton(cmd, eButtonStyle.Default));
                    }
                }
            }
            else if (sr.SolutionManager.IsThermalSolution())
            {
                calcButtonItem = DynamicControlHelper.CreateButton((sr.MiniToolbar.PrevMiniToolBarThermalCalc != null) ? sr.MiniToolbar.PrevMiniToolBarThermalCalc.CommandName :
                        SpecialResultsModule.MiniToolbarCalcCommands[SrSolutionType.ThermalSolutionType].First().CommandName,
                    eButtonStyle.Default);
                calcButtonItem.Orientation = eOrientation.Horizontal;

                foreach (var cmd in SpecialResultsModule.MiniToolbarCalcCommands[SrSolutionType.ThermalSolutionType])
                {
                    var calcTag = (Pair<QuickCalcType, CalculationDomainType>)cmd.Tag;
                    if (isValidCalcDomain(calcTag.Second))
                    {
                        calcButtonItem.SubItems.Add(DynamicControlHelper.CreateButton(cmd, eButtonStyle.Default));
                    }
                }
            }
            else if (sr.SolutionManager.IsStructuralSolution())
            {
                calcButtonItem = DynamicControlHelper.CreateButton((sr.MiniToolbar.PrevMiniToolBarStructuralCalc != null) ? sr.MiniToolbar.PrevMiniToolBarStructuralCalc.CommandName :
                        SpecialResultsModule.MiniToolbarCalcCommands[SrSolutionType.StructuralSolutionType].First().CommandName,
                    eButtonStyle.Default);
                calcButtonItem.Orientation = eOrientation.Horizontal;

                foreach (var cmd in SpecialResultsModule.MiniToolbarCalcCommands[SrSolutionType.StructuralSolutionType])
                {
                    var calcTag = (Pair<QuickCalcType, CalculationDomainType>)cmd.Tag;
                    if (isValidCalcDomain(calcTag.Second))
                    {
                        calcButtonItem.SubItems.Add(DynamicControlHelper.CreateButton(cmd, eButtonStyle.Default));
                    }
                }
            }
            else if (sr.SolutionManager.IsModalSolution())
            {
                calcButtonItem = DynamicControlHelper.CreateButton((sr.MiniToolbar.PrevMiniToolBarStructuralCalc != null) ? sr.MiniToolbar.PrevMiniToolBarStructuralCalc.CommandName :
                        SpecialResultsModule.MiniToolbarCalcCommands[SrSolutionType.ModalSolutionType].First().CommandName,
                    eButtonStyle.Default);
                calcButtonItem.Orientation = eOrientation.Horizontal;

                foreach (var cmd in SpecialResultsModule.MiniToolbarCalcCommands[SrSolutionType.ModalSolutionType])
                {
                    var calcTag = (Pair<QuickCalcType, CalculationDomainType>)cmd.Tag;
                    if (isValidCalcDomain(calcTag.Second))
                    {
                        calcButtonItem.SubItems.Add(DynamicControlHelper.CreateButton(cmd, eButtonStyle.Default));
                    }
                }
            }
            else if (sr.SolutionManager.IsElectricalConductionSolution())
            {
                // As in the thermal and structural branches, commands are filtered only by domain,
                // with no inlet or outlet check.
                calcButtonItem = DynamicControlHelper.CreateButton(
                    sr.MiniToolbar.PrevMiniToolBarElectricalConductionCalc != null ? sr.MiniToolbar.PrevMiniToolBarElectricalConductionCalc.CommandName :
                        SpecialResultsModule.MiniToolbarCalcCommands[SrSolutionType.ElectricSolutionType].First().CommandName,
                    eButtonStyle.Default);
                calcButtonItem.Orientation = eOrientation.Horizontal;

                foreach (var cmd in SpecialResultsModule.MiniToolbarCalcCommands[SrSolutionType.ElectricSolutionType])
                {
                    var calcTag = (Pair<QuickCalcType, CalculationDomainType>)cmd.Tag;
                    if (isValidCalcDomain(calcTag.Second))
                    {
                        calcButtonItem.SubItems.Add(DynamicControlHelper.CreateButton(cmd, eButtonStyle.Default));
                    }
                }
            }

            if (calcButtonItem != null)
            {
                // The spacer with separator and the button are added only when a button was built.
                container.AddHorizontalSpacerWithSeparator(3);
                container.SubItems.Add(calcButtonItem);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds a read-only material combo box for the body behind the evaluation, selects that
        /// body's current material, and sizes the box to its widest entry. Returns false without
        /// adding anything when there is no current solution or no body.
        /// </summary>
        public static bool AddSrMaterialAssignment(DynamicItemContainer container, IEvaluation eval)
        {
            // The combo box and its UI command share this name, which is how the command and its
            // handler are tied to this control.
            const string materialDropDownCommandName = "SrSetMateriaMinitoolbar";

            var sr = (MainForm.Instance).SpecialResults;

            ISpecialResultsSolution currentSolution = sr.SolutionManager.CurrentSolution;
            if (currentSolution == null)
            {
                return false;
            }

            // Get either the body, mesh, or parents of a face or mesh point.
            var body = GetBodyFromEval(eval);
            if (body == null)
            {
                return false;
            }

            var materialDropDown = container.AddComboBox(materialDropDownCommandName, string.Empty);
            var materialDropDownCommand = UICommandManager.Instance.GetUICommand(materialDropDownCommandName);
            // DropDownList blocks typed entries, so the selected index always points at an item
            // added here.
            materialDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            IList<MaterialDropDownItem> materials = SpecialResultsMaterialHelper.GetMaterialDropDownItems(currentSolution, false);
            IApolloMaterial defaultSolutionMaterial = SpecialResultsMaterialHelper.GetMaterialByName(SpecialResultsMaterialHelper.GetDefaultSolutionMaterialAssignment(sr.SolutionManager.CurrentSolution).MaterialName);

            // Index 0 is always the default solution material entry. The handler treats index 0 as
            // removing the body's own assignment, so this order must stay.
            materialDropDown.Items.Add(new MaterialDropDownItem(defaultSolutionMaterial, true, true));
            materialDropDown.Items.AddRange(materials.ToArray());

            // Setting SelectedItem here would otherwise run the handler and change the material
            // before the user picks anything.
            using (var suppressIndex = new SetFlag(ignoreMaterialDropDownIndexChange, true))
            {
                materialDropDown.SelectedItem = GetInitialMaterialValue(currentSolution, body);
            }

            // The handler is registered now and removed on dispose. Disposal also unbinds the
            // combo box from the command and clears the Tag, so a later call finds no combo box
            // and returns early.
            UICommandHelper.SetCommandHandlers(materialDropDownCommandName, srSetMateriaMinitoolbarCommand_Execute, null, true);
            container.Disposed += (o, e) =>
            {
                UICommandHelper.SetCommandHandlers(materialDropDownCommandName, srSetMateriaMinitoolbarCommand_Execute, null, false);
                UICommandManager.Instance.UnsetUICommand(materialDropDown);
                materialDropDownCommand.Tag = null;
            };

            materialDropDown.ComboBoxEx.ForeColor = SystemColors.ControlText;
            // The handler reaches this combo box only through the command's Tag.
            materialDropDownCommand.Tag = materialDropDown;

            // Determine width of materials.
            var maxWidth = 0;
            var height = 0;
            var font = materialDropDown.ComboBoxEx.Font;

            // Measures each non-empty item text in the combo box's own font, keeping the widest
            // width and the tallest height, truncated to whole pixels.
            using (var g = materialDropDown.ComboBoxEx.CreateGraphics())
            {
                foreach (var mat in materialDropDown.Items)
                {
                    var text = mat.ToString();
                    if (!string.IsNullOrEmpty(text))
                    {
                        var size = g.MeasureString(text, font);
                        if (size.Width > maxWidth)
                        {
                            maxWidth = (int)size.Width;
                        }

                        if (size.Height > height)
                        {
                            height = (int)size.Height;
                        }
                    }
                }
            }

            var maxComboWidth = ApplicationHelper.Instance.ScaleDpiValue(180);
            // The measured width is divided by the DPI scale, padded by ScaleDpiValue(20), then
            // capped at ScaleDpiValue(180). For example, a 150-pixel widest entry at DpiScale 1.5
            // gives 100 plus the padding. With nothing measured, the box takes the capped width.
            var dpiScale = (int)(maxWidth / ApplicationHelper.Instance.DpiScale) + ApplicationHelper.Instance.ScaleDpiValue(20);
            materialDropDown.ComboWidth = (maxWidth > 0) ? ((dpiScale > maxComboWidth) ? maxComboWidth : dpiScale) : maxComboWidth;
            // The height is the tallest measured entry, or 0 when every item text was empty.
            materialDropDown.ItemHeight = height;
            return true;
        }

        /// <summary>
        /// Applies the chosen material to the selected bodies, or removes their assignment for
        /// index 0, then refreshes the boundary conditions tree and closes the mini-toolbar.
        /// </summary>
        private static void srSetMateriaMinitoolbarCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (ignoreMaterialDropDownIndexChange)
            {
                return;
            }

            if (InteractionWindow.ActiveWindow == null)
            {
                // Interaction window has likely been minimized.
                return;
            }

            var sc = (UICommand)sender;
            // The Tag is the combo box set in AddSrMaterialAssignment, and it is null once that
            // container has been disposed.
            var comboBox = sc.Tag as ComboBoxItem;
            if (comboBox == null || comboBox.SelectedItem == null)
            {
                return;
            }

            var sr = (MainForm.Instance).SpecialResults;

            if (sr.SolutionManager.CurrentSolution == null)
            {
                return;
            }

            // Collect properties in the UI thread so if a macro runs we have all the BC info at this point in time.
            var selection = SpecialResultsMaterialHelper.GetSelectedBodies();

            // With no bodies selected, no command runs and the mini-toolbar stays open.
            if (!selection.Any())
            {
                return;
            }

            var selectedIndex = comboBox.SelectedIndex;
            // During journal replay, the index is taken from the text before the first '/' in the
            // command's Tag instead of from the combo box. If that text is not a number, TryParse
            // leaves 0, which removes the assignment.
            if (JournalManager.Instance.IsJournalRunning)
            {
                int.TryParse((sc.Tag as string).Split('/')[0], out int resultIndex);
                selectedIndex = resultIndex;
            }

            const string journalCommand = "UI_CMD=SrSetMateriaMinitoolbar";
            // The task captures the index and selection gathered above, so it acts on the state at
            // the moment of the change. The command is named after the UI command's text.
            Session.Current.ExecuteCommand(sc.Text, new Task(() =>
                {
                    // Remove/Add material assignment
                    if (selectedIndex == 0)
                    {
                        // Update materials
                        SpecialResultsMaterialHelper.RemoveMaterialAssignment();

                        // Each branch journals the index, which is the value a replay parses back.
                        JournalManager.Instance.WriteJournalStepLine("Remove material assignment", journalCommand, selectedIndex);
                    }
                    else
                    {
                        // Reads the item at the captured index rather than the combo box's current
                        // selection.
                        var materialName = ((MaterialDropDownItem)comboBox.Items[selectedIndex]).Material.Name;

                        // Update materials
                        SpecialResultsMaterialHelper.SetBodyToNewMaterial(sr.SolutionManager.CurrentSolution, selection, materialName, out IApolloMaterialAssignment material);

                        JournalManager.Instance.WriteJournalStepLine(materialName, journalCommand, selectedIndex);
                    }
                }));

            MainForm.Instance.BoundaryConditionsFloatingPanel.Panel.UpdateTree();

            // Close the mini-toolbar
            InteractionWindow.ActiveWindow.CloseMiniToolbar();
        }

        /// <summary>
        /// Gets the material drop down comboBox value.
        /// </summary>
        private static MaterialDropDownItem GetInitialMaterialValue(ISpecialResultsSolution currentSolution, IEvaluation body)
        {
            if (currentSolution == null)
            {
                return null;
            }

            // A body with its own assignment shows that material, flagged differently from the
            // default entry. Otherwise the solution's current material is shown with the same
            // flags as the entry at index 0.
            if (SpecialResultsMaterialHelper.TryGetBodyMaterialWrapper(currentSolution, body, out IApolloMaterialAssignment materialWrapper))
            {
                // Get 'assigned' Material
                return new MaterialDropDownItem(SpecialResultsMaterialHelper.GetMaterialByName(materialWrapper.MaterialName), true, false);
            }

            // Creates a default material drop down item.
            return new MaterialDropDownItem(SpecialResultsMaterialHelper.GetMaterialByName(SpecialResultsMaterialHelper.GetCurrentSolutionMaterial(currentSolution).MaterialName), true, true);
        }

        /// <summary>
        /// With no evaluation, uses the last item selected in the active window. A body or mesh is
        /// returned as it is, a face or mesh point yields its parent, and anything else gives null.
        /// </summary>
        private static IEvaluation GetBodyFromEval(IEvaluation eval)
        {
            if (eval == null)
            {
                var window = InteractionWindow.ActiveWindow;
                if (window == null)
                {
                    return null;
                }

                eval = window.RootContext.Selection.Last();
            }

            // A nominal body is tried before a mesh; the cast only gives both branches the common
            // IEvaluation type.
            IEvaluation body = eval as INominalBody ?? (IEvaluation)(eval as IMesh);

            if (body == null)
            {
                var nominalFace = eval as INominalFace;
                var meshPoint = eval as IMeshPoint;

                if (nominalFace != null)
                {
                    body = nominalFace.Parent;
                }
                else if (meshPoint != null)
                {
                    body = meshPoint.Parent;
                }
            }

            return body;
        }
    }
}
