/*
 * Builds the options-panel group for edge curvature display, with a colour dropdown and scale and
 * density sliders in one container, and exposes them as the IAnalysisEdgeCurvatureOptions values
 * the tool reads. Slider drags and committed changes both ask the window to redraw the affected
 * objects. The constructor subscribes the drag handler, and Dispose removes it. The HUD group
 * writes into these same controls and then calls OnValueChanged.
 */
using System;
using System.Drawing;

namespace OblaLio.UserInterface
{

    internal class AnalysisEdgeCurvatureToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder, IAnalysisEdgeCurvatureOptions
    {
        private readonly IInteractionWindow Window;
        private readonly IColorOption CurveColor;
        private readonly ISliderOption<int> CurveScale;
        private readonly ISliderOption<int> CurveDensity;

        public AnalysisEdgeCurvatureToolOptionsGroup(IDynamicToolOptionsPanel panel, AnalysisCurvatureTool tool, IInteractionWindow window)
            : base(panel)
        {
            Window = window;
            // Slider ranges and starting positions as the HUD copy of this group sets them: scale
            // 50 (factor 1), density 70.
            IOptionGroup container = CreateItemContainer();
            // Row index passed to each created control and incremented after use, so colour, scale
            // and density get rows 0, 1 and 2.
            int row = 0;
            CurveColor = CreateColorDropdown(container.SubItems, () => Properties.Resources.AnalysisCurvatureToolEdgeColorLabel, tool, row++);
            container.SubItems.Add(CreateLabel(() => Properties.Resources.AnalysisCurvatureToolScaleLabel));
            CurveScale = CreateSlider(tool, row++);
            CurveScale.Minimum = 0;
            CurveScale.Maximum = 100;
            CurveScale.Value = 50;
            container.SubItems.Add(CurveScale);
            container.SubItems.Add(CreateLabel(() => Properties.Resources.AnalysisCurvatureToolDensityLabel));
            CurveDensity = CreateSlider(tool, row++);
            CurveDensity.Minimum = 0;
            CurveDensity.Maximum = 100;
            CurveDensity.Value = 70;
            container.SubItems.Add(CurveDensity);
            SubItems.Add(container);
            // Starts with the default edge colour; only a change reported for the colour control
            // clears this flag.
            IsDefaultEdgeCurvatureColor = true;

            CurveScale.ValueChanging += this.Slider_ValueChanging;
            CurveDensity.ValueChanging += this.Slider_ValueChanging;
        }

        #region Public properties

        public ISliderOption<int> CurveScaleSlider => this.CurveScale;

        public ISliderOption<int> CurveDensitySlider => this.CurveDensity;

        public IColorOption CurveColorOption => this.CurveColor;

        #endregion

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Unsubscribes only on explicit disposal, so the sliders stop holding references to
            // this group.
            if (disposing)
            {
                CurveScale.ValueChanging -= this.Slider_ValueChanging;
                CurveDensity.ValueChanging -= this.Slider_ValueChanging;
            }
        }

        /// <summary>
        /// Shared by both sliders' ValueChanging events; it redraws only the affected objects.
        /// </summary>
        private void Slider_ValueChanging(object sender, EventArgs e)
        {
            Window.UpdateScenes(UpdateSceneType.AffectedObjectsOnly, false, false);
        }

        public override void OnValueChanged(IOption source)
        {
            base.OnValueChanged(source);
            if (source == CurveColor)
            {
                this.IsDefaultEdgeCurvatureColor = false;
            }
            Window.UpdateScenes(UpdateSceneType.AffectedObjectsOnly, false, false);
        }

        #endregion

        #region IAnalysisEdgeCurvatureOptions implementation

        /// <summary>
        /// The setters discard assignments, and each getter reads the live control value.
        /// </summary>
        public Color EdgeCurvatureColor { get => CurveColor.Value; set { } }
        /// <summary>
        /// Integer division turns the slider into a step count that falls as the slider rises: 70
        /// gives 1 + 30/2 = 16, 100 gives 1, 0 gives 51, and 71 gives 1 + 29/2 = 15.
        /// </summary>
        public int EdgeCurvatureDensity { get => (1 + ((100 - CurveDensity.Value)/2)); set { } }
        /// <summary>
        /// Exponential in the slider and doubling every 20 steps: 50 gives 2^0 = 1, 70 gives 2, 30
        /// gives 0.5, and the range 0 to 100 spans about 0.18 to 5.66.
        /// </summary>
        public double EdgeCurvatureScale { get => Math.Pow(2, (CurveScale.Value - 50) / 20.0); set { } }
        public bool IsDefaultEdgeCurvatureColor { get; set; }
        public bool ShowEdgeCurvature { get => true; set { } }

        #endregion

        protected override string HeaderText => Properties.Resources.AnalysisCurvatureToolEdgeGroupHeader;

        protected override string HeaderImageKey => nameof(ImageId.OptionsGear);
    }
}
