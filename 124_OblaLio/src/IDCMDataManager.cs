using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Manages the relationships and shadow data between constraint solver proxies and their model counterparts.
    /// </summary>
    public interface IDCMDataManager
    {
        /// <summary>Adds a relationship between a solver proxy and a model proxy</summary>
        bool AddProxyRelationship(IGenericDCMProxy dcmProxy, IGenericSCProxy scProxy);

        /// <summary>Gets the model proxy related to a solver proxy</summary>
        IGenericSCProxy GetSCProxy(IGenericDCMProxy dcmProxy);

        /// <summary>Gets the solver proxy related to a model proxy</summary>
        IGenericDCMProxy GetDCMProxy(IGenericSCProxy scProxy);

        /// <summary>Gets the solver proxy related to a proxy definition</summary>
        IGenericDCMProxy GetDCMProxy(IGenericDCMProxyDef scProxyDef);

        /// <summary>Updates the relationship of a curve proxy</summary>
        bool UpdateCurveProxyRelationship(IGenericCurveProxy dcmProxy);

        /// <summary>Gets the active curve proxy of an object within a datum</summary>
        IGenericCurveProxy GetActiveCurveProxy(IDatum datum, IHasCurveProxy hasProxy);

        /// <summary>Gets the moniker of the active curve proxy of an object within a datum definition</summary>
        IMoniker<IGenericCurveProxy> GetActiveCurveProxyMoniker(IDatumDef datumDef, IMoniker<IHasCurveProxy> evalMoniker);

        /// <summary>Gets all curve proxies of an object</summary>
        IList<IGenericCurveProxy> GetAllCurveProxies(IHasCurveProxy hasProxy);

        /// <summary>Gets the shadow curve of a curve proxy</summary>
        ITrimmedCurve GetShadowCurve(IGenericCurveProxy proxy);

        /// <summary>Sets the shadow curve of a curve proxy</summary>
        void SetShadowCurve(IGenericCurveProxy proxy, ITrimmedCurve curve);

        /// <summary>Gets the shadow help points of a constraint proxy</summary>
        IList<Point3D?> GetShadowHelpPoints(IGenericConstraintProxy proxy);

        /// <summary>Sets the shadow help points of a constraint proxy</summary>
        void SetShadowHelpPoints(IGenericConstraintProxy proxy, IList<Point3D?> shadowPoints);

        /// <summary>Gets the shadow pattern vector of an object</summary>
        Vector? GetShadowPatternVector(IHasDCMPatternDirectionShadow obj, int? ind);

        /// <summary>Sets the shadow pattern vector of an object</summary>
        void SetShadowPatternVector(IHasDCMPatternDirectionShadow obj, int? ind, Vector? vector);

        /// <summary>Gets the shadow pattern angle of an object</summary>
        double? GetShadowPatternAngle(IHasDCMPatternAngleShadow obj);

        /// <summary>Sets the shadow pattern angle of an object</summary>
        void SetShadowPatternAngle(IHasDCMPatternAngleShadow obj, double? val);

        /// <summary>Synchronizes the pattern shadows to their definitions</summary>
        void SyncPatternShadowsToDefs();

        /// <summary>Clears all shadow data of a document when a drag ends</summary>
        void ClearAllShadowDataOnDragEnd(IDocument doc);

        /// <summary>Clears the shadow data of a proxy definition being deleted</summary>
        void ClearShadowDataOnDelete(IGenericDCMProxyDef def);

        /// <summary>Adds a dimension label count</summary>
        void AddDimensionLabelCount(IEvaluation dimensionRepresentation, string inputLabel = null);

        /// <summary>Adds a dependent dimension to a dimension</summary>
        void AddDependentDimension(IEvaluation dimension, IEvaluation dependentDimension);

        /// <summary>Removes a dependent dimension from a dimension</summary>
        void RemoveDependentOnDimension(IEvaluation dimension, IEvaluation dependentDimension);

        /// <summary>Replaces a dependent dimension of a dimension</summary>
        void ReplaceDependentOnDimension(IEvaluation dimension, IEvaluation oldDependentDimension, IEvaluation newDependentDimension);

        /// <summary>Updates the dependent dimensions of a dimension</summary>
        void UpdateDependentDimensions(IEvaluation dimension, IList<IEvaluation> dimensionList);

        /// <summary>Gets the dimensions a dimension depends on</summary>
        bool GetDependentOnDimensions(IEvaluation dimension, out IList<IEvaluation> dependentDimensions);

        /// <summary>Gets the dimensions depending on a dimension</summary>
        bool GetDependentDimensions(IEvaluation dimension, out IList<IEvaluation> dependentDimensions);

        /// <summary>Clears the dependent dimensions of a dimension</summary>
        void ClearDependentDimensions(IEvaluation dimension);

        /// <summary>Sorts the dimension presentations of a datum by their dependencies</summary>
        bool SortDimensionPresentationsAsPerDependency(IDatum datum, out IList<IEvaluation> dimList);

        /// <summary>Gets whether the feature tracks super sketching</summary>
        bool IsFeatureTracksSuperSketching { get; }
    }
}
