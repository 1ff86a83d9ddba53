using System.Xml.Serialization;

namespace OblaLio
{
    public enum MultiTouchStyle
    {
        /// <summary>
        /// Default is 0.
        /// </summary>
        Default = 0,
        Alternative = 1,
    }
}
