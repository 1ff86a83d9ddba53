using System.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// The numeric value of each member equals its version number, so casting yields the version
    /// directly.
    /// </summary>
    public enum CatiaV5Version
    {
        V15 = 15,
        V16 = 16,
        V17 = 17,
        V18 = 18,
        V19 = 19,
        V20 = 20,
        V21 = 21,
        V22 = 22,
        V23 = 23,
        V24 = 24,
        V25 = 25,
        V26 = 26,
        V27 = 27,
        V28 = 28,
        V29 = 29,
        V30 = 30,
        V31 = 31,
    }
}
