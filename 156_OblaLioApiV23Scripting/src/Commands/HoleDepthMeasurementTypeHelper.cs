/*
 * Converts a nullable hole-depth measurement value among three enums that each define ToShoulder
 * and ToTip: the OblaLio core enum, the scripting enum in this namespace, and the Api.V23 enum.
 * GetExternal and GetInternal move between core and scripting, while GetApiInternal and
 * GetApiExternal move between Api.V23 and scripting, so the scripting enum sits between the other
 * two. Every mapping is made case by case on the member, not on its numeric value.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Maps hole-depth measurement values between the OblaLio, scripting and Api.V23 enums. A null
    /// input always returns null.
    /// </summary>
    [OblaLio.Commands.ScriptEnumConverter]
    static class HoleDepthMeasurementTypeHelper
    {
        /// <summary>
        /// Any core value other than ToShoulder or ToTip falls out of the switch and throws
        /// ArgumentOutOfRangeException carrying the offending value; an undefined integer cast to
        /// the enum is one example.
        /// </summary>
        public static HoleDepthMeasurementType? GetExternal(this OblaLio.HoleDepthMeasurementType? type)
        {
            if (type == null)
                return null;
            switch (type.Value)
            {
                case OblaLio.HoleDepthMeasurementType.ToShoulder:
                    return HoleDepthMeasurementType.ToShoulder;
                case OblaLio.HoleDepthMeasurementType.ToTip:
                    return HoleDepthMeasurementType.ToTip;
            }
            throw new System.ArgumentOutOfRangeException("HoleDepthMeasurementType", type, null);
        }

        /// <summary>
        /// Inverse of GetExternal; a scripting value with no matching case throws the same
        /// exception.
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
            throw new System.ArgumentOutOfRangeException("HoleDepthMeasurementType", type, null);
        }

        /// <summary>
        /// Takes an Api.V23 value and returns the scripting enum; GetApiExternal goes the other
        /// way.
        /// </summary>
        public static HoleDepthMeasurementType? GetApiInternal(this OblaLio.Api.V23.HoleDepthMeasurementType? type)
        {
            if (type == null)
                return null;
            switch (type.Value)
            {
                case OblaLio.Api.V23.HoleDepthMeasurementType.ToShoulder:
                    return HoleDepthMeasurementType.ToShoulder;
                case OblaLio.Api.V23.HoleDepthMeasurementType.ToTip:
                    return HoleDepthMeasurementType.ToTip;
            }
            throw new System.ArgumentOutOfRangeException("HoleDepthMeasurementType", type, null);
        }

        /// <summary>
        /// Passing either defined case through GetApiExternal and then GetApiInternal gives back
        /// the value it started with.
        /// </summary>
        public static OblaLio.Api.V23.HoleDepthMeasurementType? GetApiExternal(this HoleDepthMeasurementType? type)
        {
            if (type == null)
                return null;
            switch (type.Value)
            {
                case HoleDepthMeasurementType.ToShoulder:
                    return OblaLio.Api.V23.HoleDepthMeasurementType.ToShoulder;
                case HoleDepthMeasurementType.ToTip:
                    return OblaLio.Api.V23.HoleDepthMeasurementType.ToTip;
            }
            throw new System.ArgumentOutOfRangeException("HoleDepthMeasurementType", type, null);
        }
    }
}
