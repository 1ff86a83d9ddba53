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
        // The same versions spelled out (as the V23 API spells them); each is the member of its number.
        Six = V6,
        Seven = V7,
        Fifteen = V15,
        Sixteen = V16,
        Seventeen = V17,
        Eighteen = V18,
        Nineteen = V19,
        Twenty = V20,
        TwentyOne = V21,
        TwentyTwo = V22,
        TwentyThree = V23,
        TwentyFour = V24,
        TwentyFive = V25,
        TwentySix = V26,
        TwentySeven = V27,
        TwentyEight = V28,
        TwentyNine = V29,
        Thirty = V30,
        ThirtyOne = V31,
    }
}
