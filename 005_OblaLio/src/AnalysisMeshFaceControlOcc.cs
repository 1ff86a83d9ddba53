using BriveVik.MeshModeler;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// Specifies flexible mesh size controls applied to nominal faces.
    /// </summary>
    [ProductAccess(ProductType.Occurrence, ProductType.Definition)]
    [ProductAccess(ProductType.Occurrence, ProductType.Definition, ProductType.CAE)]
    public interface IAnalysisMeshFaceControl : OblaLio.IObjectWithFlexibleParameters<OblaLio.AnalysisMeshFaceControlParameterType>,
        OblaLio.IEvaluation, OblaLio.IDeleteStateProvider, OblaLio.IHasMoniker<OblaLio.IEvaluation>,
        OblaLio.IHasMoniker<OblaLio.IObjectWithFlexibleParameters<OblaLio.AnalysisMeshFaceControlParameterType>>,
        OblaLio.IHasMoniker<IAnalysisMeshFaceControl>
    {
        /// <summary>
        /// The definition moniker for this size control evaluation.
        /// </summary>
        new OblaLio.IMoniker<IAnalysisMeshFaceControl> Moniker { get; }

        /// <summary>
        /// Gets the moniker that identifies this mesh size control under the given source context.
        /// </summary>
        new OblaLio.IMoniker<IAnalysisMeshFaceControl> GetTargetMoniker(OblaLio.IEvalContext sourceContext);

        /// <summary>
        /// The definition that describes how this size control is authored.
        /// </summary>
        IAnalysisMeshFaceControlDef Definition { get; }

        /// <summary>
        /// The parent part that hosts this mesh size control.
        /// </summary>
        OblaLio.IPart Parent { get; set; }

        /// <summary>
        /// A length value for the size control. Cannot be negative.
        /// </summary>
        double? ElementSize { get; set; }

        /// <summary>
        /// Should the size control stay hard (not be overridden by global mesh settings) or soft.
        /// </summary>
        AnalysisSizeControlBehavior Behavior { get; set; }

        /// <summary>
        /// Need a quantity to consider a face small. If defined, this triggers a local defeaturing. Otherwise all defeaturing is global. Hard must be set to true.
        /// </summary>
        double? DefeatureSize { get; set; }

        /// <summary>
        /// Mesh growth over distance. Only valid if Hard is true.
        /// </summary>
        double? GrowthRate { get; set; }

        /// <summary>
        /// Distance to travel while growing mesh. Only valid if Hard is true.
        /// </summary>
        double? GrowthHeight { get; set; }

        /// <summary>
        /// Drop down: uniform, curvature, or proximity.
        /// </summary>
        SizeFunctionType? SizeFunction { get; set; }

        /// <summary>
        /// Minimum mesh element length for curvature. Only valid if Hard is true and size function is curvature.
        /// </summary>
        double? CurvatureMinimumSize { get; set; }

        /// <summary>
        /// Max. Angle Normal Deviation. Only valid if Hard is true and size function is curvature.
        /// </summary>
        double? CurvatureNormalAngle { get; set; }

        /// <summary>
        /// Minimum proximity acceptable. Only valid if Hard is true.
        /// </summary>
        double? ProximityMinimumSize { get; set; }

        /// <summary>
        /// Minimum mesh elements across gap acceptable. Only valid if Hard is true.
        /// </summary>
        int? NumCellsAcrossGaps { get; set; }

        /// <summary>
        /// Where to apply size function. Only valid if ProximitySizeFunctionSource is "FacesOnly".
        /// </summary>
        ProximityDirectionType? ProximityDirection { get; set; }

        /// <summary>
        /// Proximity Sizing. Only valid if Hard is true and size function is proximity.
        /// </summary>
        ProximitySizeFunctionSourcesType? ProximitySizeFunctionSource { get; set; }

        /// <summary>
        /// The nominal faces associated with this size control, including faces imported from constituent nominal bodies.
        /// </summary>
        ICollection<OblaLio.INominalFace> Faces { get; }

        /// <summary>
        /// Removes the requested nominal faces from this size control definition.
        /// </summary>
        void RemoveFaces(ICollection<OblaLio.INominalFace> nomFaces);

        /// <summary>
        /// Check if a parameter has been set by the user.
        /// </summary>
        bool IsParameterDefined(AnalysisMeshFaceControlParameterType paramType);
    }

    /// <summary>
    /// Definition for a size control dependent on nominal faces
    /// </summary>
    [ProductAccess(ProductType.Definition)]
    [ProductAccess(ProductType.Definition, ProductType.CAE)]
    [EditableAs(typeof(IAnalysisMeshFaceControl))]
    public interface IAnalysisMeshFaceControlDef : OblaLio.IObjectWithFlexibleParametersDef<OblaLio.AnalysisMeshFaceControlParameterType>, IDefinition, ICloneable
    {
        /// <summary>
        /// Returns the evaluated size control for the supplied evaluation context.
        /// </summary>
        [ProductAccess(ProductType.Definition)]
        IAnalysisMeshFaceControl GetEvaluation(IEvalContext context);

        /// <summary>
        /// References to the nominal faces assigned to this size control.
        /// </summary>
        ICollection<IMoniker<OblaLio.INominalFace>> Faces { get; }

        /// <summary>
        /// Removes the specified nominal face references from this size control definition.
        /// </summary>
        void RemoveFaces(ICollection<IMoniker<OblaLio.INominalFace>> nomFaces);

        /// <summary>
        /// Check if a parameter has been set by the user.
        /// </summary>
        bool IsParameterDefined(AnalysisMeshFaceControlParameterType paramType);
    }
}
