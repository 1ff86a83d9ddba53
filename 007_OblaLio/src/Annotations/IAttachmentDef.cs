/*
 * Declares the cloneable definition of an attachment, which yields its evaluation for a context
 * and holds a saved point and a saved direction.
 */
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using System;

namespace OblaLio.Annotations
{
    public interface IAttachmentDef : IDefinition, ICloneable
    {
        IAttachment GetEvaluation(IEvalContext context);

        bool Equals(IAttachmentDef other);

        Point3D SavedPoint { get; set; }

        Direction SavedDirection { get; set; }
    }
}
