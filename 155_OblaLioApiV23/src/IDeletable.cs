namespace OblaLio.Api.V23
{
    public interface IDeletable
    {
        /// <summary>
        /// Delete and IsDeleted together define removal. A reference kept after Delete should be
        /// checked through IsDeleted before further use.
        /// </summary>
        void Delete();
        bool IsDeleted { get; }
    }
}
