/*
 * Wires the advanced-sketching ribbon commands to execute and update handlers once, when the
 * module is constructed, and then keeps their enabled, checked and image state in step with the
 * license flag, the active window, the active tool and the DCMProviderManager state. TryCreate
 * only adjusts ribbon tab visibility before building the module, and the constructor calls
 * AddUICommands a single time. Most constraint commands share one pattern: the execute handler
 * pushes a new tool bound to the active window, and the update handler enables it through
 * IsConstraintToolAllowed and checks it when the active tool matches. Shared state lives in the
 * static constraint-coloring flag, License.Instance.IsSuperSketcherEnabled, and
 * DCMProviderManager.Instance's ThreeDSketchEnabled and SolidificationMode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Ribbon;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// This module controls advanced sketching commands like constraints
    /// </summary>
    internal partial class AdvancedSketchingModule : BaseModule
    {
        /// <summary>
        /// Both icons are static and loaded once for the type; the mode toggle and the 3D sketch
        /// toggle update handlers pick one of them from a boolean state.
        /// </summary>
        private static readonly System.Drawing.Image toggleOnIcon =
            ImageResources.AdvSk_Toggle_On32;

        private static readonly System.Drawing.Image toggleOffIcon =
            ImageResources.AdvSk_Toggle_Off32;

        /// <summary>
        /// Assigned in AddUICommands only inside the branch taken when
        /// ApplicationHelper.Instance.IsDisco is false, so it stays null otherwise.
        /// </summary>
        private UICommand threeDCommand;

        /// <summary>
        /// Determines whether "Advanced Sketching" is enabled (licensed + enabled at runtime).
        /// </summary>
        public static bool IsAdvancedSketchingMode
        {
            // Reads the license flag on every call rather than caching it, so changes made by
            // AdvSk_ModeToggle_Execute or EndSketchEditing_Execute are seen at once.
            get { return License.Instance.IsSuperSketcherEnabled; }
        }

        /// <summary>
        /// Constraint coloring mode.
        /// </summary>
        public static bool IsConstraintColoringMode
        {
            // Static, so every module instance and any other reader share one value, and
            // AdvSk_ConstraintColoring_Execute is the only code shown that changes it.
            get { return bConstraintColoringMode; }
        }

        /// <summary>
        /// Starts false, so constraint coloring is off until the first toggle.
        /// </summary>
        private static bool bConstraintColoringMode;

        /// <summary>
        /// Tries to create the advanced sketching module.
        /// </summary>
        /// <param name="designManager">High level module for controlling state of a design</param>
        /// <param name="commandContainer">Context containing the commands to be passed.</param>
        /// <returns>Data module if created.  Null if not created (due to setting off)</returns>
        public static AdvancedSketchingModule TryCreate(DesignManager designManager,
            CoreCommandContainer commandContainer)
        {
            // This is true only when both UserSettings.Default.AdvSketching and
            // IncubatorOptions.SuperSketcher are false; for example, AdvSketching false with
            // SuperSketcher true gives false.
            bool bHideAdvancedSketching =
                !UserSettings.Default.AdvSketching && !IncubatorOptions.SuperSketcher;

            //for discovery ribbon visibility is controlled by application context 
            if (!ApplicationHelper.Instance.IsDisco)
                RibbonManager.Instance.SetRibbonTabVisibility(
                    commandContainer.editSketchRibbonTabCommand, bHideAdvancedSketching, true);

            // The module is built whatever the settings are, because they only feed the ribbon tab
            // call above, so this path always returns a new, non-null instance.
            return new AdvancedSketchingModule(designManager, commandContainer);
        }

        private AdvancedSketchingModule(DesignManager designManager, CoreCommandContainer commandContainer)
            : base(designManager, commandContainer)
        {
            // All command handlers are attached here, so each listed command is driven by this
            // instance from the moment it is created.
            AddUICommands();
        }

        /// <summary>
        /// Adds the ui commands
        /// </summary>
        private void AddUICommands()
        {
            // Equal distance;
            UICommandHelper.SetCommandHandlers(
                UICommandManager.Instance.GetUICommand("AdvSk_EqualDistance"),
                AdvSk_EqualDistance_Execute, AdvSk_EqualDistance_Update);

            //Dimensioning
            UICommandHelper.SetCommandHandlers(
                UICommandManager.Instance.GetUICommand("AdvSk_Dimension"),
                AdvSk_Dimension_Execute, AdvSk_Dimension_Update);

            //Auto constrain
            UICommandHelper.SetCommandHandlers(
                UICommandManager.Instance.GetUICommand("AdvSkAutoConstrain"),
                AdvSkAutoConstrain_Execute, AdvSkAutoConstrain_Update);

            //Parallel
            UICommandHelper.SetCommandHandlers(
                UICommandManager.Instance.GetUICommand("AdvSk_Parallel"),
                AdvSk_Parallel_Execute, AdvSk_Parallel_Update);

            //Perpendicular
            UICommandHelper.SetCommandHandlers(
                UICommandManager.Instance.GetUICommand("AdvSk_Perpendicular"),
                AdvSk_Perpendicular_Execute, AdvSk_Perpendicular_Update);

            //Concentric
            UICommandHelper.SetCommandHandlers(
                UICommandManager.Instance.GetUICommand("AdvSk_Concentric"),
                AdvSk_Concentric_Execute, AdvSk_Concentric_Update);

            //Fixed
            UICommandHelper.SetCommandHandlers(
                UICommandManager.Instance.GetUICommand("AdvSk_Fixed"),
                AdvSk_Fixed_Execute, AdvSk_Fixed_Update);

            //Coincident
            UICommandHelper.SetCommandHandlers(
                UICommandManager.Instance.GetUICommand("AdvSk_Coincident"),
                AdvSk_Coincident_Execute, AdvSk_Coincident_Update);

            //EqualLength
            UICommandHelper.SetCommandHandlers(
                UICommandManager.Instance.GetUICommand("AdvSk_EqualLength"),
                AdvSk_EqualLength_Execute, AdvSk_EqualLength_Update);

            //EqualRadius
            UICommandHelper.SetCommandHandlers(
                UICommandManager.Instance.GetUICommand("AdvSk_EqualRadius"),
                AdvSk_EqualRadius_Execute, AdvSk_EqualRadius_Update);

            //Tangent
            UICommandHelper.SetCommandHandlers(
                UICommandManager.Instance.GetUICommand("AdvSk_Tangent"),
                AdvSk_Tangent_Execute, AdvSk_Tangent_Update);

            //Horizontal
            UICommandHelper.SetCommandHandlers(
                UICommandManager.Instance.GetUICommand("AdvSk_Horizontal"),
                AdvSk_Horizontal_Execute, AdvSk_Horizontal_Update);

            //Vertical
            UICommandHelper.SetCommandHandlers(
                UICommandManager.Instance.GetUICommand("AdvSk_Vertical"),
                AdvSk_Vertical_Execute, AdvSk_Vertical_Update);

            //Midpoint
            UICommandHelper.SetCommandHandlers(
                UICommandManager.Instance.GetUICommand("AdvSk_Midpoint"),
                AdvSk_Midpoint_Execute, AdvSk_Midpoint_Update);

            //Symmetric
            UICommandHelper.SetCommandHandlers(
                UICommandManager.Instance.GetUICommand("AdvSk_Symmetric"),
                AdvSk_Symmetric_Execute, AdvSk_Symmetric_Update);

            //ConstraintColoring
            UICommandHelper.SetCommandHandlers(
                UICommandManager.Instance.GetUICommand("AdvSkShowConstraintColors"),
                AdvSkShowConstraintColors_Execute, AdvSkShowConstraintColors_Update);

            //TipMode
            UICommandHelper.SetCommandHandlers(
                UICommandManager.Instance.GetUICommand("AdvSkShowConstraintTips"),
                AdvSkShowConstraintTips_Execute, AdvSkShowConstraintTips_Update);

            //TipConstraint
            UICommandHelper.SetCommandHandlers(
                UICommandManager.Instance.GetUICommand("AdvSkDeleteConstraintByTip"),
                AdvSkDeleteConstraintByTip_Execute, AdvSkDeleteConstraintByTip_Update);

            //3DModeToggle
            UICommandHelper.SetCommandHandlers(
                UICommandManager.Instance.GetUICommand("AdvSk_3DSketchModeToggle"),
                AdvSk_3DSketchModeToggle_Execute, AdvSk_3DSketchModeToggle_Update);

            //Upgrade Datum
            UICommandHelper.SetCommandHandlers(
                UICommandManager.Instance.GetUICommand("AdvSk_UpgradeDatum"),
                AdvSk_UpgradeDatum_Execute, AdvSk_UpgradeDatum_Update);

            // For discovery the advanced sketching commands are not available
            if (!ApplicationHelper.Instance.IsDisco)
            {
                // The two ribbon groups are registered with a null execute handler because they
                // are never invoked, and their update handlers only switch the whole group on or
                // off.
                UICommandHelper.SetCommandHandlers(
                    UICommandManager.Instance.GetUICommand("AdvSk_RibbonGroup"),
                    null,
                    AdvSk_RibbonGroup_Update);

                UICommandHelper.SetCommandHandlers(
                    UICommandManager.Instance.GetUICommand("SketchModificationRibbonGroup"),
                    null,
                    SketchModificationRibbon_Update);

                //SuperSketcherMode
                UICommandHelper.SetCommandHandlers(
                    UICommandManager.Instance.GetUICommand("AdvSk_ModeToggle"),
                    AdvSk_ModeToggle_Execute, AdvSk_ModeToggle_Update);

                //ConstraintColoring
                UICommandHelper.SetCommandHandlers(
                    UICommandManager.Instance.GetUICommand("AdvSk_ConstraintColoring"),
                    AdvSk_ConstraintColoring_Execute, AdvSk_ConstraintColoring_Update);

                //Remove
                UICommandHelper.SetCommandHandlers(
                    UICommandManager.Instance.GetUICommand("AdvSk_Remove"),
                    AdvSk_Remove_Execute, AdvSk_Remove_Update);

                //EndSketchEditing
                UICommandHelper.SetCommandHandlers(
                    UICommandManager.Instance.GetUICommand("EndSketchEditing"),
                    EndSketchEditing_Execute, EndSketchEditing_Update);

                // The command is kept in a field as well as registered, unlike the other commands,
                // which are looked up and wired without being stored.
                threeDCommand = UICommandManager.Instance.GetUICommand("ThreeDOptions");
                UICommandHelper.SetCommandHandlers(threeDCommand, ThreeDOptions_Execute,
                    ThreeDOptions_Update);

                // Each of these three commands only sets
                // DCMProviderManager.Instance.SolidificationMode to one ThreeDMode value, and
                // their update handlers are empty, so this module never changes their enabled
                // state.
                UICommandHelper.SetCommandHandlers(
                    UICommandManager.Instance.GetUICommand("PurgeAndSolidifySketch"),
                    PurgeAndSolidifySketch_Execute, PurgeAndSolidifySketch_Update);
                UICommandHelper.SetCommandHandlers(
                    UICommandManager.Instance.GetUICommand("PurgeAndNoSolidifySketch"),
                    PurgeAndNoSolidifySketch_Execute, PurgeAndNoSolidifySketch_Update);
                UICommandHelper.SetCommandHandlers(
                    UICommandManager.Instance.GetUICommand("NoPurgeAndNoSolidifySketch"),
                    NoPurgeAndNoSolidifySketch_Execute, NoPurgeAndNoSolidifySketch_Update);
            }
        }

        public override string RibbonXml
        {
            // The ribbon layout is taken from the resource string on each read.
            get { return Resources.AdvancedSketchingRibbon; }
        }

        /// <summary>
        /// The group is enabled only when the license flag is on, 3D sketching is off and the
        /// selection is not a drawing sheet; for example, licensed with 3D sketching on gives
        /// disabled.
        /// </summary>
        private void AdvSk_RibbonGroup_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = License.Instance.IsSuperSketcherEnabled &&
                                          !DCMProviderManager.Instance.ThreeDSketchEnabled &&
                                          !UpdateInfo.IsADrawingSheet;
        }

        /// <summary>
        /// Only the drawing-sheet check applies, so this group stays enabled without the license
        /// flag and during 3D sketching.
        /// </summary>
        private void SketchModificationRibbon_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled =
                !UpdateInfo.IsADrawingSheet;
        }

        #region Advanced Sketching Mode

        private void AdvSk_ModeToggle_Execute(object sender, UICommandEventArgs e)
        {
            // The license flag is not flipped while a journal is running, but the scene refresh
            // below still happens in both cases.
            if (!Journal.JournalManager.Instance.IsJournalRunning)
                License.Instance.IsSuperSketcherEnabled = !License.Instance.IsSuperSketcherEnabled;

            // A Geometry-level scene update redraws the view so that rendering which depends on
            // the mode reflects the new flag.
            if (InteractionWindow.ActiveWindow != null)
                InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.Geometry);
        }

        /// <summary>
        /// Acts only when the first selected item is an IDatum; with an empty selection or any
        /// other type, FirstOrDefault plus the as-cast gives null and nothing happens.
        /// </summary>
        private void AdvSk_UpgradeDatum_Execute(object sender, UICommandEventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            IDatum datum = UpdateInfo.Selection.FirstOrDefault() as IDatum;
            if (datum != null)
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                // The evaluation space comes from the active window's root context together with
                // the datum, and a null space ends the command silently, without a status message.
                IEvalSpace space = NativeContextHelper.GetNativeEvalSpace(
                    (InteractionWindow.ActiveWindow as IHasRootContext).RootContext, datum);

                if (space == null)
                    return;

                List<IHasCurveProxy> upgradeableCurves = new List<IHasCurveProxy>();
                // Collects the curves of every ISketchCurveContainer child whose proxy trimmed
                // curve is neither an equation curve nor a polygon; for example, a container
                // holding a line, a circle and a polygon contributes two curves.
                foreach (ISketchCurveContainer container in
                    datum.GetChildren<ISketchCurveContainer>())
                {
                    foreach (ISketchCurve curve in container.SketchCurves)
                    {
                        if (!curve.ProxyTrimmedCurve.IsGeometry<IEquationCurve>() &&
                            !curve.ProxyTrimmedCurve.IsGeometry<IPolygon>())
                            upgradeableCurves.Add(curve);
                    }
                }

                // With no qualifying curves, an error status is reported and the method returns
                // before any window state is changed.
                if (!upgradeableCurves.Any())
                {
                    Session.Current.StatusQueue.ReportStatus((string)Resources.AdvSkUnableToResume,
                        StatusMessageType.Error);
                    return;
                }

                // Both active-datum properties are cleared, but only when a sketching datum is
                // set, so the window leaves its current sketch before the new section site is
                // assigned.
                if (window.ActiveDatumForSketching != null)
                {
                    window.ActiveDatum = null;
                    window.ActiveDatumForSketching = null;
                }

                // The direct cast requires the datum to implement IPlanarEvaluation, and a datum
                // that does not will throw InvalidCastException at this point; its plane defines
                // the section plane in the resolved space.
                window.SetSectionSite(SectionPlane.Create(space, ((IPlanarEvaluation)datum).Plane));
                // The upgrade runs as a command through Session.Current.ExecuteCommand with the
                // collected curves and the datum rather than changing the sketch directly.
                DCMUpgradeCurvesCommand cmd =
                    new DCMUpgradeCurvesCommand(InteractionWindow.ActiveWindow,
                        upgradeableCurves, null, datum);
                Session.Current.ExecuteCommand(cmd);
            }
        }

        private void AdvSk_ModeToggle_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            // The null check matters only when sender is null, since the direct cast above throws
            // for any other non-UICommand sender.
            if (command != null)
                command.Image = License.Instance.IsSuperSketcherEnabled ? toggleOnIcon :
                    toggleOffIcon;
        }

        /// <summary>
        /// Left empty, so this handler never changes the UpgradeDatum command's enabled or checked
        /// state.
        /// </summary>
        private void AdvSk_UpgradeDatum_Update(object sender, EventArgs e)
        {
        }

        private void AdvSk_ConstraintColoring_Execute(object sender, UICommandEventArgs e)
        {
            // Flips the shared static flag, which is exposed through IsConstraintColoringMode,
            // then refreshes the active view's geometry if a window exists.
            bConstraintColoringMode = !bConstraintColoringMode;
            if (InteractionWindow.ActiveWindow != null)
                InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UpdateSceneType.Geometry);
        }

        private void AdvSk_ConstraintColoring_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // Enabled follows the license while Checked follows the flag independently, so the
            // flag can remain true while the command is disabled.
            command.Enabled = License.Instance.IsSuperSketcherEnabled;
            command.Checked = bConstraintColoringMode;
        }

        #endregion

        #region constraint commands

        /// <summary>
        /// The conditions short-circuit in order, so ActiveWindow is checked for null before its
        /// SectionMode is read; the result is true only when the license flag is on, the window is
        /// in sketching mode, the sketching datum is alive and has at least one
        /// IDCMSketchCurveContainer child, and geometry is not empty.
        /// </summary>
        private bool IsConstraintToolAllowed()
        {
            return License.Instance.IsSuperSketcherEnabled &&
                   ActiveWindow != null &&
                   ActiveWindow.SectionMode == SectionMode.Sketching &&
                   ActiveWindow.ActiveDatumForSketching.IsAlive() &&
                   ActiveWindow.ActiveDatumForSketching.GetChildren<IDCMSketchCurveContainer>()
                       .Any() &&
                   !UpdateInfo.IsGeometryEmpty;
        }

        #endregion

        #region advanced sketching commands

        /// <summary>
        /// Handler for when "Parallel" commands are invoked.
        /// </summary>
        private void AdvSk_Parallel_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            // Each run creates a fresh tool bound to the current window and pushes it with the
            // command's text as its label; the other constraint execute handlers below follow the
            // same pattern with their own tool type.
            SetToolCommand.Execute(ActiveWindow, new ParallelConstraintTool(ActiveWindow),
                command.Text, SetToolOperation.Push);
        }

        /// <summary>
        /// Invoked when the state of "Parallel" commands change.
        /// </summary>
        private void AdvSk_Parallel_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = IsConstraintToolAllowed();
            // When the active tool is not a ParallelConstraintTool, the as-cast and ?. yield a
            // null ConstraintType, and comparing that with Parallel is false, so the command is
            // unchecked; the other constraint update handlers work the same way.
            command.Checked = DCMConstraintType.Parallel ==
                (((ActiveTool as ParallelConstraintTool)?.ConstraintType));
        }

        /// <summary>
        /// Handler for when "Perpendicular" commands are invoked.
        /// </summary>
        private void AdvSk_Perpendicular_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow,
                new PerpendicularConstraintTool(ActiveWindow), command.Text,
                SetToolOperation.Push);
        }

        /// <summary>
        /// Invoked when the state of "Perpendicular" commands change.
        /// </summary>
        private void AdvSk_Perpendicular_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = IsConstraintToolAllowed();
            command.Checked = DCMConstraintType.Perpendicular ==
                (((ActiveTool as PerpendicularConstraintTool)?.ConstraintType));
        }

        /// <summary>
        /// Handler for when "Concentric" commands are invoked.
        /// </summary>
        private void AdvSk_Concentric_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow,
                new ConcentricConstraintTool(ActiveWindow), command.Text,
                SetToolOperation.Push);
        }

        /// <summary>
        /// Invoked when the state of "Concentric" commands change.
        /// </summary>
        private void AdvSk_Concentric_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = IsConstraintToolAllowed();
            command.Checked = DCMConstraintType.Concentric ==
                (((ActiveTool as ConcentricConstraintTool)?.ConstraintType));
        }

        /// <summary>
        /// Handler for when "Fixed" commands are invoked.
        /// </summary>
        private void AdvSk_Fixed_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new FixedConstraintTool(ActiveWindow),
                command.Text, SetToolOperation.Push);
        }

        /// <summary>
        /// Invoked when the state of "Fixed" commands change.
        /// </summary>
        private void AdvSk_Fixed_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = IsConstraintToolAllowed();
            command.Checked = DCMConstraintType.Fixed ==
                (((ActiveTool as FixedConstraintTool)?.ConstraintType));
        }

        /// <summary>
        /// Handler for when "Coincident" commands are invoked.
        /// </summary>
        private void AdvSk_Coincident_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetToolCommand.Execute(ActiveWindow,
                new CoincidentConstraintTool(ActiveWindow), command.Text,
                SetToolOperation.Push);
        }

        /// <summary>
        /// Invoked when the state of "Coincident" commands change.
        /// </summary>
        private void AdvSk_Coincident_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = IsConstraintToolAllowed();
            command.Checked = DCMConstraintType.Coincident ==
                (((ActiveTool as CoincidentConstraintTool)?.ConstraintType));
        }

        /// <summary>
        /// Handler for when "EqualLength" commands are invoked.
        /// </summary>
        private void AdvSk_EqualLength_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetToolCommand.Execute(ActiveWindow,
                new EqualLengthConstraintTool(ActiveWindow), command.Text, SetToolOperation.Push);
        }

        /// <summary>
        /// Invoked when the state of "EqualLength" commands change.
        /// </summary>
        private void AdvSk_EqualLength_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = IsConstraintToolAllowed();
            command.Checked = DCMConstraintType.EqualLength ==
                (((ActiveTool as EqualLengthConstraintTool)?.ConstraintType));
        }


        /// <summary>
        /// Handler for when "EqualRadius" commands are invoked.
        /// </summary>
        private void AdvSk_EqualRadius_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow,
                new EqualRadiusConstraintTool(ActiveWindow), command.Text,
                SetToolOperation.Push);
        }

        /// <summary>
        /// Invoked when the state of "EqualRadius" commands change.
        /// </summary>
        private void AdvSk_EqualRadius_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = IsConstraintToolAllowed();
            command.Checked = DCMConstraintType.EqualRadius ==
                (((ActiveTool as EqualRadiusConstraintTool)?.ConstraintType));
        }

        /// <summary>
        /// Handler for when "Tangent" commands are invoked.
        /// </summary>
        private void AdvSk_Tangent_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetToolCommand.Execute(ActiveWindow, new TangentConstraintTool(ActiveWindow),
                command.Text, SetToolOperation.Push);
        }

        /// <summary>
        /// Invoked when the state of "Tangent" commands change.
        /// </summary>
        private void AdvSk_Tangent_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = IsConstraintToolAllowed();
            command.Checked = DCMConstraintType.Tangent ==
                (((ActiveTool as TangentConstraintTool)?.ConstraintType));
        }

        /// <summary>
        /// Handler for when "Horizontal" commands are invoked.
        /// </summary>
        private void AdvSk_Horizontal_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow,
                new HorizontalConstraintTool(ActiveWindow), command.Text, SetToolOperation.Push);
        }

        /// <summary>
        /// Invoked when the state of "Horizontal" commands change.
        /// </summary>
        private void AdvSk_Horizontal_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = IsConstraintToolAllowed();
            command.Checked = DCMConstraintType.Horizontal ==
                (((ActiveTool as HorizontalConstraintTool)?.ConstraintType));
        }

        /// <summary>
        /// Handler for when "Vertical" commands are invoked.
        /// </summary>
        private void AdvSk_Vertical_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow,
                new VerticalConstraintTool(ActiveWindow), command.Text,
                SetToolOperation.Push);
        }

        /// <summary>
        /// Invoked when the state of "VerticalConstraint" commands change.
        /// </summary>
        private void AdvSk_Vertical_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = IsConstraintToolAllowed();
            command.Checked = DCMConstraintType.Vertical ==
                (((ActiveTool as VerticalConstraintTool)?.ConstraintType));
        }

        /// <summary>
        /// Handler for when "Midpoint" commands are invoked.
        /// </summary>
        private void AdvSk_Midpoint_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow,
                new MidpointConstraintTool(ActiveWindow), command.Text,
                SetToolOperation.Push);
        }

        /// <summary>
        /// Invoked when the state of "Midpoint" commands change.
        /// </summary>
        private void AdvSk_Midpoint_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = IsConstraintToolAllowed();
            command.Checked = DCMConstraintType.Midpoint ==
                (((ActiveTool as MidpointConstraintTool)?.ConstraintType));
        }

        /// <summary>
        /// Handler for when "EqualDistance" commands are invoked.
        /// </summary>
        private void AdvSk_EqualDistance_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            SetToolCommand.Execute(ActiveWindow,
                new EqualDistanceConstraintTool(ActiveWindow), command.Text,
                SetToolOperation.Push);
        }

        /// <summary>
        /// Invoked when the state of "EqualDistance" commands change.
        /// </summary>
        private void AdvSk_EqualDistance_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = IsConstraintToolAllowed();
            // Unlike the sibling handlers, this casts to the base ConstraintTool, so any
            // constraint tool whose ConstraintType is EqualDistance checks this command.
            command.Checked = DCMConstraintType.EqualDistance ==
                (((ActiveTool as ConstraintTool)?.ConstraintType));
        }

        /// <summary>
        /// Handler for when "Symmetric" commands are invoked.
        /// </summary>
        private void AdvSk_Symmetric_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new SymmetricConstraintTool(ActiveWindow),
                command.Text, SetToolOperation.Push);
        }

        /// <summary>
        /// Invoked when the state of "Symmetric" commands change.
        /// </summary>
        private void AdvSk_Symmetric_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = IsConstraintToolAllowed();
            // Checked depends only on the tool's type, not on any ConstraintType value.
            command.Checked =
                ((ActiveTool as SymmetricConstraintTool) != null);
        }

        /// <summary>
        /// Handler for when "Constrain Colors" command is invoked.
        /// </summary>
        private void AdvSkShowConstraintColors_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = ActiveWindow;

            // If the delete constraint by tip tool is active, pop it when disabling show constraint colors
            if (window.ActiveTool is DeleteSketchConstraintByTipTool)
            {
                // The delete-by-tip tool is popped before the toggle whichever direction the
                // toggle goes, turning colors on or off.
                SetToolCommand.Execute(window, null, null, SetToolOperation.Pop);
            }

            //Toggle the state
            window.SetShowSketchConstraintColors(!window.ShowSketchConstraintColors, true);
        }

        /// <summary>
        /// Invoked when the state of "Constraint Colors" command changes.
        /// </summary>
        private void AdvSkShowConstraintColors_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // Outside these conditions the command is both disabled and unchecked, even if the
            // window's ShowSketchConstraintColors is still true.
            if (ActiveWindow != null && License.Instance.IsSuperSketcherEnabled)
            {
                command.Enabled = true;
                command.Checked = ActiveWindow.ShowSketchConstraintColors;
            }
            else
            {
                command.Enabled = false;
                command.Checked = false;
            }
        }

        /// <summary>
        /// Handler for when "Constrain Tips" command is invoked.
        /// </summary>
        private void AdvSkShowConstraintTips_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = ActiveWindow;

            // If the delete constraint by tip tool is active, pop it when disabling show constraint tips
            if (window.ActiveTool is DeleteSketchConstraintByTipTool)
            {
                // The delete-by-tip tool is popped in both toggle directions, so the tool never
                // outlives a change to the tip display.
                SetToolCommand.Execute(window, null, null, SetToolOperation.Pop);
            }

            //Toggle the state
            window.SetShowSketchConstraintTips(!window.ShowSketchConstraintTips, true);
        }

        /// <summary>
        /// Invoked when the state of "Constraint Tips" command changes.
        /// </summary>
        private void AdvSkShowConstraintTips_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // Enabled and Checked follow the same rule as the constraint colors command, using
            // ShowSketchConstraintTips instead.
            if (ActiveWindow != null && License.Instance.IsSuperSketcherEnabled)
            {
                command.Enabled = true;
                command.Checked = ActiveWindow.ShowSketchConstraintTips;
            }
            else
            {
                command.Enabled = false;
                command.Checked = false;
            }
        }

        /// <summary>
        /// Handler for when the "Delete constraint by tip" command is invoked.
        /// </summary>
        private void AdvSkDeleteConstraintByTip_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = ActiveWindow;

            // This works as a toggle: a second invocation pops the active delete-by-tip tool,
            // while the first uses ReplaceLastPush instead of the Push used by the constraint
            // tools.
            if (window.ActiveTool is DeleteSketchConstraintByTipTool)
            {
                SetToolCommand.Execute(window, null, null, SetToolOperation.Pop);
            }
            else
            {
                SetToolCommand.Execute(window, new DeleteSketchConstraintByTipTool(window),
                    command.Text, SetToolOperation.ReplaceLastPush);
            }
        }

        /// <summary>
        /// Invoked when the state of "Delete constraint by tip" command changes.
        /// </summary>
        private void AdvSkDeleteConstraintByTip_Update(object sender, EventArgs e)
        {
            // Depends on ShowSketchConstraintTips, and since turning tips off pops this tool
            // first, the tool is not left active while its command is disabled.
            UICommand command = (UICommand)sender;
            IInteractionWindow window = ActiveWindow;

            //The delete constraint tool is only enabled if the tip constraint mode is enabled.
            if (window != null && License.Instance.IsSuperSketcherEnabled &&
                window.ShowSketchConstraintTips)
            {
                command.Enabled = true;
                command.Checked = window.ActiveTool is DeleteSketchConstraintByTipTool;
            }
            else
            {
                command.Enabled = false;
                command.Checked = false;
            }
        }

        /// <summary>
        /// Invoked when the state of "Remove" commands change.
        /// </summary>
        private void AdvSk_Remove_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // This does not use IsConstraintToolAllowed, so Remove is enabled without sketching
            // mode or DCM curve containers, provided a window exists, geometry is not empty and
            // the license flag is on.
            command.Enabled = ActiveWindow != null && !UpdateInfo.IsGeometryEmpty &&
                              License.Instance.IsSuperSketcherEnabled;

            command.Checked = ActiveTool is DCMRemoveConstraintTool;
        }

        /// <summary>
        /// Handler for when "Remove" commands are invoked.
        /// </summary>
        private void AdvSk_Remove_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow,
                new DCMRemoveConstraintTool(ActiveWindow), command.Text, SetToolOperation.Push);
        }

        /// <summary>
        /// Handler for when "Dimension" commands are invoked.
        /// </summary>
        private void AdvSk_Dimension_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            // IsConstraintToolAllowed already requires SectionMode.Sketching for this command to
            // be enabled, so the assignment below re-asserts that mode after the tool has been
            // pushed.
            SetToolCommand.Execute(ActiveWindow, new SSDimensionTool(ActiveWindow), command.Text,
                SetToolOperation.Push);

            //Dimension tool doesn't use dynamic plane but we do want to open up the plane
            //editor for designating the plane
            ActiveWindow.SectionMode = SectionMode.Sketching;
        }

        /// <summary>
        /// Invoked when the state of "Dimension" commands change.
        /// </summary>
        private void AdvSk_Dimension_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = IsConstraintToolAllowed();
            // The as operator binds tighter than !=, so this reads as (ActiveTool as
            // SSDimensionTool) != null and checks only the tool's type.
            command.Checked = ActiveTool as SSDimensionTool != null;
        }

        #endregion

        #region ribbon commands

        /// <summary>
        /// Invoked when the state of "End Sketch Editing" commands change.
        /// </summary>
        private void EndSketchEditing_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = ActiveWindow?.SectionMode == SectionMode.Sketching ||
                                          DCMProviderManager.Instance.ThreeDSketchEnabled;
        }

        /// <summary>
        /// Handler for when "EndSketchEditing" commands are invoked.
        /// </summary>
        private void EndSketchEditing_Execute(object sender, UICommandEventArgs e)
        {
            // Because mode is the constant Planning, the nested checks reduce to this: if the
            // window is already in Planning mode and the active tool is a WindowTool, its dynamic
            // plane mode is cancelled and the scenes are refreshed.
            const SectionMode mode = SectionMode.Planning;
            IInteractionWindow interactionWindow = ActiveWindow;
            if (interactionWindow == null)
                return;
            if (mode == interactionWindow.SectionMode)
            {
                if (mode == SectionMode.Planning)
                {
                    WindowTool windowTool = ActiveTool as WindowTool;
                    if (windowTool != null)
                    {
                        windowTool.CancelDynamicPlaneMode(false);
                        interactionWindow.UpdateScenes();
                    }
                }
            }

            // After that, the Design ribbon tab is always activated, whatever mode the window was
            // in.
            UICommand cmdDesignRibbonTab = UICommandManager.Instance.GetUICommand("DesignRibbonTab");
            RibbonManager.Instance.ActivateRibbonTab(cmdDesignRibbonTab, true, false);

            // Order matters here, because the 3D flag must be read before it is cleared; for
            // example, with 3D sketching on, the license flag becomes true and then 3D turns off,
            // while with 3D already off the license flag is left unchanged.
            if (DCMProviderManager.Instance.ThreeDSketchEnabled)
                License.Instance.IsSuperSketcherEnabled = true;

            DCMProviderManager.Instance.ThreeDSketchEnabled = false;

            // The method ends by pushing a new PullTool labelled with the PullTool command's text,
            // and it reads ActiveWindow again rather than using the local variable.
            SetToolCommand.Execute(ActiveWindow, new PullTool(ActiveWindow),
                UICommandManager.Instance.GetUICommand("PullTool").Text,
                SetToolOperation.Push);
        }

        /// <summary>
        /// Left empty; the ThreeDOptions command only shows an image that reflects the current
        /// solidification mode.
        /// </summary>
        private void ThreeDOptions_Execute(object sender, UICommandEventArgs e)
        {
        }

        private void ThreeDOptions_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            // The image comes from GetImageForSolidificationOptions, which throws for any mode it
            // does not map.
            if (command != null)
                command.Image = GetImageForSolidificationOptions();
        }

        private void PurgeAndSolidifySketch_Update(object sender, EventArgs e)
        {
        }

        private void PurgeAndSolidifySketch_Execute(object sender, UICommandEventArgs e)
        {
            // PurgeAndSolidifySketch maps to ThreeDMode.Purge, which ThreeDOptions later shows
            // with the shaded icon.
            DCMProviderManager.Instance.SolidificationMode = DCMProviderManager.ThreeDMode.Purge;
        }

        private void PurgeAndNoSolidifySketch_Update(object sender, EventArgs e)
        {
        }

        private void PurgeAndNoSolidifySketch_Execute(object sender, UICommandEventArgs e)
        {
            // PurgeAndNoSolidifySketch maps to ThreeDMode.NoPurge, which is shown with the style
            // icon.
            DCMProviderManager.Instance.SolidificationMode = DCMProviderManager.ThreeDMode.NoPurge;
        }

        private void NoPurgeAndNoSolidifySketch_Update(object sender, EventArgs e)
        {
        }

        private void NoPurgeAndNoSolidifySketch_Execute(object sender, UICommandEventArgs e)
        {
            // NoPurgeAndNoSolidifySketch maps to ThreeDMode.Wire, which is shown with the
            // wireframe icon.
            DCMProviderManager.Instance.SolidificationMode = DCMProviderManager.ThreeDMode.Wire;
        }

        #endregion

        #region 3D Sketch

        /// <summary>
        /// Invoked when the state of "Advanced Sketching 3D Mode Toggle" command changes.
        /// </summary>
        private void AdvSk_3DSketchModeToggle_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command != null)
            {
                // The image and Checked both follow ThreeDSketchEnabled, while Enabled follows the
                // license flag, which EndSketchEditing_Execute sets to true when leaving 3D
                // sketching.
                command.Image = DCMProviderManager.Instance.ThreeDSketchEnabled
                    ? toggleOnIcon
                    : toggleOffIcon;
                command.Enabled = License.Instance.IsSuperSketcherEnabled;
                command.Checked = DCMProviderManager.Instance.ThreeDSketchEnabled;
            }
        }

        /// <summary>
        /// Invoked when the "Advanced Sketching 3D Mode Toggle" command is executed.
        /// </summary>
        private void AdvSk_3DSketchModeToggle_Execute(object sender, UICommandEventArgs e)
        {
            // Reads the current state and requests the opposite through
            // AdvSketchToggle3DModeCommand run by the session, instead of setting
            // ThreeDSketchEnabled directly.
            bool toggled = DCMProviderManager.Instance.ThreeDSketchEnabled;
            Session.Current.ExecuteCommand(new AdvSketchToggle3DModeCommand(ActiveWindow,
                !toggled));
        }

        #endregion

        private void AdvSkAutoConstrain_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // Uses the same gating as the constraint tools, with Checked based only on whether the
            // active tool is an AutoconstraintTool.
            command.Enabled = IsConstraintToolAllowed();
            command.Checked = ActiveTool is AutoconstraintTool;
        }

        private void AdvSkAutoConstrain_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new AutoconstraintTool(ActiveWindow),
                command.Text, SetToolOperation.Push);
        }

        /// <summary>
        /// Maps each of the three solidification modes to an icon, and any other enum value throws
        /// ArgumentOutOfRangeException, which would reach the caller through ThreeDOptions_Update.
        /// </summary>
        private System.Drawing.Image GetImageForSolidificationOptions()
        {
            switch (DCMProviderManager.Instance.SolidificationMode)
            {
                case DCMProviderManager.ThreeDMode.Purge:
                    return ImageResources.GraphicsShaded32;
                case DCMProviderManager.ThreeDMode.NoPurge:
                    return ImageResources.GraphicsStyle32;
                case DCMProviderManager.ThreeDMode.Wire:
                    return ImageResources.GraphicsWireframe32;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
