using System;
using System.Xml.Serialization;
using OblaLio.Geometry;
namespace OblaLio.Annotations
{
    /// <summary>
    /// Concrete implementation of an evaluated annotation on a datum frame.
    /// </summary>
    [Serializable]
    [XmlType(IncludeInSchema = true)]
    internal class AnnotationOnDatumFrame : AnnotationOnPlaneFrame, IAnnotationOnDatumFrame
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AnnotationOnDatumFrame"/> class.
        /// </summary>
        /// <param name="datum">The <see cref="IDatum"/> object that this evaluation is on.</param>
        /// <param name="localFrame">The local <see cref="IFrame"/>defining the local coordinate system 
        /// for this evaluation relative to the owning datum.</param>
        protected AnnotationOnDatumFrame(IDatum datum, IFrame localFrame) : base(datum, localFrame)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnnotationOnDatumFrame"/> class.
        /// </summary>
        /// <param name="datumMoniker">Moniker of the <see cref="IDatum"/> object that this evaluation is on.</param>
        /// <param name="localFrame">The local <see cref="IFrame"/>defining the local coordinate system 
        /// for this evaluation relative to the owning datum.</param>
        internal AnnotationOnDatumFrame(IMoniker<IDatum> datumMoniker, IFrame localFrame)
            : base(((IMoniker)datumMoniker).ConvertToTypedMoniker<IPlanarEvaluation>(), localFrame)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnnotationOnDatumFrame"/> class.
        /// </summary>
        /// <param name="other">The instance to copy.</param>
        protected AnnotationOnDatumFrame(AnnotationOnDatumFrame other) : base(other)
        {
            // nothing to do here.
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnnotationOnDatumFrame"/> class.
        /// </summary>
        /// <remarks>
        /// Used by serialization and selection event args.
        /// </remarks>
        protected AnnotationOnDatumFrame()
        {
            // No code here, because it is used by serialization.
        }
    }
}
