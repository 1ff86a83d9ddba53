/*
 * Adapts a VectorToolWrapper to the visualization tool base class, forwarding sizing, culling,
 * radius, symbol count, step and animation settings to the wrapper. Visibility is tracked in a
 * local field that Show, Hide and the Visible setter keep up to date. ResetTool replaces the
 * wrapper and shows the new one if the tool was visible. Dispose hides the wrapper and releases
 * it.
 */
using ApolloAdapter;
using ApolloEngineManaged;
using OblaLio.VisualizationTool;
using VectorToolSizingMode = OblaLio.VisualizationTool.VectorToolSizingMode;
using VectorToolCullingMode = OblaLio.VisualizationTool.VectorToolCullingMode;

namespace OblaLio.SpecialResultsFoundation
{
    public class SrVectorTool : SrVisualizationToolBase, ISrVectorTool
    {
        private VectorToolWrapper toolWrapper;
        private bool visible;

        public SrVectorTool() : base()
        {
            toolWrapper = new VectorToolWrapper(ApolloInputManager.GetInputManager());
        }

        /// <summary>
        /// The base setter runs before the field is updated. If the base calls Show or Hide, they
        /// still see the old value, so their guards let the wrapper call go through.
        /// </summary>
        public override bool Visible { get => visible; set { base.Visible = value; visible = value; } }

        protected override void Show()
        {
            if (Visible)
                return;

            toolWrapper.Show();
            visible = true;
        }

        protected override void Hide()
        {
            if (!Visible)
                return;

            toolWrapper.Hide();
            visible = false;
        }

        public VectorToolSizingMode SizingMode { get => toolWrapper.SizingMode; set => toolWrapper.SizingMode = value; }

        public VectorToolCullingMode CullingMode { get => toolWrapper.CullingMode; set => toolWrapper.CullingMode = value; }

        public float Radius { get => toolWrapper.Radius; set => toolWrapper.Radius = value; }

        public float MaxCulling { get => toolWrapper.MaxCulling; set => toolWrapper.MaxCulling = value; }

        public float MinCulling { get => toolWrapper.MinCulling; set => toolWrapper.MinCulling = value; }

        public int SymbolCount { get => toolWrapper.SymbolCount; set => toolWrapper.SymbolCount = value; }

        public int MaxSteps { get => toolWrapper.MaxSteps; set => toolWrapper.MaxSteps = value; }

        public float AnimationSpeed { get => toolWrapper.AnimationSpeed; set => toolWrapper.AnimationSpeed = value; }

        /// <summary>
        /// Returns false whenever the local visible flag is false, without asking the wrapper.
        /// </summary>
        public bool IsAnimating => Visible ? toolWrapper.IsAnimating : false;

        public void StartAnimation() => toolWrapper.StartAnimation();

        public void StopAnimation() => toolWrapper.StopAnimation();

        /// <summary>
        /// The visible field is left unchanged across the reset, which lets the new wrapper be
        /// shown again. Radius, modes and the other settings are not copied to it.
        /// </summary>
        public override void ResetTool()
        {
            DisposeToolWrapper();

            toolWrapper = new VectorToolWrapper(ApolloInputManager.GetInputManager());

            if (Visible)
            {
                toolWrapper.Show();
            }
        }

        public override void Dispose()
        {
            DisposeToolWrapper();
            base.Dispose();
        }

        /// <summary>
        /// Whether to hide is decided from the local flag, not from the wrapper. The flag is left
        /// as it is, so ResetTool can still read it afterwards.
        /// </summary>
        private void DisposeToolWrapper()
        {
            if (toolWrapper != null)
            {
                if (Visible)
                {
                    toolWrapper.Hide();
                }

                toolWrapper.Dispose();
                toolWrapper = null;
            }
        }
    }
}
