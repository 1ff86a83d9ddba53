/*
 * Lets the ribbon and the corner-relief mini toolbar choose the corner relief type for the current
 * selection. Each type button's Execute handler passes one fixed type to TrySetType, which applies
 * it to the selection and stores it as the window's current corner relief type. Each Update
 * handler enables and checks its button by comparing that type with TryGetSelectedType. The root
 * button and the mini toolbar take their image from the button that GetSmtCornerReliefCommand maps
 * to the selected or current type. The None and 2D Only buttons instead run their own sheet-metal
 * commands through Session.Current.
 */
using System;
using OblaLio.Collections;
using OblaLio.SheetMetal;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using SMT = OblaLio.SheetMetal;

namespace OblaLio
{
    /// <summary>
    /// Used to handle events from the SMT Corner Relief functionality.
    /// </summary>
    internal class SmtCornerReliefRibbonButtonHandler : SmtBaseRibbonButtonHandler<SMT.ISheetMetalCornerRelief, SheetMetalCornerReliefType>
    {
        /// <summary>
        /// Passes the base the root command id, the tool type and the resource string used for the
        /// assignment tool; no other state is set here.
        /// </summary>
        public SmtCornerReliefRibbonButtonHandler(Core.DesignManager designManager, CoreCommandContainer commandContainer)
            : base(designManager, commandContainer, "SmtCornerReliefRoot", typeof(SmtCornerReliefTool), OblaLio.Properties.Resources.AssignCornerReliefs)
        {
        }

        /// <summary>
        /// The base handlers are registered first, then one Execute/Update pair per button id; the
        /// ids for the type buttons must match those looked up in GetSmtCornerReliefCommand, or the
        /// root and mini toolbar images cannot follow them.
        /// </summary>
        public override void AddHandlers()
        {
            base.AddHandlers();

            // None and 2DOnly, registered below, have no entry in GetSmtCornerReliefCommand, so
            // neither ever becomes the root or mini toolbar image.
            UICommandHelper.SetCommandHandlers("SmtCornerReliefDefault", this.smtCornerReliefDefaultCommand_Execute, this.smtCornerReliefDefaultCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtCornerReliefFilled", this.smtCornerReliefFilledCommand_Execute, this.smtCornerReliefFilledCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtCornerReliefSmooth", this.smtCornerReliefSmoothCommand_Execute, this.smtCornerReliefSmoothCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtCornerReliefSquare", this.smtCornerReliefSquareCommand_Execute, this.smtCornerReliefSquareCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtCornerReliefCircular", this.smtCornerReliefCircularCommand_Execute, this.smtCornerReliefCircularCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtCornerReliefTriangular", this.smtCornerReliefTriangularCommand_Execute, this.smtCornerReliefTriangularCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtCornerReliefRectangular", this.smtCornerReliefRectangularCommand_Execute, this.smtCornerReliefRectangularCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtCornerReliefOblong", this.smtCornerReliefOblongCommand_Execute, this.smtCornerReliefOblongCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtCornerReliefDiagonal", this.smtCornerReliefDiagonalCommand_Execute, this.smtCornerReliefDiagonalCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtCornerReliefLaserEdge", this.smtCornerReliefLaserEdgeCommand_Execute, this.smtCornerReliefLaserEdgeCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtCornerReliefLaserSymmetric", this.smtCornerReliefLaserSymmetricCommand_Execute, this.smtCornerReliefLaserSymmetricCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtCornerReliefPunch", this.smtCornerReliefPunchCommand_Execute, this.smtCornerReliefPunchCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtCornerReliefNone", this.smtCornerReliefNoneCommand_Execute, this.smtCornerReliefNoneCommand_Update, true);
            UICommandHelper.SetCommandHandlers("SmtCornerRelief2DOnly", this.smtCornerRelief2DOnlyCommand_Execute, this.smtCornerRelief2DOnlyCommand_Update, true);
        }

        /// <summary>
        /// The checks run from cheapest to most specific, and each failure disables the root button
        /// and returns before base.rootCommand_Update is called: no window or nanometer units, then
        /// no sheet metal manager, then empty geometry or an active unfolded part.
        /// </summary>
        protected override void rootCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            IInteractionWindow window = ActiveWindow;
            if (window is null || IsActiveDesignUnitNanometer())
            {
                command.Enabled = false;
                return;
            }
            if (((IHasSheetMetalManager)window).SheetMetalManager is null)
            {
                command.Enabled = false;
                return;
            }

