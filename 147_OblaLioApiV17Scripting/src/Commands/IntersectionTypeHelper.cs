using System;
using OblaLio.Commands;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Converts the program's beam intersection kind to the V17 scripting's, one value for one value
    /// (as V23's helper does).
    /// </summary>
    internal static class IntersectionTypeHelper
    {
        public static IntersectionType GetExternal(this ParamInOutType type)
        {
            switch (type)
            {
                case ParamInOutType.Unknown:
                    return IntersectionType.Unknown;
                case ParamInOutType.In:
                    return IntersectionType.In;
                case ParamInOutType.Out:
                    return IntersectionType.Out;
                case ParamInOutType.Meet:
                    return IntersectionType.Meet;
                default:
                    // Any value outside the four known kinds throws rather than being mapped to Unknown.
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }
    }
}
