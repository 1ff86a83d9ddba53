using System.Windows;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Controls;

namespace Melmedex.Toolkit.Wpf.Styles.ResourceKeys
{
    /// <summary>
    /// A class containing <see cref="GradientStopCollection"/> <see cref="ComponentResourceKey"/>s that can be used with WPF's DynamicResourceExtension, such as TemplateBinding and DynamicResource.
    /// These static keys are available to override within a resource dictionary by setting a new value with the same key specified here.
    /// </summary>
    public static class GradientStopsKeys
    {
        /// <summary>
        /// A resource key which is used to store a <see cref="GradientStopCollection"/> for the Melmedex HudBracket control.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexHudBracketGradientStopsKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexHudBracketGradientStopsKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="GradientStopCollection"/> for the Melmedex HudBracket control for the none status.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexHudBracketNoneGradientStopsKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexHudBracketNoneGradientStopsKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="GradientStopCollection"/> for the Melmedex HudBracket control for the configuring status.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexHudBracketConifguringGradientStopsKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexHudBracketConifguringGradientStopsKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="GradientStopCollection"/> for the Melmedex HudBracket control for the ready status.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexHudBracketReadyGradientStopsKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexHudBracketReadyGradientStopsKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="GradientStopCollection"/> for the Melmedex HudBracket control for the error status.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexHudBracketErrorGradientStopsKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexHudBracketErrorGradientStopsKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="GradientStopCollection"/> for the Melmedex ProgressBorder control when IsWorking is true.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexProgressBorderIsWorkingGradientStopsKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexProgressBorderIsWorkingGradientStopsKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="GradientStopCollection"/> for the Melmedex ProgressBorder control when the track color is Color1.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexProgressBorderTrackColorColor1GradientStopsKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexProgressBorderTrackColorColor1GradientStopsKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="GradientStopCollection"/> for the Melmedex ProgressBorder control when the track color is Color2.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexProgressBorderTrackColorColor2GradientStopsKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexProgressBorderTrackColorColor2GradientStopsKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="GradientStopCollection"/> for the Melmedex ProgressBorder control when the track color is Color3.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexProgressBorderTrackColorColor3GradientStopsKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexProgressBorderTrackColorColor3GradientStopsKey));

        /// <summary>
        /// A resource key which is used to store a <see cref="GradientStopCollection"/> for the Melmedex Group Line control.
        /// </summary>
        public static readonly ComponentResourceKey MelmedexGroupLineGradientStopsKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(MelmedexGroupLineGradientStopsKey));
    }
}
