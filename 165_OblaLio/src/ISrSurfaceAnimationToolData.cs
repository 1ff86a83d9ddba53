/*
 * Defines the surface animation tool's evaluation and definition contracts. Each adds the same six
 * settable values (four flags and two doubles) to the shared visualization tool members.
 */
using OblaLio.VisualizationTool;
using System;

namespace OblaLio
{
    public interface ISrSurfaceAnimationToolData : ISrVisualizationToolData, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISrVisualizationToolData>, OblaLio.VisualizationTool.IVisualizationToolData, OblaLio.VisualizationTool.ISurfaceAnimationToolData
    {
        bool TrueScale { get; set; }
        bool AnimateForwardBack { get; set; }
        double Frequency { get; set; }
        double Scale { get; set; }
        bool ColorsOn { get; set; }
        bool AnimateColors { get; set; }
    }
    /// <summary>
    /// The definition side repeats the evaluation's six settings name for name and type for type.
    /// </summary>
    public interface ISrSurfaceAnimationToolDataDef : ISrVisualizationToolDataDef, IDefinition, System.ICloneable
    {
        bool TrueScale { get; set; }
        bool AnimateForwardBack { get; set; }
        double Frequency { get; set; }
        double Scale { get; set; }
        bool ColorsOn { get; set; }
        bool AnimateColors { get; set; }
    }
}
