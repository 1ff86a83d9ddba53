/*
 * Defines a proxy and shadow-data manager contract, the proxy interfaces it links, a chirality
 * enumeration, and a process-wide forwarding facade. DCMDataManagerBase has no logic of its own.
 * It hands every call to whatever IDCMDataManager sits in its public Manager field, so that field
 * must be assigned before any member is used. Callers reach the facade through Instance, which
 * returns the Singleton<DCMDataManagerBase> helper's instance.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
    public interface IDCMDataManager
    {
        IDCMDatumLock LockOverrideDCMDatum(IHasDCMProviderProxy datum);
        bool IsLocked { get; }

        bool AddProxyRelationship(IGenericDCMProxy dcmProxy, IGenericSCProxy scProxy);

        IGenericSCProxy GetSCProxy(IGenericDCMProxy dcmProxy);

        IGenericDCMProxy GetDCMProxy(IGenericSCProxy scProxy);

        IGenericDCMProxy GetDCMProxy(IGenericDCMProxyDef scProxyDef);

        bool UpdateCurveProxyRelationship(IGenericCurveProxy dcmProxy);

        IGenericCurveProxy GetActiveCurveProxy(IHasCurveProxy hasProxy);

        IList<IGenericCurveProxy> GetAllCurveProxies(IHasCurveProxy hasProxy);

        ITrimmedCurve GetShadowCurve(IGenericCurveProxy proxy);

        void SetShadowCurve(IGenericCurveProxy proxy, ITrimmedCurve curve);

        IList<Point3D?> GetShadowHelpPoints(IGenericConstraintProxy proxy);

        void SetShadowHelpPoints(IGenericConstraintProxy proxy, IList<Point3D?> shadowPoints);

        void ClearAllShadowDataOnDragEnd();

        void ClearShadowDataOnDelete(IGenericDCMProxyDef def);
    }

    public interface IGenericDCMProxy
    {
        bool IsEnabled { get; }
    }

    public interface IGenericDCMProxyDef
    {
        void AddToSolver();

        void RemoveFromSolver();

        void FlagForResolve();
    }

    public interface IGenericSCProxy
    {
        IGenericDCMProxy DCMHelper { get; }

        IGenericDCMProxyDef Definition { get; }
    }

    /// <summary>
    /// Several members are aliases that share a number. None, NONE and ChiralityNotProvided equal
    /// Undefined (2), Automatic equals Default (1), FlipSecond and ReversedOne equal Flip (7),
    /// NotReversedOne equals NoFlip (8), and each underscored name equals its unseparated form.
    /// Comparisons therefore treat aliases as identical, and ToString may print any of the matching
    /// names.
    /// </summary>
    public enum ChiralityFlag
    {
        /// <summary>
        /// Zero is Legacy, so default(ChiralityFlag) and any unassigned field of this type read as
        /// Legacy, not Default.
        /// </summary>
        Legacy = 0,
        Default = 1,
        Undefined = 2,
        MaxMax = 3,
        MaxMin = 4,
        MinMax = 5,
        MinMin = 6,
        Flip = 7,
        NoFlip = 8,
        Positive = 9,
        Negative = 10,
        DistanceBothInPositive = 11,
        DistanceOneInPositiveSecondInNegative = 12,
        DistanceOneInSecondHorizontalInFirstVertical = 13,
        DistanceOneInSecondVerticalInFirstHorizontal = 14,
        ReverseCenter = 15,
        Tangent = 16,
        ForwardCenter = 17,
        Concentric = 18,
        SameSide = 19,
        OppositeSide = 20,
        Collinear = 21,
        None = Undefined,
        NONE = Undefined,
        ChiralityNotProvided = Undefined,
        Automatic = Default,
        FlipSecond = Flip,
        ReversedOne = Flip,
        NotReversedOne = NoFlip,
        Max_Max = MaxMax,
        Max_Min = MaxMin,
        Min_Max = MinMax,
        Min_Min = MinMin
    }

    public class DCMDataManagerBase
    {
        /// <summary>
        /// The constructor below is private, so new cannot create another instance outside this
        /// class; this property is the access path.
        /// </summary>
        public static DCMDataManagerBase Instance => Singleton<DCMDataManagerBase>.Instance;
        
        /// <summary>
        /// Public, and never set by this class: it stays null until a caller assigns an
        /// implementation. Every member below dereferences it without a check, so each throws
        /// NullReferenceException while it is null, and reassigning it redirects all later calls.
        /// </summary>
        public IDCMDataManager Manager;

        private DCMDataManagerBase()
        {
        }

        public IDCMDatumLock LockOverrideDCMDatum(IHasDCMProviderProxy datum)
        {
            return Manager.LockOverrideDCMDatum(datum);
        }

        public bool IsLocked => Manager.IsLocked;

        public bool AddProxyRelationship(IGenericDCMProxy dcmProxy, IGenericSCProxy scProxy)
        {
            return Manager.AddProxyRelationship(dcmProxy, scProxy);
        }

        public IGenericSCProxy GetSCProxy(IGenericDCMProxy dcmProxy)
        {
            return Manager.GetSCProxy(dcmProxy);
        }

        /// <summary>
        /// This and the next overload differ only in parameter type, so the argument's static type
        /// picks one, and a bare null literal fails to compile as ambiguous.
        /// </summary>
        public IGenericDCMProxy GetDCMProxy(IGenericSCProxy scProxy)
        {
            return Manager.GetDCMProxy(scProxy);
        }

        public IGenericDCMProxy GetDCMProxy(IGenericDCMProxyDef scProxyDef)
        {
            return Manager.GetDCMProxy(scProxyDef);
        }

        public bool UpdateCurveProxyRelationship(IGenericCurveProxy proxy)
        {
            return Manager.UpdateCurveProxyRelationship(proxy);
        }

        public IGenericCurveProxy GetActiveCurveProxy(IHasCurveProxy hasProxy)
        {
            return Manager.GetActiveCurveProxy(hasProxy);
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
        /// Forwards unchanged; any shadow state lives in the assigned manager, not in this facade.
        /// </summary>
        public void ClearAllShadowDataOnDragEnd()
        {
            Manager.ClearAllShadowDataOnDragEnd();
        }

        public void ClearShadowDataOnDelete(IGenericDCMProxyDef def)
        {
            Manager.ClearShadowDataOnDelete(def);
        }
    }

    public interface IHasDimensionProxy
    {
        IGenericConstraintProxy DimensionProxy { get; set; }
    }
}
