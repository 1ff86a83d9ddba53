/*
 * Declares the cloneable component definition of an annotation frame, which yields its evaluation
 * for a context.
 */
using OblaLio.Geometry;
using System;
using OblaLio.Xml.Serialization;


namespace OblaLio.Annotations
{
    public interface IAnnotationFrameDef : IDefinition, ICloneable, IComponentDef
    {
        IAnnotationFrame GetEvaluation(IEvalContext context);
    }
}
