/*
 * Defines the vector tool's evaluation and definition contracts. Both add the same seven settable
 * values to the shared visualization tool members: a sizing mode with a radius, a culling mode
 * with upper and lower bounds, a symbol count and a step limit.
 */
using OblaLio.VisualizationTool;
using System;

namespace OblaLio
{
    public interface ISrVectorToolData : ISrVisualizationToolData, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISrVisualizationToolData>, OblaLio.VisualizationTool.IVisualizationToolData, OblaLio.VisualizationTool.IVectorToolData
    {
        VectorToolSizingMode SizingMode { get; set; }
        double Radius { get; set; }
        VectorToolCullingMode CullingMode { get; set; }
        double MaxCulling { get; set; }
        double MinCulling { get; set; }
        int SymbolCount { get; set; }
        int MaxSteps { get; set; }
    }
    /// <summary>
    /// The definition side mirrors the seven vector settings exactly, so the two lists change
    /// together.
    /// </summary>
    public interface ISrVectorToolDataDef : ISrVisualizationToolDataDef, IDefinition, System.ICloneable
    {
        VectorToolSizingMode SizingMode { get; set; }
        double Radius { get; set; }
        VectorToolCullingMode CullingMode { get; set; }
        double MaxCulling { get; set; }
        double MinCulling { get; set; }
        int SymbolCount { get; set; }
        int MaxSteps { get; set; }
    }
}
