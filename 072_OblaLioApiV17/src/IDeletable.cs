namespace OblaLio.Api.V17
{
    /// <summary>
    /// An object that can be deleted, and tells whether it is (as V19's): every V17 document
    /// object is one.
    /// </summary>
    public interface IDeletable
    {
        /// <summary>
        /// Whether the object behind the wrapper is deleted.
        /// </summary>
        bool IsDeleted { get; }
    }
}
