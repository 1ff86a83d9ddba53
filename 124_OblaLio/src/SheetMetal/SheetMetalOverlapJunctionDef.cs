/*
 * Defines an overlap junction: a junction definition that keeps an overlap type next to the edge,
 * face, gap and proportion values held by the base definition. The constructor hands everything
 * else to the base, with the junction type fixed as Unknown and no scaling. Serialization writes
 * the base data first and then the overlap type. It then names SheetMetalOverlapJunctionDef_v1 as
 * the type to read back, and SetObjectData restores the overlap type from that type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.SheetMetal
{
    [Serializable]
    public class SheetMetalOverlapJunctionDef : SheetMetalJunctionDef, ISerializable
    {
        /// <summary>
        /// Kept apart from the base's junction type, which the constructor always passes as
        /// Unknown.
        /// </summary>
        private SheetMetalOverlapJunctionType overlapType;

        #region Overrides for ISheetMetalOverlapJunction
        public  ISheetMetalOverlapJunction GetEvaluation(IEvalContext context)
        {
            // The cast holds only if the base evaluation is an ISheetMetalOverlapJunction;
            // otherwise it throws InvalidCastException.
            return (ISheetMetalOverlapJunction)base.GetEvaluation(context);
        }
        #endregion Overrides for ISheetMetalOverlapJunction

        #region Serialization
        /// <summary>
        /// Deserialization constructor
        /// </summary>
        protected internal SheetMetalOverlapJunctionDef(IDeserializationProxy proxy)
            :base(proxy)
        {
            
        }
        
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Written after the base data, under the key "overlapType".
            info.AddValue("overlapType", overlapType);
            
            // Names the versioned data type that SetObjectData accepts when the stream is read
            // back.
            DeserializationProxy.SetType(info, typeof(SheetMetalOverlapJunctionDef_v1));
        }

        internal void SetObjectData(SheetMetalOverlapJunctionDef_v1 data)
        {
            // The stored value is cast back to SheetMetalOverlapJunctionType.
            overlapType = (SheetMetalOverlapJunctionType)data.overlapType;
        }
        #endregion Serialization


        #region Non-Interface Ctors
        /// <summary>
        /// Generic Junction creation, specify all values below
        /// </summary>
        public SheetMetalOverlapJunctionDef(IPartDef parent,
                                     ICollection<IMoniker<INominalEdge>> firstEdgeMonikers,
                                     ICollection<IMoniker<INominalEdge>> secondEdgeMonikers,
                                     ICollection<IMoniker<INominalFace>> faceMonikers,
                                     SheetMetalOverlapJunctionType overlapType,
                                     double? junctionGap,
                                     double? overlapProportion)
            : base(parent, firstEdgeMonikers, secondEdgeMonikers, faceMonikers, SheetMetalJunctionType.Unknown, junctionGap, overlapProportion, SheetMetalScalingOptions.None)
        {
            // Only the overlap type is kept here; all other values live in the base definition.
            this.overlapType = overlapType;
        }
        #endregion Non-Interface Ctors
    }
}