            // In this disabled case the image is still refreshed, so the button keeps showing the
            // current type while it cannot be used.
            if (UpdateInfo.IsGeometryEmpty || UpdateInfo.IsSheetMetalUnfoldedPartActive)
            {
                UICommand subCommand = this.GetSmtCornerReliefCommand(((IHasSheetMetalManager)window).SheetMetalManager.CurrentCornerReliefType);
                if (subCommand is not null)
                {
                    command.Image = subCommand.Image;
                }
                command.Enabled = false;
                return;
            }


            // As in the branch above, a current type that is absent from GetSmtCornerReliefCommand
            // leaves the last image in place.
            UICommand subCommand2 = this.GetSmtCornerReliefCommand(((IHasSheetMetalManager)window).SheetMetalManager.CurrentCornerReliefType);

            // Only this enabled path refreshes the mini toolbar and calls the base update.
            command.Enabled = true;
            if (subCommand2 is not null)
            {
                command.Image = subCommand2.Image;
            }
            // Runs before the base update, so the mini toolbar label matches the selection on each
            // refresh of the root button.
            this.UpdateMiniToolbar();

            base.rootCommand_Update(sender, e);
        }

        /// <summary>
        /// Each type button's Execute handler looks the same: it passes one fixed type to
        /// TrySetType and ignores the bool it returns.
        /// </summary>
        private void smtCornerReliefDefaultCommand_Execute(object? sender, UICommandEventArgs e)
        {
            this.TrySetType(SheetMetalCornerReliefType.Default);
        }

        /// <summary>
        /// Each type button's Update handler casts the sender to UICommand and leaves visibility,
        /// enabling and checking to UpdateSmtCornerReliefCommand, passing the same type that its
        /// Execute handler applies.
        /// </summary>
        private void smtCornerReliefDefaultCommand_Update(object? sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            this.UpdateSmtCornerReliefCommand(command, SheetMetalCornerReliefType.Default);
        }

        private void smtCornerReliefFilledCommand_Execute(object? sender, UICommandEventArgs e)
        {
            this.TrySetType(SheetMetalCornerReliefType.Filled);
        }

        private void smtCornerReliefFilledCommand_Update(object? sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            this.UpdateSmtCornerReliefCommand(command, SheetMetalCornerReliefType.Filled);
        }

        private void smtCornerReliefSmoothCommand_Execute(object? sender, UICommandEventArgs e)
        {
            this.TrySetType(SheetMetalCornerReliefType.Smooth);
        }

        private void smtCornerReliefSmoothCommand_Update(object? sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            this.UpdateSmtCornerReliefCommand(command, SheetMetalCornerReliefType.Smooth);
        }

        /// <summary>
        /// The Square button applies Linear, and GetSmtCornerReliefCommand maps Linear back to
        /// SmtCornerReliefSquare, so the check state and the image stay consistent.
        /// </summary>
        private void smtCornerReliefSquareCommand_Execute(object? sender, UICommandEventArgs e)
        {
            this.TrySetType(SheetMetalCornerReliefType.Linear);
        }

        private void smtCornerReliefSquareCommand_Update(object? sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            this.UpdateSmtCornerReliefCommand(command, SheetMetalCornerReliefType.Linear);
        }

        private void smtCornerReliefCircularCommand_Execute(object? sender, UICommandEventArgs e)
        {
            this.TrySetType(SheetMetalCornerReliefType.Circular);
        }

        private void smtCornerReliefCircularCommand_Update(object? sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            this.UpdateSmtCornerReliefCommand(command, SheetMetalCornerReliefType.Circular);
        }

        /// <summary>
        /// The Rectangular button applies Arc; Arc maps back to SmtCornerReliefRectangular.
        /// </summary>
        private void smtCornerReliefRectangularCommand_Execute(object? sender, UICommandEventArgs e)
        {
            this.TrySetType(SheetMetalCornerReliefType.Arc);
        }

        private void smtCornerReliefRectangularCommand_Update(object? sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            this.UpdateSmtCornerReliefCommand(command, SheetMetalCornerReliefType.Arc);
        }

        private void smtCornerReliefDiagonalCommand_Execute(object? sender, UICommandEventArgs e)
        {
            this.TrySetType(SheetMetalCornerReliefType.Diagonal);
        }

        private void smtCornerReliefDiagonalCommand_Update(object? sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            this.UpdateSmtCornerReliefCommand(command, SheetMetalCornerReliefType.Diagonal);
        }

