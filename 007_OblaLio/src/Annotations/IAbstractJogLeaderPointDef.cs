/*
 * Declares the cloneable definition of a jog leader point, which yields its evaluation for a given
 * context.
 */
using OblaLio.Xml.Serialization;
using System;

namespace OblaLio.Annotations
{
    public interface IAbstractJogLeaderPointDef : IAnnotationLeaderPointDef, IDefinition, ICloneable
    {
        IAbstractJogLeaderPoint GetEvaluation(IEvalContext context);
    }
}
