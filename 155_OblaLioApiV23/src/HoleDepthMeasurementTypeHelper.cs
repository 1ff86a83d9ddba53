using System;

namespace OblaLio.Api.V23
{
    internal static class HoleDepthMeasurementTypeHelper
    {
        /// <summary>
        /// Null maps to null. Any value outside the two known members throws rather than being
        /// mapped silently.
        /// </summary>
        public static Nullable<OblaLio.Api.V23.HoleDepthMeasurementType> ToExternal(this Nullable<OblaLio.HoleDepthMeasurementType> type)
        {
            if (!type.HasValue)
            {
                return null;
            }
            switch (type.Value)
            {
                case OblaLio.HoleDepthMeasurementType.ToShoulder:
                    return OblaLio.Api.V23.HoleDepthMeasurementType.ToShoulder;
                case OblaLio.HoleDepthMeasurementType.ToTip:
                    return OblaLio.Api.V23.HoleDepthMeasurementType.ToTip;
            }
            throw Error.UnexpectedCase("Unexpected HoleDepthMeasurementType.");
        }
    }
}