        /// <summary>
        /// GetSmtCornerReliefCommand also maps TriangularWithFinalEdgeAlongCorner to this button's
        /// image, but the Update handler compares with Triangular only, so a selection of that
        /// variant leaves this button unchecked.
        /// </summary>
        private void smtCornerReliefTriangularCommand_Execute(object? sender, UICommandEventArgs e)
        {
            this.TrySetType(SheetMetalCornerReliefType.Triangular);
        }

        private void smtCornerReliefTriangularCommand_Update(object? sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            this.UpdateSmtCornerReliefCommand(command, SheetMetalCornerReliefType.Triangular);
        }

        /// <summary>
        /// The Oblong button applies Straight; Straight maps back to SmtCornerReliefOblong.
        /// </summary>
        private void smtCornerReliefOblongCommand_Execute(object? sender, UICommandEventArgs e)
        {
            this.TrySetType(SheetMetalCornerReliefType.Straight);
        }

        private void smtCornerReliefOblongCommand_Update(object? sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            this.UpdateSmtCornerReliefCommand(command, SheetMetalCornerReliefType.Straight);
        }

        private void smtCornerReliefLaserEdgeCommand_Execute(object? sender, UICommandEventArgs e)
        {
            this.TrySetType(SheetMetalCornerReliefType.LaserEdge);
        }

        private void smtCornerReliefLaserEdgeCommand_Update(object? sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            this.UpdateSmtCornerReliefCommand(command, SheetMetalCornerReliefType.LaserEdge);
        }

        private void smtCornerReliefLaserSymmetricCommand_Execute(object? sender, UICommandEventArgs e)
        {
            this.TrySetType(SheetMetalCornerReliefType.LaserSymmetricEdge);
        }

        private void smtCornerReliefLaserSymmetricCommand_Update(object? sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            this.UpdateSmtCornerReliefCommand(command, SheetMetalCornerReliefType.LaserSymmetricEdge);
        }

        /// <summary>
        /// The Punch button applies Rectangle; Rectangle maps back to SmtCornerReliefPunch.
        /// </summary>
        private void smtCornerReliefPunchCommand_Execute(object? sender, UICommandEventArgs e)
        {
            this.TrySetType(SheetMetalCornerReliefType.Rectangle);
        }

        private void smtCornerReliefPunchCommand_Update(object? sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            this.UpdateSmtCornerReliefCommand(command, SheetMetalCornerReliefType.Rectangle);
        }

        /// <summary>
        /// The legacy flag decides what None does: in legacy mode it assigns Filled, otherwise it
        /// removes the selected reliefs.
        /// </summary>
        private void smtCornerReliefNoneCommand_Execute(object? sender, UICommandEventArgs e)
        {
            if (LegacyBehavior.IsLegacy(LegacyBehavior.SmtCornerReliefNoneChange))
            {
                this.TrySetType(SheetMetalCornerReliefType.Filled);
            }
            else
            {
                IInteractionWindow? window = ActiveWindow;
                // TryGetArguments both decides whether anything can be removed and supplies the
                // reliefs; when it fails, nothing runs.
                if (window is not null && Commands.SheetMetal.RemoveSheetMetalCornerReliefCommand.TryGetArguments(window.RootContext, out var reliefs))
                {
                    Session.Current.ExecuteCommand(new Commands.SheetMetal.RemoveSheetMetalCornerReliefCommand(window, reliefs));
                }
            }
        }

        /// <summary>
        /// Mirrors the Execute branch: in legacy mode the button behaves like the Filled button;
        /// otherwise it is enabled only when TryGetArguments would succeed, and its visibility and
        /// check state are left unchanged.
        /// </summary>
        private void smtCornerReliefNoneCommand_Update(object? sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (LegacyBehavior.IsLegacy(LegacyBehavior.SmtCornerReliefNoneChange))
            {
                this.UpdateSmtCornerReliefCommand(command, SheetMetalCornerReliefType.Filled);
            }
            else
            {
                bool enabled = false;
                IInteractionWindow? window = ActiveWindow;
                if (window is not null)
                {
                    enabled = Commands.SheetMetal.RemoveSheetMetalCornerReliefCommand.TryGetArguments(window.RootContext, out _);
                }
                command.Enabled = enabled;
            }
        }

