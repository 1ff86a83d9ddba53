using System;

namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Helper class to convert between FixMethodType enums.
    /// </summary>
    [OblaLio.Commands.ScriptEnumConverter]
    internal static class FixMethodTypeHelper
    {
        /// <summary>
        /// Gets enum of internal FixMissingFacesCommand.FixMethods type out of an external FixMethodType.
        /// </summary>
        public static OblaLio.Commands.FixMissingFacesCommand.FixMethods GetInternal(this FixMethodsType type)
        {
            switch (type)
            {
                case FixMethodsType.Fill:
                    return OblaLio.Commands.FixMissingFacesCommand.FixMethods.Fill;
                case FixMethodsType.PatchBlend:
                    return OblaLio.Commands.FixMissingFacesCommand.FixMethods.PatchBlend;
                case FixMethodsType.TryBoth:
                    return OblaLio.Commands.FixMissingFacesCommand.FixMethods.TryBoth;
                default:
                    // An unmapped value throws ArgumentOutOfRangeException naming "type" and
                    // carrying the value. Unlike the edge-category converter, there is no
                    // fallback.
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        /// <summary>
        /// Gets external FixMethodType out of an internal enum FixMissingFacesCommand.FixMethods.
        /// </summary>
        public static FixMethodsType GetExternal(this OblaLio.Commands.FixMissingFacesCommand.FixMethods type)
        {
            switch (type)
            {
                case OblaLio.Commands.FixMissingFacesCommand.FixMethods.Fill:
                    return FixMethodsType.Fill;
                case OblaLio.Commands.FixMissingFacesCommand.FixMethods.PatchBlend:
                    return FixMethodsType.PatchBlend;
                case OblaLio.Commands.FixMissingFacesCommand.FixMethods.TryBoth:
                    return FixMethodsType.TryBoth;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }
    }
}
