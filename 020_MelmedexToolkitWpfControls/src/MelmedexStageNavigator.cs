/*
 * Drives a stage-navigation control: a center shape flanked by previous and next buttons, plus an
 * expander that lists the other stages and a revelation button. Assigning Stages wraps the
 * collection in its default collection view. Each time the expander opens, that view is filtered
 * to hide SelectedStage, and the mouse is captured so a click outside the control collapses the
 * list. Choosing an item, pressing Escape or setting IsContentVisible to true also collapses it,
 * and on collapse the list's SelectedItem binding is pushed to its source. The control also builds
 * one guide geometry from its template parts and raises ControlGuideGeometryChanged when the
 * expander's size or the revelation button's guide changes. Template parts are null until
 * OnApplyTemplate has found them.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Controls.Automation;
using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.Guides;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Every listed part is optional. OnApplyTemplate keeps a part only if the template has an
    /// element with that name and a matching type, and most members check the part for null before
    /// using it.
    /// </summary>
    [TemplatePart(Name = "PART_Center", Type = typeof(System.Windows.Shapes.Path))]
    [TemplatePart(Name = "PART_LeftButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_RightButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_Expander", Type = typeof(MelmedexExpander))]
    [TemplatePart(Name = "PART_ListBox", Type = typeof(MelmedexListBox))]
    [TemplatePart(Name = "PART_RevelationButton", Type = typeof(MelmedexRevelationButton))]
    public class MelmedexStageNavigator : ContentControl, IMelmedexControlGuideGeometryProvider, IMelmedexControlGuideGeometryChanged
    {
        #region Dependency Backing Fields

        /// <summary>
        /// Diameter-like size of the stage indicator, defaulting to 5 device-independent units. The
        /// LengthConverter on the CLR wrapper lets XAML give it with units.
        /// </summary>
        public static readonly DependencyProperty IndicatorSizeProperty =
            DependencyProperty.Register(
                nameof(IndicatorSize),
                typeof(double),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(5.0));

        public static readonly DependencyProperty CurrentStageColorProperty =
            DependencyProperty.Register(
                nameof(CurrentStageColor),
                typeof(Color),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(Colors.Purple));

        public static readonly DependencyProperty CurrentStageTextProperty =
            DependencyProperty.Register(
                nameof(CurrentStageText),
                typeof(string),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        public static readonly DependencyProperty NextStageContentProperty =
            DependencyProperty.Register(
                nameof(NextStageContent),
                typeof(object),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        public static readonly DependencyProperty NextStageContentTemplateProperty =
            DependencyProperty.Register(
                nameof(NextStageContentTemplate),
                typeof(DataTemplate),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        public static readonly DependencyProperty NextStageContentTemplateSelectorProperty =
            DependencyProperty.Register(
                nameof(NextStageContentTemplateSelector),
                typeof(DataTemplateSelector),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        public static readonly DependencyProperty LastStageContentProperty =
            DependencyProperty.Register(
                nameof(LastStageContent),
                typeof(object),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        public static readonly DependencyProperty LastStageContentTemplateProperty =
            DependencyProperty.Register(
                nameof(LastStageContentTemplate),
                typeof(DataTemplate),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        public static readonly DependencyProperty LastStageContentTemplateSelectorProperty =
            DependencyProperty.Register(
                nameof(LastStageContentTemplateSelector),
                typeof(DataTemplateSelector),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        public static readonly DependencyProperty NextStageColorProperty =
            DependencyProperty.Register(
                nameof(NextStageColor),
                typeof(Color),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(Colors.Orange));

        public static readonly DependencyProperty NextStageTextProperty =
            DependencyProperty.Register(
                nameof(NextStageText),
                typeof(string),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        /// <summary>
        /// This class never executes NextStageCommand or LastStageCommand itself; they are only
        /// stored and exposed to whatever binds to them.
        /// </summary>
        public static readonly DependencyProperty NextStageCommandProperty =
            DependencyProperty.Register(
                nameof(NextStageCommand),
                typeof(ICommand),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        /// <summary>
        /// Gates whether the right button's clip is added to the guide geometry in
        /// GetControlGuideGeometry, besides whatever visual effect bindings give it.
        /// </summary>
        public static readonly DependencyProperty IsNextStageVisibleProperty =
            DependencyProperty.Register(
                nameof(IsNextStageVisible),
                typeof(bool),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(true));

        public static readonly DependencyProperty LastStageColorProperty =
            DependencyProperty.Register(
                nameof(LastStageColor),
                typeof(Color),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        public static readonly DependencyProperty LastStageTextProperty =
            DependencyProperty.Register(
                nameof(LastStageText),
                typeof(string),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        public static readonly DependencyProperty LastStageCommandProperty =
            DependencyProperty.Register(
                nameof(LastStageCommand),
                typeof(ICommand),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        public static readonly DependencyProperty IsContentAccessibleProperty =
            DependencyProperty.Register(
                nameof(IsContentAccessible),
                typeof(bool),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(false));

        /// <summary>
        /// Same role as IsNextStageVisible, for the left button's clip in the guide geometry.
        /// </summary>
        public static readonly DependencyProperty IsLastStageVisibleProperty =
            DependencyProperty.Register(
                nameof(IsLastStageVisible),
                typeof(bool),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(true));

        public static readonly DependencyProperty FlyoutButtonContentMarginProperty =
            DependencyProperty.Register(
                nameof(FlyoutButtonContentMargin),
                typeof(Thickness),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(new Thickness(0, 0, 0, 0)));

        public static readonly DependencyProperty FlyoutMarginProperty =
            DependencyProperty.Register(
                nameof(FlyoutMargin),
                typeof(Thickness),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(new Thickness(0, 3, 0, 0)));

        /// <summary>
        /// The change callback collapses the stage list whenever this becomes true, so content and
        /// list are not open together.
        /// </summary>
        public static readonly DependencyProperty IsContentVisibleProperty =
            DependencyProperty.Register(
                nameof(IsContentVisible),
                typeof(bool),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(false, OnIsContentVisibleChanged));

        public static readonly DependencyProperty IsTopAlignedProperty =
            DependencyProperty.Register(
                nameof(IsTopAligned),
                typeof(bool),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(false));

        /// <summary>
        /// Two-way by default, so a plain binding writes the checked state back to the source
        /// without Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty IsRevelationButtonCheckedProperty =
            DependencyProperty.Register(
                nameof(IsRevelationButtonChecked),
                typeof(bool),
                typeof(MelmedexStageNavigator),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty ShowRevelationButtonProperty =
            DependencyProperty.Register(
                nameof(ShowRevelationButton),
                typeof(bool),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(false));

        /// <summary>
        /// Two-way by default. Besides being bound, it is read by StageFilter to drop the current
        /// stage from the list each time the expander opens.
        /// </summary>
        public static readonly DependencyProperty SelectedStageProperty =
            DependencyProperty.Register(
                nameof(SelectedStage),
                typeof(object),
                typeof(MelmedexStageNavigator),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty ShowStageListProperty =
            DependencyProperty.Register(
                nameof(ShowStageList),
                typeof(bool),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(false));

        /// <summary>
        /// Registered read-only, so the CLR setter is private and assignments go through this key.
        /// OnStagesChanged is the only place in this class that sets it.
        /// </summary>
        public static readonly DependencyPropertyKey FilteredStagesPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(FilteredStages),
                typeof(ICollectionView),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        public static readonly DependencyProperty FilteredStagesProperty =
            FilteredStagesPropertyKey.DependencyProperty;

        /// <summary>
        /// Raw stage collection. Every change rebuilds FilteredStages from it through
        /// OnStagesChanged.
        /// </summary>
        public static readonly DependencyProperty StagesProperty =
            DependencyProperty.Register(
                nameof(Stages),
                typeof(System.Collections.IEnumerable),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null, OnStagesChanged));

        public static readonly DependencyProperty StagesItemTemplateProperty =
            DependencyProperty.Register(
                nameof(StagesItemTemplate),
                typeof(DataTemplate),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        /// <summary>
        /// A zero duration means the list opens and closes without visible animation unless a value
        /// is set.
        /// </summary>
        public static readonly DependencyProperty StagesListAnimationDurationProperty =
            DependencyProperty.Register(
                nameof(StagesListAnimationDuration),
                typeof(Duration),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(new Duration(TimeSpan.Zero)));

        public static readonly DependencyProperty StagesListBackgroundProperty =
            DependencyProperty.Register(
                nameof(StagesListBackground),
                typeof(Brush),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(Brushes.Black));

        public static readonly DependencyProperty StagesListExpanderHeaderStyleProperty =
            DependencyProperty.Register(
                nameof(StagesListExpanderHeaderStyle),
                typeof(Style),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        public static readonly DependencyProperty StagesListItemContainerStyleProperty =
            DependencyProperty.Register(
                nameof(StagesListItemContainerStyle),
                typeof(Style),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        public static readonly DependencyProperty StagesListStyleProperty =
            DependencyProperty.Register(
                nameof(StagesListStyle),
                typeof(Style),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        /// <summary>
        /// Minimum, Maximum and Value carry no coercion or validation here, so Value is not clamped
        /// to the range. With both defaults at 0 the range is empty until set.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register(
                nameof(Minimum),
                typeof(double),
                typeof(MelmedexStageNavigator),
                new FrameworkPropertyMetadata(0.0));

        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register(
                nameof(Maximum),
                typeof(double),
                typeof(MelmedexStageNavigator),
                new FrameworkPropertyMetadata(0.0));

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(
                nameof(Value),
                typeof(double),
                typeof(MelmedexStageNavigator),
                new FrameworkPropertyMetadata(0.0));

        public static readonly DependencyProperty IsFidelityVisibleProperty =
            DependencyProperty.Register(
                nameof(IsFidelityVisible),
                typeof(bool),
                typeof(MelmedexStageNavigator),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// The four control-key strings are plain values with no behavior attached in this class.
        /// </summary>
        public static readonly DependencyProperty HandleControlKeyProperty =
            DependencyProperty.Register(
                nameof(HandleControlKey),
                typeof(string),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        public static readonly DependencyProperty RevelationControlKeyProperty =
            DependencyProperty.Register(
                nameof(RevelationControlKey),
                typeof(string),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        public static readonly DependencyProperty PreviousStageNavigationControlKeyProperty =
            DependencyProperty.Register(
                nameof(PreviousStageNavigationControlKey),
                typeof(string),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        public static readonly DependencyProperty NextStageNavigationControlKeyProperty =
            DependencyProperty.Register(
                nameof(NextStageNavigationControlKey),
                typeof(string),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        public static readonly DependencyProperty HandleControlToolTipProperty =
            DependencyProperty.Register(
                nameof(HandleControlToolTip),
                typeof(MelmedexToolTip),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        public static readonly DependencyProperty RevelationControlToolTipProperty =
            DependencyProperty.Register(
                nameof(RevelationControlToolTip),
                typeof(MelmedexToolTip),
                typeof(MelmedexStageNavigator),
                new PropertyMetadata(null));

        /// <summary>
        /// Overriding DefaultStyleKey makes the control look up the theme style keyed by its own
        /// type, not by ContentControl, and that style supplies the template with the PART_
        /// elements.
        /// </summary>
        static MelmedexStageNavigator()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MelmedexStageNavigator),
                new FrameworkPropertyMetadata(typeof(MelmedexStageNavigator)));
        }
        #endregion




        /// <summary>
        /// PreviewKeyDown tunnels, so Escape reaches OnPreviewKeyDown before the focused child
        /// inside the expander can handle it.
        /// </summary>
        public MelmedexStageNavigator()
        {
            PreviewKeyDown += OnPreviewKeyDown;
        }

        /// <summary>
        /// Raised when the expander's size changes or when the revelation button reports a new
        /// guide geometry. Listeners should then call GetControlGuideGeometry again.
        /// </summary>
        public event EventHandler ControlGuideGeometryChanged;

        #region Template Parts

        /// <summary>
        /// The part properties are assigned only in OnApplyTemplate and stay null when the template
        /// lacks the named element or it has another type.
        /// </summary>
        public System.Windows.Shapes.Path PartCenter { get; private set; }

        public Button PartRightButton { get; private set; }

        public Button PartLeftButton { get; private set; }

        public MelmedexExpander PartExpander { get; private set; }

        public MelmedexListBox PartListBox { get; private set; }

        public MelmedexRevelationButton PartRevelationButton { get; private set; }

        #endregion

        #region Public Properties

        public object NextStageContent
        {
            get => GetValue(NextStageContentProperty);
            set => SetValue(NextStageContentProperty, value);
        }

        public DataTemplate NextStageContentTemplate
        {
            get => (DataTemplate)GetValue(NextStageContentTemplateProperty);
            set => SetValue(NextStageContentTemplateProperty, value);
        }

        public DataTemplateSelector NextStageContentTemplateSelector
        {
            get => (DataTemplateSelector)GetValue(NextStageContentTemplateSelectorProperty);
            set => SetValue(NextStageContentTemplateSelectorProperty, value);
        }

        public object LastStageContent
        {
            get => GetValue(LastStageContentProperty);
            set => SetValue(LastStageContentProperty, value);
        }

        public DataTemplate LastStageContentTemplate
        {
            get => (DataTemplate)GetValue(LastStageContentTemplateProperty);
            set => SetValue(LastStageContentTemplateProperty, value);
        }

        public DataTemplateSelector LastStageContentTemplateSelector
        {
            get => (DataTemplateSelector)GetValue(LastStageContentTemplateSelectorProperty);
            set => SetValue(LastStageContentTemplateSelectorProperty, value);
        }

        /// <summary>
        /// The TypeConverter lets XAML attribute strings with units convert to the double.
        /// </summary>
        [TypeConverter(typeof(LengthConverter))]
        public double IndicatorSize
        {
            get => (double)GetValue(IndicatorSizeProperty);
            set => SetValue(IndicatorSizeProperty, value);
        }

        public Color CurrentStageColor
        {
            get => (Color)GetValue(CurrentStageColorProperty);
            set => SetValue(CurrentStageColorProperty, value);
        }

        public string CurrentStageText
        {
            get => (string)GetValue(CurrentStageTextProperty);
            set => SetValue(CurrentStageTextProperty, value);
        }


        public Color NextStageColor
        {
            get => (Color)GetValue(NextStageColorProperty);
            set => SetValue(NextStageColorProperty, value);
        }

        public string NextStageText
        {
            get => (string)GetValue(NextStageTextProperty);
            set => SetValue(NextStageTextProperty, value);
        }

        public ICommand NextStageCommand
        {
            get => (ICommand)GetValue(NextStageCommandProperty);
            set => SetValue(NextStageCommandProperty, value);
        }

        public bool IsNextStageVisible
        {
            get => (bool)GetValue(IsNextStageVisibleProperty);
            set => SetValue(IsNextStageVisibleProperty, value);
        }


        public Color LastStageColor
        {
            get => (Color)GetValue(LastStageColorProperty);
            set => SetValue(LastStageColorProperty, value);
        }

        public string LastStageText
        {
            get => (string)GetValue(LastStageTextProperty);
            set => SetValue(LastStageTextProperty, value);
        }

        public ICommand LastStageCommand
        {
            get => (ICommand)GetValue(LastStageCommandProperty);
            set => SetValue(LastStageCommandProperty, value);
        }

        public bool IsContentAccessible
        {
            get => (bool)GetValue(IsContentAccessibleProperty);
            set => SetValue(IsContentAccessibleProperty, value);
        }

        public bool IsLastStageVisible
        {
            get => (bool)GetValue(IsLastStageVisibleProperty);
            set => SetValue(IsLastStageVisibleProperty, value);
        }

        /// <summary>
        /// ThicknessConverter lets XAML give margins as comma-separated strings such as "0,3,0,0",
        /// which matches the FlyoutMargin default.
        /// </summary>
        [TypeConverter(typeof(ThicknessConverter))]
        public Thickness FlyoutButtonContentMargin
        {
            get => (Thickness)GetValue(FlyoutButtonContentMarginProperty);
            set => SetValue(FlyoutButtonContentMarginProperty, value);
        }

        [TypeConverter(typeof(ThicknessConverter))]
        public Thickness FlyoutMargin
        {
            get => (Thickness)GetValue(FlyoutMarginProperty);
            set => SetValue(FlyoutMarginProperty, value);
        }

        public bool IsContentVisible
        {
            get => (bool)GetValue(IsContentVisibleProperty);
            set => SetValue(IsContentVisibleProperty, value);
        }

        public bool IsTopAligned
        {
            get => (bool)GetValue(IsTopAlignedProperty);
            set => SetValue(IsTopAlignedProperty, value);
        }

        public bool IsRevelationButtonChecked
        {
            get => (bool)GetValue(IsRevelationButtonCheckedProperty);
            set => SetValue(IsRevelationButtonCheckedProperty, value);
        }

        public bool ShowRevelationButton
        {
            get => (bool)GetValue(ShowRevelationButtonProperty);
            set => SetValue(ShowRevelationButtonProperty, value);
        }

        public object SelectedStage
        {
            get => GetValue(SelectedStageProperty);
            set => SetValue(SelectedStageProperty, value);
        }

        public bool ShowStageList
        {
            get => (bool)GetValue(ShowStageListProperty);
            set => SetValue(ShowStageListProperty, value);
        }

        /// <summary>
        /// Null whenever Stages is null, because the default view of a null source is null.
        /// </summary>
        public ICollectionView FilteredStages
        {
            get => (ICollectionView)GetValue(FilteredStagesProperty);
            private set => SetValue(FilteredStagesPropertyKey, value);
        }

        public System.Collections.IEnumerable Stages
        {
            get => (System.Collections.IEnumerable)GetValue(StagesProperty);
            set => SetValue(StagesProperty, value);
        }

        public DataTemplate StagesItemTemplate
        {
            get => (DataTemplate)GetValue(StagesItemTemplateProperty);
            set => SetValue(StagesItemTemplateProperty, value);
        }

        public Duration StagesListAnimationDuration
        {
            get => (Duration)GetValue(StagesListAnimationDurationProperty);
            set => SetValue(StagesListAnimationDurationProperty, value);
        }

        public Brush StagesListBackground
        {
            get => (Brush)GetValue(StagesListBackgroundProperty);
            set => SetValue(StagesListBackgroundProperty, value);
        }

        public Style StagesListExpanderHeaderStyle
        {
            get => (Style)GetValue(StagesListExpanderHeaderStyleProperty);
            set => SetValue(StagesListExpanderHeaderStyleProperty, value);
        }

        public Style StagesListItemContainerStyle
        {
            get => (Style)GetValue(StagesListItemContainerStyleProperty);
            set => SetValue(StagesListItemContainerStyleProperty, value);
        }

        public Style StagesListStyle
        {
            get => (Style)GetValue(StagesListStyleProperty);
            set => SetValue(StagesListStyleProperty, value);
        }

        public double Minimum
        {
            get => (double)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public double Maximum
        {
            get => (double)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public bool IsFidelityVisible
        {
            get => (bool)GetValue(IsFidelityVisibleProperty);
            set => SetValue(IsFidelityVisibleProperty, value);
        }

        public string HandleControlKey
        {
            get => (string)GetValue(HandleControlKeyProperty);
            set => SetValue(HandleControlKeyProperty, value);
        }

        public string RevelationControlKey
        {
            get => (string)GetValue(RevelationControlKeyProperty);
            set => SetValue(RevelationControlKeyProperty, value);
        }

        public string PreviousStageNavigationControlKey
        {
            get => (string)GetValue(PreviousStageNavigationControlKeyProperty);
            set => SetValue(PreviousStageNavigationControlKeyProperty, value);
        }

        public string NextStageNavigationControlKey
        {
            get => (string)GetValue(NextStageNavigationControlKeyProperty);
            set => SetValue(NextStageNavigationControlKeyProperty, value);
        }

        public MelmedexToolTip HandleControlToolTip
        {
            get => (MelmedexToolTip)GetValue(HandleControlToolTipProperty);
            set => SetValue(HandleControlToolTipProperty, value);
        }

        public MelmedexToolTip RevelationControlToolTip
        {
            get => (MelmedexToolTip)GetValue(RevelationControlToolTipProperty);
            set => SetValue(RevelationControlToolTipProperty, value);
        }

        #endregion

        #region Dependency Callbacks

        /// <summary>
        /// Only a change to true has an effect. Turning it false leaves the expander as it is, and
        /// before the template is applied there is no expander to collapse.
        /// </summary>
        private static void OnIsContentVisibleChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexStageNavigator navigator 
                && navigator.IsContentVisible 
                && navigator.PartExpander != null)
            {
                navigator.PartExpander.IsExpanded = false;
            }
        }

        /// <summary>
        /// GetDefaultView returns the view shared by every consumer of the same collection, so the
        /// Filter set in OnExpanderExpanding also hides items from others using that default view.
        /// A null Stages yields a null view, and filtering is then skipped.
        /// </summary>
        private static void OnStagesChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexStageNavigator navigator)
            {
                navigator.FilteredStages = CollectionViewSource.GetDefaultView(navigator.Stages);
            }
        }

        #endregion

        /// <summary>
        /// Builds the guide shape in this control's coordinates. It returns null when there is no
        /// center part. Otherwise it takes the center Path's data, shifts it by the part's offset
        /// from GetTranslation, and unions it with a group of the other contributing parts' shapes.
        /// For example, with both buttons hidden and no expander or revelation button, the group is
        /// empty and the result is just the shifted center shape.
        /// </summary>
        public System.Windows.Media.Geometry GetControlGuideGeometry()
        {
            if (PartCenter == null)
            {
                return null;
            }

            var centerGuide = PartCenter.Data.Translate(PartCenter.GetTranslation(this));

            GeometryGroup group = new GeometryGroup();

            // A button contributes only when its stage is flagged visible, the button is actually
            // visible and it has a Clip. The Clip geometry is the shape used, not the button's
            // bounds.
            if (IsLastStageVisible
                && PartLeftButton != null
                && PartLeftButton.IsVisible
                && PartLeftButton.Clip != null)
            {
                group.Children.Add(PartLeftButton.Clip.Translate(PartLeftButton.GetTranslation(this)));
            }

            if (IsNextStageVisible
                && PartRightButton != null
                && PartRightButton.IsVisible
                && PartRightButton.Clip != null)
            {
                group.Children.Add(PartRightButton.Clip.Translate(PartRightButton.GetTranslation(this)));
            }

            // The expander supplies its own guide geometry, which may be null, and it is shifted
            // into this control's coordinates like the other parts.
            if (PartExpander != null && PartExpander.IsVisible)
            {
                var pinGuide = PartExpander.GetControlGuideGeometry();
                if (pinGuide != null)
                {
                    group.Children.Add(pinGuide.Translate(PartExpander.GetTranslation(this)));
                }
            }

            // The revelation button's guide is left out while the expander is expanded. It is
            // included when there is no expander at all.
            if (PartRevelationButton != null && PartRevelationButton.IsVisible)
            {
                if (PartExpander == null || !PartExpander.IsExpanded)
                {
                    var flyout = PartRevelationButton.GetControlGuideGeometry();
                    if (flyout != null)
                    {
                        group.Children.Add(flyout.Translate(PartRevelationButton.GetTranslation(this)));
                    }
                }
            }

            // Unioning the center with the group merges any overlap into one outline instead of
            // stacking separate figures.
            return new CombinedGeometry(GeometryCombineMode.Union, centerGuide, group);
        }

        /// <summary>
        /// Supplies the custom automation peer so UI automation sees this control through
        /// MelmedexStageNavigatorAutomationPeer.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new MelmedexStageNavigatorAutomationPeer(this);
        }

        #region Overrides

        /// <summary>
        /// Looks up each named part in the applied template and wires its handlers. A part missing
        /// from the new template leaves the previous reference in place, since the property is only
        /// assigned when the lookup succeeds.
        /// </summary>
        public override void OnApplyTemplate()
        {
            if (Template.FindName("PART_Center", this) is System.Windows.Shapes.Path center)
            {
                PartCenter = center;
            }

            // Resizing a side button raises RefreshGuidesEvent from the button itself, so the
            // routed event starts at the button and bubbles up through this control.
            if (Template.FindName("PART_RightButton", this) is Button nextButton)
            {
                PartRightButton = nextButton;
                nextButton.AddHandler(SizeChangedEvent, new SizeChangedEventHandler(
                    (object s, SizeChangedEventArgs e) =>
                        {
                            PartRightButton.RaiseEvent(new RoutedEventArgs(MelmedexControlGuides.RefreshGuidesEvent));
                        }));
            }

            if (Template.FindName("PART_LeftButton", this) is Button previousButton)
            {
                PartLeftButton = previousButton;
                previousButton.AddHandler(SizeChangedEvent, new SizeChangedEventHandler(
                    (object s, SizeChangedEventArgs e) =>
                        {
                            PartLeftButton.RaiseEvent(new RoutedEventArgs(MelmedexControlGuides.RefreshGuidesEvent));
                        }));
            }

            // Handlers on a previous expander are removed before the new one is stored, so
            // applying the template again does not leave the old expander driving capture or
            // binding updates. RemoveHandler matches the fresh delegates because delegates compare
            // by target and method.
            if (Template.FindName("PART_Expander", this) is MelmedexExpander expander)
            {
                if (PartExpander != null)
                {
                    PartExpander.RemoveHandler(MelmedexExpander.ExpandingEvent, new RoutedEventHandler(OnExpanderExpanding));
                    PartExpander.RemoveHandler(MelmedexExpander.CollapsingEvent, new RoutedEventHandler(OnExpanderCollapsing));
                    PartExpander.RemoveHandler(Expander.CollapsedEvent, new RoutedEventHandler(OnExpanderCollapsed));
                }

                PartExpander = expander;
                // Expander size changes alter its guide geometry, so listeners are told to
                // re-query instead of a routed refresh being raised.
                PartExpander.AddHandler(SizeChangedEvent, new SizeChangedEventHandler(
                    (object s, SizeChangedEventArgs e) =>
                        {
                            ControlGuideGeometryChanged?.Invoke(this, EventArgs.Empty);
                        }));

                PartExpander.AddHandler(MelmedexExpander.ExpandingEvent, new RoutedEventHandler(OnExpanderExpanding));
                PartExpander.AddHandler(MelmedexExpander.CollapsingEvent, new RoutedEventHandler(OnExpanderCollapsing));
                PartExpander.AddHandler(Expander.CollapsedEvent, new RoutedEventHandler(OnExpanderCollapsed));

            }

            // The old list box is unsubscribed first so its selection changes no longer collapse
            // the expander.
            if (Template.FindName("PART_ListBox", this) is MelmedexListBox listBox)
            {
                if (PartListBox != null)
                {
                    PartListBox.SelectionChanged -= OnListBoxSelectionChanged;
                }

                PartListBox = listBox;
                PartListBox.SelectionChanged += OnListBoxSelectionChanged;
            }

            // The revelation button's guide changes are forwarded through this control's own
            // ControlGuideGeometryChanged event.
            if (Template.FindName("PART_RevelationButton", this) is MelmedexRevelationButton button)
            {
                if (PartRevelationButton != null)
                {
                    PartRevelationButton.ControlGuideGeometryChanged -= OnRevelationButtonControlGuideGeometryChanged;
                }

                PartRevelationButton = button;
                PartRevelationButton.ControlGuideGeometryChanged += OnRevelationButtonControlGuideGeometryChanged;
            }

            // Base is called after the parts are wired.
            base.OnApplyTemplate();
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Reached only while the expander is open, because OnExpanderExpanding adds this handler
        /// and OnExpanderCollapsing removes it. It fires when a mouse button goes down outside the
        /// captured subtree.
        /// </summary>
        private void OnClickOutsideOfControl(object sender, MouseButtonEventArgs e)
        {
            PartExpander.IsExpanded = false;
        }

        /// <summary>
        /// Undoes what OnExpanderExpanding set up: it detaches the outside-click handler and
        /// releases mouse capture, so clicks elsewhere go back to their normal targets once the
        /// list closes.
        /// </summary>
        private void OnExpanderCollapsing(object sender, RoutedEventArgs e)
        {
            RemoveHandler(Mouse.PreviewMouseDownOutsideCapturedElementEvent,
                new MouseButtonEventHandler(OnClickOutsideOfControl));

            Mouse.Capture(null);
        }

        /// <summary>
        /// The list's selection is committed to its binding source only here, after the expander
        /// has closed, and only when an item is selected. A cleared selection, such as when the
        /// selected stage is filtered out, therefore never overwrites the bound value. The ?. skips
        /// the update when SelectedItem is not data-bound.
        /// </summary>
        private void OnExpanderCollapsed(object sender, RoutedEventArgs e)
        {
            if (PartListBox.SelectedItem == null)
            {
                return;
            }

            PartListBox.GetBindingExpression(ListBox.SelectedItemProperty)?.UpdateSource();
        }

        /// <summary>
        /// The filter is reassigned and refreshed on each opening so it reflects the current
        /// SelectedStage. For example, with Stages A, B, C and SelectedStage B, the list shows A
        /// and C. SubTree capture keeps mouse input flowing to this control and its descendants, so
        /// any press elsewhere raises the outside-captured event.
        /// </summary>
        private void OnExpanderExpanding(object sender, RoutedEventArgs e)
        {
            if (FilteredStages != null)
            {
                FilteredStages.Filter = new Predicate<object>(StageFilter);
                FilteredStages.Refresh();
            }

            Mouse.Capture(this, CaptureMode.SubTree);
            // The final true registers for handled events too, so the outside click still
            // collapses the list even if another element marked it handled.
            AddHandler(Mouse.PreviewMouseDownOutsideCapturedElementEvent,
                new MouseButtonEventHandler(OnClickOutsideOfControl), true);
        }

        /// <summary>
        /// The != compares object-typed operands, so this is a reference comparison. A stage that
        /// only equals SelectedStage through Equals but is a different instance stays in the list.
        /// </summary>
        private bool StageFilter(object item) => (item != SelectedStage);

        /// <summary>
        /// Collapsing only when items were added means a selection cleared by filtering or refresh
        /// does not close the list. Picking a stage closes it, and that leads to
        /// OnExpanderCollapsed committing the choice.
        /// </summary>
        private void OnListBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (PartExpander != null && e.AddedItems.Count > 0)
            {
                PartExpander.IsExpanded = false;
            }
        }

        /// <summary>
        /// Escape collapses an open list. The event is not marked handled, so Escape still
        /// continues to other handlers.
        /// </summary>
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape && PartExpander != null && PartExpander.IsExpanded)
            {
                PartExpander.IsExpanded = false;
            }
        }

        /// <summary>
        /// Relays the revelation button's notification with this control as sender, because the
        /// geometry listeners consume is the combined one from GetControlGuideGeometry.
        /// </summary>
        private void OnRevelationButtonControlGuideGeometryChanged(object sender, EventArgs e)
        {
            ControlGuideGeometryChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
