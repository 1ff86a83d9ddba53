/*
 * Defines the streamline tool's pair of contracts. The evaluation adds streamline settings to the
 * shared visualization tool evaluation, and the definition adds the same settings to the shared
 * visualization tool definition. Both list the same fourteen settable values and a read-only
 * trimmed curve.
 */
using OblaLio.VisualizationTool;
using System;
using OblaLio.Geometry;

namespace OblaLio
{
    public interface ISrStreamlineToolData : ISrVisualizationToolData, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISrVisualizationToolData>, OblaLio.VisualizationTool.IVisualizationToolData, OblaLio.VisualizationTool.IStreamlineToolData
    {
        double Rx { get; set; }
        double Ry { get; set; }
        double DeltaT { get; set; }
        double Length { get; set; }
        double Width { get; set; }
        double TailLength { get; set; }
        int MaxSteps { get; set; }
        int SeedCount { get; set; }
        double Interval { get; set; }
        double AnimationSpeed { get; set; }
        bool Reverse { get; set; }
        bool DrawArrows { get; set; }
        double ArrowTailLength { get; set; }
        double ArrowInterval { get; set; }
        /// <summary>
        /// TrimmedCurve has no setter here or on the definition, so callers can read the curve
        /// through either contract but can't replace it through them.
        /// </summary>
        ITrimmedCurve TrimmedCurve { get; }
    }

    /// <summary>
    /// Each member repeats one on ISrStreamlineToolData with the same name and type, so a setting
    /// added to one list needs its twin in the other for the two sides to stay aligned.
    /// </summary>
    public interface ISrStreamlineToolDataDef : ISrVisualizationToolDataDef, IDefinition, System.ICloneable
    {
        double Rx { get; set; }
        double Ry { get; set; }
        double DeltaT { get; set; }
        double Length { get; set; }
        double Width { get; set; }
        double TailLength { get; set; }
        int MaxSteps { get; set; }
        int SeedCount { get; set; }
        double Interval { get; set; }
        double AnimationSpeed { get; set; }
        bool Reverse { get; set; }
        bool DrawArrows { get; set; }
        double ArrowTailLength { get; set; }
        double ArrowInterval { get; set; }
        ITrimmedCurve TrimmedCurve { get; }
    }
}
