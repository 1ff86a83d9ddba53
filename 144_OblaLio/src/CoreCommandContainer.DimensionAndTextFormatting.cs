/*
 * Handles the update and execute events for the dimension, text formatting, text fitting, width
 * factor, surface finish and dimension orientation commands of the partial CoreCommandContainer
 * class. Most handlers pass the sender, the event arguments and the container's ActiveWindow
 * straight to static methods on DimensionTool or AnnotationsEditTool, and those methods decide
 * what the command shows and does. The smart arrow style handler does its own work. It reads the
 * default arrow shape and fill style from the active root context's detail settings, then the
 * styles found in the selection, and sets the command's text and image. The image is borrowed from
 * the per-style command fields below, and the chosen style is cached in the command's Tag. Update
 * handlers set Checked and Enabled on the sending UICommand, and Execute handlers act on the
 * active window, its selection or its active tool.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace OblaLio
{
  using Component = System.ComponentModel.Component;
  public partial class CoreCommandContainer : Component
  {
    /// <summary>
    /// One command per arrow style. Besides being commands in their own right, their Image
    /// properties are the source that TryUpdateSmartCommandImage copies onto the smart arrow style
    /// command, so each must carry its image before the smart command is updated.
    /// </summary>
    internal UICommand dimArrowStyleClosedCommand = new UICommand { CommandName = "DimArrowStyleClosed" };
    internal UICommand dimArrowStyleClosedBlankCommand = new UICommand { CommandName = "DimArrowStyleClosedBlank" };
    internal UICommand dimArrowStyleClosedFilledCommand = new UICommand { CommandName = "DimArrowStyleClosedFilled" };
    internal UICommand dimArrowStyleDotBlankCommand = new UICommand { CommandName = "DimArrowStyleDotBlank" };
    internal UICommand dimArrowStyleDotFilledCommand = new UICommand { CommandName = "DimArrowStyleDotFilled" };
    internal UICommand dimArrowStyleOpenCommand = new UICommand { CommandName = "DimArrowStyleOpen" };
    internal UICommand dimArrowStyleNoneCommand = new UICommand { CommandName = "DimArrowStyleNone" };
    /// <summary>
    /// Unlike its neighbours, this command name has no "Dim" prefix; the name is what matters
    /// wherever commands are looked up by name.
    /// </summary>
    internal UICommand arrowStyleObliqueCommand = new UICommand { CommandName = "ArrowStyleOblique" };
    internal UICommand dimArrowStyleDotClosedCommand = new UICommand { CommandName = "DimArrowStyleDotClosed" };

    /// <summary>
    /// Refreshes the smart arrow style command in two stages. It first shows the style implied by
    /// the detail settings' defaults, then, if the preselection and selection yield styles,
    /// switches the text between the smart and default strings and replaces the image with the
    /// selection's smart style.
    /// </summary>
    private void dimArrowStyleSmartCommand_Update(object sender, EventArgs e)
    {
      UICommand command = (UICommand) sender;
      IRootContext activeContext = this.GetActiveContext<IRootContext>();
      // With no active root context or no object in it, the command keeps whatever text and image
      // it already had.
      if (activeContext == null || activeContext.Object == null)
        return;
      // The settings object is used through IUserDetailSettings, so the casts below need the
      // returned object to implement that interface as well.
      IDetailSettings settings = DetailSettingsHelper.GetSettings(activeContext.Object);
      if (settings == null)
        return;
      LeaderTerminatorShape defaultDimensionArrowShape = ((IUserDetailSettings) settings).DefaultDimensionArrowShape;
      LeaderTerminatorFillStyle defaultFillStyle = ((IUserDetailSettings) settings).DefaultFillStyle;
      // The default fill style and default arrow shape are combined into a single property-page
      // style, which gives the image shown when nothing in the selection supplies one.
      PropertyPageLeaderArrowStyle? smartStyle = new PropertyPageLeaderArrowStyle?(ImportedLineStyles.GetPropertyStyleFromShapeAndFillStyle(defaultFillStyle, defaultDimensionArrowShape));
      if (smartStyle.HasValue)
        this.TryUpdateSmartCommandImage(command, smartStyle);
      IExternalTerminalLeaderPoint externalTerminalLeaderPoint;
      ILeader leader;
      PropertyPageLeaderArrowStyle? currentStyle;
      // Looks at the preselection as well as the selection, so hovering can change the command
      // before anything is clicked. If no styles are found, the method returns here and the
      // command keeps the default-based image set above. The dimension point and curve handle
      // outputs are discarded; only the external terminal point, the leader and the two styles are
      // used.
      if (!LeaderHelper.TryGetSmartAndCurrentStyle(((IHasSelection) activeContext).Preselection, ((IHasSelection) activeContext).Selection, out IDimensionLeaderPoint _, out externalTerminalLeaderPoint, out IDimensionCurveHandle _, out leader, out smartStyle, out currentStyle))
        return;
      // The command reads as the smart string when an external terminal leader point or a leader
      // is involved, and as the default string otherwise. Each assignment is guarded by a
      // comparison so the text is only written when it actually changes.
      if (externalTerminalLeaderPoint != null || leader != null)
      {
        if (command.Text != DimensionPropertiesProxy.SmartString)
          command.Text = DimensionPropertiesProxy.SmartString;
      }
      else if (command.Text != DimensionPropertiesProxy.DefaultString)
        command.Text = DimensionPropertiesProxy.DefaultString;
      // Undefined goes in as the command's own style along with the selection's current style. The
      // smart image is then set again from the selection's smart style, which replaces the
      // default-based image from the first stage.
      this.UpdateArrowStyleCommand(command, PropertyPageLeaderArrowStyle.Undefined, currentStyle);
      this.TryUpdateSmartCommandImage(command, smartStyle);
    }

    /// <summary>
    /// Keeps the last applied style in command.Tag and replaces the image only when the style
    /// differs. For example, with Tag holding DotBlank, a second DotBlank call does nothing, while
    /// an Open call stores Open in Tag and copies the open command's image. A null Tag, as on the
    /// first call, always leads to assignment.
    /// </summary>
    private void TryUpdateSmartCommandImage(UICommand command, PropertyPageLeaderArrowStyle? smartStyle)
    {
      if (command.Tag == null || !(smartStyle.Value == (PropertyPageLeaderArrowStyle) command.Tag))
      {
        // The Tag is updated before the switch, so the next call compares against this style
        // whichever image ends up being chosen.
        command.Tag = (object) smartStyle;
        switch (smartStyle.Value)
        {
          // OpenFilled takes the image of the plain Closed command, not an image of its own.
          case PropertyPageLeaderArrowStyle.OpenFilled:
            command.Image = this.dimArrowStyleClosedCommand.Image;
            break;
          case PropertyPageLeaderArrowStyle.ClosedBlank:
            command.Image = this.dimArrowStyleClosedBlankCommand.Image;
            break;
          case PropertyPageLeaderArrowStyle.DotBlank:
            command.Image = this.dimArrowStyleDotBlankCommand.Image;
            break;
          case PropertyPageLeaderArrowStyle.DotClosed:
            command.Image = this.dimArrowStyleDotClosedCommand.Image;
            break;
          case PropertyPageLeaderArrowStyle.DotFilled:
            command.Image = this.dimArrowStyleDotFilledCommand.Image;
            break;
          case PropertyPageLeaderArrowStyle.None:
            command.Image = this.dimArrowStyleNoneCommand.Image;
            break;
          case PropertyPageLeaderArrowStyle.Oblique:
            command.Image = this.arrowStyleObliqueCommand.Image;
            break;
          case PropertyPageLeaderArrowStyle.Open:
            command.Image = this.dimArrowStyleOpenCommand.Image;
            break;
          // ClosedFilled, and any style not listed above, falls back to the closed-filled image.
          default:
            command.Image = this.dimArrowStyleClosedFilledCommand.Image;
            break;
        }
      }
    }

    private void dimArrowStyleSubMenuCommand_Execute(object sender, UICommandEventArgs e)
    {
    }

    private void dimArrowStyleSubMenuCommand_Update(object sender, EventArgs e)
    {
    }

    private void rejogCompactCommand_Update(object sender, EventArgs e)
    {
    }

    private void rejogSpreadCommand_Update(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Takes the selection from the root context of the static InteractionWindow.ActiveWindow
    /// rather than this.ActiveWindow. It returns without doing anything when there is no window or
    /// the helper finds no dimension presentations to rejog.
    /// </summary>
    private void rejogCompactCommand_Execute(object sender, UICommandEventArgs e)
    {
      IInteractionWindow activeWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
      if (activeWindow == null || !DimensionJogHelper.TryGetDimensionPresentationsForRejogging(((IHasSelection) ((IHasRootContext) activeWindow).RootContext).Selection, out ICollection<IDimensionPresentation> dimPresents))
        return;
      // The lambda captures the collection gathered at click time, so the compaction acts on
      // exactly those presentations, run through the session under the compact label.
      Session.Current.ExecuteCommand(Properties.Resources.RejogCompactCommandLabel, (Task) (() => DimensionJogHelper.RejogCompact(dimPresents)));
    }

    private void rejogSpreadCommand_Execute(object sender, UICommandEventArgs e)
    {
      IInteractionWindow activeWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
      if (activeWindow == null || !DimensionJogHelper.TryGetDimensionPresentationsForRejogging(((IHasSelection) ((IHasRootContext) activeWindow).RootContext).Selection, out ICollection<IDimensionPresentation> dimPresents))
        return;
      // Same flow as the compact rejog, but it runs RejogSpread under the spread label.
      Session.Current.ExecuteCommand(Properties.Resources.RejogSpreadCommandLabel, (Task) (() => DimensionJogHelper.RejogSpread(dimPresents)));
    }

    private void changeToAngularDimensionCommand_Execute(object sender, UICommandEventArgs e)
    {
    }

    private void changeToDiameterDimensionCommand_Execute(object sender, UICommandEventArgs e)
    {
      // When the notes edit tool is active, its edit stack is cleared before the change to a
      // diameter dimension is handed to DimensionTool. Any other tool is left untouched.
      if (this.ActiveWindow != null && ((IHostWindow) this.ActiveWindow).ActiveTool is NotesEditTool activeTool)
        activeTool.ClearEditStack();
      DimensionTool.ChangeToDiameterDimensionCommandExecute(sender, e, this.ActiveWindow);
    }

    private void changeToDiameterDimensionCommand_Update(object sender, EventArgs e)
    {
      DimensionTool.ChangeToDiameterDimensionCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void editDimensionNameCommand_Execute(object sender, UICommandEventArgs e)
    {
      // Editing the dimension note name needs the notes edit tool to be the active tool; otherwise
      // the click is ignored.
      if (this.ActiveWindow == null || !(((IHostWindow) this.ActiveWindow).ActiveTool is NotesEditTool activeTool))
        return;
      activeTool.EditSelectedDimensionNoteName();
    }

    private void editDimensionNameCommand_Update(object sender, EventArgs e)
    {
      // Enabling is decided by DimensionTool even though execution goes through the notes edit
      // tool above.
      DimensionTool.EditDimensionNameCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void changeToLengthDimensionCommand_Execute(object sender, UICommandEventArgs e)
    {
    }

    private void changeToLinearDimensionCommand_Execute(object sender, UICommandEventArgs e)
    {
    }

    private void changeToRadialDimensionCommand_Execute(object sender, UICommandEventArgs e)
    {
      // Mirrors the diameter change: the notes edit stack is cleared first, then DimensionTool
      // performs the radial change.
      if (this.ActiveWindow != null && ((IHostWindow) this.ActiveWindow).ActiveTool is NotesEditTool activeTool)
        activeTool.ClearEditStack();
      DimensionTool.ChangeToRadialDimensionCommandExecute(sender, e, this.ActiveWindow);
    }

    private void changeToRadialDimensionCommand_Update(object sender, EventArgs e)
    {
      DimensionTool.ChangeToRadialDimensionCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void dimensionTypeCommand_Execute(object sender, UICommandEventArgs e)
    {
    }

    private void dimensionTypeCommand_Update(object sender, EventArgs e)
    {
      DimensionTool.DimensionTypeCommandUpdate(sender, e, this.ActiveWindow);
    }

    /// <summary>
    /// The bold, italic, underline and strikethrough handlers each forward to their own
    /// AnnotationsEditTool method, and the update counterpart sets the command's state from the
    /// active window.
    /// </summary>
    private void textBoldCommand_Execute(object sender, UICommandEventArgs e)
    {
      AnnotationsEditTool.BoldCommandExecute(sender, e, this.ActiveWindow);
    }

    private void textBoldCommand_Update(object sender, EventArgs e)
    {
      AnnotationsEditTool.BoldCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void textItalicCommand_Execute(object sender, UICommandEventArgs e)
    {
      AnnotationsEditTool.ItalicCommandExecute(sender, e, this.ActiveWindow);
    }

    private void textItalicCommand_Update(object sender, EventArgs e)
    {
      AnnotationsEditTool.ItalicCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void textUnderlineCommand_Execute(object sender, UICommandEventArgs e)
    {
      AnnotationsEditTool.UnderlineCommandExecute(sender, e, this.ActiveWindow);
    }

    private void textUnderlineCommand_Update(object sender, EventArgs e)
    {
      AnnotationsEditTool.UnderlineCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void textStrikethroughCommand_Execute(object sender, UICommandEventArgs e)
    {
      AnnotationsEditTool.StrikethroughCommandExecute(sender, e, this.ActiveWindow);
    }

    private void textStrikethroughCommand_Update(object sender, EventArgs e)
    {
      AnnotationsEditTool.StrikethroughCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void alignTextRightCommand_Execute(object sender, UICommandEventArgs e)
    {
      // Right, left and center alignment all call the same HorizontalAlignment pair, so the only
      // thing that can tell them apart is the sender or event arguments passed through.
      AnnotationsEditTool.HorizontalAlignmentCommandExecute(sender, e, this.ActiveWindow);
    }

    private void alignTextRightCommand_Update(object sender, EventArgs e)
    {
      AnnotationsEditTool.HorizontalAlignmentCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void alignTextLeftCommand_Execute(object sender, UICommandEventArgs e)
    {
      AnnotationsEditTool.HorizontalAlignmentCommandExecute(sender, e, this.ActiveWindow);
    }

    private void alignTextLeftCommand_Update(object sender, EventArgs e)
    {
      AnnotationsEditTool.HorizontalAlignmentCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void alignTextCenterCommand_Execute(object sender, UICommandEventArgs e)
    {
      AnnotationsEditTool.HorizontalAlignmentCommandExecute(sender, e, this.ActiveWindow);
    }

    private void alignTextCenterCommand_Update(object sender, EventArgs e)
    {
      AnnotationsEditTool.HorizontalAlignmentCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void leftToRightTextDirectionCommand_Execute(object sender, UICommandEventArgs e)
    {
      // Both text direction commands share one method pair, so the direction applied depends on
      // what the sender and arguments carry.
      AnnotationsEditTool.TextDirectionCommandExecute(sender, e, this.ActiveWindow);
    }

    private void leftToRightTextDirectionCommand_Update(object sender, EventArgs e)
    {
      AnnotationsEditTool.TextDirectionCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void rightToLeftTextDirectionCommand_Execute(object sender, UICommandEventArgs e)
    {
      AnnotationsEditTool.TextDirectionCommandExecute(sender, e, this.ActiveWindow);
    }

    private void rightToLeftTextDirectionCommand_Update(object sender, EventArgs e)
    {
      AnnotationsEditTool.TextDirectionCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void fontCommand_ComponentAdded(object sender, UICommandEventArgs e)
    {
      // ComponentAdded runs when a UI item is attached to the font command, giving
      // AnnotationsEditTool the chance to set up that item for the active window.
      AnnotationsEditTool.FontCommandComponentAdded(sender, e, this.ActiveWindow);
    }

    private void fontCommand_Execute(object sender, UICommandEventArgs e)
    {
      AnnotationsEditTool.FontCommandExecute(sender, e, this.ActiveWindow);
    }

    private void fontCommand_Update(object sender, EventArgs e)
    {
      AnnotationsEditTool.FontCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void fontSizeCommand_ComponentAdded(object sender, UICommandEventArgs e)
    {
      AnnotationsEditTool.FontSizeCommandComponentAdded(sender, e, this.ActiveWindow);
    }

    private void fontSizeCommand_Execute(object sender, UICommandEventArgs e)
    {
      // Acts only when the triggering component is a combo box item and a window is active, and
      // passes the item's raw text, such as "12", so any parsing of that text happens in
      // FontSizeCommandExecute.
      if (!(e.Component is ComboBoxItem component) || this.ActiveWindow == null)
        return;
      AnnotationsEditTool.FontSizeCommandExecute(((BaseItem) component).Text, this.ActiveWindow);
    }

    private void fontSizeCommand_Update(object sender, EventArgs e)
    {
      AnnotationsEditTool.FontSizeCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void verticalOffsetCustomCommand_Execute(object sender, UICommandEventArgs e)
    {
      // All six vertical offset commands, the custom one and the fixed steps alike, share
      // VerticalTextOffsetCommandExecute and its update method, so the offset applied is resolved
      // from the sender or arguments, not from which handler ran.
      AnnotationsEditTool.VerticalTextOffsetCommandExecute(sender, e, this.ActiveWindow);
    }

    private void verticalOffsetCustomCommand_Update(object sender, EventArgs e)
    {
      AnnotationsEditTool.VerticalTextOffsetCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void verticalOffsetMinus25Command_Execute(object sender, UICommandEventArgs e)
    {
      AnnotationsEditTool.VerticalTextOffsetCommandExecute(sender, e, this.ActiveWindow);
    }

    private void verticalOffsetMinus25Command_Update(object sender, EventArgs e)
    {
      AnnotationsEditTool.VerticalTextOffsetCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void verticalOffsetMinus50Command_Execute(object sender, UICommandEventArgs e)
    {
      AnnotationsEditTool.VerticalTextOffsetCommandExecute(sender, e, this.ActiveWindow);
    }

    private void verticalOffsetMinus50Command_Update(object sender, EventArgs e)
    {
      AnnotationsEditTool.VerticalTextOffsetCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void verticalOffsetPlus25Command_Execute(object sender, UICommandEventArgs e)
    {
      AnnotationsEditTool.VerticalTextOffsetCommandExecute(sender, e, this.ActiveWindow);
    }

    private void verticalOffsetPlus25Command_Update(object sender, EventArgs e)
    {
      AnnotationsEditTool.VerticalTextOffsetCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void verticalOffsetPlus50Command_Execute(object sender, UICommandEventArgs e)
    {
      AnnotationsEditTool.VerticalTextOffsetCommandExecute(sender, e, this.ActiveWindow);
    }

    private void verticalOffsetPlus50Command_Update(object sender, EventArgs e)
    {
      AnnotationsEditTool.VerticalTextOffsetCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void verticalOffsetZeroCommand_Execute(object sender, UICommandEventArgs e)
    {
      AnnotationsEditTool.VerticalTextOffsetCommandExecute(sender, e, this.ActiveWindow);
    }

    private void verticalOffsetZeroCommand_Update(object sender, EventArgs e)
    {
      AnnotationsEditTool.VerticalTextOffsetCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void setNoFitTextCommand_Execute(object sender, UICommandEventArgs e)
    {
      // The direct cast throws for a sender that is not a UICommand, so the null check only covers
      // a null sender. The command's text is passed along with the fit mode.
      UICommand uiCommand = (UICommand) sender;
      if (uiCommand == null)
        return;
      SetTextBoundingBoxLimitsCommand.Execute(BBoxLimits.BBoxLimitsNoFit, uiCommand.Text);
    }

    private void setNoFitTextCommand_Update(object sender, EventArgs e)
    {
      UICommand uiCommand = (UICommand) sender;
      if (uiCommand == null)
        return;
      // Of the four fit modes, only no-fit also sets Enabled; the width, rectangle and
      // scale-width-only updates set Checked and leave Enabled as it was.
      uiCommand.Checked = SetTextBoundingBoxLimitsCommand.IsSet(BBoxLimits.BBoxLimitsNoFit);
      uiCommand.Enabled = SetTextBoundingBoxLimitsCommand.IsEnabled(BBoxLimits.BBoxLimitsNoFit);
    }

    private void setFitTextToWidthCommand_Execute(object sender, UICommandEventArgs e)
    {
      UICommand uiCommand = (UICommand) sender;
      if (uiCommand == null)
        return;
      SetTextBoundingBoxLimitsCommand.Execute(BBoxLimits.BBoxLimitsWidth, uiCommand.Text);
    }

    private void setFitTextToWidthCommand_Update(object sender, EventArgs e)
    {
      UICommand uiCommand = (UICommand) sender;
      if (uiCommand == null)
        return;
      uiCommand.Checked = SetTextBoundingBoxLimitsCommand.IsSet(BBoxLimits.BBoxLimitsWidth);
    }

    private void setFitTextToRectangleCommand_Execute(object sender, UICommandEventArgs e)
    {
      UICommand uiCommand = (UICommand) sender;
      if (uiCommand == null)
        return;
      SetTextBoundingBoxLimitsCommand.Execute(BBoxLimits.BBoxLimitsRectangle, uiCommand.Text);
    }

    private void setFitTextToRectangleCommand_Update(object sender, EventArgs e)
    {
      UICommand uiCommand = (UICommand) sender;
      if (uiCommand == null)
        return;
      uiCommand.Checked = SetTextBoundingBoxLimitsCommand.IsSet(BBoxLimits.BBoxLimitsRectangle);
    }

    private void setFitTextToRectangleScaleWidthOnlyCommand_Execute(object sender, UICommandEventArgs e)
    {
      UICommand uiCommand = (UICommand) sender;
      if (uiCommand == null)
        return;
      SetTextBoundingBoxLimitsCommand.Execute(BBoxLimits.BBoxLimitsRectangleScaleWidthOnly, uiCommand.Text);
    }

    private void setFitTextToRectangleScaleWidthOnlyCommand_Update(object sender, EventArgs e)
    {
      UICommand uiCommand = (UICommand) sender;
      if (uiCommand == null)
        return;
      uiCommand.Checked = SetTextBoundingBoxLimitsCommand.IsSet(BBoxLimits.BBoxLimitsRectangleScaleWidthOnly);
    }

    private void widthFactorCommand_ComponentAdded(object sender, UICommandEventArgs e)
    {
      // Prepares a UI item attached to the width factor command, in the same way as the font and
      // font size ComponentAdded handlers.
      AnnotationsEditTool.WidthFactorCommandComponentAdded(sender, e, this.ActiveWindow);
    }

    private void widthFactorCommand_Execute(object sender, UICommandEventArgs e)
    {
      // As with font size, only a combo box item's text reaches the width factor method, and
      // nothing happens without an active window.
      if (!(e.Component is ComboBoxItem component) || this.ActiveWindow == null)
        return;
      AnnotationsEditTool.FontWidthFactorCommandExecute(((BaseItem) component).Text, this.ActiveWindow);
    }

    private void widthFactorCommand_Update(object sender, EventArgs e)
    {
      AnnotationsEditTool.FontWidthFactorCommandUpdate(sender, e, this.ActiveWindow);
    }

    private void decreaseWidthFactorCommand_Execute(object sender, UICommandEventArgs e)
    {
      // The Win32 SetFocus call with a null handle leaves no window with keyboard focus before the
      // width factor is stepped down by 0.1.
      UnsafeNativeMethods.SetFocus(IntPtr.Zero);
      AnnotationsEditTool.IncrementFontWidthFactorCommandExecute(this.ActiveWindow, -0.1);
    }

    private void decreaseWidthFactorCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommand).Enabled = this.ActiveWindow != null;
    }

    private void increaseWidthFactorCommand_Execute(object sender, UICommandEventArgs e)
    {
      UnsafeNativeMethods.SetFocus(IntPtr.Zero);
      // Same as the decrease handler, but the step is +0.1.
      AnnotationsEditTool.IncrementFontWidthFactorCommandExecute(this.ActiveWindow, 0.1);
    }

    private void increaseWidthFactorCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommand).Enabled = this.ActiveWindow != null;
    }

    private void surfaceFinishToolCommand_Update(object sender, EventArgs e)
    {
      UICommand uiCommand = (UICommand) sender;
      // The parent surface finish command is checked for any SurfaceFinishTool, whatever its
      // finish type. The three typed commands below are checked only for their own type.
      uiCommand.Checked = this.ActiveTool is SurfaceFinishTool;
      uiCommand.Enabled = this.AnnotationToolsEnabled;
    }

    private void surfaceFinishMaterialRemovalProhibitedCommand_Execute(object sender, UICommandEventArgs e)
    {
      UICommand uiCommand = (UICommand) sender;
      // Each click builds a new SurfaceFinishTool for this finish type and hands it to
      // SetToolCommand with the command's text, rather than reusing a tool that is already active.
      SetToolCommand.Execute(this.ActiveWindow, (IInteractionTool) new SurfaceFinishTool(this.ActiveWindow, SurfaceFinishType.MaterialRemovalProhibited), uiCommand.Text, SetToolOperation.ExecuteSetToolCommand);
    }

    private void surfaceFinishMaterialRemovalProhibitedCommand_Update(object sender, EventArgs e)
    {
      UICommand uiCommand = (UICommand) sender;
      SurfaceFinishTool surfaceFinishTool = this.ActiveTool as SurfaceFinishTool;
      // Checked only when the active tool is a surface finish tool with the prohibited type.
      // Enabling follows AnnotationToolsEnabled, as it does for every surface finish command.
      uiCommand.Checked = surfaceFinishTool != null && surfaceFinishTool.SurfaceFinishType == SurfaceFinishType.MaterialRemovalProhibited;
      uiCommand.Enabled = this.AnnotationToolsEnabled;
    }

    private void surfaceFinishMaterialRemovalRequiredCommand_Execute(object sender, UICommandEventArgs e)
    {
      UICommand uiCommand = (UICommand) sender;
      SetToolCommand.Execute(this.ActiveWindow, (IInteractionTool) new SurfaceFinishTool(this.ActiveWindow, SurfaceFinishType.MaterialRemovalRequired), uiCommand.Text, SetToolOperation.ExecuteSetToolCommand);
    }

    private void surfaceFinishMaterialRemovalRequiredCommand_Update(object sender, EventArgs e)
    {
      UICommand uiCommand = (UICommand) sender;
      SurfaceFinishTool surfaceFinishTool = this.ActiveTool as SurfaceFinishTool;
      // Checked only when the active surface finish tool has the required type.
      uiCommand.Checked = surfaceFinishTool != null && surfaceFinishTool.SurfaceFinishType == SurfaceFinishType.MaterialRemovalRequired;
      uiCommand.Enabled = this.AnnotationToolsEnabled;
    }

    private void surfaceFinishMaterialRemovalUndefinedCommand_Execute(object sender, UICommandEventArgs e)
    {
      UICommand uiCommand = (UICommand) sender;
      SetToolCommand.Execute(this.ActiveWindow, (IInteractionTool) new SurfaceFinishTool(this.ActiveWindow, SurfaceFinishType.MaterialRemovalUndefined), uiCommand.Text, SetToolOperation.ExecuteSetToolCommand);
    }

    private void surfaceFinishMaterialRemovalUndefinedCommand_Update(object sender, EventArgs e)
    {
      UICommand uiCommand = (UICommand) sender;
      SurfaceFinishTool surfaceFinishTool = this.ActiveTool as SurfaceFinishTool;
      // Checked only when the active surface finish tool has the undefined type.
      uiCommand.Checked = surfaceFinishTool != null && surfaceFinishTool.SurfaceFinishType == SurfaceFinishType.MaterialRemovalUndefined;
      uiCommand.Enabled = this.AnnotationToolsEnabled;
    }

    private void dimensionToolDimensionOrientationAutoOptionCommand_Execute(object sender, UICommandEventArgs e)
    {
      // The orientation commands change nothing unless the sender is a UICommand and the active
      // tool is a DimensionTool.
      if (!(sender is UICommand) || !(this.ActiveTool is DimensionTool activeTool))
        return;
      // An empty AlignmentDirection means the automatic option; the aligned, vertical and
      // horizontal commands store their explicit value instead.
      activeTool.DimensionOrientation = new AlignmentDirection?();
    }

    private void dimensionToolDimensionOrientationAlignedOptionCommand_Execute(object sender, UICommandEventArgs e)
    {
      if (!(sender is UICommand) || !(this.ActiveTool is DimensionTool activeTool))
        return;
      activeTool.DimensionOrientation = new AlignmentDirection?(AlignmentDirection.Aligned);
    }

    private void dimensionToolDimensionOrientationVerticalOptionCommand_Execute(object sender, UICommandEventArgs e)
    {
      if (!(sender is UICommand) || !(this.ActiveTool is DimensionTool activeTool))
        return;
      activeTool.DimensionOrientation = new AlignmentDirection?(AlignmentDirection.Vertical);
    }

    private void dimensionToolDimensionOrientationHorizontalOptionCommand_Execute(object sender, UICommandEventArgs e)
    {
      if (!(sender is UICommand) || !(this.ActiveTool is DimensionTool activeTool))
        return;
      activeTool.DimensionOrientation = new AlignmentDirection?(AlignmentDirection.Horizontal);
    }

    private void dimensionToolSecondRefOrientationVerticalOptionCommand_Execute(object sender, UICommandEventArgs e)
    {
      if (!(sender is UICommand) || !(this.ActiveTool is DimensionTool activeTool))
        return;
      // In SecondRefOrientation, false is stored for vertical, true for horizontal and null for
      // automatic.
      activeTool.SecondRefOrientation = new bool?(false);
    }

    private void dimensionToolSecondRefOrientationHorizontalOptionCommand_Execute(object sender, UICommandEventArgs e)
    {
      if (!(sender is UICommand) || !(this.ActiveTool is DimensionTool activeTool))
        return;
      activeTool.SecondRefOrientation = new bool?(true);
    }

    private void dimensionToolSecondRefOrientationAutoOptionCommand_Execute(object sender, UICommandEventArgs e)
    {
      if (!(sender is UICommand) || !(this.ActiveTool is DimensionTool activeTool))
        return;
      // Clearing SecondRefOrientation to null selects the automatic choice, matching the way the
      // automatic dimension orientation is stored.
      activeTool.SecondRefOrientation = new bool?();
    }
  }
}
