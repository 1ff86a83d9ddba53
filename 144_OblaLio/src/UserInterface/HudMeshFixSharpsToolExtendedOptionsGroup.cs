/*
 * Builds the mesh fix-sharps extended HUD group with check-box angle inputs for sharp edges and
 * sharp vertices. DoSetValues loads both from the handler, and a change copies both into the
 * handler's options group before the handler's own change handler runs.
 */
using System;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    internal sealed class HudMeshFixSharpsToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly MeshFixSharpsHandler handler;

        public double? initialValue;
        public ICheckBoxOption sharpEdgesCheckBoxInput;
        public IInputOptionWithCheck sharpEdgesTextInput;
        public ICheckBoxOption sharpVerticesCheckBoxInput;
        public IInputOptionWithCheck sharpVerticesTextInput;

        public HudMeshFixSharpsToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, MeshFixSharpsHandler handler)
            : base(extendedOptionsPanel)
        {
            this.handler = handler;
        }

        protected override string HeaderText => string.Empty;

        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
        {
            while (true)
            {
                int i  = 0;
                var group = extendedOptionsPanel.CreateGroup();
                var itemContainer = group.CreateItemContainer();
                // Each input gets its own horizontal container; both containers are stacked inside
                // itemContainer and shown indented.
                var itemContainerEdges = group.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
                // The edge input takes index 0 and the vertex input index 1.
                this.sharpEdgesTextInput = CreateSelfContainedCheckBoxTextInput(itemContainerEdges.SubItems, OptionValueType.Angle, handler, i++, "AdditiveMfgFixSharpsFindEdges");

                var itemContainerVertices = group.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
                this.sharpVerticesTextInput = CreateSelfContainedCheckBoxTextInput(itemContainerVertices.SubItems, OptionValueType.Angle, handler, i++, "AdditiveMfgFixSharpsFindVertices");
                itemContainer.SubItems.AddRange(new IOption[] { itemContainerEdges, itemContainerVertices });
                base.SubItems.Add(CreateIndentedContainer(itemContainer));
                break;
            }
        }

        /// <summary>
        /// Loads the handler's stored edge and vertex angles; AddInputControls must run first to
        /// create the inputs.
        /// </summary>
        public void DoSetValues()
        {
            this.sharpEdgesTextInput.SetValue(handler.MaxEdgeAngle);
            this.sharpVerticesTextInput.SetValue(handler.MaxVertexAngle);
        }
        /// <summary>
        /// Both values are copied before the handler's change handler runs, so it sees the new edge
        /// and vertex angles together.
        /// </summary>
        public void OptionsGroup_ValueChanged(object sender, EventArgs e)
        {
            while (true)
            {
                handler.OptionsGroup.MaxEdgeAngleInput.SetValue(sharpEdgesTextInput.Value);
                handler.OptionsGroup.MaxVertexAngleInput.SetValue(sharpVerticesTextInput.Value);
                handler.optionsGroup_ValueChanged(sender, e);
                break;
            }
        }
    }
}
