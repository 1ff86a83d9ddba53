using System.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Members match their integer values, so V7 and V6 sit after V31 only in the listing. Numeric
    /// order is still by value.
    /// </summary>
    public enum AcisVersionEnum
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
        V7 = 7,
        V6 = 6,
        /// <summary>ACIS 36.1, the version the spatial translator writes; the value is its major number.</summary>
        Version_361 = 36,
    }
}
