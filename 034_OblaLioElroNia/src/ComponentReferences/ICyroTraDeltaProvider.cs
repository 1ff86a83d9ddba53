namespace OblaLio.ElroNia.ComponentReferences
{
    /// <summary>
    /// Interface for objects that track delta changes to be undone or redone.
    /// </summary>
    public interface ICyroTraDeltaProvider
    {
        /// <summary>
        /// Gets the object that holds the changed references.
        /// </summary>
        ICyroTraDelta Delta { get; }

        /// <summary>
        /// Clears the delta, erasing any computed differences.
        /// </summary>
        void ResetDelta();

        /// <summary>
        /// Apply a delta to this object.
        /// </summary>
        /// <param name="delta"> The delta to apply. </param>
        void ApplyDelta(ICyroTraDelta delta);
    }
}
