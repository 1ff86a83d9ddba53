using System;
using OblaLio.Commands;

namespace OblaLio.Api.V18.Scripting.Commands.CommandData
{
    [ScriptEnumConverter]
    internal static class PatternHelper
    {
        //PatternDimensionType
        public static PatternDimensionType GetExternal(this OblaLio.Commands.PatternDimensionType type)
        {
            switch (type)
            {
                case OblaLio.Commands.PatternDimensionType.One:
                    return PatternDimensionType.One;
                case OblaLio.Commands.PatternDimensionType.Two:
                    return PatternDimensionType.Two;
                default:
                    // Throwing here, unlike the visibility helpers, keeps an unknown pattern value
                    // from being silently turned into a default.
                    throw new ArgumentOutOfRangeException("Type", type, null);
            }
        }
        /// <summary>
        /// Inverse of GetExternal; both directions must list the same members.
        /// </summary>
        public static OblaLio.Commands.PatternDimensionType GetInternal(this PatternDimensionType type)
        {
            switch (type)
            {
                case PatternDimensionType.One:
                    return OblaLio.Commands.PatternDimensionType.One;
                case PatternDimensionType.Two:
                    return OblaLio.Commands.PatternDimensionType.Two;
                default:
                    throw new ArgumentOutOfRangeException("Type", type, null);
            }
        }

        //FillPatternType
        public static FillPatternType GetExternal(this OblaLio.FillPatternType type)
        {
            switch (type)
            {
                case OblaLio.FillPatternType.Grid:
                    return FillPatternType.Grid;
                case OblaLio.FillPatternType.Offset:
                    return FillPatternType.Offset;
                case OblaLio.FillPatternType.Skewed:
                    return FillPatternType.Skewed;
                default:
                    throw new ArgumentOutOfRangeException("Type", type, null);
            }
        }
        /// <summary>
        /// Inverse of the fill type GetExternal above.
        /// </summary>
        public static OblaLio.FillPatternType GetInternal(this FillPatternType type)
        {
            switch (type)
            {
                case FillPatternType.Grid:
                    return OblaLio.FillPatternType.Grid;
                case FillPatternType.Offset:
                    return OblaLio.FillPatternType.Offset;
                case FillPatternType.Skewed:
                    return OblaLio.FillPatternType.Skewed;
                default:
                    throw new ArgumentOutOfRangeException("Type", type, null);
            }
        }
    }
}
