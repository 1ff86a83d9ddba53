/*
 * Is the drawing definition: GetEvaluation yields the IDrawing for a context, standard component
 * definitions are looked up by part moniker through Try or Demand methods, and a format flag is
 * kept.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Annotations;

namespace OblaLio.Drawing
{
    public interface IDrawingDef : IDefinition, ICloneable, IUsageCounted, IDefinitionParent
    {
        IDrawing GetEvaluation(IEvalContext context);
        bool TryGetStandardComponent(
            IMoniker<IPart> partMoniker,
            out IStandardComponentDef standardComponentDef
        );
        IStandardComponentDef DemandStandardComponent(
            IMoniker<IPart> partMoniker
        );
        bool IsFormat { get; set; }
    }
}
