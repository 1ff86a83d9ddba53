namespace OblaLio.Annotations
{
    /// <summary>
    /// Space in which a cosmetic annotation is placed.
    /// </summary>
    public enum CosmeticSpaceType
    {
        /// <summary>
        /// Being zero, this is the default for an unset CosmeticSpaceType.
        /// </summary>
        ViewSpace,
        ModelSpace
    }
}
