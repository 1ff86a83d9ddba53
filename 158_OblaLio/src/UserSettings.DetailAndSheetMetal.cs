using System.Configuration;

namespace OblaLio
{
    /// <summary>The sheet metal and detailing settings of UserSettings, kept as XML.</summary>
    public sealed partial class UserSettings
    {
        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public UserDetailSettings DetailSettings
        {
            get { return GetOrCreate<UserDetailSettings>("DetailSettings"); }
            set { this["DetailSettings"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public SheetMetalSettings SheetMetalSettings
        {
            get { return GetOrCreate("SheetMetalSettings", NewSheetMetalSettings); }
            set { this["SheetMetalSettings"] = value; }
        }

        /// <summary>
        /// The sheet metal settings of a user who has none yet: the feature colours are those the
        /// options page's reset gives; the unfolded layers are drawn solid, bend-down lines dashed.
        /// </summary>
        private static SheetMetalSettings NewSheetMetalSettings()
        {
            return new SheetMetalSettings
            {
                BaseColor = SheetMetalSettings.DefaultBaseColor,
                JunctionColor = SheetMetalSettings.DefaultJunctionColor,
                EdgeReliefColor = SheetMetalSettings.DefaultEdgeReliefColor,
                CornerReliefColor = SheetMetalSettings.DefaultCornerReliefColor,
                JoggleColor = SheetMetalSettings.DefaultJoggleColor,
                FormColor = SheetMetalSettings.DefaultFormColor,
                NotchColor = SheetMetalSettings.DefaultNotchColor,
                BeadColor = SheetMetalSettings.DefaultBeadColor,
                HemColor = SheetMetalSettings.DefaultHemColor,
                GussetColor = SheetMetalSettings.DefaultGussetColor,
                TabColor = SheetMetalSettings.DefaultTabColor,
                HingeColor = SheetMetalSettings.DefaultHingeColor,
                MiterColor = SheetMetalSettings.DefaultMiterColor,
                PanelBendColor = SheetMetalSettings.DefaultPanelBendColor,
                LayerBendLinesUp = NewLayer(SystemLineStyleId.SystemLineStyleType.Solid),
                LayerBendLinesDown = NewLayer(SystemLineStyleId.SystemLineStyleType.Dash),
                LayerForms = NewLayer(SystemLineStyleId.SystemLineStyleType.Solid),
                LayerBendText = NewLayer(SystemLineStyleId.SystemLineStyleType.Solid),
                LayerDimensions = NewLayer(SystemLineStyleId.SystemLineStyleType.Solid),
                LayerMarkers = NewLayer(SystemLineStyleId.SystemLineStyleType.Solid),
            };
        }

        private static SheetMetalUnfoldedLayerSetting NewLayer(SystemLineStyleId.SystemLineStyleType lineStyleType)
        {
            return new SheetMetalUnfoldedLayerSetting { LineStyleType = lineStyleType };
        }
    }
}
