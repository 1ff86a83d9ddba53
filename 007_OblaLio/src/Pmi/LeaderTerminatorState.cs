using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// Where a dimension's terminators sit and how its dimension line is drawn.
    /// </summary>
    [Serializable]
    public class LeaderTerminatorState
    {
        public LeaderTerminatorState()
        {
        }

        public LeaderTerminatorState(LeaderTerminatorPosition leaderTerminatorPosition, bool enforceDimensionLine, bool oneLeaderTerminator)
        {
            LeaderTerminatorPosition = leaderTerminatorPosition;
            EnforceDimensionLine = enforceDimensionLine;
            OneLeaderTerminator = oneLeaderTerminator;
        }

        public LeaderTerminatorPosition LeaderTerminatorPosition { get; set; }

        public bool EnforceDimensionLine { get; set; }

        public bool OneLeaderTerminator { get; set; }
    }
}
