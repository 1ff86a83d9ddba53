/*
 * Defines an arc length dimension that holds an IDerivedGeometry in itemA and a boolean in bitA,
 * and builds ArcLengthDimension evaluations from itself. Clone goes through the protected copy
 * constructor. GetObjectData writes both fields after the base data and names
 * ArcLengthDimensionDef_v1 as the serialized type. SetObjectData takes its values from an
 * ArcLengthDimensionDef_v1 object. Both property setters call Backup only when the stored value
 * actually changes, and always before they overwrite the field.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class ArcLengthDimensionDef : DimensionDef, OblaLio.IArcLengthDimensionDef, OblaLio.IDimensionDef, OblaLio.IDefinition, ICloneable, IVersionedDefinition, ISerializable
    {
        private IDerivedGeometry itemA;
        private bool bitA;

        public ArcLengthDimensionDef(IDefinition parent, IDerivedGeometry itemA, bool bitA)
          : base(parent, DimensionTolerance.None)
        {
            this.itemA = itemA;
            this.bitA = bitA;
        }

        /// <summary>
        /// Copies the field references, so a clone shares the same itemA object with its source.
        /// </summary>
        protected ArcLengthDimensionDef(ArcLengthDimensionDef other)
          : base((DimensionDef)other)
        {
            this.itemA = other.itemA;
            this.bitA = other.bitA;
        }

        public IArcLengthDimension GetEvaluation(IEvalContext context)
        {
            // The cast throws InvalidCastException if the base returns an evaluation that is not
            // an IArcLengthDimension.
            return (IArcLengthDimension)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new ArcLengthDimension(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new ArcLengthDimensionDef(this);
        }

        /// <summary>
        /// Leaves itemA and bitA at their defaults until SetObjectData copies them from the
        /// ArcLengthDimensionDef_v1 data.
        /// </summary>
        protected internal ArcLengthDimensionDef(IDeserializationProxy proxy)
          : base(proxy)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("itemA", (object)this.itemA);
            info.AddValue("bitA", this.bitA);
            DeserializationProxy.SetType(info, typeof(ArcLengthDimensionDef_v1));
        }

        internal void SetObjectData(ArcLengthDimensionDef_v1 data)
        {
            this.itemA = data.itemA;
            this.bitA = data.bitA;
        }

        public bool BitA
        {
            get
            {
                return this.bitA;
            }
            set
            {
                if (this.bitA == value)
                    return;
                this.Backup();
                this.bitA = value;
            }
        }

        public IDerivedGeometry ItemA
        {
            get
            {
                return this.itemA;
            }
            set
            {
                // A null itemA with a non-null value fails both tests and is assigned; Equals runs
                // only when itemA is non-null, so it can never be called on null.
                if (this.itemA == value || this.itemA != null && this.itemA.Equals(value))
                    return;
                this.Backup();
                this.itemA = value;
            }
        }
    }
}
