/*
 * Builds an options panel group with a titled slider and a grid picture beside it, and swaps the
 * picture as the slider value moves between bands. The constructor nests the label, a spacer and a
 * horizontal picture-and-slider row inside one vertical container, then seeds the slider and its
 * matching picture. Dispose removes the change subscription that the constructor adds.
 * SliderLength turns the slider value into a coarser step count for callers.
 */
using System;
using System.Drawing;
using OblaLio;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    sealed class FixOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {

        /// <summary>
        /// Public so other panels can drive it; HudFixReduceFixOptions writes its value here to
        /// keep the two sliders in step.
        /// </summary>
        public ISliderOption<int> areaSliderItem;
        private ILabelOption sliderLabelItem;
        private IImageOption sliderImage;

        public FixOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            IOptionGroup labelContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
            sliderLabelItem = CreateLabel(() => Properties.Resources.RelaxPanelSliderTitle);
            labelContainer.SubItems.Add(sliderLabelItem);
            labelContainer.SubItems.Add(CreateVerticalSpacer(3));

            IOptionGroup sliderContainer = CreateItemContainer(OptionGroupOrientation.Horizontal);
            // Starts at 19, in the 10-19 band, so the image starts as Grid3.
            areaSliderItem = CreateSlider(handler, 0);
            areaSliderItem.Value = 19;
            sliderImage = CreateImage(Properties.ImageResources.Grid3);
            // Subscribed only after the seed value is set and sliderImage exists: sliderImage is
            // still null when Value is assigned, so an earlier subscription could reach a null
            // image.
            areaSliderItem.ValueChanged += areaSliderItem_ValueChanged;

            sliderContainer.SubItems.Add(sliderImage);
            sliderContainer.SubItems.Add(areaSliderItem);
            labelContainer.SubItems.Add(sliderContainer);
            SubItems.Add(labelContainer);
        }

        /// <summary>
        /// Bands on the slider value: 0–4 Grid1, 5–9 Grid2, 10–19 Grid3, 20–39 Grid4, 40–59 Grid6,
        /// 60–79 Grid8, 80 and up Grid9; for example 45 fails every test below 40 and stops at
        /// Grid6.
        /// </summary>
        private void areaSliderItem_ValueChanged(object sender, EventArgs e)
        {
            if (areaSliderItem.Value < 5)
            {
                sliderImage.Value = Properties.ImageResources.Grid1;
            }
            else if (areaSliderItem.Value < 10)
            {
                sliderImage.Value = Properties.ImageResources.Grid2;
            }
            else if (areaSliderItem.Value < 20)
            {
                sliderImage.Value = Properties.ImageResources.Grid3;
            }
            else if (areaSliderItem.Value < 40)
            {
                sliderImage.Value = Properties.ImageResources.Grid4;
            }
            else if (areaSliderItem.Value < 60)
            {
                sliderImage.Value = Properties.ImageResources.Grid6;
            }
            else if (areaSliderItem.Value < 80)
            {
                sliderImage.Value = Properties.ImageResources.Grid8;
            }
            else
            {
                sliderImage.Value = Properties.ImageResources.Grid9;
            }
        }


        protected override string HeaderText => Properties.Resources.CaeToolPanelGroupFix;

        protected override Image HeaderImage => Properties.ImageResources.FixOptionsHeader16;

        public int SliderLength
        {
            // Integer division makes each run of five values one step, starting at 1: 0–4 give 1,
            // 5–9 give 2, and the seed value 19 gives (19 + 5) / 5 = 4.
            get { return (areaSliderItem.Value + 5) / 5; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooked before the base disposes, so the slider no longer calls into this group
                // once it is disposed.
                areaSliderItem.ValueChanged -= areaSliderItem_ValueChanged;
            }
            base.Dispose(disposing);
        }
    }
}
