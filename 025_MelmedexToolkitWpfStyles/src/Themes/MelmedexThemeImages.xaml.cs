using Melmedex.Toolkit.Wpf.Images;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Melmedex.Toolkit.Wpf.Styles.Themes
{
    /// <summary>
    /// Interaction logic for MelmedexThemeImages.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class MelmedexThemeImages : ResourceDictionary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexThemeImages" /> class.
        /// </summary>
        public MelmedexThemeImages()
        {
            InitializeComponent();
        }

        #region Identifications

        /// <summary>
        /// Control guide navigator theme identifier.
        /// </summary>
        public const string ControlGuideNavigatorThemeId = "ControlGuideNavigatorTheme";

        /// <summary>
        /// Ribbon theme identifier.
        /// </summary>
        public const string RibbonThemeId = "RibbonTheme";

        /// <summary>
        /// Radial view control theme identifier.
        /// </summary>
        public const string RadialViewControlThemeId = "RadialViewControlTheme";

        /// <summary>
        /// Radial result control theme identifier.
        /// </summary>
        public const string RadialResultControlThemeId = "RadialResultControlTheme";

        /// <summary>
        /// Halo theme identifier.
        /// </summary>
        public const string HaloThemeId = "HaloTheme";

        /// <summary>
        /// ParameterStudy theme identifier.
        /// </summary>
        public const string ParameterStudyThemeId = "ParameterStudyTheme";

        /// <summary>
        /// SID notification theme identifier.
        /// </summary>
        public const string SidNotificationsThemeId = "SIDTheme";

        /// <summary>
        /// Tab theme identifier.
        /// </summary>
        public const string TabThemeId = "TabTheme";

        /// <summary>
        /// Title bar theme identifier.
        /// </summary>
        public const string TitleBarThemeId = "TitleBarTheme";

        /// <summary>
        /// Title bar close icon identifier.
        /// </summary>
        public const string TitleBarThemeForCloseIconId = "TitleBarThemeForCloseIcon";

        /// <summary>
        /// Tree theme identifier.
        /// </summary>
        public const string TreeThemeId = "TreeTheme";

        /// <summary>
        /// Hud theme identifier.
        /// </summary>
        public const string HudThemeId = "HudTheme";

        /// <summary>
        /// Cursors theme identifier.
        /// </summary>
        public const string CursorsThemeId = "CursorsTheme";

        /// <summary>
        /// Model Tree theme identifier.
        /// </summary>
        public const string ModelTreeThemeId = "ModelTreeTheme";

        /// <summary>
        /// Physics Tree theme identifier.
        /// </summary>
        public const string PhysicsTreeThemeId = "PhysicsTreeTheme";

        /// <summary>
        /// Welcome Screen theme identifier.
        /// </summary>
        public const string WelcomeScreenThemeId = "WelcomeScreenTheme";

        /// <summary>
        /// Updated Welcome Screen theme identifier.
        /// </summary>
        public const string WelcomeScreenUpdatedThemeId = "WelcomeScreenUpdatedTheme";

        /// <summary>
        /// GuidedHelpTheme.
        /// </summary>
        public const string GuidedHelpThemeId = "GuidedHelpTheme";
        #endregion

        /// <summary>
        /// Control guide navigator theme.
        /// </summary>
        public static IconColorOverrideCollection ControlGuideNavigatorTheme => (IconColorOverrideCollection)new MelmedexThemeImages()[ControlGuideNavigatorThemeId];

        /// <summary>
        /// Ribbon theme.
        /// </summary>
        public static IconColorOverrideCollection RibbonTheme => (IconColorOverrideCollection)new MelmedexThemeImages()[RibbonThemeId];

        /// <summary>
        /// GuidedHelp theme.
        /// </summary>
        public static IconColorOverrideCollection GuidedHelpTheme => (IconColorOverrideCollection)new MelmedexThemeImages()[GuidedHelpThemeId];
        /// <summary>
        /// Radial view control theme.
        /// </summary>
        public static IconColorOverrideCollection RadialViewControlTheme => (IconColorOverrideCollection)new MelmedexThemeImages()[RadialViewControlThemeId];

        /// <summary>
        /// Radial result control theme.
        /// </summary>
        public static IconColorOverrideCollection RadialResultControlTheme => (IconColorOverrideCollection)new MelmedexThemeImages()[RadialResultControlThemeId];

        /// <summary>
        /// Halo theme.
        /// </summary>
        public static IconColorOverrideCollection HaloTheme => (IconColorOverrideCollection)new MelmedexThemeImages()[HaloThemeId];

        /// <summary>
        /// ParameterStudy theme.
        /// </summary>
        public static IconColorOverrideCollection ParameterStudyTheme => (IconColorOverrideCollection)new MelmedexThemeImages()[ParameterStudyThemeId];

        /// <summary>
        /// SID notifications theme.
        /// </summary>
        public static IconColorOverrideCollection SidNotificationsTheme => (IconColorOverrideCollection)new MelmedexThemeImages()[SidNotificationsThemeId];

        /// <summary>
        /// Tab theme.
        /// </summary>
        public static IconColorOverrideCollection TabTheme => (IconColorOverrideCollection)new MelmedexThemeImages()[TabThemeId];

        /// <summary>
        /// Title bar theme.
        /// </summary>
        public static IconColorOverrideCollection TitleBarTheme => (IconColorOverrideCollection)new MelmedexThemeImages()[TitleBarThemeId];

        /// <summary>
        /// Title bar close icon.
        /// </summary>
        public static IconColorOverrideCollection TitleBarThemeForCloseIcon => (IconColorOverrideCollection)new MelmedexThemeImages()[TitleBarThemeForCloseIconId];

        /// <summary>
        /// Tree theme.
        /// </summary>
        public static IconColorOverrideCollection TreeTheme => (IconColorOverrideCollection)new MelmedexThemeImages()[TreeThemeId];

        /// <summary>
        /// Hud theme.
        /// </summary>
        public static IconColorOverrideCollection HudTheme => (IconColorOverrideCollection)new MelmedexThemeImages()[HudThemeId];

        /// <summary>
        /// Cursors theme.
        /// </summary>
        public static IconColorOverrideCollection CursorsTheme => (IconColorOverrideCollection)new MelmedexThemeImages()[CursorsThemeId];

        /// <summary>
        /// ModelTree theme.
        /// </summary>
        public static IconColorOverrideCollection ModelTreeTheme => (IconColorOverrideCollection)new MelmedexThemeImages()[ModelTreeThemeId];

        /// <summary>
        /// PhysicsTree theme.
        /// </summary>
        public static IconColorOverrideCollection PhysicsTreeTheme => (IconColorOverrideCollection)new MelmedexThemeImages()[PhysicsTreeThemeId];

        /// <summary>
        /// Welcome Screen theme.
        /// </summary>
        public static IconColorOverrideCollection WelcomeScreenTheme => (IconColorOverrideCollection)new MelmedexThemeImages()[WelcomeScreenThemeId];

        /// <summary>
        /// Updated Welcome Screen theme.
        /// </summary>
        public static IconColorOverrideCollection WelcomeScreenUpdatedTheme => (IconColorOverrideCollection)new MelmedexThemeImages()[WelcomeScreenUpdatedThemeId];
    }
}
