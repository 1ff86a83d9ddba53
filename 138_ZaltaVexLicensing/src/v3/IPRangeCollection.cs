/*
 * Keeps IPRange items in a typed list and records which collection owns each range. Its typed
 * members pass straight through to the base List. OnChanged sets a range's owner field when it is
 * added and clears it when it is removed, so a range can belong to only one collection at a time.
 */
namespace ZaltaVex.Licensing.v3
{
	using System;
	using System.ComponentModel;
	using ZaltaVex.Licensing.v4;

	[Serializable]
	internal sealed class IPRangeCollection: WithEventsCollection
	{
		public IPRangeCollection() { }

		public new IPRange this[int index]
		{
			// The "as" cast yields null if the stored element is not an IPRange.
			get { return this.List[index] as IPRange; }
			set { this.List[index] = value; }
		}

		protected override void OnChanged(v4.CollectionEventArgs e)
		{
			var range = e.Element as IPRange;
			if(e.Action == CollectionChangeAction.Add)
			{
				// Any range that already has an owner, including this collection, is rejected.
				if(range._collection != null)
					throw new NotSupportedException();
				range._collection = this;
			}
			else if(e.Action == CollectionChangeAction.Remove)
				range._collection = null;
			// Base handling runs only after the owner field has been updated.
			base.OnChanged(e);
		}

		public void Add(IPRange range)
		{
			this.List.Add(range);
		}

		public void Insert(int index, IPRange range)
		{
			this.List.Insert(index, range);
		}

		public void Remove(IPRange range)
		{
			this.List.Remove(range);
		}

		public void CopyTo(IPRange[] array, int index)
		{
			this.List.CopyTo(array, index);
		}

		public int IndexOf(IPRange range)
		{
			return this.List.IndexOf(range);
		}

		public bool Contains(IPRange range)
		{
			return this.List.Contains(range);
		}
	}
}
