namespace OblaLio.ElroNia.ComponentReferences
{
    /// <summary>
    /// Interface for identifying references as new, changed, or deleted.
    /// </summary>
    public interface ICyroTraDelta
    {
        /// <summary>
        /// Determine if delta is empty.
        /// </summary>
        /// <returns> True if this is empty. False otherwise.</returns>
        /// <remarks> This may not be empty in the event that modify actions revert or
        /// delete actions undo creations. Those cases will not be caught until the commit.
        /// In this case, all changes will be thrown away.</remarks>
        bool IsEmpty();

        /// <summary>
        /// Return the delta that is the opposite of this one.
        /// </summary>
        /// <returns> The reverse delta. </returns>
        /// <remarks> The returned delta has the contents of 
        /// <see cref="DeletedReferences"/> read from the current implementation 
        /// and written to <see cref="AddedReferences"/>.
        /// Likewise <see cref="AddedReferences"/> are written to 
        /// <see cref="DeletedReferences"/> on the returned object. </remarks>
        ICyroTraDelta GetReverseDelta();
    }
}
