using System.Collections.Generic;

namespace OblaLio
{
	/// <summary>
	/// Implementation of IEqualityComparer for ObjectIds
	/// </summary>
	public class ObjectIdComparer : IEqualityComparer<ObjectId>
	{
		/// <summary>
		/// The constructor is private, so the shared Instance is the only way to get this comparer.
		/// </summary>
		private ObjectIdComparer() {}

		/// <summary>
		/// Singleton
		/// </summary>
		public static readonly ObjectIdComparer Instance = new ObjectIdComparer();

		/// <summary>
		/// Implementation of Equals
		/// </summary>
		public bool Equals(ObjectId x, ObjectId y)
		{
			// Equality is whatever the ObjectId == operator defines, and the hash must agree with
			// it for dictionary lookups to work.
			return x == y;
		}

		/// <summary>
		/// Implementation of GetHashCode
		/// </summary>
		public int GetHashCode(ObjectId obj)
		{
			return obj.GetHashCode();
		}
	}
}
