/*
 * Defines a base ordinate dimension by a derived geometry item and an alignment direction, built
 * on OrdinateDimensionDef. Both property setters return early when the value is unchanged and call
 * Backup before writing, so a no-op assignment leaves no backup behind. Serialization writes the
 * two fields and records the v1 proxy type, whose data SetObjectData later copies into an instance
 * made by the proxy constructor.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class BaseOrdinateDimensionDef :
        OrdinateDimensionDef, IBaseOrdinateDimensionDef, IOrdinateDimensionDef, ISerializable
    {
        private IDerivedGeometry itemA;
        /// <summary>
        /// Held as an ExtensibleEnum so that HasValidAlignmentDirection can report a stored value
        /// flagged by HasUnknownValue.
        /// </summary>
        private ExtensibleEnum<AlignmentDirection> alignmentDirection;

        public BaseOrdinateDimensionDef(IDefinition parent, IDerivedGeometry itemA, AlignmentDirection alignmentDirection)
            : base(parent)
        {
            this.itemA = itemA;
            this.alignmentDirection = (ExtensibleEnum<AlignmentDirection>)alignmentDirection;
        }

        /// <summary>
        /// Leaves itemA and alignmentDirection unset; SetObjectData fills them from the v1 data
        /// afterwards.
        /// </summary>
        protected internal BaseOrdinateDimensionDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        protected BaseOrdinateDimensionDef(BaseOrdinateDimensionDef other)
            : base(other)
        {
            // The geometry reference is shared with the source, not duplicated.
            this.itemA = other.itemA;
            this.alignmentDirection = other.alignmentDirection;
        }

        new public IBaseOrdinateDimension GetEvaluation(IEvalContext context)
        {
            // Casts through object so that the evaluation made by CreateEvaluation below can be
            // returned as IBaseOrdinateDimension.
            return (IBaseOrdinateDimension)(object)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new BaseOrdinateDimension(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new BaseOrdinateDimensionDef(this);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("itemA", this.itemA);
            info.AddValue("alignmentDirection", this.alignmentDirection);
            // Records the v1 proxy type, so loading goes through
            // Serialization.BaseOrdinateDimensionDef_v1 and then SetObjectData.
            DeserializationProxy.SetType(info, typeof(Serialization.BaseOrdinateDimensionDef_v1));
        }

        internal void SetObjectData(Serialization.BaseOrdinateDimensionDef_v1 data)
        {
            this.itemA = data.itemA;
            this.alignmentDirection = data.alignmentDirection;
        }

        [Category("Geometry")]
        public bool HasValidAlignmentDirection
        {
            get
            {
                if (this.alignmentDirection.HasUnknownValue)
                    return false;
                else
                    return true;
            }
        }

        [Category("Geometry")]
        public AlignmentDirection AlignmentDirection
        {
            get { return this.alignmentDirection; }
            set 
            { 
                if (this.alignmentDirection == value)
                    return;

                this.Backup();
                this.alignmentDirection = (ExtensibleEnum<AlignmentDirection>)value; 
            }
        }

        [Browsable(false)]
        public IDerivedGeometry ItemA
        {
            get { return this.itemA; }
            set
            {
                // The value counts as unchanged when it is the same reference or the current item
                // reports Equals. When the current item is null and the value is not, the check
                // falls through and the value is assigned.
                if (this.itemA == value || (this.itemA != null && this.itemA.Equals(value)))
                    return;

                this.Backup();
                this.itemA = value;
            }
        }
    }
}
