using System.Drawing;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tool options of the mesh fix sharps tool: the edge and vertex angles, each behind the check
    /// box of the command that turns that search on (AdditiveMfgFixSharpsFindEdges,
    /// AdditiveMfgFixSharpsFindVertices), then the convex and concave check boxes, as the HUD
    /// groups lay them out.
    /// </summary>
    internal sealed class MeshFixSharpsOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly IInputOptionWithCheck maxEdgeAngleInput;
        private readonly IInputOptionWithCheck maxVertexAngleInput;

        public MeshFixSharpsOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            SubItems.Add(CreateLabel(() => Properties.Resources.MeshFixSharpsToolOptionsFindLabel));
            maxEdgeAngleInput = CreateSelfContainedCheckBoxTextInput(SubItems, OptionValueType.Angle, handler, 0, "AdditiveMfgFixSharpsFindEdges");
            maxVertexAngleInput = CreateSelfContainedCheckBoxTextInput(SubItems, OptionValueType.Angle, handler, 1, "AdditiveMfgFixSharpsFindVertices");
            SubItems.Add(CreateLabel(() => Properties.Resources.MeshFixSharpsToolOptionsConvexityLabel));
            SubItems.Add(CreateCheckBox("AdditiveMfgFixSharpsFindConcave"));
            SubItems.Add(CreateCheckBox("AdditiveMfgFixSharpsFindConvex"));
        }

        protected override string HeaderText
        {
            get { return Properties.Resources.MeshFixSharpsToolOptionsHeaderText; }
        }

        protected override Image HeaderImage
        {
            get { return Properties.ImageResources.AdditiveMfgFixSharps16; }
        }

        public IInputOptionWithCheck MaxEdgeAngleInput
        {
            get { return maxEdgeAngleInput; }
        }

        public IInputOptionWithCheck MaxVertexAngleInput
        {
            get { return maxVertexAngleInput; }
        }
    }
}
