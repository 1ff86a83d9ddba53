using System;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// Keeps weak references to every live <see cref="Purgeable"/>, so that one call purges them all.
    /// </summary>
    public sealed class PurgeableItemsHelper
    {
        public static readonly PurgeableItemsHelper Instance = new PurgeableItemsHelper();

        readonly List<WeakReference> items = new List<WeakReference>();

        PurgeableItemsHelper()
        {
        }

        internal void Register(IPurgeable item)
        {
            lock (items)
                items.Add(new WeakReference(item));
        }

        /// <summary>
        /// Purges every registered item that is still alive and forgets those that were collected.
        /// </summary>
        /// <returns>True if any item removed data.</returns>
        public bool PurgeAll()
        {
            List<IPurgeable> alive = new List<IPurgeable>();
            lock (items)
            {
                items.RemoveAll(r => !r.IsAlive);
                foreach (WeakReference r in items)
                {
                    var item = r.Target as IPurgeable;
                    if (item != null)
                        alive.Add(item);
                }
            }

            bool purged = false;
            foreach (IPurgeable item in alive)
                purged |= item.Purge();
            return purged;
        }
    }
}
