/*
 * The cloneable transform instance definition whose GetEvaluation returns the IDrawingOverlay for
 * a given evaluation context.
 */
using System;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing
{
    public interface IDrawingOverlayDef : ITransformInstanceDef, IInstanceDef, IDefinition, ICloneable, IUsageCountUser
    {
        IDrawingOverlay GetEvaluation(IEvalContext context);
    }
}
