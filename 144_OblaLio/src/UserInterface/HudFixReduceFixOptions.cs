/*
 * Builds a HUD copy of the fix slider. AddInputControls puts a label, a slider seeded at 19 and a
 * grid icon into a new group of the given panel. hudAreaSliderItem_ValueChanged picks the icon key
 * by value band and copies the value into the handler's fixOptionsGroup slider. That method is
 * public and is not subscribed in this class, so whatever wires it must do so after
 * AddInputControls has created the slider and icon it reads.
 */
using System;
using OblaLio;
using OblaLio.UserInterface;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    sealed class HudFixReduceFixOptions : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Stored only for the value write-through in the change method; it also serves as the
        /// slider's owner in CreateSlider.
        /// </summary>
        private FixReduceHandler handler;

        public ISliderOption<int> hudAreaSliderItem;
        private ILabelOption hudSliderLabelItem;
        public IImageOption hudSliderImage;

        public HudFixReduceFixOptions(IDynamicToolOptionsPanel optionsPanel, FixReduceHandler handler) : base(optionsPanel)
        {
            this.handler = handler;
        }

        public void AddInputControls(IDynamicToolOptionsPanel extend)
        {
            IDynamicToolOptionsPanelGroup innerGroup = extend.CreateGroup(true);

            IOptionGroup labelContainer =
                CreateItemContainer(OptionGroupOrientation.Vertical, false);

            hudSliderLabelItem = CreateLabel(() => Properties.Resources.RelaxPanelSliderTitle);
            labelContainer.SubItems.Add(hudSliderLabelItem);
            labelContainer.SubItems.Add(CreateVerticalSpacer(3));

            IOptionGroup sliderContainer;
            sliderContainer = innerGroup.CreateItemContainer(OptionGroupOrientation.Horizontal, false);

            hudAreaSliderItem = innerGroup.CreateSlider(handler, 0);
            hudAreaSliderItem.Value = 19;

            // Starts with no image and the Grid3Icon key, matching the seed value 19, which falls
            // in the 10–19 band.
            hudSliderImage = innerGroup.CreateImage(null, "Grid3Icon");
            hudSliderImage.ImageKey = "Grid3Icon";

            sliderContainer.SubItems.Add(hudSliderImage);
            sliderContainer.SubItems.Add(hudAreaSliderItem);

            labelContainer.SubItems.Add(sliderContainer);
            innerGroup.SubItems.Add(labelContainer);
        }

        protected override string HeaderText => Properties.Resources.CaeToolPanelGroupFix;

        /// <summary>
        /// Bands: 0–4 Grid1Icon, 5–9 Grid2Icon, 10–19 Grid3Icon, 20–39 Grid4Icon, 40–59 Grid6Icon,
        /// and every value from 60 up Grid8Icon; for example 25 gives Grid4Icon.
        /// </summary>
        public void hudAreaSliderItem_ValueChanged(object sender, EventArgs e)
        {
            if (hudAreaSliderItem.Value < 5)
            {
                hudSliderImage.ImageKey = "Grid1Icon";
            }
            else if (hudAreaSliderItem.Value < 10)
            {
                hudSliderImage.ImageKey = "Grid2Icon";
            }
            else if (hudAreaSliderItem.Value < 20)
            {
                hudSliderImage.ImageKey = "Grid3Icon";
            }
            else if (hudAreaSliderItem.Value < 40)
            {
                hudSliderImage.ImageKey = "Grid4Icon";
            }
            else if (hudAreaSliderItem.Value < 60)
            {
                hudSliderImage.ImageKey = "Grid6Icon";
            }
            else if (hudAreaSliderItem.Value < 80)
            {
                hudSliderImage.ImageKey = "Grid8Icon";
            }
            else
            {
                hudSliderImage.ImageKey = "Grid8Icon";
            }

            // Needs handler.fixOptionsGroup and its slider to exist. The panel slider then shows
            // the same value, and its own handler picks its picture.
            this.handler.fixOptionsGroup.areaSliderItem.Value = hudAreaSliderItem.Value;
        }
    }
}
