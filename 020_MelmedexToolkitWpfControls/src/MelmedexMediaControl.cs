namespace Melmedex.Toolkit.Wpf.Controls {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;

    /// <summary>
    /// Defines a media control in the Melmedex style.
    /// </summary>
    [TemplatePart(Name = "PART_mediaElement", Type = typeof(MediaElement))]
    [TemplatePart(Name = "PART_mediaControls", Type = typeof(StackPanel))]
    public class MelmedexMediaControl : Control {
        /// <summary>
        /// Defines the default media control image size.
        /// </summary>
        private const double DefaultControlImageSize = 16;

        /// <summary>
        /// Defines the default volume.
        /// </summary>
        private const double DefaultVolume = 0.5;

        /// <summary>
        /// Defines the command used to stop media.
        /// </summary>
        public static readonly RoutedCommand StopCommand = new RoutedCommand();

        /// <summary>
        /// Defines the command used to pause media.
        /// </summary>
        public static readonly RoutedCommand PauseCommand = new RoutedCommand();

        /// <summary>
        /// Defines the command used to play media.
        /// </summary>
        public static readonly RoutedCommand PlayCommand = new RoutedCommand();

        /// <summary>
        /// Defines the command used to rewind media by the smaller specified time.
        /// Note that when setting a position, the time after making the command call might not be the expected total.
        /// </summary>
        public static readonly RoutedCommand SkipBackSmallCommand = new RoutedCommand();

        /// <summary>
        /// Defines the command used to rewind media by the larger specified time.
        /// Note that when setting a position, the time after making the command call might not be the expected total.
        /// </summary>
        public static readonly RoutedCommand SkipBackLargeCommand = new RoutedCommand();

        /// <summary>
        /// Defines the command used to fast-forward media by the smaller specified time.
        /// Note that when setting a position, the time after making the command call might not be the expected total.
        /// </summary>
        public static readonly RoutedCommand SkipForwardSmallCommand = new RoutedCommand();

        /// <summary>
        /// Defines the command used to fast-forward media by the larger specified time.
        /// Note that when setting a position, the time after making the command call might not be the expected total.
        /// </summary>
        public static readonly RoutedCommand SkipForwardLargeCommand = new RoutedCommand();

        /// <summary>
        /// Identifies the <see cref="ControlImageSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ControlImageSizeProperty = DependencyProperty.Register("ControlImageSize", typeof(double), typeof(MelmedexMediaControl), new FrameworkPropertyMetadata(DefaultControlImageSize));

        /// <summary>
        /// Identifies the <see cref="ControlsVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ControlsVisibilityProperty = DependencyProperty.Register("ControlsVisibility", typeof(Visibility), typeof(MelmedexMediaControl), new FrameworkPropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// Identifies the <see cref="CanStopMedia"/> dependency property key.
        /// </summary>
        public static readonly DependencyPropertyKey CanStopMediaPropertyKey = DependencyProperty.RegisterReadOnly("CanStopMedia", typeof(bool), typeof(MelmedexMediaControl), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="CanStopMedia"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanStopMediaProperty = CanStopMediaPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="CanPauseMedia"/> dependency property key.
        /// </summary>
        public static readonly DependencyPropertyKey CanPauseMediaPropertyKey = DependencyProperty.RegisterReadOnly("CanPauseMedia", typeof(bool), typeof(MelmedexMediaControl), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="CanPauseMedia"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanPauseMediaProperty = CanPauseMediaPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="CanPlayMedia"/> dependency property key.
        /// </summary>
        public static readonly DependencyPropertyKey CanPlayMediaPropertyKey = DependencyProperty.RegisterReadOnly("CanPlayMedia", typeof(bool), typeof(MelmedexMediaControl), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="CanPlayMedia"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanPlayMediaProperty = CanPlayMediaPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="CanRewindMedia"/> dependency property key.
        /// </summary>
        public static readonly DependencyPropertyKey CanRewindMediaPropertyKey = DependencyProperty.RegisterReadOnly("CanRewindMedia", typeof(bool), typeof(MelmedexMediaControl), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="CanRewindMedia"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanRewindMediaProperty = CanRewindMediaPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="CanFastForwardMedia"/> dependency property key.
        /// </summary>
        public static readonly DependencyPropertyKey CanFastForwardMediaPropertyKey = DependencyProperty.RegisterReadOnly("CanFastForwardMedia", typeof(bool), typeof(MelmedexMediaControl), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="CanFastForwardMedia"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CanFastForwardMediaProperty = CanFastForwardMediaPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="SmallSkipTime"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SmallSkipTimeProperty = DependencyProperty.Register("SmallSkipTime", typeof(double), typeof(MelmedexMediaControl), new FrameworkPropertyMetadata(1.0));

        /// <summary>
        /// Identifies the <see cref="LargeSkipTime"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LargeSkipTimeProperty = DependencyProperty.Register("LargeSkipTime", typeof(double), typeof(MelmedexMediaControl), new FrameworkPropertyMetadata(10.0));

        /// <summary>
        /// Identifies the <see cref="MediaControlButtonTreatment"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MediaControlButtonTreatmentProperty = DependencyProperty.Register("MediaControlButtonTreatment", typeof(MelmedexButtonTreatment), typeof(MelmedexMediaControl), new FrameworkPropertyMetadata(MelmedexButtonTreatment.Default));

        /// <summary>
        /// Identifies the <see cref="IsMuted"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsMutedProperty = DependencyProperty.Register("IsMuted", typeof(bool), typeof(MelmedexMediaControl), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="LoadedBehavior"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LoadedBehaviorProperty = DependencyProperty.Register("LoadedBehavior", typeof(MediaState), typeof(MelmedexMediaControl), new FrameworkPropertyMetadata(MediaState.Play));

        /// <summary>
        /// Identifies the <see cref="ScrubbingEnabled"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ScrubbingEnabledProperty = DependencyProperty.Register("ScrubbingEnabled", typeof(bool), typeof(MelmedexMediaControl), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="Source"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(Uri), typeof(MelmedexMediaControl), new FrameworkPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// Identifies the <see cref="Stretch"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StretchProperty = DependencyProperty.Register("Stretch", typeof(System.Windows.Media.Stretch), typeof(MelmedexMediaControl), new FrameworkPropertyMetadata(System.Windows.Media.Stretch.Uniform));

        /// <summary>
        /// Identifies the <see cref="StretchDirection"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StretchDirectionProperty = DependencyProperty.Register("StretchDirection", typeof(StretchDirection), typeof(MelmedexMediaControl), new FrameworkPropertyMetadata(StretchDirection.Both));

        /// <summary>
        /// Identifies the <see cref="UnloadedBehavior"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UnloadedBehaviorProperty = DependencyProperty.Register("UnloadedBehavior", typeof(MediaState), typeof(MelmedexMediaControl), new FrameworkPropertyMetadata(MediaState.Close));

        /// <summary>
        /// Identifies the <see cref="Volume"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VolumeProperty = DependencyProperty.Register("Volume", typeof(double), typeof(MelmedexMediaControl), new FrameworkPropertyMetadata(DefaultVolume));

        /// <summary>
        /// Defines the MediaElement backend.
        /// </summary>
        private MediaElement _mediaElement;

        /// <summary>
        /// Initializes static members of the <see cref="MelmedexMediaControl"/> class.
        /// Override metadata for the needed properties.
        /// </summary>
        static MelmedexMediaControl () {
            // Without this override the control would have no default style, so the template that
            // supplies PART_mediaElement would never be found and the media element would stay
            // unattached.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexMediaControl), new FrameworkPropertyMetadata(typeof(MelmedexMediaControl)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexMediaControl"/> class.
        /// </summary>
        public MelmedexMediaControl() {
            // Play starts enabled before any template is applied, so the Loaded handler, which
            // only acts while CanPlayMedia is true, can start manual-mode playback the first time.
            CanPlayMedia = true;

            // The CanExecute handlers only read the Can* flags, so every Executed handler must set
            // all five flags itself or the buttons fall out of step with the real media state.
            CommandBindings.Add(new CommandBinding(StopCommand, ExecutedStopCommand, CanExecuteStopCommand));
            CommandBindings.Add(new CommandBinding(PauseCommand, ExecutedPauseCommand, CanExecutePauseCommand));
            CommandBindings.Add(new CommandBinding(PlayCommand, ExecutedPlayCommand, CanExecutePlayCommand));
            // Small and large skips share one CanExecute handler per direction, so CanRewindMedia
            // or CanFastForwardMedia enables or disables both sizes together.
            CommandBindings.Add(new CommandBinding(SkipBackSmallCommand, ExecutedSkipBackSmallCommand, CanExecuteSkipBack));
            CommandBindings.Add(new CommandBinding(SkipBackLargeCommand, ExecutedSkipBackLargeCommand, CanExecuteSkipBack));
            CommandBindings.Add(new CommandBinding(SkipForwardSmallCommand, ExecutedSkipForwardSmallCommand, CanExecuteSkipForward));
            CommandBindings.Add(new CommandBinding(SkipForwardLargeCommand, ExecutedSkipForwardLargeCommand, CanExecuteSkipForward));
        }

        /// <summary>
        /// Gets and sets the value controlling the height and width of the image on the media control buttons.
        /// </summary>
        public double ControlImageSize {
            get => (double)GetValue(ControlImageSizeProperty);

            set => SetValue(ControlImageSizeProperty, value);
        }

        /// <summary>
        /// Gets and sets the value controlling the visibility of the built-in media controls.
        /// </summary>
        public Visibility ControlsVisibility {
            get => (Visibility)GetValue(ControlsVisibilityProperty);

            set => SetValue(ControlsVisibilityProperty, value);
        }

        /// <summary>
        /// Gets and sets the value controlling if media is currently able to be stopped by the user.
        /// </summary>
        public bool CanStopMedia {
            get => (bool)GetValue(CanStopMediaProperty);
            // Read-only from outside; it changes only through the command and media event
            // handlers, which keeps it matched to what the media element is doing.
            private set => SetValue(CanStopMediaPropertyKey, value);
        }

        /// <summary>
        /// Gets and sets the value controlling if media is currently able to be paused by the user.
        /// </summary>
        public bool CanPauseMedia {
            get => (bool)GetValue(CanPauseMediaProperty);
            private set => SetValue(CanPauseMediaPropertyKey, value);
        }

        /// <summary>
        /// Gets and sets the value controlling if media is currently able to be played by the user.
        /// </summary>
        public bool CanPlayMedia {
            get => (bool)GetValue(CanPlayMediaProperty);
            private set => SetValue(CanPlayMediaPropertyKey, value);
        }

        /// <summary>
        /// Gets and sets the value controlling if media is currently able to be rewound by the user.
        /// </summary>
        public bool CanRewindMedia {
            get => (bool)GetValue(CanRewindMediaProperty);
            private set => SetValue(CanRewindMediaPropertyKey, value);
        }

        /// <summary>
        /// Gets and sets the value controlling if media is currently able to be fast-forwarded by the user.
        /// </summary>
        public bool CanFastForwardMedia {
            get => (bool)GetValue(CanFastForwardMediaProperty);
            private set => SetValue(CanFastForwardMediaPropertyKey, value);
        }

        /// <summary>
        /// Gets and sets the value controlling how much time should be moved during a "skip" with duration 'small'.
        /// </summary>
        public double SmallSkipTime {
            get => (double)GetValue(SmallSkipTimeProperty);
            // Read in seconds by TimeSpan.FromSeconds, so 1.0 is a one-second skip; fractions such
            // as 0.5 work, and a negative value reverses the direction of the skip.
            set => SetValue(SmallSkipTimeProperty, value);
        }

        /// <summary>
        /// Gets and sets the value controlling how much time should be moved during a "skip" with duration 'large'.
        /// </summary>
        public double LargeSkipTime {
            get => (double)GetValue(LargeSkipTimeProperty);
            // Read in seconds, so the default 10.0 moves the position by ten seconds.
            set => SetValue(LargeSkipTimeProperty, value);
        }

        /// <summary>
        /// Gets and sets the value representing what treatment to use for media control buttons.
        /// </summary>
        public MelmedexButtonTreatment MediaControlButtonTreatment {
            get => (MelmedexButtonTreatment)GetValue(MediaControlButtonTreatmentProperty);
            set => SetValue(MediaControlButtonTreatmentProperty, value);
        }

        /// <summary>
        /// Gets and sets the value controlling if media is currently muted.
        /// </summary>
        public bool IsMuted {
            get => (bool)GetValue(IsMutedProperty);

            set => SetValue(IsMutedProperty, value);
        }

        /// <summary>
        /// Gets or sets the value controlling the loading state of the media element.
        /// </summary>
        public MediaState LoadedBehavior {
            get => (MediaState)GetValue(LoadedBehaviorProperty);
            set => SetValue(LoadedBehaviorProperty, value);
        }

        /// <summary>
        /// Gets and sets the value controlling if scrubbing is enabled on the built-in media controls.
        /// </summary>
        public bool ScrubbingEnabled {
            get => (bool)GetValue(ScrubbingEnabledProperty);

            set => SetValue(ScrubbingEnabledProperty, value);
        }

        /// <summary>
        /// Gets and sets the source of the media to play.
        /// </summary>
        public Uri Source {
            get => (Uri)GetValue(SourceProperty);

            set => SetValue(SourceProperty, value);
        }

        /// <summary>
        /// Gets and sets a value that describes how the media element should be stretched to fill the target rectangle.
        /// </summary>
        public System.Windows.Media.Stretch Stretch {
            get => (System.Windows.Media.Stretch)GetValue(StretchProperty);
            set => SetValue(StretchProperty, value);
        }

        /// <summary>
        /// Gets and sets a value that determines in which direction the media element can be stretched.
        /// </summary>
        public StretchDirection StretchDirection {
            get => (StretchDirection)GetValue(StretchDirectionProperty);
            set => SetValue(StretchDirectionProperty, value);
        }

        /// <summary>
        /// Gets or sets the value controlling the unloading state of the media element.
        /// </summary>
        public MediaState UnloadedBehavior {
            get => (MediaState)GetValue(UnloadedBehaviorProperty);
            set => SetValue(UnloadedBehaviorProperty, value);
        }
        
        /// <summary>
        /// Gets and sets the value controlling the built-in media controls volume.
        /// </summary>
        public double Volume {
            get => (double)GetValue(VolumeProperty);

            set => SetValue(VolumeProperty, value);
        }

        /// <summary>
        /// Attaches to the media element of the applied template.
        /// </summary>
        public override void OnApplyTemplate() {
            // Undo attaching to old element if needed
            if (Template.FindName("PART_mediaElement", this) is MediaElement mediaElement) {
                // Handlers are detached from the previous element before the field is replaced, so
                // a discarded template cannot keep raising Loaded, Unloaded or MediaEnded into
                // this control.
                if (_mediaElement != null) {
                    _mediaElement.Loaded -= LoadedEventHandler;
                    _mediaElement.Unloaded -= UnloadedEventHandler;
                    
                    _mediaElement.MediaEnded -= MediaEndedEventHandler;
                }

                // If the template has no PART_mediaElement, the old element and its handlers are
                // kept and the flags are left alone.
                _mediaElement = mediaElement;

                // Attach to receive play/stop control events from the MediaElement
                _mediaElement.Loaded += LoadedEventHandler;
                _mediaElement.Unloaded += UnloadedEventHandler;
                _mediaElement.MediaEnded += MediaEndedEventHandler;

                // Setup the defaults for the media controls to make sure that the commands are setup correctly
                CanStopMedia = false;
                CanPauseMedia = false;
                CanPlayMedia = true;
                CanRewindMedia = true;
                CanFastForwardMedia = true;
            }

            base.OnApplyTemplate();
        }

        /// <summary>
        /// Method handling the stop command.
        /// </summary>
        /// <param name="sender">The source of the command.</param>
        /// <param name="e">The event data for the command.</param>
        private void ExecutedStopCommand(object sender, ExecutedRoutedEventArgs e) {
            if (_mediaElement != null) {
                // Stop, Play, then Pause leaves the element rewound to the start and paused, so
                // the first frame stays on screen instead of the view going empty.
                _mediaElement.Stop();
                _mediaElement.Play();

                // Pause the animation after rewinding
                _mediaElement.Pause();

                // After a stop only play and the skips are offered, the same state as a freshly
                // attached element.
                CanStopMedia = false;
                CanPauseMedia = false;
                CanPlayMedia = true;
                CanRewindMedia = true;
                CanFastForwardMedia = true;
            }
        }

        /// <summary>
        /// Method handling the pause command.
        /// </summary>
        /// <param name="sender">The source of the command.</param>
        /// <param name="e">The event data for the command.</param>
        private void ExecutedPauseCommand(object sender, ExecutedRoutedEventArgs e) {
            if (_mediaElement != null) {
                _mediaElement.Pause();

                // Stop stays enabled while paused, since the element still holds a position that
                // stop can rewind.
                CanStopMedia = true;
                CanPauseMedia = false;
                CanPlayMedia = true;
                CanRewindMedia = true;
                CanFastForwardMedia = true;
            }
        }

        /// <summary>
        /// Method handling the play command.
        /// </summary>
        /// <param name="sender">The source of the command.</param>
        /// <param name="e">The event data for the command.</param>
        private void ExecutedPlayCommand(object sender, ExecutedRoutedEventArgs e) {
            if (_mediaElement != null) {
                _mediaElement.Play();

                CanStopMedia = true;
                CanPauseMedia = true;
                CanPlayMedia = false;
                CanRewindMedia = true;
                CanFastForwardMedia = true;
            }
        }

        /// <summary>
        /// Method handling the skip back command (small skip, SmallSkipTime).
        /// </summary>
        /// <param name="sender">The source of the command.</param>
        /// <param name="e">The event data for the command.</param>
        private void ExecutedSkipBackSmallCommand(object sender, ExecutedRoutedEventArgs e) {
            if (_mediaElement != null) {
                // Position is not checked against zero here; the media element decides how to
                // handle a position before the start.
                _mediaElement.Position -= TimeSpan.FromSeconds(SmallSkipTime);
            }
        }

        /// <summary>
        /// Method handling the skip back command (large skip, LargeSkipTime).
        /// </summary>
        /// <param name="sender">The source of the command.</param>
        /// <param name="e">The event data for the command.</param>
        private void ExecutedSkipBackLargeCommand(object sender, ExecutedRoutedEventArgs e) {
            if (_mediaElement != null) {
                _mediaElement.Position -= TimeSpan.FromSeconds(LargeSkipTime);
            }
        }

        /// <summary>
        /// Method handling the skip forward command (small skip, SmallSkipTime).
        /// </summary>
        /// <param name="sender">The source of the command.</param>
        /// <param name="e">The event data for the command.</param>
        private void ExecutedSkipForwardSmallCommand(object sender, ExecutedRoutedEventArgs e) {
            if (_mediaElement != null) {
                // The new position is not checked for an open media first, and
                // NaturalDuration.TimeSpan is read after the move only when the duration is known.
                _mediaElement.Position += TimeSpan.FromSeconds(SmallSkipTime);

                // This is a kludge to keep the media player from entering an infinte loop
                if (_mediaElement.NaturalDuration.HasTimeSpan && _mediaElement.Position >= _mediaElement.NaturalDuration.TimeSpan) {
                    _mediaElement.Position -= TimeSpan.FromMilliseconds(100);
                }
            }
        }

        /// <summary>
        /// Method handling the skip forward command (large skip, LargeSkipTime).
        /// </summary>
        /// <param name="sender">The source of the command.</param>
        /// <param name="e">The event data for the command.</param>
        private void ExecutedSkipForwardLargeCommand(object sender, ExecutedRoutedEventArgs e) {
            if (_mediaElement != null) {
                // Same end-of-media step as the small skip, with LargeSkipTime seconds instead.
                _mediaElement.Position += TimeSpan.FromSeconds(LargeSkipTime);

                // This is a kludge to keep the media player from entering an infinte loop
                if (_mediaElement.NaturalDuration.HasTimeSpan && _mediaElement.Position >= _mediaElement.NaturalDuration.TimeSpan) {
                    _mediaElement.Position -= TimeSpan.FromMilliseconds(100);
                }
            }
        }

        /// <summary>
        /// Method handling whether or not the stop command can be executed.
        /// </summary>
        /// <param name="sender">The source of the command.</param>
        /// <param name="e">The event data for the command.</param>
        private void CanExecuteStopCommand(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = CanStopMedia;
        }

        /// <summary>
        /// Method handling whether or not the pause command can be executed.
        /// </summary>
        /// <param name="sender">The source of the command.</param>
        /// <param name="e">The event data for the command.</param>
        private void CanExecutePauseCommand(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = CanPauseMedia;
        }

        /// <summary>
        /// Method handling whether or not the play command can be executed.
        /// </summary>
        /// <param name="sender">The source of the command.</param>
        /// <param name="e">The event data for the command.</param>
        private void CanExecutePlayCommand(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = CanPlayMedia;
        }

        /// <summary>
        /// Method handling whether or not the skip back command can be executed.
        /// </summary>
        /// <param name="sender">The source of the command.</param>
        /// <param name="e">The event data for the command.</param>
        private void CanExecuteSkipBack(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = CanRewindMedia;
        }

        /// <summary>
        /// Method handling whether or not the skip forward command can be executed.
        /// </summary>
        /// <param name="sender">The source of the command.</param>
        /// <param name="e">The event data for the command.</param>
        private void CanExecuteSkipForward(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = CanFastForwardMedia;
        }

        /// <summary>
        /// Event handler for the MediaElement.Loaded event.
        /// </summary>
        /// <param name="sender">The callback sender.</param>
        /// <param name="e">The event data.</param>
        private void LoadedEventHandler(object sender, RoutedEventArgs e) {
            // Only acts while playback has not begun; the element is started by hand only when its
            // LoadedBehavior is Manual, since other modes start or hold playback by themselves.
            if (CanPlayMedia && _mediaElement != null) {
                if (_mediaElement.LoadedBehavior.Equals(MediaState.Manual)) {
                    _mediaElement.Play();

                    // The built-in controls are shown only once manual playback has started, and
                    // hidden again by the matching Unloaded path.
                    ControlsVisibility = Visibility.Visible;

                    CanStopMedia = true;
                    CanPauseMedia = true;
                    CanPlayMedia = false;
                    CanRewindMedia = true;
                    CanFastForwardMedia = true;
                }
            }
        }

        /// <summary>
        /// Event handler for the MediaElement.Unloaded event.
        /// </summary>
        /// <param name="sender">The callback sender.</param>
        /// <param name="e">The event data.</param>
        private void UnloadedEventHandler(object sender, RoutedEventArgs e) {
            // Only acts while something can be stopped, and only in Manual mode, mirroring the
            // Loaded handler so each manual start has one manual stop.
            if (CanStopMedia && _mediaElement != null) {
                if (_mediaElement.UnloadedBehavior.Equals(MediaState.Manual)) {
                    _mediaElement.Stop();

                    ControlsVisibility = Visibility.Collapsed;
                    
                    CanStopMedia = false;
                    CanPauseMedia = false;
                    CanPlayMedia = true;
                    CanRewindMedia = true;
                    CanFastForwardMedia = true;
                }
            }
        }

        /// <summary>
        /// Event handler for the MediaElement.MediaEnded event.
        /// This is used to construct a looping media element.
        /// </summary>
        /// <param name="sender">The callback sender.</param>
        /// <param name="e">The event data.</param>
        private void MediaEndedEventHandler(object sender, RoutedEventArgs e) {
            // Stop then Play rewinds to the start and plays on, making playback loop; the check on
            // CanStopMedia means media that was stopped or never started does not restart by
            // itself.
            if (CanStopMedia && _mediaElement != null) {
                _mediaElement.Stop();
                _mediaElement.Play();
            }
        }
    }
}
