#pragma warning disable 1591
#if DOCUMENT_INTERNAL
#pragma warning disable 1573
#endif

#region Using directives

using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;
using System.Security.Permissions;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Collections;


#endregion

namespace OblaLio.Annotations
{
    #region Abstract AnnotationLeaderPointDef

    /// <summary>
    /// Provides an abstract base class for definitions more specific than <see cref="IAnnotationLeaderPointDef"/>.<br/>
    /// Implementations track their start and end points.
    /// </summary>
    [Serializable]
    public abstract class AnnotationLeaderPointDef : Definition, IAnnotationLeaderPointDef
    {
        /// <summary>
        /// Determines whether the objects being pointed at are the same.
        /// </summary>
        /// <param name="other">The AnnotatationLeaderPoints to be compared.</param>
        /// <returns>Returns true if the objects are the same.</returns>
        public abstract bool EqualAttachments(IAnnotationLeaderPointDef other);

        /// <summary>
        /// Constructs a definition of an anonymous <see cref="IAnnotationLeaderPoint"/>.
        /// </summary>
        /// <param name="parent">Parent of the new point.</param>
        public AnnotationLeaderPointDef(IDefinition parent) : base(parent)
        { }

        /// <summary>
        /// Copies the given point leader.
        /// </summary>
        /// <param name="other">AnnotationLeaderPointDef to be copied.</param>
        protected AnnotationLeaderPointDef(AnnotationLeaderPointDef other) : base(other)
        { }

        /// <summary>
        /// Gets the leader point evaluated from this definition.
        /// </summary>
        /// <param name="context">An evaluation context.</param>
        /// <returns>The evaluated leader point.</returns>
        public IAnnotationLeaderPoint GetEvaluation (IEvalContext context)
        {
            return (IAnnotationLeaderPoint)base.GetEvaluation(context);
        }

        #region Serialization

        /// <summary>
        /// Initializes a new instance of the <see cref="AnnotationLeaderPointDef"/> class from serialized data.
        /// </summary>
        /// <param name="proxy">Deserialization proxy.</param>
        /// <remarks> Required on all serializable objects. </remarks>
        protected internal AnnotationLeaderPointDef(IDeserializationProxy proxy) : base(proxy)
        { }

        /// <summary>
        /// Serializes fields to SerializationInfo structure.
        /// </summary>
        /// <param name="info">SerializationInfo structure.</param>
        /// <param name="context">StreamingContext structure.</param>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            DeserializationProxy.SetType(info, typeof(AnnotationLeaderPointDef_v1));
        }

        internal void SetObjectData(AnnotationLeaderPointDef_v1 data)
        {
        }

        #endregion Serialization
    }

    #endregion Abstract AnnotationLeaderPointDef
}
