using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using OblaLio.Numeric;

namespace OblaLio
{
    /// <summary>
    /// The user's settings, kept in the user-scoped section of the program's settings file
    /// (user.config) by the .NET settings provider. Values are read and written through Default;
    /// Save writes them out, Reload reads them back, Reset returns them to their defaults.
    /// Settings whose type is a settings class are stored as XML and are created empty when the
    /// file holds none.
    /// </summary>
    public sealed partial class UserSettings : ApplicationSettingsBase
    {
        private static readonly UserSettings defaultInstance = (UserSettings)Synchronized(new UserSettings());

        public static UserSettings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>The tessellation quality the user chose, for the graphics to start with.</summary>
        public static int UserTessellationQuality
        {
            get { return Default.TessellationQuality; }
        }

        #region Types
        /// <summary>Which geometry a mixed import keeps.</summary>
        public enum NoneSelect
        {
            None, Solids, Surfaces, Lines, SolidsAndSurfaces, SolidsAndLines, SurfacesAndLines, AllGeometry
        }

        /// <summary>Which parameters are imported. The journal upgrade maps the old "true" to 3 (Both).</summary>
        public enum ParameterImportType
        {
            None = 0, Independent = 1, Dependent = 2, Both = 3
        }

        public enum AnalysisTypeType
        {
            Analysis3D, Analysis2D
        }
        #endregion

        #region Change events
        public static event EventHandler DesignBackgroundChanged;
        public static event EventHandler DesignBackGroundColorChanged;
        public static event EventHandler DesignBgGradientColor1Changed;
        public static event EventHandler DesignBgGradientColor2Changed;
        public static event EventHandler DesignEnvironmentChanged;
        public static event EventHandler OnDesignGridLineColorChanged;
        public static event EventHandler OnDesignGridXAxisColorChanged;
        public static event EventHandler OnDesignGridYAxisColorChanged;
        public static event EventHandler OnDesignRulerDimensionColorChanged;
        public static event EventHandler SpinSpeedChanged;
        public static event EventHandler StatusMessageLimitChanged;
        public static event EventHandler SubDExtrudePullModeChanged;
        public static event EventHandler SubDProportionalModeChanged;
        public static event EventHandler SubDProportionalRadiusChanged;

        public static event System.Action<ColorValue> SharedFaceColorChanged;
        public static event System.Action<ColorValue> DoubleSharedEdgeColorChanged;
        public static event System.Action<ColorValue> TripleSharedEdgeColorChanged;
        public static event System.Action<ColorValue> MultiSharedEdgeColorChanged;
        public static event System.Action<ColorValue> LaminarEdgeColorChanged;
        public static event System.Action<ColorValue> NotSharedEdgeColorChanged;
        public static event System.Action<ColorValue> FreeBeamCurveColorChanged;
        public static event System.Action<ColorValue> OnePointBeamCurveColorChanged;
        public static event System.Action<ColorValue> TwoPointBeamCurveColorChanged;

        public static event System.Action<SharedEdgeThickenss> SharedDoubleEdgeThicknessChanged;
        public static event System.Action<SharedEdgeThickenss> SharedTripleEdgeThicknessChanged;
        public static event System.Action<SharedEdgeThickenss> SharedMultipleEdgeThicknessChanged;
        public static event System.Action<SharedEdgeThickenss> NotSharedSingleEdgeThicknessChanged;
        public static event System.Action<SharedEdgeThickenss> NotSharedDoubleEdgeThicknessChanged;

        /// <summary>
        /// Raises PropertyChanged, then the static event of the changed setting, which passes the
        /// new value where its handlers take one.
        /// </summary>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            switch (e.PropertyName)
            {
                case "DesignBackground": Raise(DesignBackgroundChanged); break;
                case "DesignBackGroundColor": Raise(DesignBackGroundColorChanged); break;
                case "DesignBgGradientColor1": Raise(DesignBgGradientColor1Changed); break;
                case "DesignBgGradientColor2": Raise(DesignBgGradientColor2Changed); break;
                case "DesignEnvironment": Raise(DesignEnvironmentChanged); break;
                case "DesignGridLineColor": Raise(OnDesignGridLineColorChanged); break;
                case "DesignGridXAxisColor": Raise(OnDesignGridXAxisColorChanged); break;
                case "DesignGridYAxisColor": Raise(OnDesignGridYAxisColorChanged); break;
                case "DesignRulerDimensionColor": Raise(OnDesignRulerDimensionColorChanged); break;
                case "SpinSpeed": Raise(SpinSpeedChanged); break;
                case "StatusMessageLimit": Raise(StatusMessageLimitChanged); break;
                case "SubDExtrudePullMode": Raise(SubDExtrudePullModeChanged); break;
                case "SubDProportionalMode": Raise(SubDProportionalModeChanged); break;
                case "SubDProportionalRadius": Raise(SubDProportionalRadiusChanged); break;
                case "SharedFaceColor": SharedFaceColorChanged?.Invoke(SharedFaceColor); break;
                case "DoubleSharedEdgeColor": DoubleSharedEdgeColorChanged?.Invoke(DoubleSharedEdgeColor); break;
                case "TripleSharedEdgeColor": TripleSharedEdgeColorChanged?.Invoke(TripleSharedEdgeColor); break;
                case "MultiSharedEdgeColor": MultiSharedEdgeColorChanged?.Invoke(MultiSharedEdgeColor); break;
                case "LaminarEdgeColor": LaminarEdgeColorChanged?.Invoke(LaminarEdgeColor); break;
                case "NotSharedEdgeColor": NotSharedEdgeColorChanged?.Invoke(NotSharedEdgeColor); break;
                case "FreeBeamCurveColor": FreeBeamCurveColorChanged?.Invoke(FreeBeamCurveColor); break;
                case "OnePointBeamCurveColor": OnePointBeamCurveColorChanged?.Invoke(OnePointBeamCurveColor); break;
                case "TwoPointBeamCurveColor": TwoPointBeamCurveColorChanged?.Invoke(TwoPointBeamCurveColor); break;
                case "SharedDoubleEdgeThickness": SharedDoubleEdgeThicknessChanged?.Invoke(SharedDoubleEdgeThickness); break;
                case "SharedTripleEdgeThickness": SharedTripleEdgeThicknessChanged?.Invoke(SharedTripleEdgeThickness); break;
                case "SharedMultipleEdgeThickness": SharedMultipleEdgeThicknessChanged?.Invoke(SharedMultipleEdgeThickness); break;
                case "NotSharedSingleEdgeThickness": NotSharedSingleEdgeThicknessChanged?.Invoke(NotSharedSingleEdgeThickness); break;
                case "NotSharedDoubleEdgeThickness": NotSharedDoubleEdgeThicknessChanged?.Invoke(NotSharedDoubleEdgeThickness); break;
            }
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
        #endregion

        #region Settings file
        /// <summary>
        /// Whether an exception comes from reading or writing the settings file (another process
        /// holding it, or a damaged file), so that the operation is worth retrying.
        /// </summary>
        public static bool IsConfigException(Exception ex)
        {
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                if (e is ConfigurationException || e is IOException)
                    return true;
            }
            return false;
        }

        /// <summary>Returns the one setting to its default value.</summary>
        public void Reset(string settingName)
        {
            this[settingName] = GetInitialValue<object>(settingName);
        }

        /// <summary>The default value of a setting, as the settings file would hold it before any change.</summary>
        public T GetInitialValue<T>(string settingName)
        {
            var value = new SettingsPropertyValue(Properties[settingName]);
            return (T)value.PropertyValue;
        }

        /// <summary>
        /// After the settings file was replaced and reloaded: tells every listener that each
        /// setting may have changed.
        /// </summary>
        public void ReinitializeSettings()
        {
            foreach (SettingsProperty property in Properties)
                OnPropertyChanged(this, new PropertyChangedEventArgs(property.Name));
        }

        /// <summary>
        /// All settings as one XML document, each setting an element named after it holding its
        /// value as the settings file holds it (the XML of a settings class, or the text of a value).
        /// </summary>
        public string SaveToXmlString()
        {
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement("UserSettings");
            doc.AppendChild(root);
            // In name order, so that the same settings always give the same text.
            foreach (SettingsProperty property in Properties.Cast<SettingsProperty>().OrderBy(p => p.Name, StringComparer.Ordinal))
            {
                var value = new SettingsPropertyValue(property) { PropertyValue = this[property.Name] };
                XmlElement element = doc.CreateElement(property.Name);
                string serialized = value.SerializedValue as string;
                if (serialized == null)
                    continue;
                if (property.SerializeAs == SettingsSerializeAs.Xml)
                {
                    var inner = new XmlDocument();
                    inner.LoadXml(serialized);
                    element.AppendChild(doc.ImportNode(inner.DocumentElement, true));
                }
                else
                    element.InnerText = serialized;
                root.AppendChild(element);
            }
            return doc.OuterXml;
        }