        /// <summary>
        /// Toggles the 2D-only state of the selected reliefs by sending the opposite of their
        /// current state; for example, if Is2DCornerRelief reports true, the modify command is
        /// created with false.
        /// </summary>
        private void smtCornerRelief2DOnlyCommand_Execute(object? sender, UICommandEventArgs e)
        {
            IInteractionWindow? window = ActiveWindow;
            if (window is null)
            {
                return;
            }
            if (window.RootContext is null)
            {
                return;
            }

            bool checkState =
                Commands
                .SheetMetal
                .SheetMetalCornerHelper
                .Is2DCornerRelief(window.RootContext.Selection.Filter<SMT.ISheetMetalCornerRelief>());
            // The whole Selection is passed to the command, although the state was read from its
            // corner reliefs only.
            Session.Current.ExecuteCommand(new Commands.SheetMetal.ModifySheetMetalRelief2DCornerCommand(window, window.RootContext.Selection, !checkState));
        }

        /// <summary>
        /// The button is always visible and enabled whenever geometry exists; its Checked state is
        /// never set, so the current 2D state is not shown on it.
        /// </summary>
        private void smtCornerRelief2DOnlyCommand_Update(object? sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            command.Visible = true;
            command.Enabled = !UpdateInfo.IsGeometryEmpty;
        }

        /// <summary>
        /// Installs a new SmtCornerReliefTool on the active window under the assignment tool
        /// string, using AddOrCommit.
        /// </summary>
        protected override void StartAssignmentTool()
        {
            Commands.SetToolCommand.Execute(ActiveWindow,
                new SmtCornerReliefTool(ActiveWindow),
                assignmentToolString,
                SetToolOperation.AddOrCommit);
        }

