/*
 * Marks a body with a three-state cutter flag: true, false or unknown (null). Create maps each
 * flag value to one of three shared instances, and Clone goes through Create, so a clone is one of
 * those shared instances too. Serialization writes the flag under "isCutter" and names a versioned
 * data type, while SetObjectData reads nothing back from that data.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
	[Serializable]
	internal sealed class SrBodyCutterAttribute : IAttribute, ISerializable, IEquatable<SrBodyCutterAttribute>
	{
		static readonly SrBodyCutterAttribute Cutter = new SrBodyCutterAttribute(true);
		static readonly SrBodyCutterAttribute Normal = new SrBodyCutterAttribute(false);
		static readonly SrBodyCutterAttribute Null = new SrBodyCutterAttribute();

		/// <summary>
		/// Null when the flag is unknown; the parameterless constructor leaves it that way, so the
		/// Null instance matches what Create(null) returns.
		/// </summary>
		readonly bool? isCutter;

		SrBodyCutterAttribute()
		{
		}

		SrBodyCutterAttribute(bool? isCutter)
		{
			this.isCutter = isCutter;
		}

		public static SrBodyCutterAttribute Create(bool? isCutter)
		{
			if (!isCutter.HasValue)
				return Null;
			if (isCutter == true)
				return Cutter;
			return Normal;
		}

		public bool? IsCutter
		{
			get { return isCutter; }
		}

		public IAttribute Clone()
		{
			return Create(isCutter);
		}

		object ICloneable.Clone()
		{
			return Create(isCutter);
		}


		#region ISerializable Members

		internal SrBodyCutterAttribute(IDeserializationProxy proxy)
		{
			proxy.SetObjectData(this);
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("isCutter", isCutter);
			DeserializationProxy.SetType(info, typeof(SrBodyCutterAttribute_v1));
		}

		internal void SetObjectData(SrBodyCutterAttribute_v1 data)
		{
		}

		#endregion

		#region Equals
		public override string ToString()
		{
			return String.Format("isCutter={0}", isCutter);
		}

		public bool Equals(SrBodyCutterAttribute other)
		{
			// The cast makes this line use the overloaded == below, which returns false for a null
			// other before any field is read.
			if (other == (SrBodyCutterAttribute)null)
				return false;
			return isCutter == other.isCutter;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as SrBodyCutterAttribute);
		}

		public override int GetHashCode()
		{
			// Nullable GetHashCode gives 0 for an unknown flag, keeping hashes consistent with
			// Equals, which treats two unknown flags as equal.
			return isCutter.GetHashCode();
		}

		public static bool operator ==(SrBodyCutterAttribute first, SrBodyCutterAttribute second)
		{
			if (ReferenceEquals(first, second))
				return true;
			if (ReferenceEquals(first, null) || ReferenceEquals(second, null))
				return false;
			// Equal flags match even on distinct objects, and two unknown flags compare equal
			// because lifted == on bool? is true when neither has a value.
			return first.isCutter == second.isCutter;
		}

		public static bool operator !=(SrBodyCutterAttribute first, SrBodyCutterAttribute second)
		{
			return !(first == second);
		}
		#endregion
	}
}
