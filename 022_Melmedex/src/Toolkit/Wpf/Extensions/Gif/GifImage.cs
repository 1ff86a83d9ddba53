using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

using Melmedex.Toolkit.Wpf.Extensions.Gif.Decoder;

namespace Melmedex.Toolkit.Wpf.Extensions.Gif
{
    /// <summary>
    /// Image control that plays a decoded GIF. The decoder's animation clock drives FrameIndex, and
    /// each frame is copied into a WriteableBitmap that serves as Source.
    /// </summary>
    public class GifImage : Image
    {
        /// <summary>
        /// The actual WritableBitmap to render the current gif frame
        /// </summary>
        private static readonly DependencyPropertyKey BitmapPropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(Bitmap),
            typeof(WriteableBitmap),
            typeof(GifImage),
            new PropertyMetadata(null, BitmapPropertyChanged));

        public static readonly DependencyProperty BitmapProperty = BitmapPropertyKey.DependencyProperty;

        /// <summary>
        /// The decoder instance - contains all frames information
        /// </summary>
        private static readonly DependencyPropertyKey DecoderPropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(Decoder),
            typeof(IGifFile),
            typeof(GifImage),
            new PropertyMetadata(null));

        public static readonly DependencyProperty DecoderProperty = DecoderPropertyKey.DependencyProperty;

        /// <summary>
        /// Index of current frame being displayed on screen
        /// </summary>
        private static readonly DependencyProperty FrameIndexProperty = DependencyProperty.Register(
            nameof(FrameIndex),
            typeof(int),
            typeof(GifImage),
            new PropertyMetadata(-1, FrameIndexPropertyChanged));

        /// <summary>
        /// Url to the file's location
        /// </summary>
        public static readonly DependencyProperty GifSourceProperty =
            DependencyProperty.Register(nameof(GifSource), typeof(Uri), typeof(GifImage), new PropertyMetadata(null, GifSourcePropertyChanged));

        /// <summary>
        /// Event name when the animation is complete.
        /// </summary>
        public static readonly RoutedEvent AnimationCompleteEvent =
            EventManager.RegisterRoutedEvent(nameof(AnimationComplete), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(GifImage));

        /// <summary>
        /// Animation complete event handler.
        /// </summary>
        public event RoutedEventHandler AnimationComplete
        {
            add { AddHandler(AnimationCompleteEvent, value); }
            remove { RemoveHandler(AnimationCompleteEvent, value); }
        }

        /// <summary>
        /// The animation clock's current time, as exposed by the AnimationClock's CurrentTimeInvalidated
        /// event. This DependencyProperty let the consumers bind directly to it.
        /// </summary>
        private static readonly DependencyPropertyKey AnimationCurrentTimePropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(AnimationCurrentTime),
            typeof(double),
            typeof(GifImage),
            new PropertyMetadata(0.0));

        public static readonly DependencyProperty AnimationCurrentTimeProperty = AnimationCurrentTimePropertyKey.DependencyProperty;

        /// <summary>
        /// The animation total length. This DependencyProperty let the consumers bind directly to it.
        /// </summary>
        private static readonly DependencyPropertyKey AnimationLengthPropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(AnimationLength),
            typeof(double),
            typeof(GifImage),
            new PropertyMetadata(0.0));

        public static readonly DependencyProperty AnimationLengthProperty = AnimationLengthPropertyKey.DependencyProperty;

        /// <summary>
        /// Is the animation at the beginning?. This DependencyProperty lets the consumers bind directly to it.
        /// </summary>
        private static readonly DependencyPropertyKey IsAnimationAtBeginningPropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(IsAnimationAtBeginning),
            typeof(bool),
            typeof(GifImage),
            new PropertyMetadata(true));

        public static readonly DependencyProperty IsAnimationAtBeginningProperty = IsAnimationAtBeginningPropertyKey.DependencyProperty;

        /// <summary>
        /// Is the animation running?. This DependencyProperty lets the consumers bind directly to it.
        /// </summary>
        private static readonly DependencyPropertyKey IsAnimationRunningPropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(IsAnimationRunning),
            typeof(bool),
            typeof(GifImage),
            new PropertyMetadata(false));

        public static readonly DependencyProperty IsAnimationRunningProperty = IsAnimationRunningPropertyKey.DependencyProperty;

        /// <summary>
        /// Initializes a new instance of GifImage class.
        /// </summary>
        public GifImage()
        {
            // Applies the clock once loaded. BeginAnimation leaves it paused unless
            // IsAnimationRunning is already true, so playback starts only after Resume.
            Loaded += (s, e) => { BeginAnimation(); };
            IsVisibleChanged += OnIsVisibleChanged;
        }

        /// <summary>
        /// Decodes the stream directly rather than through GifFileCache, so each such instance
        /// holds its own decoded copy.
        /// </summary>
        public GifImage(Stream stream)
            : this()
        {
            Decoder = global::Melmedex.Toolkit.Wpf.Extensions.Gif.Decoder.GifFileDecoder.Decode(stream);
            SetupAnimationClock();
        }

        /// <summary>
        /// Gets the decoder with all frames inside.
        /// </summary>
        public IGifFile Decoder
        {
            get => (IGifFile)GetValue(DecoderProperty);
            private set => SetValue(DecoderPropertyKey, value);
        }

        /// <summary>
        /// Gets an instance of a writable bitmap that will be set as current image on screen.
        /// </summary>
        public WriteableBitmap Bitmap
        {
            get => (WriteableBitmap)GetValue(BitmapProperty);
            private set => SetValue(BitmapPropertyKey, value);
        }

        /// <summary>
        /// Gets the property indicating which frame of the file should be rendered on screen.
        /// </summary>
        public int FrameIndex
        {
            get => (int)GetValue(FrameIndexProperty);
            private set => SetValue(FrameIndexProperty, value);
        }

        /// <summary>
        /// Gets or sets the property indicating the file's location.
        /// </summary>
        public Uri GifSource
        {
            get => (Uri)GetValue(GifSourceProperty);
            set => SetValue(GifSourceProperty, value);
        }

        /// <summary>
        /// Gets the animation clock's current time, as exposed by the AnimationClock's CurrentTimeInvalidated event.
        /// </summary>
        public double AnimationCurrentTime
        {
            get => (double)GetValue(AnimationCurrentTimeProperty);
            private set => SetValue(AnimationCurrentTimePropertyKey, value);
        }

        /// <summary>
        /// Gets the animation's current iteration.
        /// </summary>
        public int AnimationIteration { get; private set; }

        /// <summary>
        /// Gets the animation's length in milliseconds.
        /// </summary>
        public double AnimationLength
        {
            get => (double)GetValue(AnimationLengthProperty);
            private set => SetValue(AnimationLengthPropertyKey, value);
        }

        /// <summary>
        ///  Gets a value indicating whether the animation is currently at the beginning.
        /// </summary>
        public bool IsAnimationAtBeginning
        {
            get => (bool)GetValue(IsAnimationAtBeginningProperty);
            private set => SetValue(IsAnimationAtBeginningPropertyKey, value);
        }

        /// <summary>
        /// Gets a value indicating whether the animation is currently running.
        /// </summary>
        public bool IsAnimationRunning
        {
            get => (bool)GetValue(IsAnimationRunningProperty);
            private set => SetValue(IsAnimationRunningPropertyKey, value);
        }

        /// <summary>
        /// Gets or sets the clock controlling the animation.
        /// </summary>
        public AnimationClock AnimationClock { get; set; }

        private static void BitmapPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is GifImage gifImage)
            {
                // Source changes only when SetupAnimationClock creates a new bitmap. Frame updates
                // write into that same bitmap.
                gifImage.Source = gifImage.Bitmap;
            }
        }

        private static void GifSourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Setting GifSource to null keeps the previous decoder, bitmap and clock.
            if (d is GifImage gifImage && gifImage.GifSource != null)
            {
                // Controls given the same Uri share one cached IGifFile.
                gifImage.Decoder = GifFileCache.Decode(gifImage.GifSource);
                gifImage.SetupAnimationClock();

                if (gifImage.IsLoaded && gifImage.IsVisible)
                {
                    gifImage.BeginAnimation();
                }
            }
        }

        private static void FrameIndexPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // FrameIndex defaults to -1, so nothing is drawn until the clock drives it to a real
            // frame.
            if (d is GifImage gifImage && gifImage.FrameIndex >= 0 && gifImage.AnimationClock != null)
            {
                var isAnimationAtBeginning = false;

                // When the clock's iteration differs from the last one recorded, a loop has ended.
                // The control then pauses, raises AnimationComplete and records the new iteration.
                if (gifImage.AnimationClock.CurrentIteration != gifImage.AnimationIteration)
                {
                    isAnimationAtBeginning = true;

                    gifImage.Pause();
                    gifImage.RaiseEvent(new RoutedEventArgs(AnimationCompleteEvent));

                    // CurrentIteration is null while the clock is inactive, and the recorded
                    // iteration then stays unchanged.
                    if (gifImage.AnimationClock.CurrentIteration != null)
                    {
                        gifImage.AnimationIteration = gifImage.AnimationClock.CurrentIteration.Value;
                    }
                }

                gifImage.IsAnimationAtBeginning = isAnimationAtBeginning;

                var frame = gifImage.Decoder.GetFrame(gifImage.FrameIndex);

                gifImage.ShowFrame(frame);
            }
        }

        /// <summary>
        /// Sets up the animation clock to keep track of the animation current time in
        /// the AnimationCurrentTimeProperty.
        /// </summary>
        private void SetupAnimationClock()
        {
            // The bitmap matches the GIF canvas at 96 DPI, so one image pixel maps to one
            // device-independent unit. Frame data must be laid out as Bgra32 for WritePixels.
            Bitmap = new WriteableBitmap(Decoder.CanvasWidth, Decoder.CanvasHeight, 96, 96, PixelFormats.Bgra32, null);

            // Each decode creates a new clock. The handler added below stays attached to that
            // clock only.
            AnimationClock = Decoder.Animation.CreateClock();
            IsAnimationAtBeginning = true;
            AnimationIteration = 1;

            AnimationClock.CurrentTimeInvalidated += (sender, args) =>
            {
                // Stored in seconds. A null CurrentTime, which happens when the clock is stopped,
                // reads as 0.
                AnimationCurrentTime = AnimationClock.CurrentTime == null ? 0.0 : AnimationClock.CurrentTime.Value.TotalSeconds;
            };
        }

        /// <summary>
        /// Apply the animation clock on this GifImage.
        /// </summary>
        public void BeginAnimation()
        {
            if (Decoder?.Animation != null)
            {
                // Stored in seconds. Reading .TimeSpan throws if the natural duration is Automatic
                // or Forever.
                AnimationLength = AnimationClock.NaturalDuration.TimeSpan.TotalSeconds;

                // The clock is paused before it is applied unless running was requested, so
                // loading or re-showing the control keeps playback stopped.
                if (!IsAnimationRunning)
                {
                    Pause();
                }

                // Each clock tick now sets FrameIndex, which renders the frame through
                // FrameIndexPropertyChanged.
                ApplyAnimationClock(FrameIndexProperty, AnimationClock);
            }
        }

        /// <summary>
        /// Displays a specified frame of the animation on screen.
        /// </summary>
        /// <param name="frame">An instance of GifFrame class containing pixels of a frame to display.</param>
        private void ShowFrame(IGifFrame frame)
        {
            var source = frame.Data;
            var sourceStride = frame.DataStride;
            var targetRect = new Int32Rect(0, 0, Bitmap.PixelWidth, Bitmap.PixelHeight);

            // Overwrites the whole bitmap. frame.Data must cover the full canvas at DataStride,
            // e.g. a 100-pixel-wide Bgra32 frame needs a stride of at least 400 bytes.
            Bitmap.WritePixels(targetRect, source, sourceStride, 0);
        }

        /// <summary>
        /// Start or stop the animation when the control enters or leaves the user's view.
        /// </summary>
        /// <param name="sender">The Gif image.</param>
        /// <param name="e">Dependency property event changed argument.</param>
        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                BeginAnimation();
            }
            else
            {
                // Detaches the clock from FrameIndex while hidden, so no frames are rendered.
                // BeginAnimation reapplies the same clock when the control is shown again.
                base.BeginAnimation(FrameIndexProperty, null);
            }
        }

        /// <summary>
        /// Pause the current gif animation.
        /// </summary>
        public void Pause()
        {
            // With no clock, Pause and Resume only record the requested state, which
            // BeginAnimation honours later.
            AnimationClock?.Controller?.Pause();

            IsAnimationRunning = false;
        }

        /// <summary>
        /// Restart the gif animation.
        /// </summary>
        public void Restart()
        {
            AnimationClock?.Controller?.Seek(TimeSpan.Zero, TimeSeekOrigin.BeginTime);

            // Matches the clock's first iteration after the seek to zero, so the restart is not
            // reported as a completed loop.
            AnimationIteration = 1;
        }

        /// <summary>
        /// Resume the current gif animation.
        /// </summary>
        public void Resume()
        {
            AnimationClock?.Controller?.Resume();

            IsAnimationRunning = true;
        }

        /// <summary>
        /// Toggle between pausing and resuming the animation.
        /// </summary>
        public void ToggleResumePause()
        {
            // Requires a loaded GIF, because AnimationClock is null until then.
            if (AnimationClock.IsPaused)
            {
                Resume();
            }
            else
            {
                Pause();
            }
        }
    }
}
