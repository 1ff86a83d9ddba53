using System.Xml.Serialization;

namespace OblaLio
{
    public enum RotationType
    {
        /// <summary>
        /// AroundCenter is 0 and is therefore the default.
        /// </summary>
        AroundCenter = 0,
        AroundPoint = 1,
        TurnTable = 2,
    }
}
