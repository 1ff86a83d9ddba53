/*
 * Declares the data of a particle visualization tool on both the tool data and its definition. It
 * covers emitter settings (IsEmitter, radius, emission rate and DeltaT), a gating range, color,
 * plane thickness, size and transparency, plus a read-only trimmed curve.
 */
using System;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.VisualizationTool;

namespace OblaLio
{
    public interface ISrParticleToolData : ISrVisualizationToolData, IVisualizationToolData, IParticleToolData
    {
        bool IsEmitter { get; set; }
        double EmitterRadius { get; set; }
        int EmissionRate { get; set; }
        double DeltaT { get; set; }
        /// <summary>
        /// These new members hide any same-named members inherited from the base interfaces; one
        /// public property of the matching type in an implementing class satisfies both.
        /// </summary>
        new double MinGate { get; set; }
        new double MaxGate { get; set; }
        new bool ColorOn { get; set; }
        new double PlaneThickeness { get; set; }
        new int Size { get; set; }
        new double Transparency { get; set; }
        ITrimmedCurve TrimmedCurve { get; }
    }

    public interface ISrParticleToolDataDef : ISrVisualizationToolDataDef, IDefinition, ICloneable
    {
        bool IsEmitter { get; set; }
        double EmitterRadius { get; set; }
        int EmissionRate { get; set; }
        double DeltaT { get; set; }
        new double MinGate { get; set; }
        new double MaxGate { get; set; }
        new bool ColorOn { get; set; }
        new double PlaneThickeness { get; set; }
        new int Size { get; set; }
        new double Transparency { get; set; }
        ITrimmedCurve TrimmedCurve { get; }
    }

}
