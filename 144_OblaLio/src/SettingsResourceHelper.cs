using System;
using System.ComponentModel;
using System.Reflection;

namespace OblaLio.Utilities
{
    /// <summary>
    /// Display text of the detailing settings' choices, for the options controls' lists.
    /// </summary>
    internal static class SettingsResourceHelper
    {
        /// <summary>
        /// The text of a thread diameter dimension designation choice: its Description (the enum gives
        /// one for each member), or its name where none is given.
        /// </summary>
        public static string GetThreadDiameterDimensionDesignationTextOptionText(ThreadDiameterDimensionDesignationTextOption option)
        {
            FieldInfo field = typeof(ThreadDiameterDimensionDesignationTextOption).GetField(option.ToString());
            DescriptionAttribute description = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return description != null ? description.Description : option.ToString();
        }
    }
}
