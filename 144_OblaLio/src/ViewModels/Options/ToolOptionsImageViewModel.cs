/*
 * Holds an image-valued option for display. Setting Value to a System.Drawing image stores it,
 * derives a WPF ImageSource for Image, records the image's pixel height in OriginalHeight, and
 * then raises ValueChanged. Height and Width are separate display sizes that start at 48, as
 * OriginalHeight does. ImageKey is kept alongside as a plain string that notifies on change.
 */
using RalvoLio.ViewModels.Options;
using OblaLio.UserInterface;
using System;
using System.Drawing;
using System.Windows.Media;

namespace OblaLio.ViewModels.Options
{
    /// <inheritdoc/>
    internal class ToolOptionsImageViewModel : ToolOptionsBaseViewModel, IToolOptionsImageViewModel, IImageOption
    {
        /// <summary>
        /// All three sizes are nullable; OriginalHeight becomes null when Value is set to null.
        /// </summary>
        private double? _Height = 48;
        private double? _Width = 48;
        private double? _OriginalHeight = 48;
        private ImageSource _Image;

        /// <inheritdoc/>
        public ImageSource Image
        {
            get { return _Image; }
            set
            {
                if (_Image != value)
                {
                    _Image = value;
                    Notify(nameof(Image));
                }
            }
        }

        private string _ImageKey;

        /// <summary>
        /// Gets and sets the key for a cached image
        /// </summary>
        public string ImageKey
        {
            get { return _ImageKey; }
            set
            {
                if (_ImageKey != value)
                {
                    _ImageKey = value;
                    Notify(nameof(ImageKey));
                }
            }
        }

        /// <summary>
        /// Gets and sets the custom height of the image (in user pixels)
        /// </summary>
        public double? Height
        {
            get { return _Height; }
            set
            {
                if (_Height != value)
                {
                    _Height = value;
                    Notify(nameof(Height));
                }
            }
        }

        /// <inheritdoc/>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Gets and sets the custom width of the image (in user pixels)
        /// </summary>
        public double? Width
        {
            get { return _Width; }
            set
            {
                if (_Width != value)
                {
                    _Width = value;
                    Notify(nameof(Width));
                }
            }
        }

        /// <summary>
        /// Gets and sets the original height of the image (in user pixels)
        /// </summary>
        public double? OriginalHeight
        {
            get { return _OriginalHeight; }
            set
            {
                if (_OriginalHeight != value)
                {
                    _OriginalHeight = value;
                    Notify(nameof(OriginalHeight));
                }
            }
        }

        private System.Drawing.Image _Value;

        /// <inheritdoc/>
        public System.Drawing.Image Value
        {
            get { return _Value; }
            set
            {
                if (_Value != value)
                {
                    _Value = value;
                    Notify(nameof(Value));
                    // Only a Bitmap is converted; any other Image type reaches
                    // CommandViewModel.Convert as null. Value is notified before Image and
                    // OriginalHeight are updated, so a listener on Value still sees the old
                    // derived values.
                    Image = CommandViewModel.Convert(value as Bitmap);
                    // The null-conditional access means clearing Value sets OriginalHeight to null
                    // instead of throwing.
                    OriginalHeight = value?.Height;
                    // ValueChanged fires last, after Image and OriginalHeight already reflect the
                    // new value.
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, new EventArgs());
                    }
                }
            }
        }

    }
}
