/*
 * Adds a parts selection tree for a table edit tool to a dynamic tool options panel. The
 * constructor stores the tool and builds the nested group, whose own constructor creates the tree
 * and adds it to its SubItems. It then passes that group to the panel through AddGroupItems.
 * PartsTree on the outer class forwards to the group's tree.
 */
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal partial class TableEditToolBOMOptionsPanel
    {
        public DrawingModelSelectionTree PartsTree
        {
            get
            {
                return this.optionsGroup.PartsTree;
            }
        }

        public TableEditToolBOMOptionsPanel(IDynamicToolOptionsPanel panel, TableEditTool tool)
        {
            this.tool = tool;
            // The group is built before AddGroupItems, so the panel receives it with its tree
            // already added.
            this.optionsGroup = new TableEditToolBOMOptionsPanel.TableEditToolBOMOptionsPanelGroup(this);
            panel.AddGroupItems(new object[]
            {
                this.optionsGroup
            });
        }
        private readonly TableEditTool tool;
        private readonly TableEditToolBOMOptionsPanel.TableEditToolBOMOptionsPanelGroup optionsGroup;

        private partial class TableEditToolBOMOptionsPanelGroup : DynamicToolOptionsPanelGroup
        {
            private readonly TableEditToolBOMOptionsPanel panel;
            private readonly DrawingModelSelectionTree partsTree;

            public TableEditToolBOMOptionsPanelGroup(TableEditToolBOMOptionsPanel panel)
            {
                this.panel = panel;
                // CreateTree fills partsTree through its out parameter and returns the item placed
                // in SubItems, so the field and the shown item are the same tree.
                SubItems.Add(CreateTree(200, out this.partsTree));
            }

            public DrawingModelSelectionTree PartsTree
            {
                get
                {
                    return this.partsTree;
                }
            }

            protected override string HeaderText
            {
                get
                {
                    return Resources.DrawingModelSelectionToolOptionsGroup;
                }
            }
        }
    }
}
