using System.Windows;
using Melmedex.Toolkit.Wpf.Guides.Placement;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Without WPF's presentation assemblies (not under Mono): a guide
    /// callout larger than its area can still be placed, and one anchored near the area's edge is centred
    /// where it stays inside the area, while the navigator's top-right anchor is kept
    /// (WeightedPlacementItem).
    /// </summary>
    public class GuideCalloutPlacementTests
    {
        [Fact]
        public void ACalloutLargerThanItsAreaIsStillPlaced()
        {
            var wide = new WeightedPlacementItem(new Point(400, 300), new Size(900, 40), new Size(800, 600));

            wide.CalculatePlacement();

            Assert.Equal(450, wide.Placement.Item2.X, 6);
        }

        [Fact]
        public void ACalloutAnchoredNearTheEdgeStaysInsideItsArea()
        {
            var area = new Size(800, 600);

            var nearEdge = new WeightedPlacementItem(new Point(790, 300), new Size(100, 40), area);
            nearEdge.CalculatePlacement();
            Assert.InRange(nearEdge.Placement.Item2.X, 50, 750);

            // The navigator is anchored so its box touches the top and right edges.
            var navigatorSize = new Size(100.1, 40.3);
            var corner = new Point(area.Width - navigatorSize.Width / 2, navigatorSize.Height / 2);
            var navigator = new WeightedPlacementItem(corner, navigatorSize, area);
            navigator.CalculatePlacement();
            Assert.Equal(corner.X, navigator.Placement.Item2.X, 6);
            Assert.Equal(corner.Y, navigator.Placement.Item2.Y, 6);
        }
    }
}
