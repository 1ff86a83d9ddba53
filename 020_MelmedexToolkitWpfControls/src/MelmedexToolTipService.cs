using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Provides a way to set and retrieve Melmedex ToolTip.
    /// </summary>
    public static class MelmedexToolTipService
    {
        /// <summary>Identifies the ToolTipService.BetweenShowDelay attached property.</summary>
        public static readonly DependencyProperty BetweenShowDelayProperty =
            DependencyProperty.RegisterAttached("BetweenShowDelay", typeof(int), typeof(MelmedexToolTipService),
                new FrameworkPropertyMetadata(100, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>Identifies the ToolTipService.InitialShowDelay attached property.</summary>
        public static readonly DependencyProperty InitialShowDelayProperty =
            DependencyProperty.RegisterAttached("InitialShowDelay", typeof(int), typeof(MelmedexToolTipService),
                new FrameworkPropertyMetadata(400, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>Identifies the ToolTipService.IsEnabled attached property.</summary>
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(MelmedexToolTipService),
                new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>Identifies the ToolTipService.ShowDuration attached property.</summary>
        public static readonly DependencyProperty ShowDurationProperty =
            DependencyProperty.RegisterAttached("ShowDuration", typeof(int), typeof(MelmedexToolTipService),
                new FrameworkPropertyMetadata(5000, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>Identifies the ToolTipService.ShowOnDisabled attached property.</summary>
        public static readonly DependencyProperty ShowOnDisabledProperty =
            DependencyProperty.RegisterAttached("ShowOnDisabled", typeof(bool), typeof(MelmedexToolTipService),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Returns a <see cref="int"/> value. ToolTipService.BetweenShowDelay definition.
        /// Specifies the time between showing ToolTips.
        /// </summary>
        /// <param name="obj">Object with dependency property to read.</param>
        /// <returns>Returns the time between showing ToolTips.</returns>
        public static int GetBetweenShowDelay(DependencyObject obj)
        {
            // The property is registered with Inherits, so this returns the nearest value set on
            // obj or an ancestor, else the default of 100. A null obj throws.
            return (int)obj.GetValue(BetweenShowDelayProperty);
        }

        /// <summary>
        /// Sets the <see cref="BetweenShowDelayProperty"/> value.
        /// </summary>
        /// <param name="obj">Object with dependency property to write to.</param>
        /// <param name="value">The <see cref="int"/> value.</param>
        public static void SetBetweenShowDelay(DependencyObject obj, int value)
        {
            // A value set here overrides the inherited one for obj and its descendants. No
            // validation callback is registered, so any int, including zero or a negative one, is
            // stored as given.
            obj.SetValue(BetweenShowDelayProperty, value);
        }

        /// <summary>
        /// Returns a <see cref="int"/> value. ToolTipService.InitialShowDelay definition.
        /// Specifies the time before a ToolTip is first shown.
        /// </summary>
        /// <param name="obj">Object with dependency property to read.</param>
        /// <returns>Returns the time before a ToolTip is first shown.</returns>
        public static int GetInitialShowDelay(DependencyObject obj)
        {
            // Inherited like the other delays; without a local or ancestor value this returns the
            // default of 400.
            return (int)obj.GetValue(InitialShowDelayProperty);
        }

        /// <summary>
        /// Sets the <see cref="InitialShowDelayProperty"/> value.
        /// </summary>
        /// <param name="obj">Object with dependency property to write to.</param>
        /// <param name="value">The <see cref="int"/> value.</param>
        public static void SetInitialShowDelay(DependencyObject obj, int value)
        {
            // Same rules as SetBetweenShowDelay: no range check, and the value flows down to
            // descendants that do not set their own.
            obj.SetValue(InitialShowDelayProperty, value);
        }

        /// <summary>
        /// Returns a <see cref="bool"/>. Whether this object is enabled or not.
        /// </summary>
        /// <param name="obj">Object with dependency property to read.</param>
        /// <returns>A <see cref="bool"/> value.</returns>
        public static bool GetIsEnabled(DependencyObject obj)
        {
            // Defaults to true. Because the property inherits, a false set on a container turns
            // the option off for every descendant that does not set true itself.
            return (bool)obj.GetValue(IsEnabledProperty);
        }

        /// <summary>
        /// Sets the <see cref="IsEnabledProperty"/> value.
        /// </summary>
        /// <param name="obj">Object with dependency property to write to.</param>
        /// <param name="value">The <see cref="bool"/> value.</param>
        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabledProperty, value);
        }

        /// <summary>
        /// Returns a <see cref="int"/> value. ToolTipService.ShowDuration definition.
        /// Specifies the amount of time until a ToolTip is automatically closed.
        /// </summary>
        /// <param name="obj">Object with dependency property to read.</param>
        /// <returns>Returns the amount of time until a ToolTip is automatically closed.</returns>
        public static int GetShowDuration(DependencyObject obj)
        {
            // Returns the inherited value or the default of 5000.
            return (int)obj.GetValue(ShowDurationProperty);
        }

        /// <summary>
        /// Sets the <see cref="ShowDurationProperty"/> value.
        /// </summary>
        /// <param name="obj">Object with dependency property to write to.</param>
        /// <param name="value">The amount of time until a ToolTip is automatically closed.</param>
        public static void SetShowDuration(DependencyObject obj, int value)
        {
            obj.SetValue(ShowDurationProperty, value);
        }

        /// <summary>
        /// Returns a <see cref="bool"/> value. ToolTipService.ShowOnDisabled definition.
        /// Specifies whether ToolTips are displayed on disabled controls
        /// </summary>
        /// <param name="obj">Object with dependency property to read.</param>
        /// <returns>A <see cref="bool"/> value.</returns>
        public static bool GetShowOnDisabled(DependencyObject obj)
        {
            // Defaults to false and inherits, so one true on a container applies to the whole
            // subtree.
            return (bool)obj.GetValue(ShowOnDisabledProperty);
        }

        /// <summary>
        /// Sets the <see cref="ShowOnDisabledProperty"/> value.
        /// </summary>
        /// <param name="obj">Object with dependency property to write to.</param>
        /// <param name="value">Specifies whether ToolTips are displayed on disabled controls</param>
        public static void SetShowOnDisabled(DependencyObject obj, bool value)
        {
            // The value is stored only. Nothing in this class reads it or changes tooltip
            // behaviour directly.
            obj.SetValue(ShowOnDisabledProperty, value);
        }
    }
}
