/*
 * Computes the visible outline of a control in a presenter's coordinate space. GetGeometry picks a
 * source outline by priority, then intersects it with the presenter's bounds and with the bounds
 * of the control and each ancestor that clips to bounds; items controls recurse into a
 * ControlGeometry per item.
 */
namespace Melmedex.Toolkit.Wpf.Guides.Shapes
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Melmedex.Toolkit.Common.Extensions;
    using Melmedex.Toolkit.Wpf.Extensions;

    public class ControlGeometry
    {
        private readonly FrameworkElement _presenter;

        private readonly FrameworkElement _control;

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlGeometry"/> class.
        /// </summary>
        public ControlGeometry(FrameworkElement presenter, FrameworkElement control)
        {
            _presenter = presenter;
            _control = control;
        }

        public Geometry GetGeometry()
        {
            // Hidden or zero-size controls have no outline, and the items recursion drops the
            // null.
            if (!_control.IsVisible || _control.ActualHeight.IsEqualTo(0) || _control.ActualWidth.IsEqualTo(0))
                return null;

            // Priority: geometry supplied by the control, then its Clip, then the union of its
            // items' outlines, then its bounding rect.
            var boundingGeometry = 
                GetProvidedGeometry() ??
                GetClipGeometry() ??
                GetListItemGeometry() ??
                GetRectangleGeometry() as Geometry;

            var result = new CombinedGeometry(
                GeometryCombineMode.Intersect, 
                _presenter.GetBoundsAsGeometry(),
                boundingGeometry);

            var referenceElement = _control;

            // The walk starts at the control itself and stops at the root or at the first visual
            // parent that is not a FrameworkElement.
            do
            {
                if (referenceElement.ClipToBounds)
                    result = new CombinedGeometry(GeometryCombineMode.Intersect, result, referenceElement.GetBoundsAsGeometry(_presenter));

                referenceElement = VisualTreeHelper.GetParent(referenceElement) as FrameworkElement;
            } while (referenceElement is not null);

            return result;
        }

        private Geometry GetClipGeometry()
        {
            if (_control.Clip is null)
                return null;

            // Clip is in the control's local coordinates, so it is shifted by the control's offset
            // from the presenter.
            return _control.Clip.Translate(_control.GetTranslation(_presenter));
        }

        public Geometry GetListItemGeometry()
        {
            if (_control is ItemsControl items)
            {
                var children = new GeometryGroup() { FillRule = FillRule.Nonzero };
                // Items with no generated container give null and, like containers that are not
                // ContentPresenter, are skipped.
                foreach (var presenter in items.Items.Cast<object>().Select((i) => items.ItemContainerGenerator.ContainerFromItem(i)))
                {
                    if (presenter is ContentPresenter contentPresenter)
                    {
                        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(contentPresenter); i++)
                        {

                            if (VisualTreeHelper.GetChild(contentPresenter, i) is FrameworkElement item)
                            {
                                // Each item's child gets its own full outline computation,
                                // including visibility and clipping by its ancestors.
                                var itemGeometry = new ControlGeometry(_presenter, item);
                                var childGeometry = itemGeometry.GetGeometry();

                                if (childGeometry is not null)
                                {
                                    children.Children.Add(childGeometry);
                                }
                            }
                        }
                    }
                }

                // Item outlines are joined with the nonzero rule and limited to the control's
                // rect; with none the method returns null so GetGeometry falls back to the rect.
                if (children.Children.Any())
                    return new CombinedGeometry(
                        GeometryCombineMode.Intersect,
                        GetRectangleGeometry(),
                        children);
            }

            return null;
        }

        public RectangleGeometry GetRectangleGeometry()
        {
            return _control.GetBoundsAsGeometry(_presenter, new Thickness(0.5));
        }
        
        public Geometry GetProvidedGeometry()
        {
            if (_control is IMelmedexControlGuideGeometryProvider provider)
            {
                var relationshipGeometry = provider.GetControlGuideGeometry();
                if (relationshipGeometry is null) return null;

                // A provider may return null to fall through to the next source; otherwise its
                // geometry is moved into presenter coordinates like Clip.
                return relationshipGeometry.Translate(_control.GetTranslation(_presenter));
            }

            return null;
        }
    }
}
