/*
 * Keeps a typed list of IPRange objects on top of WithEventsCollection, with every member
 * forwarding to the base List. OnChanged ties each added range to this collection through its
 * _collection field and clears that link when the range is removed, so a range belongs to one
 * collection at a time.
 */
using System;
using System.ComponentModel;

namespace ZaltaVex.Licensing.v4 {
	[Serializable()]
	internal sealed class IPRangeCollection : WithEventsCollection {
		public IPRangeCollection() {
		}
		public IPRange this[int index] {
			get {
				// Gives null when the stored item is not an IPRange.
				return List[index] as IPRange;
			}
			set {
				List[index] = value;
			}
		}

		protected override void OnChanged(CollectionEventArgs e) {
			IPRange r = (e.Element as IPRange);
			if (e.Action == CollectionChangeAction.Add) {
				// Adding a range that another collection already owns, or this one does, throws
				// NotSupportedException until that owner removes it.
				if (r._collection != null) throw new NotSupportedException();
				r._collection = this;
			} else if (e.Action == CollectionChangeAction.Remove) {
				r._collection = null;
			}
			base.OnChanged (e);
		}

		public void Add(IPRange range) {
			List.Add(range);
		}
		
		public void Insert(int index,IPRange range) {
			List.Insert(index, range);
		}

		public void Remove(IPRange range) {
			List.Remove(range);
		}
		
		public void CopyTo(IPRange[] array,int index) {
			List.CopyTo(array, index);
		}

		public int IndexOf(IPRange range) {
			return List.IndexOf(range);
		}

		public bool Contains(IPRange range) {
			return List.Contains(range);
		}
	}
}
