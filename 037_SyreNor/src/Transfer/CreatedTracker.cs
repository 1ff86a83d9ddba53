using System.Collections.Generic;

using SyreNor.TransferComponents;

namespace SyreNor.Transfer
{
    /// <summary>
    /// What the transfer created in the part manager for each master object (a part, a design
    /// body, a mesh, a beam, a weld), so later occurrences of the same master reuse it instead of
    /// building it again. An occurrence that is not a valid instance shares nothing: the Apply*
    /// actions of the derived trackers forget its masters before it is processed, so it gets its
    /// own part and cells.
    /// </summary>
    internal abstract class CreatedTracker<TMaster, TCreated>
    {
        private readonly Dictionary<TMaster, TCreated> _created = new Dictionary<TMaster, TCreated>();

        protected CreatedTracker(Preferences preferences)
        {
            Preferences = preferences;
        }

        protected Preferences Preferences { get; }

        public bool Contains(TMaster master)
        {
            return _created.ContainsKey(master);
        }

        public TCreated GetValue(TMaster master)
        {
            return _created[master];
        }

        public void Add(TMaster master, TCreated created)
        {
            _created[master] = created;
        }

        protected void Forget(TMaster master)
        {
            _created.Remove(master);
        }

        /// <summary>
        /// Whether the occurrence may reuse what its master created: only a valid instance, and
        /// only while the import uses instances.
        /// </summary>
        protected bool SharesMaster(TransferPartComponent partComponent)
        {
            return partComponent != null && Preferences.ImportUsingInstances && partComponent.IsValidInstance;
        }
    }
}
