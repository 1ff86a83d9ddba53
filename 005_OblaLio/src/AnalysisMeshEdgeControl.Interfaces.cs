using BriveVik.MeshModeler;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// Specifies flexible mesh size controls applied to nominal edges.
    /// </summary>
    [ProductAccess(ProductType.Occurrence, ProductType.Definition)]
    [ProductAccess(ProductType.Occurrence, ProductType.Definition, ProductType.CAE)]
    public interface IAnalysisMeshEdgeControl : OblaLio.IObjectWithFlexibleParameters<OblaLio.AnalysisMeshEdgeControlParameterType>,
        OblaLio.IEvaluation, OblaLio.IDeleteStateProvider, OblaLio.IHasMoniker<OblaLio.IEvaluation>,
        OblaLio.IHasMoniker<OblaLio.IObjectWithFlexibleParameters<OblaLio.AnalysisMeshEdgeControlParameterType>>,
        OblaLio.IHasMoniker<IAnalysisMeshEdgeControl>
    {
        /// <summary>
        /// The definition moniker for this size control evaluation.
        /// </summary>
        new OblaLio.IMoniker<IAnalysisMeshEdgeControl> Moniker { get; }

        /// <summary>
        /// Gets the moniker that identifies this mesh size control under the given source context.
        /// </summary>
        new OblaLio.IMoniker<IAnalysisMeshEdgeControl> GetTargetMoniker(OblaLio.IEvalContext sourceContext);

        /// <summary>
        /// The definition that describes how this size control is authored.
        /// </summary>
        IAnalysisMeshEdgeControlDef Definition { get; }

        /// <summary>
        /// The parent part that hosts this mesh size control.
        /// </summary>
        OblaLio.IPart Parent { get; set; }

        /// <summary>
        /// Determines if the element size of a size control targeted at an edge is based on target size or element size.
        /// </summary>
        AnalysisEdgeControlSizeMode SizeMode { get; set; }

        /// <summary>
        /// For size control on edge, this will be the element size (length). Otherwise, it should not be set.
        /// This corresponds to SelfSizingElementSize for a face and true size.
        /// </summary>
        double? ElementSize { get; set; }

        /// <summary>
        /// This should be zero if the size control is not edge/body sizing. This needs to have a value of zero if ElementSize is set for an edge.
        /// </summary>
        int? EdgeDivision { get; set; }

        /// <summary>
        /// A property that indicates what we should do with a size control. 
        /// For edge: Soft or Hard. Soft indicates that this size control should overwrite the global defaults. 
        /// But, if this is an edge size control and it cannot be controlled (for example, a edge attached to released face), 
        /// we will use face edge divide. Hard means that we will not break a released face for the edge size control. P.S. The default is Soft.
        /// Valid values are "Soft|Hard" or 1|2. The default is "Soft". We will validate this property for the following:
        /// 1) Applicable only for edges
        /// 2) Edges that are not attached to a released face.
        /// </summary>
        AnalysisSizeControlBehavior Behavior { get; set; }

        /// <summary>
        /// A property that indicates what we should do with a size control. None means that this is just an element size, and no bias will be applied
        /// to the control. PartSizing means the size control should contribute to overall part sizing when generating the mesh, but without affecting the nominal edge.
        /// EdgeSizing applies the control to the nominal edge(s). Edge bias is essentially used for generating a bias along an edge. Typically behind the scenes, 
        /// body sizing settings are created and inserted on each edge to generate the biased results. Valid values are "None", 
        /// "BoundsSizing" or "EdgeSizing". Any invalid value is coerced "None". Valid Values are - "None|BodySizing|EdgeSizing" which are 0, 1 or 2. 
        /// "None" is default.
        /// </summary>
        AnalysisMeshControlBiasType BiasType { get; set; }

        /// <summary>
        /// A property that indicates what should be the type of bias values. A Valid value for this property is one of 
        /// "BiasFactor|NumberOfDivisions|Growth|BiasFactorGrowthRate" or 0, 1, 2 or 3. The default is "BiasFactor".
        /// </summary>
        BiasOptions BiasOption { get; set; }

        /// <summary>
        /// A double property that indicates a size control value. Meshing engine will validate the value. 
        /// Valid values should be 1 or above. Default is 7.
        /// </summary>
        double? BiasFactor { get; set; }

        /// <summary>
        /// A double property that indicates the growth rate. Valid value 1 or higher. Default is 1.
        /// </summary>
        double? BiasGrowthRate { get; set; }

        /// <summary>
        /// The nominal edges associated with this size control, including edges imported from constituent nominal bodies.
        /// </summary>
        ICollection<OblaLio.INominalEdge> Edges { get; }

        /// <summary>
        /// Removes the requested nominal edges from this size control definition.
        /// </summary>
        void RemoveEdges(ICollection<OblaLio.INominalEdge> nomEdges);
    }

    /// <summary>
    /// Definition for a size control dependent on nominal edges
    /// </summary>
    [ProductAccess(ProductType.Definition)]
    [ProductAccess(ProductType.Definition, ProductType.CAE)]
    [EditableAs(typeof(IAnalysisMeshEdgeControl))]
    public interface IAnalysisMeshEdgeControlDef : OblaLio.IObjectWithFlexibleParametersDef<OblaLio.AnalysisMeshEdgeControlParameterType>, IDefinition, ICloneable
    {
        /// <summary>
        /// Returns the evaluated size control for the supplied evaluation context.
        /// </summary>
        [ProductAccess(ProductType.Definition)]
        IAnalysisMeshEdgeControl GetEvaluation(IEvalContext context);

        /// <summary>
        /// References to the nominal edges assigned to this size control.
        /// </summary>
        ICollection<IMoniker<OblaLio.INominalEdge>> Edges { get; }

        /// <summary>
        /// Removes the specified nominal edge references from this size control definition.
        /// </summary>
        void RemoveEdges(ICollection<IMoniker<OblaLio.INominalEdge>> nomEdges);
    }
}
