using System;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Maps the scripting hole-depth measurement onto the program's, member by name (as V23's
    /// helper does).
    /// </summary>
    [OblaLio.Commands.ScriptEnumConverter]
    static class HoleDepthMeasurementTypeHelper
    {
        /// <summary>
        /// The program's measurement for a scripting one; null stays null.
        /// </summary>
        public static OblaLio.HoleDepthMeasurementType? GetInternal(this HoleDepthMeasurementType? type)
        {
            if (type == null)
                return null;
            switch (type.Value)
            {
                case HoleDepthMeasurementType.ToShoulder:
                    return OblaLio.HoleDepthMeasurementType.ToShoulder;
                case HoleDepthMeasurementType.ToTip:
                    return OblaLio.HoleDepthMeasurementType.ToTip;
            }
            throw new ArgumentOutOfRangeException("HoleDepthMeasurementType", type, null);
        }
    }
}
