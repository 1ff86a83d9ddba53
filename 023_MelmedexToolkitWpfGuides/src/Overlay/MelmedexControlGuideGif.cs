using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.Extensions.Gif;

namespace Melmedex.Toolkit.Wpf.Guides.Overlay
{
    /// <summary>
    /// Represents the animated image element used with <see cref="MelmedexControlGuideItemBase"/>.
    /// </summary>
    public class MelmedexControlGuideGif : ContentControl
    {
        /// <summary>
        /// The restart <see cref="RoutedCommand"/>.
        /// </summary>
        public static readonly RoutedCommand RestartCommand = new RoutedCommand("Restart", typeof(MelmedexControlGuideGif));

        /// <summary>
        /// The toggle resume/pause <see cref="RoutedCommand"/>.
        /// </summary>
        public static readonly RoutedCommand ToggleResumePauseCommand = new RoutedCommand("Toggle Resume/Pause", typeof(MelmedexControlGuideGif));

        /// <summary>
        /// Identifies the <see cref="OverlayPlayButtonBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OverlayPlayButtonBackgroundProperty =
            DependencyProperty.Register(nameof(OverlayPlayButtonBackground), typeof(Brush), typeof(MelmedexControlGuideGif), new PropertyMetadata(Brushes.Black));

        /// <summary>
        /// Identifies the <see cref="OverlayPlayButtonDiameter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OverlayPlayButtonDiameterProperty =
            DependencyProperty.Register(nameof(OverlayPlayButtonDiameter), typeof(double), typeof(MelmedexControlGuideGif), new PropertyMetadata(0.0));

        /// <summary>
        /// Identifies the <see cref="OverlayPlayButtonImageSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OverlayPlayButtonImageSizeProperty =
            DependencyProperty.Register(nameof(OverlayPlayButtonImageSize), typeof(double), typeof(MelmedexControlGuideGif), new PropertyMetadata(16.0));

        /// <summary>
        /// Identifies the <see cref="PlaybackStripButtonImageSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PlaybackStripButtonImageSizeProperty =
            DependencyProperty.Register(nameof(PlaybackStripButtonImageSize), typeof(double), typeof(MelmedexControlGuideGif), new PropertyMetadata(16.0));

        /// <summary>
        /// Identifies the <see cref="PlaybackStripBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PlaybackStripBackgroundProperty =
            DependencyProperty.Register(nameof(PlaybackStripBackground), typeof(Brush), typeof(MelmedexControlGuideGif), new PropertyMetadata(Brushes.Black));

        /// <summary>
        /// Identifies the <see cref="PlaybackStripMouseOverBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PlaybackStripMouseOverBackgroundProperty =
            DependencyProperty.Register(nameof(PlaybackStripMouseOverBackground), typeof(Brush), typeof(MelmedexControlGuideGif), new PropertyMetadata(Brushes.Black));

        /// <summary>
        /// Identifies the <see cref="PlaybackStripForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PlaybackStripForegroundProperty =
            DependencyProperty.Register(nameof(PlaybackStripForeground), typeof(Brush), typeof(MelmedexControlGuideGif), new PropertyMetadata(Brushes.White));

        /// <summary>
        /// Identifies the <see cref="PlaybackStripMouseOverForeground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PlaybackStripMouseOverForegroundProperty =
            DependencyProperty.Register(nameof(PlaybackStripMouseOverForeground), typeof(Brush), typeof(MelmedexControlGuideGif), new PropertyMetadata(Brushes.White));

        /// <summary>
        /// Identifies the <see cref="PlaybackStripFontSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PlaybackStripFontSizeProperty =
            DependencyProperty.Register(nameof(PlaybackStripFontSize), typeof(double), typeof(MelmedexControlGuideGif), new PropertyMetadata(12.0));

