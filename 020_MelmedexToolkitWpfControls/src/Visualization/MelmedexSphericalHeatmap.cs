using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.Visualization
{
    /// <summary>
    /// A heat map drawn over a sphere, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexSphericalHeatmap : Control
    {
        static MelmedexSphericalHeatmap()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexSphericalHeatmap), new FrameworkPropertyMetadata(typeof(MelmedexSphericalHeatmap)));
        }
    }
}
