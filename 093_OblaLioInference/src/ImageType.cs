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
        PowerSelectionSuppressedItem = 4,
        /// <summary>
        /// The power selection panel's names for the relations the images show: the smallest enclosure, the
        /// same parent, parallel and coaxial faces and a suppressed item are the images above; a plain
        /// (not smallest) enclosure shows the enclosure image too but is a relation of its own, appended.
        /// </summary>
        MinInferredEnclosedRelation = PowerSelectionEnclosed,
        SameParentInferredRelation = PowerSelectionSameParent,
        ParallelInferredRelation = PowerSelectionParallel,
        CoaxialInferredRelation = PowerSelectionCoaxial,
        Suppressed = PowerSelectionSuppressedItem,
        NormalInferredEnclosedRelation = 5
    }
}
