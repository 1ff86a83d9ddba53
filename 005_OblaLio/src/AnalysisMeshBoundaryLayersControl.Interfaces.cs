using BriveVik.MeshModeler;
using OblaLio.ElroNia;
using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Definition for flexible mesh boundary layers control on nominal faces.
    /// </summary>
    [ProductAccess(ProductType.Occurrence, ProductType.Definition)]
    [ProductAccess(ProductType.Occurrence, ProductType.Definition, ProductType.CAE)]
    public interface IAnalysisMeshBoundaryLayersControl : OblaLio.IObjectWithFlexibleParameters<OblaLio.AnalysisMeshBoundaryLayersControlParameterType>,
        OblaLio.IEvaluation, OblaLio.IDeleteStateProvider, OblaLio.IHasMoniker<OblaLio.IEvaluation>,
        OblaLio.IHasMoniker<OblaLio.IObjectWithFlexibleParameters<OblaLio.AnalysisMeshBoundaryLayersControlParameterType>>,
        OblaLio.IHasMoniker<IAnalysisMeshBoundaryLayersControl>
    {
        /// <summary>
        /// The definition moniker for this boundary layer control evaluation.
        /// </summary>
        new OblaLio.IMoniker<IAnalysisMeshBoundaryLayersControl> Moniker { get; }

        /// <summary>
        /// Gets the moniker that identifies this boundary layer control under the given source context.
        /// </summary>
        new OblaLio.IMoniker<IAnalysisMeshBoundaryLayersControl> GetTargetMoniker(OblaLio.IEvalContext sourceContext);

        /// <summary>
        /// The definition that describes how this boundary layer control is authored.
        /// </summary>
        IAnalysisMeshBoundaryLayersControlDef Definition { get; }

        /// <summary>
        /// The parent part that hosts this boundary layer control.
        /// </summary>
        OblaLio.IPart Parent { get; set; }

        /// <summary>
        /// Options are 'FirstAspectRatio' or 'FirstLayerThickness'
        /// </summary>
        InflationOptions InflationOptions { get; set; }

        /// <summary>
        /// The boundary layer control transition ratio.
        /// </summary>
        double? TransitionRatio { get; set; }

        /// <summary>
        /// The boundary layer control maximum number of layers.
        /// </summary>
        int? MaxLayers { get; set; }

        /// <summary>
        /// The boundary layer control growth rate.
        /// </summary>
        double? GrowthRate { get; set; }

        /// <summary>
        /// The boundary layer control number of layers.
        /// </summary>
        int? NumLayers { get; set; }

        /// <summary>
        /// The boundary layer control first layer height (thickness).
        /// </summary>
        double? FirstLayerHeight { get; set; }

        /// <summary>
        /// The boundary layer control maximum first aspect ratio.
        /// </summary>
        double? FirstAspectRatio { get; set; }

        /// <summary>
        /// The boundary layer control maximum aspect ratio. Hidden unless Inflation Options is set to 'FirstLayerHeight'
        /// </summary>
        double? AspectRatio { get; set; }

        /// <summary>
        /// The boundary layer control maximum thickness. Hidden unless Inflation Options is set to 'FirstAspectRatio'
        /// </summary>
        double? MaxThickness { get; set; }

        /// <summary>
        /// The nominal faces assigned to this boundary layer control object.
        /// </summary>
        ICollection<OblaLio.INominalFace> Faces { get; }

        /// <summary>
        /// The nominal edges assigned to this boundary layer control object.
        /// </summary>
        ICollection<OblaLio.INominalEdge> Edges { get; }
        /// <summary>
        /// The evaluations used as source direction targets of this boundary layer control. The
        /// collection has only a getter, so the target set is changed through
        /// ClearDirectionTargets, AddToDirectionTargets and RemoveFromDirectionTargets rather than
        /// by assigning a new collection. Its element type is the general IEvaluation, not a face
        /// or an edge, so a target can be any evaluated object, unlike Faces and Edges, which are
        /// limited to nominal faces and nominal edges. The definition keeps the same set as
        /// monikers of IEvaluation, and this evaluation side exposes the resolved objects. Code
        /// that changes the targets should do it through these methods so both sides describe the
        /// same set.
        /// </summary>
        ICollection<IEvaluation> DirectionTargets { get; }

        /// <summary>
        /// Adds nominal faces to this boundary layers control definition.
        /// </summary>
        void AddFaces(ICollection<OblaLio.INominalFace> nomFaces);

        /// <summary>
        /// Removes the specified nominal faces from this boundary layers control definition.
        /// </summary>
        void RemoveFaces(ICollection<OblaLio.INominalFace> nomFaces);

        /// <summary>
        /// Adds nominal edges to this boundary layers control definition.
        /// </summary>
        void AddEdges(ICollection<OblaLio.INominalEdge> nomEdges);

        /// <summary>
        /// Removes the specified nominal edges from this boundary layers control definition.
        /// </summary>
        void RemoveEdges(ICollection<OblaLio.INominalEdge> nomEdges);

        /// <summary>
        /// Clears the source direction targets of the BL control.
        /// </summary>
        void ClearDirectionTargets();
        /// <summary>
        /// Adds to the source direction targets of the BL control.
        /// </summary>
        void AddToDirectionTargets(ICollection<IEvaluation> evals);

        /// <summary>
        /// Removes from the source direction targets of the BL control.
        /// </summary>
        void RemoveFromDirectionTargets(ICollection<IEvaluation> evals);

        /// <summary>
        /// Helper method to populate inflation control dictionary
        /// </summary>
        void GetBoundaryLayersControlCollection(ICyroTra ansModelMgr, IBoundaryLayersControlCollection inflationControlColl);
    }

    /// <summary>
    /// Definition for a boundary layer control dependent on nominal faces and nominal edges
    /// </summary>
    [ProductAccess(ProductType.Definition)]
    [ProductAccess(ProductType.Definition, ProductType.CAE)]
    [EditableAs(typeof(IAnalysisMeshBoundaryLayersControl))]
    public interface IAnalysisMeshBoundaryLayersControlDef : OblaLio.IObjectWithFlexibleParametersDef<OblaLio.AnalysisMeshBoundaryLayersControlParameterType>,
        IDefinition, ICloneable
    {
        /// <summary>
        /// Returns the evaluated boundary layer control for the supplied evaluation context.
        /// </summary>
        [ProductAccess(ProductType.Definition)]
        IAnalysisMeshBoundaryLayersControl GetEvaluation(IEvalContext context);

        /// <summary>
        /// References to the nominal faces assigned to this boundary layer control object.
        /// </summary>
        ICollection<IMoniker<OblaLio.INominalFace>> Faces { get; }

        /// <summary>
        /// References to the nominal edges assigned to this boundary layer control object.
        /// </summary>
        ICollection<IMoniker<OblaLio.INominalEdge>> Edges { get; }

        /// <summary>
        /// Moniker references to the source direction targets of this boundary layer control
        /// definition. They are kept as monikers of IEvaluation, while the evaluation exposes the
        /// resolved objects for a given evaluation context. A target therefore stays a reference
        /// that is resolved again for each context passed to GetEvaluation. Like Faces and Edges
        /// this property has only a getter, so the set is changed only through
        /// ClearDirectionTargets, AddToDirectionTargets and RemoveFromDirectionTargets. Adding and
        /// removing take collections, so several targets can be changed in one call.
        /// </summary>
        ICollection<IMoniker<IEvaluation>> DirectionTargets { get; }

        /// <summary>
        /// Adds nominal faces to this control definition.
        /// </summary>
        void AddFaces(ICollection<IMoniker<OblaLio.INominalFace>> nomFaces);

        /// <summary>
        /// Removes the specified nominal faces from this control definition.
        /// </summary>
        void RemoveFaces(ICollection<IMoniker<OblaLio.INominalFace>> nomFaces);

        /// <summary>
        /// Adds nominal edges to this control definition.
        /// </summary>
        void AddEdges(ICollection<IMoniker<OblaLio.INominalEdge>> nomEdges);

        /// <summary>
        /// Removes the specified nominal edges from this control definition.
        /// </summary>
        void RemoveEdges(ICollection<IMoniker<OblaLio.INominalEdge>> nomEdges);

        /// <summary>
        /// Clears the source direction targets of the BL control.
        /// </summary>
        void ClearDirectionTargets();
        /// <summary>
        /// Adds to the source direction targets of the BL control.
        /// </summary>
        void AddToDirectionTargets(ICollection<IMoniker<IEvaluation>> evals);

        /// <summary>
        /// Removes from the source direction targets of the BL control.
        /// </summary>
        void RemoveFromDirectionTargets(ICollection<IMoniker<IEvaluation>> evals);
    }

    /// <summary>
    /// Placed instance of an analysis mesh boundary layers control. It exposes the same members as
    /// IAnalysisMeshBoundaryLayersControl and adds the occurrence relations. Original returns the
    /// base control that this occurrence represents. Master returns the base control of the part
    /// containing this node, or this object itself when it is not in an occurrence. Because this
    /// interface also derives from IOccurrence of the control type and from
    /// IObjectWithFlexibleParametersOcc, flexible parameter values can be read at the occurrence
    /// level as well as on the base control. Code that needs the authored data should go through
    /// Master or Original, and through Definition for the moniker-based faces, edges and direction
    /// targets.
    /// </summary>
    [ProductAccess(ProductType.Occurrence)]
    [ProductAccess(ProductType.Occurrence, ProductType.CAE)]
    public interface IAnalysisMeshBoundaryLayersControlOcc : IAnalysisMeshBoundaryLayersControl, OblaLio.IObjectWithFlexibleParameters<OblaLio.AnalysisMeshBoundaryLayersControlParameterType>,
        OblaLio.IEvaluation, OblaLio.IDeleteStateProvider, OblaLio.IHasMoniker<OblaLio.IEvaluation>,
        OblaLio.IHasMoniker<OblaLio.IObjectWithFlexibleParameters<OblaLio.AnalysisMeshBoundaryLayersControlParameterType>>,
        OblaLio.IHasMoniker<IAnalysisMeshBoundaryLayersControl>,
        OblaLio.IOccurrence<IAnalysisMeshBoundaryLayersControl>, OblaLio.IOccurrence, OblaLio.IHasMoniker<OblaLio.IOccurrence>,
        OblaLio.IObjectWithFlexibleParametersOcc<OblaLio.AnalysisMeshBoundaryLayersControlParameterType>,
        OblaLio.IOccurrence<IObjectWithFlexibleParameters<AnalysisMeshBoundaryLayersControlParameterType>>, OblaLio.IEvaluationOcc, OblaLio.IOccurrence<IEvaluation>
    {
        /// <summary>
        /// Returns the base boundary layer control represented by this occurrence.
        /// </summary>
        IAnalysisMeshBoundaryLayersControl Original { get; }

        /// <summary>
        /// The base boundary layer control for the part containing this node, or for this object if it is not in an occurrence.
        /// </summary>
        IAnalysisMeshBoundaryLayersControl Master { get; }
    }
}
