/*
 * Holds a snapshot of user preferences as plain properties and moves it to and from UserSettings.
 * The constructor that takes UserSettings reads each value through a nested per-setting class.
 * Apply writes the values back through the same classes, then hands the same settings to the six
 * nested option groups. Many setter classes return early when the value already matches and
 * otherwise push the change out to open windows or the running application, so an unchanged value
 * triggers no work there. The static Changed events keep no state here; they pass each setting
 * class's Name to OptionsStatic, which watches the matching stored setting.
 */
#pragma warning disable 1591

using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Commands;

namespace OblaLio.Api.V19
{
    public class Options : RemoteObject
    {
        /// <summary>
        /// Backing field for RenderingQuality, starting at the tessellation default; the
        /// parameterless constructor then replaces it with the DefaultValue of 3 through the
        /// property setter, because SetDefaults assigns properties by reflection.
        /// </summary>
        private int renderingQuality = TessellationInfo.DefaultTessellationQuality;

        /// <summary>
        /// Specifies which axis points "up".
        /// </summary>
        [DefaultValue(WorldOrientation.UpIsZ)]
        public WorldOrientation WorldOrientation
        {
            // Apply writes this back through WorldOrientationSetting, which converts it to the
            // internal top-view direction without first comparing it to the stored value.
            get; set;
        }

