using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// A sample LineStyleId that simply wraps an ObjectId.
    /// </summary>
    [Serializable]
    public class CustomLineStyleId : LineStyleId, ISerializable
    {
        ObjectId id;

        /// <summary>
        /// Constructs a new CustomLineStyleId.
        /// </summary>
        protected CustomLineStyleId()
        {
        }

        /// <summary>
        /// Constructs a new CustomLineStyleId.
        /// </summary>
        /// <param name="id"></param>
        public CustomLineStyleId(ObjectId id)
        {
            this.id = id;
        }

        /// <summary>
        /// Gets whether this is equal to another object.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            CustomLineStyleId other = obj as CustomLineStyleId;
            if (other == null)
                return false;
            // Equality depends only on the wrapped id.
            return id == other.id;
        }

        /// <summary>
        /// Gets the hash code for this CustomLineStyleId.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash comes from the base implementation rather than from id.
            return base.GetHashCode();
        }

        /// <summary>
        /// Provides a fallback custom line style ID for this ID.
        /// </summary>
        public override bool TryGetFallbackLineStyleId(out LineStyleId fallback)
        {
            // There is never a fallback; this always fails.
            return TryGetHelper.Failed(out fallback);
        }


        #region Serialization

        /// <summary>
        /// id stays at its default value here and is set afterwards through SetObjectData.
        /// </summary>
        protected internal CustomLineStyleId(IDeserializationProxy proxy)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("id", id);
            DeserializationProxy.SetType(info, typeof(CustomLineStyleId_v1));
        }

        internal void SetObjectData(CustomLineStyleId_v1 data)
        {
            this.id = data.id;
        }

        #endregion
    }
}
