/*
 * Makes an options group with one check box for the MeasureToolDisplayExtents command, shown under
 * the general options header and icon. The static constructor registers that temporary command
 * with the overall-dimensions label once, before any instance exists. So the command is in place
 * when the constructor adds the check box by name.
 */
using System.Windows.Forms;
using OblaLio.Journal;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;
using System.Drawing;

namespace OblaLio.UserInterface
{
    class MassPropertiesToolOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly ICheckBoxOption showProjectedAreaCheckBox;
        static MassPropertiesToolOptionsPanelGroup()
        {
            UICommandHelper.CreateTemporaryCommand("MeasureToolDisplayExtents",
              Resources.MassPropertiesOverallDimCheckbox, null, null, null);
        }

        /// <summary>
        /// Shows the check box of the overall dimensions command the static constructor creates.
        /// </summary>
        public MassPropertiesToolOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasToolOptions tool)
            : base(panel)
        {
            SubItems.Add(CreateCheckBox("MeasureToolDisplayExtents"));
        }

        protected override string HeaderText
        {
            get { return Resources.GeneralOptionsGroup; }
        }

        protected override Image HeaderImage
        {
            get { return ImageResources.ToolOptionsHeader16; }
        }
    }
}
