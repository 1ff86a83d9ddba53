/*
 * Options panel holding one general-options group that contains a single integer slider, which the
 * panel re-exposes as PreviewSlider.
 */
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal partial class SpecialResultsVolumeToolOptionsPanel
    {
        /// <summary>
        /// The panel's only group, built once in the constructor and never replaced.
        /// </summary>
        private readonly VolumeToolOptionsPanelGroup group;

        public SpecialResultsVolumeToolOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive hasIsActive)
        {
            group = new VolumeToolOptionsPanelGroup(panel, hasIsActive);
        }

        private sealed partial class VolumeToolOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly ISliderOption<int> previewSliderItem;

            public VolumeToolOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive hasIsActive)
                : base(panel)
            {
                // The slider is created with the same IHasIsActive that was passed to the panel
                // and is added to the group's sub-items, so it shows under the general-options
                // header.
                previewSliderItem = CreateSlider(hasIsActive, 0);
                SubItems.Add(previewSliderItem);
            }

            public ISliderOption<int> PreviewSlider
            {
                get { return previewSliderItem; }
            }

            protected override string HeaderText
            {
                get { return Properties.Resources.GeneralOptionsGroup; }
            }
            protected override System.Drawing.Image HeaderImage
            {
                get { return Properties.ImageResources.ToolOptionsHeader16; }
            }
        }

        public ISliderOption<int> PreviewSlider
        {
            get
            {
                return group.PreviewSlider;
            }
        }
    }
}
