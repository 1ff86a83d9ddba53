namespace Melmedex.Toolkit.Wpf.Controls
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// MelmedexHudBracket is a visuals support control for placing content outside of bounds when 
    /// using HudTool unique interaction with a shape. Be aware that the target shape sits on the 
    /// abstract design plane. If the target shape is positioned in front of the drawn brackets it 
    /// may create visual occlusion. To avoid this outcome do one or more of the follwing:
    ///  - Move the host MelmedexHudBracket outside normal content area using a TranslateTransform.
    ///  - If you are overlaying the bracket, ensure no other contents are drawn.
    ///  - Size the MelmedexHudBracket to completely overlap the shape of interest and center the content.
    ///  - Use CenterAligned template option if it is unknown if the shape of interest sits on the abstract
    ///    design plane.
    /// </summary>
    public class MelmedexHudBracket : Control
    {
        /// <summary>
        /// The default gradient is opaque white up to 70% of its length and fades to fully
        /// transparent over the last 30%. This one collection is the default value for every
        /// instance that does not set its own GradientStops, so changing it in place would change
        /// all of those controls at once. To change the stops, assign a new collection instead.
        /// </summary>
        private static readonly GradientStopCollection _defaultStops = new GradientStopCollection()
        {
            new GradientStop(Colors.White, 0.0),
            new GradientStop(Colors.White, 0.7),
            new GradientStop(Colors.Transparent, 1.0),
        };

        /// <summary>
        /// Dependency property for <see cref="HudBracketTreatment"/>
        /// </summary>
        public static readonly DependencyProperty HudBracketTreatmentProperty =
          DependencyProperty.Register(
             nameof(HudBracketTreatment),
             typeof(MelmedexHudBracketTreatment),
             typeof(MelmedexHudBracket),
             new FrameworkPropertyMetadata(MelmedexHudBracketTreatment.Default));

        /// <summary>
        /// Dependency property for <see cref="Target"/>
        /// </summary>
        public static readonly DependencyProperty TargetProperty =
            DependencyProperty.Register(
                "Target",
                typeof(Rect),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(Rect.Empty));

        /// <summary>
        /// Dependency property for <see cref="GradientStops"/>
        /// </summary>
        public static readonly DependencyProperty GradientStopsProperty =
            DependencyProperty.Register(
                "GradientStops",
                typeof(GradientStopCollection),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(_defaultStops));

        /// <summary>
        /// Dependency property for <see cref="TopRightContent"/>
        /// </summary>
        public static readonly DependencyProperty TopRightContentProperty =
            DependencyProperty.Register(
                "TopRightContent",
                typeof(object),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="TopRightContentTemplate"/>
        /// </summary>
        public static readonly DependencyProperty TopRightContentTemplateProperty =
            DependencyProperty.Register(
                "TopRightContentTemplate",
                typeof(DataTemplate),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="TopRightContentTemplateSelector"/>
        /// </summary>
        public static readonly DependencyProperty TopRightContentTemplateSelectorProperty =
            DependencyProperty.Register(
                "TopRightContentTemplateSelector",
                typeof(DataTemplateSelector),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="TopLeftContent"/>
        /// </summary>
        public static readonly DependencyProperty TopLeftContentProperty =
            DependencyProperty.Register(
                "TopLeftContent",
                typeof(object),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="TopLeftContentTemplate"/>
        /// </summary>
        public static readonly DependencyProperty TopLeftContentTemplateProperty =
            DependencyProperty.Register(
                "TopLeftContentTemplate",
                typeof(DataTemplate),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="TopLeftContentTemplateSelector"/>
        /// </summary>
        public static readonly DependencyProperty TopLeftContentTemplateSelectorProperty =
            DependencyProperty.Register(
                "TopLeftContentTemplateSelector",
                typeof(DataTemplateSelector),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="BottomRightContent"/>
        /// </summary>
        public static readonly DependencyProperty BottomRightContentProperty =
            DependencyProperty.Register(
                "BottomRightContent",
                typeof(object),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="BottomRightContentTemplate"/>
        /// </summary>
        public static readonly DependencyProperty BottomRightContentTemplateProperty =
            DependencyProperty.Register(
                "BottomRightContentTemplate",
                typeof(DataTemplate),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="BottomRightContentTemplateSelector"/>
        /// </summary>
        public static readonly DependencyProperty BottomRightContentTemplateSelectorProperty =
            DependencyProperty.Register(
                "BottomRightContentTemplateSelector",
                typeof(DataTemplateSelector),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="BottomLeftContent"/>
        /// </summary>
        public static readonly DependencyProperty BottomLeftContentProperty =
            DependencyProperty.Register(
                "BottomLeftContent",
                typeof(object),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="BottomLeftContentTemplate"/>
        /// </summary>
        public static readonly DependencyProperty BottomLeftContentTemplateProperty =
            DependencyProperty.Register(
                "BottomLeftContentTemplate",
                typeof(DataTemplate),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="BottomLeftContentTemplateSelector"/>
        /// </summary>
        public static readonly DependencyProperty BottomLeftContentTemplateSelectorProperty =
            DependencyProperty.Register(
                "BottomLeftContentTemplateSelector",
                typeof(DataTemplateSelector),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="RightContent"/>
        /// </summary>
        public static readonly DependencyProperty RightContentProperty =
            DependencyProperty.Register(
                "RightContent",
                typeof(object),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="RightContentTemplate"/>
        /// </summary>
        public static readonly DependencyProperty RightContentTemplateProperty =
            DependencyProperty.Register(
                "RightContentTemplate",
                typeof(DataTemplate),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="RightContentTemplateSelector"/>
        /// </summary>
        public static readonly DependencyProperty RightContentTemplateSelectorProperty =
            DependencyProperty.Register(
                "RightContentTemplateSelector",
                typeof(DataTemplateSelector),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="LeftContent"/>
        /// </summary>
        public static readonly DependencyProperty LeftContentProperty =
            DependencyProperty.Register(
                "LeftContent",
                typeof(object),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="LeftContentTemplate"/>
        /// </summary>
        public static readonly DependencyProperty LeftContentTemplateProperty =
            DependencyProperty.Register(
                "LeftContentTemplate",
                typeof(DataTemplate),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="LeftContentTemplateSelector"/>
        /// </summary>
        public static readonly DependencyProperty LeftContentTemplateSelectorProperty =
            DependencyProperty.Register(
                "LeftContentTemplateSelector",
                typeof(DataTemplateSelector),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for <see cref="MinimumBracketSize"/>
        /// </summary>
        public static readonly DependencyProperty MinimumBracketSizeProperty =
          DependencyProperty.Register(
             "MinimumBracketSize",
             typeof(Size),
             typeof(MelmedexHudBracket),
             new PropertyMetadata(new Size(300.0, 300.0)));

        /// <summary>
        /// Dependency property for <see cref="MaximumBracketSize"/>
        /// </summary>
        public static readonly DependencyProperty MaximumBracketSizeProperty =
          DependencyProperty.Register(
             "MaximumBracketSize",
             typeof(Size),
             typeof(MelmedexHudBracket),
             new PropertyMetadata(new Size(double.MaxValue, double.MaxValue)));

        /// <summary>
        /// Dependency property for <see cref="BracketPadding"/>
        /// </summary>
        public static readonly DependencyProperty BracketPaddingProperty =
          DependencyProperty.Register(
             "BracketPadding",
             typeof(Thickness),
             typeof(MelmedexHudBracket),
             new PropertyMetadata(new Thickness(100.0)));

        /// <summary>
        /// Dependency property for <see cref="MinimumBracketPostLength"/>
        /// </summary>
        public static readonly DependencyProperty MinimumBracketPostLengthProperty =
            DependencyProperty.Register(
                nameof(MinimumBracketPostLength),
                typeof(double),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(40.0));

        /// <summary>
        /// Dependency property for <see cref="IsSizedToCenterContent"/>
        /// </summary>
        public static readonly DependencyProperty IsSizedToCenterContentProperty =
            DependencyProperty.Register(
                nameof(IsSizedToCenterContent),
                typeof(bool),
                typeof(MelmedexHudBracket),
                new PropertyMetadata(true));

        /// <summary>
        /// The static constructor runs once, before the first instance is created. That makes both
        /// metadata overrides below apply to every MelmedexHudBracket, including the first one.
        /// </summary>
        static MelmedexHudBracket()
        {
            // This points style lookup at the theme style keyed by this type. Without it the
            // control would inherit the base Control style key, get no template, and draw nothing.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHudBracket), new FrameworkPropertyMetadata(typeof(MelmedexHudBracket)));
            // Only this type defaults to a one-unit border, where Control defaults to zero. A
            // local value or a style setter still takes precedence.
            BorderThicknessProperty.OverrideMetadata(typeof(MelmedexHudBracket), new FrameworkPropertyMetadata(new Thickness(1)));
        }

        /// <summary>
        /// Gets and sets the <see cref="IsSizedToCenterContentProperty"/>
        /// </summary>
        public bool IsSizedToCenterContent
        {
            // The default is true. Any value set here has effect only through the control
            // template, since this class never reads it.
            get { return (bool)GetValue(IsSizedToCenterContentProperty); }
            set { SetValue(IsSizedToCenterContentProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="HudBracketTreatmentProperty"/>
        /// </summary>
        public MelmedexHudBracketTreatment HudBracketTreatment
        {
            // The default is MelmedexHudBracketTreatment.Default. This property is the only one
            // registered with FrameworkPropertyMetadata, but it passes no framework options, so it
            // behaves like the other properties.
            get { return (MelmedexHudBracketTreatment)GetValue(HudBracketTreatmentProperty); }
            set { SetValue(HudBracketTreatmentProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="TargetProperty"/>
        /// </summary>
        public Rect Target
        {
            // The default is Rect.Empty, which has no position and negative infinite width and
            // height. Any code that measures against Target must handle that case before doing
            // arithmetic with it.
            get { return (Rect)GetValue(TargetProperty); }
            set { SetValue(TargetProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="GradientStopsProperty"/>
        /// </summary>
        public GradientStopCollection GradientStops
        {
            // This returns the shared default collection whenever no value has been set on this
            // instance.
            get { return (GradientStopCollection)this.GetValue(GradientStopsProperty); }
            set { this.SetValue(GradientStopsProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="TopRightContentProperty"/>
        /// </summary>
        public object TopRightContent
        {
            // Each corner and side slot is a content, template and template selector triple,
            // following the ContentControl pattern. When a template is set it takes priority over
            // the selector, as in ContentPresenter. A null content leaves that slot empty.
            get { return (object)GetValue(TopRightContentProperty); }
            set { SetValue(TopRightContentProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="TopRightContentTemplateProperty"/>
        /// </summary>
        public DataTemplate TopRightContentTemplate
        {
            // A null template lets the selector, or default content presentation, decide how
            // TopRightContent is shown.
            get { return (DataTemplate)GetValue(TopRightContentTemplateProperty); }
            set { SetValue(TopRightContentTemplateProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="TopRightContentTemplateSelectorProperty"/>
        /// </summary>
        public DataTemplateSelector TopRightContentTemplateSelector
        {
            // The selector is consulted only when TopRightContentTemplate is null.
            get { return (DataTemplateSelector)GetValue(TopRightContentTemplateSelectorProperty); }
            set { SetValue(TopRightContentTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="TopLeftContentProperty"/>
        /// </summary>
        public object TopLeftContent
        {
            // This follows the same content, template and selector rules as TopRightContent.
            get { return (object)GetValue(TopLeftContentProperty); }
            set { SetValue(TopLeftContentProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="TopLeftContentTemplateProperty"/>
        /// </summary>
        public DataTemplate TopLeftContentTemplate
        {
            // A null template defers to TopLeftContentTemplateSelector.
            get { return (DataTemplate)GetValue(TopLeftContentTemplateProperty); }
            set { SetValue(TopLeftContentTemplateProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="TopLeftContentTemplateSelectorProperty"/>
        /// </summary>
        public DataTemplateSelector TopLeftContentTemplateSelector
        {
            // The selector is consulted only when TopLeftContentTemplate is null.
            get { return (DataTemplateSelector)GetValue(TopLeftContentTemplateSelectorProperty); }
            set { SetValue(TopLeftContentTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="BottomRightContentProperty"/>
        /// </summary>
        public object BottomRightContent
        {
            // This follows the same content, template and selector rules as TopRightContent.
            get { return (object)GetValue(BottomRightContentProperty); }
            set { SetValue(BottomRightContentProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="BottomRightContentTemplateProperty"/>
        /// </summary>
        public DataTemplate BottomRightContentTemplate
        {
            // A null template defers to BottomRightContentTemplateSelector.
            get { return (DataTemplate)GetValue(BottomRightContentTemplateProperty); }
            set { SetValue(BottomRightContentTemplateProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="BottomRightContentTemplateSelectorProperty"/>
        /// </summary>
        public DataTemplateSelector BottomRightContentTemplateSelector
        {
            // The selector is consulted only when BottomRightContentTemplate is null.
            get { return (DataTemplateSelector)GetValue(BottomRightContentTemplateSelectorProperty); }
            set { SetValue(BottomRightContentTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="BottomLeftContentProperty"/>
        /// </summary>
        public object BottomLeftContent
        {
            // This follows the same content, template and selector rules as TopRightContent.
            get { return (object)GetValue(BottomLeftContentProperty); }
            set { SetValue(BottomLeftContentProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="BottomLeftContentTemplateProperty"/>
        /// </summary>
        public DataTemplate BottomLeftContentTemplate
        {
            // A null template defers to BottomLeftContentTemplateSelector.
            get { return (DataTemplate)GetValue(BottomLeftContentTemplateProperty); }
            set { SetValue(BottomLeftContentTemplateProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="BottomLeftContentTemplateSelectorProperty"/>
        /// </summary>
        public DataTemplateSelector BottomLeftContentTemplateSelector
        {
            // The selector is consulted only when BottomLeftContentTemplate is null.
            get { return (DataTemplateSelector)GetValue(BottomLeftContentTemplateSelectorProperty); }
            set { SetValue(BottomLeftContentTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="RightContentProperty"/>
        /// </summary>
        public object RightContent
        {
            // This side slot follows the same content, template and selector rules as the corner
            // slots.
            get { return (object)GetValue(RightContentProperty); }
            set { SetValue(RightContentProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="RightContentTemplateProperty"/>
        /// </summary>
        public DataTemplate RightContentTemplate
        {
            // A null template defers to RightContentTemplateSelector.
            get { return (DataTemplate)GetValue(RightContentTemplateProperty); }
            set { SetValue(RightContentTemplateProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="RightContentTemplateSelectorProperty"/>
        /// </summary>
        public DataTemplateSelector RightContentTemplateSelector
        {
            // The selector is consulted only when RightContentTemplate is null.
            get { return (DataTemplateSelector)GetValue(RightContentTemplateSelectorProperty); }
            set { SetValue(RightContentTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="LeftContentProperty"/>
        /// </summary>
        public object LeftContent
        {
            // This side slot follows the same content, template and selector rules as the corner
            // slots.
            get { return (object)GetValue(LeftContentProperty); }
            set { SetValue(LeftContentProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="LeftContentTemplateProperty"/>
        /// </summary>
        public DataTemplate LeftContentTemplate
        {
            // A null template defers to LeftContentTemplateSelector.
            get { return (DataTemplate)GetValue(LeftContentTemplateProperty); }
            set { SetValue(LeftContentTemplateProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="LeftContentTemplateSelectorProperty"/>
        /// </summary>
        public DataTemplateSelector LeftContentTemplateSelector
        {
            // The selector is consulted only when LeftContentTemplate is null.
            get { return (DataTemplateSelector)GetValue(LeftContentTemplateSelectorProperty); }
            set { SetValue(LeftContentTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="MinimumBracketSizeProperty"/>
        /// </summary>
        public Size MinimumBracketSize
        {
            // The default is 300 by 300 device-independent units. Keep it no larger than
            // MaximumBracketSize, because nothing here checks the two against each other.
            get { return (Size)GetValue(MinimumBracketSizeProperty); }
            set { SetValue(MinimumBracketSizeProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="MaximumBracketSizeProperty"/>
        /// </summary>
        public Size MaximumBracketSize
        {
            // The default is double.MaxValue in both dimensions, which leaves the bracket size
            // unbounded unless a caller narrows it.
            get { return (Size)GetValue(MaximumBracketSizeProperty); }
            set { SetValue(MaximumBracketSizeProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="BracketPaddingProperty"/>
        /// </summary>
        public Thickness BracketPadding
        {
            // The default is 100 units on every side. With a 50 by 50 Target, the padded region
            // would be 250 by 250, which is still below the 300 by 300 minimum.
            get { return (Thickness)GetValue(BracketPaddingProperty); }
            set { SetValue(BracketPaddingProperty, value); }
        }

        /// <summary>
        /// Gets and sets the <see cref="MinimumBracketPostLengthProperty"/>
        /// </summary>
        [TypeConverter(typeof(LengthConverter))]
        public double MinimumBracketPostLength
        {
            // LengthConverter lets XAML give this value with a unit. For example, "0.5in" becomes
            // 48 and "1cm" becomes about 37.8 device-independent units, where a plain number is
            // taken as units directly. The default is 40.
            get { return (double)GetValue(MinimumBracketPostLengthProperty); }
            set { SetValue(MinimumBracketPostLengthProperty, value); }
        }
    }
}
