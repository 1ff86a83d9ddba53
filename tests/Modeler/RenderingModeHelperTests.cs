using OblaLio.Modeler;
using Xunit;

namespace OblaLio.Tests.Modeler
{
    public class RenderingModeHelperTests
    {
        [Fact]
        public void ModesFallIntoShadedWireframeAndHiddenLineRanges()
        {
            Assert.True(RenderingModeHelper.IsShadedMode(RenderingMode.Shaded));
            Assert.False(RenderingModeHelper.IsWireframeRenderingMode(RenderingMode.Shaded));

            Assert.True(RenderingModeHelper.IsWireframeRenderingMode(RenderingMode.WireframeSilhouette));
            Assert.False(RenderingModeHelper.IsShadedMode(RenderingMode.WireframeSilhouette));
            Assert.False(RenderingModeHelper.IsHiddenMode(RenderingMode.WireframeSilhouette));

            Assert.True(RenderingModeHelper.IsHiddenMode(RenderingMode.HiddenLineRemoved));
            Assert.False(RenderingModeHelper.IsWireframeRenderingMode(RenderingMode.HiddenLineRemoved));
        }
    }
}
