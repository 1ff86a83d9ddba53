/*
 * Value-type record of legend range settings: two user-defined flags, a high and a low value, a
 * last known max and min, and two user-edited flags. Each is exposed by a plain get/set property
 * with no checks.
 */
using System;

namespace OblaLio
{
    [Serializable]
    public struct StoredLegendSettings
    {
        bool isUserDefinedMax;

        bool isUserDefinedMin;

        double highValue;

        double lowValue;

        double lastKnownMax;

        double lastKnownMin;

        bool userEditedMax;

        bool userEditedMin;

        public static StoredLegendSettings Create() {
            // default gives false for all four flags and 0 for all four doubles.
            return default;
        }

        public static StoredLegendSettings Copy( StoredLegendSettings orig ) {
            // Copies field by field, which gives the same result as assigning the struct; as a
            // value type, the copy is independent of orig.
            return new StoredLegendSettings {
                isUserDefinedMax = orig.isUserDefinedMax,
                isUserDefinedMin = orig.isUserDefinedMin,
                highValue = orig.highValue,
                lowValue = orig.lowValue,
                lastKnownMax = orig.lastKnownMax,
                lastKnownMin = orig.lastKnownMin,
                userEditedMax = orig.userEditedMax,
                userEditedMin = orig.userEditedMin
            };
        }

        /// <summary>
        /// The setters enforce no relation such as LowValue staying below HighValue, and changing
        /// one flag does not touch the other fields.
        /// </summary>
        public bool IsUserDefinedMax
        {
            get => isUserDefinedMax;
            set => isUserDefinedMax = value;
        }

        public bool IsUserDefinedMin
        {
            get => isUserDefinedMin;
            set => isUserDefinedMin = value;
        }

        public double HighValue
        {
            get => highValue;
            set => highValue = value;
        }

        public double LowValue
        {
            get => lowValue;
            set => lowValue = value;
        }

        public double LastKnownMax
        {
            get => lastKnownMax;
            set => lastKnownMax = value;
        }

        public double LastKnownMin
        {
            get => lastKnownMin;
            set => lastKnownMin = value;
        }

        public bool UserEditedMax 
        {
            get => userEditedMax;
            set => userEditedMax = value;
        }

        public bool UserEditedMin
        {
            get => userEditedMin;
            set => userEditedMin = value;
        }
    }
}
