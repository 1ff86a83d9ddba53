/*
 * Lets the user pick a model item and enter start, end and step values, then adds a new design
 * parameter to SrParameterSweepManager or updates the one being edited. Candidates come from
 * several places: the viewport selection (WatchSelection), the named-group panel, clicks in the
 * boundary-condition tree, and two drop-downs. The drop-downs are filled from a per-type cache
 * that RebuildSelectableItems builds and PopulateSelectableItems reads. Every handler shares the
 * parameterData and targetedTreeNode fields. Each refresh runs the same sequence:
 * PopulateSecondaryValueList, then SetUiValues, then UpdateUIState. Flag fields suppress handlers
 * while another one is working.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using OblaLio.Tools;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using DocumentUnits = OblaLio.IDocumentUnits;
using IUnits = OblaLio.Numeric.IUnits;
using Units = OblaLio.Numeric.Units;

namespace OblaLio
{
  public class AddSrDesignParameterForm : ParameterSweepBaseForm
  {
    /// <summary>
    /// The current candidate or edited parameter, shared by every handler; null means nothing is
    /// chosen. When its SrDesignParameterToEdit is set, the form is in edit mode. Edit mode locks
    /// the target drop-downs, makes WatchSelection ignore the viewport and labels the command as
    /// update.
    /// </summary>
    IParameterData parameterData;
    private OblaLio.UserInterface.WatchSelection watchSel;
    private OblaLio.UserInterface.WatchPreselection watchPresel;
    /// <summary>
    /// Each flag is read as a boolean, and when set it makes its matching handler or method return
    /// early. ignoreWatchSelection is held inside SetFlag using blocks while a group is being
    /// handled. While it is held, WatchSelection returns early and PopulateSecondaryValueList
    /// leaves the value list empty.
    /// </summary>
    private Flag ignoreWatchSelection = new Flag();
    private Flag ignoreSetSecondaryValue = new Flag();
    private Flag ignoreTargetDropDownChange = new Flag();

    private static AddSrDesignParameterForm instance;

    public AddSrDesignParameterForm()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Creates the form lazily and creates it again once it has been disposed, so callers never get
    /// a disposed form. A new form starts with empty state.
    /// </summary>
    public static AddSrDesignParameterForm Instance
    {
      get
      {
        if (instance == null || instance.IsDisposed)
        {
          instance = new AddSrDesignParameterForm();
        }

        return instance;
      }
    }
     
    /// <summary>
    /// Reports visibility without creating the form, unlike Instance, so it is safe to poll before
    /// the form ever existed.
    /// </summary>
    public static bool IsVisible
    {
      get
      {
        if (instance == null || instance.IsDisposed)
        {
          return false;
        }

        return instance.Visible;
      }
    }
    
    /// <summary>
    /// Each tuple holds a command id, an image, a text getter and a hint getter. Getters are used
    /// instead of strings so the text can be reread from resources when the UI language changes.
    /// </summary>
    private static ICollection<Tuple<string, Bitmap, Func<string>, Func<string>>> commandInfo = new List<Tuple<string, Bitmap, Func<string>, Func<string>>>
    {
      new Tuple<string, Bitmap, Func<string>, Func<string>>("AddParameterFormAddParam", null, () => OblaLio.Properties.Resources.AddParameterFormAddParamCommandText, null),
      new Tuple<string, Bitmap, Func<string>, Func<string>>("AddParameterFormCancel", null, () => OblaLio.Properties.Resources.AddParameterFormCancelCommandText, null),
    };

    /// <summary>
    /// Caches candidate items per target type; RebuildSelectableItems fills it and
    /// PopulateSelectableItems reads it. All three keys exist from construction, so indexing with
    /// any of these three types never throws, even when the cache is empty.
    /// </summary>
    IDictionary<TargetType, IList<IEvaluation>> selectableItems = new Dictionary<TargetType, IList<IEvaluation>>()
    {
      { TargetType.NamedSelection, new List<IEvaluation>() },
      { TargetType.SolutionItems, new List<IEvaluation>() },
      { TargetType.ScriptParameter, new List<IEvaluation>() },
    };

    /// <summary>
    /// Registers both commands once, before the type is first used. The ChangeLanguage handler
    /// captures its own tuple, so text and hint are re-evaluated from resources after a language
    /// switch.
    /// </summary>
    static AddSrDesignParameterForm()
    {
      foreach (Tuple<string, Bitmap, Func<string>, Func<string>> item in commandInfo)
      {
        UICommand cmd = UICommandHelper.CreateInvariantCommand(
        item.Item1,
        item.Item3 == null ? null : item.Item3(),
        item.Item2,
        item.Item4 == null ? null : item.Item4());

        cmd.ChangeLanguage += (o, e) =>
        {
          cmd.Text = item.Item3 == null ? null : item.Item3();
          cmd.Hint = item.Item4 == null ? null : item.Item4();
        };
      }
    }

    SpecialResultsModule SrModule
    {
      get { return MainForm.Instance.SpecialResults; }
    }

    /// <summary>
    /// Adds every entry of TargetTypeDropDownItem.Items in their order. It preselects the
    /// NamedSelection entry only when nothing was selected yet, so calling it again keeps the
    /// user's choice.
    /// </summary>
    void SetTargetTypeComboBoxItems()
    {
      foreach (TargetTypeDropDownItem item in TargetTypeDropDownItem.Items)
      {
        targetTypeComboBox.Items.Add(item);

        if (targetTypeComboBox.SelectedItem == null && item.TargetType == TargetType.NamedSelection)
        {
          targetTypeComboBox.SelectedItem = item;
        }
      }
    }

    /// <summary>
    /// Falls back to SolutionItems when no entry is selected or the entry is not a
    /// TargetTypeDropDownItem.
    /// </summary>
    TargetType SelectedTargetType
    {
      get
      {
        TargetTypeDropDownItem item = targetTypeComboBox.SelectedItem as TargetTypeDropDownItem;
        if (item != null)
        {
          return item.TargetType;
        }
        return TargetType.SolutionItems;
      }
    }

    /// <summary>
    /// Binds the two buttons to the registered commands and attaches this form's execute and update
    /// handlers. The Disposed handler reverses both steps, so a disposed form is no longer bound to
    /// the shared command manager.
    /// </summary>
    private void SetUICommand()
    {
      UICommandManager.Instance.SetUICommand(addButton, "AddParameterFormAddParam");
      UICommandManager.Instance.SetUICommand(cancelButton, "AddParameterFormCancel");

      UICommandHelper.SetCommandHandlers("AddParameterFormAddParam", AddParameterFormAddParamCommand_Execute, AddParameterFormAddParamCommand_Update, true);
      UICommandHelper.SetCommandHandlers("AddParameterFormCancel", AddParameterFormCancelCommand_Execute, AddParameterFormCancelCommand_Update, true);

      Disposed += (o, e) =>
      {
        UICommandManager.Instance.UnsetUICommand(addButton);
        UICommandManager.Instance.UnsetUICommand(cancelButton);

        UICommandHelper.SetCommandHandlers("AddParameterFormAddParam", AddParameterFormAddParamCommand_Execute, AddParameterFormAddParamCommand_Update, false);
        UICommandHelper.SetCommandHandlers("AddParameterFormCancel", AddParameterFormCancelCommand_Execute, AddParameterFormCancelCommand_Update, false);
      };
    }

    /// <summary>
    /// The boundary-condition tree node the user last clicked; GetTargetedTreeNodeValueId derives
    /// the preferred value id from it. It is cleared on close, on hide, on preselection, after a
    /// rejected click and when a time-varying parameter is dropped.
    /// </summary>
    private ISpecialResultsNode targetedTreeNode;

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
      // Clearing the node here stops a reopened form from preselecting a value id taken from a
      // stale node.
      targetedTreeNode = null;

      base.OnFormClosed(e);
    }

    /// <summary>
    /// Clicking the read-only item box switches the active window to the normal selection tool, so
    /// the user can pick the target directly in the view.
    /// </summary>
    private void SelectedItemTextBox_MouseClick(object sender, MouseEventArgs e)
    {
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      if (window == null)
      {
        return;
      }

      SetToolCommand.Execute(window, new SelectionTool(window, SelectionToolMode.Normal));
    }

    /// <summary>
    /// A session change can change which items belong to the active solution, so the cache is
    /// rebuilt and both lists are refreshed. This only happens while the form is shown.
    /// </summary>
    private void SpecialResults_SolverChanged(object sender, EventArgs e)
    {
      if (!Visible)
      {
        return;
      }

      PopulateSelectableItems(true);
      PopulateSecondaryValueList(parameterData);
      UpdateUIState();
    }

    private void CommandCompleted(object sender, CommandCommittedEventArgs e)
    {
      if (!Visible)
      {
        return;
      }

      // Check for model changes
      if (!e.UndoStepAdded)
      {
        return;
      }

      PopulateSelectableItems(true);
      PopulateSecondaryValueList(parameterData);
      UpdateUIState();
    }

    void ClearSelectableItems()
    {
      foreach (KeyValuePair<TargetType, IList<IEvaluation>> item in selectableItems)
      {
        item.Value.Clear();
      }
    }

    /// <summary>
    /// Empties the cache first, so each early return (no window, no root part, no current solution)
    /// leaves all three lists empty. The SolutionItems list is built in this order: the current
    /// solution, then qualifying boundary conditions sorted by Type, then topology optimization
    /// data with settings for this solution.
    /// </summary>
    void RebuildSelectableItems()
    {
      if (!Visible)
      {
        return;
      }

      ClearSelectableItems();

      IInteractionWindow window = InteractionWindow.ActiveWindow;
      if (window == null)
      {
        return;
      }

      IPart part = CurrentPartHelper.GetRootPartMaster(window);
      if (part == null)
      {
        return;
      }

      ISpecialResultsSolution solution = SrModule.SolutionManager.CurrentSolution;
      if (solution == null)
      {
        return;
      }

      selectableItems[TargetType.SolutionItems].Add(solution);
      List<INominalBoundaryCondition> bcs = new List<INominalBoundaryCondition>();
      foreach (IEvaluation eval in part.GetChildren<IEvaluation>())
      {
        if (!NominalHelper.IsAlive(eval))
        {
          continue;
        }

        INominalBoundaryCondition bc = eval as INominalBoundaryCondition;
        // A boundary condition qualifies when it is in the active solution or an active topology
        // optimization and carries a value. It must also not be time-varying in a non-steady
        // solution. For example, a timeable BC with time data pairs is left out under transient
        // integration but kept under steady integration.
        if (bc != null && (bc.IsInActiveSolution || SrDesignParameterHelper.IsInActiveTopoOpt(bc)) && !bc.IsNoValueBC
          && !(solution.TimeIntegrationType != SrTimeIntegrationType.Steady && bc.IsTimeable && TimeableSolutionItemHelper.GetTimeDataDefinitionPairs(bc).Any()) )
        {
          bcs.Add(bc);
          continue;
        }

        // Children that are neither qualifying boundary conditions nor stored selection tables are
        // skipped; only the children of a table are searched for named selections and script
        // parameters.
        IStoredSelectionTable topLevelTable = eval as IStoredSelectionTable;
        if (topLevelTable == null)
        {
          continue;
        }

        foreach (IStoredSelection group in topLevelTable.GetChildren<IStoredSelection>().Where(g => NominalHelper.IsAlive(g)))
        {
          // The two checks are independent, so a group that is both a named selection with a tool
          // proxy and a script parameter lands in both lists.
          INamedSelection namedSel = group as INamedSelection;
          if (namedSel != null && namedSel.ToolProxy != null)
          {
            selectableItems[TargetType.NamedSelection].Add(group);
          }
          if (group is INamedScriptParameter)
          {
            selectableItems[TargetType.ScriptParameter].Add(group);
          }
        }
      }

      // Orders by the integer value of Type. List.Sort is not stable, so boundary conditions of
      // equal Type may not keep their child order.
      bcs.Sort((a, b) => a.Type == b.Type ? 0 : ((int)a.Type < (int)b.Type ? -1 : 1));
      foreach (INominalBoundaryCondition bc in bcs)
      {
        selectableItems[TargetType.SolutionItems].Add(bc);
      }

      foreach (IEvaluation eval in part.GetChildren<IEvaluation>())
      {
        ITopologyOptimizationData tod = eval as ITopologyOptimizationData;
        TopoOptSolutionSettingsData tosd;
        // Only topology optimization data that has settings for the current solution is offered;
        // data for other solutions is skipped.
        if (tod != null && tod.SolutionSettings.TryGetValue(solution, out tosd))
        {
          selectableItems[TargetType.SolutionItems].Add(tod);
        }
      }
    }
    
    /// <summary>
    /// Refills targetComboBox for the selected target type from the cache, rebuilding the cache
    /// first only when asked. Items already used by another sweep parameter are hidden unless the
    /// edited parameter's reference has already been reached in the loop. Without a selected target
    /// type it returns before clearing anything.
    /// </summary>
    void PopulateSelectableItems(bool rebuild)
    {
      if (!Visible)
      {
        return;
      }

      if (rebuild)
      {
        RebuildSelectableItems();
      }

      // Not enough information to populate table yet
      if (targetTypeComboBox.SelectedItem == null)
      {
        return;
      }

      // The list is cleared before the window and part checks, so without an active window the
      // drop-down stays empty.
      targetComboBox.Items.Clear();

      IInteractionWindow window = InteractionWindow.ActiveWindow;
      if (window == null)
      {
        return;
      }

      IPart part = CurrentPartHelper.GetRootPartMaster(window);
      if (part == null)
      {
        return;
      }

      TargetType targetType = SelectedTargetType;
      IParameterData prevSelection = null;
      bool selectionFound = false;
      foreach (IEvaluation item in selectableItems[targetType])
      {
        if (!NominalHelper.IsAlive(item))
        {
          continue;
        }

        if (parameterData != null && parameterData.SrDesignParameterToEdit != null && item == parameterData.SrDesignParameterToEdit.Reference)
        {
          selectionFound = true;
        }

        if (!selectionFound && IsUsed(item))
        {
          continue;
        }

        // A new wrapper is created for each listed item, so the drop-down entries are different
        // objects from parameterData, even for the edited item.
        IParameterData m = ParameterDataFactory.Create(item);
        targetComboBox.Items.Add(m);
        // With no edited item, the first listed item becomes the selection; once the edited item
        // is found, it replaces that selection.
        if (prevSelection == null || (selectionFound && item == parameterData.SrDesignParameterToEdit.Reference))
        {
          prevSelection = m;
        }
      }

      // The drop-down code is set here to give a more predictable user experience - this way the
      // same drop-down items would be selected even if the user had changed model configuration.
      targetComboBox.SelectedItem = prevSelection;

      // In add mode the form adopts the selected entry as the current parameter. If the list is
      // empty, SelectedItem is null and parameterData keeps its previous value.
      if (!selectionFound)
      {
        IParameterData item = targetComboBox.SelectedItem as IParameterData;
        if (item != null)
        {
          // do not let the targetComboBox Index Change handler use ParameterData
          // from the previous setup. 
          parameterData = item;
        }
      }
    }

    /// <summary>
    /// Lists the value ids valid for the item, leaving out ids already swept on it except the
    /// edited one. Selection priority is the edited parameter's id, else the first listed id; a
    /// value id derived from the clicked tree node overrides both when it is in the list. The final
    /// choice is written back into the parameter's ValueId. AddSecondaryValueDropDownItem checks
    /// the field, not this argument, to recognise the edited id.
    /// </summary>
    void PopulateSecondaryValueList(IParameterData parameterData)
    {
      secondaryValueComboBox.Items.Clear();
      
      // While a group is being handled the list stays empty and ValueId is left untouched.
      if (ignoreWatchSelection)
      {
        return;
      }

      if (parameterData == null || !parameterData.IsEvalAlive)
      {
        return;
      }

      IEvaluation eval = parameterData.Evaluation;

      IHasDesignParameterValueId hasValueId = parameterData as IHasDesignParameterValueId;
      // Item kinds without value ids, such as those whose wrapper does not implement the
      // interface, leave the list empty, and UpdateUIState then disables it.
      if (hasValueId == null)
      {
        return;
      }

      SecondaryValueDropDownItem selectedItem = null;
      foreach (SrDesignParameterValueId valueId in hasValueId.ValidValueIds)
      {
        AddSecondaryValueDropDownItem(eval, valueId, ref selectedItem);
      }

      if (selectedItem != null)
      {
        secondaryValueComboBox.SelectedItem = selectedItem;
      }

      SrDesignParameterValueId? treeNodeValueId = GetTargetedTreeNodeValueId();
      if (treeNodeValueId.HasValue)
      {
        foreach (SecondaryValueDropDownItem item in secondaryValueComboBox.Items)
        {
          if (item.Id == treeNodeValueId)
          {
            secondaryValueComboBox.SelectedItem = item;
            break;
          }
        }
      }

      if (secondaryValueComboBox.SelectedItem != null)
      {
        hasValueId.ValueId = ((SecondaryValueDropDownItem)secondaryValueComboBox.SelectedItem).Id;
      }
    }

    /// <summary>
    /// Adds the id unless another parameter already sweeps it, and updates the ref argument that
    /// tracks the item to select. The ref item takes the first added entry, and the edited id
    /// replaces it when that id is reached. Example: ids X, Y, Z, X swept elsewhere, editing Z. Y
    /// is added and chosen, then Z is added and replaces it.
    /// </summary>
    void AddSecondaryValueDropDownItem(IEvaluation eval, SrDesignParameterValueId valueId, ref SecondaryValueDropDownItem item)
    {
      bool isInitial = parameterData != null && parameterData.SrDesignParameterToEdit != null && parameterData.SrDesignParameterToEdit.ValueId == valueId;

      if (isInitial || !IsSecondaryValueUsed(eval, valueId))
      {
        SecondaryValueDropDownItem secondaryValueItem = new SecondaryValueDropDownItem(valueId, SrDesignParameterHelper.GetSecondaryValueLabelProvider(valueId));
        secondaryValueComboBox.Items.Add(secondaryValueItem);

        if (isInitial || item == null)
        {
          item = secondaryValueItem;
        }
      }
    }

    /// <summary>
    /// Supplies the id that SecondaryValueComboBox_SelectedIndexChanged writes into the parameter.
    /// </summary>
    SrDesignParameterValueId GetSelectedValueId()
    {
      SecondaryValueDropDownItem item = secondaryValueComboBox.SelectedItem as SecondaryValueDropDownItem;
      if (item == null)
      {
        // it happens if there is no variations for valueId and the only one form 
        // the list is gone from the list - the items count is 0.
        return SrDesignParameterValueId.Default;
      }

      return item.Id;
    }

    /// <summary>
    /// Maps the clicked tree node to the value id it stands for, or returns null when no node or an
    /// unmapped node is targeted. Boundary-condition properties are checked first, then topology
    /// nodes, then the solution node. The inflation check comes before the base-type check, so an
    /// inflation node that is also a TopologyOptimizationNodeBase still gets BeadingIntensity.
    /// </summary>
    SrDesignParameterValueId? GetTargetedTreeNodeValueId()
    {
      BoundaryConditionNode targetedBcNode = targetedTreeNode as BoundaryConditionNode;
      if (targetedBcNode != null)
      {
        switch (targetedBcNode.BcProperty)
        {
          case BcProperty.Displacement:
          case BcProperty.HeatFlow:
            // On full convection nodes the Displacement and HeatFlow properties stand for ambient
            // temperature and heat transfer coefficient rather than vector components, so they are
            // mapped before the X/Y/Z split.
            if (targetedBcNode is FullConvectionRadiationBoundaryConditionNode || targetedBcNode is FullConvectionBoundaryConditionNode)
            {
              return targetedBcNode.BcProperty == BcProperty.HeatFlow ? SrDesignParameterValueId.HeatTransferCoefficient : SrDesignParameterValueId.AmbientTemperature;
            }
            switch (targetedBcNode.BcVectorComponent)
            {
              case BoundaryConditionNode.BcNodeComponent.X:
                return SrDesignParameterValueId.X;
              case BoundaryConditionNode.BcNodeComponent.Y:
                return SrDesignParameterValueId.Y;
              case BoundaryConditionNode.BcNodeComponent.Z:
                return SrDesignParameterValueId.Z;
              default:
                return SrDesignParameterValueId.Default;
            }
          case BcProperty.RadiantHeatFlux:
            return SrDesignParameterValueId.RadiantHeatFlux;
          case BcProperty.HeatGeneration:
            return SrDesignParameterValueId.HeatGeneration;
          case BcProperty.Temperature:
            return SrDesignParameterValueId.AmbientTemperature;
          case BcProperty.Pressure:
            switch (targetedBcNode.BcVectorComponent)
            {
              case BoundaryConditionNode.BcNodeComponent.X:
                return SrDesignParameterValueId.FlowX;
              case BoundaryConditionNode.BcNodeComponent.Y:
                return SrDesignParameterValueId.FlowX;
              case BoundaryConditionNode.BcNodeComponent.Z:
                return SrDesignParameterValueId.FlowX;
            }
            break;
          case BcProperty.MassFlowRate:
            return SrDesignParameterValueId.FlowMassFlowRate;
        }
      }

      if (targetedTreeNode is TopologyOptimizationBcInflationNode)
      {
        return SrDesignParameterValueId.BeadingIntensity;
      }

      if (targetedTreeNode is TopologyOptimizationNodeBase)
      {
        // The constraint type of the shared topology optimization instance picks the id:
        // PreserveShell gives ExclusionThickness, and any other type gives PullDirection.
        GeometryConstraintType ct = ApolloTopologyOptimizationInstance.ConstraintType;
        return (ct == GeometryConstraintType.PreserveShell) ? SrDesignParameterValueId.ExclusionThickness : SrDesignParameterValueId.PullDirection;
      }

      if (targetedTreeNode is SpecialResultsSolutionNode)
      {
        return SrDesignParameterValueId.TimeSteps;
      }

      return null;
    }

    /// <summary>
    /// Switching the target type reads the existing cache without rebuilding it, because the model
    /// did not change.
    /// </summary>
    private void TargetTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // not ready to populate the targets combobox yet
      if (targetTypeComboBox.SelectedItem == null)
      {
        return;
      }

      PopulateSelectableItems(false);
      UpdateUIState();
    }

    /// <summary>
    /// Reacts to a new target entry. For groups, ignoreWatchSelection is held during the refresh,
    /// so WatchSelection returns early and the value list stays empty. In edit mode parameterData
    /// is kept; otherwise it is replaced by a wrapper for the chosen item.
    /// </summary>
    private void TargetComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (ignoreTargetDropDownChange)
      {
        return;
      }

      IParameterData targetItem = targetComboBox.SelectedItem as IParameterData;
      if (targetItem == null)
      {
        return;
      }

      if (Units == null)
      {
        return;
      }

      IEvaluation eval = targetItem.Evaluation;

      bool isGroup = false;
      IStoredSelection group = eval as IStoredSelection;
      if (group != null)
      {
        NativeContextHelper.GetNativeContext(InteractionWindow.ActiveWindow.RootContext, eval);
        isGroup = true;
      }
      
      using (new SetFlag(ignoreWatchSelection, isGroup))
      {
        // overwrite OnTreeNodeSelected()'s ParameterData with combo box's 
        if (parameterData == null || parameterData.SrDesignParameterToEdit == null)
        {
          parameterData = ParameterDataFactory.Create(eval);
        }

        PopulateSecondaryValueList(parameterData);
        
        SetUiValues();
        UpdateUIState();
      }
    }

    /// <summary>
    /// Writes the chosen id into the current parameter, then refreshes the text boxes from
    /// parameterData. Parameters without value ids only get the refresh.
    /// </summary>
    private void SecondaryValueComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (ignoreSetSecondaryValue)
      {
        return;
      }

      IHasDesignParameterValueId valueId = parameterData as IHasDesignParameterValueId;
      if (valueId != null)
      {
        valueId.ValueId = GetSelectedValueId();
      }

      SetUiValues();
    }

    /// <summary>
    /// Only mouse clicks are examined. The node is stored before the check because
    /// GetTargetedTreeNodeValueId reads the field. If that id is already swept on the node's
    /// evaluation, the click is cancelled, a message is shown and the node is forgotten.
    /// </summary>
    private void BcTree_BeforeNodeSelect(object sender, AdvTreeNodeCancelEventArgs e)
    {
      if (!Visible)
      {
        return;
      }

      if (e.Action != eTreeAction.Mouse)
      {
        return;
      }

      targetedTreeNode = e.Node as ISpecialResultsNode;
      
      // dirty hack, but it's not worth it to get the list valueId from the 
      // treeview to the dialog in a less hacky way
      SrDesignParameterValueId? valueId = GetTargetedTreeNodeValueId();
      if (valueId.HasValue && IsSecondaryValueUsed(targetedTreeNode.Evaluation, valueId.Value))
      {
        MessageBox.Show(OblaLio.Properties.Resources.AddSrParamObjectAlreadySelected);
        targetedTreeNode = null;
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Whenever sweep data changes, rebuilds the cache. It also drops the current parameter when
    /// its boundary condition has become time-varying, since RebuildSelectableItems and
    /// GetSelection no longer accept such a boundary condition.
    /// </summary>
    private void SweepManager_TimeBcsDataChecked(object sender, EventArgs e)
    {
      if (!Visible)
      {
        return;
      }

      PopulateSelectableItems(true);

      if (parameterData != null)
      {
        INominalBoundaryCondition bc = parameterData.Evaluation as INominalBoundaryCondition;
        if (bc != null && bc.IsTimeable && TimeableSolutionItemHelper.GetTimeDataDefinitionPairs(bc).Any())
        {
          parameterData = null;
          targetedTreeNode = null;
          SetUiValues();
        }
      }
    }

    /// <summary>
    /// Hiding clears the shared state, so the next show starts in add mode unless
    /// SetParameterToEdit runs first. Showing colours the item box (control colour in edit mode,
    /// highlight in add mode) and rebuilds the lists. It passes false so the target type selection
    /// survives when parameterData is null.
    /// </summary>
    protected override void OnVisibleChanged(EventArgs e)
    {
      if (!Visible)
      {
        parameterData = null;
        targetedTreeNode = null;
        base.OnVisibleChanged(e);
        return;
      }

      IEvaluation editing = parameterData != null && parameterData.SrDesignParameterToEdit != null ? parameterData.SrDesignParameterToEdit.Reference : null;
      selectedItemTextBox.BackColor = editing != null ? SystemColors.Control : Color.LightGoldenrodYellow;

      PopulateSelectableItems(true);
      PopulateSecondaryValueList(parameterData);

      SetUiValues(false);
      UpdateUIState();

      base.OnVisibleChanged(e);
    }

    /// <summary>
    /// Puts the form into edit mode for an existing parameter. While the form is hidden,
    /// SetUiValues returns early and the fields are filled when the form is shown. Clearing the
    /// target type makes its change handler return early.
    /// </summary>
    public void SetParameterToEdit(ISrDesignParameter srDesignParameterToEdit)
    {
      parameterData = ParameterDataFactory.Create(srDesignParameterToEdit);

      SetUiValues();
      targetTypeComboBox.SelectedItem = null;
    }

    /// <summary>
    /// Only named selections and script parameters become the parameter. Other groups leave
    /// parameterData unchanged, but the UI is still refreshed. A group that is already swept is
    /// rejected with a message before anything changes. The refresh runs with ignoreWatchSelection
    /// held so the value list is not rebuilt.
    /// </summary>
    private void GroupPanel_OnTreeNodeSelected(object sender, ICollection<IStoredSelection> e)
    {
      NamedGroupPanel groupPanel = MainForm.Instance.NamedGroupsControl;
      if (groupPanel != null) 
      {        
        IStoredSelection selectedGroup = groupPanel.GetSelectedGroup();
        if (selectedGroup != null)
        {
          // only set ParameterData for specific types
          if (selectedGroup is INamedSelection || selectedGroup is INamedScriptParameter)
          {
            if (IsUsed(selectedGroup))
            {
              MessageBox.Show(OblaLio.Properties.Resources.AddSrParamObjectAlreadySelected);
              return;
            }

            parameterData = ParameterDataFactory.Create(selectedGroup);
          }
        }
        
        using (new SetFlag(ignoreWatchSelection, true))
        {
          SetUiValues();
        }
      }
    }
    
    /// <summary>
    /// Enables controls from the current state. The value drop-down is enabled only with at least
    /// two ids, because a single id leaves nothing to choose. The range boxes need a live
    /// evaluation or a live edited parameter.
    /// </summary>
    private void UpdateUIState()
    {
      // These should not be enabled for edit mode, but can be for add new mode:
      bool enableEdits = parameterData == null || parameterData.SrDesignParameterToEdit == null;
      selectTargetTypeLabel.Enabled = targetTypeComboBox.Enabled = enableEdits;
      selectTargetLabel.Enabled = targetComboBox.Enabled = enableEdits && targetComboBox.Items.Count > 0;

      secondaryValueComboBox.Enabled = secondaryValueComboBox.Items.Count > 1;

      // These should always be enabled:
      startTextBox.Enabled = endTextBox.Enabled = stepsTextBox.Enabled = parameterData != null &&
        (NominalHelper.IsAlive(parameterData.Evaluation) || NominalHelper.IsAlive(parameterData.SrDesignParameterToEdit));
    }

    /// <summary>
    /// Pushes parameterData into the controls. It does nothing while hidden. After updating enabled
    /// states it also stops when there is no active window or no document units. When parameterData
    /// is null it clears the item and range boxes but leaves the steps box as it was.
    /// </summary>
    void SetUiValues(bool clearTargetTypeMenu = true)
    {
      if (!Visible)
      {
        return;
      }

      UpdateUIState();

      if (InteractionWindow.ActiveWindow == null)
      {
        return;
      }

      if (Units == null)
      {
        return;
      }

      selectedItemTextBox.ForeColor = SystemColors.ControlText;

      if (parameterData != null)
      {
        IParameterData targetItem = targetComboBox.SelectedItem as IParameterData;
        // When the target drop-down shows a different evaluation than parameterData, both
        // drop-downs are cleared so they do not contradict the item box.
        if (targetItem != null && targetItem.Evaluation != parameterData.Evaluation)
        {
          targetComboBox.SelectedItem = null;
          targetTypeComboBox.SelectedItem = null;
        }

        selectedItemTextBox.Text = parameterData.GetLabel();

        startTextBox.Text = parameterData.GetStartValueText();
        endTextBox.Text = parameterData.GetEndValueText();

        // Check so selection of BC or geometry make older batch settings remain. Default to 5 if not any
        // previously created batch setting
        if (NominalHelper.IsAlive(parameterData.SrDesignParameterToEdit))
        {
          stepsTextBox.Text = parameterData.SrDesignParameterToEdit.Steps.ToString();
        }
        else if (SrParameterSweepManager.Instance.Parameters.Any())
        {
          stepsTextBox.Text = SrParameterSweepManager.Instance.Parameters.Last().Steps.ToString();
        }
        else
        {
          stepsTextBox.Text = "5";
        }
      }
      else
      {
        targetComboBox.SelectedItem = null;
        if (clearTargetTypeMenu)
        {
          targetTypeComboBox.SelectedItem = null;
        }
        selectedItemTextBox.Text = OblaLio.Properties.Resources.AddSrParamSelectObject;
        selectedItemTextBox.ForeColor = Color.Gray;
        startTextBox.Text = string.Empty;
        endTextBox.Text = string.Empty;
      }
    }

    /// <summary>
    /// Turns the window's single selection into a candidate. Accepted items are boundary conditions
    /// that carry a value, have no time data and belong to the active solution or topology
    /// optimization, plus any topology optimization data; everything else gives null. Rejected
    /// boundary conditions also post a warning to the status queue.
    /// </summary>
    IEvaluation GetSelection()
    {
      IInteractionWindow window = InteractionWindow.ActiveWindow;

      if (window == null)
      {
        return null;
      }


      IEvaluation nativeItem = null;
      IEvaluation item = window.RootContext.SingleSelection;
      if (item == null)
      {
        return null;
      }

      INominalBoundaryCondition bc = item as INominalBoundaryCondition;
      if (bc != null)
      {
        if (bc.IsNoValueBC)
        {
          OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(OblaLio.Properties.Resources.SrParameterSweepNoValueBc, StatusMessageType.Warning);
          return null;
        }

        if (TimeableSolutionItemHelper.GetTimeDataDefinitionPairs(bc).Any())
        {
          OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(OblaLio.Properties.Resources.SrParameterSweepTimeVaryingBc, StatusMessageType.Warning);
          return null;
        }

        // Only add boundary conditions that are in the active solution state
        if (bc.IsInActiveSolution || SrDesignParameterHelper.IsInActiveTopoOpt(bc))
        {
          nativeItem = bc;
        }
      }

      ITopologyOptimizationData topData = item as ITopologyOptimizationData;
      if (topData != null)
      {
        nativeItem = topData;
      }

      return nativeItem;
    }

    /// <summary>
    /// Tells whether a live sweep parameter already covers this evaluation with this value id. A
    /// named selection or script parameter, or an existing parameter without an id, counts as used
    /// for any id. A null valueId matches only those cases. Parameters on other evaluations are
    /// ignored.
    /// </summary>
    bool IsSecondaryValueUsed(IEvaluation eval, SrDesignParameterValueId? valueId)
    {
      foreach (ISrDesignParameter parameter in SrParameterSweepManager.Instance.Parameters)
      {
        if (!NominalHelper.IsAlive(parameter))
        {
          continue;
        }

        if (parameter.Reference == eval)
        {
          if (eval is INamedSelection || eval is INamedScriptParameter)
          {
            return true;
          }

          if (!parameter.ValueId.HasValue)
          {
            return true;
          }

          if (!valueId.HasValue)
          {
            continue;
          }

          if (parameter.ValueId.HasValue)
          {
            if (parameter.ValueId.Value == valueId.Value)
            {
              return true;
            }
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Tells whether an item has nothing left to sweep. That holds when a parameter referencing it
    /// is a group, has no id, or has no id support. It also holds when the ids already swept on it
    /// match its valid ids according to CollectionHelper.Equals. Example: valid ids X, Y, Z with X
    /// and Y swept gives not used; once Z is swept as well, it gives used.
    /// </summary>
    bool IsUsed(IEvaluation eval)
    {
      // build a dictionary of items that are used, so we can later check no multiple targets on 
      // the same item unless their SrDesignParameterValueId differ.
      var perEvalValueIds = new Dictionary<IEvaluation, ICollection<SrDesignParameterValueId>>();
      foreach (ISrDesignParameter parameter in SrParameterSweepManager.Instance.Parameters)
      {
        if (!NominalHelper.IsAlive(parameter))
        {
          continue;
        }

        if (parameter.Reference == eval)
        {
          if (eval is INamedSelection || eval is INamedScriptParameter)
          {
            return true;
          }

          if (!parameter.ValueId.HasValue)
          {
            return true;
          }

          if (!(ParameterDataFactory.Create(parameter) is IHasDesignParameterValueId))
          {
            return true;
          }
        }

        // Parameters on other items without a value id are skipped, so from here a value id is
        // present.
        if (!parameter.ValueId.HasValue)
        {
          continue;
        }

        ICollection<SrDesignParameterValueId> ids;
        if (perEvalValueIds.TryGetValue(parameter.Reference, out ids))
        {
          ids.AddUnique(parameter.ValueId.Value);
          continue;
        }
        // A Set is used so that two parameters sweeping the same id on one item are counted once
        // and do not spoil the comparison with the valid ids.
        perEvalValueIds.Add(parameter.Reference, new Set<SrDesignParameterValueId> { parameter.ValueId.Value });
      }

      ICollection<SrDesignParameterValueId> valueIds;
      if (perEvalValueIds.TryGetValue(eval, out valueIds))
      {
        IHasDesignParameterValueId hasValueIds = ParameterDataFactory.Create(eval) as IHasDesignParameterValueId;
        if (hasValueIds != null)
        {
          if (CollectionHelper.Equals(hasValueIds.ValidValueIds, valueIds.ToArray()))
          {
            return true;
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Follows the viewport selection in add mode only. A used item shows a message and keeps the
    /// current parameter. Otherwise the parameter is replaced by a wrapper built from the
    /// selection, even when GetSelection returned null.
    /// </summary>
    private void WatchSelection(object sender, OblaLio.UserInterface.SelectionEventArgs e)
    {
      if (!Visible)
      {
        return;
      }

      // Check if there is a design parameter to edit or ignore the watch selection.
      if ((parameterData != null && parameterData.SrDesignParameterToEdit != null) || ignoreWatchSelection)
      { 
        return; 
      }

      IEvaluation selectedItem = this.GetSelection();
      if (selectedItem != null && IsUsed(selectedItem))
      {
        MessageBox.Show(OblaLio.Properties.Resources.AddSrParamObjectAlreadySelected);
      }
      else
      {
        parameterData = ParameterDataFactory.Create(selectedItem);
      }
      PopulateSecondaryValueList(parameterData);

      SetUiValues();
      UpdateUIState();
    }

    /// <summary>
    /// A preselection clears the clicked tree node, so a later refresh does not take its value id
    /// from an older tree click.
    /// </summary>
    private void WatchPreSelection(object sender, EventArgs e)
    {
      targetedTreeNode = null;
    }

    /// <summary>
    /// Returns null without an active window or document context. Callers treat null as not ready
    /// and skip their work.
    /// </summary>
    IUnits Units
    {
      get
      {
        if (InteractionWindow.ActiveWindow == null)
        {
          return null;
        }

        IDocument doc = InteractionWindow.ActiveWindow.Document;
        IEvalContext context = DocManager.Instance.GetContext(doc);
        if(context == null)
        {
          return null;
        }

        IDocumentUnits documentUnits = DocumentUnitHelper.GetDocumentUnits(context);

        return documentUnits.Units;
      }
    }

    #region UICommands

    /// <summary>
    /// Checks run in order, and each failure shows a message and keeps the form open. A target that
    /// is already swept resets the form. In add mode a dead evaluation asks for an object. Then
    /// start, end and steps are parsed, with steps required to be a positive integer. Only when
    /// every check passes is the parameter added or updated and the form closed.
    /// </summary>
    void AddParameterFormAddParamCommand_Execute(object sender, UICommandEventArgs e)
    {
      if (parameterData == null)
      {
        return;
      }

      if (parameterData.IsEvalAlive && !parameterData.IsEditing && IsSecondaryValueUsed(parameterData.Evaluation, ParameterData.GetParameterDataValueId(parameterData)))
      {
        MessageBox.Show(OblaLio.Properties.Resources.AddSrParamObjectAlreadySelected);
        parameterData = null;
        SetUiValues();
        return;
      }

      if (parameterData.SrDesignParameterToEdit == null && !parameterData.IsEvalAlive)
      {
        MessageBox.Show(OblaLio.Properties.Resources.AddSrParamSelectObject);
        return;
      }

      IUnits units = Units;
      double start;
      if (!SrDesignParameterHelper.IsValidValue(startTextBox.Text, parameterData, units, out start))
      {
        MessageBox.Show(OblaLio.Properties.Resources.AddSrParamInvalidStartValue);
        return;
      }

      double end;
      if (!SrDesignParameterHelper.IsValidValue(endTextBox.Text, parameterData, units, out end))
      {
        MessageBox.Show(OblaLio.Properties.Resources.AddSrParamInvalidEndValue);
        return;
      }

      int steps;
      if (!int.TryParse(stepsTextBox.Text, out steps) || steps <= 0)
      {
        MessageBox.Show(OblaLio.Properties.Resources.AddSrParamInvalidStepValue);
        return;
      }

      SrDesignParameterValueId selectedValueId = ParameterData.GetParameterDataValueId(parameterData).GetValueOrDefault();

      ISrDesignParameter oldItem = parameterData.SrDesignParameterToEdit;
      if (units == null)
      {
        return;
      }

      IHasDesignParameterDimensionValueType hasDimensionValueType = parameterData as IHasDesignParameterDimensionValueType;
      // The dimension value type is passed only when the parameter exposes one and does not ignore
      // it; otherwise null is passed.
      DimensionValueType? dimValueType = hasDimensionValueType != null && !hasDimensionValueType.IgnoreDimensionValueType ? hasDimensionValueType.DimensionValueType : (DimensionValueType?)null;

      if (oldItem == null)
      {
        SrParameterSweepManager.Instance.Add(parameterData.Evaluation, start, end, steps,
          dimValueType, selectedValueId);
      }
      else
      {
        SrParameterSweepManager.Instance.Update(oldItem, start, end, steps, dimValueType, selectedValueId);
      }

      Close();
    }

    /// <summary>
    /// Enables the command when there is an evaluation or a live edited parameter. The label
    /// switches between add and update text and is assigned only when it changes.
    /// </summary>
    void AddParameterFormAddParamCommand_Update(object sender, EventArgs e)
    {
      if (!Visible)
      {
        return;
      }

      UICommand cmd = sender as OblaLio.UICommands.UICommand;
      cmd.Enabled = parameterData != null && (parameterData.Evaluation != null || NominalHelper.IsAlive(parameterData.SrDesignParameterToEdit));

      string cmdText = parameterData != null && parameterData.SrDesignParameterToEdit == null ?
        Properties.Resources.AddParameterFormAddParamCommandText :
        Properties.Resources.SrParamFormUpdateButtonText;
      if (cmd.Text != cmdText)
      {
        cmd.Text = cmdText;
      }
    }

    void AddParameterFormCancelCommand_Execute(object sender, UICommandEventArgs e)
    {
      this.Close();
    }

    void AddParameterFormCancelCommand_Update(object sender, EventArgs e)
    {
    }
 
    #endregion

    #region  InitializeComponent
    private SpecialResultsStyledLabel startLabel;
    private SpecialResultsStyledLabel endLabel;
    private SpecialResultsStyledLabel stepLabel;
    private System.Windows.Forms.TextBox startTextBox;
    private System.Windows.Forms.TextBox endTextBox;
    private System.Windows.Forms.TextBox stepsTextBox;
    private SpecialResultsStyledLabel itemLabel;
    private SpecialResultsStyledButton cancelButton;
    private SpecialResultsStyledButton addButton;
    private System.Windows.Forms.ComboBox targetComboBox;
    private SpecialResultsStyledLabel selectTargetLabel;
    private System.Windows.Forms.TextBox selectedItemTextBox;
    private System.Windows.Forms.ComboBox secondaryValueComboBox;
    private SpecialResultsStyledLabel selectTargetTypeLabel;
    private System.Windows.Forms.ComboBox targetTypeComboBox;
    /// <summary>
    /// The components required by the designer.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      // Detaches from the long-lived main form, tree, group panel and sweep manager events, so
      // they stop calling into the disposed form.
      if (disposing)
      {
        if (watchSel != null)
        {
          watchSel.Dispose();
        }

        if (watchPresel != null)
        {
          watchPresel.Dispose();
        }

        targetTypeComboBox.SelectedIndexChanged -= TargetTypeComboBox_SelectedIndexChanged;
        targetComboBox.SelectedIndexChanged -= TargetComboBox_SelectedIndexChanged;
        secondaryValueComboBox.SelectedIndexChanged -= SecondaryValueComboBox_SelectedIndexChanged;

        MainForm.Instance.BoundaryConditionsFloatingPanel.Panel.Tree.BeforeNodeSelect -= BcTree_BeforeNodeSelect;

        SrParameterSweepManager.Instance.ParameterChanged -= SweepManager_TimeBcsDataChecked;
        MainForm.Instance.SpecialResults.SessionChanged -= SpecialResults_SolverChanged;

        NamedGroupPanel groupPanel = OblaLio.MainForm.Instance.NamedGroupsControl;
        if (groupPanel != null)
        {
          groupPanel.SelectedTreeNodeChanged -= GroupPanel_OnTreeNodeSelected;
        }
      }

      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddSrDesignParameterForm));
      this.startLabel = new SpecialResultsStyledLabel();
      this.endLabel = new SpecialResultsStyledLabel();
      this.stepLabel = new SpecialResultsStyledLabel();
      this.startTextBox = new System.Windows.Forms.TextBox();
      this.endTextBox = new System.Windows.Forms.TextBox();
      this.stepsTextBox = new System.Windows.Forms.TextBox();
      this.itemLabel = new SpecialResultsStyledLabel();
      this.cancelButton = new SpecialResultsStyledButton();
      this.addButton = new SpecialResultsStyledButton();
      this.targetComboBox = new System.Windows.Forms.ComboBox();
      this.selectTargetLabel = new SpecialResultsStyledLabel();
      this.selectedItemTextBox = new System.Windows.Forms.TextBox();
      this.secondaryValueComboBox = new System.Windows.Forms.ComboBox();
      this.selectTargetTypeLabel = new SpecialResultsStyledLabel();
      this.targetTypeComboBox = new System.Windows.Forms.ComboBox();
      this.SuspendLayout();
      // startLabel
      resources.ApplyResources(this.startLabel, "startLabel");
      this.startLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.startLabel.Name = "startLabel";
      // endLabel
      resources.ApplyResources(this.endLabel, "endLabel");
      this.endLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.endLabel.Name = "endLabel";
      // stepLabel
      resources.ApplyResources(this.stepLabel, "stepLabel");
      this.stepLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.stepLabel.Name = "stepLabel";
      // startTextBox
      resources.ApplyResources(this.startTextBox, "startTextBox");
      this.startTextBox.Name = "startTextBox";
      // endTextBox
      resources.ApplyResources(this.endTextBox, "endTextBox");
      this.endTextBox.Name = "endTextBox";
      // stepsTextBox
      resources.ApplyResources(this.stepsTextBox, "stepsTextBox");
      this.stepsTextBox.Name = "stepsTextBox";
      // itemLabel
      resources.ApplyResources(this.itemLabel, "itemLabel");
      this.itemLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.itemLabel.Name = "itemLabel";
      // cancelButton
      resources.ApplyResources(this.cancelButton, "cancelButton");
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Name = "cancelButton";
      // addButton
      resources.ApplyResources(this.addButton, "addButton");
      this.addButton.Name = "addButton";
      // targetComboBox
      resources.ApplyResources(this.targetComboBox, "targetComboBox");
      this.targetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.targetComboBox.Name = "targetComboBox";
      this.targetComboBox.Sorted = false;
      // selectTargetLabel
      resources.ApplyResources(this.selectTargetLabel, "selectTargetLabel");
      this.selectTargetLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.selectTargetLabel.Name = "selectTargetLabel";
      // selectedItemTextBox
      resources.ApplyResources(this.selectedItemTextBox, "selectedItemTextBox");
      this.selectedItemTextBox.Name = "selectedItemTextBox";
      this.selectedItemTextBox.ReadOnly = true;
      // secondaryValueComboBox
      resources.ApplyResources(this.secondaryValueComboBox, "secondaryValueComboBox");
      this.secondaryValueComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.secondaryValueComboBox.Name = "secondaryValueComboBox";
      // selectTargetTypeLabel
      resources.ApplyResources(this.selectTargetTypeLabel, "selectTargetTypeLabel");
      this.selectTargetTypeLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.selectTargetTypeLabel.Name = "selectTargetTypeLabel";
      // targetTypeComboBox
      resources.ApplyResources(this.targetTypeComboBox, "targetTypeComboBox");
      this.targetTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.targetTypeComboBox.Name = "targetTypeComboBox";
      this.targetTypeComboBox.Sorted = false;
      // AddSrDesignParameterForm
      this.AcceptButton = this.addButton;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.selectedItemTextBox);
      this.Controls.Add(this.secondaryValueComboBox);
      this.Controls.Add(this.targetTypeComboBox);
      this.Controls.Add(this.targetComboBox);
      this.Controls.Add(this.addButton);
      this.Controls.Add(this.selectTargetTypeLabel);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.selectTargetLabel);
      this.Controls.Add(this.itemLabel);
      this.Controls.Add(this.stepsTextBox);
      this.Controls.Add(this.endTextBox);
      this.Controls.Add(this.startTextBox);
      this.Controls.Add(this.stepLabel);
      this.Controls.Add(this.endLabel);
      this.Controls.Add(this.startLabel);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AddSrDesignParameterForm";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    #endregion
  }
}
