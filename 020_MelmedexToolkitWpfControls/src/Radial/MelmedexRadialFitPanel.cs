using System;
using System.Windows;
using System.Windows.Controls;
using Melmedex.Toolkit.Wpf.Controls.Geometry;

namespace Melmedex.Toolkit.Wpf.Controls.Radial
{
    /// <summary>
    /// Lays the items of a radial list out in the wedge the list occupies (<see cref="RadialGeometry.ActualGeometryProperty"/>,
    /// inherited from the list), each in an equal share of its sweep, less the list's
    /// <see cref="RadialWedge.ItemSpacing"/>. Each item gets its own wedge, in its own coordinates, as its actual geometry.
    /// ArrangementUpdated is raised after each arrangement.
    /// </summary>
    public class MelmedexRadialFitPanel : Panel
    {
        /// <summary>
        /// Raised (bubbling) after the panel arranged its items.
        /// </summary>
        public static readonly RoutedEvent ArrangementUpdatedEvent = EventManager.RegisterRoutedEvent("ArrangementUpdated", RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(MelmedexRadialFitPanel));

        /// <summary>
        /// Gets the angle, in degrees, from the start of the wedge to the start of the first item.
        /// </summary>
        protected virtual double Offset => 0.0;

        /// <summary>
        /// Gets the angle, in degrees, each of <paramref name="count"/> items takes of <paramref name="wedge"/>.
        /// </summary>
        protected virtual double GetItemAngle(RadialWedgeDefinition wedge, int count)
        {
            return wedge.SweepAngle / count;
        }

        /// <inheritdoc />
        protected override Size MeasureOverride(Size availableSize)
        {
            RadialWedgeDefinition wedge = RadialGeometry.GetActualGeometry(this);
            int count = InternalChildren.Count;

            if (wedge == null || count == 0)
            {
                foreach (UIElement child in InternalChildren)
                {
                    child.Measure(availableSize);
                }

                return new Size();
            }

            double itemAngle = GetItemAngle(wedge, count);
            for (int i = 0; i < count; i++)
            {
                InternalChildren[i].Measure(GetItemWedge(wedge, i, itemAngle).Geometry.Bounds.Size);
            }

            Rect bounds = wedge.Geometry.Bounds;
            return new Size(Math.Max(0.0, bounds.Right), Math.Max(0.0, bounds.Bottom));
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size finalSize)
        {
            RadialWedgeDefinition wedge = RadialGeometry.GetActualGeometry(this);
            int count = InternalChildren.Count;

            if (wedge != null && count > 0)
            {
                double itemAngle = GetItemAngle(wedge, count);
                for (int i = 0; i < count; i++)
                {
                    UIElement child = InternalChildren[i];
                    double relativeStart = (i * itemAngle) - Offset;

                    // An item whose share lies outside the wedge (scrolled away) is not shown.
                    if (relativeStart < -1e-6 || relativeStart + itemAngle > wedge.SweepAngle + 1e-6)
                    {
                        RadialGeometry.SetActualGeometry(child, null);
                        child.Arrange(new Rect());
                        continue;
                    }

                    RadialWedgeDefinition itemWedge = GetItemWedge(wedge, i, itemAngle);
                    Rect bounds = itemWedge.Geometry.Bounds;
                    RadialGeometry.SetActualGeometry(child, RadialWedgeDefinition.Translate(itemWedge, new Vector(-bounds.X, -bounds.Y)));
                    child.Arrange(bounds);
                }
            }

            RaiseEvent(new RoutedEventArgs(ArrangementUpdatedEvent, this));
            return finalSize;
        }

        /// <summary>
        /// Gets the wedge, in the panel's coordinates, of the item at <paramref name="index"/>.
        /// </summary>
        private RadialWedgeDefinition GetItemWedge(RadialWedgeDefinition wedge, int index, double itemAngle)
        {
            double spacing = (ItemsControl.GetItemsOwner(this) as MelmedexRadialListBase)?.Geometry?.ItemSpacing ?? 0.0;
            double sign = wedge.SweepDirection == System.Windows.Media.SweepDirection.Clockwise ? 1.0 : -1.0;
            double start = wedge.StartAngle + (sign * (((index * itemAngle) - Offset) + (spacing / 2.0)));

            return new RadialWedgeDefinition(wedge.ArcCenter, start, Math.Max(0.0, itemAngle - spacing), wedge.SweepDirection,
                                             wedge.InnerRadius, wedge.OuterRadius - wedge.InnerRadius, RadialWedgeLayoutDirection.AwayFromCenter);
        }
    }
}