        /// <summary>
        /// Identifies the <see cref="OverlayPlayButtonToolTip"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OverlayPlayButtonToolTipProperty =
            DependencyProperty.Register(nameof(OverlayPlayButtonToolTip), typeof(object), typeof(MelmedexControlGuideGif), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="PlaybackStripPlayPauseButtonToolTip"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PlaybackStripPlayPauseButtonToolTipProperty =
            DependencyProperty.Register(nameof(PlaybackStripPlayPauseButtonToolTip), typeof(object), typeof(MelmedexControlGuideGif), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="PlaybackStripRestartButtonToolTip"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PlaybackStripRestartButtonToolTipProperty =
            DependencyProperty.Register(nameof(PlaybackStripRestartButtonToolTip), typeof(object), typeof(MelmedexControlGuideGif), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="IsAlwaysRunning"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsAlwaysRunningProperty =
            DependencyProperty.Register(nameof(IsAlwaysRunning), typeof(bool), typeof(MelmedexControlGuideGif), new PropertyMetadata(false));

        /// <summary>
        /// This makes the control pick up the default style keyed to this type in the theme.
        /// </summary>
        static MelmedexControlGuideGif()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexControlGuideGif), new FrameworkPropertyMetadata(typeof(MelmedexControlGuideGif)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexControlGuideGif"/> class.
        /// </summary>
        /// <param name="source">The gif resource.</param>
        public MelmedexControlGuideGif(Uri source)
        {
            // Source must be set before Initialize, which builds the GifImage from it.
            Source = source;
            Initialize();

            // Commands
            CommandBindings.Add(new CommandBinding(RestartCommand, Restart));
            // Both commands are handled by this instance, so templated buttons that raise them
            // from inside it act on this gif.
            CommandBindings.Add(new CommandBinding(ToggleResumePauseCommand, ToggleResumePause));
        }

        /// <summary>
        /// Gets or sets the button <see cref="Brush"/> for the play button.
        /// </summary>
        public Brush OverlayPlayButtonBackground
        {
            get => (Brush)GetValue(OverlayPlayButtonBackgroundProperty);
            set => SetValue(OverlayPlayButtonBackgroundProperty, value);
        }

        /// <summary>
        /// Gets or sets the diameter of the play button.
        /// </summary>
        public double OverlayPlayButtonDiameter
        {
            get => (double)GetValue(OverlayPlayButtonDiameterProperty);
            set => SetValue(OverlayPlayButtonDiameterProperty, value);
        }

        /// <summary>
        /// Gets or sets the size of the overlay play button.
        /// </summary>
        public double OverlayPlayButtonImageSize
        {
            get => (double)GetValue(OverlayPlayButtonImageSizeProperty);
            set => SetValue(OverlayPlayButtonImageSizeProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="Brush"/> for the playback strip background.
        /// </summary>
        public Brush PlaybackStripBackground
        {
            get => (Brush)GetValue(PlaybackStripBackgroundProperty);
            set => SetValue(PlaybackStripBackgroundProperty, value);
        }

        /// <summary>
        /// Gets or sets the size of the playback strip buttons.
        /// </summary>
        public double PlaybackStripButtonImageSize
        {
            get => (double)GetValue(PlaybackStripButtonImageSizeProperty);
            set => SetValue(PlaybackStripButtonImageSizeProperty, value);
        }

        /// <summary>
        /// Gets or sets the font size of the playback strip.
        /// </summary>
        public double PlaybackStripFontSize
        {
            get => (double)GetValue(PlaybackStripFontSizeProperty);
            set => SetValue(PlaybackStripFontSizeProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="Brush"/> for the playback strip mouse over background.
        /// </summary>
        public Brush PlaybackStripMouseOverBackground
        {
            get => (Brush)GetValue(PlaybackStripMouseOverBackgroundProperty);
            set => SetValue(PlaybackStripMouseOverBackgroundProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="Brush"/> for the playback strip foreground.
        /// </summary>
        public Brush PlaybackStripForeground
        {
            get => (Brush)GetValue(PlaybackStripForegroundProperty);
            set => SetValue(PlaybackStripForegroundProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="Brush"/> for the playback strip mouse over foreground.
        /// </summary>
        public Brush PlaybackStripMouseOverForeground
        {
            get => (Brush)GetValue(PlaybackStripMouseOverForegroundProperty);
            set => SetValue(PlaybackStripMouseOverForegroundProperty, value);
        }

        /// <summary>
        /// Gets or sets the tool tip for the play fly out overlay button.
        /// </summary>
        public object OverlayPlayButtonToolTip
        {
            get => GetValue(OverlayPlayButtonToolTipProperty);
            set => SetValue(OverlayPlayButtonToolTipProperty, value);
        }

        /// <summary>
        /// Gets or sets the tool tip for the playback strip play/pause button.
        /// </summary>
        public object PlaybackStripPlayPauseButtonToolTip
        {
            get => GetValue(PlaybackStripPlayPauseButtonToolTipProperty);
            set => SetValue(PlaybackStripPlayPauseButtonToolTipProperty, value);
        }

        /// <summary>
        /// Gets or sets the tool tip for the playback strip restart button.
        /// </summary>
        public object PlaybackStripRestartButtonToolTip
        {
            get => GetValue(PlaybackStripRestartButtonToolTipProperty);
            set => SetValue(PlaybackStripRestartButtonToolTipProperty, value);
        }

        /// <summary>
        /// Gets or sets the IsAlwaysRunning
        /// </summary>
        public bool IsAlwaysRunning
        {
            get => (bool)GetValue(IsAlwaysRunningProperty);
            set => SetValue(IsAlwaysRunningProperty, value);
        }

        public Uri Source { get; }

        /// <summary>
        /// A previewing MelmedexControlGuideText parent forces continuous playback. This is only
        /// checked when the visual parent changes, and IsAlwaysRunning is never reset to false
        /// here.
        /// </summary>
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);

            var parent = this.FindParent<MelmedexControlGuideText>();

            // Indicates that a gif is being shown in the control guide preview.
            if (parent != null && parent.IsPreviewing)
            {
                IsAlwaysRunning = true;
            }
        }

        void Initialize()
        {
            var gif = new GifImage
            {
                Stretch = Stretch.Uniform,
                GifSource = Source
            };

            // The image is capped at the bitmap's pixel size, so Uniform stretch can shrink it but
            // never scale it up.
            gif.MaxWidth = gif.Bitmap.PixelWidth;
            gif.MaxHeight = gif.Bitmap.PixelHeight;

            Content = gif;


            // Clicking toggles playback only when not always running. An always-running gif
            // ignores clicks.
            gif.MouseLeftButtonDown += (sender, args) =>
            {
                if (!IsAlwaysRunning)
                {
                    ToggleResumePause();
                }
            };

            // Keeps the animation running after completion when it is always running.
            gif.AddHandler(GifImage.AnimationCompleteEvent, new RoutedEventHandler(OnAnimationCompleted));
        }

        /// <summary>
        /// When the animation completes and the gif is always running, it is resumed so playback
        /// keeps going.
        /// </summary>
        void OnAnimationCompleted(object sender, RoutedEventArgs e)
        {
            if (IsAlwaysRunning)
            {
                (Content as GifImage)?.Resume();
            }
        }

        void Restart(object sender, ExecutedRoutedEventArgs e)
        {
            (Content as GifImage)?.Restart();
        }

        /// <summary>
        /// This is the command handler, which forwards to the parameterless toggle that the click
        /// handler also uses.
        /// </summary>
        void ToggleResumePause(object sender, ExecutedRoutedEventArgs e)
        {
            ToggleResumePause();
        }

        void ToggleResumePause()
        {
            (Content as GifImage)?.ToggleResumePause();
        }
    }
}
