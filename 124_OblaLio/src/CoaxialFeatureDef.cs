/*
 * Defines a feature whose evaluation is a CoaxialFeature. The constructors hand the parent and the
 * faces, or the face monikers, to FeatureDef. CreateEvaluation builds the evaluation, and
 * GetEvaluation narrows the base result to ICoaxialFeature. Serialization writes the base data and
 * then passes CoaxialFeatureDef_v1 to DeserializationProxy.SetType.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class CoaxialFeatureDef : FeatureDef, ICoaxialFeatureDef,
       ISerializable
    {
        internal CoaxialFeatureDef(IPartDef parent, params INominalFace[] nominalFaces)
            : base(parent, nominalFaces)
        {
        }

        internal CoaxialFeatureDef(IPartDef parent,
            ICollection<IMoniker<INominalFace>> nominalFacesMonikers)
            : base(parent, nominalFacesMonikers)
        {
        }

        protected CoaxialFeatureDef(CoaxialFeatureDef other)
            : base(other)
        {
        }

        /// <summary>
        /// Hides the base GetEvaluation with a narrower return type; the cast throws
        /// InvalidCastException if the base result is not an ICoaxialFeature.
        /// </summary>
        public new ICoaxialFeature GetEvaluation(IEvalContext context)
        {
            return (ICoaxialFeature)base.GetEvaluation(context);
        }

        /// <summary>
        /// Sealed, so derived classes cannot change the evaluation type built here.
        /// </summary>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new CoaxialFeature(context, this);
        }


        public sealed override IDefinition Clone()
        {
            return new CoaxialFeatureDef(this);
        }

        #region SERIALIZATION

        protected internal CoaxialFeatureDef(IDeserializationProxy proxy) : base(proxy)
        {
        }

        public new void GetObjectData(SerializationInfo info,
            StreamingContext context)
        {
            base.GetObjectData(info, context);
            DeserializationProxy.SetType(info, typeof(CoaxialFeatureDef_v1));
        }

        internal void SetObjectData(CoaxialFeatureDef_v1 data)
        {
            // The data argument is never read; the only effect is this logger call.
            DefinitionLogger<CoaxialFeatureDef>.OnDefinitionEncountered();
        }
        #endregion
    }
}
