/*
 * Declares the data of a LIC visualization tool on both the tool data and its definition: an
 * orientation mode, a tracing mode and three scale values.
 */
using System;
using OblaLio.VisualizationTool;

namespace OblaLio
{
    public interface ISrLICToolData : ISrVisualizationToolData, IVisualizationToolData, ILICToolData
    {
        LICToolOrientationMode OrientationMode { get; set; }

        LICToolTracingMode TracingMode { get; set; }

        double Scale { get; set; }

        double ScaleX { get; set; }

        double ScaleY { get; set; }
    }

    public interface ISrLICToolDataDef : ISrVisualizationToolDataDef, IDefinition, ICloneable
    {
        /// <summary>
        /// new declares these modes as ExtensibleEnum values, hiding any same-named members of the
        /// base interfaces.
        /// </summary>
        new ExtensibleEnum<LICToolOrientationMode> OrientationMode { get; set; }

        new ExtensibleEnum<LICToolTracingMode> TracingMode { get; set; }

         double Scale { get; set; }

        double ScaleX { get; set; }

        double ScaleY { get; set; }
    }
}
