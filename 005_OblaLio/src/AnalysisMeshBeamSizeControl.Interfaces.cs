using BriveVik.MeshModeler;
using OblaLio.ElroNia;
using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Specifies flexible mesh size controls applied to beams.
    /// </summary>
    [ProductAccess(ProductType.Occurrence, ProductType.Definition)]
    [ProductAccess(ProductType.Occurrence, ProductType.Definition, ProductType.CAE)]
    public interface IAnalysisMeshBeamSizeControl : OblaLio.IObjectWithFlexibleParameters<OblaLio.AnalysisMeshEdgeControlParameterType>,
        OblaLio.IEvaluation, OblaLio.IDeleteStateProvider, OblaLio.IHasMoniker<OblaLio.IEvaluation>,
        OblaLio.IHasMoniker<OblaLio.IObjectWithFlexibleParameters<OblaLio.AnalysisMeshEdgeControlParameterType>>,
        OblaLio.IHasMoniker<IAnalysisMeshBeamSizeControl>
    {
        /// <summary>
        /// The definition moniker for this size control evaluation.
        /// </summary>
        new OblaLio.IMoniker<IAnalysisMeshBeamSizeControl> Moniker { get; }

        /// <summary>
        /// Gets the moniker that identifies this mesh size control under the given source context.
        /// </summary>
        new OblaLio.IMoniker<IAnalysisMeshBeamSizeControl> GetTargetMoniker(OblaLio.IEvalContext sourceContext);

        /// <summary>
        /// The definition that describes how this size control is authored.
        /// </summary>
        IAnalysisMeshBeamSizeControlDef Definition { get; }

        /// <summary>
        /// The parent part that hosts this mesh size control.
        /// </summary>
        OblaLio.IPart Parent { get; set; }

        /// <summary>
        /// The beam-specific element size mode (true size or element size).
        /// </summary>
        AnalysisEdgeControlSizeMode SizeMode { get; set; }

        /// <summary>
        /// The target element size for beam elements (applies when SizeMode = ElementSize).
        /// </summary>
        double? ElementSize { get; set; }

        /// <summary>
        /// The number of divisions along the beam edges.
        /// </summary>
        int? EdgeDivision { get; set; }

        /// <summary>
        /// The size-control behavior specific to beam elements (soft or hard).
        /// </summary>
        AnalysisSizeControlBehavior Behavior { get; set; }

        /// <summary>
        /// The bias type used along beam edges (none, body sizing, or edge sizing).
        /// </summary>
        AnalysisMeshControlBiasType BiasType { get; set; }

        /// <summary>
        /// The bias option that defines how biasing is defined (by number of divisions or factor).
        /// </summary>
        BiasOptions BiasOption { get; set; }

        /// <summary>
        /// The bias factor value.
        /// </summary>
        double? BiasFactor { get; set; }

        /// <summary>
        /// The bias growth rate.
        /// </summary>
        double? BiasGrowthRate { get; set; }

        /// <summary>
        /// The beams associated with this size control.
        /// </summary>
        ICollection<OblaLio.IBeam> Beams { get; }

        /// <summary>
        /// Removes the requested beams from this size control definition.
        /// </summary>
        void RemoveBeams(ICollection<OblaLio.IBeam> beamEdges);
    }

    /// <summary>
    /// Definition for a beam size control applied to beams.
    /// </summary>
    [ProductAccess(ProductType.Definition)]
    [ProductAccess(ProductType.Definition, ProductType.CAE)]
    [EditableAs(typeof(IAnalysisMeshBeamSizeControl))]
    public interface IAnalysisMeshBeamSizeControlDef : OblaLio.IObjectWithFlexibleParametersDef<OblaLio.AnalysisMeshEdgeControlParameterType>, IDefinition, ICloneable
    {
        /// <summary>
        /// Returns the evaluated beam size control for the supplied evaluation context.
        /// </summary>
        [ProductAccess(ProductType.Definition)]
        IAnalysisMeshBeamSizeControl GetEvaluation(IEvalContext context);

        /// <summary>
        /// References to the beams assigned to this size control.
        /// </summary>
        ICollection<IMoniker<OblaLio.IBeam>> Beams { get; }

        /// <summary>
        /// Removes the specified beam references from this size control definition.
        /// </summary>
        void RemoveBeams(ICollection<IMoniker<OblaLio.IBeam>> beamEdges);
    }

    /// <summary>
    /// Placed instance of an anlaysis mesh beam size control.
    /// </summary>
    [ProductAccess(ProductType.Occurrence)]
    [ProductAccess(ProductType.Occurrence, ProductType.CAE)]
    public interface IAnalysisMeshBeamSizeControlOcc : IAnalysisMeshBeamSizeControl, OblaLio.IObjectWithFlexibleParameters<OblaLio.AnalysisMeshEdgeControlParameterType>,
        IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<OblaLio.IObjectWithFlexibleParameters<OblaLio.AnalysisMeshEdgeControlParameterType>>,
        IHasMoniker<IAnalysisMeshBeamSizeControl>, OblaLio.IOccurrence<IAnalysisMeshBeamSizeControl>, OblaLio.IOccurrence, OblaLio.IHasMoniker<OblaLio.IOccurrence>, OblaLio.IObjectWithFlexibleParametersOcc<OblaLio.AnalysisMeshEdgeControlParameterType>, IOccurrence<IObjectWithFlexibleParameters<AnalysisMeshEdgeControlParameterType>>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        /// <summary>
        /// Returns the base size control represented by this occurrence.
        /// </summary>
        new IAnalysisMeshBeamSizeControl Original { get; }

        /// <summary>
        /// The base size control for the part containing this node, or for this object if it is not in an occurrence.
        /// </summary>
        new IAnalysisMeshBeamSizeControl Master { get; }
    }
}
