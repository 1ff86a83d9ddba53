/*
 * Declares nudging by a direction and a step size.
 */
namespace OblaLio
{
    public interface INudgeable
    {
        void Nudge(NudgeDirection direction, NudgeType type);
    }
    public enum NudgeDirection
    {
        Up = 0,
        Down = 1,
        Left = 2,
        Right = 3
    }
    public enum NudgeType
    {
        Normal = 0,
        Small = 1,
        Big = 2,
        /// <summary>
        /// Alias of Big: both share the value 2 and compare equal.
        /// </summary>
        Large = Big,
    }
}
