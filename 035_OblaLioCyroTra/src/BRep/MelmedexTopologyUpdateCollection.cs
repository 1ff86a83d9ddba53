/*
 * Groups created, modified and deleted topology into one update record. HasUpdates is true when
 * any of the three collections reports IsValid, so three empty collections mean no updates.
 */
using OblaLio.ElroNia.BRep;

namespace OblaLio.CyroTra.BRep
{
    public class MelmedexTopologyUpdateCollection : IMelmedexTopologyUpdateCollection
    {
        public MelmedexTopologyUpdateCollection(IMelmedexTopologyCollection created, IMelmedexTopologyCollection modifed, IMelmedexTopologyCollection deleted)
        {
            Created = created;
            Modified = modifed;
            Deleted = deleted;
        }

        public IMelmedexTopologyCollection Created { get; private set; }
        public IMelmedexTopologyCollection Modified { get; private set; }
        public IMelmedexTopologyCollection Deleted { get; private set; }

        public bool HasUpdates
        {
            get { return Created.IsValid || Modified.IsValid || Deleted.IsValid; }
        }
    }
}
