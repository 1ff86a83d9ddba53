/*
 * Attached properties that turn an element implementing IMelmedexColorPreviewer into a live color
 * previewer. Setting IsColorPreviewer to true stores a private Behavior in the element's Resources
 * under a fixed key. That Behavior listens for mouse moves, asks the element for the color at the
 * pointer and writes it into the read-only PreviewColor attached property. Each PreviewColor
 * change rebuilds the element's cursor as a 48×48 image of a circle filled with that color, or
 * clears the cursor for the default color. Changing the flag first disposes any earlier Behavior,
 * so one element never collects several mouse handlers from this class.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.ColorPicker
{
    /// <summary >
    /// Represent runtime previewer.
    /// </summary>
    public static class MelmedexColorPreviewerBehavior
    {
        /// <summary>
        /// Resources key under which the element's Behavior instance is stored, so it can be found
        /// again for Dispose.
        /// </summary>
        public const string MelmedexColorPreviewerBehaviorResourceKey = nameof(MelmedexColorPreviewerBehaviorResourceKey);

        /// <summary>
        /// Read-only, so only SetPreviewColor, which holds the key, can change the value, while any
        /// code can read it through GetPreviewColor.
        /// </summary>
        private static readonly DependencyPropertyKey PreviewColorPropertyKey = DependencyProperty.RegisterAttachedReadOnly
        (
            "PreviewColor",
            typeof(Color),
            typeof(MelmedexColorPreviewerBehavior),
            new PropertyMetadata(default(Color), PreviewColorPropertyChanged)
        );

        public static readonly DependencyProperty PreviewColorProperty = PreviewColorPropertyKey.DependencyProperty;

        public static readonly DependencyProperty IsColorPreviewerProperty = DependencyProperty.RegisterAttached
        (
            "IsColorPreviewer",
            typeof(bool),
            typeof(MelmedexColorPreviewerBehavior),
            new PropertyMetadata(false, IsColorPreviewerPropertyChanged)
        );

        public static bool GetIsColorPreviewer(DependencyObject obj) => (bool)obj.GetValue(IsColorPreviewerProperty);

        public static void SetIsColorPreviewer(DependencyObject obj, bool value) => obj.SetValue(IsColorPreviewerProperty, value);

        public static Color GetPreviewColor(DependencyObject obj) => (Color)obj.GetValue(PreviewColorProperty);

        private static void SetPreviewColor(DependencyObject obj, Color value) => obj.SetValue(PreviewColorPropertyKey, value);

        private static void IsColorPreviewerPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Ignored unless the element also implements IMelmedexColorPreviewer, because Behavior
            // casts the element to that interface.
            if (d is FrameworkElement fe && d is IMelmedexColorPreviewer)
            {
                // Disposing and removing the old Behavior before creating a new one means that
                // setting true twice does not stack handlers, and setting false detaches the
                // handler.
                if (fe.Resources.Contains(MelmedexColorPreviewerBehaviorResourceKey))
                {
                    ((Behavior)fe.Resources[MelmedexColorPreviewerBehaviorResourceKey]).Dispose();
                    fe.Resources.Remove(MelmedexColorPreviewerBehaviorResourceKey);
                }

                if (GetIsColorPreviewer(fe))
                {
                    var behavior = new Behavior(fe);
                    fe.Resources[MelmedexColorPreviewerBehaviorResourceKey] = behavior;
                }
            }
        }

        private static void PreviewColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement fe)
            {
                var color = GetPreviewColor(fe);

                // only for transparent color
                if (color == default(Color))
                {
                    // Setting Cursor to null drops the custom cursor, so the element falls back to
                    // its normal cursor.
                    fe.Cursor = null;
                    return;
                }

                var brush = new SolidColorBrush(color);

                // The small white triangle with corners at (0,0), (8,0) and (0,8) marks the
                // pointer tip, which lines up with the hot spot (0,0) used below.
                var PathSegmentCollection = new PathSegmentCollection()
                {
                    new LineSegment(new Point(8, 0), true),
                    new LineSegment(new Point(0, 8), true)
                };
                var PathFigure = new PathFigure(new Point(0, 0), PathSegmentCollection, true);
                var PathGeometry = new PathGeometry(new[] { PathFigure });

                var GeometryDrawing1 = new GeometryDrawing()
                {
                    Geometry = PathGeometry,
                    Brush = Brushes.White
                };

                // A circle centred at (24,24) with radius 24 spans the full 48×48 image and has a
                // 2-pixel white outline, drawn over the triangle.
                var EllipseGeometry = new EllipseGeometry(new Point(24, 24), 24, 24);

                var GeometryDrawing2 = new GeometryDrawing()
                {
                    Geometry = EllipseGeometry,
                    Brush = brush,
                    Pen = new Pen(Brushes.White, 2)
                };

                var drawing = new DrawingGroup();
                drawing.Children.Add(GeometryDrawing1);
                drawing.Children.Add(GeometryDrawing2);

                var imgS = new DrawingImage()
                {
                    Drawing = drawing
                };

                var controlVisual = new Image()
                {
                    Source = imgS,
                    Width = 48,
                    Height = 48,
                };

                // A new cursor object is built on every preview color change, with the hot spot at
                // the triangle's corner.
                fe.Cursor = controlVisual.ToCursorObject(new Point(0, 0), new Size[] { new Size(48, 48) }, 96, 96);
            }
        }

        /// <summary>
        /// Keeps the element and its IMelmedexColorPreviewer view, which are the same object, so
        /// Dispose can remove the handler from the element it was added to.
        /// </summary>
        private sealed class Behavior : IDisposable
        {
            private readonly IMelmedexColorPreviewer _previewer;
            private readonly UIElement _element;

            public Behavior(UIElement element)
            {
                _previewer = (IMelmedexColorPreviewer)element;
                _element = element;
                _element.AddHandler(UIElement.MouseMoveEvent, new System.Windows.Input.MouseEventHandler(MouseMoveHandler));
            }

            /// <summary>
            /// A newly built delegate still removes the handler, because delegates for the same
            /// instance method on the same target compare equal.
            /// </summary>
            public void Dispose() =>
                _element.RemoveHandler(UIElement.MouseMoveEvent, new System.Windows.Input.MouseEventHandler(MouseMoveHandler));

            private void MouseMoveHandler(object sender, System.Windows.Input.MouseEventArgs e)
            {
                // Position relative to the element, so the previewer receives coordinates in its
                // own space.
                var position = e.GetPosition(_element);
                var color = _previewer.GetPreviewColor(position);

                // Setting an equal color raises no change callback, so the cursor is rebuilt only
                // when the color under the pointer actually changes.
                SetPreviewColor(_element, color);
            }
        }
    }
}