        /// <summary-api>
        /// Occurs when the value of <see cref="WorldOrientation"/> has been changed.
        /// </summary-api>
        public static event EventHandler<EventArgs> WorldOrientationChanged
        {
            // The event is static and keyed by the setting name, so handlers are tied to the
            // stored setting rather than to any Options instance. Each add and each remove wraps
            // the handler in a new shim before passing it to OptionsStatic. Every other Changed
            // event in this class follows the same pattern with its own setting class's Name.
            add { OptionsStatic.Instance.Add_SettingChanged(WorldOrientationSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(WorldOrientationSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Shows the world origin in the main window.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowWorldOrigin
        {
            get;set;
        }

        /// <summary-api>
        /// Occurs when the value of <see cref="ShowWorldOrigin"/> has been changed.
        /// </summary-api>
        public static event EventHandler<EventArgs> ShowWorldOriginChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(ShowWorldOriginSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(ShowWorldOriginSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Shows the spin center in the main window.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowSpinCenter
        {
            get;set;
        }

        /// <summary-api>
        /// Occurs when the value of <see cref="ShowSpinCenter"/> has been changed.
        /// </summary-api>
        public static event EventHandler<EventArgs> ShowSpinCenterChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(ShowSpinCenterSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(ShowSpinCenterSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Whether to reset the selection filter when a new tool is selected.
        /// </summary>
        [DefaultValue(true)]
        public bool ResetSelectionFilterOnToolChange
        {
            get; set;
        }

        /// <summary-api>
        /// Occurs when the value of <see cref="ResetSelectionFilterOnToolChange"/> has been changed.
        /// </summary-api>
        public static event EventHandler<EventArgs> ResetSelectionFilterOnToolChangeChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(ResetSelectionFilterOnToolChangeSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(ResetSelectionFilterOnToolChangeSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// The background color of the 3-D window.
        /// </summary>
        [DefaultValue("White")]
        public Color BackgroundColor
        {
            // The DefaultValue is the string "White", which SetDefaults turns into a Color through
            // the Color type converter before assigning it.
            get; set;
        }

        /// <summary-api>
        /// Occurs when the value of <see cref="BackgroundColor"/> has been changed.
        /// </summary-api>
        public static event EventHandler<EventArgs> BackgroundColorChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(BackgroundColorSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(BackgroundColorSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// The position on the screen at which the tool guides will be displayed.
        /// </summary>
        [DefaultValue(ToolGuidePosition.Right)]
        public ToolGuidePosition ToolGuidePosition
        {
            get; set;
        }

        /// <summary-api>
        /// Occurs when the value of <see cref="ToolGuidePosition"/> has been changed.
        /// </summary-api>
        public static event EventHandler<EventArgs> ToolGuidePositionChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(ToolGuidePositionSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(ToolGuidePositionSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Whether or not to use a specific language for all users (true) or to allow each user
        /// to specify their own language (false).
        /// </summary>
        [DefaultValue(false)]
        public bool UseWorkbenchLanguage
        {
            // The setter is private, so only code in this class changes the value, yet Apply
            // writes it back to the settings on every call.
            get; private set;
        }

        /// <summary-api>
        /// Occurs when the value of <see cref="UseWorkbenchLanguage"/> has been changed.
        /// </summary-api>
        public static event EventHandler<EventArgs> UseWorkbenchLanguageChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(UseWorkbenchLanguageSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(UseWorkbenchLanguageSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// The specified workbench language (if <see cref="UseWorkbenchLanguage"/> is set to
        /// true).
        /// </summary>
        [DefaultValue("")]
        public string WorkbenchLanguage
        {
            get; set;
        }

        /// <summary-api>
        /// Occurs when the value of <see cref="WorkbenchLanguage"/> has been changed.
        /// </summary-api>
        public static event EventHandler<EventArgs> WorkbenchLanguageChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(WorkbenchLanguageSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(WorkbenchLanguageSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// The culture. By default this is empty, which indicates that the operating system
        /// culture setting will be used. Otherwise, this is a string in the form xx-XX, e.g.,
        /// fr-FR.
        /// </summary>
        [DefaultValue("")]
        public string Culture
        {
            // CultureSetting.GetValue reads a stored null or "Default", in any letter case, as
            // empty, and CultureSetting.SetValue treats null or empty as the application's default
            // culture.
            get; set;
        }

        /// <summary-api>
        /// Occurs when the value of <see cref="Culture"/> has been changed.
        /// </summary-api>
        public static event EventHandler<EventArgs> CultureChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(CultureSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(CultureSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// The support file search path.
        /// </summary>
        public System.Collections.Generic.ICollection<string> SupportDirectories
        {
            // Only this property has no DefaultValue, so the parameterless constructor sets it to
            // an empty collection. Apply passes it to SupportDirectoriesSetting.SetValue, which rejects null.
            get; set;
        }

        /// <summary-api>
        /// Occurs when the value of <see cref="SupportDirectories"/> has been changed.
        /// </summary-api>
        public static event EventHandler<EventArgs> SupportDirectoriesChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(SupportDirectoriesSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(SupportDirectoriesSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Whether or not a regular save which occurs at a fixed interval will be automatically
        /// performed.
        /// </summary>
        [DefaultValue(true)]
        public bool AutomaticBackup
        {
            get; set;
        }

        /// <summary-api>
        /// Occurs when the value of <see cref="AutomaticBackup"/> has been changed.
        /// </summary-api>
        public static event EventHandler<EventArgs> AutomaticBackupChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(AutomaticBackupSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(AutomaticBackupSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Whether or not beta options are visible.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowBeta
        {
            get; set;
        }

        /// <summary-api>
        /// Occurs when the value of <see cref="ShowBeta"/> has been changed.
        /// </summary-api>
        public static event EventHandler<EventArgs> ShowBetaChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(ShowBetaSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(ShowBetaSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// The quality of tessellation generated for display.
        /// </summary>
        [DefaultValue(3)]
        public int RenderingQuality
        {
            get
            {
                // Reads are clamped into the minimum-to-maximum range. CustomTessellationQuality
                // is the only out-of-range value the setter accepts, and if it lies outside the
                // range it reads back as the nearest bound. Apply sends the clamped value.
                if (renderingQuality < TessellationInfo.MinimumTessellationQuality)
                    return TessellationInfo.MinimumTessellationQuality;
                else if (renderingQuality > TessellationInfo.MaximumTessellationQuality)
                    return TessellationInfo.MaximumTessellationQuality;
                return renderingQuality;
            }
            set {
                // A value outside the range is kept only when it equals CustomTessellationQuality;
                // any other value throws ArgumentOutOfRangeException. SetDefaults and the settings
                // constructor both go through this setter, so a failing default or stored value
                // stops construction.
                if (value < TessellationInfo.MinimumTessellationQuality || value > TessellationInfo.MaximumTessellationQuality)
                {
                    if (value != TessellationInfo.CustomTessellationQuality)
                        throw new ArgumentOutOfRangeException(string.Format("Rendering quality must be an integer between {0} and {1}. The value provided was {2}.", TessellationInfo.MinimumTessellationQuality, TessellationInfo.MaximumTessellationQuality, value));
                }

                renderingQuality = value;
            }
        }

        /// <summary-api>
        /// Occurs when the value of <see cref="RenderingQuality"/> has been changed.
        /// </summary-api>
        public static event EventHandler<EventArgs> RenderingQualityChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(RenderingQualitySetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(RenderingQualitySetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// The maximum number of status messages to preserve.
        /// </summary>
        [DefaultValue(0)]
        public int StatusMessageLimit
        {
            get; set;
        }

        /// <summary-api>
        /// Occurs when the value of <see cref="StatusMessageLimit"/> has been changed.
        /// </summary-api>
        public static event EventHandler<EventArgs> StatusMessageLimitChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(StatusMessageLimitSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(StatusMessageLimitSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Import options.
        /// </summary>
        public ImportOptions Import
        {
            // Like the other five option groups, this property has no DefaultValue, so SetDefaults
            // skips it. Each constructor therefore assigns it explicitly, and Apply writes the
            // groups after the top-level settings.
            get; private set;
        }

        /// <summary>
        /// Export options.
        /// </summary>
        public ExportOptions Export
        {
            get; private set;
        }

        /// <summary>
        /// Design Window options.
        /// </summary>
        public DesignWindowOptions DesignWindow
        {
            get; private set;
        }

        /// <summary>
        /// Drawing window options.
        /// </summary>
        public DrawingWindowOptions DrawingWindow
        {
            get; private set;
        }

        /// <summary>
        /// Sheet metal options.
        /// </summary>
        public SheetMetalOptions SheetMetal
        {
            get; private set;
        }

        /// <summary>
        /// Analysis options.
        /// </summary>
        public AnalysisOptions Analysis
        {
            get; private set;
        }

        /// <summary>
        /// Creates a new options object with default values.
        /// </summary>
        /// <returns></returns>
        public static Options Create()
        {
            // The constructors are internal, so outside callers get instances here; the object
            // comes from ApplicationStatic.Instance.CreateOptions rather than from a direct
            // constructor call.
            return ApplicationStatic.Instance.CreateOptions();
        }

        internal Options()
        {
            // SetDefaults runs first and assigns every property that carries a DefaultValue. The
            // lines after it fill the properties that have none. Swapping the order would not
            // break these assignments, but the nested groups must be set before Apply runs or it
            // dereferences null.
            this.SetDefaults();
            SupportDirectories = new System.Collections.Generic.List<string>();
            Import = new ImportOptions();
            Export = new ExportOptions();
            DesignWindow = new DesignWindowOptions();
            DrawingWindow = new DrawingWindowOptions();
            SheetMetal = new SheetMetalOptions();
            Analysis = new AnalysisOptions();
        }

        /// <summary>
        /// Reads a full snapshot from the given settings. SupportDirectories arrives as a read-only
        /// copy, so calling Add on it throws NotSupportedException, and a caller who wants a
        /// different search path must assign a new collection.
        /// </summary>
        internal Options(UserSettings settings)
        {
            WorldOrientation = WorldOrientationSetting.GetValue(settings);
            ShowWorldOrigin = ShowWorldOriginSetting.GetValue(settings);
            ShowSpinCenter = ShowSpinCenterSetting.GetValue(settings);
            ResetSelectionFilterOnToolChange = ResetSelectionFilterOnToolChangeSetting.GetValue(settings);
            BackgroundColor = BackgroundColorSetting.GetValue(settings);
            ToolGuidePosition = ToolGuidePositionSetting.GetValue(settings);
            Culture = CultureSetting.GetValue(settings);
            AutomaticBackup = AutomaticBackupSetting.GetValue(settings);
            ShowBeta = ShowBetaSetting.GetValue(settings);
            UseWorkbenchLanguage = UseWorkbenchLanguageSetting.GetValue(settings);
            WorkbenchLanguage = WorkbenchLanguageSetting.GetValue(settings);
            SupportDirectories = SupportDirectoriesSetting.GetValue(settings);
            // This goes through the validating setter, so a stored quality that is out of range
            // and is not the custom value throws here and no Options object is built.
            RenderingQuality = RenderingQualitySetting.GetValue(settings);
            StatusMessageLimit = StatusMessageLimitSetting.GetValue(settings);

            Import = new ImportOptions(settings);
            Export = new ExportOptions(settings);
            DesignWindow = new DesignWindowOptions(settings);
            DrawingWindow = new DrawingWindowOptions(settings);
            SheetMetal = new SheetMetalOptions(settings);
            Analysis = new AnalysisOptions(settings);
        }

        /// <summary>
        /// Writes run in the order shown. The culture switch and ChangeLanguageNow inside
        /// CultureSetting therefore happen before the later settings and the nested groups are
        /// written. WorldOrientation, ToolGuidePosition, both workbench-language settings and
        /// SupportDirectories are stored on every call. Most other settings return early when
        /// unchanged, so applying an unchanged snapshot triggers none of their side effects.
        /// </summary>
        internal void Apply(UserSettings settings)
        {
            WorldOrientationSetting.SetValue(settings, WorldOrientation);
            ShowWorldOriginSetting.SetValue(settings, ShowWorldOrigin);
            ShowSpinCenterSetting.SetValue(settings, ShowSpinCenter);
            ResetSelectionFilterOnToolChangeSetting.SetValue(settings, ResetSelectionFilterOnToolChange);
            BackgroundColorSetting.SetValue(settings, BackgroundColor);
            ToolGuidePositionSetting.SetValue(settings, ToolGuidePosition);
            CultureSetting.SetValue(settings, Culture);
            AutomaticBackupSetting.SetValue(settings, AutomaticBackup);
            ShowBetaSetting.SetValue(settings, ShowBeta);
            UseWorkbenchLanguageSetting.SetValue(settings, UseWorkbenchLanguage);
            WorkbenchLanguageSetting.SetValue(settings, WorkbenchLanguage);
            SupportDirectoriesSetting.SetValue(settings, SupportDirectories);
            RenderingQualitySetting.SetValue(settings, RenderingQuality);
            StatusMessageLimitSetting.SetValue(settings, StatusMessageLimit);

            Import.Apply(settings);
            Export.Apply(settings);
            DesignWindow.Apply(settings);
            DrawingWindow.Apply(settings);
            SheetMetal.Apply(settings);
            Analysis.Apply(settings);
        }

        /// <summary>
        /// Each nested class pairs a Name, used to key the Changed event, with the read and write
        /// logic for one setting. Apart from SupportDirectoriesSetting, the Name matches the
        /// UserSettings property the class reads and writes.
        /// </summary>
        static class WorldOrientationSetting
        {
            /// <summary>
            /// The name has no '.' or '|', so OptionsStatic watches it as a single property with an
            /// empty settings-group name.
            /// </summary>
            public const string Name = "TopViewDirection";

            public static WorldOrientation GetValue(UserSettings settings)
            {
                // ToExternal and ToInternal convert between the stored top-view direction and the
                // public WorldOrientation enum.
                return settings.TopViewDirection.ToExternal();
            }
            public static void SetValue(UserSettings settings, WorldOrientation value)
            {
                settings.TopViewDirection = value.ToInternal();
            }
        }

        static class ShowWorldOriginSetting
        {
            public const string Name = "ShowOrigin";

            public static bool GetValue(UserSettings settings)
            {
                return settings.ShowOrigin;
            }
            public static void SetValue(UserSettings settings, bool value)
            {
                // Returns early when unchanged, so open windows are not touched. Otherwise the new
                // value is stored first and then copied onto every host window in
                // InteractionWindow.AllWindows.
                if (value == settings.ShowOrigin)
                    return;
                settings.ShowOrigin = value;
                foreach (OblaLio.UserInterface.IHostWindow hostWindow in OblaLio.UserInterface.InteractionWindow.AllWindows)
                    hostWindow.ShowOrigin = value;
            }
        }

        static class ShowSpinCenterSetting
        {
            public const string Name = "ShowSpinCenter";

            public static bool GetValue(UserSettings settings)
            {
                return settings.ShowSpinCenter;
            }
            
            public static void SetValue(UserSettings settings, bool value)
            {
                // Same pattern as ShowOrigin: skip when equal, store, then copy the flag onto
                // every open host window.
                if (value == settings.ShowSpinCenter)
                    return;
                settings.ShowSpinCenter = value;
                foreach (OblaLio.UserInterface.IHostWindow hostWindow in OblaLio.UserInterface.InteractionWindow.AllWindows)
                    hostWindow.ShowSpinCenter = value;
            }
        }

        static class ResetSelectionFilterOnToolChangeSetting
        {
            public const string Name = "ResetSelectionFilterOnToolChange";

            public static bool GetValue(UserSettings settings)
            {
                return settings.ResetSelectionFilterOnToolChange;
            }

            public static void SetValue(UserSettings settings, bool value)
            {
                // A plain store; the equality check only avoids writing a value that is already
                // there.
                if (value == settings.ResetSelectionFilterOnToolChange)
                    return;
                settings.ResetSelectionFilterOnToolChange = value;
            }
        }

        static class BackgroundColorSetting
        {
            public const string Name = "DesignBackGroundColor";

            public static Color GetValue(UserSettings settings)
            {
                return settings.DesignBackGroundColor;
            }
            
            public static void SetValue(UserSettings settings, Color value)
            {
                // Color equality also compares name and state, not just ARGB. A named White and
                // Color.FromArgb(255, 255, 255, 255) therefore count as different, and the write
                // and redraw still happen. On a change, every open DesignWindow refreshes all its
                // scenes so the new background appears.
                if (value == settings.DesignBackGroundColor)
                    return;
                settings.DesignBackGroundColor = value;
                foreach (OblaLio.UserInterface.DesignWindow designWindow in OblaLio.UserInterface.InteractionWindow.AllWindows.OfType<OblaLio.UserInterface.DesignWindow>())
                {
                    designWindow.UpdateScenes(UpdateSceneType.All, false, false);
                }
            }
        }

        static class ToolGuidePositionSetting
        {
            public const string Name = "ToolGuidePosition";

            public static ToolGuidePosition GetValue(UserSettings settings)
            {
                return settings.ToolGuidePosition.ToExternal();
            }
            public static void SetValue(UserSettings settings, ToolGuidePosition value)
            {
                // Converted to the internal enum and stored on every call, with no equality check
                // and no window update.
                settings.ToolGuidePosition = value.ToInternal();
            }
        }

        static class UseWorkbenchLanguageSetting
        {
            public const string Name = "UseWorkbenchLanguage";

            public static bool GetValue(UserSettings settings)
            {
                return settings.UseWorkbenchLanguage;
            }
            public static void SetValue(UserSettings settings, bool value)
            {
                // Stored on every call with no equality check; nothing else is notified here.
                settings.UseWorkbenchLanguage = value;
            }
        }

        static class WorkbenchLanguageSetting
        {
            public const string Name = "WorkbenchLanguage";

            public static string GetValue(UserSettings settings)
            {
                return settings.WorkbenchLanguage;
            }

            public static void SetValue(UserSettings settings, string value)
            {
                settings.WorkbenchLanguage = value;
            }
        }

        static class CultureSetting
        {
            public const string Name = "UICulture";

            public static string GetValue(UserSettings settings)
            {
                // Normalises the stored value for callers: null and "Default" (for example
                // "default" or "DEFAULT") both come back as an empty string, and any other name is
                // returned unchanged.
                string culture = settings.UICulture;
                if (culture == null || String.Compare(culture, "Default", true) == 0)
                    culture = String.Empty;
                return culture;
            }

            public static void SetValue(UserSettings settings, string value)
            {
                // Null is treated as empty before the comparison, so passing null and passing
                // empty count as the same request, and a value equal to the stored one changes
                // nothing.
                if (value == null)
                    value = String.Empty;
                if (settings.UICulture == value)
                    return;
                CultureInfo cultureInfo;
                // Empty selects the application's default culture. Any other name is resolved by
                // CultureInfo.GetCultureInfo, which throws CultureNotFoundException for an unknown
                // name before anything has been changed.
                if (string.IsNullOrEmpty(value))
                    cultureInfo = ApplicationManager.Application.DefaultCultureInfo;
                else
                    cultureInfo = CultureInfo.GetCultureInfo(value);
                // The thread UI culture must be set before ChangeLanguageNow runs. The settings
                // value is written last, so if either step throws, the stored culture stays as it
                // was.
                Thread.CurrentThread.CurrentUICulture = cultureInfo;
                ApplicationManager.Application.ChangeLanguageNow();
                settings.UICulture = value;
            }
        }

        static class SupportDirectoriesSetting
        {
            public const string Name = "SupportDirectories";

            public static System.Collections.Generic.ICollection<string> GetValue(UserSettings settings)
            {
                // Copies the stored path into a new list and wraps it read-only, so callers cannot
                // alter the stored collection through the returned object.
                System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
                foreach (string item in settings.FileSettings.SupportFileSearchPath)
                    list.Add(item);
                return list.AsReadOnly();
            }
            
            public static void SetValue(UserSettings settings, System.Collections.Generic.ICollection<string> items)
            {
                // Null is rejected before anything is built. Every item is copied into a new
                // StringCollection that replaces the stored path as a whole, so an empty
                // collection clears it, duplicates are kept and order is preserved.
                Argument.ObjectIsNotNull(nameof(items), items);
                System.Collections.Specialized.StringCollection stringCollection = new System.Collections.Specialized.StringCollection();
                foreach (string item in items)
                    stringCollection.Add(item);
                settings.FileSettings.SupportFileSearchPath = stringCollection;
            }
        }

        static class AutomaticBackupSetting
        {
            public const string Name = "Autosave";

            public static bool GetValue(UserSettings settings)
            {
                return settings.Autosave;
            }

            public static void SetValue(UserSettings settings, bool value)
            {
                // A plain store guarded by an equality check; nothing else reacts here.
                if (value == settings.Autosave)
                    return;
                settings.Autosave = value;
            }
        }

        static class ShowBetaSetting
        {
            public const string Name = "BetaOptions";

            public static bool GetValue(UserSettings settings)
            {
                return settings.BetaOptions;
            }

            public static void SetValue(UserSettings settings, bool value)
            {
                // On a change, the value is stored and also drives the super-sketch axes flag. The
                // application context then hides the beta options for false or shows them for
                // true; an unchanged value triggers none of this.
                if (value == settings.BetaOptions)
                    return;
                settings.BetaOptions = value;
                ApplicationContext.Instance.SuperSketchContext.ShouldRenderSuperSketchAxes = value;
                if (!value)
                    ApplicationContext.Instance.HideBetaOptions();
                else
                    ApplicationContext.Instance.ShowBetaOptions();
            }
        }

        static class RenderingQualitySetting
        {
            public const string Name = "TessellationQuality";

            public static int GetValue(UserSettings settings)
            {
                return settings.TessellationQuality;
            }

            public static void SetValue(UserSettings settings, int value)
            {
                // An equal value returns early, so an unchanged quality never reaches
                // GraphicsSceneContext or SetForceRetessellationCommand. Otherwise the quality is
                // stored, passed to the scene context, and the retessellation command is executed.
                if (value == settings.TessellationQuality)
                    return;
                settings.TessellationQuality = value;
                GraphicsSceneContext.SetTessellationQuality(value);
                SetForceRetessellationCommand.Execute();
            }
        }

        static class StatusMessageLimitSetting
        {
            public const string Name = "StatusMessageLimit";

            public static int GetValue(UserSettings settings)
            {
                return settings.StatusMessageLimit;
            }

            public static void SetValue(UserSettings settings, int value)
            {
                // A plain store guarded by an equality check; the value is kept as given,
                // including zero.
                if (value == settings.StatusMessageLimit)
                    return;
                settings.StatusMessageLimit = value;
            }
        }
    }
}
