namespace OblaLio
{
  /// <summary>
  /// General component settings for the Plugin
  /// </summary>
  public class ComponentSettings : SettingsBase
  {
    #region Interface

    /// <summary>
    /// Allow hidden components to be imported
    /// </summary>
    public bool AllowHiddenImport
    {
      // Off by default, so hidden components are skipped on import unless enabled.
      get { return importHiddenAllowed; }
      set
      {
        if (importHiddenAllowed == value) return;
        importHiddenAllowed = value;
        // The notification name matches the property name, not the field name.
        NotifyPropertyChanged("AllowHiddenImport");
      }
    }

    /// <summary>
    /// Allow hidden components to be exported
    /// </summary>
    public bool AllowHiddenExport
    {
      // On by default. Import and export therefore start out asymmetric.
      get { return exportHiddenAllowed; }
      set
      {
        if (exportHiddenAllowed == value) return;
        exportHiddenAllowed = value;
        NotifyPropertyChanged("AllowHiddenExport");
      }
    }

    #endregion

    #region Non-Public Interface
    private bool importHiddenAllowed = false;
    private bool exportHiddenAllowed = true;
    #endregion
  }
}
