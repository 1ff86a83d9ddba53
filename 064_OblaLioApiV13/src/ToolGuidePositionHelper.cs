/*
 * Converts tool guide positions between the public enum and the internal OblaLio enum with two
 * extension methods, each a switch over the five named positions, so a round trip keeps every
 * named value.
 */
namespace OblaLio.Api.V13
{
    static class ToolGuidePositionHelper
    {
        public static OblaLio.ToolGuidePosition ToInternal(this ToolGuidePosition position)
        {
            switch (position)
            {
                // Left shares its case body with default, so any value outside the five named
                // positions, such as a cast integer, becomes Left instead of throwing.
                case ToolGuidePosition.Left:
                default:
                    return OblaLio.ToolGuidePosition.Left;
                case ToolGuidePosition.Right:
                    return OblaLio.ToolGuidePosition.Right;
                case ToolGuidePosition.Top:
                    return OblaLio.ToolGuidePosition.Top;
                case ToolGuidePosition.Bottom:
                    return OblaLio.ToolGuidePosition.Bottom;
                case ToolGuidePosition.NotShown:
                    return OblaLio.ToolGuidePosition.NotShown;
            }
        }

        public static ToolGuidePosition ToExternal(this OblaLio.ToolGuidePosition position)
        {
            switch (position)
            {
                // The reverse mapping uses the same fallback: unlisted internal values become
                // Left.
                case OblaLio.ToolGuidePosition.Left:
                default:
                    return ToolGuidePosition.Left;
                case OblaLio.ToolGuidePosition.Right:
                    return ToolGuidePosition.Right;
                case OblaLio.ToolGuidePosition.Top:
                    return ToolGuidePosition.Top;
                case OblaLio.ToolGuidePosition.Bottom:
                    return ToolGuidePosition.Bottom;
                case OblaLio.ToolGuidePosition.NotShown:
                    return ToolGuidePosition.NotShown;
            }
        }
    }
}
