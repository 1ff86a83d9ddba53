/*
 * Places a cockpit HUD over a target rectangle and exposes layout values derived from it. The
 * coordinates of Target are multiplied by ActualWidth and ActualHeight to produce the read-only
 * Area. BracketStandoff is a read-only Thickness derived from LeftStandoff, with a floor of 10 on
 * every side. This class never sets either derived property; each gets its value only through
 * coercion. That coercion runs when Target or LeftStandoff changes and, for BracketStandoff, once
 * in the constructor. BracketEnabled follows the Enabled value of the current DataContext.
 */
using RalvoLio.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace RalvoLio.Controls.Overlays
{
    public partial class CockpitHUDControl : UserControl
    {
        private ICockpitViewModel ViewModel => DataContext as ICockpitViewModel;

        public CockpitHUDControl()
        {
            InitializeComponent();

            // The binding has a path but no source, so it resolves Enabled against the DataContext
            // and re-evaluates whenever the DataContext changes. While the path cannot be
            // resolved, BracketEnabled keeps its default of true.
            var binding = new Binding(nameof(ICockpitViewModel.Enabled));
            SetBinding(BracketEnabledProperty, binding);

            // A read-only property whose key is never passed to SetValue keeps its metadata
            // default, a zero Thickness, until it is coerced. This call runs the coercion once, so
            // BracketStandoff starts at 10 on all sides while LeftStandoff is at its default of 0.
            CoerceValue(BracketStandoffProperty);
        }

        public bool BracketEnabled
        {
            get { return (bool)GetValue(BracketEnabledProperty); }
            set { SetValue(BracketEnabledProperty, value); }
        }

        // Using a DependencyProperty as the backing store for BracketEnabled.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty BracketEnabledProperty =
            DependencyProperty.Register(nameof(BracketEnabled), typeof(bool), typeof(CockpitHUDControl), new PropertyMetadata(true));

        /// <summary>
        /// Only this class holds the key, so outside code can read Area but cannot set it; its
        /// value comes solely from the coerce callback.
        /// </summary>
        private static readonly DependencyPropertyKey AreaPropertyKey = DependencyProperty.RegisterReadOnly(nameof(Area), typeof(Rect), typeof(CockpitHUDControl), new FrameworkPropertyMetadata(default(Rect), null, AreaPropertyCoerceValue));

        /// <summary>
        /// Scales Target by the current rendered size and ignores the incoming value. For example,
        /// a Target of (0.25, 0.5, 0.5, 0.25) on an 800 by 600 control gives an Area of (200, 300,
        /// 400, 150).
        /// </summary>
        private static object AreaPropertyCoerceValue(DependencyObject d, object value)
        {
            if (d is CockpitHUDControl hud)
            {
                // Only Rect.Empty takes the fallback. default(Rect), the initial Target, is a zero
                // rectangle that is not empty, so it scales to zeros through the multiplication
                // instead.
                if (!hud.Target.IsEmpty)
                {
                    return new Rect(hud.Target.Left * hud.ActualWidth,
                                    hud.Target.Top * hud.ActualHeight,
                                    hud.Target.Width * hud.ActualWidth,
                                    hud.Target.Height * hud.ActualHeight);
                }
            }
            return default(Rect);
        }

        public static readonly DependencyProperty AreaProperty = AreaPropertyKey.DependencyProperty;

        public Rect Area
        {
            get { return (Rect)GetValue(AreaProperty); }
        }

        public Rect Target
        {
            get { return (Rect)GetValue(TargetProperty); }
            set { SetValue(TargetProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Target.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty TargetProperty =
            DependencyProperty.Register(nameof(Target), typeof(Rect), typeof(CockpitHUDControl), new PropertyMetadata(default(Rect), TargetPropertyChanged));

        /// <summary>
        /// Area depends on Target, so each Target change re-runs its coercion. A change in
        /// ActualWidth or ActualHeight alone does not trigger it in this class.
        /// </summary>
        private static void TargetPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(AreaProperty);
        }

        private static readonly DependencyPropertyKey BracketStandoffPropertyKey = DependencyProperty.RegisterReadOnly(nameof(BracketStandoff), typeof(Thickness), typeof(CockpitHUDControl), new FrameworkPropertyMetadata(default(Thickness), null, BracketStandoffPropertyCoerceValue));

        /// <summary>
        /// Reads LeftStandoff and clamps the left edge to at least 10, leaving the other three
        /// edges fixed at 10. A LeftStandoff of 4 yields (10, 10, 10, 10), while 25 yields (25, 10,
        /// 10, 10).
        /// </summary>
        private static object BracketStandoffPropertyCoerceValue(DependencyObject d, object value)
        {
            var leftStandoff = (double)d.GetValue(LeftStandoffProperty);
            return new Thickness(Math.Max(10, leftStandoff), 10, 10, 10);
        }

        public static readonly DependencyProperty BracketStandoffProperty = BracketStandoffPropertyKey.DependencyProperty;

        public Thickness BracketStandoff
        {
            get { return (Thickness)GetValue(BracketStandoffProperty); }
        }

        public double LeftStandoff
        {
            get { return (double)GetValue(LeftStandoffProperty); }
            set { SetValue(LeftStandoffProperty, value); }
        }

        // Using a DependencyProperty as the backing store for LeftStandoff.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty LeftStandoffProperty =
            DependencyProperty.Register(nameof(LeftStandoff), typeof(double), typeof(CockpitHUDControl), new PropertyMetadata(0d, LeftStandoffPropertyChanged));

        /// <summary>
        /// Keeps BracketStandoff in step with LeftStandoff by re-running its coercion on every
        /// change.
        /// </summary>
        private static void LeftStandoffPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(BracketStandoffProperty);
        }
    }
}
