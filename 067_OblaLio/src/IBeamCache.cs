namespace OblaLio
{
    /// <summary>
    /// BeamCache is an interface used to cache objects beneath a beam manager
    /// that may otherwise be discarded due to lack of reference tracking.
    /// </summary>
    public interface IBeamCache
    {
        /// <summary>
        /// The operation mode for BeamCache
        /// </summary>
        BeamCacheMode State { get; set; }

        /// <summary>
        /// Add a new (id, object) pair to BeamCache.  If BeamCache already contains
        /// a pair with the same id or object, the cache is unmodified and returns false.
        /// </summary>
        bool Add(string id, object beam);

        /// <summary>
        /// Remove the entry with matching id from BeamCache, if present.
        /// </summary>
        bool Remove(string id);

        /// <summary>
        /// Remove the entry with matching object from BeamCache, if present.
        /// </summary>
        bool Remove(object beam);

        /// <summary>
        /// Test if the provided beam is present in BeamCache
        /// </summary>
        bool Contains(object beam);

        /// <summary>
        /// Look up the given id and return the matching object if one exists
        /// </summary>
        bool GetBeam(string id, out object beam);

        /// <summary>
        /// Look up the given object and return the matching id if one exists
        /// </summary>
        bool GetId(object beam, out string id);

        /// <summary>
        /// Clear the cache. All entries are removed
        /// </summary>
        bool Clear();
    }
}
