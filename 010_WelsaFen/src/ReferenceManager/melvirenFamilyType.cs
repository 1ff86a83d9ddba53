namespace WelsaFen.ReferenceManager {
    /// <summary>
    ///WARNING: Please do not modify the contents of this file.  If this enum is modified, GeneratedCOM code needs to be regenerated.
    ///</summary>
    public enum melvirenFamilyType {
        /// <summary>
        /// Values cross to the engine as integers and pair with FamilyId. The gaps up to 40 and 500
        /// are part of the shared contract, so do not renumber.
        /// </summary>
        FAMILY_UNKNOWN = 0,
        FAMILY_VERTEX = 1,
        FAMILY_EDGE = 2,
        FAMILY_FACE = 3,
        FAMILY_BODY = 4,
        FAMILY_PART = 5,
        FAMILY_ASSEMBLY = 6,
        FAMILY_PLANE = 40,
        FAMILY_ATTRIBUTE = 500,
        FAMILY_PARAMETER = 501,
    }
}
