/*
 * Declares a set of inheritable WPF attached properties that hold spacing, padding, margin and
 * minimum or maximum size values for views, with most defaults derived as multiples or fractions
 * of one base spacing constant. Every property is registered with
 * FrameworkPropertyMetadataOptions.Inherits, so a value set on an element is seen by each
 * descendant that reads it until a closer element sets its own. A value is read through its typed
 * Get accessor and overridden through Set on any ancestor, which replaces the default for that
 * whole subtree. No property registers a change, coerce or validation callback, so each value is
 * stored exactly as set, including negative or NaN lengths.
 */
using System.Windows;

namespace Melmedex.Toolkit.Wpf.Views
{
    // Default Themable Metrics.

    public static class SizingProperties
    {
        /// <summary>
        /// Base unit for most defaults below. The literal 5f is a float but converts exactly to the
        /// double 5.0. Changing it rescales every default written in terms of it, but not the plain
        /// literal defaults (VirtualizedTreeItemHeight 28, MinOptionHeight 24, ListPadding 0,5,0,5
        /// and the bottom 1 of ListHeaderPadding). As a const, its value is compiled into any
        /// assembly that references it, so those assemblies keep the old number until they are
        /// rebuilt.
        /// </summary>
        public const double DefaultStandardSpacing = 5f;

