/*
 * Builds the split-face tool's options group on the given panel: the constructor creates a group
 * builder that adds one check box, initially unchecked, and supplies the group's header text and
 * image from resources. The builder object itself is not kept.
 */
using OblaLio.Properties;
using OblaLio.Commands;
using OblaLio.Geometry;
using System.Drawing;

namespace OblaLio.UserInterface
{
    internal class SplitFaceToolOptionsPanel
    {
        public SplitFaceToolOptionsPanel(IDynamicToolOptionsPanel panel)
        {
            new SplitFaceOptionsPanelGroup(panel);
        }

        private class SplitFaceOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public SplitFaceOptionsPanelGroup(IDynamicToolOptionsPanel panel)
                : base(panel)
            {
                ICheckBoxOption checkBoxOption = CreateCheckBox("SplitFaceToolMakeCurves", false);
                SubItems.Add(checkBoxOption);
            }

            protected override string HeaderText
            {
                get { return Resources.GeneralOptionsGroup; }
            }

            protected override System.Drawing.Image HeaderImage
            {
                get { return ImageResources.SplitFace; }
            }
        }

    }
}
