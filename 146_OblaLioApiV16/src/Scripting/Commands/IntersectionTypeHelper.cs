using System;
using OblaLio.Commands;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Converts between the program's and the scripting's intersection kinds, one value for one
    /// value.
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
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }
    }
}
