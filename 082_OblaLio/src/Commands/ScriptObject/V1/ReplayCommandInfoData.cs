using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.UserInterface;

namespace OblaLio.Commands.ScriptObject.V1
{
    /// <summary>
    /// What a replay command info holds for one key: the objects the command created, modified and
    /// deleted when it was updated under that key, and the progenitors it was given. Only the key
    /// is persisted; the objects are live ones.
    /// </summary>
    [DataContract]
    public class ReplayCommandInfoData
    {
        List<IEvaluation> created;
        List<IEvaluation> modified;
        List<IEvaluation> deleted;
        IDictionary<IProgenitorReplayKey, IEvaluation> progenitors;

        public ReplayCommandInfoData(string key)
        {
            Key = key;
        }

        [DataMember]
        public string Key { get; private set; }

        public List<IEvaluation> Created
        {
            get => created ?? (created = new List<IEvaluation>());
            set => created = value;
        }

        public List<IEvaluation> Modified
        {
            get => modified ?? (modified = new List<IEvaluation>());
            set => modified = value;
        }

        public List<IEvaluation> Deleted
        {
            get => deleted ?? (deleted = new List<IEvaluation>());
            set => deleted = value;
        }

        public IDictionary<IProgenitorReplayKey, IEvaluation> Progenitors
        {
            get => progenitors ?? (progenitors = new Dictionary<IProgenitorReplayKey, IEvaluation>());
            set => progenitors = value;
        }

        /// <summary>
        /// Whether the update asked for the modified objects to be handled, so that they are
        /// paired as well when the map is made.
        /// </summary>
        public bool HandleModified { get; set; }
    }
}
