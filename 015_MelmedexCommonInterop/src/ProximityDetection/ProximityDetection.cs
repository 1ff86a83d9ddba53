/*
 * Declares managed wrappers for two COM classes, plus two enumerations of numeric grouping codes.
 * Each wrapper class is marked ComImport with a class GUID, so constructing it with new asks COM
 * to create the native object. Each extern member is then forwarded by the runtime to the matching
 * member of the interface the class implements, and no method body runs in managed code. Neither
 * class holds managed fields, so every value set, and every result the getters return, lives
 * inside the native object between calls.
 */
namespace Melmedex.Common.Interop.ProximityDetection {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so callers reach these
    /// members only through IWeldDetection; FCanCreate marks the class as creatable, and the GUID
    /// is the class identifier COM uses on creation, so it must match the registered component.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("0a83ff1f-eca9-4262-bd64-5855a57114ad")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _WeldDetectionClass : IWeldDetection {
        
        /// <summary>
        /// InternalCall together with extern makes the runtime forward the call to the COM object.
        /// The DispId is the id used for late-bound IDispatch calls and must equal the one the
        /// component assigns. iPartManger is marshaled as an IDispatch pointer, so the passed
        /// object has to expose IDispatch, and iAssemblyId travels as an unsigned 32-bit value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        public virtual extern void SetPartManager(
                        [System.Runtime.InteropServices.InAttribute()] uint iAssemblyId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object iPartManger);
        
        /// <summary>
        /// iProgress also goes across as an IDispatch pointer; passing null sends a null interface
        /// pointer, and how that is handled is decided on the native side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        public virtual extern void SetProgress([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object iProgress);
        
        /// <summary>
        /// Unlike the other object parameters, iTranslator is marshaled as IUnknown, so the object
        /// needs only a COM identity and no IDispatch support.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        public virtual extern void SetTranslationService([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object iTranslator);
        
        /// <summary>
        /// The three tolerances go across as 64-bit doubles in the order minimum, maximum, percent,
        /// and nothing on the managed side checks their range. Any value, including a negative or
        /// NaN one, reaches the component unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
        public virtual extern void SetDetectTolerances(
                        [System.Runtime.InteropServices.InAttribute()] System.Double iMinDistance, 
                        [System.Runtime.InteropServices.InAttribute()] System.Double iMaxDistance, 
                        [System.Runtime.InteropServices.InAttribute()] System.Double iPercentDistance);
        
        /// <summary>
        /// A C# bool on a COM interop method marshals by default as VARIANT_BOOL, so true arrives
        /// as -1 and false as 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
        public virtual extern void SetUseSheetThickness([System.Runtime.InteropServices.InAttribute()] bool newVal);
        
        /// <summary>
        /// Each call carries one entity id and one thickness, so setting values for many entities
        /// takes one call per entity.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
        public virtual extern void SetEntitySheetThickness([System.Runtime.InteropServices.InAttribute()] uint id, [System.Runtime.InteropServices.InAttribute()] System.Double thickness);
        
        /// <summary>
        /// percent is passed as a raw double; the wrapper neither scales nor clamps it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
        public virtual extern void SetEdgeOverlapTolerance([System.Runtime.InteropServices.InAttribute()] System.Double percent);
        
        /// <summary>
        /// Only a setter is declared, so the current scope cannot be read back through this
        /// wrapper. The enum is sent as its underlying integer, and the property and its setter
        /// both carry dispatch id 8.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
        public virtual extern ProxySearchScopeEnum ProximitySearchScope {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Write-only like ProximitySearchScope, with its own dispatch id 9 on both the property
        /// and the setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(9)))]
        public virtual extern ProxyCylinderScopeEnum ProximityCylinderScope {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(9)))]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Write-only flag sent as VARIANT_BOOL; there is no getter to confirm the value the
        /// component holds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
        public virtual extern bool DetectDoubleEdges {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Same write-only VARIANT_BOOL pattern as DetectDoubleEdges, under dispatch id 11.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(11)))]
        public virtual extern bool DetectBeams {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(11)))]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// pBodyIdList is marshaled as an IAnsUINTColl interface pointer. Because the method
        /// returns void, the outcome either stays inside the native object or surfaces as a COM
        /// exception raised from a failed HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(12)))]
        public virtual extern void DetectWeldControls([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pBodyIdList);
        
        /// <summary>
        /// The flag is sent as VARIANT_BOOL like the other Set methods; whether it takes effect
        /// during a running call is decided by the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(13)))]
        public virtual extern void SetInterrupted([System.Runtime.InteropServices.InAttribute()] bool newVal);
        
        /// <summary>
        /// The result is an unsigned 32-bit value, so zero is the smallest possible result and no
        /// negative code can come back here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(14)))]
        public virtual extern uint GetNumberOfWeldPairs();
        
        /// <summary>
        /// No index is passed, so which pair is returned depends on state held inside the
        /// component, not on the caller. The WeldControlPair struct comes back by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(15)))]
        public virtual extern WeldControlPair GetWeldControlPair();
        
        /// <summary>
        /// pWeldControl is passed by reference, so the component receives the caller's
        /// WeldControlPair by address rather than a returned copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(16)))]
        public virtual extern void FreeMemory([System.Runtime.InteropServices.InAttribute()] ref WeldControlPair pWeldControl);
    }
    
    /// <summary>
    /// Follows the same COM wrapper pattern as _WeldDetectionClass, bound to IWeldDetectionHelper
    /// under its own class GUID, so each instance is a native object separate from any detection
    /// object.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("b0cd0e18-dd0b-41a0-bc72-2c2093b14d42")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _WeldDetectionHelperClass : IWeldDetectionHelper {
        
        /// <summary>
        /// Same signature and dispatch id 1 as the detection class's SetPartManager, but it applies
        /// to this helper object only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        public virtual extern void SetPartManager(
                        [System.Runtime.InteropServices.InAttribute()] uint iAssemblyId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object iPartManger);
        
        /// <summary>
        /// Dispatch ids in this class run 1, 2, 5, 6, 7, 10 to 13. Because they must match the
        /// component's ids, they are not consecutive and must not be renumbered to close the gaps.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        public virtual extern void Clear();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
        public virtual extern void InitializeFaceLookup();
        
        /// <summary>
        /// Returns one IAnsUINTColl and yields a second through pAdjFaces, so a caller gets two
        /// collections from one call. The out parameter has no In attribute, so nothing is sent in
        /// through it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl SmartLookupAdjFaces([System.Runtime.InteropServices.InAttribute()] uint iRefId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pAdjFaces);
        
        /// <summary>
        /// iTolerance here is a 32-bit float, unlike the double tolerances of the detection class.
        /// A double argument therefore needs an explicit cast and keeps only about seven
        /// significant digits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl LookupAdjFacesByTol([System.Runtime.InteropServices.InAttribute()] uint iRefId, [System.Runtime.InteropServices.InAttribute()] float iTolerance, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pAdjFaces);
        
        /// <summary>
        /// Takes one reference id with the weld control id, while InitializeWeldListForIntersection
        /// below takes the same weld control id with a whole collection of reference ids.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
        public virtual extern void InitializeWeldForIntersection([System.Runtime.InteropServices.InAttribute()] uint iWeldCtrlId, [System.Runtime.InteropServices.InAttribute()] uint iRefId);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(11)))]
        public virtual extern void InitializeWeldListForIntersection([System.Runtime.InteropServices.InAttribute()] uint iWeldCtrlId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pRefIdList);
        
        /// <summary>
        /// Returns an unsigned value and takes only a float tolerance, so the input it works on
        /// must already be held by the helper object from earlier calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(12)))]
        public virtual extern uint DetectWeldIntersection([System.Runtime.InteropServices.InAttribute()] float iTolerance);
        
        /// <summary>
        /// The lookup uses iGrpIdx alone, so the result depends on what an earlier call left in the
        /// helper object. The index is unsigned, so no negative value can be passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(13)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetIntersectingWeldGroup([System.Runtime.InteropServices.InAttribute()] uint iGrpIdx);
    }
    
    /// <summary>
    /// Grouping codes cross to the native side as numbers, so the numeric values, not the names,
    /// are what must stay stable.
    /// </summary>
    public enum _eProximityGrouping {
        
        /// <summary>
        /// kProximityNoGrouping and eProximityGroupIndividual share the value 0, so Enum.ToString
        /// or Enum.GetName on 0 may return either name; compare values, not names.
        /// </summary>
        kProximityNoGrouping = 0,
        
        kProximityBodyGrouping = 1,
        
        kProximityPartGrouping = 2,
        
        kProximityFaceGrouping = 3,
        
        /// <summary>Each connection pair on its own (042 ContactDetectionHelper's spelling): no grouping.</summary>
        eProximityGroupIndividual = kProximityNoGrouping,
    }
    
    /// <summary>
    /// Uses the same numbers 0 to 3 as the first four _eProximityGrouping members, and has no alias
    /// for 0. A cast between the two enums maps, for example, kContactPartGrouping (2) to
    /// kProximityPartGrouping (2) only while both keep equal values.
    /// </summary>
    public enum eContactGroupingType {
        
        kContactNoGrouping = 0,
        
        kContactBodyGrouping = 1,
        
        kContactPartGrouping = 2,
        
        kContactFaceGrouping = 3,
    }
}
