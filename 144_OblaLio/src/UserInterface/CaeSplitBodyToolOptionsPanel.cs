/*
 * Builds the split-body tool options: the constructor creates a nested group against the given
 * panel, with a general-options header and image, and keeps no reference to it. The group's only
 * item is a check box for the "IntersectMergeBodies" command, whose handlers CaeSplitBodyHandler
 * registers.
 */
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Ribbon;

namespace OblaLio.UserInterface
{
    internal class CaeSplitBodyToolOptionsPanel
    {
        public CaeSplitBodyToolOptionsPanel(IDynamicToolOptionsPanel panel)
        {
            new SplitBodyOptionsPanelGroup(panel);
        }

        class SplitBodyOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public SplitBodyOptionsPanelGroup(IDynamicToolOptionsPanel panel)
                : base(panel)
            {
                SubItems.Add(CreateCheckBox("IntersectMergeBodies"));
            }

            protected override string HeaderText
            {
                get { return Resources.GeneralOptionsGroup; }
            }

            protected override Image HeaderImage
            {
                get { return Properties.ImageResources.SplitBodies; }
            }
        }
    }
}
