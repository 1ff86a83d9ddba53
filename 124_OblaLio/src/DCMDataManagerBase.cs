/*
 * A process-wide facade whose methods each hand their arguments unchanged to the IDCMDataManager
 * stored in Manager and return its result. The calls cover links between DCM and SC proxies, curve
 * proxies, shadow data for curves, help points and pattern vectors or angles, and the dependency
 * bookkeeping between dimension evaluations. The shared instance comes from Instance. Manager must
 * be assigned before any forwarding member is used. The only logic of its own is in
 * IsFeatureTracksSuperSketching, which can answer without consulting Manager.
 */
using System.Collections.Generic;
using OblaLio;
using OblaLio.Geometry;

namespace OblaLio
{
    public class DCMDataManagerBase
    {
        /// <summary>
        /// Every forwarding member dereferences this field directly, so calling one while it is
        /// null throws NullReferenceException.
        /// </summary>
        public IDCMDataManager Manager;

        /// <summary>
        /// Private so that code outside the class cannot create extra instances with new; callers
        /// use Instance.
        /// </summary>
        private DCMDataManagerBase() { }

        public static DCMDataManagerBase Instance
        {
            // No instance is cached here; each read returns whatever
            // Singleton<DCMDataManagerBase>.Instance supplies.
            get{return Singleton<DCMDataManagerBase>.Instance;}
        }

        public bool AddProxyRelationship(IGenericDCMProxy dcmProxy, IGenericSCProxy scProxy)
        {
            return Manager.AddProxyRelationship(dcmProxy, scProxy);
        }

        public IGenericSCProxy GetSCProxy(IGenericDCMProxy dcmProxy)
        {
            return Manager.GetSCProxy(dcmProxy);
        }

        public IGenericDCMProxy GetDCMProxy(IGenericSCProxy scProxy)
        {
            return Manager.GetDCMProxy(scProxy);
        }

        /// <summary>
        /// Overload picked by the argument's static type: passing a proxy definition looks up the
        /// DCM proxy for that definition rather than for an SC proxy.
        /// </summary>
        public IGenericDCMProxy GetDCMProxy(IGenericDCMProxyDef scProxyDef)
        {
            return Manager.GetDCMProxy(scProxyDef);
        }

        public bool UpdateCurveProxyRelationship(IGenericCurveProxy proxy)
        {
            return Manager.UpdateCurveProxyRelationship(proxy);
        }

        public IGenericCurveProxy GetActiveCurveProxy(IDatum datum, IHasCurveProxy hasProxy)
        {
            return Manager.GetActiveCurveProxy(datum, hasProxy);
        }

        public IMoniker<IGenericCurveProxy> GetActiveCurveProxyMoniker(IDatumDef datum, IMoniker<IHasCurveProxy> evalMoniker)
        {
            return Manager.GetActiveCurveProxyMoniker(datum, evalMoniker);
        }

        public IList<IGenericCurveProxy> GetAllCurveProxies(IHasCurveProxy hasProxy)
        {
            return Manager.GetAllCurveProxies(hasProxy);
        }

        public ITrimmedCurve GetShadowCurve(IGenericCurveProxy proxy)
        {
            return Manager.GetShadowCurve(proxy);
        }

        public void SetShadowCurve(IGenericCurveProxy proxy, ITrimmedCurve curve)
        {
            Manager.SetShadowCurve(proxy, curve);
        }

        public IList<Point3D?> GetShadowHelpPoints(IGenericConstraintProxy proxy)
        {
            return Manager.GetShadowHelpPoints(proxy);
        }

        public void SetShadowHelpPoints(IGenericConstraintProxy proxy, IList<Point3D?> shadowPoints)
        {
            Manager.SetShadowHelpPoints(proxy, shadowPoints);
        }

        /// <summary>
        /// The nullable index is passed on as is, null included; what a null index selects is
        /// decided by Manager.
        /// </summary>
        public Vector? GetShadowPatternVector(IHasDCMPatternDirectionShadow obj, int? ind)
        {
            return Manager.GetShadowPatternVector(obj, ind);
        }

        public void SetShadowPatternVector(IHasDCMPatternDirectionShadow obj, int? ind, Vector? vector)
        {
            Manager.SetShadowPatternVector(obj, ind, vector);
        }

        public double? GetShadowPatternAngle(IHasDCMPatternAngleShadow obj)
        {
            return Manager.GetShadowPatternAngle(obj);
        }

        public void SetShadowPatternAngle(IHasDCMPatternAngleShadow obj, double? val)
        {
            Manager.SetShadowPatternAngle(obj, val);
        }

        public void SyncPatternShadowsToDefs()
        {
            Manager.SyncPatternShadowsToDefs();
        }

        public void ClearAllShadowDataOnDragEnd(IDocument doc)
        {
            Manager.ClearAllShadowDataOnDragEnd(doc);
        }

        public void ClearShadowDataOnDelete(IGenericDCMProxyDef def)
        {
            Manager.ClearShadowDataOnDelete(def);
        }

        // To add EvalutionData
        public void AssignDimensionLabel(IEvaluation dimensionRepresentation, string inputLabel = null)
        {
            // The label is forwarded to AddDimensionLabelCount; when inputLabel is left at its
            // default it reaches Manager as null.
            Manager.AddDimensionLabelCount(dimensionRepresentation, inputLabel);
        }
        public void AddDependentDimension(IEvaluation dimension, IEvaluation dependentDimension)
        {
            Manager.AddDependentDimension(dimension, dependentDimension);
        }
        public void RemoveDependentOnDimension(IEvaluation dimension, IEvaluation dependentDimension)
        {
            Manager.RemoveDependentOnDimension(dimension, dependentDimension);
        }
        public void ReplaceDependentOnDimension(IEvaluation dimension, IEvaluation oldDependentDimension, IEvaluation newDependentDimension)
        {
            Manager.ReplaceDependentOnDimension(dimension, oldDependentDimension, newDependentDimension);
        }
        public void UpdateDependentDimensions(IEvaluation dimension, IList<IEvaluation> dependentDimensions)
        {
            Manager.UpdateDependentDimensions(dimension, dependentDimensions);
        }
        /// <summary>
        /// The bool result and the out list both come straight from Manager, which decides what the
        /// list holds when the result is false.
        /// </summary>
        public bool GetDependentOnDimensions(IEvaluation dimension, out IList<IEvaluation> dependentDimensions)
        {
            return Manager.GetDependentOnDimensions(dimension, out dependentDimensions);
        }
        public bool GetDependentDimensions(IEvaluation dimension, out IList<IEvaluation> dependentDimensions)
        {
            return Manager.GetDependentDimensions(dimension, out dependentDimensions);
        }
        public void ClearDependentDimensions(IEvaluation dimension)
        {
            Manager.ClearDependentDimensions(dimension);
        }
        /// <summary>
        /// The ordering is computed entirely by Manager; this method only hands back its bool and
        /// the sorted list through dimList.
        /// </summary>
        public bool SortDimensionPresentationsAsPerDependency(IDatum datum, out IList<IEvaluation> dimList)
        {
            return Manager.SortDimensionPresentationsAsPerDependency(datum, out dimList);
        }

        public bool IsFeatureTracksSuperSketching
        {
            get
            {
                // Under standalone automation the answer is false without reading Manager, so this
                // branch works even when Manager is unset.
                if (RuntimeHelper.Current == RuntimeEnvironment.StandaloneAutomation)
                    return false;

                return Manager.IsFeatureTracksSuperSketching;
            }
        }
    }
}
