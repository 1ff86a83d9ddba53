/*
 * Picks the object colours: Default (0) or a Custom set (1).
 */
using System.Xml.Serialization;

namespace OblaLio
{
    public enum ObjectColorScheme
    {
        Default = 0,
        Custom = 1,
    }
}
