/*
 * Keeps a typed list of OSRecord objects on top of WithEventsCollection, with every member
 * forwarding to the base List. Nothing here overrides OnChanged, so records get no owner link and
 * the same record may be added more than once.
 */
using System;
using System.Security.Permissions;


namespace ZaltaVex.Licensing.v4 {
	[Serializable()]
	internal sealed class OSRecordCollection : WithEventsCollection {
		public OSRecordCollection() {
		}
		public OSRecord this[int index] {
			get {
				return List[index] as OSRecord;
			}
			set {
				List[index] = value;
			}
		}

		/// <summary>
		/// Passes back the position that List.Add reports for the new record.
		/// </summary>
		public int Add(OSRecord record) {
			return List.Add(record);
		}

		public void AddRange(OSRecord[] records) {
			// A null array leaves the list unchanged instead of throwing.
			if (records == null) return;
			foreach (OSRecord record in records) {
				Add (record);
			}
		}

		public void AddRange(OSRecordCollection records) {
			if (records == null) return;
			foreach (OSRecord record in records) {
				Add(record);
			}
		}

		public void Insert(int index,OSRecord record) {
			List.Insert(index, record);
		}

		public void Remove(OSRecord record) {
			List.Remove(record);
		}
		
		public void CopyTo(OSRecord[] array,int index) {
			List.CopyTo(array, index);
		}

		public int IndexOf(OSRecord record) {
			return List.IndexOf(record);
		}

		public bool Contains(OSRecord record) {
			return List.Contains(record);
		}
	}
}
