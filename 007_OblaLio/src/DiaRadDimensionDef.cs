/*
 * Holds the single derived-geometry item of a DiaRad dimension definition on top of DimensionDef,
 * and carries it through the copy constructors and versioned serialization. GetObjectData writes
 * the base state and itemA, then names DiaRadDimensionDef_v1 as the type to read back. On load,
 * the proxy constructor builds the base and SetObjectData copies itemA back from that data object.
 * Assignments through ItemA call Backup before replacing the field.
 */
using System;
using OblaLio.Serialization;
using System.Runtime.CompilerServices;
using OblaLio;
using System.Runtime.Serialization;

namespace OblaLio {
    [Serializable]
    public class DiaRadDimensionDef : DimensionDef, ISerializable, IDiaRadDimensionDef, IDimensionDef, IDefinition, ICloneable, IVersionedDefinition {
        /// <summary>
        /// Stays null after the proxy constructor until SetObjectData runs.
        /// </summary>
        private IDerivedGeometry itemA;

        protected internal DiaRadDimensionDef(IDeserializationProxy proxy) : base(proxy)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("itemA", this.itemA);
            DeserializationProxy.SetType(info, typeof(DiaRadDimensionDef_v1));
        }

        internal void SetObjectData(DiaRadDimensionDef_v1 data)
        {
            this.itemA = data.itemA;
        }

        public DiaRadDimensionDef(IDefinition parent, IDerivedGeometry itemA) : base(parent, DimensionTolerance.None)
        {
            this.itemA = itemA;
        }

        /// <summary>
        /// Copies from any IDiaRadDimensionDef through its ItemA property and attaches the copy to
        /// the given parent.
        /// </summary>
        public DiaRadDimensionDef(IDefinition parent, IDiaRadDimensionDef other) : base(parent, other)
        {
            this.itemA = other.ItemA;
        }

        protected DiaRadDimensionDef(DiaRadDimensionDef other) : base(other)
        {
            this.itemA = other.itemA;
        }

        public override IDefinition Clone()
        {
            throw Error.AbstractMemberException(this);
        }

        public IDiaRadDimension GetEvaluation(IEvalContext context)
        {
            // A base result that is not an IDiaRadDimension makes the cast throw
            // InvalidCastException; a null result passes through.
            return (IDiaRadDimension) base.GetEvaluation(context);
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            throw Error.AbstractMemberException(this);
        }

        public IDerivedGeometry ItemA
        {
            get
            {
                return this.itemA;
            }
            set
            {
                // Skips the same reference and any value the current item Equals, so a no-op
                // assignment takes no Backup; when the field is null, any non-null value is
                // assigned.
                if (!ReferenceEquals(this.itemA, value) && (ReferenceEquals(this.itemA, null) || !this.itemA.Equals(value)))
                {
                    base.Backup();
                    this.itemA = value;
                }
            }
        }
    }
}
