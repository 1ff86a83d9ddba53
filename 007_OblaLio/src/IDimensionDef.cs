/*
 * Cloneable, versioned definition of a dimension. Tolerance, label and expression are stored as
 * plain values, while representation and super-sketch proxy are held as monikers that IDimension
 * exposes as objects.
 */
using System;
using OblaLio.Annotations;
using OblaLio.Sketch;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    public interface IDimensionDef : IDefinition, ICloneable, IVersionedDefinition
    {
        new IDimension GetEvaluation(IEvalContext context);
        DimensionTolerance Tolerance { get; set; }


        IMoniker<IDimensionRepresentation> DimensionRepresentation { get; set; }
        IMoniker<ISketchDimensionProxy> SuperSketchDimensionProxy { get; set; }

        //user defined string
        string Label { get; set; }
        string Expression { get; set; }
    }
}
