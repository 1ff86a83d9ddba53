/*
 * Base for typed selections that step through a list of items from a fixed start index and also
 * act as their own IEnumerator. Items flattens the items from index onward into document objects
 * and caches the result.
 */
using System.Collections;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public abstract class TypedSelection<TItem, TList> : Selection, IEnumerator
        where TItem : ISelectionItemBase
        where TList : ITypedSelection<TItem, TList>
    {
        protected readonly int index;
        protected IList<TItem> list;

        private int _enumeratorIndex;
        private ICollection<IDocObject> _docObjects;

        protected TypedSelection(IList<TItem> list, int index)
        {
            this.index = index;
            this.list = list;
            // The enumerator starts one before index so the first MoveNext lands on Head; Reset
            // and Dispose restore this same position.
            this._enumeratorIndex = this.index - 1;
        }

        public abstract TList Tail { get; }

        public TItem Head => list[index];

        public virtual void Dispose()
        {
            _enumeratorIndex = index - 1;
        }

        public virtual bool MoveNext()
        {
            _enumeratorIndex++;
            return _enumeratorIndex < list.Count;
        }

        public virtual void Reset()
        {
            _enumeratorIndex = index - 1;
        }

        public TItem Current => list[_enumeratorIndex];

        object IEnumerator.Current => Current;

        public override ICollection<IDocObject> Items
        {
            get
            {
                // Built once on first read, so later changes to list are not reflected in the
                // cached collection.
                if (_docObjects != null)
                    return _docObjects;

                _docObjects = new List<IDocObject>();
                for (var i = index; i < list.Count; i++)
                {
                    var item = list[i];
                    // A single item adds its Object, a list item adds its Objects through
                    // AddUnique, and items of any other kind, including null, are skipped.
                    switch (item)
                    {
                        case ISelectionItem selectionItem:
                            _docObjects.Add(selectionItem.Object);
                            break;
                        case ISelectionListItem listItem:
                            _docObjects.AddUnique(listItem.Objects);
                            break;
                    }
                }
                return _docObjects;
            }
            protected set { }
        }
    }
}
