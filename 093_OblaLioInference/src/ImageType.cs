namespace OblaLio.Inference
{
    /// <summary>
    /// Known image types for Power Selection
    /// </summary>
    public enum ImageType
    {
        /// <summary>
        /// Unknown image, or no image
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// Values match the existing image indices and must stay fixed.
        /// </summary>
        PowerSelectionEnclosed = 0,
        PowerSelectionSameParent = 1,
        PowerSelectionParallel = 2,
        PowerSelectionCoaxial = 3,
        PowerSelectionSuppressedItem = 4
    }
}