        /// <summary>
        /// Left-only default: Thickness takes left, top, right, bottom, so this is (5, 0, 0, 0).
        /// </summary>
        public static readonly DependencyProperty BulletMarginProperty = DependencyProperty.RegisterAttached("BulletMargin", typeof(Thickness), typeof(SizingProperties),
                                                                                                              new FrameworkPropertyMetadata(new Thickness(DefaultStandardSpacing, 0, 0, 0), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Registered under the name VirtualizedTreeLeftColumnWidth, which matches its accessor
        /// pair below but not this field's name; C# code reaches it through this field. The default
        /// is written as 0d because WPF rejects, at registration, a default whose boxed type
        /// differs from the registered type, and a bare 0 would box as int.
        /// </summary>
        public static readonly DependencyProperty VirtualizedTreeLeftContentWidthProperty = DependencyProperty.RegisterAttached("VirtualizedTreeLeftColumnWidth", typeof(double), typeof(SizingProperties),
                                                                                                                               new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Fixed literal 28 that does not follow DefaultStandardSpacing; the D suffix keeps the
        /// boxed default a double.
        /// </summary>
        public static readonly DependencyProperty VirtualizedTreeItemHeightProperty = DependencyProperty.RegisterAttached("VirtualizedTreeItemHeight", typeof(double), typeof(SizingProperties),
                                                                                                                           new FrameworkPropertyMetadata(28D, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Plain literal 24, not scaled from the base spacing.
        /// </summary>
        public static readonly DependencyProperty MinOptionHeightProperty = DependencyProperty.RegisterAttached("MinOptionHeight", typeof(double), typeof(SizingProperties),
                                                                                                                 new FrameworkPropertyMetadata(24d, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// A default of 0 imposes no minimum width of its own.
        /// </summary>
        public static readonly DependencyProperty MinOptionWidthProperty = DependencyProperty.RegisterAttached("MinOptionWidth", typeof(double), typeof(SizingProperties),
                                                                                                                new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Top and bottom are DefaultStandardSpacing / 5f: the double divided by a float is
        /// computed in double, 5 / 5 = 1, giving Thickness(0, 1, 0, 1).
        /// </summary>
        public static readonly DependencyProperty OptionMarginProperty = DependencyProperty.RegisterAttached("OptionMargin", typeof(Thickness), typeof(SizingProperties),
                                                                                                             new FrameworkPropertyMetadata(new Thickness(0, DefaultStandardSpacing / 5f, 0, DefaultStandardSpacing / 5f),
                                                                                                                                           FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Horizontal only: 5 on the left and right, 0 on the top and bottom.
        /// </summary>
        public static readonly DependencyProperty OptionPaddingProperty = DependencyProperty.RegisterAttached("OptionPadding", typeof(Thickness), typeof(SizingProperties),
                                                                                                              new FrameworkPropertyMetadata(new Thickness(DefaultStandardSpacing, 0, DefaultStandardSpacing, 0), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Written as literals rather than from DefaultStandardSpacing, so its 5s match the base
        /// spacing only while that constant stays 5.
        /// </summary>
        public static readonly DependencyProperty ListPaddingProperty = DependencyProperty.RegisterAttached("ListPadding", typeof(Thickness), typeof(SizingProperties),
                                                                                                             new FrameworkPropertyMetadata(new Thickness(0, 5, 0, 5), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Gives Thickness(0, 5, 5, 1); the top and right follow the base spacing, while the bottom
        /// stays at a fixed 1.
        /// </summary>
        public static readonly DependencyProperty ListHeaderPaddingProperty = DependencyProperty.RegisterAttached("ListHeaderPadding", typeof(Thickness), typeof(SizingProperties),
                                                                                                                   new FrameworkPropertyMetadata(new Thickness(0, DefaultStandardSpacing, DefaultStandardSpacing, 1),
                                                                                                                                                 FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The single-argument Thickness puts 5 on all four sides.
        /// </summary>
        public static readonly DependencyProperty IconPaddingProperty = DependencyProperty.RegisterAttached("IconPadding", typeof(Thickness), typeof(SizingProperties),
                                                                                                            new FrameworkPropertyMetadata(new Thickness(DefaultStandardSpacing), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Same uniform 5 as IconPadding, but a separate property, so the two can be overridden
        /// independently.
        /// </summary>
        public static readonly DependencyProperty IconButtonPaddingProperty = DependencyProperty.RegisterAttached("IconButtonPadding", typeof(Thickness), typeof(SizingProperties),
                                                                                                                  new FrameworkPropertyMetadata(new Thickness(DefaultStandardSpacing), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// 2 × 5 = 10. The product is a double because the constant is a double, which matches the
        /// registered type.
        /// </summary>
        public static readonly DependencyProperty IndentedOffsetProperty = DependencyProperty.RegisterAttached("IndentedOffset", typeof(double), typeof(SizingProperties),
                                                                                                                new FrameworkPropertyMetadata(2 * DefaultStandardSpacing, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// 20 × 5 = 100.
        /// </summary>
        public static readonly DependencyProperty MinSphericalHeatmapWidthProperty = DependencyProperty.RegisterAttached("MinSphericalHeatmapWidth", typeof(double), typeof(SizingProperties),
                                                                                                                          new FrameworkPropertyMetadata(20 * DefaultStandardSpacing, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// 50 × 5 = 250.
        /// </summary>
        public static readonly DependencyProperty MinProgressBarWidthProperty = DependencyProperty.RegisterAttached("MinProgressBarWidth", typeof(double), typeof(SizingProperties),
                                                                                                                    new FrameworkPropertyMetadata(50 * DefaultStandardSpacing, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// 4 × 5 = 20.
        /// </summary>
        public static readonly DependencyProperty MinProgressBarHeightProperty = DependencyProperty.RegisterAttached("MinProgressBarHeight", typeof(double), typeof(SizingProperties),
                                                                                                                     new FrameworkPropertyMetadata(4 * DefaultStandardSpacing, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// 20 × 5 = 100, the same default as MinSphericalHeatmapWidth and MaxInputWidth.
        /// </summary>
        public static readonly DependencyProperty MinSliderLengthProperty = DependencyProperty.RegisterAttached("MinSliderLength", typeof(double), typeof(SizingProperties),
                                                                                                                new FrameworkPropertyMetadata(20 * DefaultStandardSpacing, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// 4.8 × 5 is evaluated in double when the class initializes and gives 24 within
        /// floating-point rounding, the same as MinOptionHeight's literal default.
        /// </summary>
        public static readonly DependencyProperty MinSliderThicknessLengthProperty = DependencyProperty.RegisterAttached("MinSliderThicknessLength", typeof(double), typeof(SizingProperties),
                                                                                                                          new FrameworkPropertyMetadata(4.8 * DefaultStandardSpacing, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// 11 × 5 = 55. Together with MaxInputWidth's 100 the defaults keep the minimum below the
        /// maximum, but nothing here keeps that order once either one is set.
        /// </summary>
        public static readonly DependencyProperty MinInputWidthProperty = DependencyProperty.RegisterAttached("MinInputWidth", typeof(double), typeof(SizingProperties),
                                                                                                               new FrameworkPropertyMetadata(11 * DefaultStandardSpacing, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// 20 × 5 = 100.
        /// </summary>
        public static readonly DependencyProperty MaxInputWidthProperty = DependencyProperty.RegisterAttached("MaxInputWidth", typeof(double), typeof(SizingProperties),
                                                                                                               new FrameworkPropertyMetadata(20 * DefaultStandardSpacing, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Uniform 5 on every side.
        /// </summary>
        public static readonly DependencyProperty ContextMenuSeparatorMarginProperty = DependencyProperty.RegisterAttached("ContextMenuSeparatorMargin", typeof(Thickness), typeof(SizingProperties),
                                                                                                                           new FrameworkPropertyMetadata(new Thickness(DefaultStandardSpacing),
                                                                                                                                                         FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Zero on every side by default.
        /// </summary>
        public static readonly DependencyProperty InputMarginProperty = DependencyProperty.RegisterAttached("InputMargin", typeof(Thickness), typeof(SizingProperties),
                                                                                                             new FrameworkPropertyMetadata(new Thickness(0), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Uniform 5 on every side.
        /// </summary>
        public static readonly DependencyProperty DropdownIndicatorMarginProperty = DependencyProperty.RegisterAttached("DropdownIndicatorMargin", typeof(Thickness), typeof(SizingProperties),
                                                                                                                        new FrameworkPropertyMetadata(new Thickness(DefaultStandardSpacing), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// double.MaxValue is larger than any real layout size, so by default this sets no
        /// practical cap; a limit appears only once an element or ancestor sets a smaller value.
        /// </summary>
        public static readonly DependencyProperty DropdownMaxHeightProperty = DependencyProperty.RegisterAttached("DropdownMaxHeight", typeof(double), typeof(SizingProperties),
                                                                                                                   new FrameworkPropertyMetadata(double.MaxValue, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Same unbounded default as DropdownMaxHeight, applied to width.
        /// </summary>
        public static readonly DependencyProperty DropdownMaxWidthProperty = DependencyProperty.RegisterAttached("DropdownMaxWidth", typeof(double), typeof(SizingProperties),
                                                                                                                  new FrameworkPropertyMetadata(double.MaxValue, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// 0.8 × 5 = 4 in double arithmetic.
        /// </summary>
        public static readonly DependencyProperty IndicatorSizeProperty = DependencyProperty.RegisterAttached("IndicatorSize", typeof(double), typeof(SizingProperties),
                                                                                                              new FrameworkPropertyMetadata(0.8 * DefaultStandardSpacing, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Zero on every side by default.
        /// </summary>
        public static readonly DependencyProperty ButtonMarginProperty = DependencyProperty.RegisterAttached("ButtonMargin", typeof(Thickness), typeof(SizingProperties),
                                                                                                              new FrameworkPropertyMetadata(new Thickness(0), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// 80 × 5 = 400.
        /// </summary>
        public static readonly DependencyProperty VirtualizedTreeMaxHeightProperty = DependencyProperty.RegisterAttached("VirtualizedTreeMaxHeight", typeof(double), typeof(SizingProperties),
                                                                                                                        new FrameworkPropertyMetadata(80 * DefaultStandardSpacing, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// 60 × 5 = 300.
        /// </summary>
        public static readonly DependencyProperty VirtualizedTreeMaxWidthProperty = DependencyProperty.RegisterAttached("VirtualizedTreeMaxWidth", typeof(double), typeof(SizingProperties),
                                                                                                                       new FrameworkPropertyMetadata(60 * DefaultStandardSpacing, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// 0 sets no lower bound by default.
        /// </summary>
        public static readonly DependencyProperty TextMinWidthProperty = DependencyProperty.RegisterAttached("TextMinWidth", typeof(double), typeof(SizingProperties),
                                                                                                              new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// With TextMinWidth at 0, the default pair leaves text width unconstrained; nothing checks
        /// that the minimum stays at or below the maximum.
        /// </summary>
        public static readonly DependencyProperty TextMaxWidthProperty = DependencyProperty.RegisterAttached("TextMaxWidth", typeof(double), typeof(SizingProperties),
                                                                                                              new FrameworkPropertyMetadata(double.MaxValue, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// 30 × 5 = 150.
        /// </summary>
        public static readonly DependencyProperty VisualizationMinSizeProperty = DependencyProperty.RegisterAttached("VisualizationMinSize", typeof(double), typeof(SizingProperties),
                                                                                                                      new FrameworkPropertyMetadata(30 * DefaultStandardSpacing, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// 0.2 × 5 = 1 for the left and top and 0 for the right and bottom, giving Thickness(1, 1,
        /// 0, 0).
        /// </summary>
        public static readonly DependencyProperty PaletteItemMarginProperty = DependencyProperty.RegisterAttached("PaletteItemMargin", typeof(Thickness), typeof(SizingProperties),
                                                                                                                   new FrameworkPropertyMetadata(new Thickness(.2 * DefaultStandardSpacing, .2 * DefaultStandardSpacing, 0, 0),
                                                                                                                                                 FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// A single double length rather than a Thickness, defaulting to 0.
        /// </summary>
        public static readonly DependencyProperty TabItemTopBottomPaddingProperty = DependencyProperty.RegisterAttached("TabItemTopBottomPadding", typeof(double), typeof(SizingProperties),
                                                                                                                        new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// A single double length, defaulting to 0d so the boxed default matches the registered
        /// type.
        /// </summary>
        public static readonly DependencyProperty TabItemAddLeftRightPaddingProperty = DependencyProperty.RegisterAttached("TabItemAddLeftRightPadding", typeof(double), typeof(SizingProperties),
                                                                                                                           new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.Inherits));
        /// <summary>
        /// These accessor pairs follow the Get/Set naming that WPF expects for attached properties,
        /// which lets XAML set the values as attached attributes. Each getter returns the effective
        /// value: a value set on the element, otherwise one inherited from an ancestor, otherwise
        /// the registration default. The cast matches the registered type, and a null obj throws
        /// NullReferenceException at the call.
        /// </summary>
        public static double GetVirtualizedTreeLeftColumnWidth(DependencyObject obj) => (double)obj.GetValue(VirtualizedTreeLeftContentWidthProperty);
        public static void SetVirtualizedTreeLeftColumnWidth(DependencyObject obj, double value) => obj.SetValue(VirtualizedTreeLeftContentWidthProperty, value);
        /// <summary>
        /// Returns 28 unless the element or an ancestor has set it.
        /// </summary>
        public static double GetVirtualizedTreeItemHeight(DependencyObject obj) => (double)obj.GetValue(VirtualizedTreeItemHeightProperty);
        public static void SetVirtualizedTreeItemHeight(DependencyObject obj, double value) => obj.SetValue(VirtualizedTreeItemHeightProperty, value);
        public static double GetTabItemAddLeftRightPadding(DependencyObject obj) => (double)obj.GetValue(TabItemAddLeftRightPaddingProperty);
        public static void SetTabItemAddLeftRightPadding(DependencyObject obj, double value) => obj.SetValue(TabItemAddLeftRightPaddingProperty, value);
        public static double GetTabItemTopBottomPadding(DependencyObject obj) => (double)obj.GetValue(TabItemTopBottomPaddingProperty);
        public static void SetTabItemTopBottomPadding(DependencyObject obj, double value) => obj.SetValue(TabItemTopBottomPaddingProperty, value);
        /// <summary>
        /// Thickness is a struct, so the cast unboxes a copy; changing that copy's fields has no
        /// effect until it is passed back through the setter.
        /// </summary>
        public static Thickness GetPaletteItemMargin(DependencyObject obj) => (Thickness)obj.GetValue(PaletteItemMarginProperty);
        public static void SetPaletteItemMargin(DependencyObject obj, Thickness value) => obj.SetValue(PaletteItemMarginProperty, value);
        public static double GetVisualizationMinSize(DependencyObject obj) => (double)obj.GetValue(VisualizationMinSizeProperty);
        public static void SetVisualizationMinSize(DependencyObject obj, double value) => obj.SetValue(VisualizationMinSizeProperty, value);
        /// <summary>
        /// Returns 0 by default; nothing compares it with TextMaxWidth.
        /// </summary>
        public static double GetTextMinWidth(DependencyObject obj) => (double)obj.GetValue(TextMinWidthProperty);
        public static void SetTextMinWidth(DependencyObject obj, double value) => obj.SetValue(TextMinWidthProperty, value);
        public static double GetTextMaxWidth(DependencyObject obj) => (double)obj.GetValue(TextMaxWidthProperty);
        public static void SetTextMaxWidth(DependencyObject obj, double value) => obj.SetValue(TextMaxWidthProperty, value);
        public static double GetVirtualizedTreeMaxWidth(DependencyObject obj) => (double)obj.GetValue(VirtualizedTreeMaxWidthProperty);
        public static void SetVirtualizedTreeMaxWidth(DependencyObject obj, double value) => obj.SetValue(VirtualizedTreeMaxWidthProperty, value);
        public static double GetVirtualizedTreeMaxHeight(DependencyObject obj) => (double)obj.GetValue(VirtualizedTreeMaxHeightProperty);
        public static void SetVirtualizedTreeMaxHeight(DependencyObject obj, double value) => obj.SetValue(VirtualizedTreeMaxHeightProperty, value);
        /// <summary>
        /// Returns double.MaxValue unless it is overridden.
        /// </summary>
        public static double GetDropdownMaxWidth(DependencyObject obj) => (double)obj.GetValue(DropdownMaxWidthProperty);
        public static void SetDropdownMaxWidth(DependencyObject obj, double value) => obj.SetValue(DropdownMaxWidthProperty, value);
        public static double GetDropdownMaxHeight(DependencyObject obj) => (double)obj.GetValue(DropdownMaxHeightProperty);
        public static void SetDropdownMaxHeight(DependencyObject obj, double value) => obj.SetValue(DropdownMaxHeightProperty, value);
        /// <summary>
        /// Returns (5, 0, 0, 0) unless it is overridden; like every Thickness getter here, it hands
        /// back a copy.
        /// </summary>
        public static Thickness GetBulletMargin(DependencyObject obj) => (Thickness)obj.GetValue(BulletMarginProperty);
        public static void SetBulletMargin(DependencyObject obj, Thickness value) => obj.SetValue(BulletMarginProperty, value);
        public static Thickness GetIconButtonPadding(DependencyObject obj) => (Thickness)obj.GetValue(IconButtonPaddingProperty);
        public static void SetIconButtonPadding(DependencyObject obj, Thickness value) => obj.SetValue(IconButtonPaddingProperty, value);
        public static Thickness GetDropdownIndicatorMargin(DependencyObject obj) => (Thickness)obj.GetValue(DropdownIndicatorMarginProperty);
        public static void SetDropdownIndicatorMargin(DependencyObject obj, Thickness value) => obj.SetValue(DropdownIndicatorMarginProperty, value);
        /// <summary>
        /// Returns 4 unless it is overridden.
        /// </summary>
        public static double GetIndicatorSize(DependencyObject obj) => (double)obj.GetValue(IndicatorSizeProperty);
        public static void SetIndicatorSize(DependencyObject obj, double value) => obj.SetValue(IndicatorSizeProperty, value);
        public static Thickness GetInputMargin(DependencyObject obj) => (Thickness)obj.GetValue(InputMarginProperty);
        public static void SetInputMargin(DependencyObject obj, Thickness value) => obj.SetValue(InputMarginProperty, value);
        public static Thickness GetContextMenuSeparatorMargin(DependencyObject obj) => (Thickness)obj.GetValue(ContextMenuSeparatorMarginProperty);
        public static void SetContextMenuSeparatorMargin(DependencyObject obj, Thickness value) => obj.SetValue(ContextMenuSeparatorMarginProperty, value);
        /// <summary>
        /// Returns 24 unless it is overridden.
        /// </summary>
        public static double GetMinOptionHeight(DependencyObject obj) => (double)obj.GetValue(MinOptionHeightProperty);
        public static void SetMinOptionHeight(DependencyObject obj, double value) => obj.SetValue(MinOptionHeightProperty, value);
        public static double GetMinOptionWidth(DependencyObject obj) => (double)obj.GetValue(MinOptionWidthProperty);
        public static void SetMinOptionWidth(DependencyObject obj, double value) => obj.SetValue(MinOptionWidthProperty, value);
        /// <summary>
        /// Returns (0, 1, 0, 1) unless it is overridden.
        /// </summary>
        public static Thickness GetOptionMargin(DependencyObject obj) => (Thickness)obj.GetValue(OptionMarginProperty);
        public static void SetOptionMargin(DependencyObject obj, Thickness value) => obj.SetValue(OptionMarginProperty, value);
        public static Thickness GetOptionPadding(DependencyObject obj) => (Thickness)obj.GetValue(OptionPaddingProperty);
        public static void SetOptionPadding(DependencyObject obj, Thickness value) => obj.SetValue(OptionPaddingProperty, value);
        public static Thickness GetListPadding(DependencyObject obj) => (Thickness)obj.GetValue(ListPaddingProperty);
        public static void SetListPadding(DependencyObject obj, Thickness value) => obj.SetValue(ListPaddingProperty, value);
        /// <summary>
        /// Returns (0, 5, 5, 1) unless it is overridden.
        /// </summary>
        public static Thickness GetListHeaderPadding(DependencyObject obj) => (Thickness)obj.GetValue(ListHeaderPaddingProperty);
        public static void SetListHeaderPadding(DependencyObject obj, Thickness value) => obj.SetValue(ListHeaderPaddingProperty, value);

        /// <summary>
        /// Returns a uniform 5 unless it is overridden.
        /// </summary>
        public static Thickness GetIconPadding(DependencyObject obj) => (Thickness)obj.GetValue(IconPaddingProperty);
        public static void SetIconPadding(DependencyObject obj, Thickness value) => obj.SetValue(IconPaddingProperty, value);

        /// <summary>
        /// Returns 10 unless it is overridden.
        /// </summary>
        public static double GetIndentedOffset(DependencyObject obj) => (double)obj.GetValue(IndentedOffsetProperty);
        public static void SetIndentedOffset(DependencyObject obj, double value) => obj.SetValue(IndentedOffsetProperty, value);

        /// <summary>
        /// Returns 55 unless it is overridden; setting it above MaxInputWidth is not rejected here.
        /// </summary>
        public static double GetMinInputWidth(DependencyObject obj) => (double)obj.GetValue(MinInputWidthProperty);
        public static void SetMinInputWidth(DependencyObject obj, double value) => obj.SetValue(MinInputWidthProperty, value);
        public static double GetMaxInputWidth(DependencyObject obj) => (double)obj.GetValue(MaxInputWidthProperty);
        public static void SetMaxInputWidth(DependencyObject obj, double value) => obj.SetValue(MaxInputWidthProperty, value);
        public static double GetMinSliderLength(DependencyObject obj) => (double)obj.GetValue(MinSliderLengthProperty);
        public static void SetMinSliderLength(DependencyObject obj, double value) => obj.SetValue(MinSliderLengthProperty, value);
        /// <summary>
        /// Returns about 24 unless it is overridden.
        /// </summary>
        public static double GetMinSliderThicknessLength(DependencyObject obj) => (double)obj.GetValue(MinSliderThicknessLengthProperty);
        public static void SetMinSliderThicknessLength(DependencyObject obj, double value) => obj.SetValue(MinSliderThicknessLengthProperty, value);
        /// <summary>
        /// Returns 250 unless it is overridden.
        /// </summary>
        public static double GetMinProgressBarWidth(DependencyObject obj) => (double)obj.GetValue(MinProgressBarWidthProperty);
        public static void SetMinProgressBarWidth(DependencyObject obj, double value) => obj.SetValue(MinProgressBarWidthProperty, value);
        public static double GetMinProgressBarHeight(DependencyObject obj) => (double)obj.GetValue(MinProgressBarHeightProperty);
        public static void SetMinProgressBarHeight(DependencyObject obj, double value) => obj.SetValue(MinProgressBarHeightProperty, value);
        public static double GetMinSphericalHeatmapWidth(DependencyObject obj) => (double)obj.GetValue(MinSphericalHeatmapWidthProperty);
        public static void SetMinSphericalHeatmapWidth(DependencyObject obj, double value) => obj.SetValue(MinSphericalHeatmapWidthProperty, value);
        /// <summary>
        /// Returns zero on every side unless it is overridden.
        /// </summary>
        public static Thickness GetButtonMargin(DependencyObject obj) => (Thickness)obj.GetValue(ButtonMarginProperty);
        public static void SetButtonMargin(DependencyObject obj, Thickness value) => obj.SetValue(ButtonMarginProperty, value);
    }
}
