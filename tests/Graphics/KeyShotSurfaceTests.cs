using Xunit;

namespace OblaLio.Tests.Graphics
{
    /// <summary>
    /// The KeyShot surfaces as the program writes them to a material file (130 KeyShotSurfaces).
    /// </summary>
    public class KeyShotSurfaceTests
    {
        [Fact]
        public void WireframeSurfaceWritesEachBacksideColorUnderItsOwnKey()
        {
            var surface = new KeyShotWireFrameSurface
            {
                BacksideWireColor = new RGB { R = 1, G = 0, B = 0 },
                BacksideBaseColor = new RGB { R = 0, G = 0, B = 1 },
            };

            string bip = surface.ToBip("");

            Assert.Contains("\"backside_wire_color\" 1 0 0,", bip);
            Assert.Contains("\"backside_base_color\" 0 0 1,", bip);
        }
    }
}
