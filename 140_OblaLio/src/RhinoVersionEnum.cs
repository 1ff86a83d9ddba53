/*
 * Numbers each Rhino release as ten times its major version, so V50 is 50.
 */
using System.Xml.Serialization;

namespace OblaLio
{
    public enum RhinoVersionEnum
    {
        V40 = 40,
        V50 = 50,
        V60 = 60,
        V70 = 70,
    }
}
