using System;
using System.Windows;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls.Geometry.TransitionShapes
{
    /// <summary>
    /// A closed polygon whose corners move in straight lines from <see cref="InitialPoints"/> to
    /// <see cref="FinalPoints"/> as the transition factor goes from 0 to 1. The two lists pair up corner by corner;
    /// when their lengths differ, the extra corners of the longer list are left out.
    /// </summary>
    public class PolygonTransitionShape : TransitionShape
    {
        /// <summary>
        /// Identifies the <see cref="InitialPoints"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InitialPointsProperty = DependencyProperty.Register(nameof(InitialPoints), typeof(PointCollection),
            typeof(PolygonTransitionShape), new PropertyMetadata(null, OnShapePropertyChanged));

        /// <summary>
        /// Identifies the <see cref="FinalPoints"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FinalPointsProperty = DependencyProperty.Register(nameof(FinalPoints), typeof(PointCollection),
            typeof(PolygonTransitionShape), new PropertyMetadata(null, OnShapePropertyChanged));

        /// <summary>
        /// Gets or sets the corners of the polygon at transition factor 0.
        /// </summary>
        public PointCollection InitialPoints
        {
            get => (PointCollection)GetValue(InitialPointsProperty);
            set => SetValue(InitialPointsProperty, value);
        }

        /// <summary>
        /// Gets or sets the corners of the polygon at transition factor 1.
        /// </summary>
        public PointCollection FinalPoints
        {
            get => (PointCollection)GetValue(FinalPointsProperty);
            set => SetValue(FinalPointsProperty, value);
        }

        public override void UpdateShape()
        {
            var initial = InitialPoints;
            var final = FinalPoints;
            if (initial == null || final == null)
            {
                Geometry = null;
                return;
            }

            int count = Math.Min(initial.Count, final.Count);
            if (count == 0)
            {
                Geometry = null;
                return;
            }

            double t = TransitionFactor;
            var geometry = new StreamGeometry();
            using (StreamGeometryContext context = geometry.Open())
            {
                for (int i = 0; i < count; i++)
                {
                    var point = new Point(initial[i].X + (final[i].X - initial[i].X) * t, initial[i].Y + (final[i].Y - initial[i].Y) * t);
                    if (i == 0)
                    {
                        context.BeginFigure(point, true, true);
                    }
                    else
                    {
                        context.LineTo(point, true, false);
                    }
                }
            }

            geometry.Freeze();
            Geometry = geometry;
        }
    }
}
