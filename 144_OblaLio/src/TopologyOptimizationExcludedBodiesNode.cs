/*
 * Tree node for the bodies excluded from topology optimization. It shows a fixed resource label,
 * empty editable and display values, and an extra cell that hosts a selection button. The button
 * is bound to a UI command named from the settings' persistent id, and that command's execute and
 * update handlers belong to the special results module. When the node is disposed, the handlers
 * are unregistered, the command is unbound and removed, and the button is disposed.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using OblaLio.Properties;
using OblaLio.UICommands;
using System;
using System.Drawing;

namespace OblaLio
{
    /// <summary>
    /// Node for list of bodies excluded from Topology Optimization
    /// </summary>
    internal class TopologyOptimizationExcludedBodiesNode : TopologyOptimizationNodeBase
    {
        private Cell selectionBodiesCell;
        private ButtonItem selectBtn;


        public TopologyOptimizationExcludedBodiesNode(ITopologyOptimizationData settings) : base(settings, false)
        {
            // Builds the cell in the constructor, so the button and its command exist as soon as
            // the node is constructed.
            CreateSelectBodiesCell();
        }

        // Implementation of GetLabel
        public override string GetLabel()
        {
            return Resources.TopologyOptimizationExcludedBodiesNode;
        }

        // The editable label is empty
        protected override string Label
        {
            get { return String.Empty; }
        }

        // The label of the hyperlink cell is empty
        protected override string DisplayValue
        {
            get { return String.Empty; }
        }

        private void CreateSelectBodiesCell()
        {
            selectBtn = CreateSelectionButton();

            selectionBodiesCell = new Cell();
            Cells.Add(selectionBodiesCell);

            selectionBodiesCell.HostedItem = selectBtn;
        }

        /// <summary>
        /// A 14-pixel copy of the select tool image, made on first access and shared by every
        /// instance of this node.
        /// </summary>
        private static Image resizedSelectImage;
        private static Image ResizedSelectImage
        {
            get
            {
                if (resizedSelectImage == null)
                {
                    resizedSelectImage = TopologyOptimizationNodeHelper.ResizeImage(ImageResources.x_SelectTool32, 14);
                }

                return resizedSelectImage;
            }
        }
        private ButtonItem CreateSelectionButton()
        {
            // Padding of -1 on both axes fits the small image into the tree cell.
            var excludeBodiesBtn = new ButtonItem() { Image = ResizedSelectImage, ImagePaddingVertical = -1, ImagePaddingHorizontal = -1 };

            // The command name joins the definition's persistent id with a fixed suffix, which
            // ties the command to one topology optimization definition.
            var cmd = UICommandHelper.
                CreateInvariantCommand(settings.Definition.PersistentId + "_ExcludeBodies",
                                       Resources.TopoOptExcludeBodiesButtonText, ResizedSelectImage,
                                       Resources.TopoOptExcludeBodiesButtonHint, null);
            cmd.DisabledHint = Resources.TopoOptExcludeBodiesButtonDisabledHint;

            // The final true registers the handlers; the Disposed handler passes false with the
            // same pair to unregister them.
            UICommandHelper.SetCommandHandlers(cmd,
                MainForm.Instance.SpecialResults.topoOptExcludeBodiesCommand_Execute,
                MainForm.Instance.SpecialResults.topoOptExcludeBodiesCommand_Update, true);

            UICommandManager.Instance.SetUICommand(excludeBodiesBtn, cmd);

            // Captures cmd and the button, so exactly the objects made here are released when the
            // node is disposed.
            Disposed += (o, e) =>
            {
                UICommandHelper.SetCommandHandlers(cmd, MainForm.Instance.SpecialResults.
                                                        topoOptExcludeBodiesCommand_Execute,
                                                         MainForm.Instance.SpecialResults.
                                                         topoOptExcludeBodiesCommand_Update, false);

                UICommandManager.Instance.UnsetUICommand(excludeBodiesBtn);
                UICommandManager.Instance.UICommands.Remove(cmd);
                excludeBodiesBtn.Dispose();
            };

            return excludeBodiesBtn;
        }

    }
}
