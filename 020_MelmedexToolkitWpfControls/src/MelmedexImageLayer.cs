using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Melmedex.Toolkit.Common.Extensions;
using Melmedex.Toolkit.Wpf.Extensions.Images;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    ///   Defines a <see cref="ContentControl"/> used to display images.
    /// </summary>
    public class MelmedexImageLayer : ContentControl
    {
        /// <summary>
        /// A shared transparent 500 by 500 drawing gives the layer a fixed square aspect for the
        /// grid to scale, whatever the layered image is.
        /// </summary>
        private static readonly DrawingImage _sizer;

        private readonly ImageLayerDefinition _definition;
        private readonly Image _image;

        static MelmedexImageLayer()
        {
            _sizer = new DrawingImage
            {
                Drawing = new GeometryDrawing
                {
                    Geometry = new RectangleGeometry(new System.Windows.Rect(0.0, 0.0, 500.0, 500.0)),
                    Brush = Brushes.Transparent
                }
            };

            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexImageLayer), new FrameworkPropertyMetadata(typeof(MelmedexImageLayer)));
        }

        /// <devdoc>
        ///    <para>Creates a new instance of a <see cref='MelmedexImageLayer' />.</para>
        /// </devdoc>
        public MelmedexImageLayer(ImageLayerDefinition definition)
        {
            _definition = definition;

            // Layers are decoration only: they take no focus and do not receive mouse input.
            IsTabStop = false;
            IsHitTestVisible = false;

            _image = MelmedexImage.GetImageFromKey(definition.ImageKey);
            // The image starts with a tiny maximum size until Update has a real layout size to
            // scale against.
            _image.MaxWidth = 0;
            _image.MaxHeight = 1;

            // The canvas lets the image be placed at absolute offsets over the sizer without
            // changing the grid's measured size.
            var canvas = new Canvas();
            canvas.Children.Add(_image);

            var grid = new Grid();
            grid.Children.Add(new Image { Source = _sizer });
            grid.Children.Add(canvas);

            Content = grid;

            Update();
        }

        /// <summary> Gets the <see cref="Image"/> instance.</summary>
        public Image Image => _image;

        /// <summary> Gets the <see cref="ImageLayerDefinition"/> instance.</summary>
        public ImageLayerDefinition Definition => _definition;

        /// <summary>
        ///   Raised when a property on this object has a new value.
        /// </summary>
        /// <param name="e">
        ///   Event arguments that contain information about the <see cref="P:System.Windows.DependencyPropertyChangedEventArgs.Property" />, old value and
        ///   new value for this change.
        /// </param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // Position and size are fractions of the rendered size, so they are recomputed on
            // every size change.
            if (e.Property == FrameworkElement.ActualHeightProperty || e.Property == FrameworkElement.ActualWidthProperty)
            {
                Update();
            }

            base.OnPropertyChanged(e);
        }

        private void Update()
        {
            // Before layout the actual size is zero; skipping then keeps the start-up maximum size
            // instead of collapsing the image.
            if (ActualHeight.IsGreaterThan(0) && ActualWidth.IsGreaterThan(0))
            {
                // Location and Size are fractions; at 200 by 100, a location of 0.5, 0.25 places
                // the image at 100, 25.
                Canvas.SetLeft(_image, _definition.Location.X * ActualWidth);
                Canvas.SetTop(_image, _definition.Location.Y * ActualHeight);
                _image.MaxWidth = _definition.Size.Width * ActualWidth;
                _image.MaxHeight = _definition.Size.Height * ActualHeight;

                var definition = _definition;
                if (definition.Clip != null)
                {
                    // The clip is built from the current size, so it scales with the layer.
                    Clip = definition.Clip(new Size(ActualWidth, ActualHeight));
                }
                else
                {
                    Clip = null;
                }
            }
        }
    }
}
