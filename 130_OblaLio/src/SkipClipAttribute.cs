/*
 * Defines a stateless marker attribute held as one shared instance: the constructor is private,
 * and both Clone methods return that instance instead of copying. Serialization records only a
 * versioned data type, so a deserialized object has no fields to restore.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
	[Serializable]
	public sealed class SkipClipAttribute : IAttribute, ISerializable, IEquatable<SkipClipAttribute>
	{
		static SkipClipAttribute instance = new SkipClipAttribute();

		public static SkipClipAttribute Instance
		{
			get { return instance; }
		}

		SkipClipAttribute()
		{
		}

		public IAttribute Clone()
		{
			return instance;
		}

		object ICloneable.Clone()
		{
			return instance;
		}


		#region ISerializable Members

		internal SkipClipAttribute(IDeserializationProxy proxy)
		{
			proxy.SetObjectData(this);
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			DeserializationProxy.SetType(info, typeof(SkipClipAttribute_v1));
		}

		internal void SetObjectData(SkipClipAttribute_v1 data)
		{
		}

		#endregion

		#region Equals

		public bool Equals(SkipClipAttribute other)
		{
			// Any non-null SkipClipAttribute counts as equal because the type carries no state,
			// which is why GetHashCode can return a constant 0.
			return other != null;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			if (obj.GetType() != typeof(SkipClipAttribute)) return false;
			return Equals((SkipClipAttribute)obj);
		}

		public override int GetHashCode()
		{
			return 0;
		}

		public static bool operator ==(SkipClipAttribute first, SkipClipAttribute second)
		{
			// Unlike Equals, == compares references only, so it is true just for two references to
			// the same object or two nulls.
			return ReferenceEquals(first, second);
		}

		public static bool operator !=(SkipClipAttribute first, SkipClipAttribute second)
		{
			return !(first == second);
		}

		#endregion
	}
}
