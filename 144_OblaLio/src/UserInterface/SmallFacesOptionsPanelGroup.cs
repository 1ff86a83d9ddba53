using Image = System.Drawing.Image;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Find options of the small-faces fix tool: the largest area and the largest sliver width,
    /// each behind the check box of the command that turns that search on (CaeFixSmallFacesFindByArea,
    /// CaeFixSmallFacesFindSlivers), as the HUD copy lays them out.
    /// </summary>
    internal sealed class SmallFacesOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly IInputOptionWithCheck areaInput;
        private readonly IInputOptionWithCheck widthInput;

        public SmallFacesOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            areaInput = CreateSelfContainedCheckBoxTextInput(SubItems, OptionValueType.Area, handler, 0, "CaeFixSmallFacesFindByArea");
            widthInput = CreateSelfContainedCheckBoxTextInput(SubItems, OptionValueType.Distance, handler, 1, "CaeFixSmallFacesFindSlivers");
        }

        protected override string HeaderText
        {
            get { return Properties.Resources.FindFixToolFindOptionsGroup; }
        }

        protected override Image HeaderImage
        {
            get { return Properties.ImageResources.FindOptionsHeader16; }
        }

        public IInputOptionWithCheck AreaInput
        {
            get { return areaInput; }
        }

        public IInputOptionWithCheck WidthInput
        {
            get { return widthInput; }
        }
    }
}
