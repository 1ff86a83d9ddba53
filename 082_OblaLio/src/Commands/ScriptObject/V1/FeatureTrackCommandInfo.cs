using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands.ScriptObject.V1
{
    /// <summary>
    /// The command info of a recorded block: it keeps, under the key of its last update, what the
    /// block's command created, modified and deleted, so a rerun's objects can be paired with the
    /// ones first recorded. Only its id and key are persisted; the tracked objects are live ones.
    /// </summary>
    [DataContract]
    public class FeatureTrackCommandInfo : IFeatureTrackCommandInfo
    {
        List<IEvaluation> created;
        List<IEvaluation> modified;
        List<IEvaluation> deleted;

        public FeatureTrackCommandInfo()
        {
            Id = Guid.NewGuid();
        }

        [DataMember]
        public Guid Id { get; private set; }

        /// <summary>
        /// The key the info was last updated under.
        /// </summary>
        [DataMember]
        public string Key { get; private set; }

        public Type PersistType => GetType();

        public ICollection<IPersistedScriptObject> ReferencedObjects { get; } = new List<IPersistedScriptObject>();

        public ICollection<IEvaluation> Created => created ?? (created = new List<IEvaluation>());

        public ICollection<IEvaluation> Modified => modified ?? (modified = new List<IEvaluation>());

        public ICollection<IEvaluation> Deleted => deleted ?? (deleted = new List<IEvaluation>());

        /// <summary>
        /// Takes the objects as created ones, none modified or deleted.
        /// </summary>
        public bool Update(string key, ICollection<IEvaluation> created)
        {
            return Update(key, created, new List<IEvaluation>(), new List<IEvaluation>(), false, null);
        }

        /// <summary>
        /// Takes the command's created, modified and deleted objects under the key (a null list
        /// counts as none). Objects the progenitors say to treat as created move from the modified
        /// to the created ones.
        /// </summary>
        public bool Update(string key, ICollection<IEvaluation> created, ICollection<IEvaluation> modified, ICollection<IEvaluation> deleted, bool fromUserDefined, IProgenitorInfo progenitors)
        {
            Key = key;
            this.created = created?.ToList() ?? new List<IEvaluation>();
            this.modified = modified?.ToList() ?? new List<IEvaluation>();
            this.deleted = deleted?.ToList() ?? new List<IEvaluation>();
            if (progenitors?.TreatModifyAsCreate != null)
            {
                foreach (var eval in progenitors.TreatModifyAsCreate.Where(e => this.modified.Contains(e)).ToList())
                {
                    this.modified.Remove(eval);
                    if (!this.created.Contains(eval))
                        this.created.Add(eval);
                }
            }
            return true;
        }

        /// <summary>
        /// Pairs each recorded object with the given object of the same type in the same place of
        /// the same list (created with created, modified with modified, deleted with deleted).
        /// </summary>
        public IDictionary<IEvaluation, IEvaluation> GetMap(ICollection<IEvaluation> created, ICollection<IEvaluation> modified, ICollection<IEvaluation> deleted,
                                                            IProgenitorMapContainer progenitors,
                                                            IDictionary<ObjectId, ObjectId> auxiliaryMap)
        {
            var map = new Dictionary<IEvaluation, IEvaluation>();
            AddPairs(map, Created, created);
            AddPairs(map, Modified, modified);
            AddPairs(map, Deleted, deleted);
            return map;
        }

        static void AddPairs(IDictionary<IEvaluation, IEvaluation> map, ICollection<IEvaluation> recorded, ICollection<IEvaluation> current)
        {
            if (current == null)
                return;
            foreach (var group in recorded.GroupBy(e => e.GetType()))
            {
                var matches = current.Where(e => e.GetType() == group.Key).ToList();
                int i = 0;
                foreach (var eval in group)
                {
                    if (i >= matches.Count)
                        break;
                    if (!map.ContainsKey(eval))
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

        public void ClearData()
        {
            Key = null;
            created = null;
            modified = null;
            deleted = null;
        }

        public string ToXml()
        {
            return string.Format("<{0} Id=\"{1}\" />", GetType().Name, Id);
        }
    }
}
