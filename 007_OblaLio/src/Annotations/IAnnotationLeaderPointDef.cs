/*
 * Declares the cloneable definition of a leader point, which yields its evaluation for a context
 * and compares its attachments with those of another definition.
 */
using OblaLio.Xml.Serialization;
using System;

namespace OblaLio.Annotations
{
    public interface IAnnotationLeaderPointDef : IDefinition, ICloneable
    {
        IAnnotationLeaderPoint GetEvaluation(IEvalContext context);

        bool EqualAttachments(IAnnotationLeaderPointDef other);
    }
}
