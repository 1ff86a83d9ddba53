/*
 * Holds the JT import and export options as properties on a SettingsBase subclass, plus shared
 * preset instances and a static check for deprecated file versions. Most setters compare the new
 * value with the stored one and return early when they are equal, so the inherited
 * NotifyPropertyChanged receives the property name only on a real change. OverrideUnits and
 * NewUnits are the exception: they assign directly and raise no notification.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OblaLio
{
  public partial class JTFileSettings : SettingsBase
  {
    #region Fields
    private double deviation;
    private double angle;
    private string jtkConfigFile;
    /// <summary>
    /// Versions V80, V81 and V82 count as deprecated; the set is static and readonly, so every
    /// instance consults the same three entries.
    /// </summary>
    private static readonly HashSet<JTVersionEnum> jtDeprecatedVersions = new HashSet<JTVersionEnum>{JTVersionEnum.V80, JTVersionEnum.V81, JTVersionEnum.V82 };
    #endregion

    #region Interface
    /// <summary>
    /// The Angle and Deviation setters store whatever they are given without checking it against
    /// these bounds, so code that needs the ranges has to apply them itself.
    /// </summary>
    public const double MinimumAngle = 0.05;
    public const double MaximumAngle = 30;
    public const double MinimumDeviation = 0.00003;
    public const double MaximumDeviation = 0.002;
    /// <summary>
    /// Default passes -1 for both numeric arguments, which is outside the ranges above; Coarse,
    /// Medium and Fine pass 0.002, 0.00075, 0.0005 and 16, 8, 4, all inside them. Each preset is
    /// one shared instance with public setters, so changing a property on it changes it for every
    /// holder.
    /// </summary>
    public static readonly JTFileSettings Default = new JTFileSettings(-1, -1, null, JTResolutionType.Default);
    public static readonly JTFileSettings Coarse = new JTFileSettings(MaximumDeviation, 16, null, JTResolutionType.Coarse);
    public static readonly JTFileSettings Medium = new JTFileSettings(0.00075, 8, null, JTResolutionType.Medium);
    public static readonly JTFileSettings Fine = new JTFileSettings(0.0005, 4, null, JTResolutionType.Fine);
    public double Deviation
    {
      get { return deviation; }
      set
      {
        // The double comparison is exact, so any differing value, however small the difference, is
        // stored and reported.
        if (deviation == value) return;
        deviation = value;
        NotifyPropertyChanged("Deviation");
      }
    }

    public double Angle
    {
      get { return angle; }
      set
      {
        if (angle == value) return;
        angle = value;
        NotifyPropertyChanged("Angle");
      }
    }

    /// <summary>
    /// String equality compares contents, so assigning an equal path, or null over null, raises no
    /// notification.
    /// </summary>
    public string JtkConfigFile
    {
      get { return jtkConfigFile; }
      set
      {
        if (jtkConfigFile == value) return;
        jtkConfigFile = value;
        NotifyPropertyChanged("JtkConfigFile");
      }
    }

    public JtkConfigFileUnits JtkConfigFileUnits
    {
      get { return jtkConfigFileUnits; }
      set
      {
        if (value == jtkConfigFileUnits) return;
        jtkConfigFileUnits = value;
        NotifyPropertyChanged("JtkConfigFileUnits");
      }
    }

    #endregion

    private bool overrideUnits = false;
    private OblaLio.Numeric.LengthType newUnits = OblaLio.Numeric.LengthType.Millimeter;
    /// <summary>
    /// With no initializer this field starts at the enum's default value, as do facetsInputOption
    /// and dataInputOption below.
    /// </summary>
    private JtkConfigFileUnits jtkConfigFileUnits;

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

    public JTResolutionType ResolutionType
    {
      get { return resolutionType; }
      set
      {
        if (resolutionType == value) return;
        resolutionType = value;
        NotifyPropertyChanged("ResolutionType");
      }
    }

    private JTResolutionType resolutionType = JTResolutionType.Default;

    public JTFacetsInputOptions FacetsInputOption
    {
      get { return facetsInputOption; }
      set
      {
        if (facetsInputOption == value) return;
        facetsInputOption = value;
        NotifyPropertyChanged("FacetsInputOption");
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

    public bool ImportPmiData
    {
      get { return importPmiData; }
      set
      {
        if (importPmiData == value) return;
        importPmiData = value;
        NotifyPropertyChanged("ImportPmiData");
      }
    }

    public bool ImportPolylines
    {
      get { return importPolylines; }
      set
      {
        if (importPolylines == value) return;
        importPolylines = value;
        NotifyPropertyChanged("ImportPolylines");
      }
    }

    public bool ExportPmiData
    {
      get { return exportPmiData; }
      set
      {
        if (exportPmiData == value) return;
        exportPmiData = value;
        NotifyPropertyChanged("ExportPmiData");
      }
    }

    public JTVersionEnum ExportVersion
    {
      get { return exportVersion; }
      set
      {
        if (exportVersion == value) return;
        exportVersion = value;
        NotifyPropertyChanged("ExportVersion");
      }
    }

    public JTDataInputOptions DataInputOption
    {
      get { return dataInputOption; }
      set
      {
        if (dataInputOption == value) return;
        dataInputOption = value;
        NotifyPropertyChanged("DataInputOption");
      }
    }

    #region Static Members
    /// <summary>
    /// Returns true only for the three versions in jtDeprecatedVersions; for example V81 gives
    /// true, while V98, the default ExportVersion, gives false.
    /// </summary>
    public static bool IsDeprecatedFileVersion(JTVersionEnum fileVersion)
    {
      return jtDeprecatedVersions.Contains(fileVersion);
    }
    #endregion

    #region Non-Public Interface
    private bool importPmiData = false;
    private bool importPolylines = false;
    private JTVersionEnum exportVersion = JTVersionEnum.V98;
    private bool exportPmiData = false;
    private JTFacetsInputOptions facetsInputOption;
    private bool mergeFaces = false;
    private JTDataInputOptions dataInputOption;

    #endregion
  }
}
