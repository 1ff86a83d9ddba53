using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// An enumerable object which yields the wrappers which are in
    /// existence for a given carrier and context.
    /// </summary>
    /// <remarks>
    /// <para>Since wrappers are practically permanent in a running Application (they
    /// only die when their underlying definition is destroyed) we keep
    /// the overall context of the wrapper system free from any state
    /// value. Since we also generally want to avoid allowing a wrapper
    /// to observe another wrapper (only a definition can observe definitions)
    /// it becomes difficult for certain bookkeeping information maintained
    /// by wrappers to support dirty state: For example, the concept of
    /// "all wrappers for a definition" becomes troublesome to implement
    /// in a dirty-safe way when we require a non-observing system. For
    /// this purpose ActiveWrapperCollection is provided, a live collection
    /// that has the responsibility of observing definitions and returning
    /// their live wrappers.</para>
    /// </remarks>
    public class
        ActiveWrapperCollection<TParentDef, TWrapperDef, TWrapper> : OblaLio.Collections.ReadOnlyCollection<TWrapper>
        where TParentDef : class, IDefinition
        where TWrapperDef : class, IWrapperDef
        where TWrapper : class, IWrapper
    {
        private readonly IEvalContext context;
        private readonly WrapperDefBackReferenceTable<TParentDef, TWrapperDef> wrapperIdTable;

        public ActiveWrapperCollection(IEvalContext context,
            WrapperDefBackReferenceTable<TParentDef, TWrapperDef> wrapperIdTable)
        {
            this.context = context;
            this.wrapperIdTable = wrapperIdTable;
        }

        public override IEnumerator<TWrapper> GetEnumerator()
        {
            foreach (ObjectId<TWrapperDef> idRef in wrapperIdTable.Values)
            {
                // Entries whose def no longer resolves are skipped, so the count of items yielded
                // can fall below Count.
                TWrapperDef def = idRef.Resolve(context.Document);
                if (def == null)
                    continue;

                // If the evaluation is not a TWrapper, the yielded item is null.
                yield return context.GetEvaluation(def) as TWrapper;
            }
        }

        public override int Count
        {
            get
            {
                // This counts table entries, including stale ones that enumeration skips, so it
                // can exceed the number of items yielded.
                return wrapperIdTable.Count;
            }
        }

        public override bool Contains(TWrapper item)
        {
            if (item == null)
                return false;
            // Matching uses only the wrapper's id against stored def ids; a null item is never
            // contained.
            return wrapperIdTable.ContainsValue(new ObjectId<TWrapperDef>(item.Id));
        }
    }
}
