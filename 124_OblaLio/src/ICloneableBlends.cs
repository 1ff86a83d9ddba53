namespace OblaLio
{
    /// <summary>
    /// A blend chain that can be copied alone or with its children.
    /// </summary>
    public interface ICloneableBlends<TBlends> where TBlends : class
    {
        /// <summary>
        /// A copy of this chain alone, without its children.
        /// </summary>
        TBlends IsolatedClone();

        /// <summary>
        /// A copy of this chain with copies of all its children.
        /// </summary>
        TBlends Clone();
    }
}
