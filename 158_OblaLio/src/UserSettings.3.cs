using System.Configuration;

namespace OblaLio
{
    /// <summary>
    /// The settings of UserSettings whose type is internal to the program, which the settings
    /// base class does not find by itself.
    /// </summary>
    public sealed partial class UserSettings
    {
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
    }
}
