using System.Collections.Generic;
using System.Linq;

namespace OblaLio.PersistenceMapInterfaces
{
    /// <summary>
    /// The session's persistence maps by id: for each id an edge map and a face map, which a script
    /// file saves beside itself ("Edge_{id}", "Face_{id}" parts) and reads back when it is loaded.
    /// </summary>
    public class PersistenceMapMgr
    {
        private readonly Dictionary<string, PersistenceMaps> maps = new Dictionary<string, PersistenceMaps>();

        public static PersistenceMapMgr Instance { get; } = new PersistenceMapMgr();

        /// <summary>
        /// The ids of the maps held, in the order they were made.
        /// </summary>
        public IList<string> GetIdList()
        {
            return maps.Keys.ToList();
        }

        /// <summary>
        /// The maps of the id; null when there are none.
        /// </summary>
        public PersistenceMaps TryGetPersistenceMap(string id)
        {
            PersistenceMaps found;
            return maps.TryGetValue(id, out found) ? found : null;
        }

        /// <summary>
        /// New, empty maps under the id; maps the id had before are replaced.
        /// </summary>
        public PersistenceMaps CreateNewPersistenceMap(string id)
        {
            PersistenceMaps created = new PersistenceMaps();
            maps[id] = created;
            return created;
        }

        /// <summary>
        /// The edge map and the face map of one id.
        /// </summary>
        public class PersistenceMaps
        {
            public IPersistenceMap EdgeMap { get; } = new DefIdPersistenceMap.DefIdPersistenceMap();

            public IPersistenceMap FaceMap { get; } = new DefIdPersistenceMap.DefIdPersistenceMap();
        }
    }
}
