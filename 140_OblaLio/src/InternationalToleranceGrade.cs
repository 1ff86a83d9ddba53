using OblaLio.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Each value is one more than the grade's rank. For example, IT01 is 1, IT0 is 2, and IT18 is
    /// 20.
    /// </summary>
    [XmlImmutableNotExtensibleEnumerationAttribute]
    public enum InternationalToleranceGrade : byte
    {
        Undefined = 0,
        IT01 = 1,
        IT0 = 2,
        IT1 = 3,
        IT2 = 4,
        IT3 = 5,
        IT4 = 6,
        IT5 = 7,
        IT6 = 8,
        IT7 = 9,
        IT8 = 10,
        IT9 = 11,
        IT10 = 12,
        IT11 = 13,
        IT12 = 14,
        IT13 = 15,
        IT14 = 16,
        IT15 = 17,
        IT16 = 18,
        IT17 = 19,
        IT18 = 20,
        None = Undefined,
        // STn is the grade whose value is n (ST8 is IT6), as ToleranceClass's ISO 286 tables read it.
        ST3 = IT1,
        ST5 = IT3,
        ST6 = IT4,
        ST7 = IT5,
        ST8 = IT6,
        ST9 = IT7,
        ST10 = IT8,
        ST15 = IT13,
    }
}
