namespace OblaLio
{
    /// <summary>
    /// Anchor an object's coordinate frame to a certain location.
    /// </summary>
    public enum SectionAnchor
    {
        /// <summary>
        /// Location anchors the frame at a given point instead of a computed section property.
        /// </summary>
        Centroid,
        ShearCenter,
        Location,
        // The beam importer's spelling: the frame anchored at a location the file gives.
        UserDefined = Location,
        // The frame anchored at the lower end of the section (the debug beam command's choice), a
        // place of its own, numbered after Location.
        LowerEnd = 3
    }
}
