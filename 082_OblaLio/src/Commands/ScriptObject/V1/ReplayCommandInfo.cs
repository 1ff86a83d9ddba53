using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands.ScriptObject.V1
{
    /// <summary>
    /// The command info of a replay block: for each key it was updated under (the block's script),
    /// what the command created, modified and deleted, so a rerun's objects can be paired with the
    /// ones recorded under the same key. Activate chooses the key that Created, Modified and
    /// Deleted read. Only the id and the keys are persisted; the tracked objects are live ones.
    /// </summary>
    [DataContract]
    public class ReplayCommandInfo : IReplayCommandInfo
    {
        [DataMember]
        List<ReplayCommandInfoData> data;

        [DataMember]
        string activeKey;

        ICollection<IPersistedScriptObject> referencedObjects;

        public ReplayCommandInfo()
        {
            Id = Guid.NewGuid();
        }

        [DataMember]
        public Guid Id { get; private set; }

        public Type PersistType => GetType();

        public ICollection<IPersistedScriptObject> ReferencedObjects => referencedObjects ?? (referencedObjects = new List<IPersistedScriptObject>());

        List<ReplayCommandInfoData> Data => data ?? (data = new List<ReplayCommandInfoData>());

        ReplayCommandInfoData Find(string key)
        {
            return Data.FirstOrDefault(d => d.Key == key);
        }

        ReplayCommandInfoData Active => Find(activeKey);

        public ICollection<IEvaluation> Created => Active?.Created ?? new List<IEvaluation>();

        public ICollection<IEvaluation> Modified => Active?.Modified ?? new List<IEvaluation>();

        public ICollection<IEvaluation> Deleted => Active?.Deleted ?? new List<IEvaluation>();

        public void Activate(string key)
        {
            activeKey = key;
        }

        /// <summary>
        /// Keeps the command's created, modified and deleted objects (a null list counts as none)
        /// and the progenitors under the key, replacing what the key held, and makes the key the
        /// active one. Whether the command was a user-defined nested call does not change what is
        /// kept.
        /// </summary>
        public bool Update(string key, ICollection<IEvaluation> created, ICollection<IEvaluation> modified, ICollection<IEvaluation> deleted, bool fromUserDefined,
                           IDictionary<IProgenitorReplayKey, IEvaluation> progenitors, bool handelModifed = false)
        {
            var record = Find(key);
            if (record == null)
            {
                record = new ReplayCommandInfoData(key);
                Data.Add(record);
            }

            record.Created = created?.ToList() ?? new List<IEvaluation>();
            record.Modified = modified?.ToList() ?? new List<IEvaluation>();
            record.Deleted = deleted?.ToList() ?? new List<IEvaluation>();
            record.Progenitors = progenitors == null
                ? new Dictionary<IProgenitorReplayKey, IEvaluation>()
                : new Dictionary<IProgenitorReplayKey, IEvaluation>(progenitors);
            record.HandleModified = handelModifed;
            activeKey = key;
            return true;
        }

        /// <summary>
        /// Pairs the objects recorded under the key with the given ones: first those whose
        /// progenitor keys are equal, then each remaining recorded object with the given object of
        /// the same type in the same place of the same list (created with created, deleted with
        /// deleted, and modified with modified when the key's update asked for modified objects to
        /// be handled). A key with nothing recorded gives an empty map.
        /// </summary>
        public IDictionary<IEvaluation, IEvaluation> GetMap(string key, ICollection<IEvaluation> created, ICollection<IEvaluation> modified, ICollection<IEvaluation> deleted,
                                                            IDictionary<IProgenitorReplayKey, IEvaluation> progenitors,
                                                            IDictionary<ObjectId, ObjectId> auxiliaryMap)
        {
            var map = new Dictionary<IEvaluation, IEvaluation>();
            var record = Find(key);
            if (record == null)
                return map;

            if (progenitors != null)
            {
                foreach (var recorded in record.Progenitors)
                {
                    var match = progenitors.FirstOrDefault(p => p.Key != null && p.Key.Equals(recorded.Key));
                    if (match.Key != null && recorded.Value != null && match.Value != null && !map.ContainsKey(recorded.Value))
                        map[recorded.Value] = match.Value;
                }
            }

            AddPairs(map, record.Created, created);
            if (record.HandleModified)
                AddPairs(map, record.Modified, modified);
            AddPairs(map, record.Deleted, deleted);
            return map;
        }

        static void AddPairs(IDictionary<IEvaluation, IEvaluation> map, ICollection<IEvaluation> recorded, ICollection<IEvaluation> current)
        {
            if (current == null)
                return;
            var taken = new HashSet<IEvaluation>(map.Values);
            foreach (var group in recorded.Where(e => e != null && !map.ContainsKey(e)).GroupBy(e => e.GetType()))
            {
                var matches = current.Where(e => e != null && e.GetType() == group.Key && !taken.Contains(e)).ToList();
                int i = 0;
                foreach (var eval in group)
                {
                    if (i >= matches.Count)
                        break;
                    map[eval] = matches[i];
                    i++;
                }
            }
        }

        public ICollection<T> GetCreatedMasters<T>()
        {
            return Created.Select(e => Occurrence.GetMaster(e)).OfType<T>().Distinct().ToList();
        }

        /// <summary>
        /// The info's map pairs no auxiliary objects (GetMap leaves the auxiliary map as given), so
        /// there is none to leave out.
        /// </summary>
        public void IgnoreAuxiliary()
        {
        }

        /// <summary>
        /// Only the id and the keys are persisted, and a copy is made from them, so there is nothing
        /// to prepare.
        /// </summary>
        public void PreCopy()
        {
        }

        public string ToXml()
        {
            return string.Format("<{0} Id=\"{1}\" />", GetType().Name, Id);
        }
    }
}
