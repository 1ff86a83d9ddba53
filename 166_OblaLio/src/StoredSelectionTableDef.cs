/*
 * Serializable definition of a stored-selection table, whose only own state is a Guid. It creates
 * StoredSelectionTable evaluations and clones through its copy constructor. On save it writes the
 * Guid and marks StoredSelectionTableDef_v1 as the type to read back with. On load that proxy
 * returns the Guid through SetObjectData.
 */
namespace OblaLio
{
    using System;
    using System.Runtime.Serialization;
    using OblaLio.Serialization;

    /// <summary>
    /// Represents the definition of a collection of <see cref="IStoredSelection"/> objects.
    /// </summary>
    [Serializable]
    public class StoredSelectionTableDef : Definition, IStoredSelectionTableDef
    {
        private Guid guid;

        public StoredSelectionTableDef(IEvalSpaceDef parent, Guid guid)
            : base(parent)
        {
            this.guid = guid;
        }

        /// <summary>
        /// Used by Clone; it copies the Guid along with whatever the base copy constructor carries.
        /// </summary>
        protected StoredSelectionTableDef(StoredSelectionTableDef other)
            : base(other)
        {
            this.guid = other.guid;
        }

        public IStoredSelectionTable GetEvaluation(IEvalContext context)
        {
            return (IStoredSelectionTable)base.GetEvaluation(context);
        }
        
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new StoredSelectionTable(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new StoredSelectionTableDef(this);
        }

        /// <summary>
        /// Leaves the Guid unset; SetObjectData fills it in from the proxy.
        /// </summary>
        protected internal StoredSelectionTableDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        #region Serialization Support

        ///<summary> For internal use only.</summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("guid", guid);
            // Tells deserialization to read this data through the versioned proxy class instead of
            // this type.
            DeserializationProxy.SetType(info, typeof(StoredSelectionTableDef_v1));
        }

        internal void SetObjectData(StoredSelectionTableDef_v1 data)
        {
            // Restores the Guid written under "guid" by GetObjectData.
            this.guid = data.guid;
        }
        #endregion

        public Guid Guid
        {
            get
            {
                return guid;
            }
        }
    }
}
