/*
 * Declares managed views of COM types so .NET code can call a native unit-conversion and utility
 * library. An IWBUnitSystems collection holds IWBUnitSystem objects, each of which exposes an
 * IWBUnitCategories collection of IWBUnitCategory items; both collections are indexed through a
 * VARIANT and enumerated with foreach. The last three classes are creatable coclasses:
 * constructing one with new activates the COM object named by its Guid, and the runtime forwards
 * each extern method to that object. Two enums carry Win32 message-box results and style flags.
 */
namespace Melmedex.Common.Interop.WBUtils
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual interface, so callers can bind through the vtable or late-bind through IDispatch by
    /// DispId. Member order defines the vtable slots, so reordering members here breaks calls, and
    /// a Guid that differs from the native IID makes casts to it throw InvalidCastException.
    /// </summary>
    [ComImport, Guid("b4b7aa5d-7d0d-45ef-8409-6e385b50cb93"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBUnitCategories : IEnumerable
    {
        /// <summary>
        /// DispId 0 makes Item the default member. The index is boxed and marshaled as a VARIANT;
        /// because it is ref, the caller needs a variable, e.g. object i = 0; Item(ref i).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBUnitCategory Item([In, MarshalAs(UnmanagedType.Struct)] ref object pvntIndex);
        [DispId(2)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the returned IEnumVARIANT as an
        /// IEnumerator, and new hides IEnumerable.GetEnumerator, so foreach over this interface
        /// walks the native enumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    [ComImport, Guid("ed01f183-4f9e-4fdb-805a-53a54fe16b28"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBUnitCategory
    {
        /// <summary>
        /// Each BStr getter's BSTR is copied into a managed string and freed by the marshaler after
        /// the call.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        string UnitString { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(3)]
        Melmedex.Common.Interop.WBUnitTypes.WBUnitCategoryType Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        string NonLocalizedName { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    [ComImport, Guid("0e8ecf14-05de-4971-a68f-1251e9cf5aea"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBUnitSystem
    {
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        Melmedex.Common.Interop.WBUnitTypes.WBUnitSystemType Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        IWBUnitCategories UnitCategories { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Passes single values; use ConvertArrayTo or ConvertArrayFrom to convert many values in
        /// one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        double ConvertTo([In] double dblValue, [In] Melmedex.Common.Interop.WBUnitTypes.WBUnitCategoryType unitCategory, [In] Melmedex.Common.Interop.WBUnitTypes.WBUnitSystemType targetUnitSystem);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        double ConvertFrom([In] double dblValue, [In] Melmedex.Common.Interop.WBUnitTypes.WBUnitCategoryType unitCategory, [In] Melmedex.Common.Interop.WBUnitTypes.WBUnitSystemType sourceUnitSystem);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string UnitString([In] Melmedex.Common.Interop.WBUnitTypes.WBUnitCategoryType unitCategory);
        /// <summary>
        /// In COM interface methods a bool marshals as VARIANT_BOOL by default, so true reaches the
        /// native side as -1 and false as 0; the same holds for every bool below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void AngleInDegrees([In] bool vbVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void AngularVelocityInRPM([In] bool vbInRPM);
        /// <summary>
        /// lUnitCategory is an int rather than WBUnitCategoryType, so callers pass the category
        /// cast to int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void CustomFundamentalUnit([In] int lUnitCategory, [In, MarshalAs(UnmanagedType.BStr)] string bsRemark, [In] double dScale);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void setMetricTemperatureInCelsius([In] bool vbInCelsius);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        bool getMetricTemperatureInCelsius();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getCUEUnitString([In] int iUnit);
        /// <summary>
        /// Each ref double marshals as a pointer to one element, so pass ref input[0] and ref
        /// output[0]. Both arrays need at least sizeOfArray elements, e.g. sizeOfArray 4 needs
        /// double[4] on both sides; for an empty array, input[0] throws IndexOutOfRangeException
        /// before any native call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void ConvertArrayTo([In] int sizeOfArray, [In] ref double dblInputValueArray, [In] Melmedex.Common.Interop.WBUnitTypes.WBUnitCategoryType unitCategory, [In] Melmedex.Common.Interop.WBUnitTypes.WBUnitSystemType targetUnitSystem, [In] double dblNoConversionValue, [In, Out] ref double dblTargetValueArray);
        /// <summary>
        /// Same array rules as ConvertArrayTo: caller-allocated arrays passed through their first
        /// element, each holding at least sizeOfArray values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void ConvertArrayFrom([In] int sizeOfArray, [In] ref double dblInputValueArray, [In] Melmedex.Common.Interop.WBUnitTypes.WBUnitCategoryType unitCategory, [In] Melmedex.Common.Interop.WBUnitTypes.WBUnitSystemType sourceUnitSystem, [In] double dblNoConversionValue, [In, Out] ref double dblTargetValueArray);
    }

    [ComImport, Guid("de19bd9e-d0be-4954-9c20-250c3ac3519a"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBUnitSystems : IEnumerable
    {
        /// <summary>
        /// Indexed the same way as IWBUnitCategories.Item, but yields an IWBUnitSystem.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBUnitSystem Item([In, MarshalAs(UnmanagedType.Struct)] ref object pvntIndex);
        [DispId(2)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    [ComImport, Guid("5159c38d-4cc3-4d9e-ac20-e33504a3a07b"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBUtilsHelper
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFixedLengthFormat([In] double dVal, [In] int lLength);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int Round([In] double dVal);
        [DispId(3)]
        string CurrentLocaleSeparator { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// IUnknown-only, unlike the dual interfaces above: there are no DispIds, so calls go strictly
    /// through the vtable in declaration order and IDispatch clients cannot reach it.
    /// </summary>
    [ComImport, Guid("8b466792-915c-4127-a395-53222be1092f"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBWaitHelper
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PumpWindowMessages([In] int timeout);
    }

    /// <summary>
    /// Values equal the Win32 IDOK through IDNO return codes, so a raw MessageBox result casts
    /// straight to this enum.
    /// </summary>
    public enum MessageBoxButtonID
    {
        MBBID_IDOK = 1,
        MBBID_IDCANCEL = 2,
        MBBID_IDABORT = 3,
        MBBID_IDRETRY = 4,
        MBBID_IDIGNORE = 5,
        MBBID_IDYES = 6,
        MBBID_IDNO = 7
    }

    /// <summary>
    /// Values match the Win32 MB_ style bits and are combined with OR, one choice per group:
    /// buttons in the low nibble, icon in 0xF0, default button in 0x300, modality in 0x3000. For
    /// example, MBBT_YESNO | MBBT_ICONQUESTION | MBBT_DEFBUTTON2 gives 0x4 | 0x20 | 0x100 = 0x124.
    /// </summary>
    public enum MessageBoxButtonType
    {
        /// <summary>
        /// MBBT_APPLMODAL, MBBT_DEFBUTTON1 and MBBT_OK are all 0, so each is what its group means
        /// when no bit of that group is set, and a bit test cannot detect them.
        /// </summary>
        MBBT_APPLMODAL = 0x0,
        MBBT_DEFBUTTON1 = 0x0,
        MBBT_DEFBUTTON2 = 0x100,
        MBBT_DEFBUTTON3 = 0x200,
        MBBT_DEFBUTTON4 = 0x300,
        MBBT_HELP = 0x4000,
        MBBT_ICONINFORMATION = 0x40,
        MBBT_ICONQUESTION = 0x20,
        MBBT_ICONSTOP = 0x10,
        /// <summary>
        /// 0x30 equals MBBT_ICONSTOP | MBBT_ICONQUESTION, so icons are one choice rather than
        /// independent bits; OR-ing two icons selects a third.
        /// </summary>
        MBBT_ICONWARNING = 0x30,
        MBBT_NOFOCUS = 0x8000,
        MBBT_OK = 0x0,
        MBBT_OKCANCEL = 0x1,
        MBBT_RETRYCANCEL = 0x5,
        MBBT_RIGHT = 0x80000,
        MBBT_RTLREADING = 0x100000,
        MBBT_SETFOREGROUND = 0x10000,
        MBBT_SYSTEMMODAL = 0x1000,
        MBBT_TASKMODAL = 0x2000,
        MBBT_TOPMOST = 0x40000,
        MBBT_USERICON = 0x80,
        MBBT_ABORTRETRYIGNORE = 0x2,
        MBBT_YESNO = 0x4,
        MBBT_YESNOCANCEL = 0x3
    }

    /// <summary>
    /// ComImport plus Guid makes this a CLSID: new calls CoCreateInstance, and the bodiless extern
    /// methods are routed by the runtime to the object's IActiveWBMgr implementation.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("378d4282-9c88-4489-a516-12634e03ab3b")]
    public class _ActiveWBMgrObjectClass : IActiveWBMgr
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.IUnknown)] object piWbUnk, [In] uint dwPID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In] uint dwPID);
        /// <summary>
        /// Returns a raw IUnknown as object; casting it to a ComImport interface makes the runtime
        /// call QueryInterface for that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetActiveWB([In] uint dwPID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RegisterAsActiveWbMgrObject();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ValidateCurrentEntries();
        /// <summary>
        /// The size comes back through the ref argument, so pass a ulong variable and read it after
        /// the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetMapSize(ref ulong pulSize);
    }

    /// <summary>
    /// Same creatable pattern as _ActiveWBMgrObjectClass, with calls forwarded to
    /// IAnsUIWorkItemQueue.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("35d275e2-e82c-4da9-ae7f-fc052cf937f0"), ClassInterface(ClassInterfaceType.None)]
    public class _AnsUIWorkItemQueueClass : IAnsUIWorkItemQueue
    {
        /// <summary>
        /// pCallback crosses as an IAnsDelegate interface pointer and pUserData as IUnknown, so a
        /// managed object passed there travels through a COM-callable wrapper; vbBlock arrives as
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void QueueUIWorkItem([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate pCallback, [In, MarshalAs(UnmanagedType.IUnknown)] object pUserData, [In] bool vbBlock);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExecuteUIWorkItem();
        public virtual extern uint UIThreadId { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Mirrors _AnsUIWorkItemQueueClass through IAnsWorkItemQueue, with the same argument
    /// marshaling but without a UIThreadId property.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("f8d2eb9e-2522-430d-a533-135f0be2bc90"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _AnsWorkItemQueueClass : IAnsWorkItemQueue
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void QueueWorkItem([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate pCallback, [In, MarshalAs(UnmanagedType.IUnknown)] object pUserData, [In] bool vbBlock);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExecuteWorkItem();
    }
}
