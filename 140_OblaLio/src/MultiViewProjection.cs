using System.Xml.Serialization;

namespace OblaLio
{
    public enum MultiViewProjection
    {
        /// <summary>
        /// Default is 0, which means neither first-angle nor third-angle has been chosen
        /// explicitly.
        /// </summary>
        Default = 0,
        FirstAngle = 1,
        ThirdAngle = 2,
        None = Default,
    }
}
