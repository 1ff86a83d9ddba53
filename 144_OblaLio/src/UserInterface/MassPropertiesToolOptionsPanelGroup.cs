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
        /// <summary>
        /// A static constructor runs once, so the temporary command is created once however many
        /// groups are built.
        /// </summary>
        static MassPropertiesToolOptionsPanelGroup()
        {
            UICommandHelper.CreateTemporaryCommand("MeasureToolDisplayExtents",
              Resources.MassPropertiesOverallDimCheckbox, null, null, null);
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
