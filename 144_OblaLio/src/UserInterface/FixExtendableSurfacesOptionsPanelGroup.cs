using Image = System.Drawing.Image;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Fix options of the extendable-surfaces fix tool: merging the extended faces and trimming a
    /// corner on one side, the check boxes of the commands FixExtendableSurfacesHandler binds.
    /// Merging starts off, as the scripting FixExtendableSurfacesOptions leaves it.
    /// </summary>
    internal sealed class FixExtendableSurfacesOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public FixExtendableSurfacesOptionsPanelGroup(IDynamicToolOptionsPanel panel)
            : base(panel)
        {
            SubItems.Add(CreateCheckBox("CaeFixExtendDoMerge"));
            SubItems.Add(CreateCheckBox("CaeFixExtendTrimCornerOneSide"));
        }

        protected override string HeaderText
        {
            get { return Properties.Resources.FindFixToolFixOptionsGroup; }
        }

        protected override Image HeaderImage
        {
            get { return Properties.ImageResources.FixOptionsHeader16; }
        }

        public bool IsDoMerge { get; set; }
    }
}
