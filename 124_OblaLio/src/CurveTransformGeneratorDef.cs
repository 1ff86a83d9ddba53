/*
 * Holds the settings of a curve transform generator and creates a CurveTransformGenerator
 * evaluation from them. The settings are whether orientation is kept and which guide faces are
 * referenced by moniker. Clone goes through the copy constructor. In serialization, GetObjectData
 * writes both fields under string keys and names the v1 type, and SetObjectData copies them back
 * from that v1 data.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class CurveTransformGeneratorDef : Definition, ICurveTransformGeneratorDef, ISerializable
    {
        private bool maintainOrientation;
        /// <summary>
        /// Stored as an array, and GuideFaceMonikers hands out this same array as its IList.
        /// </summary>
        private IMoniker<INominalFace>[] guideFaceMonikers;

        public CurveTransformGeneratorDef(IDefinition parent, bool maintainOrientation,
            IList<IMoniker<INominalFace>> guideFaceMonikers) :
            base(parent)
        {
            this.maintainOrientation = maintainOrientation;
            this.guideFaceMonikers = guideFaceMonikers.ToArray();
        }

        public bool MaintainOrientation
        {
            get { return maintainOrientation; }
        }

        public IList<IMoniker<INominalFace>> GuideFaceMonikers
        {
            get { return guideFaceMonikers; }
        }

        protected CurveTransformGeneratorDef(CurveTransformGeneratorDef other)
            : base(other)
        {
            // The copy takes the other definition's array reference, so both definitions share one
            // moniker array.
            guideFaceMonikers = other.guideFaceMonikers;
            maintainOrientation = other.maintainOrientation;
        }

        public new ICurveTransformGenerator GetEvaluation(IEvalContext context)
        {
            return (ICurveTransformGenerator)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new CurveTransformGenerator(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new CurveTransformGeneratorDef(this);
        }

#pragma warning disable 628 // Visibility disallows subclassing
        protected internal CurveTransformGeneratorDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // These keys match the v1 field names that SetObjectData reads, so keep them in step
            // when renaming either.
            info.AddValue("maintainOrientation", maintainOrientation);
            info.AddValue("guideFaceMonikers", guideFaceMonikers);
            DeserializationProxy.SetType(info, typeof(CurveTransformGeneratorDef_v1));
        }

        internal void SetObjectData(CurveTransformGeneratorDef_v1 data)
        {
            maintainOrientation = data.maintainOrientation;
            guideFaceMonikers = data.guideFaceMonikers;
        }
#pragma warning restore 628
    }
}
