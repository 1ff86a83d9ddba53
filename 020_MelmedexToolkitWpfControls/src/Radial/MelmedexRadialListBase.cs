using System;
using System.Windows;
using System.Windows.Controls;
using Melmedex.Toolkit.Wpf.Controls.Geometry;

namespace Melmedex.Toolkit.Wpf.Controls.Radial
{
    /// <summary>
    /// The base of the radial item lists: a list box whose items are laid out in the wedge given by
    /// <see cref="Geometry"/>. The wedge it occupies is published as <see cref="RadialGeometry.ActualGeometryProperty"/>.
    /// </summary>
    public class MelmedexRadialListBase : ListBox
    {
        /// <summary>
        /// Identifies the <see cref="Geometry"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GeometryProperty = DependencyProperty.Register(nameof(Geometry), typeof(RadialWedge),
            typeof(MelmedexRadialListBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure, GeometryPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="IsSizedToBounds"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSizedToBoundsProperty = DependencyProperty.Register(nameof(IsSizedToBounds), typeof(bool),
            typeof(MelmedexRadialListBase), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Gets or sets the wedge the items are laid out in.
        /// </summary>
        public RadialWedge Geometry
        {
            get => (RadialWedge)GetValue(GeometryProperty);
            set => SetValue(GeometryProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the list takes the size of the bounds of its wedge.
        /// </summary>
        public bool IsSizedToBounds
        {
            get => (bool)GetValue(IsSizedToBoundsProperty);
            set => SetValue(IsSizedToBoundsProperty, value);
        }

        /// <inheritdoc />
        protected override Size MeasureOverride(Size constraint)
        {
            Size size = base.MeasureOverride(constraint);
            RadialWedgeDefinition wedge = RadialGeometry.GetActualGeometry(this);

            if (IsSizedToBounds && wedge != null)
            {
                // The wedge is in the list's own coordinates, so its far edges give the size.
                Rect bounds = wedge.Geometry.Bounds;
                size = new Size(Math.Max(0.0, bounds.Right), Math.Max(0.0, bounds.Bottom));
            }

            return size;
        }

        private static void GeometryPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MelmedexRadialListBase list = (MelmedexRadialListBase)d;

            if (e.OldValue is RadialWedge oldWedge)
            {
                oldWedge.Changed -= list.GeometryChanged;
            }

            if (e.NewValue is RadialWedge newWedge)
            {
                newWedge.Changed += list.GeometryChanged;
            }

            list.UpdateActualGeometry();
        }

        private void GeometryChanged(object sender, EventArgs e)
        {
            UpdateActualGeometry();
            InvalidateMeasure();
        }

        private void UpdateActualGeometry()
        {
            RadialGeometry.SetActualGeometry(this, Geometry?.ToDefinition());
        }
    }
}
