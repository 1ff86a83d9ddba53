/*
 * Builds two option panels for mesh tools, each with an empty header. One holds a single check
 * box, tied by name to the MeshConvertKeepOriginalBodies command. The other holds a drop-down list
 * of the two detach commands. Each builder is constructed with its handler, and the caller then
 * passes a panel to AddInputControls, which creates a group in it and fills that group. The detach
 * list reads the handler's Manifold flag at that moment to choose its first selected entry.
 */
using System;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    //<ToolGuideButtonGroup>
    internal sealed class HudMeshConvertToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private MeshConvertHandler handler;

        public HudMeshConvertToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, MeshConvertHandler handler)
            : base(extendedOptionsPanel, null, null, null, null)
        {
            this.handler = handler;
        }

        /// <summary>
        /// Returns an empty string, so the group carries no header text of its own.
        /// </summary>
        protected override string HeaderText
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Creates a new group in the given panel, with a horizontal container inside it that holds
        /// the keep-original check box.
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
        {
            var panel = extendedOptionsPanel.CreateGroup(true);

            var container = panel.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            container.SubItems.Add(base.CreateCheckBox("MeshConvertKeepOriginalBodies", false));
            panel.SubItems.Add(container);
        }
    }
    //</ToolGuideButtonGroup>

    //<ToolGuideButtonGroup_Split>
    internal sealed partial class HudMeshDetachPiecesToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private MeshDetachPiecesHandler handler;

        protected override string HeaderText
        {
            get
            {
                return string.Empty;
            }
        }

        private readonly UICommand detachPiecesOverConnectedCommand;
        private readonly UICommand detachPiecesConnectedLocalCommand;


        public HudMeshDetachPiecesToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, MeshDetachPiecesHandler handler)
            : base(extendedOptionsPanel, null, null, null, null)
        {
            this.handler = handler;
            // These two names are the same ones MeshDetachPiecesHandler registers its detach
            // Execute and Update handlers under, so the list entries and that handler's option
            // switch share one set of commands.
            detachPiecesOverConnectedCommand = UICommandManager.Instance.GetUICommand("MeshDetachManifold");
            detachPiecesConnectedLocalCommand = UICommandManager.Instance.GetUICommand("MeshDetachConnected");
        }

        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
        {
            var panel = extendedOptionsPanel.CreateGroup(true);

            // create a list input that contains the existing commands
            var comboCommands = new System.Collections.ObjectModel.Collection<UICommand>
            {
                detachPiecesOverConnectedCommand,
                detachPiecesConnectedLocalCommand,
            };

            // the combo input will display the images, the tooltip text, and perform the command
            var commandListInput = panel.CreateCommandListInput(
                panel.SubItems,
                () => string.Empty,
                comboCommands,
                handler,
                0,
                0,
                false);
            // The list is filled with the same two commands, and then its selection is set from
            // handler.Manifold. Following the order of comboCommands, true selects index 0
            // (manifold) and false selects index 1 (connected).
            commandListInput.UpdateItems(comboCommands);
            if (handler.Manifold)
                commandListInput.UpdateIndex(comboCommands.IndexOf(detachPiecesOverConnectedCommand));
            else
                commandListInput.UpdateIndex(comboCommands.IndexOf(detachPiecesConnectedLocalCommand));
        }

    }
    //</ToolGuideButtonGroup_Split>
}
