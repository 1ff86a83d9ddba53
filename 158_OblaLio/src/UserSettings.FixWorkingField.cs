using System.Configuration;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>The fix tools' setting of UserSettings: the part of the design they search.</summary>
    public sealed partial class UserSettings
    {
        /// <summary>
        /// Where the find and fix tools look for problems when no tool scope is given; the current
        /// part, the enum's first value, until the user picks another.
        /// </summary>
        internal BaseFixHandler.WorkingField FixWorkingField
        {
            get { return (BaseFixHandler.WorkingField)FixWorkingFieldValue; }
            set { FixWorkingFieldValue = (int)value; }
        }

        /// <summary>
        /// The stored form of FixWorkingField: settings are found among the public properties, and
        /// the fix handler's enum is not public.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int FixWorkingFieldValue
        {
            get { return (int)this["FixWorkingFieldValue"]; }
            set { this["FixWorkingFieldValue"] = value; }
        }
    }
}
