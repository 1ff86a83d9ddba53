/*
 * Holds the stored left and right setbacks of one chamfer and creates ChamferInfo evaluations over
 * itself. Clone copies both values through the protected copy constructor. Serialization writes
 * them under the keys "distance" and "rightDistance" with the ChamferInfoDef_v1 type tag, and
 * SetObjectData reads them back from that data. The right value is stored exactly as given, and
 * ChamferInfo decides from it whether the chamfer is symmetric.
 */
using System;
using OblaLio.Serialization;
using System.Runtime.Serialization;
namespace OblaLio
{
    [Serializable]
    public class ChamferInfoDef : WrapperDef, IChamferInfoDef, IWrapperDef, IDefinition, ICloneable, ISerializable
    {
        private double leftSetback;
        /// <summary>
        /// ChamferInfo treats a value of 0, a negative value, or one equal to leftSetback here as a
        /// symmetric chamfer.
        /// </summary>
        private double rightSetback;
        public ChamferInfoDef(IPartDef parent, INominalFaceDef subject) : base(parent, subject)
        {
        }
        protected ChamferInfoDef(ChamferInfoDef other) : base(other)
        {
            this.leftSetback = other.leftSetback;
            this.rightSetback = other.rightSetback;
        }
        public IChamferInfo GetEvaluation(IEvalContext context)
        {
            return (IChamferInfo)base.GetEvaluation(context);
        }
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new ChamferInfo(context, this);
        }
        public sealed override IDefinition Clone()
        {
            return new ChamferInfoDef(this);
        }
        /// <summary>
        /// No setbacks are set here; SetObjectData fills them in from the v1 data.
        /// </summary>
        protected internal ChamferInfoDef(IDeserializationProxy proxy) : base(proxy)
        {
        }
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("distance", this.leftSetback);
            info.AddValue("rightDistance", this.rightSetback);
            DeserializationProxy.SetType(info, typeof(ChamferInfoDef_v1));
        }
        internal void SetObjectData(ChamferInfoDef_v1 data)
        {
            this.leftSetback = data.distance;
            this.rightSetback = data.rightDistance;
        }
        public double LeftSetback
        {
            get
            {
                return this.leftSetback;
            }
            set
            {
                // The comparison is exact, so writing the same value returns before Backup. Any
                // different value, however close, calls Backup before the field changes.
                if (value == this.leftSetback)
                {
                    return;
                }
                base.Backup();
                this.leftSetback = value;
            }
        }
        public double RightSetback
        {
            get
            {
                return this.rightSetback;
            }
            set
            {
                // The same exact check applies here, so setting 0 over a stored 0 makes no Backup
                // call.
                if (value == this.rightSetback)
                {
                    return;
                }
                base.Backup();
                this.rightSetback = value;
            }
        }
    }
}
