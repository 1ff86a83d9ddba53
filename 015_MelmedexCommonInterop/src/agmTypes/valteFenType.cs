namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Material types.(won't match with feature type constants)
    /// Agm and DM should not have the constants overlapping with each other,
    /// because these constants are used to find the creation types of merge bodies.
    /// The behavior will remain buggy without these constants.
    /// </summary>
    public enum valteFenType
    {
        /// <summary>
        /// Values start at 11 so that they do not overlap the feature type constants, as the
        /// summary says; both groups must stay disjoint.
        /// </summary>
        AGM_ADD = 11,
        AGM_CUT = 12,
        AGM_SLICE = 13,
        AGM_IMPRINT = 14,
        AGM_FREEZE = 15,
        AGM_PROTECT = 16,
        DM_ADD_MERGE = 17,
        DM_ADD_IND = 18,
        DM_CUT = 19,
        DM_SLICE = 20,
        DM_IMPRINT = 21,
        AGM_FINALIZE = 22,
    }
}
