namespace OblaLio.Api.V19.Unsupported
{
    /// <summary>
    /// Maps each public script value type to the internal value type with the same name.
    /// </summary>
    internal static class ScriptValueTypeHelper
    {
        public static OblaLio.ScriptValueType ToInternal(this ScriptValueType type)
        {
            switch (type)
            {
                case ScriptValueType.Angle:
                    return OblaLio.ScriptValueType.Angle;
                case ScriptValueType.Area:
                    return OblaLio.ScriptValueType.Area;
                case ScriptValueType.Curvature:
                    return OblaLio.ScriptValueType.Curvature;
                case ScriptValueType.Double:
                    return OblaLio.ScriptValueType.Double;
                case ScriptValueType.Length:
                    return OblaLio.ScriptValueType.Length;
                case ScriptValueType.PositiveLength:
                    return OblaLio.ScriptValueType.PositiveLength;
                case ScriptValueType.PositiveInteger:
                    return OblaLio.ScriptValueType.PositiveInteger;
                case ScriptValueType.PositiveDouble:
                    return OblaLio.ScriptValueType.PositiveDouble;
                case ScriptValueType.NonNegativeDouble:
                    return OblaLio.ScriptValueType.NonNegativeDouble;
                case ScriptValueType.Percentage:
                    return OblaLio.ScriptValueType.Percentage;
                case ScriptValueType.String:
                    return OblaLio.ScriptValueType.String;
                case ScriptValueType.Volume:
                    return OblaLio.ScriptValueType.Volume;
                default:
                    throw Error.UnexpectedCase("Unexpected script value type.");
            }
        }
    }
}