        /// <summary>
        /// Resolves the type in two steps: first a type shared by all selected corner reliefs,
        /// then, if that lookup fails, the relief found on a single selected nominal face.
        /// </summary>
        protected override bool TryGetSelectedType(out SheetMetalCornerReliefType type)
        {
            IInteractionWindow? window = ActiveWindow;
            if (window is null)
            {
                return TryGetHelper.Failed(out type);
            }
            if (window.RootContext is null)
            {
                return TryGetHelper.Failed(out type);
            }

            // For example, two selected reliefs that are both Circular give Circular and true
            // without reaching the face fallback.
            if (!window.RootContext.Selection.Filter<SMT.ISheetMetalCornerRelief>().TryGetCommonValue<SMT.ISheetMetalCornerRelief, SheetMetalCornerReliefType>(relief => relief.Type, out type))
            {
                // The fallback covers a selection that holds a face rather than relief objects;
                // GetRelief may return null, which ends in failure.
                if (window.RootContext.SingleSelection is INominalFace face)
                {
                    SMT.ISheetMetalCornerRelief? relief = SMT.SheetMetalCornerRelief.GetRelief(face);
                    if (relief is not null)
                    {
                        type = relief.Type;
                        return true;
                    }
                }
                return TryGetHelper.Failed(out type);
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns false without changing anything when there is no window or root context.
        /// </summary>
        protected override bool TrySetType(SheetMetalCornerReliefType reliefType)
        {
            IInteractionWindow? window = ActiveWindow;
            if (window is null)
            {
                return false;
            }
            if (window.RootContext is null)
            {
                return false;
            }

            // Check for whether there are edgepoint selections for creating default corner reliefs
            if (reliefType == SheetMetalCornerReliefType.Default && SmtToolHelper.TryCreateDefaultCornerReliefFromPoints(window, window.RootContext.FilterSelection<IEdgePoint>()))
            {
                // This early return skips the lines below, so creating defaults from edge points
                // does not change the current type or refresh the mini toolbar.
                return true;
            }

            // The current type is stored after this call whether or not the assignment succeeded,
            // so later Default-from-points or root button images use the last requested type.
            bool result = SmtToolHelper.TrySetCornerReliefs(window, window.RootContext.Selection, reliefType);

            ((IHasSheetMetalManager)window).SheetMetalManager.CurrentCornerReliefType = reliefType;
            // Refreshed here because the selection's type or the current type has just changed.
            this.UpdateMiniToolbar();

            return result;
        }

        /// <summary>
        /// Reads the shared current type that TrySetType writes.
        /// </summary>
        protected override SheetMetalCornerReliefType GetCurrentType()
        {
            return ((IHasSheetMetalManager)ActiveWindow).SheetMetalManager.CurrentCornerReliefType;
        }

        #region Buttons and Shortcuts

        /// <summary>
        /// Visibility comes only from the type's own shown setting, while enabling and checking
        /// depend on the selection.
        /// </summary>
        private void UpdateSmtCornerReliefCommand(UICommand command, SheetMetalCornerReliefType reliefType)
        {
            command.Visible = SheetMetalManager.IsCornerReliefShown(reliefType);

            if (!TryGetSelectedType(out SheetMetalCornerReliefType type))
            {
                // When no common type is found but the selection holds valid corner points, only
                // the Default button is enabled, because TrySetType can create default reliefs
                // from points only for Default.
                if (ActiveWindow is not null && SmtToolHelper.AreValidPointsForCornerRelief(ActiveWindow.RootContext.Selection))
                {
                    command.Enabled = reliefType == SheetMetalCornerReliefType.Default;
                    command.Checked = false;
                }
                else
                {
                    // With no recognisable type, every button is available while there is
                    // geometry, and none is checked.
                    command.Enabled = !UpdateInfo.IsGeometryEmpty;
                    command.Checked = false;
                }

            }
            else
            {
                command.Enabled = !UpdateInfo.IsGeometryEmpty;
                // Exactly the button whose type matches the selected type is checked; for example,
                // a Straight selection checks only the Oblong button.
                command.Checked = type == reliefType;

                // Overrides the enabling above: a selection whose corner reliefs are not valid
                // disables every type button.
                if (!Commands.SheetMetal.SheetMetalCornerHelper.HasValidCornerReliefs(ActiveWindow.RootContext.Selection.Filter<SMT.ISheetMetalCornerRelief>()))
                {
                    command.Enabled = false;
                }  
            }
        }

        /// <summary>
        /// Maps a relief type to the button whose image, text and hint represent it; any type
        /// without a case, and None, returns null.
        /// </summary>
        private UICommand? GetSmtCornerReliefCommand(SheetMetalCornerReliefType reliefType)
        {
            switch (reliefType)
            {
                case SheetMetalCornerReliefType.Default:
                    return UICommandManager.Instance.GetUICommand("SmtCornerReliefDefault");
                case SheetMetalCornerReliefType.Filled:
                    return UICommandManager.Instance.GetUICommand("SmtCornerReliefFilled");
                case SheetMetalCornerReliefType.Smooth:
                    return UICommandManager.Instance.GetUICommand("SmtCornerReliefSmooth");
                case SheetMetalCornerReliefType.Linear:
                    return UICommandManager.Instance.GetUICommand("SmtCornerReliefSquare");
                case SheetMetalCornerReliefType.Circular:
                    return UICommandManager.Instance.GetUICommand("SmtCornerReliefCircular");
                case SheetMetalCornerReliefType.Triangular:
                case SheetMetalCornerReliefType.TriangularWithFinalEdgeAlongCorner:
                    return UICommandManager.Instance.GetUICommand("SmtCornerReliefTriangular");
                case SheetMetalCornerReliefType.Arc:
                    return UICommandManager.Instance.GetUICommand("SmtCornerReliefRectangular");
                case SheetMetalCornerReliefType.Straight:
                    return UICommandManager.Instance.GetUICommand("SmtCornerReliefOblong");
                case SheetMetalCornerReliefType.Diagonal:
                    return UICommandManager.Instance.GetUICommand("SmtCornerReliefDiagonal");
                case SheetMetalCornerReliefType.LaserEdge:
                    return UICommandManager.Instance.GetUICommand("SmtCornerReliefLaserEdge");
                case SheetMetalCornerReliefType.LaserSymmetricEdge:
                    return UICommandManager.Instance.GetUICommand("SmtCornerReliefLaserSymmetric");
                case SheetMetalCornerReliefType.Rectangle:
                    return UICommandManager.Instance.GetUICommand("SmtCornerReliefPunch");
                default:
                    return null;
            }
        }

        /// <summary>
        /// The mini toolbar root shows the selected type and falls back to the stored current type
        /// when the selection has none.
        /// </summary>
        private void UpdateMiniToolbar()
        {
            IInteractionWindow? window = InteractionWindow.ActiveWindow;
            if (window is null)
            {
                return;
            }
            if (!TryGetSelectedType(out var reliefType))
            {
                reliefType = ((IHasSheetMetalManager)window).SheetMetalManager.CurrentCornerReliefType;
            }
            UICommand? command = this.GetSmtCornerReliefCommand(reliefType);
            UICommand miniToolBarRootCommand = UICommandManager.Instance.GetUICommand("CornerReliefMiniToolBarRoot");
            // Only Text and Hint are compared, and the image is copied with them; the size is
            // recalculated only when they change, which avoids a resize on every refresh.
            if (miniToolBarRootCommand.Text != command.Text || miniToolBarRootCommand.Hint != command.Hint)
            {
                miniToolBarRootCommand.Image = command.Image;
                miniToolBarRootCommand.Text = command.Text;
                miniToolBarRootCommand.Hint = command.Hint;
                window.RecalcMiniToolbarSize();
            }
        }

        #endregion
    }
}
