/*
 * Builds the options panel for the split-bodies tool as two header groups on one shared dynamic
 * panel, and shows the mesh group only when the design holds meshes. Update reads the active
 * design context through the window's root context and sets the mesh group's visibility from
 * whether any mesh sits under the root part; with no active design context it returns and leaves
 * visibility as it was.
 */
using System.Linq;
using OblaLio.Properties;

#nullable enable
namespace OblaLio.UserInterface
{
    internal partial class SplitBodyToolOptionsPanel
    {
        private SplitBodyToolOptionsPanelGroup bodyGroup;
        private SplitMeshToolOptionsPanelGroup meshGroup;

        public SplitBodyToolOptionsPanel(IDynamicToolOptionsPanel panel)
        {
            this.bodyGroup = new SplitBodyToolOptionsPanelGroup(panel);
            this.meshGroup = new SplitMeshToolOptionsPanelGroup(panel);
        }

        public void Update(IInteractionWindow window)
        {
            // The window must implement IHasRootContext, or this cast throws InvalidCastException.
            IDesignContext activeContext = ((IHasRootContext) window).RootContext.GetActiveContext<IDesignContext>();
            if (activeContext == null)
                return;
            // Any stops at the first mesh found, so the whole child tree is walked only when there
            // are no meshes.
            bool hasMesh = activeContext.RootPart.WalkChildren<IMesh>().Any<IMesh>();
            this.meshGroup.Visible = hasMesh;
        }

        private sealed partial class SplitBodyToolOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public SplitBodyToolOptionsPanelGroup(IDynamicToolOptionsPanel panel)
                : base(panel)
            {
            }

            protected override string HeaderText => Resources.GeneralOptionsGroup;

            protected override System.Drawing.Image HeaderImage => ImageResources.SplitBodies;
        }

        private sealed partial class SplitMeshToolOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public SplitMeshToolOptionsPanelGroup(IDynamicToolOptionsPanel panel)
                : base(panel)
            {
            }

            protected override string HeaderText => Resources.GeneralOptionsGroup;

            protected override System.Drawing.Image HeaderImage => ImageResources.SplitBodies;
        }
    }
}
