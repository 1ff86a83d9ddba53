namespace OblaLio
{
    /// <summary>
    /// BeamCacheMode represents the operation mode for BeamCache
    /// </summary>
    public enum BeamCacheMode
    {
        /// <summary>
        /// [ReadOnly] In this state, BeamCache will only allow you to look objects up in cache
        /// </summary>
        ReadOnly = 0,
        /// <summary>
        /// [ReadAndWrite] BeamCache allows you to look objects up and/or add new entries
        /// </summary>
        ReadAndWrite = 1,
        /// <summary>
        /// [Disabled] BeamCache is disabled: no lookups or add operations are allowed
        /// </summary>
        Disabled = 2,
        /// <summary>
        /// [Clearing] While the structure tree is rebuilt (170 StructureViewPanel): lookups are
        /// allowed, nothing is added and the cache is not cleared
        /// </summary>
        Clearing = 3,
    }
}
