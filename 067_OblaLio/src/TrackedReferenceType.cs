using System;
using System.Runtime.CompilerServices;
using OblaLio;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	/// <summary>
	/// Indicates one external reference that is tracked bidirectionally.
	/// </summary>
	public abstract class TrackedReferenceType
	{

		/// <summary>
		/// Default constructor for derived types
		/// </summary>
		protected TrackedReferenceType()
		{
		}
	}

	/// <summary>
	/// Represents the connection between a particular TrackedReference and an object using it.
	/// </summary>
	public struct TrackedReference
	{
		/// <summary>
		/// Creates a TrackedReference composed of a reference
		/// and a TrackedReferenceType.
		/// </summary>
		/// <typeparam name="TTrackedReference">
		/// The TrackedReferenceType deriving type of this reference.
		/// This type is used an an index tag since we're filtering on the type.
		/// </typeparam>
		/// <param name="reference">The reference to a given object</param>
		public static TrackedReference Create<TTrackedReference>(BasicMoniker reference) where TTrackedReference : TrackedReferenceType
		{
			// The generic argument is recorded as a Type, so lookups can filter references by this
			// tag.
			return new TrackedReference(reference, typeof(TTrackedReference));
		}

		/// <summary>
		/// The constructor is private, so Create&lt;T&gt; is the only way in, and that keeps the
		/// tag type derived from TrackedReferenceType.
		/// </summary>
		private TrackedReference(BasicMoniker reference, Type referenceType)
		{
			this.reference = reference;
			this.referenceType = referenceType;
		}

		/// <summary>
		/// The TrackedReferenceType deriving type of this reference
		/// </summary>
		public Type ReferenceType
		{
			get
			{
				return referenceType;
			}
		}

		/// <summary>
		/// The TrackedReference object
		/// </summary>
		public BasicMoniker Reference
		{
			get
			{
				return reference;
			}
		}

		/// <summary>
		/// Both fields are readonly, so a copy of this struct can never drift apart from the
		/// original.
		/// </summary>
		private readonly BasicMoniker reference;
		private readonly Type referenceType;
	}
}
