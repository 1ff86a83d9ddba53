using System;

namespace OblaLio.Api.V23
{
    internal static class HoleFitTypeHelper
    {
        /// <summary>
        /// Null passes through. Enum values with no case throw.
        /// </summary>
        public static Nullable<OblaLio.Api.V23.HoleFit> ToExternal(this Nullable<OblaLio.HoleFit> type)
        {
            if (!type.HasValue)
            {
                return null;
            }
            switch (type.Value)
            {
                case OblaLio.HoleFit.Nominal:
                    return OblaLio.Api.V23.HoleFit.Nominal;
                case OblaLio.HoleFit.Close:
                    return OblaLio.Api.V23.HoleFit.Close;
                case OblaLio.HoleFit.Medium:
                    return OblaLio.Api.V23.HoleFit.Medium;
                case OblaLio.HoleFit.Free:
                    return OblaLio.Api.V23.HoleFit.Free;
                default:
                    throw Error.UnexpectedCase("Unexpected HoleFit.");
            }
        }
    }
}
