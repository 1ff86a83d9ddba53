/*
 * Keeps a map from int uid to object and its inverse in step, so lookups work from either side;
 * Remove takes the object and drops both entries.
 */
namespace DraveVia
{
	using System.Collections.Generic;

	internal class TwoWayDict
	{
		public void Add(int uid, object obj)
		{
			// Dictionary.Add throws on a repeated uid or a repeated object.
			this.uidToObject.Add(uid, obj);
			this.objectToUid.Add(obj, uid);
		}

		public bool Remove(object obj)
		{
			int uid;

			if (this.objectToUid.TryGetValue(obj, out uid))
			{
				this.uidToObject.Remove(uid);
				this.objectToUid.Remove(obj);
				return true;
			}

			return false;
		}

		public bool TryGetValue(int uid, out object obj)
		{
			return this.uidToObject.TryGetValue(uid, out obj);
		}

		public bool TryGetValue(object obj, out int uid)
		{
			return this.objectToUid.TryGetValue(obj, out uid);
		}

		private Dictionary<int, object> uidToObject = new Dictionary<int, object>();
		private Dictionary<object, int> objectToUid = new Dictionary<object, int>();
	}
}
