/*
 * Holds Rhino import and export options on a SettingsBase subclass. The layer conversion flags,
 * ExportVersion, MeshInputOption and MergeFaces return early on an unchanged value, and otherwise
 * store it and pass their name to NotifyPropertyChanged. OverrideUnits and NewUnits assign
 * directly with no notification.
 */
using System.Windows.Forms;

namespace OblaLio
{
  public class RhinoFileSettings : SettingsBase
  {
    #region Interface
    public bool ImportConvertLayersToComponents
    {
      get { return importConvertLayersToComponents; }
      set
      {
        if (importConvertLayersToComponents == value) return;
        importConvertLayersToComponents = value;
        NotifyPropertyChanged("ImportConvertLayersToComponents");
      }
    }
    public bool ExportConvertComponentsToLayers
    {
      get { return exportConvertComponentsToLayers; }
      set
      {
        if (exportConvertComponentsToLayers == value) return;
        exportConvertComponentsToLayers = value;
        NotifyPropertyChanged("ExportConvertComponentsToLayers");
      }
    }

    /// <summary>
    /// Enum equality decides the early return, so assigning V50 while it is still the default
    /// raises nothing.
    /// </summary>
    public RhinoVersionEnum ExportVersion
    {
      get { return exportVersion; }
      set
      {
        if (exportVersion == value) return;
        exportVersion = value;
        NotifyPropertyChanged("ExportVersion");
      }
    }
    #endregion

    #region Non-Public Interface
    /// <summary>
    /// Both conversion flags, overrideUnits and mergeFaces start false; exportVersion starts at V50
    /// and newUnits at Millimeter.
    /// </summary>
    private bool importConvertLayersToComponents = false;
    private bool exportConvertComponentsToLayers = false;
    private bool overrideUnits = false;
    private OblaLio.Numeric.LengthType newUnits = OblaLio.Numeric.LengthType.Millimeter;
    private RhinoVersionEnum exportVersion = RhinoVersionEnum.V50;
    /// <summary>
    /// Without an initializer this starts at the enum's default value.
    /// </summary>
    private RhinoMeshInputOptions meshInputOption;
    private bool mergeFaces = false;

    /// <summary>
    /// Despite the region it sits in, this property and the ones below are public.
    /// </summary>
    public bool OverrideUnits
    {
      get { return overrideUnits; }
      set { overrideUnits = value; }
    }

    public OblaLio.Numeric.LengthType NewUnits
    {
      get { return newUnits; }
      set { newUnits = value; }
    }

    public RhinoMeshInputOptions MeshInputOption
    {
      get { return meshInputOption; }
      set
      {
        if (meshInputOption == value) return;
        meshInputOption = value;
        NotifyPropertyChanged("MeshInputOption");
      }
    }
    public bool MergeFaces
    {
      get { return mergeFaces; }
      set
      {
        if (mergeFaces == value) return;
        mergeFaces = value;
        NotifyPropertyChanged("MergeFaces");
      }
    }
    #endregion

  }
}
