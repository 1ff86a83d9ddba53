/*
 * Adds the sheet-metal commands to the application, but only when the license allows it: TryCreate
 * returns null otherwise, and the private constructor binds every handler in one pass. Each ribbon
 * command gets an Execute handler and usually an Update handler. The Execute handler mostly
 * replaces the active tool in the active window or runs a document command through
 * Session.Current. The Update handler sets Enabled and Checked from UpdateInfo, the active tool,
 * the user settings or a command's TryGetArguments. Many Update handlers also disable their
 * command when the active document's unit is nanometres. The highlight commands keep no state in
 * the module; they flip flags in UserSettings.Default.SheetMetalSettings and read them back.
 */
using DevComponents.DotNetBar;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Core;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FileFilters = OblaLio.TranslatorUtilities.FileFilters;

namespace OblaLio
{
    /// <summary>
    /// Instances can only be obtained through TryCreate because the constructor is private. The
    /// module keeps the feature button handlers in fields and otherwise reads its state from the
    /// window, the active tool and the user settings each time a handler runs.
    /// </summary>
    class SheetMetalModule : BaseModule
    {
        #region Constructor

        #region Module traversal

        /// <summary>
        /// Returns null instead of a module when License.Instance.SheetMetal is false, so callers
        /// must test the result. In that case nothing is constructed and no handler from this class
        /// is attached to any command.
        /// </summary>
        public static SheetMetalModule TryCreate(DesignManager designManager, CoreCommandContainer commandContainer)
        {
            if (!License.Instance.SheetMetal)
                return null;

            return new SheetMetalModule(designManager, commandContainer);
        }

        #endregion Module traversal

