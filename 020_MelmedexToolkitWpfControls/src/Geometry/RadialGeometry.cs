using System.Windows;

namespace Melmedex.Toolkit.Wpf.Controls.Geometry
{
    /// <summary>
    /// Attached property that carries the wedge an element of a radial layout actually occupies.
    /// </summary>
    public static class RadialGeometry
    {
        /// <summary>
        /// Identifies the ActualGeometry attached property. It is inherited, so the parts of a radial item's template
        /// see the item's wedge.
        /// </summary>
        public static readonly DependencyProperty ActualGeometryProperty = DependencyProperty.RegisterAttached(
            "ActualGeometry",
            typeof(RadialWedgeDefinition),
            typeof(RadialGeometry),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets the wedge <paramref name="element"/> occupies, or null.
        /// </summary>
        public static RadialWedgeDefinition GetActualGeometry(DependencyObject element)
        {
            return (RadialWedgeDefinition)element.GetValue(ActualGeometryProperty);
        }

        /// <summary>
        /// Sets the wedge <paramref name="element"/> occupies.
        /// </summary>
        public static void SetActualGeometry(DependencyObject element, RadialWedgeDefinition value)
        {
            element.SetValue(ActualGeometryProperty, value);
        }
    }
}
