/*
 * Typed collection of OSRecord items whose members forward to the base List, with no ownership
 * tracking.
 */
namespace ZaltaVex.Licensing.v3
{
	using System;
	using ZaltaVex.Licensing.v4;

	[Serializable]
	internal sealed class OSRecordCollection: WithEventsCollection
	{
		public OSRecordCollection() { }

		public new OSRecord this[int index]
		{
			get { return this.List[index] as OSRecord; }
			set { this.List[index] = value; }
		}

		public int Add(OSRecord record)
		{
			// Returns the index at which the record was placed.
			return this.List.Add(record);
		}

		public void AddRange(OSRecord[] records)
		{
			// A null argument adds nothing and raises no error.
			if(records == null)
				return;
			foreach(var record in records)
				this.Add(record);
		}

		public void AddRange(OSRecordCollection records)
		{
			if(records == null)
				return;
			// Each record goes through Add one at a time, so the records are appended in order.
			foreach(OSRecord record in records)
				this.Add(record);
		}

		public void Insert(int index, OSRecord record)
		{
			this.List.Insert(index, record);
		}

		public void Remove(OSRecord record)
		{
			this.List.Remove(record);
		}

		public void CopyTo(OSRecord[] array, int index)
		{
			this.List.CopyTo(array, index);
		}

		public int IndexOf(OSRecord record)
		{
			return this.List.IndexOf(record);
		}

		public bool Contains(OSRecord record)
		{
			return this.List.Contains(record);
		}
	}
}
