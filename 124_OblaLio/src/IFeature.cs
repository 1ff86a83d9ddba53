/*
 * Evaluated feature of a part, which has a name, a layer and visibility, and groups nominal faces.
 * Optional derived data comes through Try methods that return a bool with the value as an out
 * parameter. These cover a pattern, an axis, a geometry, a dimension representation and a datum
 * feature, and enumerable properties give the full sets. Coordinate queries X, Y and Z, and U, V
 * and W with an AxisId, can be narrowed to one face or datum target. Feature control frames and
 * datum reference frames that apply are also listed, along with a settable lock.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
namespace OblaLio{
    public partial interface IFeature : IEvaluation, IHasMoniker<IFeature>, IHasName, IHasLayer, IHasVisibility {
        IMoniker<IFeature> Moniker { get; }
        IMoniker<IFeature> GetTargetMoniker(IEvalContext sourceContext);
        IFeatureDef Definition { get; }
        IPart Parent { get; set; }
        IEnumerable<INominalFace> NominalFaces { get; }
        /// <summary>
        /// Count of the nominal faces exposed as a separate property from the NominalFaces
        /// sequence.
        /// </summary>
        int NominalFacesCount { get; }
        bool TryGetPattern(out IPattern pattern);
        bool TryGetAxis(out ILine axis);
        bool IsValid { get; }
        /// <summary>
        /// Single-geometry form of Geometries, following the same bool-plus-out-parameter pattern
        /// as the other Try methods.
        /// </summary>
        bool TryGetGeometry(out IGeometry geometry);
        IEnumerable<IGeometry> Geometries { get; }
        bool HasAngularityTolerance { get; }
        bool TryGetDimensionRepresentation(out IDimensionRepresentation dimensionRepresentation);
        
        
        IEnumerable<IDimensionRepresentation> DimensionRepresentations { get; }
        
        ICollection<INominalFace> VisualResponse { get; }
        bool TryGetDatumFeature(out IDatumFeature datumFeature);
        IEnumerable<IFeatureControlFrame> FeatureControlFrames { get; }
        
        /// <summary>
        /// Both filters are optional and default to null, so a caller can omit them or narrow the
        /// query to one face or datum target.
        /// </summary>
        bool TryGetX(out double value, INominalFace face = null, IDatumTarget datumTarget = null);
        
        bool TryGetY(out double value, INominalFace face = null, IDatumTarget datumTarget = null);
        
        bool TryGetZ(out double value, INominalFace face = null, IDatumTarget datumTarget = null);
        
        
        /// <summary>
        /// Unlike the X, Y and Z queries, the U, V and W queries also output an AxisId alongside
        /// the value.
        /// </summary>
        bool TryGetU(out double value, out AxisId axisId, INominalFace face = null, IDatumTarget datumTarget = null);
        
        bool TryGetV(out double value, out AxisId axisId, INominalFace face = null, IDatumTarget datumTarget = null);
        
        bool TryGetW(out double value, out AxisId axisId, INominalFace face = null, IDatumTarget datumTarget = null);
        
        IEnumerable<IDatumReferenceFrame> DatumReferenceFrames { get; }

        /// <summary>
        /// A single frame exposed next to the DatumReferenceFrames sequence.
        /// </summary>
        IDatumReferenceFrame BestDatumReferenceFrame { get; }
        
        /// <summary>
        /// Settable on the evaluation. The definition declares Locked too, plus separate
        /// LockedImplicit flags for each of X, Y, Z, U, V and W.
        /// </summary>
        bool Locked { get; set; }
    }
}
