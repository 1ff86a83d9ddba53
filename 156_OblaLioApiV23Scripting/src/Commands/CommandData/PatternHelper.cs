/*
 * Converts the scripting API's pattern-dimension and fill-pattern enums to and from their internal
 * counterparts through extension methods, with one switch for each direction. Each switch maps
 * members by name, so for any defined member GetInternal(GetExternal(x)) returns x.
 */
using System;

namespace OblaLio.Api.V23.Scripting.Commands.CommandData
{
    [OblaLio.Commands.ScriptEnumConverter]
    internal static class PatternHelper
    {
        /// <summary>
        /// Maps One and Two to the scripting values. Any other value, such as an integer cast to
        /// the enum, throws ArgumentOutOfRangeException with parameter name "Type" instead of
        /// picking a default.
        /// </summary>
        public static PatternDimensionType GetExternal(this OblaLio.Commands.PatternDimensionType type)
        {
            switch (type)
            {
                case OblaLio.Commands.PatternDimensionType.One:
                    return PatternDimensionType.One;
                case OblaLio.Commands.PatternDimensionType.Two:
                    return PatternDimensionType.Two;
                default:
                    throw new ArgumentOutOfRangeException("Type", type, null);
            }
        }

        /// <summary>
        /// Reverses the mapping above and throws in the same way, so a member added to either enum
        /// must also be added to both switches.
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

        /// <summary>
        /// Covers exactly Grid, Offset and Skewed. CommandData is written out because a
        /// FillPatternType exists both here and under OblaLio.
        /// </summary>
        public static CommandData.FillPatternType GetExternal(this OblaLio.FillPatternType type)
        {
            switch (type)
            {
                case OblaLio.FillPatternType.Grid:
                    return CommandData.FillPatternType.Grid;
                case OblaLio.FillPatternType.Offset:
                    return CommandData.FillPatternType.Offset;
                case OblaLio.FillPatternType.Skewed:
                    return CommandData.FillPatternType.Skewed;
                default:
                    throw new ArgumentOutOfRangeException("Type", type, null);
            }
        }

        /// <summary>
        /// Reverses the fill-pattern mapping. An undefined value throws rather than falling back to
        /// Grid.
        /// </summary>
        public static OblaLio.FillPatternType GetInternal(this CommandData.FillPatternType type)
        {
            switch (type)
            {
                case CommandData.FillPatternType.Grid:
                    return OblaLio.FillPatternType.Grid;
                case CommandData.FillPatternType.Offset:
                    return OblaLio.FillPatternType.Offset;
                case CommandData.FillPatternType.Skewed:
                    return OblaLio.FillPatternType.Skewed;
                default:
                    throw new ArgumentOutOfRangeException("Type", type, null);
            }
        }
    }
}
