/*
 * Builds a tool options panel whose only group holds a model selection tree, and hands that tree
 * out through the panel. The nested group creates the tree and keeps it, and the outer panel
 * registers the group and forwards the tree through its own property.
 */
namespace OblaLio.UserInterface
{
    using OblaLio.Geometry;
    using OblaLio.SessionCore;
    using System.Windows.Forms;

    internal partial class AddGeneralViewToolOptionsPanel : DynamicToolOptionsPanel
    {
        #region Nested type: AddGeneralViewToolOptionsPanelGroup

        private partial class AddGeneralViewToolOptionsPanelGroup : DynamicToolOptionsPanelGroup
        {
            private readonly DrawingModelSelectionTree partsTree;

            /// <summary>
            /// The group holds the model tree only, built as the BOM table tool's group builds its
            /// own.
            /// </summary>
            public AddGeneralViewToolOptionsPanelGroup(IInteractionWindow window)
            {
                // CreateTree fills partsTree through its out parameter while its result is added
                // to the group's items, so the field is set before the constructor returns.
                SubItems.Add(CreateTree(200, out this.partsTree));
            }

            public DrawingModelSelectionTree PartsTree
            {
                get
                {
                    return partsTree;
                }
            }

            protected override string HeaderText
            {
                get
                {
                    return Properties.Resources.DrawingModelSelectionToolOptionsGroup;
                }
            }
        }

        #endregion

        private readonly AddGeneralViewToolOptionsPanelGroup optionsGroup;

        public AddGeneralViewToolOptionsPanel(IInteractionWindow window)
        {
            optionsGroup = new AddGeneralViewToolOptionsPanelGroup(window);
            // The group is registered right after it is built, so the tree already exists when
            // PartsTree is first read.
            AddGroupItems(optionsGroup);
        }

        public DrawingModelSelectionTree PartsTree
        {
            get
            {
                return optionsGroup.PartsTree;
            }
        }
    }
}