        /// <summary>
        /// Sets every setting that the XML (as SaveToXmlString writes it) holds; the others keep
        /// their values. Throws XmlException when the text is not well-formed.
        /// </summary>
        public void RestoreFromXmlString(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                var element = node as XmlElement;
                if (element == null)
                    continue;
                SettingsProperty property = Properties[element.Name];
                if (property == null)
                    continue;
                var value = new SettingsPropertyValue(property) { Deserialized = false };
                value.SerializedValue = property.SerializeAs == SettingsSerializeAs.Xml ? element.InnerXml : element.InnerText;
                this[property.Name] = value.PropertyValue;
            }
        }

        private T GetOrCreate<T>(string settingName, Func<T> create = null) where T : class
        {
            var value = (T)this[settingName];
            if (value == null)
            {
                value = create != null ? create() : (T)Activator.CreateInstance(typeof(T), true);
                PropertyValues[settingName].PropertyValue = value;
            }
            return value;
        }
        #endregion

        #region Units
        /// <summary>The units new documents get: those of the default system, as the settings give them.</summary>
        public IUnits DefaultUnits
        {
            get { return UnitsOfSystem(UnitsType == UnitsType.Metric); }
        }

        /// <summary>The units of the other system, as the settings give them.</summary>
        public IUnits DefaultAlternateUnits
        {
            get { return UnitsOfSystem(UnitsType != UnitsType.Metric); }
        }

        private Units UnitsOfSystem(bool metric)
        {
            Units units = (metric ? Units.Metric : Units.Imperial).CreateLocalCopy();
            CopyToUnitsOfType(units);
            return units;
        }

        /// <summary>Gives the units the length settings stored for their system (metric or imperial).</summary>
        public void CopyToUnitsOfType(Units units)
        {
            if (units.IsMetric)
            {
                units.LengthProperties.Type = UnitsMetricLengthType;
                units.LengthProperties.LengthScale = UnitsMetricLengthScale;
                units.MassType = UnitsMetricMassType;
            }
            else
            {
                units.LengthProperties.Type = UnitsLengthType;
                units.LengthProperties.LengthScale = UnitsLengthScale;
            }
            units.LengthProperties.DecimalPlaces = UnitsDecimalPlaces;
            units.AngularUnits = AngularUnits;
        }

        /// <summary>Makes the system of the units the default one, and stores their length settings for it.</summary>
        public void SetFromUnits(IUnits units)
        {
            UnitsType = units.UnitsType;
            SetSecondaryFromUnits(units);
            UnitsDecimalPlaces = units.LengthProperties.DecimalPlaces;
            AngularUnits = units.AngularUnits;
        }

        /// <summary>Stores the length settings of the units for their system, leaving the default system as it is.</summary>
        public void SetSecondaryFromUnits(IUnits units)
        {
            if (units.IsMetric)
            {
                UnitsMetricLengthType = units.LengthProperties.Type;
                UnitsMetricLengthScale = units.LengthProperties.LengthScale;
                UnitsMetricSymbol = units.LengthProperties.Symbol;
                UnitsMetricMassType = units.MassType;
            }
            else
            {
                UnitsLengthType = units.LengthProperties.Type;
                UnitsLengthScale = units.LengthProperties.LengthScale;
                UnitsSymbol = units.LengthProperties.Symbol;
            }
        }
        #endregion

        #region Settings
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AddDatumsToSceneImage
        {
            get { return (bool)this["AddDatumsToSceneImage"]; }
            set { this["AddDatumsToSceneImage"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public SettingsDictionary AddIns
        {
            get { return GetOrCreate<SettingsDictionary>("AddIns"); }
            set { this["AddIns"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AddToolGraphicsToSceneImage
        {
            get { return (bool)this["AddToolGraphicsToSceneImage"]; }
            set { this["AddToolGraphicsToSceneImage"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AdjustMelmedexSettings
        {
            get { return (bool)this["AdjustMelmedexSettings"]; }
            set { this["AdjustMelmedexSettings"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AdjustOEMSettings
        {
            get { return (bool)this["AdjustOEMSettings"]; }
            set { this["AdjustOEMSettings"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AdvSketching
        {
            get { return (bool)this["AdvSketching"]; }
            set { this["AdvSketching"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AllowXMLErrors
        {
            get { return (bool)this["AllowXMLErrors"]; }
            set { this["AllowXMLErrors"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public AmiMeshSettings AmiMeshSettings
        {
            get { return GetOrCreate<AmiMeshSettings>("AmiMeshSettings"); }
            set { this["AmiMeshSettings"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public ColorValue AnalysisDefeaturedMeshFaceColor
        {
            get { return (ColorValue)this["AnalysisDefeaturedMeshFaceColor"]; }
            set { this["AnalysisDefeaturedMeshFaceColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public ColorValue AnalysisFailedMeshFaceColor
        {
            get { return (ColorValue)this["AnalysisFailedMeshFaceColor"]; }
            set { this["AnalysisFailedMeshFaceColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public ColorValue AnalysisGoodMeshFaceColor
        {
            get { return (ColorValue)this["AnalysisGoodMeshFaceColor"]; }
            set { this["AnalysisGoodMeshFaceColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public ColorValue AnalysisModifiedMeshFaceColor
        {
            get { return (ColorValue)this["AnalysisModifiedMeshFaceColor"]; }
            set { this["AnalysisModifiedMeshFaceColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public ColorValue AnalysisSectionedMeshFaceColor
        {
            get { return (ColorValue)this["AnalysisSectionedMeshFaceColor"]; }
            set { this["AnalysisSectionedMeshFaceColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("Degree")]
        public OblaLio.Numeric.AngularUnits AngularUnits
        {
            get { return (OblaLio.Numeric.AngularUnits)this["AngularUnits"]; }
            set { this["AngularUnits"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AnimateFullPull
        {
            get { return (bool)this["AnimateFullPull"]; }
            set { this["AnimateFullPull"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Animation
        {
            get { return (bool)this["Animation"]; }
            set { this["Animation"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int AntiAliasing
        {
            get { return (int)this["AntiAliasing"]; }
            set { this["AntiAliasing"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AutoCalculatePowerSelection
        {
            get { return (bool)this["AutoCalculatePowerSelection"]; }
            set { this["AutoCalculatePowerSelection"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Autosave
        {
            get { return (bool)this["Autosave"]; }
            set { this["Autosave"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int AutosaveInterval
        {
            get { return (int)this["AutosaveInterval"]; }
            set { this["AutosaveInterval"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string AutosaveLocation
        {
            get { return (string)this["AutosaveLocation"]; }
            set { this["AutosaveLocation"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double AutosavePurgeInterval
        {
            get { return (double)this["AutosavePurgeInterval"]; }
            set { this["AutosavePurgeInterval"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AutoscaleDrawingOption
        {
            get { return (bool)this["AutoscaleDrawingOption"]; }
            set { this["AutoscaleDrawingOption"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool BetaOptions
        {
            get { return (bool)this["BetaOptions"]; }
            set { this["BetaOptions"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public BlockingSettings BlockingSettings
        {
            get { return GetOrCreate<BlockingSettings>("BlockingSettings"); }
            set { this["BlockingSettings"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string BomTemplateFileLocation
        {
            get { return (string)this["BomTemplateFileLocation"]; }
            set { this["BomTemplateFileLocation"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public StringCollection BorrowLicenseExclusions
        {
            get { return GetOrCreate<StringCollection>("BorrowLicenseExclusions"); }
            set { this["BorrowLicenseExclusions"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public CarGridSettings CarGridSettings
        {
            get { return GetOrCreate<CarGridSettings>("CarGridSettings"); }
            set { this["CarGridSettings"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int CatiaTimeout
        {
            get { return (int)this["CatiaTimeout"]; }
            set { this["CatiaTimeout"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CheckForUpdatesOnStartup
        {
            get { return (bool)this["CheckForUpdatesOnStartup"]; }
            set { this["CheckForUpdatesOnStartup"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CheckGeometryOnImport
        {
            get { return (bool)this["CheckGeometryOnImport"]; }
            set { this["CheckGeometryOnImport"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool CheckLoadTime
        {
            get { return (bool)this["CheckLoadTime"]; }
            set { this["CheckLoadTime"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CheckOblaLioLicense
        {
            get { return (bool)this["CheckOblaLioLicense"]; }
            set { this["CheckOblaLioLicense"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color ClipFaceColor
        {
            get { return (Color)this["ClipFaceColor"]; }
            set { this["ClipFaceColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ClipSceneWithGrid
        {
            get { return (bool)this["ClipSceneWithGrid"]; }
            set { this["ClipSceneWithGrid"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ClipViewClipSelection
        {
            get { return (bool)this["ClipViewClipSelection"]; }
            set { this["ClipViewClipSelection"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color ClipViewPreviewColor
        {
            get { return (Color)this["ClipViewPreviewColor"]; }
            set { this["ClipViewPreviewColor"] = value; }
        }

        /// <summary>
        /// The shape the clip view tool and the clip-from-selection command give a new clip view: a
        /// sphere, unless the user (or the simulation suite's settings, which take a box) chose another.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("Sphere")]
        public UserInterface.ClipViewShape ClipViewShape
        {
            get { return (UserInterface.ClipViewShape)this["ClipViewShape"]; }
            set { this["ClipViewShape"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CockpitHintsShown
        {
            get { return (bool)this["CockpitHintsShown"]; }
            set { this["CockpitHintsShown"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CockpitOptionsCollapsed
        {
            get { return (bool)this["CockpitOptionsCollapsed"]; }
            set { this["CockpitOptionsCollapsed"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CockpitTreeCollapsed
        {
            get { return (bool)this["CockpitTreeCollapsed"]; }
            set { this["CockpitTreeCollapsed"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CockpitTreePinned
        {
            get { return (bool)this["CockpitTreePinned"]; }
            set { this["CockpitTreePinned"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public int[] ColorDialogCustomColors
        {
            get { return (int[])this["ColorDialogCustomColors"]; }
            set { this["ColorDialogCustomColors"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int ColorScheme
        {
            get { return (int)this["ColorScheme"]; }
            set { this["ColorScheme"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color ColorSchemeBaseColor
        {
            get { return (Color)this["ColorSchemeBaseColor"]; }
            set { this["ColorSchemeBaseColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ConfigFileName
        {
            get { return (string)this["ConfigFileName"]; }
            set { this["ConfigFileName"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ConfigurationAnimation
        {
            get { return (bool)this["ConfigurationAnimation"]; }
            set { this["ConfigurationAnimation"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public System.DateTime ConfigurationWriteTime
        {
            get { return (System.DateTime)this["ConfigurationWriteTime"]; }
            set { this["ConfigurationWriteTime"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ConnectOverrideDefaultServer
        {
            get { return (bool)this["ConnectOverrideDefaultServer"]; }
            set { this["ConnectOverrideDefaultServer"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ConnectServerAddress
        {
            get { return (string)this["ConnectServerAddress"]; }
            set { this["ConnectServerAddress"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ConsumeMelmedexLicensesForSession
        {
            get { return (bool)this["ConsumeMelmedexLicensesForSession"]; }
            set { this["ConsumeMelmedexLicensesForSession"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ConsumeTranslatorLicensesForSession
        {
            get { return (bool)this["ConsumeTranslatorLicensesForSession"]; }
            set { this["ConsumeTranslatorLicensesForSession"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Convergence
        {
            get { return (bool)this["Convergence"]; }
            set { this["Convergence"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CreateAreaCrossSections
        {
            get { return (bool)this["CreateAreaCrossSections"]; }
            set { this["CreateAreaCrossSections"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CreateDynamicConstraints
        {
            get { return (bool)this["CreateDynamicConstraints"]; }
            set { this["CreateDynamicConstraints"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string CurrentJournalLocation
        {
            get { return (string)this["CurrentJournalLocation"]; }
            set { this["CurrentJournalLocation"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int CursorHintsTransparency
        {
            get { return (int)this["CursorHintsTransparency"]; }
            set { this["CursorHintsTransparency"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public SettingsDictionary CustomizedPanelTabs
        {
            get { return GetOrCreate<SettingsDictionary>("CustomizedPanelTabs"); }
            set { this["CustomizedPanelTabs"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public SettingsDictionary CustomizedRibbonTabs
        {
            get { return GetOrCreate<SettingsDictionary>("CustomizedRibbonTabs"); }
            set { this["CustomizedRibbonTabs"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double CustomTessMaxEdgeLength
        {
            get { return (double)this["CustomTessMaxEdgeLength"]; }
            set { this["CustomTessMaxEdgeLength"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double CustomTessNormalTol
        {
            get { return (double)this["CustomTessNormalTol"]; }
            set { this["CustomTessNormalTol"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double CustomTessSurfaceTol
        {
            get { return (double)this["CustomTessSurfaceTol"]; }
            set { this["CustomTessSurfaceTol"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public DefaultDrawingScaleFormat DefaultDrawingScaleFormatOption
        {
            get { return GetOrCreate<DefaultDrawingScaleFormat>("DefaultDrawingScaleFormatOption"); }
            set { this["DefaultDrawingScaleFormatOption"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double DefaultDrawingScaleOption
        {
            get { return (double)this["DefaultDrawingScaleOption"]; }
            set { this["DefaultDrawingScaleOption"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string DefaultFontForNewWindows
        {
            get { return (string)this["DefaultFontForNewWindows"]; }
            set { this["DefaultFontForNewWindows"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public DefaultFormatSetting DefaultFormatSetting
        {
            get { return GetOrCreate<DefaultFormatSetting>("DefaultFormatSetting"); }
            set { this["DefaultFormatSetting"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public RenderingMode DefaultGraphicsStyle
        {
            get { return (RenderingMode)this["DefaultGraphicsStyle"]; }
            set { this["DefaultGraphicsStyle"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public HatchFillStyle DefaultHatchFillStyle
        {
            get { return (HatchFillStyle)this["DefaultHatchFillStyle"]; }
            set { this["DefaultHatchFillStyle"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string DefaultOpenLocation
        {
            get { return (string)this["DefaultOpenLocation"]; }
            set { this["DefaultOpenLocation"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("OptionTab")]
        public DefaultPullExtrudeBehavior DefaultPullExtrudeBehavior
        {
            get { return (DefaultPullExtrudeBehavior)this["DefaultPullExtrudeBehavior"]; }
            set { this["DefaultPullExtrudeBehavior"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string DefaultSaveLocation
        {
            get { return (string)this["DefaultSaveLocation"]; }
            set { this["DefaultSaveLocation"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public RestoreVisibilityBehavior DefaultViewStateRestoreVisibilityBehavior
        {
            get { return (RestoreVisibilityBehavior)this["DefaultViewStateRestoreVisibilityBehavior"]; }
            set { this["DefaultViewStateRestoreVisibilityBehavior"] = value; }
        }

        /// <summary>The shortcut new named views get: 0 to 9, or -1 for none.</summary>
        [UserScopedSetting, DefaultSettingValue("-1")]
        public int DefaultViewStateShortcut
        {
            get { return (int)this["DefaultViewStateShortcut"]; }
            set { this["DefaultViewStateShortcut"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DefaultViewStateStoreEntityGraphics
        {
            get { return (bool)this["DefaultViewStateStoreEntityGraphics"]; }
            set { this["DefaultViewStateStoreEntityGraphics"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DefaultViewStateStoreEntityVisibility
        {
            get { return (bool)this["DefaultViewStateStoreEntityVisibility"]; }
            set { this["DefaultViewStateStoreEntityVisibility"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DefaultViewStateStoreLayerGraphics
        {
            get { return (bool)this["DefaultViewStateStoreLayerGraphics"]; }
            set { this["DefaultViewStateStoreLayerGraphics"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DefaultViewStateStoreLayerVisibility
        {
            get { return (bool)this["DefaultViewStateStoreLayerVisibility"]; }
            set { this["DefaultViewStateStoreLayerVisibility"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DefaultViewStateStoreOrientation
        {
            get { return (bool)this["DefaultViewStateStoreOrientation"]; }
            set { this["DefaultViewStateStoreOrientation"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public SceneBackground DesignBackground
        {
            get { return (SceneBackground)this["DesignBackground"]; }
            set { this["DesignBackground"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DesignBackGroundColor
        {
            get { return (Color)this["DesignBackGroundColor"]; }
            set { this["DesignBackGroundColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DesignBackGroundColorBlackScheme
        {
            get { return (Color)this["DesignBackGroundColorBlackScheme"]; }
            set { this["DesignBackGroundColorBlackScheme"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DesignBackGroundColorWhiteScheme
        {
            get { return (Color)this["DesignBackGroundColorWhiteScheme"]; }
            set { this["DesignBackGroundColorWhiteScheme"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public GradientType DesignBackgroundGradient
        {
            get { return (GradientType)this["DesignBackgroundGradient"]; }
            set { this["DesignBackgroundGradient"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public GradientType DesignBackgroundGradientDefault
        {
            get { return (GradientType)this["DesignBackgroundGradientDefault"]; }
            set { this["DesignBackgroundGradientDefault"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DesignBgGradientColor1
        {
            get { return (Color)this["DesignBgGradientColor1"]; }
            set { this["DesignBgGradientColor1"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DesignBgGradientColor1Default
        {
            get { return (Color)this["DesignBgGradientColor1Default"]; }
            set { this["DesignBgGradientColor1Default"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DesignBgGradientColor2
        {
            get { return (Color)this["DesignBgGradientColor2"]; }
            set { this["DesignBgGradientColor2"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DesignBgGradientColor2Default
        {
            get { return (Color)this["DesignBgGradientColor2Default"]; }
            set { this["DesignBgGradientColor2Default"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string DesignEnvironment
        {
            get { return (string)this["DesignEnvironment"]; }
            set { this["DesignEnvironment"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DesignGridLineColor
        {
            get { return (Color)this["DesignGridLineColor"]; }
            set { this["DesignGridLineColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DesignGridLineColorBlackScheme
        {
            get { return (Color)this["DesignGridLineColorBlackScheme"]; }
            set { this["DesignGridLineColorBlackScheme"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DesignGridLineColorWhiteScheme
        {
            get { return (Color)this["DesignGridLineColorWhiteScheme"]; }
            set { this["DesignGridLineColorWhiteScheme"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DesignGridXAxisColor
        {
            get { return (Color)this["DesignGridXAxisColor"]; }
            set { this["DesignGridXAxisColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DesignGridXAxisColorBlackScheme
        {
            get { return (Color)this["DesignGridXAxisColorBlackScheme"]; }
            set { this["DesignGridXAxisColorBlackScheme"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DesignGridXAxisColorWhiteScheme
        {
            get { return (Color)this["DesignGridXAxisColorWhiteScheme"]; }
            set { this["DesignGridXAxisColorWhiteScheme"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DesignGridYAxisColor
        {
            get { return (Color)this["DesignGridYAxisColor"]; }
            set { this["DesignGridYAxisColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DesignGridYAxisColorBlackScheme
        {
            get { return (Color)this["DesignGridYAxisColorBlackScheme"]; }
            set { this["DesignGridYAxisColorBlackScheme"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DesignGridYAxisColorWhiteScheme
        {
            get { return (Color)this["DesignGridYAxisColorWhiteScheme"]; }
            set { this["DesignGridYAxisColorWhiteScheme"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DesignRulerDimensionColor
        {
            get { return (Color)this["DesignRulerDimensionColor"]; }
            set { this["DesignRulerDimensionColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DesignRulerDimensionColorBlackScheme
        {
            get { return (Color)this["DesignRulerDimensionColorBlackScheme"]; }
            set { this["DesignRulerDimensionColorBlackScheme"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DesignRulerDimensionColorWhiteScheme
        {
            get { return (Color)this["DesignRulerDimensionColorWhiteScheme"]; }
            set { this["DesignRulerDimensionColorWhiteScheme"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DimSceneUnderGrid
        {
            get { return (bool)this["DimSceneUnderGrid"]; }
            set { this["DimSceneUnderGrid"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DoubleSharedEdgeColor
        {
            get { return (Color)this["DoubleSharedEdgeColor"]; }
            set { this["DoubleSharedEdgeColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int DragThresholdMiliseconds
        {
            get { return (int)this["DragThresholdMiliseconds"]; }
            set { this["DragThresholdMiliseconds"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color DrawingBackGroundColor
        {
            get { return (Color)this["DrawingBackGroundColor"]; }
            set { this["DrawingBackGroundColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("Scene")]
        public DrawingExportImageContent DrawingExportImageContent
        {
            get { return (DrawingExportImageContent)this["DrawingExportImageContent"]; }
            set { this["DrawingExportImageContent"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public float DrawingExportImageQuality
        {
            get { return (float)this["DrawingExportImageQuality"]; }
            set { this["DrawingExportImageQuality"] = value; }
        }

        [UserScopedSetting]
        public bool? DrawingPreferShadedEnhanced
        {
            get { return (bool?)this["DrawingPreferShadedEnhanced"]; }
            set { this["DrawingPreferShadedEnhanced"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string DsmLocale
        {
            get { return (string)this["DsmLocale"]; }
            set { this["DsmLocale"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool EnableAutoExtrude
        {
            get { return (bool)this["EnableAutoExtrude"]; }
            set { this["EnableAutoExtrude"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool EnableLefthandMirrorTransforms
        {
            get { return (bool)this["EnableLefthandMirrorTransforms"]; }
            set { this["EnableLefthandMirrorTransforms"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("255, 216, 0")]
        public Color FacePrimaryHighlightColor
        {
            get { return (Color)this["FacePrimaryHighlightColor"]; }
            set { this["FacePrimaryHighlightColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("127, 51, 0")]
        public Color FacePrimaryHighlightSelectColor
        {
            get { return (Color)this["FacePrimaryHighlightSelectColor"]; }
            set { this["FacePrimaryHighlightSelectColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("255, 106, 0")]
        public Color FacePrimarySelectColor
        {
            get { return (Color)this["FacePrimarySelectColor"]; }
            set { this["FacePrimarySelectColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0, 148, 255")]
        public Color FaceSecondaryHighlightColor
        {
            get { return (Color)this["FaceSecondaryHighlightColor"]; }
            set { this["FaceSecondaryHighlightColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0, 19, 127")]
        public Color FaceSecondaryHighlightSelectColor
        {
            get { return (Color)this["FaceSecondaryHighlightSelectColor"]; }
            set { this["FaceSecondaryHighlightSelectColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0, 38, 255")]
        public Color FaceSecondarySelectColor
        {
            get { return (Color)this["FaceSecondarySelectColor"]; }
            set { this["FaceSecondarySelectColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double FacetsExtendSelectionSharpAngle
        {
            get { return (double)this["FacetsExtendSelectionSharpAngle"]; }
            set { this["FacetsExtendSelectionSharpAngle"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color FailedSharedFaceColor
        {
            get { return (Color)this["FailedSharedFaceColor"]; }
            set { this["FailedSharedFaceColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool FastImport
        {
            get { return (bool)this["FastImport"]; }
            set { this["FastImport"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string FileOpenDialogFilter
        {
            get { return (string)this["FileOpenDialogFilter"]; }
            set { this["FileOpenDialogFilter"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string FileOpenDialogInitialDirectory
        {
            get { return (string)this["FileOpenDialogInitialDirectory"]; }
            set { this["FileOpenDialogInitialDirectory"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string FileSaveDialogFilter
        {
            get { return (string)this["FileSaveDialogFilter"]; }
            set { this["FileSaveDialogFilter"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string FileSaveDialogInitialDirectory
        {
            get { return (string)this["FileSaveDialogInitialDirectory"]; }
            set { this["FileSaveDialogInitialDirectory"] = value; }
        }

        /// <summary>
        /// The file settings; new ones take the workbench import keys the API's import options start from (V19
        /// WorkbenchImportOptions), as WorkbenchSettings hashes and compares its keys and so cannot be saved without them.
        /// </summary>
        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public FileSettings FileSettings
        {
            get
            {
                return GetOrCreate("FileSettings", () => new FileSettings
                {
                    WorkbenchSettings = { ParameterKey = "ANS;DS", AttributeKey = "SDFEA;DDM", NamedSelectionsKey = "NS", CoordinateSystemKey = "" }
                });
            }
            set { this["FileSettings"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool FillToolShowDeviation
        {
            get { return (bool)this["FillToolShowDeviation"]; }
            set { this["FillToolShowDeviation"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int FindFixResultsLimit
        {
            get { return (int)this["FindFixResultsLimit"]; }
            set { this["FindFixResultsLimit"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool FIPSCompliance
        {
            get { return (bool)this["FIPSCompliance"]; }
            set { this["FIPSCompliance"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color FirstLayerColor
        {
            get { return (Color)this["FirstLayerColor"]; }
            set { this["FirstLayerColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color FreeBeamCurveColor
        {
            get { return (Color)this["FreeBeamCurveColor"]; }
            set { this["FreeBeamCurveColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int FullLoadTimeThreshold
        {
            get { return (int)this["FullLoadTimeThreshold"]; }
            set { this["FullLoadTimeThreshold"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public GridGuidePosition GridGuidePosition
        {
            get { return (GridGuidePosition)this["GridGuidePosition"]; }
            set { this["GridGuidePosition"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public GridGuideSize GridGuideSize
        {
            get { return (GridGuideSize)this["GridGuideSize"]; }
            set { this["GridGuideSize"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public HighlightColorScheme HighlightColorScheme
        {
            get { return (HighlightColorScheme)this["HighlightColorScheme"]; }
            set { this["HighlightColorScheme"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("5")]
        public int HitRadius
        {
            get { return (int)this["HitRadius"]; }
            set { this["HitRadius"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public HoleSettings HoleSettings
        {
            get { return GetOrCreate<HoleSettings>("HoleSettings"); }
            set { this["HoleSettings"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public HyperShotCamera HyperShotCamera
        {
            get { return (HyperShotCamera)this["HyperShotCamera"]; }
            set { this["HyperShotCamera"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IgnoreFindFixLimit
        {
            get { return (bool)this["IgnoreFindFixLimit"]; }
            set { this["IgnoreFindFixLimit"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double ImageCompareTolerance
        {
            get { return (double)this["ImageCompareTolerance"]; }
            set { this["ImageCompareTolerance"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ImportCreatesExternalAssembly
        {
            get { return (bool)this["ImportCreatesExternalAssembly"]; }
            set { this["ImportCreatesExternalAssembly"] = value; }
        }

        [UserScopedSetting]
        public OblaLio.Numeric.LengthType? ImportObjUnits
        {
            get { return (OblaLio.Numeric.LengthType?)this["ImportObjUnits"]; }
            set { this["ImportObjUnits"] = value; }
        }

        [UserScopedSetting]
        public OblaLio.Numeric.LengthType? ImportStlUnits
        {
            get { return (OblaLio.Numeric.LengthType?)this["ImportStlUnits"]; }
            set { this["ImportStlUnits"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IncrementalTessellation
        {
            get { return (bool)this["IncrementalTessellation"]; }
            set { this["IncrementalTessellation"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public InflationSettings InflationSettings
        {
            get { return GetOrCreate<InflationSettings>("InflationSettings"); }
            set { this["InflationSettings"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int InitialLoadTimeThreshold
        {
            get { return (int)this["InitialLoadTimeThreshold"]; }
            set { this["InitialLoadTimeThreshold"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsReducedELMEVIK
        {
            get { return (bool)this["IsReducedELMEVIK"]; }
            set { this["IsReducedELMEVIK"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string JournalFileDialogInitialDirectory
        {
            get { return (string)this["JournalFileDialogInitialDirectory"]; }
            set { this["JournalFileDialogInitialDirectory"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string JournalPixelOrPercentage
        {
            get { return (string)this["JournalPixelOrPercentage"]; }
            set { this["JournalPixelOrPercentage"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public JournalSettings JournalSettings
        {
            get { return GetOrCreate<JournalSettings>("JournalSettings"); }
            set { this["JournalSettings"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool KeyShotInstalled
        {
            get { return (bool)this["KeyShotInstalled"]; }
            set { this["KeyShotInstalled"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color LaminarEdgeColor
        {
            get { return (Color)this["LaminarEdgeColor"]; }
            set { this["LaminarEdgeColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public System.DateTime LastSettingsSaveTime
        {
            get { return (System.DateTime)this["LastSettingsSaveTime"]; }
            set { this["LastSettingsSaveTime"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public StringCollection LicenseExclusions
        {
            get { return GetOrCreate<StringCollection>("LicenseExclusions"); }
            set { this["LicenseExclusions"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public LightingScheme LightingScheme
        {
            get { return (LightingScheme)this["LightingScheme"]; }
            set { this["LightingScheme"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LightweightAssemblies
        {
            get { return (bool)this["LightweightAssemblies"]; }
            set { this["LightweightAssemblies"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LockSpinInDrawings
        {
            get { return (bool)this["LockSpinInDrawings"]; }
            set { this["LockSpinInDrawings"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int LogFilesToKeep
        {
            get { return (int)this["LogFilesToKeep"]; }
            set { this["LogFilesToKeep"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("10")]
        public int MaxMruEntries
        {
            get { return (int)this["MaxMruEntries"]; }
            set { this["MaxMruEntries"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("20")]
        public int MaxUndoSteps
        {
            get { return (int)this["MaxUndoSteps"]; }
            set { this["MaxUndoSteps"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int MeasureAngularPrecision
        {
            get { return (int)this["MeasureAngularPrecision"]; }
            set { this["MeasureAngularPrecision"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int MeasureLengthPrecision
        {
            get { return (int)this["MeasureLengthPrecision"]; }
            set { this["MeasureLengthPrecision"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public StringCollection MelmedexLicenseInclusions
        {
            get { return GetOrCreate<StringCollection>("MelmedexLicenseInclusions"); }
            set { this["MelmedexLicenseInclusions"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color MeshBackFaceColor
        {
            get { return (Color)this["MeshBackFaceColor"]; }
            set { this["MeshBackFaceColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MeshBackFaceColorEnabled
        {
            get { return (bool)this["MeshBackFaceColorEnabled"]; }
            set { this["MeshBackFaceColorEnabled"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public HighlightColorScheme MeshHighlightColorScheme
        {
            get { return (HighlightColorScheme)this["MeshHighlightColorScheme"]; }
            set { this["MeshHighlightColorScheme"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int MeshingLicenseID
        {
            get { return (int)this["MeshingLicenseID"]; }
            set { this["MeshingLicenseID"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int MeshPaintSelectionRadius
        {
            get { return (int)this["MeshPaintSelectionRadius"]; }
            set { this["MeshPaintSelectionRadius"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("255, 216, 0")]
        public Color MeshPrimaryHighlightColor
        {
            get { return (Color)this["MeshPrimaryHighlightColor"]; }
            set { this["MeshPrimaryHighlightColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("127, 51, 0")]
        public Color MeshPrimaryHighlightSelectColor
        {
            get { return (Color)this["MeshPrimaryHighlightSelectColor"]; }
            set { this["MeshPrimaryHighlightSelectColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("255, 106, 0")]
        public Color MeshPrimarySelectColor
        {
            get { return (Color)this["MeshPrimarySelectColor"]; }
            set { this["MeshPrimarySelectColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0, 148, 255")]
        public Color MeshSecondaryHighlightColor
        {
            get { return (Color)this["MeshSecondaryHighlightColor"]; }
            set { this["MeshSecondaryHighlightColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0, 19, 127")]
        public Color MeshSecondaryHighlightSelectColor
        {
            get { return (Color)this["MeshSecondaryHighlightSelectColor"]; }
            set { this["MeshSecondaryHighlightSelectColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0, 38, 255")]
        public Color MeshSecondarySelectColor
        {
            get { return (Color)this["MeshSecondarySelectColor"]; }
            set { this["MeshSecondarySelectColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MeshSectionFitCurves
        {
            get { return (bool)this["MeshSectionFitCurves"]; }
            set { this["MeshSectionFitCurves"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public MeshSelectionGranularity MeshSelectionGranularity
        {
            get { return (MeshSelectionGranularity)this["MeshSelectionGranularity"]; }
            set { this["MeshSelectionGranularity"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public MeshSettings MeshSettings
        {
            get { return GetOrCreate<MeshSettings>("MeshSettings"); }
            set { this["MeshSettings"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MfgCurveTableCreateTableForMfg
        {
            get { return (bool)this["MfgCurveTableCreateTableForMfg"]; }
            set { this["MfgCurveTableCreateTableForMfg"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MfgCurveTableUseAbsIJKForArcCenter
        {
            get { return (bool)this["MfgCurveTableUseAbsIJKForArcCenter"]; }
            set { this["MfgCurveTableUseAbsIJKForArcCenter"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MfgCurveTableUseDiamAboutAxis
        {
            get { return (bool)this["MfgCurveTableUseDiamAboutAxis"]; }
            set { this["MfgCurveTableUseDiamAboutAxis"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MfgCurveTableUseIJKForArcCenter
        {
            get { return (bool)this["MfgCurveTableUseIJKForArcCenter"]; }
            set { this["MfgCurveTableUseIJKForArcCenter"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double MiniToolbarMaxOpacity
        {
            get { return (double)this["MiniToolbarMaxOpacity"]; }
            set { this["MiniToolbarMaxOpacity"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string MinorGridSize
        {
            get { return (string)this["MinorGridSize"]; }
            set { this["MinorGridSize"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int MinorsInMajor
        {
            get { return (int)this["MinorsInMajor"]; }
            set { this["MinorsInMajor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public ModelerImplementation Modeler
        {
            get { return (ModelerImplementation)this["Modeler"]; }
            set { this["Modeler"] = value; }
        }

        /// <summary>The user's mouse gestures, each "gesture,command" (a gesture such as "U" or "LR+").</summary>
        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public StringCollection MouseGestures
        {
            get { return GetOrCreate<StringCollection>("MouseGestures"); }
            set { this["MouseGestures"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public MouseWheelZoom MouseWheelZoom
        {
            get { return (MouseWheelZoom)this["MouseWheelZoom"]; }
            set { this["MouseWheelZoom"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MoveApplyToFrames
        {
            get { return (bool)this["MoveApplyToFrames"]; }
            set { this["MoveApplyToFrames"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public StringCollection MruFileList
        {
            get { return GetOrCreate<StringCollection>("MruFileList"); }
            set { this["MruFileList"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color MultiSharedEdgeColor
        {
            get { return (Color)this["MultiSharedEdgeColor"]; }
            set { this["MultiSharedEdgeColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MultiThreadedFaceting
        {
            get { return (bool)this["MultiThreadedFaceting"]; }
            set { this["MultiThreadedFaceting"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MultiTouch
        {
            get { return (bool)this["MultiTouch"]; }
            set { this["MultiTouch"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public MultiTouchGizmo MultiTouchGizmo
        {
            get { return (MultiTouchGizmo)this["MultiTouchGizmo"]; }
            set { this["MultiTouchGizmo"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public MultiTouchQueryNextDirection MultiTouchQueryNextDirection
        {
            get { return (MultiTouchQueryNextDirection)this["MultiTouchQueryNextDirection"]; }
            set { this["MultiTouchQueryNextDirection"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public MultiTouchStyle MultiTouchStyle
        {
            get { return (MultiTouchStyle)this["MultiTouchStyle"]; }
            set { this["MultiTouchStyle"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool NotSetPullToolOn3DMode
        {
            get { return (bool)this["NotSetPullToolOn3DMode"]; }
            set { this["NotSetPullToolOn3DMode"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public SharedEdgeThickenss NotSharedDoubleEdgeThickness
        {
            get { return (SharedEdgeThickenss)this["NotSharedDoubleEdgeThickness"]; }
            set { this["NotSharedDoubleEdgeThickness"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color NotSharedEdgeColor
        {
            get { return (Color)this["NotSharedEdgeColor"]; }
            set { this["NotSharedEdgeColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public SharedEdgeThickenss NotSharedSingleEdgeThickness
        {
            get { return (SharedEdgeThickenss)this["NotSharedSingleEdgeThickness"]; }
            set { this["NotSharedSingleEdgeThickness"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public NudgeSettings NudgeSettings
        {
            get { return GetOrCreate<NudgeSettings>("NudgeSettings"); }
            set { this["NudgeSettings"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public ObjectColorScheme ObjectColorScheme
        {
            get { return (ObjectColorScheme)this["ObjectColorScheme"]; }
            set { this["ObjectColorScheme"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool OblaLioColorScheme
        {
            get { return (bool)this["OblaLioColorScheme"]; }
            set { this["OblaLioColorScheme"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string OemFileExtension
        {
            get { return (string)this["OemFileExtension"]; }
            set { this["OemFileExtension"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color OnePointBeamCurveColor
        {
            get { return (Color)this["OnePointBeamCurveColor"]; }
            set { this["OnePointBeamCurveColor"] = value; }
        }

        [UserScopedSetting]
        public Point? OptionsFormLocation
        {
            get { return (Point?)this["OptionsFormLocation"]; }
            set { this["OptionsFormLocation"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Size OptionsFormSize
        {
            get { return (Size)this["OptionsFormSize"]; }
            set { this["OptionsFormSize"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool OverlayVectorEdges
        {
            get { return (bool)this["OverlayVectorEdges"]; }
            set { this["OverlayVectorEdges"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("MMBandShift")]
        public NavigationStyle PanStyle
        {
            get { return (NavigationStyle)this["PanStyle"]; }
            set { this["PanStyle"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Pdf2DSaveAllSheets
        {
            get { return (bool)this["Pdf2DSaveAllSheets"]; }
            set { this["Pdf2DSaveAllSheets"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int Pdf2DShadedQuality
        {
            get { return (int)this["Pdf2DShadedQuality"]; }
            set { this["Pdf2DShadedQuality"] = value; }
        }

        /// <summary>The units of physics results in imperial documents; null until the user picks some.</summary>
        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public PhysicsUnitsSettings PhysicsImperialUnitsSettings
        {
            get { return (PhysicsUnitsSettings)this["PhysicsImperialUnitsSettings"]; }
            set { this["PhysicsImperialUnitsSettings"] = value; }
        }

        /// <summary>The units of physics results in metric documents; null until the user picks some.</summary>
        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public PhysicsUnitsSettings PhysicsUnitsSettings
        {
            get { return (PhysicsUnitsSettings)this["PhysicsUnitsSettings"]; }
            set { this["PhysicsUnitsSettings"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool PowerSelection
        {
            get { return (bool)this["PowerSelection"]; }
            set { this["PowerSelection"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double PowerSelectionAbsoluteTolerance
        {
            get { return (double)this["PowerSelectionAbsoluteTolerance"]; }
            set { this["PowerSelectionAbsoluteTolerance"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double PowerSelectionRelativeTolerance
        {
            get { return (double)this["PowerSelectionRelativeTolerance"]; }
            set { this["PowerSelectionRelativeTolerance"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool PreferShadedEnhanced
        {
            get { return (bool)this["PreferShadedEnhanced"]; }
            set { this["PreferShadedEnhanced"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double PreviewAutoThreshold
        {
            get { return (double)this["PreviewAutoThreshold"]; }
            set { this["PreviewAutoThreshold"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public PreviewMode PreviewMode
        {
            get { return (PreviewMode)this["PreviewMode"]; }
            set { this["PreviewMode"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string PreviousJournalLocation
        {
            get { return (string)this["PreviousJournalLocation"]; }
            set { this["PreviousJournalLocation"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int PrimaryLicenseID
        {
            get { return (int)this["PrimaryLicenseID"]; }
            set { this["PrimaryLicenseID"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string QATLayout
        {
            get { return (string)this["QATLayout"]; }
            set { this["QATLayout"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public StringCollection QATMru
        {
            get { return GetOrCreate<StringCollection>("QATMru"); }
            set { this["QATMru"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool QuerySelectLoopEdges
        {
            get { return (bool)this["QuerySelectLoopEdges"]; }
            set { this["QuerySelectLoopEdges"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public RadialMenuSettings RadialMenuSettings
        {
            get { return GetOrCreate<RadialMenuSettings>("RadialMenuSettings"); }
            set { this["RadialMenuSettings"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public Renderer Renderer
        {
            get { return (Renderer)this["Renderer"]; }
            set { this["Renderer"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string RenderingEnvironmentsDefaultFolder
        {
            get { return (string)this["RenderingEnvironmentsDefaultFolder"]; }
            set { this["RenderingEnvironmentsDefaultFolder"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string RenderingEnvironmentsFolder
        {
            get { return (string)this["RenderingEnvironmentsFolder"]; }
            set { this["RenderingEnvironmentsFolder"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ResetSelectionFilterOnToolChange
        {
            get { return (bool)this["ResetSelectionFilterOnToolChange"]; }
            set { this["ResetSelectionFilterOnToolChange"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public RibbonBackgroundStyle RibbonBackgroundStyle
        {
            get { return (RibbonBackgroundStyle)this["RibbonBackgroundStyle"]; }
            set { this["RibbonBackgroundStyle"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color RibbonBaseColor
        {
            get { return (Color)this["RibbonBaseColor"]; }
            set { this["RibbonBaseColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color RibbonCanvasColor
        {
            get { return (Color)this["RibbonCanvasColor"]; }
            set { this["RibbonCanvasColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public RibbonColorGenerator RibbonColorGenerator
        {
            get { return (RibbonColorGenerator)this["RibbonColorGenerator"]; }
            set { this["RibbonColorGenerator"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public RibbonStyle RibbonStyle
        {
            get { return (RibbonStyle)this["RibbonStyle"]; }
            set { this["RibbonStyle"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool RotateAboutPreselected
        {
            get { return (bool)this["RotateAboutPreselected"]; }
            set { this["RotateAboutPreselected"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("ArcBall")]
        public RotationStyle RotationStyle
        {
            get { return (RotationStyle)this["RotationStyle"]; }
            set { this["RotationStyle"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public RotationType RotationType
        {
            get { return (RotationType)this["RotationType"]; }
            set { this["RotationType"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SaveAfterImport
        {
            get { return (bool)this["SaveAfterImport"]; }
            set { this["SaveAfterImport"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SceneAsImageTransparentBackground
        {
            get { return (bool)this["SceneAsImageTransparentBackground"]; }
            set { this["SceneAsImageTransparentBackground"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SearchSpecialFolders
        {
            get { return (bool)this["SearchSpecialFolders"]; }
            set { this["SearchSpecialFolders"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SelectEdgeLoopsMultiTouch
        {
            get { return (bool)this["SelectEdgeLoopsMultiTouch"]; }
            set { this["SelectEdgeLoopsMultiTouch"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SettingsReset
        {
            get { return (bool)this["SettingsReset"]; }
            set { this["SettingsReset"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public SharedEdgeThickenss SharedDoubleEdgeThickness
        {
            get { return (SharedEdgeThickenss)this["SharedDoubleEdgeThickness"]; }
            set { this["SharedDoubleEdgeThickness"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color SharedFaceColor
        {
            get { return (Color)this["SharedFaceColor"]; }
            set { this["SharedFaceColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public SharedEdgeThickenss SharedMultipleEdgeThickness
        {
            get { return (SharedEdgeThickenss)this["SharedMultipleEdgeThickness"]; }
            set { this["SharedMultipleEdgeThickness"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public SharedEdgeThickenss SharedTripleEdgeThickness
        {
            get { return (SharedEdgeThickenss)this["SharedTripleEdgeThickness"]; }
            set { this["SharedTripleEdgeThickness"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowAimPopup
        {
            get { return (bool)this["ShowAimPopup"]; }
            set { this["ShowAimPopup"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowAmiControlsRibbonTab
        {
            get { return (bool)this["ShowAmiControlsRibbonTab"]; }
            set { this["ShowAmiControlsRibbonTab"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowApolloMinimumFeatureSize
        {
            get { return (bool)this["ShowApolloMinimumFeatureSize"]; }
            set { this["ShowApolloMinimumFeatureSize"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowCoaxialFaces
        {
            get { return (bool)this["ShowCoaxialFaces"]; }
            set { this["ShowCoaxialFaces"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowCrossSections
        {
            get { return (bool)this["ShowCrossSections"]; }
            set { this["ShowCrossSections"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowCrossSectionsFaces
        {
            get { return (bool)this["ShowCrossSectionsFaces"]; }
            set { this["ShowCrossSectionsFaces"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowCursorHints
        {
            get { return (bool)this["ShowCursorHints"]; }
            set { this["ShowCursorHints"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowCurvesCenters
        {
            get { return (bool)this["ShowCurvesCenters"]; }
            set { this["ShowCurvesCenters"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowDebugTooltips
        {
            get { return (bool)this["ShowDebugTooltips"]; }
            set { this["ShowDebugTooltips"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowDesignEnvironment
        {
            get { return (bool)this["ShowDesignEnvironment"]; }
            set { this["ShowDesignEnvironment"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowDiscoveryLastError
        {
            get { return (bool)this["ShowDiscoveryLastError"]; }
            set { this["ShowDiscoveryLastError"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowDiscoveryUndoStackClearedMessage
        {
            get { return (bool)this["ShowDiscoveryUndoStackClearedMessage"]; }
            set { this["ShowDiscoveryUndoStackClearedMessage"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowFaceHighlight
        {
            get { return (bool)this["ShowFaceHighlight"]; }
            set { this["ShowFaceHighlight"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowFaceSpotlight
        {
            get { return (bool)this["ShowFaceSpotlight"]; }
            set { this["ShowFaceSpotlight"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowGestureTrail
        {
            get { return (bool)this["ShowGestureTrail"]; }
            set { this["ShowGestureTrail"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowGetKeyShotTab
        {
            get { return (bool)this["ShowGetKeyShotTab"]; }
            set { this["ShowGetKeyShotTab"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowHybridBodyColors
        {
            get { return (bool)this["ShowHybridBodyColors"]; }
            set { this["ShowHybridBodyColors"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowJournalRibbonTab
        {
            get { return (bool)this["ShowJournalRibbonTab"]; }
            set { this["ShowJournalRibbonTab"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowKeyShotTab
        {
            get { return (bool)this["ShowKeyShotTab"]; }
            set { this["ShowKeyShotTab"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowKeyTips
        {
            get { return (bool)this["ShowKeyTips"]; }
            set { this["ShowKeyTips"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowMeshSelectionOccluded
        {
            get { return (bool)this["ShowMeshSelectionOccluded"]; }
            set { this["ShowMeshSelectionOccluded"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowMiniToolbarOnSelection
        {
            get { return (bool)this["ShowMiniToolbarOnSelection"]; }
            set { this["ShowMiniToolbarOnSelection"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowOblaLioDefaultFormatsInTheUserInterface
        {
            get { return (bool)this["ShowOblaLioDefaultFormatsInTheUserInterface"]; }
            set { this["ShowOblaLioDefaultFormatsInTheUserInterface"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowOffsetBaselineFaces
        {
            get { return (bool)this["ShowOffsetBaselineFaces"]; }
            set { this["ShowOffsetBaselineFaces"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowOrigin
        {
            get { return (bool)this["ShowOrigin"]; }
            set { this["ShowOrigin"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowPreviewBar
        {
            get { return (bool)this["ShowPreviewBar"]; }
            set { this["ShowPreviewBar"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowProgressPopup
        {
            get { return (bool)this["ShowProgressPopup"]; }
            set { this["ShowProgressPopup"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowProportionalRadius
        {
            get { return (bool)this["ShowProportionalRadius"]; }
            set { this["ShowProportionalRadius"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowRsAlliedRibbonTab
        {
            get { return (bool)this["ShowRsAlliedRibbonTab"]; }
            set { this["ShowRsAlliedRibbonTab"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowRsAlliedRibbonTabModifiedOnce
        {
            get { return (bool)this["ShowRsAlliedRibbonTabModifiedOnce"]; }
            set { this["ShowRsAlliedRibbonTabModifiedOnce"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowRsBlankPartNumberWarning
        {
            get { return (bool)this["ShowRsBlankPartNumberWarning"]; }
            set { this["ShowRsBlankPartNumberWarning"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowScrollBars
        {
            get { return (bool)this["ShowScrollBars"]; }
            set { this["ShowScrollBars"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowSectionPoints
        {
            get { return (bool)this["ShowSectionPoints"]; }
            set { this["ShowSectionPoints"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowSpinCenter
        {
            get { return (bool)this["ShowSpinCenter"]; }
            set { this["ShowSpinCenter"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowSplash
        {
            get { return (bool)this["ShowSplash"]; }
            set { this["ShowSplash"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowStandardHoles
        {
            get { return (bool)this["ShowStandardHoles"]; }
            set { this["ShowStandardHoles"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowStatusBarBalloonPopup
        {
            get { return (bool)this["ShowStatusBarBalloonPopup"]; }
            set { this["ShowStatusBarBalloonPopup"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowStatusInView
        {
            get { return (bool)this["ShowStatusInView"]; }
            set { this["ShowStatusInView"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowStoredSelection
        {
            get { return (bool)this["ShowStoredSelection"]; }
            set { this["ShowStoredSelection"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowSuppressPopup
        {
            get { return (bool)this["ShowSuppressPopup"]; }
            set { this["ShowSuppressPopup"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowTooltips
        {
            get { return (bool)this["ShowTooltips"]; }
            set { this["ShowTooltips"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowTorbeFenStepWarning
        {
            get { return (bool)this["ShowTorbeFenStepWarning"]; }
            set { this["ShowTorbeFenStepWarning"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowTouchSpots
        {
            get { return (bool)this["ShowTouchSpots"]; }
            set { this["ShowTouchSpots"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowViewOrientation
        {
            get { return (bool)this["ShowViewOrientation"]; }
            set { this["ShowViewOrientation"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowWelcomeScreen
        {
            get { return (bool)this["ShowWelcomeScreen"]; }
            set { this["ShowWelcomeScreen"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double SkipFastMouseThreshold
        {
            get { return (double)this["SkipFastMouseThreshold"]; }
            set { this["SkipFastMouseThreshold"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SkipReadOnlyFiles
        {
            get { return (bool)this["SkipReadOnlyFiles"]; }
            set { this["SkipReadOnlyFiles"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public SnapSettings SnapSettings
        {
            get { return GetOrCreate<SnapSettings>("SnapSettings"); }
            set { this["SnapSettings"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("1")]
        public double SpinSpeed
        {
            get { return (double)this["SpinSpeed"]; }
            set { this["SpinSpeed"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public NavigationStyle SpinStyle
        {
            get { return (NavigationStyle)this["SpinStyle"]; }
            set { this["SpinStyle"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int SplashAssemblyCount
        {
            get { return (int)this["SplashAssemblyCount"]; }
            set { this["SplashAssemblyCount"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0, 195, 218")]
        public Color StandardHoleColor
        {
            get { return (Color)this["StandardHoleColor"]; }
            set { this["StandardHoleColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int StatusMessageLimit
        {
            get { return (int)this["StatusMessageLimit"]; }
            set { this["StatusMessageLimit"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SubDExtrudePullMode
        {
            get { return (bool)this["SubDExtrudePullMode"]; }
            set { this["SubDExtrudePullMode"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SubDProportionalMode
        {
            get { return (bool)this["SubDProportionalMode"]; }
            set { this["SubDProportionalMode"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double SubDProportionalRadius
        {
            get { return (double)this["SubDProportionalRadius"]; }
            set { this["SubDProportionalRadius"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public StringCollection SymbolFileSearchPath
        {
            get { return GetOrCreate<StringCollection>("SymbolFileSearchPath"); }
            set { this["SymbolFileSearchPath"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string TemplateFileLocation
        {
            get { return (string)this["TemplateFileLocation"]; }
            set { this["TemplateFileLocation"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int TessellationQuality
        {
            get { return (int)this["TessellationQuality"]; }
            set { this["TessellationQuality"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("Points")]
        public OblaLio.Numeric.TextHeightUnits TextHeightUnits
        {
            get { return (OblaLio.Numeric.TextHeightUnits)this["TextHeightUnits"]; }
            set { this["TextHeightUnits"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("Png")]
        public ImageFormat ThumbnailStorageFormat
        {
            get { return (ImageFormat)this["ThumbnailStorageFormat"]; }
            set { this["ThumbnailStorageFormat"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public ToolGuidePosition ToolGuidePosition
        {
            get { return (ToolGuidePosition)this["ToolGuidePosition"]; }
            set { this["ToolGuidePosition"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public TopViewDirection TopViewDirection
        {
            get { return (TopViewDirection)this["TopViewDirection"]; }
            set { this["TopViewDirection"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color TripleSharedEdgeColor
        {
            get { return (Color)this["TripleSharedEdgeColor"]; }
            set { this["TripleSharedEdgeColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public Color TwoPointBeamCurveColor
        {
            get { return (Color)this["TwoPointBeamCurveColor"]; }
            set { this["TwoPointBeamCurveColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string UICulture
        {
            get { return (string)this["UICulture"]; }
            set { this["UICulture"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("3")]
        public int UnitsDecimalPlaces
        {
            get { return (int)this["UnitsDecimalPlaces"]; }
            set { this["UnitsDecimalPlaces"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("Kilogram")]
        public OblaLio.Numeric.MassType UnitsDensityMassType
        {
            get { return (OblaLio.Numeric.MassType)this["UnitsDensityMassType"]; }
            set { this["UnitsDensityMassType"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public OblaLio.Numeric.LengthScale UnitsLengthScale
        {
            get { return (OblaLio.Numeric.LengthScale)this["UnitsLengthScale"]; }
            set { this["UnitsLengthScale"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("Inch")]
        public OblaLio.Numeric.LengthType UnitsLengthType
        {
            get { return (OblaLio.Numeric.LengthType)this["UnitsLengthType"]; }
            set { this["UnitsLengthType"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public OblaLio.Numeric.LengthScale UnitsMetricLengthScale
        {
            get { return (OblaLio.Numeric.LengthScale)this["UnitsMetricLengthScale"]; }
            set { this["UnitsMetricLengthScale"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("Meter")]
        public OblaLio.Numeric.LengthType UnitsMetricLengthType
        {
            get { return (OblaLio.Numeric.LengthType)this["UnitsMetricLengthType"]; }
            set { this["UnitsMetricLengthType"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("Kilogram")]
        public OblaLio.Numeric.MassType UnitsMetricMassType
        {
            get { return (OblaLio.Numeric.MassType)this["UnitsMetricMassType"]; }
            set { this["UnitsMetricMassType"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int UnitsMetricMinorsInMajor
        {
            get { return (int)this["UnitsMetricMinorsInMajor"]; }
            set { this["UnitsMetricMinorsInMajor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double UnitsMetricMinorTickInterval
        {
            get { return (double)this["UnitsMetricMinorTickInterval"]; }
            set { this["UnitsMetricMinorTickInterval"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string UnitsMetricSymbol
        {
            get { return (string)this["UnitsMetricSymbol"]; }
            set { this["UnitsMetricSymbol"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int UnitsMinorsInMajor
        {
            get { return (int)this["UnitsMinorsInMajor"]; }
            set { this["UnitsMinorsInMajor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double UnitsMinorTickInterval
        {
            get { return (double)this["UnitsMinorTickInterval"]; }
            set { this["UnitsMinorTickInterval"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string UnitsSymbol
        {
            get { return (string)this["UnitsSymbol"]; }
            set { this["UnitsSymbol"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("Metric")]
        public OblaLio.Numeric.UnitsType UnitsType
        {
            get { return (OblaLio.Numeric.UnitsType)this["UnitsType"]; }
            set { this["UnitsType"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool UpgradeSettings
        {
            get { return (bool)this["UpgradeSettings"]; }
            set { this["UpgradeSettings"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UseBackgroundLoading
        {
            get { return (bool)this["UseBackgroundLoading"]; }
            set { this["UseBackgroundLoading"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UseBomTemplateFile
        {
            get { return (bool)this["UseBomTemplateFile"]; }
            set { this["UseBomTemplateFile"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UseDefaultOpen
        {
            get { return (bool)this["UseDefaultOpen"]; }
            set { this["UseDefaultOpen"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UseDefaultSave
        {
            get { return (bool)this["UseDefaultSave"]; }
            set { this["UseDefaultSave"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UseTemplateFile
        {
            get { return (bool)this["UseTemplateFile"]; }
            set { this["UseTemplateFile"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UseWorkbenchLanguage
        {
            get { return (bool)this["UseWorkbenchLanguage"]; }
            set { this["UseWorkbenchLanguage"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ViewProjectionAnimation
        {
            get { return (bool)this["ViewProjectionAnimation"]; }
            set { this["ViewProjectionAnimation"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point WindowLocation
        {
            get { return (Point)this["WindowLocation"]; }
            set { this["WindowLocation"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Size WindowSize
        {
            get { return (Size)this["WindowSize"]; }
            set { this["WindowSize"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public System.Windows.Forms.FormWindowState WindowState
        {
            get { return (System.Windows.Forms.FormWindowState)this["WindowState"]; }
            set { this["WindowState"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string WorkbenchLanguage
        {
            get { return (string)this["WorkbenchLanguage"]; }
            set { this["WorkbenchLanguage"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ZipArchive
        {
            get { return (bool)this["ZipArchive"]; }
            set { this["ZipArchive"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("1.25")]
        public double ZoomFactor
        {
            get { return (double)this["ZoomFactor"]; }
            set { this["ZoomFactor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("DownWards")]
        public ZoomInDirection ZoomInDirection
        {
            get { return (ZoomInDirection)this["ZoomInDirection"]; }
            set { this["ZoomInDirection"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("DownWards")]
        public ZoomInDirection ZoomInWheelDirection
        {
            get { return (ZoomInDirection)this["ZoomInWheelDirection"]; }
            set { this["ZoomInWheelDirection"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("1")]
        public double ZoomSpeed
        {
            get { return (double)this["ZoomSpeed"]; }
            set { this["ZoomSpeed"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("MMBandCtrl")]
        public NavigationStyle ZoomStyle
        {
            get { return (NavigationStyle)this["ZoomStyle"]; }
            set { this["ZoomStyle"] = value; }
        }
        #endregion
    }
}
