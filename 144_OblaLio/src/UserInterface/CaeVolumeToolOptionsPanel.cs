/*
 * Adds a volume tool options panel that holds one options group with a single integer preview
 * slider. The constructor builds the nested group from the dynamic panel and the active-state
 * source, and PreviewSlider hands out the group's slider. The group creates the slider, adds it to
 * its SubItems, and supplies its header text and image from resources.
 */
using System.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Custom Volume Extraction Tool Panel
    /// </summary>
    public partial class CaeVolumeToolOptionsPanel
    {
        private readonly VolumeToolOptionsPanelGroup @group;

        public CaeVolumeToolOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive hasIsActive)
        {
            group = new VolumeToolOptionsPanelGroup(panel, hasIsActive);
        }

        public ISliderOption<int> PreviewSlider
        {
            get { return group.PreviewSlider; }
        }

        private sealed partial class VolumeToolOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
           private readonly ISliderOption<int> previewSliderItem;

            public VolumeToolOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive hasIsActive)
                : base(panel)
            {
                // The slider takes its active state from hasIsActive; the 0 argument is passed
                // through to CreateSlider as given.
                previewSliderItem = CreateSlider(hasIsActive, 0);
                // Adding the slider to SubItems is what puts it into the group's item list;
                // PreviewSlider only returns the reference.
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

            protected override Image HeaderImage
            {
                get { return Properties.ImageResources.ToolOptionsHeader16; }
            }
        }
    }
}
