/*
 * Defines a chamfer dimension that refers to one derived geometry item: it creates the
 * ChamferDimension evaluation, clones itself and serializes the item. The base DimensionDef is set
 * up with no tolerance. On serialization the base state is written first, then the item under the
 * key "itemOne", and ChamferDimensionDef_v1 is recorded as the type to deserialize through. That
 * type's data is applied later by SetObjectData, which restores the item.
 */
using System.Runtime.Serialization;
using OblaLio.Annotations;
using System;
using OblaLio.Serialization;

namespace OblaLio
{
        [Serializable]
        public class ChamferDimensionDef : DimensionDef, IChamferDimensionDef, ISerializable
        {
                private IDerivedGeometry itemOne;

                public ChamferDimensionDef(IDefinition parent, IDerivedGeometry itemA)
                        : base(parent, DimensionTolerance.None)
                {
                        this.itemOne = itemA;
                }

                /// <summary>
                /// Copy constructor used by Clone; the copy shares the same item reference.
                /// </summary>
                protected ChamferDimensionDef(ChamferDimensionDef other) : base(other)
                {
                        this.itemOne = other.itemOne;
                }

                /// <summary>
                /// Hides the base method and casts the base evaluation to IChamferDimension, which
                /// throws InvalidCastException if the context yields another evaluation type.
                /// </summary>
                public new IChamferDimension GetEvaluation(IEvalContext context)
                {
                        return (IChamferDimension)base.GetEvaluation(context);
                }
                
                public sealed override IEvaluation CreateEvaluation(IEvalContext context)
                {
                        return new ChamferDimension(context, this);
                }

                public sealed override IDefinition Clone()
                {
                        return new ChamferDimensionDef(this);
                }

                /// <summary>
                /// Only base state is restored here; itemOne stays unset until SetObjectData
                /// supplies it from ChamferDimensionDef_v1 data.
                /// </summary>
                protected internal ChamferDimensionDef(IDeserializationProxy proxy) : base(proxy)
                {
                }

                public void GetObjectData(SerializationInfo info, StreamingContext context)
                {
                        base.GetObjectData(info, context);
                        info.AddValue("itemOne", this.itemOne);
                        DeserializationProxy.SetType(info, typeof(ChamferDimensionDef_v1));
                }

                internal void SetObjectData(ChamferDimensionDef_v1 data)
                {
                        this.itemOne = data.itemOne;
                }

                public IDerivedGeometry ItemOne
                {
                        get
                        {
                                return this.itemOne;
                        }
                        set
                        {
                                // Returns early when the new value is the same reference or
                                // compares equal, so Backup runs only on a real change and always
                                // before the field is overwritten.
                                if (this.itemOne == value || this.itemOne != null && this.itemOne.Equals(value))
                                        return;
                                this.Backup();
                                this.itemOne = value;
                        }
                }
        }
}
