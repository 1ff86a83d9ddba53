/*
 * Handlers for the special-results module's UI commands. Each Execute handler either flips a
 * display flag on ResultDisp, installs a new interaction tool in the active window through
 * SetToolCommand, opens the new-solution dialog, or starts a quick calculation. Each Update
 * handler recomputes the sender's Checked, Enabled and Visible state from ResultDisp and from
 * shared singletons such as SpecialResultsUpdateInfo and SpecialResultsResultsManager, so command
 * state follows the model on every update pass. GenerateCalculatorMinitoolCommands builds one
 * calculator command per calculation type and domain pair, with labels from
 * GetCalcCommandResources, and files it under each solution type it applies to.
 * SpecialResultsCreateCalcCommand_Execute later reads that pair back from the command's Tag.
 */
using RalvoLio.ViewModels;
using Unity;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.TranslatorUtilities;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.VisualizationTool;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace OblaLio
{
  internal partial class SpecialResultsModule : BaseModule, ISpecialResultsModule
  {
    #region SR VisTool Commands
    /// <summary>
    /// Flips the particle display flag on ResultDisp; unlike SpecialResultsShowParticles_Execute,
    /// it does not write the new value back to the sender's Checked state.
    /// </summary>
    private void SpecialResultsParticlesOn_Execute(object sender, UICommandEventArgs e)
    {
      ResultDisp.ParticlesOn = !ResultDisp.ParticlesOn;
    }

    private void SpecialResultsParticlesOn_Update(object sender, EventArgs e)
    {
    }

    private void SpecialResultsStreamlinesOn_Execute(object sender, UICommandEventArgs e)
    {
      ResultDisp.StreamlinesOn = !ResultDisp.StreamlinesOn;
    }

    private void SpecialResultsStreamlinesOn_Update(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Turns off display for four visualization tool types in a fixed order: streamlines,
    /// particles, vectors, and colors and bands.
    /// </summary>
    public void DisableAllToolDisplay()
    {
      DisableApolloDisplay(VisualizationToolType.Streamlines);
      DisableApolloDisplay(VisualizationToolType.Particles);
      DisableApolloDisplay(VisualizationToolType.Vectors);
      DisableApolloDisplay(VisualizationToolType.ColorsAndBands);
    }

    /// <summary>
    /// Delegates to DisableAllToolDisplay, so both public entry points have the same effect.
    /// </summary>
    public void DisabledAllToolInstanceDisplay()
    {
      DisableAllToolDisplay();
    }

    /// <summary>
    /// Clears the four field tools and then deformation as well; TurnOffFieldVisTools alone leaves
    /// DeformationOn as it is.
    /// </summary>
    internal void TurnOffAllVisTools()
    {
      TurnOffFieldVisTools();
      DeformationOn = false;
    }

    /// <summary>
    /// Sets the module's own flags for particles, streamlines, vectors and LIC; deformation is not
    /// touched here.
    /// </summary>
    internal void TurnOffFieldVisTools()
    {
      ParticlesOn = false;
      StreamlinesOn = false;
      VectorsOn = false;
      LICOn = false;
    }

    /// <summary>
    /// Toggles streamlines and copies the new value into the sender's Checked, so the button
    /// reflects the change at once. The hard cast assumes the sender is a UICommand; any other
    /// sender throws InvalidCastException.
    /// </summary>
    private void SpecialResultsShowStreamlines_Execute(object sender, UICommandEventArgs e)
    {
      ResultDisp.StreamlinesOn = !ResultDisp.StreamlinesOn;
      UICommand uiCommand = (UICommand)sender;

      uiCommand.Checked = ResultDisp.StreamlinesOn;
    }

    /// <summary>
    /// Checked mirrors ResultDisp, while Enabled and Visible come from the shared field-tool rule
    /// in UpdateFieldVisToolCommand.
    /// </summary>
    private void SpecialResultsShowStreamlines_Update(object sender, EventArgs e)
    {
      var command = (UICommand)sender;

      command.Checked = ResultDisp.StreamlinesOn;
      UpdateFieldVisToolCommand(command);
    }

    /// <summary>
    /// Same toggle-and-check pattern as streamlines, applied to the particle flag.
    /// </summary>
    private void SpecialResultsShowParticles_Execute(object sender, UICommandEventArgs e)
    {
      ResultDisp.ParticlesOn = !ResultDisp.ParticlesOn;
      UICommand uiCommand = (UICommand)sender;

      uiCommand.Checked = ResultDisp.ParticlesOn;
    }

    private void SpecialResultsShowParticles_Update(object sender, EventArgs e)
    {
      var command = (UICommand)sender;

      command.Checked = ResultDisp.ParticlesOn;
      UpdateFieldVisToolCommand(command);
    }

    /// <summary>
    /// Same toggle-and-check pattern, applied to the vector flag.
    /// </summary>
    private void SpecialResultsShowVectors_Execute(object sender, UICommandEventArgs e)
    {
      ResultDisp.VectorsOn = !ResultDisp.VectorsOn;
      UICommand uiCommand = (UICommand)sender;

      uiCommand.Checked = ResultDisp.VectorsOn;
    }

    private void SpecialResultsShowVectors_Update(object sender, EventArgs e)
    {
      var command = (UICommand)sender;
      command.Checked = ResultDisp.VectorsOn;
      UpdateFieldVisToolCommand(command);
    }

    /// <summary>
    /// Same toggle-and-check pattern, applied to the deformation flag.
    /// </summary>
    private void SpecialResultsShowDeformation_Execute(object sender, UICommandEventArgs e)
    {
      ResultDisp.DeformationOn = !ResultDisp.DeformationOn;
      UICommand uiCommand = (UICommand)sender;

      uiCommand.Checked = ResultDisp.DeformationOn;
    }

    /// <summary>
    /// Deformation does not use UpdateFieldVisToolCommand. Enabled needs all three: a current
    /// solution, at least one active body, and the results manager's ShowDeformation. For example,
    /// a loaded solution with no active bodies leaves the command disabled.
    /// </summary>
    private void SpecialResultsShowDeformation_Update(object sender, EventArgs e)
    {
      var command = (UICommand)sender;

      command.Checked = ResultDisp.DeformationOn;

      bool showDeformation = SpecialResultsResultsManager.Instance.ShowDeformation;
      command.Enabled = SpecialResultsUpdateInfo.Instance.HasCurrentSolution && SpecialResultsUpdateInfo.Instance.AnyActiveBodies &&
                        showDeformation;
      // With the ring-control option off, the command is visible only when display options are
      // shown and the command is enabled. With the option on, Visible is left as it was.
      if (!IncubatorOptions.ShowSrRingControl)
        command.Visible = DisplayOptionsVisible && command.Enabled;
    }

    /// <summary>
    /// Same toggle-and-check pattern, applied to the LIC flag.
    /// </summary>
    private void SpecialResultsShowLIC_Execute(object sender, UICommandEventArgs e)
    {
      ResultDisp.LICOn = !ResultDisp.LICOn;
      UICommand uiCommand = (UICommand)sender;

      uiCommand.Checked = ResultDisp.LICOn;
    }

    private void SpecialResultsShowLIC_Update(object sender, EventArgs e)
    {
      var command = (UICommand)sender;
      command.Checked = ResultDisp.LICOn;
      UpdateFieldVisToolCommand(command);
    }
    #endregion

    #region SR Commands

    /// <summary>
    /// Enabled comes from the results manager. If the command is hidden or deformation is off,
    /// Visible simply follows Enabled. Only a visible command while deformation is on gets the
    /// stricter rule. For example, a visible command with DeformationOn true and
    /// DisplayOptionsVisible false becomes hidden.
    /// </summary>
    private void UpdateFieldVisToolCommand(UICommand command)
    {
      command.Enabled = SpecialResultsResultsManager.Instance.EnableFieldVisTool();

      if (!command.Visible || !DeformationOn)
        command.Visible = command.Enabled;
      else
        command.Visible = DisplayOptionsVisible && SpecialResultsResultsManager.Instance.ShowFieldVisTool;
    }

    /// <summary>
    /// Each execution creates a fresh CaeEnclosureTool for the active window and passes the command
    /// text to SetToolCommand.
    /// </summary>
    private void SpecialResultsEnclosureCommand_Execute(object sender, UICommandEventArgs e)
    {
      UICommand uiCommand = (UICommand)sender;
      SetToolCommand.Execute(ActiveWindow, new CaeEnclosureTool(ActiveWindow), uiCommand.Text);
    }

    /// <summary>
    /// Visible when no solution exists or the current one is fluid. Checked while an enclosure tool
    /// is active. Enabled when there are closed nominal bodies or meshes.
    /// </summary>
    private void SpecialResultsEnclosureCommand_Update(object sender, EventArgs e)
    {
      var command = (UICommand)sender;
      command.Visible = SolutionManager.CurrentSolution == null || SolutionManager.IsFluidSolution();
      command.Checked = ActiveTool is CaeEnclosureTool;
      command.Enabled = UpdateInfo.HasClosedNomBodies ||
                        UpdateInfo.HasMeshes;
    }

    /// <summary>
    /// Same pattern as the enclosure command, but installs a new CaeVolumeTool.
    /// </summary>
    private void SpecialResultsVolumeExtractCommand_Execute(object sender, UICommandEventArgs e)
    {
      UICommand uiCommand = (UICommand)sender;
      SetToolCommand.Execute(ActiveWindow, new CaeVolumeTool(ActiveWindow), uiCommand.Text);
    }

    /// <summary>
    /// Visibility, checked and enabled rules match the enclosure command, with CaeVolumeTool as the
    /// tool type tested.
    /// </summary>
    private void SpecialResultsVolumeExtractCommand_Update(object sender, EventArgs e)
    {
      var command = (UICommand)sender;
      command.Visible = SolutionManager.CurrentSolution == null || SolutionManager.IsFluidSolution();
      command.Checked = ActiveTool is CaeVolumeTool;
      command.Enabled = UpdateInfo.HasClosedNomBodies ||
                        UpdateInfo.HasMeshes;
    }

    /// <summary>
    /// Before switching to the pull tool, the first active body is made visible if it has enclosure
    /// aspects and is currently hidden. A null or non-IHasVisibility body skips straight to
    /// installing the tool.
    /// </summary>
    private void SpecialResultsEnclosureEditToolCommand_Execute(object sender, UICommandEventArgs e)
    {
      UICommand uiCommand = (UICommand)sender;

      var body = SrBodyManagerHelper.FirstActiveBody as IHasVisibility;
      if (body != null && body.GetChildren<IEnclosureBodyAspect>().Any() && !AppearanceHelper.IsVisible(body))
        ChangeObjectVisibilityCommand.Execute(InteractionWindow.ActiveWindow, true, CollectionHelper.Create<IEvaluation>(body));

      SetToolCommand.Execute(ActiveWindow, new PullTool(ActiveWindow, true), uiCommand.Text);
    }

    /// <summary>
    /// With no active window the handler returns and leaves the command state as it was.
    /// </summary>
    private void SpecialResultsEnclosureEditToolCommand_Update(object sender, EventArgs e)
    {
      var command = (UICommand)sender;
      if (ActiveWindow == null)
        return;

      // Enabled only when the active body manager holds at least one model enclosure.
      command.Enabled = SrBodyManagerHelper.ActiveBodyManager.ModelEnclosures.Any();
      PullTool tool = ActiveTool as PullTool;
      // A PullTool that does not report IsSrEnclosureEdit leaves the command unchecked.
      command.Checked = tool != null && tool.IsSrEnclosureEdit;
    }

    /// <summary>
    /// Installs a new SelectionTool in Normal mode for the active window.
    /// </summary>
    private void SpecialResultsSelectCommand_Execute(object sender, UICommandEventArgs e)
    {
      UICommand uiCommand = (UICommand)sender;
      SetToolCommand.Execute(ActiveWindow, new SelectionTool(ActiveWindow, SelectionToolMode.Normal), uiCommand.Text);
    }

    /// <summary>
    /// Checked while any SelectionTool is the active tool; nothing changes when there is no active
    /// window.
    /// </summary>
    private void SpecialResultsSelectCommand_Update(object sender, EventArgs e)
    {
      var command = (UICommand)sender;
      if (ActiveWindow == null)
        return;
      command.Checked = ActiveTool is SelectionTool;
    }

    /// <summary>
    /// Shared shortcut read by several update handlers and by the field-tool visibility rule.
    /// </summary>
    private bool DisplayOptionsVisible => SpecialResultsUpdateInfo.Instance.DisplayOptionsVisible;

    /// <summary>
    /// Picks the solution type shown in the new-solution dialog. In the multi-window prototype the
    /// value from GetSolutionTypeFromAim is mapped explicitly: 2 gives structural, 0 thermal, 1
    /// fluid. Any other value leaves results null. Outside the prototype the dialog always opens
    /// for thermal.
    /// </summary>
    private void createSolutionCommand_Execute(object sender, UICommandEventArgs e)
    {
      if (InteractionWindow.ActiveWindow == null)
        return;

      SpecialResultsFoundation.INewSolutionFormResults results = null;
      if (FullEmbedding.IsMultiWindowPrototype)
      {
        int aim = FullEmbedding.GetSolutionTypeFromAim();
        if (aim == 2)
          results = SpecialResultsNewSolutionForm.ShowForm(MainForm, true, SrSolutionType.StructuralSolutionType);

        if (aim == 0)
          results = SpecialResultsNewSolutionForm.ShowForm(MainForm, true, SrSolutionType.ThermalSolutionType);

        if (aim == 1)
          results = SpecialResultsNewSolutionForm.ShowForm(MainForm, true, SrSolutionType.FluidSolutionType);
      }
      else
      {
        results = SpecialResultsNewSolutionForm.ShowForm(MainForm, true, SrSolutionType.ThermalSolutionType);
      }

      // A null result, whether from an unmatched aim value or from the form itself, returns before
      // anything is created.
      if (results == null)
        return;

      SolutionManager.CreateSolution(results);
    }

    /// <summary>
    /// Returns early for a non-UICommand sender or when no window is active.
    /// </summary>
    private void createSolutionCommand_Update(object sender, EventArgs e)
    {
      UICommand command = sender as UICommand;
      if (command == null)
        return;
      var window = InteractionWindow.ActiveWindow;
      if (window == null)
        return;

      // The command is shown only while display options are hidden. Each pass also copies
      // DisplayOptionsVisible into the view model's DisplayCommandsShown.
      command.Visible = !DisplayOptionsVisible;
      srViewModel.SpecialResultsGlobal.DisplayCommandsShown = DisplayOptionsVisible;

      // Enabled when the dialog is not already open and the model has analysable geometry: allowed
      // surface bodies, closed nominal bodies other than beam profiles, or meshes.
      command.Enabled = !SpecialResultsNewSolutionForm.FormShown && // disabled while dialog box is shown
                        (BodyManagerHelper.AllowSurfaceBodiesForAnalysis || UpdateInfo.HasClosedNomBodiesExcludeBeamProfiles ||
                         UpdateInfo.HasMeshes);
    }
    /// <summary>
    /// Toggles whether results are shown; does nothing without an active window.
    /// </summary>
    private void SpecialResultsShowResultsCommand_Execute(object sender, UICommandEventArgs e)
    {
      if (ActiveWindow == null)
        return;
      ResultDisp.ResultShown = !ResultDisp.ResultShown;
    }

    /// <summary>
    /// Enabled needs a current solution and at least one active body. Visibility is set only when
    /// ring control is off. Checked always mirrors ResultShown.
    /// </summary>
    private void SpecialResultsShowResultsCommand_Update(object sender, EventArgs e)
    {
      if (ActiveWindow == null)
        return;

      var command = sender as UICommand;
      if (command == null)
        return;

      command.Enabled = SpecialResultsUpdateInfo.Instance.HasCurrentSolution && SpecialResultsUpdateInfo.Instance.AnyActiveBodies;
      if (!IncubatorOptions.ShowSrRingControl)
        command.Visible = DisplayOptionsVisible;
      command.Checked = ResultDisp.ResultShown;
    }

    /// <summary>
    /// CreateStaticCalcs runs first so that AllCalculators is filled before each QuickCalcType
    /// value is looked up. Each calculator contributes one command per allowable domain type.
    /// </summary>
    private void GenerateCalculatorMinitoolCommands()
    {
      QuickCalcItem.CreateStaticCalcs();
      foreach (QuickCalcType val in Enum.GetValues(typeof(QuickCalcType)))
      {
        QuickCalcItem calculator;
        QuickCalcItem.AllCalculators.TryGetValue(val, out calculator);
        var domainTypes = calculator.AllowableDomainTypes;
        foreach (var domainType in domainTypes)
        {
          // Two pairs are excluded: volume flow rate on mesh points, and pressure drop on any
          // domain other than face pairs.
          if (val == QuickCalcType.CfdVolumeFlowRate && domainType == CalculationDomainType.MeshPoints)
            continue;

          if (val == QuickCalcType.CfdPressureDrop && domainType != CalculationDomainType.FacePairs)
            continue;

          CalcCommandResources commandResources = GetCalcCommandResources(val, domainType);

          // The invariant id joins the enum names. For example, Volume with Body gives
          // "SpecialResultsCreateCalcVolumeBody", so each type and domain pair gets a distinct id.
          var cmd = UICommandHelper.CreateInvariantCommand("SpecialResultsCreateCalc" + val + domainType, commandResources.Text,
            commandResources.Image, commandResources.Hint, null);
          // The foreach variables are scoped per iteration, so each delegate re-reads the label
          // for its own pair when the language changes.
          cmd.ChangeLanguage += delegate { cmd.Text = GetCalcCommandResources(val, domainType).Text; };

          // The Tag holds the type and domain pair that SpecialResultsCreateCalcCommand_Execute
          // casts back.
          cmd.Tag = new Pair<QuickCalcType, CalculationDomainType>(val, domainType);
          UICommandHelper.SetCommandHandlers(cmd, SpecialResultsCreateCalcCommand_Execute, SpecialResultsCreateCalcCommand_Update);

          // One command can land in several lists. For example, StressSafety resources name
          // structural and modal, so its command is added to both.
          foreach (var solutionTypeToCommandsList in MiniToolbarCalcCommands)
          {
            if (commandResources.SolutionTypes.Contains(solutionTypeToCommandsList.Key))
            {
              solutionTypeToCommandsList.Value.Add(cmd);
            }
          }
        }
      }

      // Each list value must really be a List<UICommand> for the cast to work. Ordinal comparison
      // gives a case-sensitive, culture-independent order by the text at creation time; later
      // language changes do not re-sort.
      foreach (var solutionTypeToCommandsList in MiniToolbarCalcCommands)
      {
        ((List<UICommand>)solutionTypeToCommandsList.Value).Sort((uiCommand, command2) => String.CompareOrdinal(uiCommand.Text, command2.Text));
      }
    }

    /// <summary>
    /// Maps a calculation type and domain to a label, a hint, the shared calculation image, and the
    /// solution types the command belongs to. Unmatched types or domains keep an empty text and a
    /// null hint. For example, ForceAtXAxis with a domain other than Bodies or Faces returns empty
    /// text but still lists fluid.
    /// </summary>
    internal CalcCommandResources GetCalcCommandResources(QuickCalcType quickCalcType, CalculationDomainType domainType)
    {
      var text = String.Empty;
      string hint = null;
      var image = Properties.ImageResources.SrCalculation;
      // A HashSet plus AddUnique keeps each solution type at most once.
      ICollection<SrSolutionType> solutionTypes = new HashSet<SrSolutionType>();

      switch (quickCalcType)
      {
        case QuickCalcType.ForceAtXAxis:
          if (domainType == CalculationDomainType.Bodies)
          {
            text = Properties.Resources.SrCalcPresetForceOnBodyXText;
            hint = Properties.Resources.SrCalcPresetForceOnBodyXHint;
          }
          else if (domainType == CalculationDomainType.Faces)
          {
            text = Properties.Resources.SrCalcPresetForceOnFacesXText;
            hint = Properties.Resources.SrCalcPresetForceOnFacesXHint;
          }

          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.FluidSolutionType);
          break;

        case QuickCalcType.ForceAtYAxis:
          if (domainType == CalculationDomainType.Bodies)
          {
            text = Properties.Resources.SrCalcPresetForceOnBodyYText;
            hint = Properties.Resources.SrCalcPresetForceOnBodyYHint;
          }
          else if (domainType == CalculationDomainType.Faces)
          {
            text = Properties.Resources.SrCalcPresetForceOnFacesYText;
            hint = Properties.Resources.SrCalcPresetForceOnFacesYHint;
          }

          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.FluidSolutionType);
          break;

        case QuickCalcType.ForceAtZAxis:
          if (domainType == CalculationDomainType.Bodies)
          {
            text = Properties.Resources.SrCalcPresetForceOnBodyZText;
            hint = Properties.Resources.SrCalcPresetForceOnBodyZHint;
          }
          else if (domainType == CalculationDomainType.Faces)
          {
            text = Properties.Resources.SrCalcPresetForceOnFacesZText;
            hint = Properties.Resources.SrCalcPresetForceOnFacesZHint;
          }

          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.FluidSolutionType);
          break;

        case QuickCalcType.CfdMaxVelocity:
          text = Properties.Resources.SrCalcPresetMaxVelocityInVolumeText;
          hint = Properties.Resources.SrCalcPresetMaxVelocityHint;
          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.FluidSolutionType);
          break;

        case QuickCalcType.CfdMaxPressure:
          text = Properties.Resources.SrCalcPresetMaxPressureInVolumeText;
          hint = Properties.Resources.SrCalcPresetMaxPressureHint;
          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.FluidSolutionType);
          break;

        case QuickCalcType.CfdMinPressure:
          text = Properties.Resources.SrCalcPresetMinPressureInVolumeText;
          hint = Properties.Resources.SrCalcPresetMinPressureHint;
          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.FluidSolutionType);
          break;

        case QuickCalcType.CfdVolumeFlowRate:
          text = Properties.Resources.SrCalcPresetVolumeFlowRateText;
          hint = Properties.Resources.SrCalcPresetVolumeFlowRateHint;
          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.FluidSolutionType);
          break;

        case QuickCalcType.CfdPressureDrop:
          text = Properties.Resources.SrCalcPresetPressureDropText;
          hint = Properties.Resources.SrCalcPresetPressureDropHint;
          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.FluidSolutionType);
          break;

        case QuickCalcType.CfdMaxTemperature:
          text = Properties.Resources.SrCalcPresetMaxTemperatureInVolumeText;
          hint = Properties.Resources.SrCalcPresetMaxTemperatureHint;
          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.FluidSolutionType);
          break;

        case QuickCalcType.CfdMinTemperature:
          text = Properties.Resources.SrCalcPresetMinTemperatureInVolumeText;
          hint = Properties.Resources.SrCalcPresetMinTemperatureHint;
          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.FluidSolutionType);
          break;

        // A Volume domain is set by the first test and falls through the Body/Faces chain
        // unchanged. Body and Faces are resolved by that chain. Any other domain keeps the empty
        // defaults.
        case QuickCalcType.CfdMeanTemperature:
          if (domainType == CalculationDomainType.Volume)
          {
            text = Properties.Resources.SrCalcPresetMeanTemperatureInVolumeText;
            hint = Properties.Resources.SrCalcPresetMeanTemperatureHint;
          }
          if (domainType == CalculationDomainType.Body)
          {
            text = Properties.Resources.SrCalcPresetMeanTemperatureInBodyText;
            hint = Properties.Resources.SrCalcPresetMeanTemperatureInBodyHint;
          }
          else if (domainType == CalculationDomainType.Faces)
          {
            text = Properties.Resources.SrCalcPresetMeanTemperatureOnFacesText;
            hint = Properties.Resources.SrCalcPresetMeanTemperatureOnFacesHint;
          }

          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.ThermalSolutionType);
          break;

        case QuickCalcType.CfdMaxFaceTemperature:
          if (domainType == CalculationDomainType.Volume)
          {
            text = Properties.Resources.SrCalcPresetMaxTemperatureInVolumeText;
            hint = Properties.Resources.SrCalcPresetMaxTemperatureHint;
          }
          if (domainType == CalculationDomainType.Body)
          {
            text = Properties.Resources.SrCalcPresetMaxTemperatureInBodyText;
            hint = Properties.Resources.SrCalcPresetMaxTemperatureInBodyHint;
          }
          else if (domainType == CalculationDomainType.Faces)
          {
            text = Properties.Resources.SrCalcPresetMaxTemperatureOnFacesText;
            hint = Properties.Resources.SrCalcPresetMaxTemperatureOnFacesHint;
          }

          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.ThermalSolutionType);
          break;

        case QuickCalcType.CfdMinFaceTemperature:
          if (domainType == CalculationDomainType.Volume)
          {
            text = Properties.Resources.SrCalcPresetMinTemperatureInVolumeText;
            hint = Properties.Resources.SrCalcPresetMinTemperatureHint;
          }
          if (domainType == CalculationDomainType.Body)
          {
            text = Properties.Resources.SrCalcPresetMinTemperatureInBodyText;
            hint = Properties.Resources.SrCalcPresetMinTemperatureInBodyHint;
          }
          else if (domainType == CalculationDomainType.Faces)
          {
            text = Properties.Resources.SrCalcPresetMinTemperatureOnFacesText;
            hint = Properties.Resources.SrCalcPresetMinTemperatureOnFacesHint;
          }

          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.ThermalSolutionType);
          break;

        case QuickCalcType.CfdHeatTransferOnFace:
          text = Properties.Resources.SrCalcPresetHeatTransferOnFaceText;
          hint = Properties.Resources.SrCalcPresetHeatTransferOnFaceHint;
          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.ThermalSolutionType);
          break;

        // Stress and deformation presets are offered to both structural and modal solutions.
        case QuickCalcType.StressSafety:
          if (domainType == CalculationDomainType.Volume)
          {
            text = Properties.Resources.SrCalcPresetMaxStressInVolumeText;
            hint = Properties.Resources.SrCalcPresetMaxStressHint;
          }
          if (domainType == CalculationDomainType.Body)
          {
            text = Properties.Resources.SrCalcPresetMaxStressInBodyText;
            hint = Properties.Resources.SrCalcPresetMaxStressInBodyHint;
          }
          else if (domainType == CalculationDomainType.Faces)
          {
            text = Properties.Resources.SrCalcPresetMaxStressOnFacesText;
            hint = Properties.Resources.SrCalcPresetMaxStressOnFacesHint;
          }

          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.StructuralSolutionType);
          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.ModalSolutionType);
          break;

        case QuickCalcType.Deformation:
          if (domainType == CalculationDomainType.Volume)
          {
            text = Properties.Resources.SrCalcPresetMaxDeformationInVolumeText;
            hint = Properties.Resources.SrCalcPresetMaxDeformationHint;
          }
          if (domainType == CalculationDomainType.Body)
          {
            text = Properties.Resources.SrCalcPresetMaxDeformationInBodyText;
            hint = Properties.Resources.SrCalcPresetMaxDeformationInBodyHint;
          }
          else if (domainType == CalculationDomainType.Faces)
          {
            text = Properties.Resources.SrCalcPresetMaxDeformationOnFacesText;
            hint = Properties.Resources.SrCalcPresetMaxDeformationOnFacesHint;
          }

          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.StructuralSolutionType);
          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.ModalSolutionType);
          break;

        // The Body domain gets the per-body volume label and every other domain the total-volume
        // label. Volume is the one preset listed for five solution types.
        case QuickCalcType.Volume:
          if (domainType == CalculationDomainType.Body)
          {
            text = Properties.Resources.SrCalcPresetBodyVolumeText;
            hint = Properties.Resources.SrCalcPresetBodyVolumeHint;
          }
          else
          {
            text = Properties.Resources.SrCalcPresetTotalVolumeText;
            hint = Properties.Resources.SrCalcPresetTotalVolumeHint;
          }

          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.ThermalSolutionType);
          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.FluidSolutionType);
          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.StructuralSolutionType);
          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.ModalSolutionType);
          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.EMag);
          break;

        // Mode frequencies belong to modal solutions only; voltage belongs to electromagnetic
        // solutions only.
        case QuickCalcType.ModeFrequencies:
          text = Properties.Resources.SrCalcPresetFrequencyText;
          hint = Properties.Resources.SrCalcPresetFrequencyHint;
          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.ModalSolutionType);
          break;

        case QuickCalcType.Voltage:
          text = Properties.Resources.SrCalcPresetMaxVoltageText;
          hint = Properties.Resources.SrCalcPresetMaxVoltageHint;
          CollectionHelper.AddUnique(solutionTypes, SrSolutionType.EMag);
          break;
      }
      return new CalcCommandResources(text, hint, image, solutionTypes);
    }

    /// <summary>
    /// Returns quietly when there is no active window, the selection is empty, or the sender is not
    /// a UICommand. The display type is always MaxOnly.
    /// </summary>
    private void SpecialResultsCreateCalcCommand_Execute(object sender, UICommandEventArgs e)
    {
      if (ActiveWindow == null)
        return;

      ICollection<SelectionPoint> selectionPoints = ((IHasSelection)ActiveWindow.RootContext).SelectionPoints;
      if (selectionPoints.Count == 0)
        return;

      var command = sender as UICommand;
      if (command == null)
        return;

      ApolloAdapter.CalculatorDisplayType displayType = ApolloAdapter.CalculatorDisplayType.MaxOnly;
      // The cast expects the Pair set by GenerateCalculatorMinitoolCommands. A command built
      // elsewhere without that Tag throws here.
      Pair<QuickCalcType, CalculationDomainType> pair = (Pair<QuickCalcType, CalculationDomainType>)command.Tag;
      QuickCalcType quickCalcType = pair.First;
      CalculationDomainType calculationDomainType = pair.Second;

      // For body domains, a selected face or mesh point is replaced by its parent body. Selected
      // bodies and meshes are kept as they are, and any other target is dropped. The HashSet
      // merges repeats, so two faces of one body yield a single body.
      if (calculationDomainType == CalculationDomainType.Bodies || calculationDomainType == CalculationDomainType.Body)
      {
        // If any faces or mesh points were selected, find the bodies that own those elements and select them instead.
        var selectedBodies = new HashSet<IEvaluation>();
        foreach (var sel in selectionPoints)
        {
          IEvaluation parentBody = null;
          INominalFace nomFace = sel.Target as INominalFace;
          if (nomFace != null)
            parentBody = nomFace.Parent;

          IMeshPoint meshPoint = sel.Target as IMeshPoint;
          if (meshPoint != null)
            parentBody = meshPoint.Parent;

          // This test runs last, so a target that is itself a nominal body or mesh is used
          // directly.
          if (sel.Target is INominalBody || sel.Target is IMesh)
            parentBody = sel.Target;

          if (parentBody != null && !selectedBodies.Contains(parentBody))
            selectedBodies.Add(parentBody);
        }
        
        // The selection becomes one point per distinct body. If nothing mapped to a body, the list
        // is empty and is still passed on.
        selectionPoints = selectedBodies.Select(b => new SelectionPoint(b)).ToList();
      }

      // Passes all modal frequencies and an empty second selection, along with the command text as
      // the calculation's label.
      SpecialResultsCalculatorHelper.CreateQuickCalculation(ActiveWindow, command.Text, quickCalcType,
        SpecialResultsFoundation.ApolloCalculatorHelper.AllModalFrequencies, calculationDomainType, displayType,
        selectionPoints, EmptyCollection<SelectionPoint>.Default);
    }
    #endregion
  }
}
