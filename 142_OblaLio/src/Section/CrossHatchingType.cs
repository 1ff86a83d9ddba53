namespace OblaLio.Section
{
    /// <summary>
    /// What a CrossHatching hatches besides the area the section plane cuts out of a solid.
    /// </summary>
    public enum CrossHatchingType
    {
        /// <summary>
        /// Only the cut area: the section plane's own region of the body.
        /// </summary>
        Coplanar,

        /// <summary>
        /// The cut area and, as surface hatching, the body's faces that lie in the section plane.
        /// </summary>
        Coincident,

        /// <summary>
        /// Everything that can be hatched: the cut area and the faces in the plane.
        /// </summary>
        Any,
    }
}
