/*
 * Sets preview to Off (0), On (1) or Auto (2).
 */
using System.Xml.Serialization;

namespace OblaLio
{
    public enum PreviewMode
    {
        Off = 0,
        On = 1,
        Auto = 2,
    }
}
