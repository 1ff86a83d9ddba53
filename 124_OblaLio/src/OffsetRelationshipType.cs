namespace OblaLio
{
    /// <summary>
    /// An enum defining how the additional thickness will be applied across the
    /// modified region.
    /// </summary>
    public enum OffsetRelationshipType
    {
        /// <summary>
        /// Not a valid thickness type. Used to detect old API version calls where only
        /// the baseline was used.
        /// </summary>
        Unspecified,
        /// <summary>
        /// The new offset operates as an additional thickness being added to the body.
        /// </summary>
        Thickness,        
        /// <summary>
        /// The new offset operates as an additional gap being added between two faces
        /// which had defined thicknesses. 
        /// <para> The thickness of those original faces is preserved unless the total
        /// additional thickness cannot be added any other way.</para>
        /// </summary>
        Gap,
        // A face moved as a copy of the other (no thickness or gap between them): a new number after Gap.
        Translation = 3

    };
}
