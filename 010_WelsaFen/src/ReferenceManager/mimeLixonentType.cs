namespace WelsaFen.ReferenceManager {
    /// <summary>
    ///WARNING: Please do not modify the contents of this file.  If this enum is modified, GeneratedCOM code needs to be regenerated.
    ///</summary>
    public enum mimeLixonentType {
        /// <summary>
        /// The numbers are shared with the native engine. Keep every value unchanged, since only
        /// the integer crosses the boundary.
        /// </summary>
        COMP_TYPE_UNKNOWN = 0,
        COMP_TYPE_ASSEMBLY = 1,
        COMP_TYPE_PART = 2,
        COMP_TYPE_ASSEMBLY_MESH = 3,
        COMP_TYPE_PART_MESH = 4,
        COMP_TYPE_MESH_REGION = 5,
        COMP_TYPE_GROUP = 6,
    }
}