        /// <summary>
        /// The base constructor receives the same two arguments and runs before
        /// AddUICommandHandlers. A successfully created module therefore has all of its commands
        /// bound by the time TryCreate hands it back.
        /// </summary>
        private SheetMetalModule(DesignManager designManager, CoreCommandContainer commandContainer)
            : base(designManager, commandContainer)
        {
            AddUICommandHandlers();
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// The ribbon layout comes from the SheetMetalRibbon resource string rather than being
        /// built in code, so changing buttons or groups means editing that resource.
        /// </summary>
        public override string RibbonXml
        {
            get { return Properties.Resources.SheetMetalRibbon; }
        }

        #endregion Properties

        #region Member Fields

        /// <summary>
        /// The six feature handlers are held in fields, so the module keeps a reference to each one
        /// after its AddHandlers call for as long as the module itself is referenced.
        /// </summary>
        private SmtJunctionRibbonButtonHandler junctionButtonHandler;
        private SmtBendReliefRibbonButtonHandler bendReliefButtonHandler;
        private SmtCornerReliefRibbonButtonHandler cornerReliefButtonHandler;
        private SmtHemRibbonButtonHandler hemButtonHandler;
        private SmtNotchRibbonButtonHandler notchButtonHandler;
        private SmtMiterRibbonButtonHandler miterButtonHandler;

        #endregion

        #region Helper Methods

        /// <summary>
        /// Binding happens in a fixed order. The container's form handlers come first, then the six
        /// feature handler objects, then the forwarding mini tool bar command, then the
        /// SetCommandHandlers pairs, and last the note and part commands hooked with +=.
        /// </summary>
        private void AddUICommandHandlers()
        {
            CommandContainer.AddSheetMetalFormUICommandHandlers();

            // Each feature handler is built with the module's DesignManager and CommandContainer,
            // and attaching its handlers is a separate AddHandlers call made straight after
            // construction.
            junctionButtonHandler = new SmtJunctionRibbonButtonHandler(DesignManager, CommandContainer);
            junctionButtonHandler.AddHandlers();

            bendReliefButtonHandler = new SmtBendReliefRibbonButtonHandler(DesignManager, CommandContainer);
            bendReliefButtonHandler.AddHandlers();

            cornerReliefButtonHandler = new SmtCornerReliefRibbonButtonHandler(DesignManager, CommandContainer);
            cornerReliefButtonHandler.AddHandlers();

            hemButtonHandler = new SmtHemRibbonButtonHandler(DesignManager, CommandContainer);
            hemButtonHandler.AddHandlers();

            notchButtonHandler = new SmtNotchRibbonButtonHandler(DesignManager, CommandContainer);
            notchButtonHandler.AddHandlers();

            miterButtonHandler = new SmtMiterRibbonButtonHandler(DesignManager, CommandContainer);
            miterButtonHandler.AddHandlers();

            // The mini tool bar root command does no work of its own. Executing it asks
            // UICommandManager to execute the command named SmtCornerReliefRoot, so its behaviour
            // is whatever that named command does.
            UICommand cornerReliefMiniToolBarRootCommand = UICommandHelper.CreateInvariantCommand("CornerReliefMiniToolBarRoot", null, null, null, null);
            // Journal is switched off only for this forwarding command; the command it forwards to
            // is executed through the manager by name.
            cornerReliefMiniToolBarRootCommand.Journal = false;
            cornerReliefMiniToolBarRootCommand.Execute += delegate(object o, UICommandEventArgs e)
            {
                UICommandManager.Instance.ExecuteUICommand("SmtCornerReliefRoot");
            };

            // Each call pairs one container command with an Execute and an Update handler from
            // this class, and every call here passes true as the last argument. A new ribbon
            // command needs both a handler pair here and the handler methods below.
            UICommandHelper.SetCommandHandlers(CommandContainer.smtConvertCommand, new UICommandEventHandler(smtConvertCommand_Execute), new EventHandler(smtConvertCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtSquareUpEdgesToolCommand, new UICommandEventHandler(smtSquareUpEdgesToolCommand_Execute), new EventHandler(smtSquareUpEdgesToolCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtIdentifyCommand, new UICommandEventHandler(smtIdentifyCommand_Execute), new EventHandler(smtIdentifyCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtIdentifyBeadsCommand, new UICommandEventHandler(smtIdentifyBeadsCommand_Execute), new EventHandler(smtIdentifyBeadsCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtIdentifyFormsCommand, new UICommandEventHandler(smtIdentifyFormsCommand_Execute), new EventHandler(smtIdentifyFormsCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtIdentifyGussetsCommand, new UICommandEventHandler(smtIdentifyGussetsCommand_Execute), new EventHandler(smtIdentifyGussetsCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtIdentifyHemsCommand, new UICommandEventHandler(smtIdentifyHemsCommand_Execute), new EventHandler(smtIdentifyHemsCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtIdentifyJogglesCommand, new UICommandEventHandler(smtIdentifyJogglesCommand_Execute), new EventHandler(smtIdentifyJogglesCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtIdentifyNotchesCommand, new UICommandEventHandler(smtIdentifyNotchesCommand_Execute), new EventHandler(smtIdentifyNotchesCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtIdentifySpecialBendsCommand, new UICommandEventHandler(smtIdentifySpecialBendsCommand_Execute), new EventHandler(smtIdentifySpecialBendsCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtIdentifyTabsCommand, new UICommandEventHandler(smtIdentifyTabsCommand_Execute), new EventHandler(smtIdentifyTabsCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtIdentifyReliefsCommand, new UICommandEventHandler(smtIdentifyReliefsCommand_Execute), new EventHandler(smtIdentifyReliefsCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtSelectCommand, new UICommandEventHandler(smtSelectCommand_Execute), new EventHandler(smtSelectCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtPullCommand, new UICommandEventHandler(smtPullCommand_Execute), new EventHandler(smtPullCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtMoveCommand, new UICommandEventHandler(smtMoveCommand_Execute), new EventHandler(smtMoveCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtReverseCommand, new UICommandEventHandler(smtReverseCommand_Execute), new EventHandler(smtReverseCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtFlipCommand, new UICommandEventHandler(smtFlipCommand_Execute), new EventHandler(smtFlipCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtInvertFormCommand, new UICommandEventHandler(smtInvertFormCommand_Execute), new EventHandler(smtInvertFormCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtSplitCommand, new UICommandEventHandler(smtSplitCommand_Execute), new EventHandler(smtSplitCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtBendUpCommand, new UICommandEventHandler(smtBendUpCommand_Execute), new EventHandler(smtBendUpCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtBeadCommand, new UICommandEventHandler(smtBeadCommand_Execute), new EventHandler(smtBeadCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtMarkerCommand, new UICommandEventHandler(smtMarkerCommand_Execute), new EventHandler(smtMarkerCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtDoubleWallCommand, new UICommandEventHandler(smtDoubleWallCommand_Execute), new EventHandler(smtDoubleWallCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtGussetCommand, new UICommandEventHandler(smtGussetCommand_Execute), new EventHandler(smtGussetCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtTabCommand, new UICommandEventHandler(smtTabCommand_Execute), new EventHandler(smtTabCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtHingeCommand, new UICommandEventHandler(smtHingeCommand_Execute), new EventHandler(smtHingeCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtFlangeCommand, new UICommandEventHandler(smtFlangeCommand_Execute), new EventHandler(smtFlangeCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtUnfoldCommand, new UICommandEventHandler(smtUnfoldCommand_Execute), new EventHandler(smtUnfoldCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtFoldFromFlatCommand, new UICommandEventHandler(smtFoldFromFlatCommand_Execute), new EventHandler(smtFoldFromFlatCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtCornerTreatmentCommand, new UICommandEventHandler(smtCornerTreatmentCommand_Execute), new EventHandler(smtCornerTreatmentCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtCreateJoggleFromBendsCommand, new UICommandEventHandler(smtCreateJoggleFromBendsCommand_Execute), new EventHandler(smtCreateJoggleFromBendsCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtExplodeJoggleCommand, new UICommandEventHandler(smtExplodeJoggleCommand_Execute), new EventHandler(smtExplodeJoggleCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtEmbossCommand, new UICommandEventHandler(smtEmbossCommand_Execute), new EventHandler(smtEmbossCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtPunchCommand, new UICommandEventHandler(smtPunchCommand_Execute), new EventHandler(smtPunchCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtRectangleCommand, new UICommandEventHandler(smtRectangleCommand_Execute), new EventHandler(smtRectangleCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtThreePointRectangleCommand, new UICommandEventHandler(smtThreePointRectangleCommand_Execute), new EventHandler(smtThreePointRectangleCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtLineCommand, new UICommandEventHandler(smtLineCommand_Execute), new EventHandler(smtLineCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtCircleCommand, new UICommandEventHandler(smtCircleCommand_Execute), new EventHandler(smtCircleCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtPolygonCommand, new UICommandEventHandler(smtPolygonCommand_Execute), new EventHandler(smtPolygonCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtThreePointArcCommand, new UICommandEventHandler(smtThreePointArcCommand_Execute), new EventHandler(smtThreePointArcCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtTangentLineCommand, new UICommandEventHandler(smtTangentLineCommand_Execute), new EventHandler(smtTangentLineCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtTangentArcCommand, new UICommandEventHandler(smtTangentArcCommand_Execute), new EventHandler(smtTangentArcCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtEllipseCommand, new UICommandEventHandler(smtEllipseCommand_Execute), new EventHandler(smtEllipseCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtThreePointCircleCommand, new UICommandEventHandler(smtThreePointCircleCommand_Execute), new EventHandler(smtThreePointCircleCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtSweepArcCommand, new UICommandEventHandler(smtSweepArcCommand_Execute), new EventHandler(smtSweepArcCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtSplineCommand, new UICommandEventHandler(smtSplineCommand_Execute), new EventHandler(smtSplineCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtTrimCornerCommand, new UICommandEventHandler(smtTrimCornerCommand_Execute), new EventHandler(smtTrimCornerCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtTrimAwayCommand, new UICommandEventHandler(smtTrimAwayCommand_Execute), new EventHandler(smtTrimAwayCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtSplitOneCurveCommand, new UICommandEventHandler(smtSplitOneCurveCommand_Execute), new EventHandler(smtSplitOneCurveCommand_Update), true);
            // The highlight root command gets only an Update handler, which enables it while there
            // is geometry. Null is passed in place of an Execute handler.
            UICommandHelper.SetCommandHandlers(CommandContainer.smtHighlightRootCommand, null, new EventHandler(smtHighlightRootCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtHighlightAllCommand, new UICommandEventHandler(smtHighlightAllCommand_Execute), new EventHandler(smtHighlightAllCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtHighlightSheetsCommand, new UICommandEventHandler(smtHighlightSheetsCommand_Execute), new EventHandler(smtHighlightSheetsCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtHighlightBaselinesCommand, new UICommandEventHandler(smtHighlightBaselinesCommand_Execute), new EventHandler(smtHighlightBaselinesCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtHighlightJunctionsCommand, new UICommandEventHandler(smtHighlightJunctionsCommand_Execute), new EventHandler(smtHighlightJunctionsCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtHighlightReliefsCommand, new UICommandEventHandler(smtHighlightReliefsCommand_Execute), new EventHandler(smtHighlightReliefsCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtHighlightFormsCommand, new UICommandEventHandler(smtHighlightFormsCommand_Execute), new EventHandler(smtHighlightFormsCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtHighlightJogglesCommand, new UICommandEventHandler(smtHighlightJogglesCommand_Execute), new EventHandler(smtHighlightJogglesCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtHighlightNotchesCommand, new UICommandEventHandler(smtHighlightNotchesCommand_Execute), new EventHandler(smtHighlightNotchesCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtHighlightBeadsCommand, new UICommandEventHandler(smtHighlightBeadsCommand_Execute), new EventHandler(smtHighlightBeadsCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtHighlightHemsCommand, new UICommandEventHandler(smtHighlightHemsCommand_Execute), new EventHandler(smtHighlightHemsCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtHighlightGussetsCommand, new UICommandEventHandler(smtHighlightGussetsCommand_Execute), new EventHandler(smtHighlightGussetsCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtHighlightTabsCommand, new UICommandEventHandler(smtHighlightTabsCommand_Execute), new EventHandler(smtHighlightTabsCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtHighlightHingesCommand, new UICommandEventHandler(smtHighlightHingesCommand_Execute), new EventHandler(smtHighlightHingesCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtHighlightMitersCommand, new UICommandEventHandler(smtHighlightMitersCommand_Execute), new EventHandler(smtHighlightMitersCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtHighlightPanelBendsCommand, new UICommandEventHandler(smtHighlightPanelBendsCommand_Execute), new EventHandler(smtHighlightPanelBendsCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtShowFlatBendExtentsCommand, new UICommandEventHandler(smtShowFlatBendExtentsCommand_Execute), new EventHandler(smtShowFlatBendExtentsCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtSuspendSheetMetalCommand, new UICommandEventHandler(smtSuspendSheetMetalCommand_Execute), new EventHandler(smtSuspendSheetMetalCommand_Update), true);
            // The options command gets an Execute handler but null in place of an Update handler,
            // so nothing in this class ever changes its Enabled or Checked state.
            UICommandHelper.SetCommandHandlers(CommandContainer.smtModifyRibbonGroupCommand, new UICommandEventHandler(smtModifyRibbonGroupCommand_Execute), null, true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtRemoveAssociationCommand, new UICommandEventHandler(smtRemoveAssociationCommand_Execute), new EventHandler(smtRemoveAssociationCommand_Update), true);
            UICommandHelper.SetCommandHandlers(CommandContainer.smtExportSheetMetalPropertiesCommand, new UICommandEventHandler(smtExportSheetMetalPropertiesCommand_Execute), new EventHandler(smtExportSheetMetalPropertiesCommand_Update), true);

            // These document commands are hooked with += directly instead of through
            // SetCommandHandlers, so any handlers already attached to their events stay attached
            // and run alongside these.
            CommandContainer.cutoutNoteCommand.Execute += new UICommandEventHandler(cutoutNoteCommand_Execute);
            CommandContainer.engraveNoteCommand.Execute += new UICommandEventHandler(engraveNoteCommand_Execute);
            CommandContainer.engraveNoteLightweightCommand.Execute += new UICommandEventHandler(engraveNoteLightweightCommand_Execute);
            CommandContainer.cutoutNoteLightweightCommand.Execute += new UICommandEventHandler(cutoutNoteLightweightCommand_Execute);
            CommandContainer.removeNoteLightweightCommand.Execute += new UICommandEventHandler(removeNoteLightweightCommand_Execute);
            CommandContainer.cutoutNoteCommand.Update += new EventHandler(cutoutNoteCommand_Update);
            CommandContainer.engraveNoteCommand.Update += new EventHandler(engraveNoteCommand_Update);
            CommandContainer.engraveNoteLightweightCommand.Update += new EventHandler(engraveNoteLightweightCommand_Update);
            CommandContainer.cutoutNoteLightweightCommand.Update += new EventHandler(cutoutNoteLightweightCommand_Update);
            CommandContainer.removeNoteLightweightCommand.Update += new EventHandler(removeNoteLightweightCommand_Update);
            // Setting a part as sheet metal and unfolding a part are also hooked with +=. The
            // unfold Execute handler is the same logic that smtUnfoldCommand_Execute reuses
            // further down.
            CommandContainer.setSheetMetalPartCommand.Execute += new UICommandEventHandler(setSheetMetalPartCommand_Execute);
            CommandContainer.sheetMetalUnfoldPartCommand.Execute += new UICommandEventHandler(sheetMetalUnfoldPartCommand_Execute);
            CommandContainer.setSheetMetalPartCommand.Update += new EventHandler(setSheetMetalPartCommand_Update);
            CommandContainer.sheetMetalUnfoldPartCommand.Update += new EventHandler(sheetMetalUnfoldPartCommand_Update);
        }

        /// <summary>
        /// Replaces the active tool in the active window with tool and uses the command's text as
        /// the label passed to SetToolCommand. The select, pull, move and sketch handlers all start
        /// their tools through this method.
        /// </summary>
        private void SetSmtTool(UICommand command, IInteractionTool tool)
        {
            // When LegacyBehavior.IsCurrent(1.248) is true the tool is set with no extra flag.
            // Otherwise the SmtToolPersonality.ForceSheetMetal flag is set around the call.
            if (LegacyBehavior.IsCurrent(1.248))
                SetToolCommand.Execute(ActiveWindow, tool, command.Text, SetToolOperation.Replace);
            else
            {
                // The using block ties the SetFlag object's lifetime to this single SetToolCommand
                // call, so the flag's scope ends when the block ends.
                using (new SetFlag(SmtToolPersonality.ForceSheetMetal, true, true))
                    SetToolCommand.Execute(ActiveWindow, tool, command.Text, SetToolOperation.Replace);
            }
        }

        /// <summary>
        /// Sets Checked from the active tool's type using TypeHelper.IsType. It never changes
        /// Enabled; the calling Update handler sets that itself.
        /// </summary>
        private void UpdateSmtTool(UICommand command, Type normalType)
        {
            // With no active tool the method returns early, so Checked keeps whatever value it had
            // rather than being set to false.
            if (ActiveTool == null)
                return;
            command.Checked = TypeHelper.IsType(ActiveTool, normalType);
        }

        #endregion Helper Methods

        #region Ribbon Button Handlers

        /// <summary>
        /// The LegacyBehavior.IsCurrent(1.257) test decides which tool class is created. True gives
        /// SmtConvertTool and false gives OldSmtConvertTool.
        /// </summary>
        private void smtConvertCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            if (LegacyBehavior.IsCurrent(1.257))
                SetToolCommand.Execute(ActiveWindow, new SmtConvertTool(ActiveWindow), command.Text, SetToolOperation.Replace);
            else
                SetToolCommand.Execute(ActiveWindow, new OldSmtConvertTool(ActiveWindow), command.Text, SetToolOperation.Replace);
        }

        private void smtConvertCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            // Enabled needs three things: geometry in the document, no unfolded sheet-metal part
            // active, and a document unit other than nanometres. The same three-part test recurs
            // in many of the feature-tool handlers below.
            command.Enabled = !UpdateInfo.IsGeometryEmpty && !UpdateInfo.IsSheetMetalUnfoldedPartActive && !IsTheDesignUnitNanometer();
            // The Update handler repeats the IsCurrent(1.257) test so that Checked tests the same
            // class Execute would create. If the two conditions were changed separately, the
            // button would not show checked while its own tool is active.
            if (LegacyBehavior.IsCurrent(1.257))
                command.Checked = (ActiveTool is SmtConvertTool);
            else
                command.Checked = (ActiveTool is OldSmtConvertTool);
        }

        /// <summary>
        /// Each execution builds a new square-up tool for the active window and replaces whatever
        /// tool was active.
        /// </summary>
        private void smtSquareUpEdgesToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new SmtSquareUpEdgesTool(ActiveWindow), command.Text, SetToolOperation.Replace);
        }

        private void smtSquareUpEdgesToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            command.Enabled = !UpdateInfo.IsGeometryEmpty && !UpdateInfo.IsSheetMetalUnfoldedPartActive && !IsTheDesignUnitNanometer();
            command.Checked = (ActiveTool is SmtSquareUpEdgesTool);
        }

        /// <summary>
        /// The identify commands share one tool class and differ only in the
        /// SmtIdentifyHandler.ToolMode they pass. The general identify command uses ToolMode.None,
        /// and each Execute/Update pair passes the same mode to the start and update helpers.
        /// </summary>
        private void smtIdentifyCommand_Execute(object sender, UICommandEventArgs e)
        {
            StartIdentifyTool(SmtIdentifyHandler.ToolMode.None, (UICommand)sender);
        }

        private void smtIdentifyCommand_Update(object sender, EventArgs e)
        {
            UpdateIdentifyTool(SmtIdentifyHandler.ToolMode.None, (UICommand)sender);
        }

        private void smtIdentifyBeadsCommand_Execute(object sender, UICommandEventArgs e)
        {
            StartIdentifyTool(SmtIdentifyHandler.ToolMode.Beads, (UICommand)sender);
        }

        private void smtIdentifyBeadsCommand_Update(object sender, EventArgs e)
        {
            UpdateIdentifyTool(SmtIdentifyHandler.ToolMode.Beads, (UICommand)sender);
        }

        private void smtIdentifyFormsCommand_Execute(object sender, UICommandEventArgs e)
        {
            StartIdentifyTool(SmtIdentifyHandler.ToolMode.Forms, (UICommand)sender);
        }

        private void smtIdentifyFormsCommand_Update(object sender, EventArgs e)
        {
            UpdateIdentifyTool(SmtIdentifyHandler.ToolMode.Forms, (UICommand)sender);
        }

        private void smtIdentifyGussetsCommand_Execute(object sender, UICommandEventArgs e)
        {
            StartIdentifyTool(SmtIdentifyHandler.ToolMode.Gussets, (UICommand)sender);
        }

        private void smtIdentifyGussetsCommand_Update(object sender, EventArgs e)
        {
            UpdateIdentifyTool(SmtIdentifyHandler.ToolMode.Gussets, (UICommand)sender);
        }

        private void smtIdentifyHemsCommand_Execute(object sender, UICommandEventArgs e)
        {
            StartIdentifyTool(SmtIdentifyHandler.ToolMode.Hems, (UICommand)sender);
        }

        private void smtIdentifyHemsCommand_Update(object sender, EventArgs e)
        {
            UpdateIdentifyTool(SmtIdentifyHandler.ToolMode.Hems, (UICommand)sender);
        }

        private void smtIdentifyJogglesCommand_Execute(object sender, UICommandEventArgs e)
        {
            StartIdentifyTool(SmtIdentifyHandler.ToolMode.Joggles, (UICommand)sender);
        }

        private void smtIdentifyJogglesCommand_Update(object sender, EventArgs e)
        {
            UpdateIdentifyTool(SmtIdentifyHandler.ToolMode.Joggles, (UICommand)sender);
        }

        private void smtIdentifyNotchesCommand_Execute(object sender, UICommandEventArgs e)
        {
            StartIdentifyTool(SmtIdentifyHandler.ToolMode.Notches, (UICommand)sender);
        }

        private void smtIdentifyNotchesCommand_Update(object sender, EventArgs e)
        {
            UpdateIdentifyTool(SmtIdentifyHandler.ToolMode.Notches, (UICommand)sender);
        }

        /// <summary>
        /// The special bends command maps to ToolMode.FormedBends. The mode name differs from the
        /// command name, so a search for the mode will not turn up this command by its own name.
        /// </summary>
        private void smtIdentifySpecialBendsCommand_Execute(object sender, UICommandEventArgs e)
        {
            StartIdentifyTool(SmtIdentifyHandler.ToolMode.FormedBends, (UICommand)sender);
        }

        private void smtIdentifySpecialBendsCommand_Update(object sender, EventArgs e)
        {
            UpdateIdentifyTool(SmtIdentifyHandler.ToolMode.FormedBends, (UICommand)sender);
        }

        private void smtIdentifyTabsCommand_Execute(object sender, UICommandEventArgs e)
        {
            StartIdentifyTool(SmtIdentifyHandler.ToolMode.Tabs, (UICommand)sender);
        }

        private void smtIdentifyTabsCommand_Update(object sender, EventArgs e)
        {
            UpdateIdentifyTool(SmtIdentifyHandler.ToolMode.Tabs, (UICommand)sender);
        }

        private void smtIdentifyReliefsCommand_Execute(object sender, UICommandEventArgs e)
        {
            StartIdentifyTool(SmtIdentifyHandler.ToolMode.Reliefs, (UICommand)sender);
        }

        private void smtIdentifyReliefsCommand_Update(object sender, EventArgs e)
        {
            UpdateIdentifyTool(SmtIdentifyHandler.ToolMode.Reliefs, (UICommand)sender);
        }

        /// <summary>
        /// Each execution builds a new SmtIdentifyTool in the requested mode and replaces the
        /// active tool with it in the active window, labelled with the command's text.
        /// </summary>
        private void StartIdentifyTool(SmtIdentifyHandler.ToolMode mode, UICommand command)
        {
            SetToolCommand.Execute(ActiveWindow, new SmtIdentifyTool(ActiveWindow, mode), command.Text, SetToolOperation.Replace);
        }

        /// <summary>
        /// All identify buttons share the same enable test, so they are all enabled or all disabled
        /// together.
        /// </summary>
        private void UpdateIdentifyTool(SmtIdentifyHandler.ToolMode mode, UICommand command)
        {
            command.Enabled = !UpdateInfo.IsGeometryEmpty && !UpdateInfo.IsSheetMetalUnfoldedPartActive && !IsTheDesignUnitNanometer();

            bool isChecked = false;

            // The as cast yields null for any other tool type and for a null ActiveTool. Both
            // cases leave isChecked false.
            SmtIdentifyTool identTool = ActiveTool as SmtIdentifyTool;

            // Checked is true only when the active identify tool's InitialMode equals mode. The
            // ten identify commands each pass a different mode, so at most one of them shows
            // checked at a time.
            if (identTool != null)
                if (identTool.InitialMode == mode)
                    isChecked = true;

            command.Checked = isChecked;
        }

        /// <summary>
        /// Select, pull and move start the general tools through SetSmtTool, so outside the legacy
        /// branch they run with the ForceSheetMetal flag set. Their Update state comes from the
        /// container's general handlers.
        /// </summary>
        private void smtSelectCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetSmtTool(command, new SelectionTool(ActiveWindow, SelectionToolMode.Normal));
        }

        /// <summary>
        /// The sender is passed on unchanged, so the container's selection Update handler sets this
        /// button's Enabled and Checked by its own rules.
        /// </summary>
        private void smtSelectCommand_Update(object sender, EventArgs e)
        {
            CommandContainer.selectCommand_Update(sender, e);
        }

        private void smtPullCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetSmtTool(command, new PullTool(ActiveWindow));
        }

        /// <summary>
        /// Pull state is delegated in the same way to the container's pull tool Update handler.
        /// </summary>
        private void smtPullCommand_Update(object sender, EventArgs e)
        {
            CommandContainer.pullToolCommand_Update(sender, e);
        }

        /// <summary>
        /// Move uses TransformTool in Objects mode, and its state comes from the container's
        /// transform Update handler.
        /// </summary>
        private void smtMoveCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetSmtTool(command, new TransformTool(ActiveWindow, TransformToolMode.Objects));
        }

        private void smtMoveCommand_Update(object sender, EventArgs e)
        {
            CommandContainer.transformCommand_Update(sender, e);
        }

        /// <summary>
        /// Bend up creates its tool directly through SetToolCommand rather than through SetSmtTool,
        /// so no ForceSheetMetal flag is set around it.
        /// </summary>
        private void smtBendUpCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetToolCommand.Execute(ActiveWindow, new SmtBendUpTool(ActiveWindow), command.Text, SetToolOperation.Replace);
        }

        private void smtBendUpCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            // Unlike the bead, marker, double wall, gusset, tab, hinge and flange handlers, bend
            // up does not test IsSheetMetalUnfoldedPartActive, so it can stay enabled while an
            // unfolded part is active.
            command.Enabled = !UpdateInfo.IsGeometryEmpty && !IsTheDesignUnitNanometer();
            command.Checked = ActiveTool is SmtBendUpTool;
        }

        private void smtBeadCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetToolCommand.Execute(ActiveWindow, new SmtBeadTool(ActiveWindow), command.Text, SetToolOperation.Replace);
        }

        private void smtBeadCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            // Bead, marker, double wall, gusset, tab and hinge all use the full three-part enable
            // test and check the button when the active tool is exactly their own tool class.
            command.Enabled = !UpdateInfo.IsGeometryEmpty && !UpdateInfo.IsSheetMetalUnfoldedPartActive && !IsTheDesignUnitNanometer();
            command.Checked = ActiveTool is SmtBeadTool;
        }

        private void smtMarkerCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetToolCommand.Execute(ActiveWindow, new SmtMarkerTool(ActiveWindow), command.Text, SetToolOperation.Replace);
        }

        private void smtMarkerCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            command.Enabled = !UpdateInfo.IsGeometryEmpty && !UpdateInfo.IsSheetMetalUnfoldedPartActive && !IsTheDesignUnitNanometer();
            command.Checked = ActiveTool is SmtMarkerTool;
        }

        private void smtDoubleWallCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetToolCommand.Execute(ActiveWindow, new SmtDoubleWallTool(ActiveWindow), command.Text, SetToolOperation.Replace);
        }

        private void smtDoubleWallCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            command.Enabled = !UpdateInfo.IsGeometryEmpty && !UpdateInfo.IsSheetMetalUnfoldedPartActive && !IsTheDesignUnitNanometer();
            command.Checked = ActiveTool is SmtDoubleWallTool;
        }

        private void smtGussetCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetToolCommand.Execute(ActiveWindow, new SmtGussetTool(ActiveWindow), command.Text, SetToolOperation.Replace);
        }

        private void smtGussetCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            command.Enabled = !UpdateInfo.IsGeometryEmpty && !UpdateInfo.IsSheetMetalUnfoldedPartActive && !IsTheDesignUnitNanometer();
            command.Checked = ActiveTool is SmtGussetTool;
        }

        private void smtTabCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetToolCommand.Execute(ActiveWindow, new SmtTabTool(ActiveWindow), command.Text, SetToolOperation.Replace);
        }

        private void smtTabCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            command.Enabled = !UpdateInfo.IsGeometryEmpty && !UpdateInfo.IsSheetMetalUnfoldedPartActive && !IsTheDesignUnitNanometer();
            command.Checked = ActiveTool is SmtTabTool;
        }

        private void smtHingeCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetToolCommand.Execute(ActiveWindow, new SmtHingeTool(ActiveWindow), command.Text, SetToolOperation.Replace);
        }

        private void smtHingeCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            command.Enabled = !UpdateInfo.IsGeometryEmpty && !UpdateInfo.IsSheetMetalUnfoldedPartActive && !IsTheDesignUnitNanometer();
            command.Checked = ActiveTool is SmtHingeTool;
        }

        private void smtFlangeCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            // The flange command creates SmtComplexFlangeFormTool, and its Update handler tests
            // that same class for Checked.
            SetToolCommand.Execute(ActiveWindow, new SmtComplexFlangeFormTool(ActiveWindow), command.Text, SetToolOperation.Replace);
        }

        private void smtFlangeCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            command.Enabled = !UpdateInfo.IsGeometryEmpty && !UpdateInfo.IsSheetMetalUnfoldedPartActive && !IsTheDesignUnitNanometer();
            command.Checked = ActiveTool is SmtComplexFlangeFormTool;
        }

        /// <summary>
        /// This handler only enables the root while there is geometry; it never sets Checked.
        /// </summary>
        private void smtHighlightRootCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = !UpdateInfo.IsGeometryEmpty;
        }

        /// <summary>
        /// Toggles relative to the combined HighlightAll value rather than any single highlight
        /// flag. For example, when AllHighligted is false, SetHighlight(true) is called, and the
        /// next update checks the button only if the settings then report AllHighligted as true.
        /// </summary>
        private void smtHighlightAllCommand_Execute(object sender, UICommandEventArgs e)
        {
            bool newValue = !HighlightAll;

            UserSettings.Default.SheetMetalSettings.SetHighlight(newValue);
        }

        private void smtHighlightAllCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = HighlightAll;
        }

        /// <summary>
        /// Reads AllHighligted from the settings object on every access, so the module caches
        /// nothing between the Execute and Update handlers.
        /// </summary>
        private bool HighlightAll
        {
            get
            {
                return UserSettings.Default.SheetMetalSettings.AllHighligted;
            }
        }

        /// <summary>
        /// Each highlight Execute handler flips one boolean in the shared sheet-metal settings, and
        /// its Update handler copies that same boolean into Checked. A flag set elsewhere in the
        /// application is therefore reflected at the next update.
        /// </summary>
        private void smtHighlightSheetsCommand_Execute(object sender, UICommandEventArgs e)
        {
            UserSettings.Default.SheetMetalSettings.HighlightSheets = !UserSettings.Default.SheetMetalSettings.HighlightSheets;
        }

        private void smtHighlightSheetsCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = UserSettings.Default.SheetMetalSettings.HighlightSheets;
        }

        /// <summary>
        /// Baselines is the only highlight toggle here that also refreshes the active window's
        /// scenes after flipping its setting.
        /// </summary>
        private void smtHighlightBaselinesCommand_Execute(object sender, UICommandEventArgs e)
        {
            UserSettings.Default.SheetMetalSettings.HighlightBaselines = !UserSettings.Default.SheetMetalSettings.HighlightBaselines;

            // The null check skips the refresh when no window is active, and the setting is still
            // flipped in that case.
            if (ActiveWindow != null)
                ActiveWindow.UpdateScenes(UpdateSceneType.Selection, false, true);
        }

        private void smtHighlightBaselinesCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = UserSettings.Default.SheetMetalSettings.HighlightBaselines;
        }

        private void smtHighlightJunctionsCommand_Execute(object sender, UICommandEventArgs e)
        {
            UserSettings.Default.SheetMetalSettings.HighlightJunctions = !UserSettings.Default.SheetMetalSettings.HighlightJunctions;
        }

        private void smtHighlightJunctionsCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = UserSettings.Default.SheetMetalSettings.HighlightJunctions;
        }

        private void smtHighlightReliefsCommand_Execute(object sender, UICommandEventArgs e)
        {
            UserSettings.Default.SheetMetalSettings.HighlightReliefs = !UserSettings.Default.SheetMetalSettings.HighlightReliefs;
        }

        private void smtHighlightReliefsCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = UserSettings.Default.SheetMetalSettings.HighlightReliefs;
        }

        private void smtHighlightFormsCommand_Execute(object sender, UICommandEventArgs e)
        {
            UserSettings.Default.SheetMetalSettings.HighlightForms = !UserSettings.Default.SheetMetalSettings.HighlightForms;
        }

        private void smtHighlightFormsCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = UserSettings.Default.SheetMetalSettings.HighlightForms;
        }

        private void smtHighlightJogglesCommand_Execute(object sender, UICommandEventArgs e)
        {
            UserSettings.Default.SheetMetalSettings.HighlightJoggles = !UserSettings.Default.SheetMetalSettings.HighlightJoggles;
        }

        private void smtHighlightJogglesCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = UserSettings.Default.SheetMetalSettings.HighlightJoggles;
        }

        private void smtHighlightNotchesCommand_Execute(object sender, UICommandEventArgs e)
        {
            UserSettings.Default.SheetMetalSettings.HighlightNotches = !UserSettings.Default.SheetMetalSettings.HighlightNotches;
        }

        private void smtHighlightNotchesCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = UserSettings.Default.SheetMetalSettings.HighlightNotches;
        }

        private void smtHighlightBeadsCommand_Execute(object sender, UICommandEventArgs e)
        {
            UserSettings.Default.SheetMetalSettings.HighlightBeads = !UserSettings.Default.SheetMetalSettings.HighlightBeads;
        }

        private void smtHighlightBeadsCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = UserSettings.Default.SheetMetalSettings.HighlightBeads;
        }

        private void smtHighlightHemsCommand_Execute(object sender, UICommandEventArgs e)
        {
            UserSettings.Default.SheetMetalSettings.HighlightHems = !UserSettings.Default.SheetMetalSettings.HighlightHems;
        }

        private void smtHighlightHemsCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = UserSettings.Default.SheetMetalSettings.HighlightHems;
        }

        private void smtHighlightGussetsCommand_Execute(object sender, UICommandEventArgs e)
        {
            UserSettings.Default.SheetMetalSettings.HighlightGussets = !UserSettings.Default.SheetMetalSettings.HighlightGussets;
        }

        private void smtHighlightGussetsCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = UserSettings.Default.SheetMetalSettings.HighlightGussets;
        }

        private void smtHighlightTabsCommand_Execute(object sender, UICommandEventArgs e)
        {
            UserSettings.Default.SheetMetalSettings.HighlightTabs = !UserSettings.Default.SheetMetalSettings.HighlightTabs;
        }

        private void smtHighlightTabsCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = UserSettings.Default.SheetMetalSettings.HighlightTabs;
        }

        private void smtHighlightHingesCommand_Execute(object sender, UICommandEventArgs e)
        {
            UserSettings.Default.SheetMetalSettings.HighlightHinges = !UserSettings.Default.SheetMetalSettings.HighlightHinges;
        }

        private void smtHighlightHingesCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = UserSettings.Default.SheetMetalSettings.HighlightHinges;
        }

        private void smtHighlightMitersCommand_Execute(object sender, UICommandEventArgs e)
        {
            UserSettings.Default.SheetMetalSettings.HighlightMiters = !UserSettings.Default.SheetMetalSettings.HighlightMiters;
        }

        private void smtHighlightMitersCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = UserSettings.Default.SheetMetalSettings.HighlightMiters;
        }

        private void smtHighlightPanelBendsCommand_Execute(object sender, UICommandEventArgs e)
        {
            UserSettings.Default.SheetMetalSettings.HighlightPanelBends = !UserSettings.Default.SheetMetalSettings.HighlightPanelBends;
        }

        private void smtHighlightPanelBendsCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = UserSettings.Default.SheetMetalSettings.HighlightPanelBends;
        }

        /// <summary>
        /// The flat bend extents toggle follows the same flip-and-read pattern as the highlight
        /// toggles but triggers no scene refresh here.
        /// </summary>
        private void smtShowFlatBendExtentsCommand_Execute(object sender, UICommandEventArgs e)
        {
            UserSettings.Default.SheetMetalSettings.ShowFlatBendExtents = !UserSettings.Default.SheetMetalSettings.ShowFlatBendExtents;
        }

        private void smtShowFlatBendExtentsCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = UserSettings.Default.SheetMetalSettings.ShowFlatBendExtents;
        }

        /// <summary>
        /// The sketch tools are started through SetSmtTool. Their Enabled state needs an active
        /// window and a unit other than nanometres, and except for the tangent tools it does not
        /// need any geometry.
        /// </summary>
        private void smtLineCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetSmtTool(command, new LineTool(ActiveWindow));
        }

        private void smtLineCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = ActiveWindow != null && !IsTheDesignUnitNanometer();
            // UpdateSmtTool leaves Checked untouched when no tool is active, while the rectangle
            // handlers below use a plain is test and always assign Checked.
            UpdateSmtTool(command, typeof(LineTool));
        }

        private void smtRectangleCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetSmtTool(command, new RectangleTool(ActiveWindow));
        }

        private void smtRectangleCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = ActiveWindow != null && !IsTheDesignUnitNanometer();
            // When ActiveTool is null, the is test is false, so the rectangle button is explicitly
            // unchecked.
            command.Checked = ActiveTool is RectangleTool;
        }

        private void smtThreePointRectangleCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetSmtTool(command, new ThreePointRectangleTool(ActiveWindow));
        }

        private void smtThreePointRectangleCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = ActiveWindow != null && !IsTheDesignUnitNanometer();
            command.Checked = ActiveTool is ThreePointRectangleTool;
        }

        private void smtCircleCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetSmtTool(command, new CircleTool(ActiveWindow, 0));
        }

        private void smtCircleCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = ActiveWindow != null && !IsTheDesignUnitNanometer();
            UpdateSmtTool(command, typeof(CircleTool));
        }

        private void smtPolygonCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetSmtTool(command, new PolygonTool(ActiveWindow));
        }

        private void smtPolygonCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = ActiveWindow != null && !IsTheDesignUnitNanometer();
            UpdateSmtTool(command, typeof(PolygonTool));
        }

        private void smtThreePointArcCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetSmtTool(command, new ThreePointArcTool(ActiveWindow));
        }

        private void smtThreePointArcCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = ActiveWindow != null && !IsTheDesignUnitNanometer();
            UpdateSmtTool(command, typeof(ThreePointArcTool));
        }

        private void smtTangentLineCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetSmtTool(command, new TangentLineTool(ActiveWindow));
        }

        private void smtTangentLineCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // Tangent line and tangent arc are the only sketch commands here that also require
            // non-empty geometry before they are enabled.
            command.Enabled = ActiveWindow != null && !UpdateInfo.IsGeometryEmpty && !IsTheDesignUnitNanometer();
            UpdateSmtTool(command, typeof(TangentLineTool));
        }

        private void smtTangentArcCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetSmtTool(command, new TangentArcTool(ActiveWindow));
        }

        private void smtTangentArcCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = ActiveWindow != null && !UpdateInfo.IsGeometryEmpty && !IsTheDesignUnitNanometer();
            UpdateSmtTool(command, typeof(TangentArcTool));
        }

        private void smtEllipseCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetSmtTool(command, new EllipseTool(ActiveWindow));
        }

        private void smtEllipseCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = ActiveWindow != null && !IsTheDesignUnitNanometer();
            UpdateSmtTool(command, typeof(EllipseTool));
        }

        private void smtThreePointCircleCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetSmtTool(command, new ThreePointCircleTool(ActiveWindow));
        }

        private void smtThreePointCircleCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = ActiveWindow != null && !IsTheDesignUnitNanometer();
            UpdateSmtTool(command, typeof(ThreePointCircleTool));
        }

        private void smtSweepArcCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetSmtTool(command, new SweepArcTool(ActiveWindow));
        }

        private void smtSweepArcCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = ActiveWindow != null && !IsTheDesignUnitNanometer();
            UpdateSmtTool(command, typeof(SweepArcTool));
        }

        private void smtSplineCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetSmtTool(command, new SplineTool(ActiveWindow));
        }

        private void smtSplineCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = ActiveWindow != null && !IsTheDesignUnitNanometer();
            UpdateSmtTool(command, typeof(SplineTool));
        }

        /// <summary>
        /// Trim corner, trim away and split one curve share TrimTool and differ only in the
        /// TrimModes value given to the start and update helpers.
        /// </summary>
        private void smtTrimCornerCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            StartTrimTool(command, TrimTool.TrimModes.TrimCorner);
        }

