/*
 * Holds the option values (UI culture plus the import and export groups) and moves them to and
 * from UserSettings: one constructor reads them from settings, and Apply writes them back.
 * ApplyOptions applies a set of options for the span of a using block and restores the captured
 * earlier values on Dispose. OptionsStatic backs the static CultureChanged event by turning
 * subscriptions into watchers on named settings.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Commonly changed options in the Options dialog.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
  public class Options : RemoteObject
  {
    /// <summary>
    /// The language used for the OblaLio user interface.
    /// </summary>
    /// <value>
    /// <para>An empty string uses the language corresponding to the operating system.</para>
    /// </value>
    [DefaultValue("")]
    public string Culture
    {
      get;
      set;
    }

    /// <summary>
    /// Raised when the value of <see cref="Culture"/> changes.
    /// </summary>
    public static event EventHandler<EventArgs> CultureChanged
    {
      add
      {
        OptionsStatic.Instance.Add_SettingChanged("UICulture", new EventHandlerShim<EventArgs>(value));
      }
      remove
      {
        OptionsStatic.Instance.Remove_SettingChanged("UICulture", new EventHandlerShim<EventArgs>(value));
      }
    }

    /// <summary>
    /// The options for importing files.
    /// </summary>
    public ImportOptions Import
    {
      get;
      private set;
    }

    /// <summary>
    /// The options for exporting to files.
    /// </summary>
    public ExportOptions Export
    {
      get;
      private set;
    }

    /// <summary>
    /// Creates a new options object with default values.
    /// </summary>
    /// <returns>
    /// The new options object.
    /// </returns>
    public static Options Create()
    {
      return ApplicationStatic.Instance.CreateOptions();
    }

    /// <summary>
    /// SetDefaults runs first and touches only public instance properties that carry
    /// DefaultValueAttribute, so Culture becomes an empty string. Import and Export have no such
    /// attribute and are created afterwards.
    /// </summary>
    internal Options()
    {
      this.SetDefaults();

      Import = new ImportOptions();
      Export = new ExportOptions();
    }

    internal Options(UserSettings settings)
    {
      Culture = CultureSetting.GetValue(settings);

      Import = new ImportOptions(settings);
      Export = new ExportOptions(settings);
    }

    internal void Apply(UserSettings settings)
    {
      CultureSetting.SetValue(settings, Culture);

      Import.Apply(settings);
      Export.Apply(settings);
    }

    private static class CultureSetting
    {
      public const string Name = "UICulture";

      public static string GetValue(UserSettings settings)
      {
        // Null and "Default" in any letter case both read back as an empty string, so callers see
        // one form for the default language.
        string value = settings.UICulture;
        if (value == null || string.Compare(value, "Default", true) == 0)
          value = string.Empty;
        return value;
      }

      public static void SetValue(UserSettings settings, string value)
      {
        if (value == null)
          value = string.Empty;
        if (settings.UICulture == value)
          return;
        // An empty value falls back to the application's default culture. Otherwise GetCultureInfo
        // resolves the name and throws for one it does not know, before any state has been
        // changed.
        CultureInfo culture = string.IsNullOrEmpty(value) ?
            ApplicationManager.Application.DefaultCultureInfo :
            CultureInfo.GetCultureInfo(value);
        Thread.CurrentThread.CurrentUICulture = culture; //modify language before AU components are created, so they NEED the new language
        ApplicationManager.Application.ChangeLanguageNow(); //Set before the setting, so it changes more or less at the same time.
        settings.UICulture = value;
      }
    }
  }

  internal static class OptionsHelper
  {
    /// <summary>
    /// Reflection copies each DefaultValueAttribute value into its property. Properties without the
    /// attribute are left as they are. The attribute value must fit the property type, or SetValue
    /// throws.
    /// </summary>
    public static void SetDefaults(this object options)
    {
      var properties = options.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
      foreach (var property in properties)
      {
        DefaultValueAttribute attr = (DefaultValueAttribute)Attribute.GetCustomAttribute(property, typeof(DefaultValueAttribute));
        if (attr != null)
          property.SetValue(options, attr.Value, null);
      }
    }
  }

  /// <summary>
  /// Meant for a using block: the constructor captures the current settings and applies the given
  /// options, and Dispose applies the captured options again.
  /// </summary>
  internal class ApplyOptions : IDisposable
  {
    private readonly IOptions oldOptions;
    private readonly bool wasSuppressed;

    public ApplyOptions(IOptions options)
    {
      // With null options nothing is captured or suppressed. wasSuppressed keeps the current state,
      // so Dispose leaves IsSuppressed as it was.
      this.wasSuppressed = WatchSettingsProperty.IsSuppressed;
      if (options == null)
      {
        this.oldOptions = null;
        return;
      }
      // Suppression is turned on before Capture and Apply, so the setting writes here and in
      // Dispose happen with the flag set. Dispose restores the flag seen at construction, so
      // nested scopes unwind to the right state.
      WatchSettingsProperty.IsSuppressed = true;

      this.oldOptions = options.Capture(UserSettings.Default);
      options.Apply(UserSettings.Default);
    }

    public void Dispose()
    {
      if (this.oldOptions != null)
        this.oldOptions.Apply(UserSettings.Default);
      WatchSettingsProperty.IsSuppressed = this.wasSuppressed;
    }
  }

  internal class OptionsStatic : RemoteStatic
  {
    

    private static OptionsStatic instance;

    public static OptionsStatic Instance
    {
      get { return instance ?? (instance = SingleCall.Create<OptionsStatic>()); }
    }



    public void Add_SettingChanged(string name, EventHandlerShim<EventArgs> handler)
    {
      SettingChangedTable.AddShim(name, handler);
    }

    public void Remove_SettingChanged(string name, EventHandlerShim<EventArgs> handler)
    {
      SettingChangedTable.RemoveShim(name, handler);
    }

    /// <summary>
    /// Splits at the last dot: "A.B.C" gives settings "A.B" and property "C". A name with no dot,
    /// or with its only dot at index 0, gives an empty settings name and the whole name as the
    /// property.
    /// </summary>
    private static void ParseSetting(string name, out string settingsName, out string propertyName)
    {
      var index = name.LastIndexOf('.');
      if (index > 0)
      {
        settingsName = name.Substring(0, index);
        propertyName = name.Substring(index + 1);
      }
      else
      {
        settingsName = string.Empty;
        propertyName = name;
      }
    }

    private static EventForwarderTable<string, EventArgs, SettingChangedForwarder> settingChanged;

    private static EventForwarderTable<string, EventArgs, SettingChangedForwarder> SettingChangedTable
    {
      get { return settingChanged ?? (settingChanged = new EventForwarderTable<string, EventArgs, SettingChangedForwarder>()); }
    }
    private class SettingChangedForwarder : EventForwarder<string, EventArgs>
    {
      WatchSettingsProperty[] watchers;

      /// <summary>
      /// The key may list several setting names joined by '|'. Each name gets its own watcher
      /// calling HandleEvent, so a change to any one of them raises the event.
      /// </summary>
      protected override void AddHandler()
      {
        this.watchers = Subject
          .Split('|')
          .Select(name =>
          {
            string settingsName, propertyName;
            ParseSetting(name, out settingsName, out propertyName);

            return new WatchSettingsProperty(settingsName, propertyName, HandleEvent);
          })
          .ToArray();
      }

      /// <summary>
      /// Disposing each watcher stops its callbacks, and clearing the array lets a later AddHandler
      /// build a fresh set.
      /// </summary>
      protected override void RemoveHandler()
      {
        foreach (var watcher in this.watchers)
          watcher.Dispose();
        this.watchers = null;
      }

      void HandleEvent(object sender, PropertyChangedEventArgs e)
      {
        // The event is static, so typeof(Options) stands in as sender, with EventArgs.Empty
        // whatever the change was.
        ForwardEvent(typeof(Options), EventArgs.Empty);
      }
    }
  }
}
