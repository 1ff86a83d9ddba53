/*
 * Abstract serializable base for evaluated attachment transforms of view regions. It keeps unknown
 * XML data through ExtensibleBase. Two instances are equal when they are the same reference, or
 * when they share a runtime type and have matching unknown XML data. IncludeInSchema = false
 * leaves the type out of the XML schema.
 */
using System;
using System.Xml.Serialization;
using OblaLio.Geometry;
using OblaLio.Section;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing
{
    [Serializable]
    [XmlType(IncludeInSchema = false)]
    public abstract class EvaluatedViewRegionAttachmentTransformBase : ExtensibleBase
    {
        protected EvaluatedViewRegionAttachmentTransformBase()
        {
        }

        protected EvaluatedViewRegionAttachmentTransformBase(IHasXmlUnknownData other)
            : base(other)
        {
        }

        #region IEvaluatedObject<IViewRegion>

        public virtual bool Equals(IEvaluatedObject<IViewRegion> other)
        {
            if (ReferenceEquals(this, other))
                return true;
            if (other == null)
                return false;
            if (this.GetType() != other.GetType())
                return false;

            return SameXmlUnknownData(other);
        }

        #endregion
    }
}
