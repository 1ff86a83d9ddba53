/*
 * Stores the tolerance grades IT01 to IT18 in one byte, keeping 0 for Undefined (alias None). From
 * IT0 on, a grade's value is its IT number plus 2, so IT7 is 9.
 */
using OblaLio.Xml.Serialization;

namespace OblaLio
{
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
    }
}
