/*
 * Wraps a three-state auto-update flag (true, false or null) as an immutable attribute. Create
 * hands out one of three shared instances, and Clone goes through Create, so a clone is the same
 * shared object rather than a new one. Equality, hashing and the == operator all compare the flag
 * value, so separately built instances with the same flag compare equal. Serialization writes the
 * flag under the key autoUpdate and names AutoUpdateAttribute_v1 as the type to deserialize
 * through.
 */
using OblaLio.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio
{
	[Serializable]
	public sealed class AutoUpdateAttribute : IAttribute, ICloneable<IAttribute>, ICloneable, ISerializable, IEquatable<AutoUpdateAttribute>
	{
        private static readonly AutoUpdateAttribute AutoUpdateEnabled = new AutoUpdateAttribute(true);
        private static readonly AutoUpdateAttribute AutoUpdateDisabled = new AutoUpdateAttribute(false);
        private static readonly AutoUpdateAttribute NullAutoUpdate = new AutoUpdateAttribute();

        /// <summary>
        /// Null is a third state, distinct from false, with its own shared instance.
        /// </summary>
        private readonly bool? autoUpdate;

		internal AutoUpdateAttribute(IDeserializationProxy proxy)
		{
			proxy.SetObjectData(this);
		}

		private AutoUpdateAttribute()
		{ }

		private AutoUpdateAttribute(bool? autoUpdate)
		{
			this.autoUpdate = autoUpdate;
		}

		public bool? AutoUpdate
        {
            get { return autoUpdate; }
        }

        /// <summary>
        /// true, false and null each map to one fixed instance, so callers can compare results by
        /// reference as well as by value.
        /// </summary>
        public static AutoUpdateAttribute Create(bool? autoUpdate)
        {
            if (!autoUpdate.HasValue)
                return NullAutoUpdate;

            return autoUpdate.Value ? AutoUpdateEnabled : AutoUpdateDisabled;
        }

		#region IAttribute Members

		public IAttribute Clone()
		{
			return Create(autoUpdate);
		}

		#endregion

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return Create(autoUpdate);
		}

        #endregion

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("autoUpdate", autoUpdate);
			DeserializationProxy.SetType(info, typeof(AutoUpdateAttribute_v1));
		}

		internal void SetObjectData(AutoUpdateAttribute_v1 data)
		{}

		#endregion

		public override string ToString()
		{
			return string.Format("{0} = {1}", "autoUpdate", autoUpdate);
		}

        #region IEquatable<AutoUpdateAttribute> Members

        public bool Equals(AutoUpdateAttribute other)
        {
            if (other == null)
                return false;

            return (autoUpdate == other.autoUpdate);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AutoUpdateAttribute);
        }

        /// <summary>
        /// A null flag hashes to 0, as Nullable does, so it agrees with Equals for the null state.
        /// </summary>
        public override int GetHashCode()
        {
            return autoUpdate.GetHashCode();
        }

        /// <summary>
        /// Handles null on either side: two nulls are equal, a single null is not, and otherwise
        /// the flags are compared.
        /// </summary>
        public static bool operator ==(AutoUpdateAttribute first, AutoUpdateAttribute second)
        {
            if (ReferenceEquals(first, second))
                return true;

            if ((object)first == null || (object)second == null)
                return false;

            return first.autoUpdate == second.autoUpdate;
        }

        public static bool operator !=(AutoUpdateAttribute first, AutoUpdateAttribute second)
        {
            return !(first == second);
        }

        #endregion
    }
}