        private void smtTrimCornerCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            UpdateTrimTool(command, TrimTool.TrimModes.TrimCorner);
        }

        private void smtTrimAwayCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            StartTrimTool(command, TrimTool.TrimModes.TrimAway);
        }

        private void smtTrimAwayCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            UpdateTrimTool(command, TrimTool.TrimModes.TrimAway);
        }

        private void smtSplitOneCurveCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            StartTrimTool(command, TrimTool.TrimModes.SplitOne);
        }

        private void smtSplitOneCurveCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            UpdateTrimTool(command, TrimTool.TrimModes.SplitOne);
        }

        /// <summary>
        /// Reads ActiveWindow once and returns without changing tools when it is null. The same
        /// window is given to both TrimTool and SetToolCommand.
        /// </summary>
        private void StartTrimTool(UICommand command, TrimTool.TrimModes mode)
        {
            IInteractionWindow window = ActiveWindow; ;
            if (window == null)
                return;

            SetToolCommand.Execute(window, new TrimTool(window, mode), command.Text, SetToolOperation.Replace);
        }

        private void UpdateTrimTool(UICommand command, TrimTool.TrimModes mode)
        {
            // Checked needs both an active TrimTool and a matching TrimMode, so switching modes
            // moves the check mark between the three trim buttons.
            TrimTool tool = ActiveTool as TrimTool;
            command.Checked = tool != null && tool.TrimMode == mode;
            // The || makes sketch content enough on its own, whatever the unit. With an empty
            // sketch, the command needs geometry and a unit other than nanometres. For example, a
            // nanometre document with sketch curves enables trimming, but one with only solid
            // geometry does not.
            command.Enabled = !UpdateInfo.IsSketchEmpty || (!UpdateInfo.IsGeometryEmpty && !IsTheDesignUnitNanometer());
        }

        private void smtEmbossCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetToolCommand.Execute(ActiveWindow, new SmtEmbossTool(ActiveWindow), command.Text, SetToolOperation.Replace);
        }

        private void smtEmbossCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            // Emboss and punch need geometry and a unit other than nanometres, but they do not
            // test for an active unfolded part.
            command.Enabled = !UpdateInfo.IsGeometryEmpty && !IsTheDesignUnitNanometer();
            command.Checked = ActiveTool is SmtEmbossTool;
        }

        private void smtPunchCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetToolCommand.Execute(ActiveWindow, new SmtPunchTool(ActiveWindow), command.Text, SetToolOperation.Replace);
        }

        private void smtPunchCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            command.Enabled = !UpdateInfo.IsGeometryEmpty && !IsTheDesignUnitNanometer();
            command.Checked = ActiveTool is SmtPunchTool;
        }

        private void smtHemCommand_Execute(object sender, UICommandEventArgs e)
        {
        }

        private void smtHemCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = false;
        }

        private void smtSplitCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetToolCommand.Execute(ActiveWindow, new SmtSplitTool(ActiveWindow), command.Text, SetToolOperation.Replace);
        }

        private void smtSplitCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            command.Enabled = !UpdateInfo.IsGeometryEmpty && !UpdateInfo.IsSheetMetalUnfoldedPartActive && !IsTheDesignUnitNanometer();
            command.Checked = ActiveTool is SmtSplitTool;
        }

        private void smtCornerTreatmentCommand_Execute(object sender, UICommandEventArgs e)
        {
        }

        /// <summary>
        /// Enabled is set to false on every update, so this command always appears disabled.
        /// </summary>
        private void smtCornerTreatmentCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = false;
        }

        /// <summary>
        /// Does nothing when there is no window or when TryGetArguments finds no start and end
        /// junctions in the root context. Otherwise it runs a joggle creation command with the two
        /// junctions it found.
        /// </summary>
        private void smtCreateJoggleFromBendsCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = ActiveWindow;
            ISheetMetalJunction start, end;

            if (window != null && CreateSheetMetalJoggleFromJunctionsCommand.TryGetArguments(window.RootContext, out start, out end))
                Session.Current.ExecuteCommand(new CreateSheetMetalJoggleFromJunctionsCommand(window, start, end));
        }

        /// <summary>
        /// The same TryGetArguments call is used here with the results discarded, so the button is
        /// enabled only when Execute would find arguments and the unit is not nanometres.
        /// </summary>
        private void smtCreateJoggleFromBendsCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            bool checkJoggle = false;
            IInteractionWindow window = ActiveWindow;

            if (window != null)
                checkJoggle = CreateSheetMetalJoggleFromJunctionsCommand.TryGetArguments(window.RootContext, out _, out _);

            command.Enabled = checkJoggle && !IsTheDesignUnitNanometer();
        }

        /// <summary>
        /// TryGetArguments gathers the joggles to explode from the root context, and the command
        /// runs only when it succeeds and a window exists.
        /// </summary>
        private void smtExplodeJoggleCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = ActiveWindow;

            ICollection<ISheetMetalJoggle> joggles;
            if (window != null && ExplodeSheetMetalJogglesCommand.TryGetArguments(window.RootContext, out joggles))
                Session.Current.ExecuteCommand(new ExplodeSheetMetalJogglesCommand(window, joggles));
        }

        /// <summary>
        /// The enable test mirrors Execute, discarding the joggle collection, and also rejects
        /// nanometre documents.
        /// </summary>
        private void smtExplodeJoggleCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            bool enabled = false;
            IInteractionWindow window = ActiveWindow;

            if (window != null)
                enabled = ExplodeSheetMetalJogglesCommand.TryGetArguments(window.RootContext, out _);

            command.Enabled = enabled && !IsTheDesignUnitNanometer();
        }

        /// <summary>
        /// Passes true as the second argument when the part's type is currently SheetMetal and
        /// false for any other type. The choice is made from the part's type at the moment of
        /// execution.
        /// </summary>
        private void smtSuspendSheetMetalCommand_Execute(object sender, UICommandEventArgs e)
        {
            IPart part;
            if (SuspendSheetMetalCommand.TryGetArguments(ActiveWindow, out part))
                Session.Current.ExecuteCommand(new SuspendSheetMetalCommand(part, (part.Type == PartType.SheetMetal)));
        }

        /// <summary>
        /// Enabled follows TryGetArguments and the unit test. Checked is computed separately from
        /// the part's type.
        /// </summary>
        private void smtSuspendSheetMetalCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            bool enabled = SuspendSheetMetalCommand.TryGetArguments(ActiveWindow, out IPart part);
            command.Enabled = enabled && !IsTheDesignUnitNanometer();

            // Checked is true only for a non-null part whose type is SheetMetalSuspended, so a
            // SheetMetal part shows unchecked.
            command.Checked = part != null && part.Type == PartType.SheetMetalSuspended;
        }

        /// <summary>
        /// The checks run in order and stop early. A window is needed first, then an active design
        /// context, then a part accepted by the export helper. The save dialog is shown only after
        /// all three exist.
        /// </summary>
        private void smtExportSheetMetalPropertiesCommand_Execute(object sender, EventArgs e)
        {
            IInteractionWindow window;
            IDesignContext context;
            IPart partToExport;

            if ((window = ActiveWindow) is null)
                return;

            // The context comes from MainForm.GetActiveContext rather than from the window, and it
            // is passed on to the export helper together with the part.
            if ((context = MainForm.GetActiveContext<IDesignContext>()) is null)
                return;

            if (!ExportSheetMetalPropertiesHelper.TryGetArguments(window, out partToExport))
                return;

            // The suggested file name is the part name with spaces and dots turned into
            // underscores, followed by a resource suffix. For example, Bracket v1.2 first becomes
            // Bracket_v1.2 and then Bracket_v1_2, and the suffix is appended.
            string fileToExport = FileHelper.GetSaveFileNameFromUserEx(Part.GetPartName(partToExport).Replace(' ', '_').Replace('.', '_') + Properties.Resources.ExportSheetMetalPropertiesFileNameSuffix, dialog =>
                {
                    // The callback receives the dialog and sets its initial folder from user
                    // settings, the CSV and all-files filter, the csv default extension and a
                    // resource title.
                    FileDialogHelper.SetInitialDirectory(dialog, UserSettings.Default.FileSaveDialogInitialDirectory);
                    dialog.Filter = ExcelFileDialogFilter;
                    dialog.DefaultExt = "csv";
                    dialog.Title = Properties.Resources.ExportSheetMetalPropertiesFileDialogTitle;
                });

            // A null or empty result ends the method without calling the export helper.
            if (string.IsNullOrEmpty(fileToExport))
                return;

            ExportSheetMetalPropertiesHelper.ExportSheetMetalProperties(context, partToExport, fileToExport);
        }

        /// <summary>
        /// Enabled depends only on the export helper finding a part in the active window. The
        /// design context and the unit are not checked here.
        /// </summary>
        private void smtExportSheetMetalPropertiesCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            command.Enabled = ExportSheetMetalPropertiesHelper.TryGetArguments(ActiveWindow, out _);
        }

        /// <summary>
        /// Joins the CSV filter and the all-files filter with the vertical bar that file dialog
        /// Filter strings use to separate their entries.
        /// </summary>
        public static string ExcelFileDialogFilter
        {
            get
            {
                return string.Format("{0}|{1}", FileFilters.Csvs, FileFilters.AllFiles);
            }
        }

        /// <summary>
        /// The command needs a window, its root context and a selection that
        /// ReverseSheetMetalObjectsCommand.TryGetArguments accepts. If any of these is missing, the
        /// method returns silently.
        /// </summary>
        private void smtReverseCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = ActiveWindow;
            if (window == null)
                return;

            IInteractionContext context = window.RootContext;
            if (context == null)
                return;

            ICollection<IEvaluation> selection;
            if (ReverseSheetMetalObjectsCommand.TryGetArguments(context.Selection, out selection))
            {
                // The options copy the context's MaintainMirrorRelationships setting and pass true
                // for the other two flags, and each execution gets a fresh PullResults object.
                var commandOptions = new GeometryCommandOptions(context.ModificationOptions.MaintainMirrorRelationships, true, true);
                Session.Current.ExecuteCommand(new ReverseSheetMetalObjectsCommand(window, commandOptions, selection, new PullResults()));
            }
        }

        private void smtReverseCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            ICollection<IEvaluation> args;
            bool callable = false;
            // Update reads MainForm.ActiveRootContext, while Execute reads the active window's
            // RootContext. Both pass the selection to the same TryGetArguments, and Update adds
            // the nanometre test.
            IInteractionContext context = MainForm.ActiveRootContext;
            if (context != null)
                callable = ReverseSheetMetalObjectsCommand.TryGetArguments(context.Selection, out args);

            command.Enabled = callable && !IsTheDesignUnitNanometer();
        }

        /// <summary>
        /// Flip follows the same steps as reverse: window, root context, TryGetArguments on the
        /// selection, and then a command with the mirror setting copied and a fresh PullResults.
        /// </summary>
        private void smtFlipCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = ActiveWindow;
            if (window == null)
                return;

            IInteractionContext context = window.RootContext;
            if (context == null)
                return;

            ICollection<IEvaluation> selection;
            if (FlipSheetMetalObjectsCommand.TryGetArguments(context.Selection, out selection))
            {
                var commandOptions = new GeometryCommandOptions(context.ModificationOptions.MaintainMirrorRelationships, true, true);
                Session.Current.ExecuteCommand(new FlipSheetMetalObjectsCommand(window, commandOptions, selection, new PullResults()));
            }
        }

        private void smtFlipCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            ICollection<IEvaluation> selection;
            bool callable = false;
            IInteractionContext context = MainForm.ActiveRootContext;
            if (context != null)
                callable = FlipSheetMetalObjectsCommand.TryGetArguments(context.Selection, out selection);

            command.Enabled = callable && !IsTheDesignUnitNanometer();
        }

        /// <summary>
        /// Invert form accepts only selections that TryGetArguments can turn into a collection of
        /// forms, and its command takes no geometry options.
        /// </summary>
        private void smtInvertFormCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = ActiveWindow;
            if (window == null)
                return;

            IInteractionContext context = window.RootContext;
            if (context == null)
                return;

            ICollection<ISheetMetalForm> selection;
            if (InvertSheetMetalFormCommand.TryGetArguments(context.Selection, out selection))
                Session.Current.ExecuteCommand(new InvertSheetMetalFormCommand(window, selection));
        }

        private void smtInvertFormCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            ICollection<ISheetMetalForm> selection;
            bool callable = false;
            IInteractionContext context = MainForm.ActiveRootContext;
            if (context != null)
                callable = InvertSheetMetalFormCommand.TryGetArguments(context.Selection, out selection);

            command.Enabled = callable && !IsTheDesignUnitNanometer();
        }

        /// <summary>
        /// Returns null when there is no window or root context. Otherwise it returns the root
        /// context's selection filtered to sheet-metal junctions.
        /// </summary>
        private ICollection<ISheetMetalJunction> GetSelectedSmtJunctions()
        {
            IInteractionWindow window = ActiveWindow;
            if (window == null)
                return null;

            IInteractionContext context = window.RootContext;
            if (context == null)
                return null;

            return context.FilterSelection<ISheetMetalJunction>();
        }

        #endregion Ribbon Button Handlers

        #region DocumentCommand Handlers

        /// <summary>
        /// When arguments are found, part creation and window handling run together inside one Task
        /// passed to Session.Current.ExecuteCommand with a resource label. The inner command is
        /// created only when the Task runs.
        /// </summary>
        private void sheetMetalUnfoldPartCommand_Execute(object sender, UICommandEventArgs e)
        {
            // TryGetArguments supplies the part master and the face and edge given to the unfold
            // command. If it fails, nothing is executed.
            if (CreateSheetMetalUnfoldedPartCommand.TryGetArguments(ActiveWindow, out var partMaster, out var nomFace, out var nomEdge))
                Session.Current.ExecuteCommand(Properties.Resources.CreateSheetMetalUnfoldedPart, new Task(() =>
                {
                    CreateSheetMetalUnfoldedPartCommand command = new CreateSheetMetalUnfoldedPartCommand(ActiveWindow, partMaster, nomFace, nomEdge);
                    Session.Current.ExecuteCommand(command);
                    // NewPart is read only after the inner ExecuteCommand call returns, and
                    // CreateUnfoldedPartWindow returns at once if it is null.
                    CreateUnfoldedPartWindow(command.NewPart);
                }));
        }

        /// <summary>
        /// Shows the new unfolded part. With a drawing sheet active, the part may be offered as a
        /// drawing view. Otherwise an existing design window for the part is reused, or a new one
        /// is opened.
        /// </summary>
        void CreateUnfoldedPartWindow(IPart unfoldedPart)
        {
            if (unfoldedPart == null)
                return;

            // TryGetSheet looks for a drawing sheet in the active interaction window. A null
            // result skips the drawing branch entirely.
            var activeDrawingSheet = DrawingWindowHelper.TryGetSheet(InteractionWindow.ActiveWindow);

            if (activeDrawingSheet != null)
            {
                // The sheet's root part list holds masters, so the occurrence is first resolved to
                // its master before the tests below.
                IPart unfoldedPartMaster = Occurrence.GetMaster<IPart>(unfoldedPart);

                // If the master is already a root part of the sheet, the method ends with no new
                // view and no design window.
                if (activeDrawingSheet.RootPartMasters.Contains(unfoldedPartMaster))
                    return;

                // The view tool is started only when the master qualifies as a root part candidate
                // and an AddGeneralView command is registered. If either test fails, execution
                // falls through to the design window code below.
                if (DrawingViewToolHelper.IsCandidateRootPart(activeDrawingSheet, unfoldedPartMaster, true)
                    && UICommandManager.Instance.GetUICommand("AddGeneralView") != null)
                {
                    // The tool start is deferred through the journal's BeginInvoke on MainForm,
                    // and the tool is set with SetToolOperation.Harden and a null label.
                    JournalManager.Instance.JournalBeginInvoke(MainForm, new MethodInvoker(
                        () =>
                        {
                            AddGeneralViewTool tool = new AddGeneralViewTool(ActiveWindow, unfoldedPartMaster);
                            SetToolCommand.Execute(ActiveWindow, tool, null, SetToolOperation.Harden);
                        }
                     ));
                    // After the view tool is scheduled, no design window is opened for the part.
                    return;
                }
            }

            IInteractionWindow window = null;

            // Reuses the first open window whose design context has this exact part as its root
            // part.
            foreach(var iw in MainForm.InteractionWindows)
            {
                if (iw.RootContext is IDesignContext designContext && designContext.RootPart == unfoldedPart)
                {
                    window = iw;
                    break;
                }
            }

            // A new autoscaled design window is created only when no existing window matched.
            if(window is null)
                window = MainForm.CreateAutoscaledDesignWindow(new CreateDesignWindowInfo(unfoldedPart), false);

#pragma warning disable CS0618 // Type or member is obsolete
            // When LegacyBehavior.IsCurrent(1.224) is true and a window exists, the view is turned
            // onto the plane of the unfold anchor datum, and that projection is captured as the
            // window's home projection.
            if (LegacyBehavior.IsCurrent(1.224) && window != null)
            {
                IDatum unfoldDatum = SheetMetalUnfoldInfo.GetUnfoldInfo(unfoldedPart).AnchorDatum;
                if (unfoldDatum != null)
                {
                    // The view changes only when the anchor datum is not null; otherwise the
                    // window keeps its current view.
                    window.SelectedView.SetViewOntoPlane(unfoldDatum.Plane, true, null, true, true);
                    window.CaptureHomeProjection();
                }
            }
#pragma warning restore CS0618 // Type or member is obsolete
        }

        /// <summary>
        /// Enabled needs an active window, successful unfold arguments and a unit other than
        /// nanometres.
        /// </summary>
        private void sheetMetalUnfoldPartCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            bool enabled = false;
            if (ActiveWindow != null && CreateSheetMetalUnfoldedPartCommand.TryGetArguments(ActiveWindow, out _, out _, out _))
                enabled = true;

            command.Enabled = enabled && !IsTheDesignUnitNanometer();
        }

        /// <summary>
        /// Writes the unfold log entry before checking any arguments, so the journal is written
        /// even when no part is found.
        /// </summary>
        private void setSheetMetalPartCommand_Execute(object sender, UICommandEventArgs e)
        {
            var command = sender as UICommand;
            // When sender is not a UICommand, a blank name is logged in place of the command name.
            SheetMetalUnfoldHelper.LogUnfoldToJournal(command == null ? "" : command.CommandName);

            if (SetPartSheetMetalCommand.TryGetArguments(ActiveWindow, out var part))
            {
                // Toggles sheet-metal status: a part that already has a sheet-metal behaviour gets
                // false, and a part without one gets true.
                bool isSheetMetal = SheetMetalBehavior.GetBehavior(part) != null;
                Session.Current.ExecuteCommand(new SetPartSheetMetalCommand(part, !isSheetMetal));
            }
        }

        /// <summary>
        /// Enabled and Checked are both false when there is no active window.
        /// </summary>
        private void setSheetMetalPartCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            bool enabled = false;
            bool isChecked = false;
            if (ActiveWindow != null)
            {
                if (SetPartSheetMetalCommand.TryGetArguments(ActiveWindow, out var part))
                    enabled = true;

                // Checked is computed from the out variable part whether or not TryGetArguments
                // succeeded.
                isChecked = SheetMetalBehavior.GetBehavior(part) != null;
            }

            command.Enabled = enabled && !IsTheDesignUnitNanometer();
            command.Checked = isChecked;
        }

        /// <summary>
        /// Runs only with an active window and a non-empty root selection. The text command is
        /// built immediately from that selection, and its execution is deferred through
        /// InvokeHelper.BeginInvoke.
        /// </summary>
        private void engraveNoteLightweightCommand_Execute(object sender, EventArgs e)
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow == null)
                return;

            if (activeWindow.RootContext.Selection.Count > 0)
            {
                // SheetMetalTextType.Engrave is what separates this handler from the cutout
                // lightweight handler, which builds the same command type with Cutout.
                var command = new CreateSheetMetalTextCommand(activeWindow, SheetMetalTextType.Engrave, activeWindow.RootContext.Selection);
                InvokeHelper.BeginInvoke(() => Session.Current.ExecuteCommand(command));
            }
        }

        private void cutoutNoteLightweightCommand_Execute(object sender, EventArgs e)
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow == null)
                return;

            if (activeWindow.RootContext.Selection.Count > 0)
            {
                var command = new CreateSheetMetalTextCommand(activeWindow, SheetMetalTextType.Cutout, activeWindow.RootContext.Selection);
                InvokeHelper.BeginInvoke(() => Session.Current.ExecuteCommand(command));
            }
        }

        /// <summary>
        /// Builds a command that converts the selected sheet-metal text back into a note. It uses
        /// the same window and selection checks and the same deferred execution.
        /// </summary>
        private void removeNoteLightweightCommand_Execute(object sender, EventArgs e)
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow == null)
                return;

            if (activeWindow.RootContext.Selection.Count > 0)
            {
                var command = new ConvertSheetMetalTextToNoteCommand(activeWindow, activeWindow.RootContext.Selection);
                InvokeHelper.BeginInvoke(() => Session.Current.ExecuteCommand(command));
            }
        }

        /// <summary>
        /// The full engrave and cutout note commands follow the same pattern, building
        /// EngraveNoteCommand or CutoutNoteCommand from the current selection and executing it
        /// later.
        /// </summary>
        private void engraveNoteCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow == null)
                return;

            if (activeWindow.RootContext.Selection.Count > 0)
            {
                var command = new EngraveNoteCommand(activeWindow, activeWindow.RootContext.Selection);
                InvokeHelper.BeginInvoke(() => Session.Current.ExecuteCommand(command));
            }
        }

        private void cutoutNoteCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow == null)
                return;

            if (activeWindow.RootContext.Selection.Count > 0)
            {
                var command = new CutoutNoteCommand(activeWindow, activeWindow.RootContext.Selection);
                InvokeHelper.BeginInvoke(() => Session.Current.ExecuteCommand(command));
            }
        }

        private void cutoutNoteCommand_Update(object sender, EventArgs e)
        {

        }

        private void engraveNoteCommand_Update(object sender, EventArgs e)
        {

        }

        private void removeNoteLightweightCommand_Update(object sender, EventArgs e)
        {

        }

        private void cutoutNoteLightweightCommand_Update(object sender, EventArgs e)
        {

        }

        private void engraveNoteLightweightCommand_Update(object sender, EventArgs e)
        {

        }

        #endregion DocumentCommand Handlers

        #region Options Button Handlers
        /// <summary>
        /// Opens the application options form on its sheet-metal category. This is the module's
        /// only options handler.
        /// </summary>
        private void smtModifyRibbonGroupCommand_Execute(object sender, UICommandEventArgs e)
        {
            MainForm.ShowOptionsForm(ApplicationOptionsForm.OptionsFormCategories.SheetMetal);
        }
        #endregion

        /// <summary>
        /// Returns false when there is no active document, so with no document open the nanometre
        /// test never disables a command.
        /// </summary>
        private static bool IsTheDesignUnitNanometer()
        {
            return UndoRedoCommandsHelper.ActiveDocument != null && DocumentUnitHelper.IsDocumentUnitNanometer(UndoRedoCommandsHelper.ActiveDocument);
        }

        /// <summary>
        /// Needs a window, its root context and sheet-metal objects accepted by TryGetArguments.
        /// The command copies the mirror-relationship setting and passes true for the other two
        /// flags.
        /// </summary>
        private void smtRemoveAssociationCommand_Execute(object sender, EventArgs e)
        {
            IInteractionWindow window = ActiveWindow;
            if (window == null)
                return;

            IInteractionContext context = window.RootContext;
            if (context == null)
                return;

            ICollection<ISheetMetalObject> selection;
            if (RemoveSheetMetalObjectAssociationsCommand.TryGetArguments(context.Selection, out selection))
            {
                var commandOptions = new GeometryCommandOptions(context.ModificationOptions.MaintainMirrorRelationships, true, true);
                Session.Current.ExecuteCommand(new RemoveSheetMetalObjectAssociationsCommand(window, commandOptions, selection));
            }
        }

        /// <summary>
        /// The enable test runs TryGetArguments on the MainForm.ActiveRootContext selection and
        /// rejects nanometre documents.
        /// </summary>
        private void smtRemoveAssociationCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            ICollection<ISheetMetalObject> selection;
            bool callable = false;
            IInteractionContext context = MainForm.ActiveRootContext;
            if (context != null)
                callable = RemoveSheetMetalObjectAssociationsCommand.TryGetArguments(context.Selection, out selection);

            command.Enabled = callable && !IsTheDesignUnitNanometer();
        }

        /// <summary>
        /// Forwards sender and e to the document unfold handler, so the ribbon unfold command and
        /// the document unfold command run the same creation and window logic.
        /// </summary>
        private void smtUnfoldCommand_Execute(object sender, UICommandEventArgs e)
        {
            sheetMetalUnfoldPartCommand_Execute(sender, e);
        }

        /// <summary>
        /// Enabled needs an active window and successful unfold arguments. Unlike
        /// sheetMetalUnfoldPartCommand_Update, this handler does not test the nanometre unit.
        /// </summary>
        private void smtUnfoldCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            bool enabled = false;

            if (ActiveWindow != null)
            {
                enabled = CreateSheetMetalUnfoldedPartCommand.TryGetArguments(ActiveWindow, out _, out _, out _);
            }

            command.Enabled = enabled;
        }

        /// <summary>
        /// Creates the fold-from-flat tool directly through SetToolCommand and replaces the active
        /// tool with it.
        /// </summary>
        private void smtFoldFromFlatCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetToolCommand.Execute(ActiveWindow, new SmtFoldFromFlatTool(ActiveWindow), command.Text, SetToolOperation.Replace);
        }

        private void smtFoldFromFlatCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            // This test is the opposite of the feature tools above: fold from flat is enabled only
            // while an unfolded sheet-metal part is active and there is geometry, and it has no
            // nanometre test.
            command.Enabled
                = !UpdateInfo.IsGeometryEmpty && UpdateInfo.IsSheetMetalUnfoldedPartActive;

            command.Checked = ActiveTool is SmtFoldFromFlatTool;
        }
    }
}
