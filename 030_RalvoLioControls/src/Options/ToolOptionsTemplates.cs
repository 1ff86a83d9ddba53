using RalvoLio.Controls.Command;
using RalvoLio.Controls.Generic;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Options;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace RalvoLio.Controls.Options
{
  /// <summary>
  /// Control to be used as validation error callout unless the user overrides by specifying in the template
  /// </summary>
  internal class ToolOptionsValidationErrorControl : UserControl
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public ToolOptionsValidationErrorControl() : base()
    { }
  }

  /// <summary>
  /// Container Option Control
  /// </summary>
  public partial class ToolOptionsControl : UserControl
  {
    /// <summary>
    /// Initialize the component
    /// </summary>
    public ToolOptionsControl() : base()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Gets or sets the orientation of the Option Control
    /// </summary>
    public Orientation Orientation
    {
      get { return (Orientation)GetValue(OrientationProperty); }
      set { SetValue(OrientationProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="Orientation"/> property.
    /// </summary>
    public static readonly DependencyProperty OrientationProperty =
      DependencyProperty.Register(nameof(Orientation), typeof(Orientation), typeof(ToolOptionsControl), new PropertyMetadata(Orientation.Vertical));

    /// <summary>
    /// Gets or sets the custom template selector of the Option Control
    /// </summary>
    public DataTemplateSelector CustomTemplateSelector
    {
      get { return GetCustomTemplateSelector(this); }
      set { SetCustomTemplateSelector(this, value); }
    }

    /// <summary>
    /// Gets the custom template selector of the Option Control for the given element
    /// </summary>
    public static DataTemplateSelector GetCustomTemplateSelector(DependencyObject obj)
    {
      return (DataTemplateSelector)obj.GetValue(CustomTemplateSelectorProperty);
    }

    /// <summary>
    /// Sets the custom template selector of the Option Control for the given element
    /// </summary>
    public static void SetCustomTemplateSelector(DependencyObject obj, DataTemplateSelector value)
    {
      obj.SetValue(CustomTemplateSelectorProperty, value);
    }

    /// <summary>
    /// Identifies the <see cref="CustomTemplateSelector"/> property.
    /// </summary>
    public static readonly DependencyProperty CustomTemplateSelectorProperty =
      DependencyProperty.RegisterAttached(nameof(CustomTemplateSelector),
        typeof(DataTemplateSelector), typeof(ToolOptionsControl),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
  }

  /// <summary>
  /// Group Option Control, a DataTemplate for <see cref="IToolOptionsGroupViewModel"/>
  /// </summary>
  public partial class ToolOptionsGroupControl : UserControl
  {
    /// <summary>
    /// Initialize the component
    /// </summary>
    public ToolOptionsGroupControl() : base()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Gets or sets the size of the thumbnail image
    /// </summary>
    public double ImageSize
    {
      get { return (double)GetValue(ImageSizeProperty); }
      set { SetValue(ImageSizeProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="ImageSize"/> property.
    /// </summary>
    public static readonly DependencyProperty ImageSizeProperty =
      DependencyProperty.Register(nameof(ImageSize), typeof(double), typeof(ToolOptionsGroupControl), new PropertyMetadata(16.0));

    /// <summary>
    /// Gets or sets the Style for TextBlock in the Header
    /// </summary>
    public Style HeaderTextBlockStyle
    {
      get { return (Style)GetValue(HeaderTextBlockStyleProperty); }
      set { SetValue(HeaderTextBlockStyleProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="HeaderTextBlockStyle"/> property.
    /// </summary>
    public static readonly DependencyProperty HeaderTextBlockStyleProperty =
      DependencyProperty.Register(nameof(HeaderTextBlockStyle), typeof(Style), typeof(ToolOptionsGroupControl), new PropertyMetadata(null));

    /// <summary>
    /// Gets or sets the Style for Image in the Header
    /// </summary>
    public Style HeaderImageStyle
    {
      get { return (Style)GetValue(HeaderImageStyleProperty); }
      set { SetValue(HeaderImageStyleProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="HeaderImageStyle"/> property.
    /// </summary>
    public static readonly DependencyProperty HeaderImageStyleProperty =
      DependencyProperty.Register(nameof(HeaderImageStyle), typeof(Style), typeof(ToolOptionsGroupControl), new PropertyMetadata(null));

    /// <summary>
    /// Assigns a new CommandToolTip on every pointer entry, replacing the previous one.
    /// </summary>
    private void DockPanel_MouseEnter(object sender, MouseEventArgs e)
    {
      (sender as FrameworkElement).ToolTip = new CommandToolTip();
    }
  }

  /// <summary>
  /// Control for showing an infinite slider, with a ToolOptionsDropdownControl
  /// </summary>
  public partial class ToolOptionsInfiniteSliderControl : UserControl
  {
    /// <summary>
    /// Creates a new instance of the ToolOptionsInfiniteSliderControl
    /// </summary>
    public ToolOptionsInfiniteSliderControl()
    {
      InitializeComponent();
    }

    private IToolOptionsSliderBaseViewModel ViewModel
    {
      get { return DataContext as IToolOptionsSliderBaseViewModel; }
    }

    private void Slider_PreviewMouseUp(object sender, MouseButtonEventArgs e)
    {
      if (isSliding)
      {
        ViewModel.EndSlide();
        isSliding = false;
      }
    }

    /// <summary>
    /// The DataContext must implement IToolOptionsSliderBaseViewModel; otherwise ViewModel is null
    /// and this call throws.
    /// </summary>
    private void Slider_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      ViewModel.BeginSlide();
      isSliding = true;
    }
    private bool isSliding = false;

    /// <summary>
    /// Leaving the slider also ends the slide, so every BeginSlide gets one EndSlide even if the
    /// button is released elsewhere. The flag prevents a second EndSlide on the later mouse-up.
    /// </summary>
    private void Slider_MouseLeave(object sender, MouseEventArgs e)
    {
      if (isSliding)
      {
        ViewModel.EndSlide();
        isSliding = false;
      }
    }

    /// <summary>
    /// Gets or sets if the slider is open
    /// </summary>
    public bool IsOpen
    {
      get { return (bool)GetValue(IsOpenProperty); }
      set { SetValue(IsOpenProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="IsOpen"/> property.
    /// </summary>
    public static readonly DependencyProperty IsOpenProperty =
      DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(ToolOptionsInfiniteSliderControl), new PropertyMetadata(false, IsOpenPropertyChanged));

    /// <summary>
    /// Runs on every open and close, so the centring uses the button's current screen and position.
    /// </summary>
    private static void IsOpenPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      var control = (ToolOptionsInfiniteSliderControl)sender;
      control.ResetInifiniteSlider();
    }

    /// <summary>
    /// Gets or sets the margin of the slider
    /// </summary>
    public Thickness SliderMargin
    {
      get { return (Thickness)GetValue(SliderMarginProperty); }
      set { SetValue(SliderMarginProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="SliderMargin"/> property.
    /// </summary>
    public static readonly DependencyProperty SliderMarginProperty =
      DependencyProperty.Register(nameof(SliderMargin), typeof(Thickness), typeof(ToolOptionsInfiniteSliderControl), new PropertyMetadata(null));

    /// <summary>
    /// Gets or sets the width of the popup in DIPs 
    /// </summary>
    public double PopupWidth
    {
      get { return (double)GetValue(PopupWidthProperty); }
      set { SetValue(PopupWidthProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="PopupWidth"/> property.
    /// </summary>
    public static readonly DependencyProperty PopupWidthProperty =
      DependencyProperty.Register(nameof(PopupWidth), typeof(double), typeof(ToolOptionsInfiniteSliderControl), new PropertyMetadata(1024.0));

    /// <summary>
    /// Gets or sets the width of the slider in DIPs
    /// </summary>
    public double SliderWidth
    {
      get { return (double)GetValue(SliderWidthProperty); }
      set { SetValue(SliderWidthProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="SliderWidth"/> property.
    /// </summary>
    public static readonly DependencyProperty SliderWidthProperty =
      DependencyProperty.Register(nameof(SliderWidth), typeof(double), typeof(ToolOptionsInfiniteSliderControl), new PropertyMetadata(1024.0, SliderWidthPropertyChanged));

    private static void SliderWidthPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      var control = (ToolOptionsInfiniteSliderControl)sender;
      control.UpdateRange();
    }

    /// <summary>
    /// Gets or sets pixels per unit
    /// </summary>
    public double PixelsPerUnit
    {
      get { return (double)GetValue(PixelsPerUnitProperty); }
      set { SetValue(PixelsPerUnitProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="PixelsPerUnit"/> property.
    /// </summary>
    public static readonly DependencyProperty PixelsPerUnitProperty =
      DependencyProperty.Register(nameof(PixelsPerUnit), typeof(double), typeof(ToolOptionsInfiniteSliderControl), new PropertyMetadata(1.0, PixelsPerUnitPropertyChanged));

    private static void PixelsPerUnitPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      var control = (ToolOptionsInfiniteSliderControl)sender;
      control.UpdateRange();
    }

    /// <summary>
    /// Recenters the slider so that its zero point sits under the middle of the button, whichever
    /// screen the button is on. Everything up to the dpi multiplication uses one unit, and only the
    /// final values are scaled by dpi.X.
    /// </summary>
    private void ResetInifiniteSlider()
    {
      // Move to the middle of the virtual screen area
      var dropdownTopLeft = button.PointToScreen(new Point(0, 0));
      var screen = System.Windows.Forms.Screen.FromPoint(new System.Drawing.Point((int)dropdownTopLeft.X, (int)dropdownTopLeft.Y));
      // The scale comes from the button, so it matches the monitor the dropdown opens on.
      var dpi = WindowAPIHelper.GetDPIScale(button);
      // Here we use explicitly four screens wide (the primary, two by side, one extra buffer).
      var virtualScreenWidth = SystemParameters.VirtualScreenWidth * 4;
      var buttonWidth = button.ActualWidth / dpi.X;
      var popupWidth = screen.WorkingArea.Width;
      var currentOffset = dropdownTopLeft.X - screen.WorkingArea.Left + buttonWidth / 2;
      var delta = (virtualScreenWidth - popupWidth) / 2.0;
      var virtualScreenCenter = popupWidth / 2.0;
      var adjust = virtualScreenCenter - currentOffset;
      // Worked example: with VirtualScreenWidth 1920, the slider is 7680 wide. With popupWidth
      // 1920 and currentOffset 500, delta is 2880, adjust is 460 and sliderOffset is 3340. A left
      // margin of -3340 puts the slider's centre at -3340 + 3840 = 500, under the button centre.
      double sliderOffset = delta + adjust;
      if (slider != null && dropdown != null)
      {
        // we need to consider also the dropdown arrow under the slider
        var margin = Generic.Tag.GetThickness(dropdown);
        // A positive threshold means half the slider's MinWidth plus the dropdown margin would
        // reach past that edge of the working area. The offset is moved by that excess so the
        // visible strip stays on screen. Only one edge is corrected, and the right edge takes
        // priority.
        var dropdownRightThreshold = (slider.MinWidth * 0.5 + margin.Right) / dpi.X + currentOffset - popupWidth;
        var dropdownLeftThreshold = (slider.MinWidth * 0.5 + margin.Left) / dpi.X - currentOffset;
        if (dropdownRightThreshold > 0)
        {
          sliderOffset = sliderOffset + dropdownRightThreshold;
        }
        else if (dropdownLeftThreshold > 0)
        {
          sliderOffset = sliderOffset - dropdownLeftThreshold;
        }
      }
      // This must come after the threshold checks, because the thresholds are computed in unscaled
      // units.
      sliderOffset *= dpi.X;
      PopupWidth = popupWidth * dpi.X;
      SliderWidth = virtualScreenWidth * dpi.X;
      SliderMargin = new Thickness()
      {
        Left = -sliderOffset,
        Right = sliderOffset,
      };
    }

    /// <summary>
    /// Gets or sets an the range of input unit that correspond to the minimum and maximum value of the slider
    /// </summary>
    public double Range
    {
      get { return (double)GetValue(RangeProperty); }
      set { SetValue(RangeProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="Range"/> property.
    /// </summary>
    public static readonly DependencyProperty RangeProperty =
      DependencyProperty.Register(nameof(Range), typeof(double), typeof(ToolOptionsInfiniteSliderControl), new PropertyMetadata(100.0, RangePropertyChanged));

    private static void RangePropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      var control = (ToolOptionsInfiniteSliderControl)sender;
      control.UpdateRange();
    }

    /// <summary>
    /// One placement with a zero offset pins the popup's top-left corner to the target's top-left
    /// corner. This replaces the standard placement, which aligns the right edges.
    /// </summary>
    private System.Windows.Controls.Primitives.CustomPopupPlacement[] GetPopupPlacement(Size popupSize, Size targetSize, Point offset)
    {
      // Standard popup will even right edge of popup to right edge of target, which keeps the whole thing on-screen, even when it would be cut off by the window.
      return new System.Windows.Controls.Primitives.CustomPopupPlacement[] { new System.Windows.Controls.Primitives.CustomPopupPlacement() };
    }

    private void UpdateRange()
    {
      if (slider != null)
      {
        // The range is symmetric around zero, so value 0 is the slider centre, which
        // ResetInifiniteSlider places under the button. For example, SliderWidth 1024 with
        // PixelsPerUnit 1 gives -512 to 512. Minimum and maximum are not checked against each
        // other, so a negative or zero product inverts or collapses the range.
        slider.Minimum = SliderWidth * PixelsPerUnit * -0.5;
        slider.Maximum = SliderWidth * PixelsPerUnit * 0.5;
      }
      UpdateClip();
    }

    private void Slider_Loaded(object sender, RoutedEventArgs e)
    {
      slider = (Slider)sender;
      ResetInifiniteSlider();
      UpdateRange();
    }

    /// <summary>
    /// Gets the border clip geometry
    /// </summary>
    public Geometry BorderClip
    {
      get { return (Geometry)GetValue(BorderClipProperty); }
      set { SetValue(BorderClipProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="BorderClip"/> property.
    /// </summary>
    public static readonly DependencyProperty BorderClipProperty =
      DependencyProperty.Register(nameof(BorderClip), typeof(Geometry), typeof(ToolOptionsInfiniteSliderControl), new PropertyMetadata(null));

    /// <summary>
    /// Gets the slider clip geometry
    /// </summary>
    public Geometry SliderClip
    {
      get { return (Geometry)GetValue(SliderClipProperty); }
      set { SetValue(SliderClipProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="SliderClip"/> property.
    /// </summary>
    public static readonly DependencyProperty SliderClipProperty =
      DependencyProperty.Register(nameof(SliderClip), typeof(Geometry), typeof(ToolOptionsInfiniteSliderControl), new PropertyMetadata(null));

    private void UpdateClip()
    {
      if (slider != null && dropdown != null)
      {
        var margin = Generic.Tag.GetThickness(dropdown);
        // Starts with a strip MinWidth wide, centred in the full slider. Only this strip is shown.
        var visibleArea = new Rect((slider.ActualWidth - slider.MinWidth) / 2, 0, slider.MinWidth, dropdown.ActualHeight);
        double buffer = 20;
        double range = slider.Maximum - slider.Minimum;
        // pos is 0 at Minimum and 1 at Maximum. If Maximum equals Minimum, pos is NaN or infinite;
        // comparisons with NaN are false, so the strip then stays at its centred default.
        double pos = (slider.Value - slider.Minimum) / range;
        var sliderHead = slider.ActualWidth * pos;
        // When the thumb comes within 20 of either edge, the strip grows past the thumb by the
        // buffer plus the dropdown margin on that side. This keeps the thumb visible while
        // dragging beyond the initial strip. The strip only widens and is never moved.
        if (sliderHead - buffer < visibleArea.Left)
        {
          visibleArea = new Rect(new Point(sliderHead - buffer - margin.Left, visibleArea.Top), new Point(visibleArea.Right, visibleArea.Bottom));
        }
        if (sliderHead + buffer > visibleArea.Right)
        {
          visibleArea = new Rect(visibleArea.Location, new Point(sliderHead + buffer + margin.Right, visibleArea.Bottom));
        }
        SliderClip = new RectangleGeometry(visibleArea);
        // The border clip is the slider clip widened by the dropdown margin on both sides, so the
        // dropdown frame always surrounds the visible slider.
        BorderClip = new RectangleGeometry(new Rect(new Point(visibleArea.Left - margin.Left, visibleArea.Top), new Point(visibleArea.Right + margin.Right, visibleArea.Bottom)));
      }
    }

    Slider slider;
    FrameworkElement dropdown;

    private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
    {
      var slider = (Slider)sender;
      // ValueChanged can fire before Loaded, so the slider reference is also captured here.
      this.slider = slider;
      UpdateClip();

      // When the value returns to 0 and no drag is in progress, the slider is recentred on the
      // button. During a drag the geometry is left alone so it does not jump under the pointer.
      if (e.NewValue == 0 && !isSliding)
      {
        ResetInifiniteSlider();
      }
    }

    private void dropdown_Loaded(object sender, RoutedEventArgs e)
    {
      var dropdown = (FrameworkElement)sender;
      this.dropdown = dropdown;
      UpdateClip();
    }
  }

  /// <summary>
  /// Control for showing one level option, with a ToolOptionsContainerControl which can be toggling open.
  /// When the mouse enters the control, a given time is waited before automatically showing the container (this is what is meant by preview)
  /// however when the user clicks on the control, the container will stay open (toggled)
  /// </summary>
  public partial class ToolOptionsRolloverExpandControl : UserControl
  {
    /// <summary>
    /// One second of hover before the container previews.
    /// </summary>
    private static readonly int DefaultDelay = 1000;

    /// <summary>
    /// Identifies the key of the read-only <see cref="Previewing"/> property.
    /// </summary>
    public static readonly DependencyPropertyKey PreviewingPropertyKey =
      DependencyProperty.RegisterReadOnly(nameof(Previewing), typeof(bool), typeof(ToolOptionsRolloverExpandControl), new PropertyMetadata(false));
    /// <summary>
    /// Identifies the <see cref="Previewing"/> property.
    /// </summary>
    public static readonly DependencyProperty PreviewingProperty = PreviewingPropertyKey.DependencyProperty;
    /// <summary>
    /// Gets if the container is presently being previewed
    /// </summary>
    public bool Previewing
    {
      get { return (bool)GetValue(PreviewingProperty); }
      private set { SetValue(PreviewingPropertyKey, value); }
    }

    // Delay before the Container is previewed on hover
    readonly System.Timers.Timer PreviewTimer;

    /// <summary>
    /// Property accessor for <see cref="ExpandDelayMillisecondsProperty"/>.
    /// </summary>
    public int ExpandDelayMilliseconds
    {
      get { return (int)GetValue(ExpandDelayMillisecondsProperty); }
      set { SetValue(ExpandDelayMillisecondsProperty, value); }
    }
    /// <summary>
    /// DependencyProperty for <see cref="ExpandDelayMilliseconds"/>
    /// </summary>
    public static readonly DependencyProperty ExpandDelayMillisecondsProperty =
        DependencyProperty.Register(nameof(ExpandDelayMilliseconds), typeof(int), typeof(ToolOptionsRolloverExpandControl), new PropertyMetadata(DefaultDelay));

    /// <summary>
    /// Creates a new instance of the ToolOptionsRolloverExpandControl
    /// </summary>
    public ToolOptionsRolloverExpandControl() : base()
    {
      InitializeComponent();

      PreviewTimer = new System.Timers.Timer();
      // Fires once per hover. MouseEnter restarts it.
      PreviewTimer.AutoReset = false;
      PreviewTimer.Elapsed += ToolTipTimer_Elapsed;
    }

    private void expand_OnExecute(ICommandViewModel sender)
    {
      // The sender must be a CommandProxy; any other ICommandViewModel makes this cast throw.
      var cmd = (CommandProxy)sender;
      PreviewTimer.Stop();
      // A click during a hover preview ends the preview and sets Checked, so the container stays
      // open. A click with no preview showing toggles Checked.
      if (Previewing)
      {
        Previewing = false;
        cmd.Checked = true;
        return;
      }

      cmd.Checked = !cmd.Checked;
    }

    private void UserControl_MouseEnter(object sender, MouseEventArgs e)
    {
      // The delay is read on each entry, so changes take effect on the next hover.
      // System.Timers.Timer rejects an interval of zero or less with an ArgumentException, so
      // ExpandDelayMilliseconds must be positive.
      PreviewTimer.Interval = ExpandDelayMilliseconds;
      PreviewTimer.Start();
      Previewing = false;
    }

    private void UserControl_MouseLeave(object sender, MouseEventArgs e)
    {
      PreviewTimer.Stop();
      Previewing = false;
    }

    private void ToolTipTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
      Action action = (() =>
      {
        Previewing = true;
      });
      // System.Timers.Timer raises Elapsed on a thread-pool thread. Previewing is a dependency
      // property, so it must be set on the dispatcher thread.
      if (!Dispatcher.CheckAccess())
        Dispatcher.BeginInvoke(action);
      else
        action();
    }
  }

  /// <summary>
  /// Control used for dropdown menus; it displays the dropdown shadow.  It will be used by both the ToolOptionsInfiniteSliderControl and the ToolOptionsRolloverExpandControl.
  /// </summary>
  public class ToolOptionsDropdownControl : UserControl
  {
    /// <summary>
    /// Creates a new instance of the ToolOptionsDropdownControl
    /// </summary>
    public ToolOptionsDropdownControl() : base()
    { }
  }

  /// <summary>
  /// Option Control for showing an adjustable slider, and a label with slider value
  /// </summary>
  public partial class ToolOptionsSliderControl : UserControl
  {
    /// <summary>
    /// Creates a new instance of the ToolOptionsSliderControl
    /// </summary>
    public ToolOptionsSliderControl()
    {
      InitializeComponent();
    }

    private IToolOptionsSliderBaseViewModel ViewModel
    {
      get { return DataContext as IToolOptionsSliderBaseViewModel; }
    }

    private bool isSliding = false;

    private void Slider_PreviewMouseUp(object sender, MouseButtonEventArgs e)
    {
      if (isSliding)
      {
        ViewModel.EndSlide();
        isSliding = false;
      }
    }

    private void Slider_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      ViewModel.BeginSlide();
      isSliding = true;
    }

    /// <summary>
    /// As in the infinite slider, leaving the control closes an open slide so BeginSlide and
    /// EndSlide stay paired.
    /// </summary>
    private void Slider_MouseLeave(object sender, MouseEventArgs e)
    {
      if (isSliding)
      {
        ViewModel.EndSlide();
        isSliding = false;
      }
    }
  }

  /// <summary>
  /// Template Selector returns the DataTemplate specified for the corresponding ToolOption ViewModel
  /// </summary>
  internal class ToolOptionsTemplateSelector : DataTemplateSelector
  {
    /// <summary>
    /// Gets the singleton instance
    /// </summary>
    public static ToolOptionsTemplateSelector Instance { get; private set; }

    static ResourceDictionary Resources;

    static ToolOptionsTemplateSelector()
    {
      // The dictionary is loaded once per AppDomain, before Instance exists. If the pack URI does
      // not resolve, the static constructor throws, and every later use of the type raises
      // TypeInitializationException.
      Resources = new ResourceDictionary();
      Resources.Source = new Uri("pack://application:,,,/RalvoLio.Controls.Immersive;component/Controls/Options/ToolOptionsTemplates.xaml");
      Instance = new ToolOptionsTemplateSelector();
    }

    private ToolOptionsTemplateSelector() : base() { }
  }

  /// <summary>
  /// Option Control for validating input before forwarding to the view model
  /// </summary>
  public partial class ToolOptionsValidatingSpinboxControl : UserControl, IWeakEventListener
  {
    /// <summary>
    /// Creates a new instance of the ToolOptionsValidatingSpinboxControl
    /// </summary>
    public ToolOptionsValidatingSpinboxControl() : base()
    {
      InitializeComponent();
      DataContextChanged += UserControl_DataContextChanged;
    }

    private void UserControl_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
    {
      var newViewModel = e.NewValue as IToolOptionsValidatingInputViewModel;
      var oldViewModel = e.OldValue as IToolOptionsValidatingInputViewModel;

      // we want to register for the event, if the newValue is not null.
      // we want to unregister for the event, if the oldValue is not null.
      if (oldViewModel != null)
      {
        // The old view model is unsubscribed before the new one is subscribed, so a control never
        // listens to two view models. The weak listener does not keep this control alive through
        // the view model.
        ValidationEventManager.RemoveListener(oldViewModel, this);
      }

      if (newViewModel != null)
      {
        ValidationEventManager.AddListener(newViewModel, this);
      }
    }

    /// <summary>
    /// Receive events from the centralized event manager.
    /// </summary>
    /// <param name="managerType">The type of the System.Windows.WeakEventManager calling this method.</param>
    /// <param name="source">Object that originated the event.</param>
    /// <param name="e">Event data.</param>
    /// <returns>
    /// true if the listener handled the event. It is considered an error by the System.Windows.WeakEventManager
    /// handling in WPF to register a listener for an event that the listener does not handle.
    /// Regardless, the method should return true if it receives an event that it does not recognize or handle.
    /// </returns>
    public bool ReceiveWeakEvent(Type managerType, object source, EventArgs e)
    {
      var viewModel = source as IToolOptionsValidatingInputViewModel;
      var args = e as ValidationEventArgs;
      if (viewModel != null && args != null)
      {
        // Before the TextBox has loaded, the event is still reported as handled and IsValid is
        // left unchanged.
        if (textBox != null)
        {
          // Pushes the text the user is editing to the source before reporting, so the check sees
          // the latest input. Text must be bound here; GetBindingExpression returns null
          // otherwise.
          var bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
          bindingExpression.UpdateSource();
          // The result is ANDed in, so any listener can mark the input invalid, but none can make
          // it valid again.
          args.IsValid = args.IsValid && !bindingExpression.HasError;
        }
        return true;
      }
      // Returns false only for a source or event data of another type.
      return false;
    }

    TextBox textBox;

    private void textBox_Loaded(object sender, RoutedEventArgs e)
    {
      textBox = sender as TextBox;
    }
  }
}
