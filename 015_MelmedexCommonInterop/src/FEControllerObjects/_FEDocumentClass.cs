/*
 * Wraps a COM document object so managed code can create and drive it. Constructing the class asks
 * COM to create the object registered under the Guid on the class. Every member below is extern
 * with no managed body, so the runtime forwards each call to the COM object through the
 * IFEDocument interface. Values cross the boundary as each member declares: strings as BSTR,
 * object-typed values as VARIANT, IDispatch or IUnknown, and typed results as COM interfaces. The
 * class keeps no fields, so all state, such as IsModified or the unit settings, lives in the COM
 * object.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with the Guid makes `new _FEDocumentClass()` create the coclass with that CLSID.
    /// ClassInterfaceType.None stops a class interface from being generated, so COM sees only
    /// IFEDocument. FCanCreate marks the coclass as creatable. Changing the Guid binds the class to
    /// a different COM object.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("95b9beb7-4c20-4897-b976-47cb09b0972c"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class _FEDocumentClass : IFEDocument
    {
        /// <summary>
        /// Both accessors carry DispId 1. IDispatch tells a property get from a put by the invoke
        /// kind, not by a separate number, which is why every read/write property here repeats one
        /// DispId on both accessors.
        /// </summary>
        [DispId(1)]
        public virtual extern _eCaeEnvironment CaeEnviron { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In] set; }

        /// <summary>
        /// DBRevision has only a getter, so assigning to it is a compile error rather than a
        /// runtime failure.
        /// </summary>
        [DispId(2)]
        public virtual extern int DBRevision { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; }

        /// <summary>
        /// With no MarshalAs on a COM interface member, bool crosses as VARIANT_BOOL, so true and
        /// false map to -1 and 0 on the COM side.
        /// </summary>
        [DispId(3)]
        public virtual extern bool IsModified { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [param: In] set; }

        /// <summary>
        /// C# cannot declare a named property that takes an argument, so the getter of a
        /// parameterized COM property appears as a get_ method. The double goes in by value and the
        /// BSTR result comes back as a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_FormatDoubleAsString([In] double dValue);

        [DispId(5)]
        public virtual extern IFEModel Model { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] get; }

        /// <summary>
        /// Declared as object and marshaled as IDispatch, so no interface type is known here.
        /// Callers must cast the result to an interface they know or use late binding such as
        /// dynamic.
        /// </summary>
        [DispId(6)]
        public virtual extern object ParameterSet { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] get; }

        [DispId(7)]
        public virtual extern object PreferenceMgr { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(9)]
        public virtual extern string ReportText { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// SignificantDigits is write-only. Reading the current value is not possible through this
        /// class.
        /// </summary>
        [DispId(10)]
        public virtual extern int SignificantDigits { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)] [param: In] set; }

        /// <summary>
        /// Simulation can be both read and replaced. The setter passes the managed reference as a
        /// COM interface pointer.
        /// </summary>
        [DispId(11)]
        public virtual extern IFEModalSimulation Simulation { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(12)]
        public virtual extern object StringTable { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        /// <summary>
        /// None of these methods sets PreserveSig, so a failing HRESULT from the COM object
        /// surfaces as an exception instead of a return code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        public virtual extern void Clear();

        /// <summary>
        /// MarshalAs Struct on an object parameter sends it as a VARIANT, so a managed int, string
        /// or array is packed into the matching VARIANT type. pIUnknown is passed as a raw IUnknown
        /// pointer, and null goes across as a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        public virtual extern void DoImport([In, MarshalAs(UnmanagedType.BStr)] string bsProgId, [In, MarshalAs(UnmanagedType.Struct)] object _var, [In, MarshalAs(UnmanagedType.IUnknown)] object pIUnknown);

        /// <summary>
        /// DoExport has the same parameters and marshaling as DoImport, and the two differ only in
        /// DispId.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DoExport([In, MarshalAs(UnmanagedType.BStr)] string bsProgId, [In, MarshalAs(UnmanagedType.Struct)] object _var, [In, MarshalAs(UnmanagedType.IUnknown)] object pIUnknown);

        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResetPercentage();

        /// <summary>
        /// Progress is a write-only uint, so a signed int value needs an explicit cast. A negative
        /// int cast this way wraps to a large unsigned value; for example, -1 becomes 4294967295.
        /// </summary>
        [DispId(0x11)]
        public virtual extern uint Progress { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)] [param: In] set; }

        /// <summary>
        /// Each Get...Obj method takes an int id by value and returns whatever interface pointer
        /// the COM object hands back, wrapped for managed use. The method name fixes only the
        /// declared interface type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IFEBarProperties GetBarPropertiesObj([In] int lId);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IFEBeamProperties GetBeamPropertiesObj([In] int lId);

        /// <summary>
        /// DispIds mix decimal and hex notation. This decimal 20 equals 0x14, which fits between
        /// 0x13 above and 0x15 below. The same holds for 30 (0x1e), 40 (0x28) and 50 (0x32) further
        /// down.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IFEComponent GetComponentObj([In] int lId);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IFEComposite GetCompositeObj([In] int lId);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IFEConstraint GetConstraintObj([In] int lId);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IFEConstraintEquation GetConstraintEquationObj([In] int lId);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        public virtual extern IFEContactProperties GetContactPropertiesObj([In] int lId);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        public virtual extern IFECoordinateSystem GetCoordinateSystemObj([In] int lId);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IFEElementType GetElementTypeObj([In] int lId);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
        public virtual extern IFEForce GetForceObj([In] int lId);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IFEMassProperties GetMassPropertiesObj([In] int lId);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)]
        public virtual extern IFEMaterial GetMaterialObj([In] int lId);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)]
        public virtual extern IFEPressure GetPressureObj([In] int lId);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1f)]
        public virtual extern IFERodProperties GetRodPropertiesObj([In] int lId);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x20)]
        public virtual extern IFESpringProperties GetSpringPropertiesObj([In] int lId);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)]
        public virtual extern IFEThickness GetThicknessObj([In] int lId);

        /// <summary>
        /// This is another parameterized getter, with a BSTR argument in and a BSTR result out, as
        /// with get_FormatDoubleAsString.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)]
        public virtual extern string get_MelmedexName([In, MarshalAs(UnmanagedType.BStr)] string bsNameIn);

        /// <summary>
        /// UnitSystem is a VARIANT both ways. The getter returns a boxed value whose managed type
        /// depends on the VARIANT type the COM object sends, so callers must check or convert it.
        /// </summary>
        [DispId(0x23)]
        public virtual extern object UnitSystem { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x24)]
        public virtual extern IFEGeneralData GeneralData { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x24)] get; }

        /// <summary>
        /// Like GetComponentObj, but it passes a second int, lType, by value in the same call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IFEComponent GetComponentObjOfType([In] int lId, [In] int lType);

        /// <summary>
        /// Status is write-only. The string is sent as a BSTR, and null crosses as a null BSTR.
        /// </summary>
        [DispId(0x26)]
        public virtual extern string Status { [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IFEBendProperties GetBendPropertiesObj([In] int lId);

        [DispId(40)]
        public virtual extern int BodyGrouping { [DispId(40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x29)]
        public virtual extern IFEResult GetResultObj([In] int lId);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2a)]
        public virtual extern IFETable GetTableObj([In] int lId);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IFEPlot GetPlotObj([In] int lId);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2c)]
        public virtual extern IFETimeHistory GetTimeHistoryObj([In] int lId);

        /// <summary>
        /// This method and get_UnitSystemFor share DispId 0x2d as the put and get of one
        /// parameterized property keyed by _eUnitSystemFor. The new value, wbUnitSystemType, comes
        /// last, following the COM convention that a property put takes its value as the final
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2d)]
        public virtual extern void set_UnitSystemFor([In] _eUnitSystemFor eUnitSystemFor, [In] int wbUnitSystemType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2d)]
        public virtual extern int get_UnitSystemFor([In] _eUnitSystemFor eUnitSystemFor);

        /// <summary>
        /// The two material parameters are VARIANTs. A managed string[] passed here becomes a
        /// VARIANT holding a SAFEARRAY of BSTR.
        /// </summary>
        [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UpdateResources([In, MarshalAs(UnmanagedType.BStr)] string bsFilePathName, [In, MarshalAs(UnmanagedType.Struct)] object MatNamesInSource, [In, MarshalAs(UnmanagedType.Struct)] object MatNames);

        [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveResources([In, MarshalAs(UnmanagedType.BStr)] string bsFilePathName);

        /// <summary>
        /// PotentialDeletedObjectsDueToRefresh is read-only and is returned as a BSTR converted to
        /// a managed string.
        /// </summary>
        [DispId(0x30)]
        public virtual extern string PotentialDeletedObjectsDueToRefresh { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(0x31)]
        public virtual extern string LengthUnit { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x31)] get; [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)]
        public virtual extern void SyncMaterials();

        /// <summary>
        /// MaterialUnitSystem here and IDHandling below are write-only, so their current values
        /// cannot be read back through this class.
        /// </summary>
        [DispId(0x33)]
        public virtual extern string MaterialUnitSystem { [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        [DispId(0x34)]
        public virtual extern _eFECIDHandling IDHandling { [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// OnProgress and OnStatus expose only getters, so no handler object can be assigned
        /// through these members.
        /// </summary>
        [DispId(0x35)]
        public virtual extern object OnProgress { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(0x36)]
        public virtual extern object OnStatus { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// The collection type comes from another interop namespace and is fully qualified here.
        /// The result is wrapped as that interface.
        /// </summary>
        [DispId(0x37)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl ImportStatusMessages { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x38)]
        public virtual extern void SaveElementAttributes();

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x39)]
        public virtual extern IFEJointProperties GetJointPropertiesObj([In] int lId);

        /// <summary>
        /// ProcessCoordinateSystems is a read/write bool and, like IsModified, crosses as
        /// VARIANT_BOOL.
        /// </summary>
        [DispId(0x3a)]
        public virtual extern bool ProcessCoordinateSystems { [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// The setter is declared before the getter. Accessor order has no effect, and both bind to
        /// DispId 0x3b by invoke kind.
        /// </summary>
        [DispId(0x3b)]
        public virtual extern string ExtMdlMatName { [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: MarshalAs(UnmanagedType.BStr), In] set; [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// The string is passed in as a BSTR, and nothing comes back beyond the HRESULT, which
        /// throws on failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3c)]
        public virtual extern void AddImportStatusMessage([MarshalAs(UnmanagedType.BStr), In] string bsVal);
    }
}
