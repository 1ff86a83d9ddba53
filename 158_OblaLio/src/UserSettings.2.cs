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
            get { return GetOrCreate<SheetMetalSettings>("SheetMetalSettings"); }
            set { this["SheetMetalSettings"] = value; }
        }
    }
}
