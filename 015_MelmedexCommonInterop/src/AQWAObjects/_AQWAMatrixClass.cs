/*
 * Exposes a COM-created object to .NET so managed code can read and drive a matrix-like model item
 * through the IAQWAMatrix and IAQWAObjectCommonHelper interfaces. Every member is extern with no
 * managed body. The runtime forwards each getter, setter and method call to the underlying COM
 * object, passing strings as BSTRs and objects as IDispatch, IUnknown or VARIANT. The members fall
 * into groups: tree and identity metadata, table editing hooks and cell writes, CSV import
 * settings, the two connected structures, and equilibrium position and force components whose
 * getters are paired with separate Put_ methods. The class declares no fields, so all state lives
 * in the COM object, and the common-helper members appear twice, once public and once as explicit
 * implementations with the same dispatch ids.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// Marks the class as declared by COM, so `new` activates the COM class registered under the
    /// GUID below instead of running a managed constructor; a ComImport class may not carry managed
    /// member bodies, which is why every member here is extern.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("8eff4d12-3785-4a61-98f4-aab68d5f732c")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _AQWAMatrixClass : global::Melmedex.Common.Interop.AQWAObjects.IAQWAMatrix, global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Read-only unsigned identifier, dispatch id 11, the same id the explicit
        /// IAQWAObjectCommonHelper.ID uses; there is no setter, so it can only be assigned on the
        /// COM side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern uint ID {
            // InternalCall means the runtime supplies the accessor body; for a ComImport class
            // that body is the call into the COM object, and a failing HRESULT surfaces as an
            // exception.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
        }

        /// <summary>
        /// Returns a KAQWAClassID enum converted from the COM integer without range checking, so a
        /// value not named in the enum still arrives as an undefined enum value rather than
        /// failing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Class {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
        }

        /// <summary>
        /// Dispatch id 1, read and write; the getter converts the COM-allocated BSTR to a managed
        /// string and frees it, and the setter hands over a BSTR copy of the managed string, with
        /// null marshaled as a null BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The In attribute keeps data flowing one way, to COM, so any change the COM side
            // makes to the BSTR is not copied back into the caller's string.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only flag; as a COM interface member the bool marshals as a VARIANT_BOOL, where any
        /// nonzero value reads as true.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern bool IsPropagated {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(24)]
            get;
        }

        /// <summary>
        /// Read-only flag with dispatch id 25, mirrored by the explicit
        /// IAQWAObjectCommonHelper.IsLinked; this class has no setter for it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern bool IsLinked {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(25)]
            get;
        }

        /// <summary>
        /// Read-only BSTR with no setter on this class, so the link target cannot be changed
        /// through this wrapper.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern string LinkedItemName {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(23)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-write BSTR with dispatch id 5; the setter follows the same one-way BSTR marshaling
        /// as Name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern string NameSuffix {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write BSTR with dispatch id 6; the value is stored and computed entirely on the COM
        /// side, and this declaration does nothing to validate its format.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern string Hash {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Public Image has both a getter and a setter, but the explicit
        /// IAQWAObjectCommonHelper.Image declares only a getter, so a caller holding that interface
        /// can read Image but must use the class reference to write it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern string Image {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only BSTR with dispatch id 14; no setter is declared either here or on the explicit
        /// implementation.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern string SelectedImage {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Child count read alongside get_Children; this wrapper does no bounds checking, so which
        /// indices are valid is decided entirely by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern int ChildrenCount {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            get;
        }

        /// <summary>
        /// Read-write string with dispatch id 2; the getter declares BSTR marshaling explicitly.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern string Visibility {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Unlike the other string setters this parameter has no MarshalAs attribute, but
            // strings on COM interface members default to BSTR, so it marshals the same way as the
            // getter.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Passes an int dispatch id and an object marshaled as IDispatch; the argument must expose
        /// IDispatch (a managed object gets a COM-callable wrapper), and null is passed as a null
        /// pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern void ButtonPress([global::System.Runtime.InteropServices.InAttribute()] int dispid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Read-write KAQWAUpdateType enum with dispatch id 4; like the other enums it crosses as
        /// its integer value with no validation in this wrapper.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType UpdateType {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-only KAQWAIconState enum with dispatch id 20, mirrored by the explicit
        /// IAQWAObjectCommonHelper.UptoDateState.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAIconState UptoDateState {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(20)]
            get;
        }

        /// <summary>
        /// Read-only flag with dispatch id 21 that marshals as VARIANT_BOOL; there is no way to set
        /// it through this class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern bool IsAnalysisSpecific {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(21)]
            get;
        }

        /// <summary>
        /// Read-only flag with dispatch id 22, mirrored by the explicit
        /// IAQWAObjectCommonHelper.IsHiddenFromTree.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern bool IsHiddenFromTree {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(22)]
            get;
        }

        /// <summary>
        /// A parameterized COM property shows up in C# as a get_ method because C# has no named
        /// indexed properties; it takes a dispatch id and returns a name as a BSTR.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([global::System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// Keyed by the same kind of int dispatch id as get_ParamNameByDispid, so one id can be
        /// resolved to both a name and a KAQWAType.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAType get_UnitType([global::System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// The return is marshaled as a VARIANT, so the managed result is whatever the VARIANT
        /// holds, for example a COM object wrapper or a boxed value, and an empty VARIANT arrives
        /// as null; callers must cast after checking.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Children([global::System.Runtime.InteropServices.InAttribute()] int i);

        /// <summary>
        /// Each table hook from here on takes sender and args as IUnknown pointers; a managed
        /// object passed in is wrapped in a COM-callable wrapper, and null is passed as a null
        /// pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern void OnAfterTableEdit([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Dispatch ids in this group do not follow declaration order (113 comes before 110);
        /// late-bound callers locate members by dispatch id, so these numbers must stay exactly as
        /// they are even if declarations are moved.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(113)]
        public virtual extern void OnBeforeTablePaste([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Dispatch id 110; it has the same IUnknown sender and args signature as the other table
        /// hooks.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(110)]
        public virtual extern void OnAfterTablePaste([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Dispatch id 111; it uses the same two-IUnknown signature, so an incorrect argument type
        /// fails at the marshaling boundary before the COM side sees it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(111)]
        public virtual extern void OnTableGotFocus([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Dispatch id 112, the counterpart of OnTableGotFocus by name; the wrapper itself enforces
        /// no pairing or order between the two.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(112)]
        public virtual extern void OnTableLostFocus([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Dispatch id 114; it returns void, so any refusal by the COM side can only reach the
        /// caller as an exception from a failed HRESULT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(114)]
        public virtual extern void OnBeforeTableDelete([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Dispatch id 115, declared directly after its Before counterpart; like the other hooks it
        /// carries no managed logic.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(115)]
        public virtual extern void OnAfterTableDelete([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Takes no arguments and returns nothing; because the signature does not preserve
        /// HRESULTs, a failure code from COM is turned into an exception instead of being returned.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern void SetupTable();

        /// <summary>
        /// Parameterless call with dispatch id 103; whatever it releases or finalizes lives in the
        /// COM object, since this class holds no state of its own.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(103)]
        public virtual extern void CloseTable();

        /// <summary>
        /// Row and column are unsigned, so negative indices cannot be expressed; an unchecked
        /// int-to-uint cast of -1 becomes 4294967295 and reaches COM as a very large index, so
        /// callers should range-check before converting.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(104)]
        public virtual extern void PutValue([global::System.Runtime.InteropServices.InAttribute()] uint Row, [global::System.Runtime.InteropServices.InAttribute()] uint Col, [global::System.Runtime.InteropServices.InAttribute()] double Value);

        /// <summary>
        /// Read-only KAQWAInit enum with dispatch id 105; this wrapper offers no setter for it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(105)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAInit InitType {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(105)]
            get;
        }

        /// <summary>
        /// Read-write BSTR path with dispatch id 116; the wrapper does not check whether the file
        /// exists or can be read.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(116)]
        public virtual extern string ImportCSVFileName {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(116)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(116)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write KAQWALengthUnit enum with dispatch id 117, one of four unit settings (length,
        /// mass, force, rotation) grouped with the CSV file name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(117)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWALengthUnit ImportCSVLengthUnit {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(117)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(117)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-write KAQWAMassUnit enum with dispatch id 118; an undefined enum value passes
        /// through to COM unchecked.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(118)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAMassUnit ImportCSVMassUnit {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(118)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(118)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-write KAQWAForceUnit enum with dispatch id 119, declared alongside the other CSV
        /// import unit settings.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(119)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAForceUnit ImportCSVForceUnit {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(119)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(119)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-write KAQWARotationUnit enum with dispatch id 120, the last unit setting in the CSV
        /// import group.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(120)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWARotationUnit ImportCSVRotationUnit {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(120)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(120)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-write flag with dispatch id 121; unlike most flags here it has a setter, and it
        /// marshals as VARIANT_BOOL in both directions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(121)]
        public virtual extern bool IsImported {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(121)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(121)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-write unsigned value with dispatch id 106; it has the same uint type as ID, and no
        /// check is made here that the value refers to an existing object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(106)]
        public virtual extern uint ConnectedStructureA {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(106)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(106)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-write unsigned value with dispatch id 107, the B counterpart of ConnectedStructureA
        /// with the same marshaling.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(107)]
        public virtual extern uint ConnectedStructureB {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(107)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(107)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-write KAQWACableConnectionType enum with dispatch id 108, declared next to the two
        /// connected-structure values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(108)]
        public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWACableConnectionType Connectivity {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(108)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(108)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Equilibrium getters are read-only; position components use dispatch ids 123 to 128,
        /// force components use 130 to 135, and 129 is left unused, so new members must not take
        /// those numbers by accident.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(123)]
        public virtual extern double EquilibriumPositionX {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(123)]
            get;
        }

        /// <summary>
        /// Read-only double with dispatch id 124; writes go through Put_EquilibriumPositionY
        /// instead.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(124)]
        public virtual extern double EquilibriumPositionY {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(124)]
            get;
        }

        /// <summary>
        /// Read-only double with dispatch id 125; its writer is the separate
        /// Put_EquilibriumPositionZ method.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(125)]
        public virtual extern double EquilibriumPositionZ {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(125)]
            get;
        }

        /// <summary>
        /// Rotational position component, dispatch id 126, read-only here; it is written through
        /// Put_EquilibriumPositionRX.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(126)]
        public virtual extern double EquilibriumPositionRX {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(126)]
            get;
        }

        /// <summary>
        /// Read-only double with dispatch id 127; it is paired by name with
        /// Put_EquilibriumPositionRY.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(127)]
        public virtual extern double EquilibriumPositionRY {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(127)]
            get;
        }

        /// <summary>
        /// Read-only double with dispatch id 128, the last position component before the unused id
        /// 129.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(128)]
        public virtual extern double EquilibriumPositionRZ {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(128)]
            get;
        }

        /// <summary>
        /// First force component, dispatch id 130; like the position getters it has no setter and
        /// is paired by name with a Put_ method.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(130)]
        public virtual extern double EquilibriumForceFX {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(130)]
            get;
        }

        /// <summary>
        /// Read-only double with dispatch id 131; its writer is Put_EquilibriumForceFY.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(131)]
        public virtual extern double EquilibriumForceFY {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(131)]
            get;
        }

        /// <summary>
        /// Read-only double with dispatch id 132; its writer is Put_EquilibriumForceFZ.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(132)]
        public virtual extern double EquilibriumForceFZ {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(132)]
            get;
        }

        /// <summary>
        /// Moment component, dispatch id 133, read-only; it is paired with Put_EquilibriumForceMX.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(133)]
        public virtual extern double EquilibriumForceMX {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(133)]
            get;
        }

        /// <summary>
        /// Read-only double with dispatch id 134; its writer is Put_EquilibriumForceMY.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(134)]
        public virtual extern double EquilibriumForceMY {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(134)]
            get;
        }

        /// <summary>
        /// Read-only double with dispatch id 135, the highest dispatch id declared in this class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(135)]
        public virtual extern double EquilibriumForceMZ {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(135)]
            get;
        }

        /// <summary>
        /// This writer is a plain method rather than a property setter and, unlike the getter it
        /// pairs with, carries no DispIdAttribute; the double passes by value, so NaN or infinity
        /// reach COM unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_EquilibriumPositionX([global::System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writer paired with the EquilibriumPositionY getter; it takes one double by value, with
        /// no DispIdAttribute and no managed validation.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_EquilibriumPositionY([global::System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writer paired with the EquilibriumPositionZ getter; it has the same one-double signature
        /// as the other Put_ methods.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_EquilibriumPositionZ([global::System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writer for the RX rotational component; it takes one double by value and carries no
        /// DispIdAttribute.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_EquilibriumPositionRX([global::System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writer for the RY rotational component; any range rules are enforced, if at all, by the
        /// COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_EquilibriumPositionRY([global::System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writer for the RZ rotational component, the last of the six position writers.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_EquilibriumPositionRZ([global::System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// First of six force writers, paired by name with EquilibriumForceFX; it takes one double
        /// by value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_EquilibriumForceFX([global::System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writer paired with the EquilibriumForceFY getter; it has no DispIdAttribute, like every
        /// Put_ method here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_EquilibriumForceFY([global::System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writer paired with the EquilibriumForceFZ getter; a failing HRESULT surfaces as an
        /// exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_EquilibriumForceFZ([global::System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writer for the MX moment component; the value is passed with the In attribute and
        /// nothing is copied back.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_EquilibriumForceMX([global::System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writer for the MY moment component, with the same signature as its siblings.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_EquilibriumForceMY([global::System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Writer for the MZ moment component, the last of the twelve Put_ methods.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_EquilibriumForceMZ([global::System.Runtime.InteropServices.InAttribute()] double pVal);

        /// <summary>
        /// Parameterless call with dispatch id 109; any outcome other than an exception from a
        /// failed HRESULT has to be read back through other members such as UptoDateState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(109)]
        public virtual extern void StateCheck();

        /// <summary>
        /// The explicit implementations start here; they are reachable only through an
        /// IAQWAObjectCommonHelper reference, they cannot be virtual, and each reuses the dispatch
        /// id of its public twin so both paths name the same COM member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        extern uint global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ID {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
        }

        /// <summary>
        /// Explicit counterpart of Class with the same dispatch id 12 and KAQWAClassID return type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAClassID global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Class {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
        }

        /// <summary>
        /// Explicit counterpart of Name, dispatch id 1, with the same BSTR marshaling on both
        /// getter and setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter is repeated here because an explicit implementation must declare every
            // accessor the interface requires; leaving it out would stop it from matching a
            // read-write interface property.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Explicit read-only counterpart of IsPropagated with dispatch id 24.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsPropagated {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(24)]
            get;
        }

        /// <summary>
        /// Explicit read-only counterpart of IsLinked with dispatch id 25.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsLinked {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(25)]
            get;
        }

        /// <summary>
        /// Explicit counterpart of LinkedItemName, getter only, returning a BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.LinkedItemName {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(23)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Explicit counterpart of NameSuffix with both accessors and dispatch id 5.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.NameSuffix {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Explicit counterpart of Hash with both accessors and dispatch id 6.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Hash {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Getter only, while the public Image also has a setter; assigning Image through an
        /// IAQWAObjectCommonHelper reference does not compile, and the class reference must be used
        /// instead.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Image {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Explicit read-only counterpart of SelectedImage with dispatch id 14.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.SelectedImage {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Explicit counterpart of ChildrenCount; this interface path has no child getter, so
        /// indexed access still goes through get_Children on the class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        extern int global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ChildrenCount {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            get;
        }

        /// <summary>
        /// Explicit counterpart of Visibility with both accessors and dispatch id 2.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Visibility {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // As on the public setter, there is no MarshalAs here, and the value marshals as a
            // BSTR by the COM default for strings.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Explicit counterpart of ButtonPress with the same IDispatch marshaling of pDisp and
        /// dispatch id 19.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        extern void global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ButtonPress([global::System.Runtime.InteropServices.InAttribute()] int dispid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Explicit counterpart of UpdateType with both accessors and dispatch id 4.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UpdateType {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Declared public virtual, not as an explicit implementation, and without a
        /// DispIdAttribute; a call is still routed to the COM object like every other extern
        /// member.
        /// </summary>
        public virtual extern bool ShowIfBetaOnly {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Explicit read-only counterpart of UptoDateState with dispatch id 20.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAIconState global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UptoDateState {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(20)]
            get;
        }

        /// <summary>
        /// Explicit read-only counterpart of IsAnalysisSpecific with dispatch id 21.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsAnalysisSpecific {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(21)]
            get;
        }

        /// <summary>
        /// Explicit read-only counterpart of IsHiddenFromTree with dispatch id 22.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsHiddenFromTree {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(22)]
            get;
        }

        /// <summary>
        /// Public read-only unsigned value with no DispIdAttribute; it has the same uint type as
        /// ID, and this class offers no setter for it.
        /// </summary>
        public virtual extern uint ParentID {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
