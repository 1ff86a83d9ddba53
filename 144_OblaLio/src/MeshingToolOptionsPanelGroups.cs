/*
 * Two tool options panel groups that differ only in their header: each passes its panel to the
 * base builder unchanged and overrides HeaderText and HeaderImage to return a string and a
 * 16-pixel image from the project's resource classes.
 */
namespace OblaLio
{
    /// <summary>
    /// This is the mesh operation general options
    /// </summary>
    class GeneralOptionsPanelGroup : UserInterface.DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// The panel is handed straight to the base builder; this class adds no state of its own.
        /// </summary>
        public GeneralOptionsPanelGroup(UserInterface.IDynamicToolOptionsPanel panel)
            : base(panel)
        {
        }

        protected override string HeaderText
        {
            get
            {
                return Properties.Resources.MeshingGeneralOptionsPanelGroupHeaderText;
            }
        }

        protected override System.Drawing.Image HeaderImage
        {
            get
            {
                return Properties.ImageResources.ToolOptionsHeader16;
            }
        }
    }

    /// <summary>
    /// This is the direct mesh options
    /// </summary>
    class DirectMeshOptionsPanelGroup : UserInterface.DynamicToolOptionsPanelGroupBuilder
    {
        public DirectMeshOptionsPanelGroup(UserInterface.IDynamicToolOptionsPanel panel)
            : base(panel)
        {
        }

        protected override string HeaderText
        {
            get
            {
                return Properties.Resources.DirectMeshOptionsPanelGroupHeaderText;
            }
        }

        protected override System.Drawing.Image HeaderImage
        {
            get
            {
                // Unlike the general group, which uses ToolOptionsHeader16, this group takes its
                // header image from AmiSolidOptions16.
                return Properties.ImageResources.AmiSolidOptions16;
            }
        }
    }
}
