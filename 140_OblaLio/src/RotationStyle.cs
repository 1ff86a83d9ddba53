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
    }
}
