using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;

namespace OblaLio.Commands.ScriptObject.V1
{
    /// <summary>
    /// A command info that is not kept in the script (no name, not persisted with the script
    /// objects): the API commands fill it with what a command created, modified and deleted so
    /// their results can give those objects back.
    /// </summary>
    public class TempCommandInfo : ICommandInfo
    {
        List<IEvaluation> created = new List<IEvaluation>();
        List<IEvaluation> modified = new List<IEvaluation>();
        List<IEvaluation> deleted = new List<IEvaluation>();

        public Guid Id { get; } = Guid.NewGuid();

        public string Name { get; set; }

        public string TypeName => GetType().Name;

        public Type PersistType => GetType();

        public ICollection<IPersistedScriptObject> ReferencedObjects { get; } = new List<IPersistedScriptObject>();

        public ICollection<IEvaluation> Created => created;

        public ICollection<IEvaluation> Modified => modified;

        public ICollection<IEvaluation> Deleted => deleted;

        /// <summary>
        /// How many times the info was updated.
        /// </summary>
        public int UpdateState { get; private set; }

        public object Tag { get; set; }

        /// <summary>
        /// Takes the command's created, modified and deleted objects (a null list counts as none).
        /// A temp info keeps no progenitors.
        /// </summary>
        public void Update(ICollection<IEvaluation> created, ICollection<IEvaluation> modified, ICollection<IEvaluation> deleted,
            Dictionary<IEvaluation, HashSet<IEvaluation>> progenitors = null)
        {
            this.created = created?.ToList() ?? new List<IEvaluation>();
            this.modified = modified?.ToList() ?? new List<IEvaluation>();
            this.deleted = deleted?.ToList() ?? new List<IEvaluation>();
            UpdateState++;
        }

        /// <summary>
        /// Adds the objects not yet among the created ones; true when any was added.
        /// </summary>
        public bool AddToCreated(ICollection<IEvaluation> evals)
        {
            var added = evals.Where(e => !created.Contains(e)).ToList();
            created.AddRange(added);
            return added.Count > 0;
        }

        public ICollection<TEval> GetCreated<TEval>() where TEval : class, IEvaluation
        {
            return created.OfType<TEval>().ToList();
        }

        public ICollection<TEval> GetModified<TEval>() where TEval : class, IEvaluation
        {
            return modified.OfType<TEval>().ToList();
        }

        public ICollection<T> GetCreatedMasters<T>()
        {
            return created.Select(e => Occurrence.GetMaster(e)).OfType<T>().Distinct().ToList();
        }

        /// <summary>
        /// A temp info tracks only what Update and AddToCreated give it, so there is no auxiliary
        /// object to leave out.
        /// </summary>
        public void IgnoreAuxiliary()
        {
        }

        /// <summary>
        /// A temp info is not persisted with the script; its XML names only its type and id.
        /// </summary>
        public string ToXml()
        {
            return string.Format("<{0} Id=\"{1}\" />", TypeName, Id);
        }
    }
}
