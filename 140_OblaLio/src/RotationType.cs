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
        // The spin commands' names: spinning about a picked point is AroundPoint; spinning about
        // the manipulator is a kind of its own (the next value).
        SpinAboutPoint = AroundPoint,
        SpinAboutManipulator = 3,
    }
}
