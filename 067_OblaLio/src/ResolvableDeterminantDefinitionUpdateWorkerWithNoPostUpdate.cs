using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// ResolvableDeterminantDefinitionUpdateWorker with no post update, such as for text caching
    /// </summary>
    public abstract class ResolvableDeterminantDefinitionUpdateWorkerWithNoPostUpdate : ResolvableDeterminantDefinitionUpdateWorker
    {
        /// <summary>
        /// Only passes the key on; subclasses supply the update itself.
        /// </summary>
        protected ResolvableDeterminantDefinitionUpdateWorkerWithNoPostUpdate(DefinitionUpdateWorkerKey key) : base(key)
        {
        }

        /// <summary>
        /// Intentionally empty: these workers finish all their work in Update.
        /// </summary>
        public override void PostUpdate(Document doc, IEnumerable<IDefinitionWithUpdate> defs)
        {
        }
    }
}
