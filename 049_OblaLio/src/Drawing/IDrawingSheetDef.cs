/*
 * Is the stored sheet definition under an IDrawingDef. GetEvaluation yields the IDrawingSheet for
 * a context. It holds the sheet width and height, an optional rendering mode and view-specific
 * visibility switches.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Annotations;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing
{
    public interface IDrawingSheetDef : IHasVisualOverrideEvaluationDef, IDefinition, ICloneable, IEvalSpaceDef, IUsageCounted, IHasAttributeTableDef, IVersionedDefinition, IDefinitionParent
    {
        void EnableViewSpecificVisibility();
        bool ViewSpecificVisibilityEnabled { get; }
        void CheckForObsoleteViewSpecificVisibilityRequired();
        RenderingMode? RenderingMode { get; set; }
        IDrawingDef Parent { get; }

        new IDrawingSheet GetEvaluation(IEvalContext context);

        double Width { get; set; }

        double Height { get; set; }
        
    }
}
