using System;

namespace OblaLio.Collections
{
    /// <summary>
    /// Base for collections that hold dead entries (collected weak references) until purged. Each
    /// instance enrols itself with <see cref="PurgeableItemsHelper"/>, so that all of them can be
    /// purged at once.
    /// </summary>
    public abstract class Purgeable : IPurgeable
    {
        protected Purgeable()
        {
            PurgeableItemsHelper.Instance.Register(this);
        }

        /// <summary>
        /// Removes unused elements.
        /// </summary>
        /// <returns>True if any data was removed.</returns>
        public abstract bool Purge();
    }
}
