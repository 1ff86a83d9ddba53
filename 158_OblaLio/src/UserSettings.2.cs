using System.Configuration;
using System.Drawing;

namespace OblaLio
{
    /// <summary>
    /// The settings of UserSettings whose values are settings classes (file formats, sheet
    /// metal, blocking, meshing, detailing) or colour values, with the change events of the
    /// share-topology colours, which pass the new colour.
    /// </summary>
    public sealed partial class UserSettings
    {
        public static event System.Action<ColorValue> SharedFaceColorChanged;
        public static event System.Action<ColorValue> DoubleSharedEdgeColorChanged;
        public static event System.Action<ColorValue> TripleSharedEdgeColorChanged;
        public static event System.Action<ColorValue> MultiSharedEdgeColorChanged;
        public static event System.Action<ColorValue> LaminarEdgeColorChanged;
        public static event System.Action<ColorValue> NotSharedEdgeColorChanged;
        public static event System.Action<ColorValue> FreeBeamCurveColorChanged;
        public static event System.Action<ColorValue> OnePointBeamCurveColorChanged;
        public static event System.Action<ColorValue> TwoPointBeamCurveColorChanged;

        partial void OnSettingChanged(string settingName)
        {
            switch (settingName)
            {
                case "SharedFaceColor": SharedFaceColorChanged?.Invoke(SharedFaceColor); break;
                case "DoubleSharedEdgeColor": DoubleSharedEdgeColorChanged?.Invoke(DoubleSharedEdgeColor); break;
                case "TripleSharedEdgeColor": TripleSharedEdgeColorChanged?.Invoke(TripleSharedEdgeColor); break;
                case "MultiSharedEdgeColor": MultiSharedEdgeColorChanged?.Invoke(MultiSharedEdgeColor); break;
                case "LaminarEdgeColor": LaminarEdgeColorChanged?.Invoke(LaminarEdgeColor); break;
                case "NotSharedEdgeColor": NotSharedEdgeColorChanged?.Invoke(NotSharedEdgeColor); break;
                case "FreeBeamCurveColor": FreeBeamCurveColorChanged?.Invoke(FreeBeamCurveColor); break;
                case "OnePointBeamCurveColor": OnePointBeamCurveColorChanged?.Invoke(OnePointBeamCurveColor); break;
                case "TwoPointBeamCurveColor": TwoPointBeamCurveColorChanged?.Invoke(TwoPointBeamCurveColor); break;
            }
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

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public BlockingSettings BlockingSettings
        {
            get { return GetOrCreate<BlockingSettings>("BlockingSettings"); }
            set { this["BlockingSettings"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public CarGridSettings CarGridSettings
        {
            get { return GetOrCreate<CarGridSettings>("CarGridSettings"); }
            set { this["CarGridSettings"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public DefaultDrawingScaleFormat DefaultDrawingScaleFormatOption
        {
            get { return GetOrCreate<DefaultDrawingScaleFormat>("DefaultDrawingScaleFormatOption"); }
            set { this["DefaultDrawingScaleFormatOption"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public DefaultFormatSetting DefaultFormatSetting
        {
            get { return GetOrCreate<DefaultFormatSetting>("DefaultFormatSetting"); }
            set { this["DefaultFormatSetting"] = value; }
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

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public UserDetailSettings DetailSettings
        {
            get { return GetOrCreate<UserDetailSettings>("DetailSettings"); }
            set { this["DetailSettings"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public FileSettings FileSettings
        {
            get { return GetOrCreate<FileSettings>("FileSettings"); }
            set { this["FileSettings"] = value; }
        }

        partial void AddInternalSettings()
        {
            var fixWorkingField = new SettingsProperty(Properties["MaxMruEntries"])
            {
                Name = "FixWorkingField",
                PropertyType = typeof(UserInterface.BaseFixHandler.WorkingField),
                DefaultValue = "0",
            };
            Properties.Add(fixWorkingField);
        }

        internal UserInterface.BaseFixHandler.WorkingField FixWorkingField
        {
            get { return (UserInterface.BaseFixHandler.WorkingField)this["FixWorkingField"]; }
            set { this["FixWorkingField"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public InflationSettings InflationSettings
        {
            get { return GetOrCreate<InflationSettings>("InflationSettings"); }
            set { this["InflationSettings"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public MeshSettings MeshSettings
        {
            get { return GetOrCreate<MeshSettings>("MeshSettings"); }
            set { this["MeshSettings"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public SheetMetalSettings SheetMetalSettings
        {
            get { return GetOrCreate<SheetMetalSettings>("SheetMetalSettings"); }
            set { this["SheetMetalSettings"] = value; }
        }

    }
}
