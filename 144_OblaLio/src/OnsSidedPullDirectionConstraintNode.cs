/*
 * Tree node for the one-sided pull direction constraint that adds an extra cell hosting a flip
 * button. Every change it makes goes through SetOneSidedPullDirection on the session manager with
 * this node's settings. This covers setting a direction from the selection, setting an explicit
 * direction, and flipping, which negates the current direction. The flip command's handlers are
 * registered when the button is created and removed again when the node is disposed.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;
    using OblaLio.Geometry;
    using OblaLio.Properties;
    using OblaLio.UICommands;
    using OblaLio.UserInterface;
    using OblaLio.SpecialResultsFoundation.TopologyOptimization;

    /// <summary>
    /// Represents a node in a <see cref="Tree"/> that displays the one-sided pull direction constraint values.
    /// </summary>
    internal class OnsSidedPullDirectionConstraintNode : PullDirectionConstraintNode
    {
        private Cell flipDirCell;
        private ButtonItem flipDirBtn;

        /// <summary>
        /// Initializes a new instance of the <see cref="OnsSidedPullDirectionConstraintNode"/> class.
        /// </summary>
        /// <param name="constraintData">The constraint data for this node.</param>
        /// <param name="settings">The settings for Topology Optimization.</param>
        public OnsSidedPullDirectionConstraintNode(
            IConstraintData constraintData,
            ITopologyOptimizationData settings)
            : base(constraintData, settings)
        {
            // Runs after the base constructor, so the flip cell is appended after any cells the
            // base node adds.
            this.CreateFlipDirectionCell();
        }

        /// <inheritdoc />
        public override string GetLabel()
        {
            return Resources.TopologyOptimizationOneSidedPullDirection + ":";
        }

        /// <inheritdoc />
        protected override void ExecuteSetDirectionFromSelection()
        {
            // When no direction can be taken from the selection, the constraint is left unchanged.
            if (!this.TryGetDirectionFromSelection(out var dir))
            {
                return;
            }

            TopologyOptimizationSessionManager.Instance.SetOneSidedPullDirection(this.settings, dir);
        }

        private void CreateFlipDirectionCell()
        {
            this.flipDirBtn = this.CreateFlipDirectionButton();

            // The cell is added to the node before the button is hosted in it.
            this.flipDirCell = new Cell();
            this.Cells.Add(this.flipDirCell);
            this.flipDirCell.HostedItem = this.flipDirBtn;
        }

        /// <summary>
        /// Creates the flip direction button.
        /// </summary>
        /// <returns>The button.</returns>
        protected ButtonItem CreateFlipDirectionButton()
        {
            ButtonItem flipDirBtn = new ButtonItem();
            flipDirBtn.Image = ImageResources.PullDirection16;
            flipDirBtn.ImagePaddingVertical = -1;
            flipDirBtn.ImagePaddingHorizontal = -1;

            // The command id combines the definition's persistent id with "_Flip", so nodes for
            // different definitions get distinct commands.
            var cmd = UICommandHelper.CreateInvariantCommand(
                $"{this.settings.Definition.PersistentId}_Flip",
                Resources.FlipPullDirConstraintCommandText,
                ImageResources.PullDirection16,
                Resources.FlipPullDirConstraintCommandText,
                null);

            UICommandManager.Instance.SetUICommand(flipDirBtn, cmd);
            // The true argument attaches Execute as the handler. The Disposed handler below passes
            // false to detach it, unsets the button's command, removes the command from the
            // manager and disposes the button, which this node owns.
            UICommandHelper.SetCommandHandlers(cmd, this.Execute, null, true);

            this.Disposed +=
                (o, e) =>
            {
                UICommandHelper.SetCommandHandlers(cmd, this.Execute, null, false);
                UICommandManager.Instance.UnsetUICommand(flipDirBtn);
                UICommandManager.Instance.UICommands.Remove(cmd);
                flipDirBtn.Dispose();
            };

            return flipDirBtn;
        }

        private void Execute(object sender, UICommandEventArgs e)
        {
            // Clicks with no active interaction window are ignored.
            if (InteractionWindow.ActiveWindow == null)
            {
                return;
            }

            // Flipping sends the negated current direction, so a direction of (0, 0, 1) becomes
            // (0, 0, -1). Any other constraint kind throws.
            if (this.PullDirectionConstraint is OneSidedPullDirectionConstraint opdConstraint)
            {
                // Flip the direction
                TopologyOptimizationSessionManager.Instance.SetOneSidedPullDirection(this.settings, -opdConstraint.GetDirection());
            }
            else
            {
                throw new InvalidOperationException("Pull Direction Constraint is not one-sided.");
            }
        }

        /// <inheritdoc />
        protected override void SetPullDir(Direction? direction)
        {
            // The direction must be non-null: reading Value on an empty nullable throws
            // InvalidOperationException.
            TopologyOptimizationSessionManager.Instance.SetOneSidedPullDirection(this.settings, direction.Value);
        }
    }
}
