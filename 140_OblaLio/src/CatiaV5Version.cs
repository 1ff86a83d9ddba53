/*
 * Each CATIA V5 release is stored as its release number, V15 through V31, so a value casts
 * straight to and from that integer. The V5R spellings are aliases that share those same values,
 * so V5R20 and V20 are both 20.
 */
using System.Xml.Serialization;

namespace OblaLio
{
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
        /// <summary>
        /// API V19's spellings, release by release.
        /// </summary>
        V5R15 = V15,
        V5R16 = V16,
        V5R17 = V17,
        V5R18 = V18,
        V5R19 = V19,
        V5R20 = V20,
        V5R21 = V21,
        V5R22 = V22,
        V5R23 = V23,
        V5R24 = V24,
        V5R25 = V25,
        V5R26 = V26,
        V5R27 = V27,
        V5R28 = V28,
        V5R29 = V29,
        V5R30 = V30,
    }
}
