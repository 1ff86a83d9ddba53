using System;

namespace Preview
{
	/// <summary>
	/// Uniquely defines an Id for this version of this document.
	/// </summary>
	[Serializable]
	public struct PersistentId : IComparable<PersistentId>, IEquatable<PersistentId>
	{
		/// <summary>
		/// An empty PersistentId.
		/// </summary>
		public static readonly PersistentId Empty;

		private readonly Guid version;
		private readonly int id;

		/// <summary>
		/// Constructs an object Id from a <see cref="Guid"/> version and integer id.
		/// </summary>
		/// <param name="version">The version.</param>
		/// <param name="id">The id.</param>
		public PersistentId(Guid version, int id)
		{
			this.version = version;
			this.id = id;
		}
		/// <summary>
		/// Gets the <see cref="Guid"/> that identifies the version of the serialized counterpart
		/// for these items.
		/// </summary>
		public Guid Version
		{
			get { return version; }
		}

		/// <summary>
		/// The integer value for this id.
		/// </summary>
		public int Value
		{
			get { return id; }
		}

		/// <summary>
		/// Tests for equality. 
		/// </summary>
		/// <param name="first">The frist ObjectId.</param>
		/// <param name="second">The second ObjectId.</param>
		/// <returns>true if the ObjectIds are equal, false otherwise</returns>
		public static bool operator ==(PersistentId first, PersistentId second)
		{
			return first.version == second.version && first.id == second.id;
		}

		/// <summary>
		/// Tests for inequality.
		/// </summary>
		/// <param name="first">The frist ObjectId.</param>
		/// <param name="second">The second ObjectId.</param>
		/// <returns>true if the ObjectIds are not equal, false otherwise</returns>
		public static bool operator !=(PersistentId first, PersistentId second)
		{
			return !(first == second);
		}

		public int CompareTo(PersistentId other)
		{
			// Orders by version first and only then by id, so every id of one version sorts before
			// or after all ids of another version.
			int compares = version.CompareTo(other.version);
			if (compares == 0)
			{
				compares = id.CompareTo(other.id);
			}
			return compares;
		}

		/// <summary>
		/// Explicit, so it is reached only through IEquatable&lt;PersistentId&gt;, as generic
		/// collections do, and it skips the boxing that Equals(object) needs.
		/// </summary>
		bool IEquatable<PersistentId>.Equals(PersistentId other)
		{
			return this == other;
		}

		/// <summary>
		/// Tests for equality with another object.
		/// </summary>
		/// <param name="obj">Another object.</param>
		/// <returns>true if this object is equivalent to the other, false otherwise.</returns>
		public override bool Equals(object obj)
		{
			// Null or any other type gives false, never an exception.
			return obj is PersistentId && this == (PersistentId)obj;
		}
		/// <summary>
		/// Calculates a hash code for this object.
		/// </summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode()
		{
			// Equal ids always hash equal, matching ==. Id 7 under a given version hashes to
			// version.GetHashCode() ^ 7.
			return version.GetHashCode() ^ id.GetHashCode();
		}
		/// <summary>
		/// Converts a PersistentId to a string, suitable for user display or debugging.
		/// </summary>
		/// <returns>The string form.</returns>
		public override string ToString()
		{
			// The form is the version, a colon, then the id, with the id formatted in the current
			// culture.
			return string.Format("{0}:{1}", version, id);
		}
		/// <summary>
		/// Converts a PersistentId to a string with the provided format provider, suitable for 
		/// user display or debugging.
		/// </summary>
		/// <param name="formatProvider">The format provider.</param>
		/// <returns>The string form</returns>
		public string ToString(IFormatProvider formatProvider)
		{
			return string.Format(formatProvider, "{0}:{1}", version, id);
		}
	}
}
