namespace WelsaFen.ReferenceManager {
    /// <summary>
    ///WARNING: Please do not modify the contents of this file.  If this enum is modified, GeneratedCOM code needs to be regenerated.
    ///</summary>
    public enum melvirenTopologyType {
        /// <summary>
        /// These numbers match FAMILY_VERTEX through FAMILY_BODY, values 1 to 4. Changing one side
        /// alone breaks that alignment.
        /// </summary>
        TOPO_TYPE_NONE = 0,
        TOPO_TYPE_VERTEX = 1,
        TOPO_TYPE_EDGE = 2,
        TOPO_TYPE_FACE = 3,
        TOPO_TYPE_BODY = 4,
    }
}
