using System.Xml.Serialization;

namespace OblaLio
{
    public enum RotationStyle
    {
        /// <summary>
        /// TurnTable is 0 and is therefore the default.
        /// </summary>
        TurnTable = 0,
        ArcBall = 1,
        Spin = 2,
        LocalY = 3,
        // The journal's spellings: the traditional style is the turntable; after a replay the default (ArcBall)
        // comes back.
        Traditional = TurnTable,
        IndependentFlip = ArcBall,
    }
}
