/*
 * Stores the blend radius of an edge treatment on a nominal edge and creates EdgeTreatment
 * evaluations over itself. Clone copies the radius through the copy constructor. It is written
 * under "blendRadius" with the EdgeTreatmentDef_v1 type tag and read back by SetObjectData.
 */
using System;
using System.Runtime.Serialization;
using OblaLio;
using OblaLio.Geometry;
namespace OblaLio
{
    [Serializable]
    public class EdgeTreatmentDef : WrapperDef, ISerializable, IEdgeTreatmentDef, IWrapperDef, IDefinition, ICloneable
    {
        private double blendRadius;
        /// <summary>
        /// The radius is not set here; SetObjectData supplies it from the v1 data.
        /// </summary>
        protected internal EdgeTreatmentDef(OblaLio.Serialization.IDeserializationProxy proxy)
            : base(proxy)
        {
        }
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("blendRadius", blendRadius);
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.EdgeTreatmentDef_v1));
        }
        internal void SetObjectData(OblaLio.Serialization.EdgeTreatmentDef_v1 data)
        {
            blendRadius = data.blendRadius;
        }

        public EdgeTreatmentDef(IPartDef parent, INominalEdgeDef subject)
            : base(parent, subject)
        {
        }

        protected EdgeTreatmentDef(EdgeTreatmentDef other)
            : base(other)
        {
            blendRadius = other.blendRadius;
        }
        public IEdgeTreatment GetEvaluation(IEvalContext context)
        {
            return (IEdgeTreatment)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new EdgeTreatment(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new EdgeTreatmentDef(this);
        }

        public double BlendRadius
        {
            get
            {
                return blendRadius;
            }
            set
            {
                // Unlike the exact check in ChamferInfoDef, equality here uses
                // Accuracy.EqualLengths. A new value that counts as an equal length is dropped
                // without calling Backup, and the old radius is kept.
                if (Accuracy.EqualLengths(value, blendRadius))
                {
                    return;
                }
                Backup();
                blendRadius = value;
            }
        }
    }
}
