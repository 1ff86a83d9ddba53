#pragma warning disable 1591

namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// ComImport means instances come only from casting a COM object's runtime-callable wrapper to
    /// this interface; that cast performs QueryInterface with the Guid below and throws
    /// InvalidCastException if the server does not support it. Because the interface is dual, slots
    /// 0 to 6 belong to IUnknown and IDispatch, so the ID getter is slot 7, the Class getter is
    /// slot 8, and the Name getter and setter are slots 9 and 10. Inserting, removing or reordering
    /// any member shifts every later slot and sends calls to the wrong server function.
    /// </summary>
    [ComImport()]
    [Guid("294ebe5c-877a-4d15-ac48-2ae604c656fe")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAStructureForce
    {
        /// <summary>
        /// Read-only unsigned 32-bit value; with no setter only one vtable slot is taken, so the
        /// Class getter follows directly.
        /// </summary>
        [DispId(11)]
        uint ID
        {
            // The accessor repeats the property's DispId so late-bound property get and put use
            // the same id; keep both values equal when editing. InternalCall with
            // MethodCodeType.Runtime marks the accessor as having no IL body, so the runtime
            // supplies the call into COM.
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Read-only; the server's value is handed back as a KAQWAClassID with no managed
        /// conversion step in this interface.
        /// </summary>
        [DispId(12)]
        KAQWAClassID Class
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// DispId 1 even though this is the third member declared: dispatch ids are independent of
        /// declaration order, and only declaration order fixes vtable slots.
        /// </summary>
        [DispId(1)]
        string Name
        {
            // The returned BSTR is copied into a managed string and then freed by the marshaler,
            // so the caller owns only the string.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // [In] makes this a one-way copy: the marshaler builds a BSTR from the value for the
            // call, and a null string reaches the server as a null pointer.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Marshaled as VARIANT_BOOL, where true is -1 and false is 0; the marshaler maps -1 to
        /// true and 0 to false.
        /// </summary>
        [DispId(24)]
        bool IsPropagated
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Read-only flag returned through the same VARIANT_BOOL conversion as IsPropagated.
        /// </summary>
        [DispId(25)]
        bool IsLinked
        {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Read-only string; only a getter slot is reserved, so NameSuffix's getter takes the next
        /// slot.
        /// </summary>
        [DispId(23)]
        string LinkedItemName
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read and write string property; its getter and setter take two consecutive vtable slots
        /// in that order.
        /// </summary>
        [DispId(5)]
        string NameSuffix
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read and write string; the value goes to and from the server unchanged apart from BSTR
        /// conversion.
        /// </summary>
        [DispId(6)]
        string Hash
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read and write string; like Hash it occupies a getter slot and then a setter slot.
        /// </summary>
        [DispId(13)]
        string Image
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only counterpart to Image; there is no setter, so only one slot is taken.
        /// </summary>
        [DispId(14)]
        string SelectedImage
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Signed 32-bit count passed as a plain int with no marshaling attribute needed.
        /// </summary>
        [DispId(15)]
        int ChildrenCount
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// The getter declares BSTR explicitly; the setter below relies on the default, which for
        /// strings in COM interface members is also BSTR, so both directions use the same wire
        /// form.
        /// </summary>
        [DispId(2)]
        string Visibility
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        /// <summary>
        /// The first argument is a plain int; the second is passed as an IDispatch pointer, so a
        /// managed object given here is exposed through a COM-callable wrapper, and null arrives as
        /// a null pointer.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ButtonPress([In()] int dispid, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Read and write value typed as KAQWAUpdateType; setting it is a property put with DispId
        /// 4.
        /// </summary>
        [DispId(4)]
        KAQWAUpdateType UpdateType
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Read and write bool using VARIANT_BOOL, so assigning true sends -1 to the server.
        /// </summary>
        [DispId(7)]
        bool ShowIfBetaOnly
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Read-only value typed as KAQWAIconState; DispIds 20 to 25 on this and the next members
        /// run in a different order from their declarations.
        /// </summary>
        [DispId(20)]
        KAQWAIconState UptoDateState
        {
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Read-only VARIANT_BOOL flag.
        /// </summary>
        [DispId(21)]
        bool IsAnalysisSpecific
        {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Read-only VARIANT_BOOL flag; it is the last property before get_Children, which sits at
        /// vtable slot 32.
        /// </summary>
        [DispId(22)]
        bool IsHiddenFromTree
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// C# cannot declare an indexed property on an interface, so the indexed getter appears as
        /// an ordinary method taking the index. UnmanagedType.Struct means the result is a VARIANT
        /// unpacked into object by its variant type, for example a BSTR becomes a string and an
        /// IDispatch becomes a wrapper, so callers must test or cast the result.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In()] int i);

        /// <summary>
        /// Both arguments are passed as IUnknown pointers, so any managed object is wrapped in a
        /// COM-callable wrapper and null becomes a null pointer. No value is returned; a failing
        /// HRESULT surfaces as an exception.
        /// </summary>
        [DispId(151)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnAfterTableEdit([In()] [MarshalAs(UnmanagedType.IUnknown)] object pSender, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Declared before OnAfterTablePaste yet has the larger DispId, 163 against 160; late-bound
        /// callers depend on the ids, early-bound callers on this order.
        /// </summary>
        [DispId(163)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnBeforeTablePaste([In()] [MarshalAs(UnmanagedType.IUnknown)] object pSender, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Same IUnknown argument pair as the other table handlers; DispId 160 starts the run 160
        /// to 165 that these handlers share.
        /// </summary>
        [DispId(160)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnAfterTablePaste([In()] [MarshalAs(UnmanagedType.IUnknown)] object pSender, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Focus handlers use DispIds 161 and 162, in declaration order, with the same two IUnknown
        /// arguments.
        /// </summary>
        [DispId(161)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnTableGotFocus([In()] [MarshalAs(UnmanagedType.IUnknown)] object pSender, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Mirrors OnTableGotFocus with the next DispId, 162.
        /// </summary>
        [DispId(162)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnTableLostFocus([In()] [MarshalAs(UnmanagedType.IUnknown)] object pSender, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Delete handlers take DispIds 164 and 165 and, like the other handlers, return nothing,
        /// so their outcome is visible only through a thrown exception.
        /// </summary>
        [DispId(164)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnBeforeTableDelete([In()] [MarshalAs(UnmanagedType.IUnknown)] object pSender, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Last of the seven table handlers; OnAfterTableDelete sits at vtable slot 39.
        /// </summary>
        [DispId(165)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnAfterTableDelete([In()] [MarshalAs(UnmanagedType.IUnknown)] object pSender, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pArgs);

        /// <summary>
        /// Takes no arguments and returns nothing; DispIds 152 and 153 on this method and
        /// CloseTable fall between OnAfterTableEdit's 151 and StructureForceFile's 154.
        /// </summary>
        [DispId(152)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetupTable();

        /// <summary>
        /// Parameterless like SetupTable; the only feedback from the call is an exception on a
        /// failing HRESULT.
        /// </summary>
        [DispId(153)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CloseTable();

        /// <summary>
        /// Read and write string with BSTR marshaling both ways; its getter and setter are slots 42
        /// and 43.
        /// </summary>
        [DispId(154)]
        string StructureForceFile
        {
            [DispId(154)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(154)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// First of fifty unsigned 32-bit properties named ForceSet1 to ForceSet50; each ForceSetN
        /// has DispId 100 plus N, so ForceSet37 is 137. Each takes two vtable slots, getter then
        /// setter, so ForceSetN's getter is slot 42 plus 2N: ForceSet1 uses 44 and 45, ForceSet50
        /// uses 142 and 143.
        /// </summary>
        [DispId(101)]
        uint ForceSet1
        {
            [DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Follows the DispId 100 plus N pattern: ForceSet2 is 102.
        /// </summary>
        [DispId(102)]
        uint ForceSet2
        {
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(103)]
        uint ForceSet3
        {
            [DispId(103)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(103)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(104)]
        uint ForceSet4
        {
            [DispId(104)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(104)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(105)]
        uint ForceSet5
        {
            [DispId(105)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(105)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(106)]
        uint ForceSet6
        {
            [DispId(106)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(106)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(107)]
        uint ForceSet7
        {
            [DispId(107)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(107)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(108)]
        uint ForceSet8
        {
            [DispId(108)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(108)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(109)]
        uint ForceSet9
        {
            [DispId(109)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(109)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(110)]
        uint ForceSet10
        {
            [DispId(110)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(110)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(111)]
        uint ForceSet11
        {
            [DispId(111)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(111)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        /// <summary>
        /// ForceSet12 has DispId 112; values range from 0 to 4294967295, and a negative int cast
        /// unchecked wraps, so -1 becomes 4294967295.
        /// </summary>
        [DispId(112)]
        uint ForceSet12
        {
            [DispId(112)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(112)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(113)]
        uint ForceSet13
        {
            [DispId(113)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(113)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(114)]
        uint ForceSet14
        {
            [DispId(114)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(114)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(115)]
        uint ForceSet15
        {
            [DispId(115)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(115)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(116)]
        uint ForceSet16
        {
            [DispId(116)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(116)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(117)]
        uint ForceSet17
        {
            [DispId(117)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(117)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(118)]
        uint ForceSet18
        {
            [DispId(118)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(118)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(119)]
        uint ForceSet19
        {
            [DispId(119)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(119)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(120)]
        uint ForceSet20
        {
            [DispId(120)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(120)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(121)]
        uint ForceSet21
        {
            [DispId(121)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(121)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(122)]
        uint ForceSet22
        {
            [DispId(122)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(122)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(123)]
        uint ForceSet23
        {
            [DispId(123)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(123)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(124)]
        uint ForceSet24
        {
            [DispId(124)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(124)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(125)]
        uint ForceSet25
        {
            [DispId(125)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(125)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        /// <summary>
        /// ForceSet26 has DispId 126; its getter is slot 94 and its setter slot 95 by the 42 plus
        /// 2N rule.
        /// </summary>
        [DispId(126)]
        uint ForceSet26
        {
            [DispId(126)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(126)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(127)]
        uint ForceSet27
        {
            [DispId(127)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(127)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(128)]
        uint ForceSet28
        {
            [DispId(128)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(128)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(129)]
        uint ForceSet29
        {
            [DispId(129)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(129)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(130)]
        uint ForceSet30
        {
            [DispId(130)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(130)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(131)]
        uint ForceSet31
        {
            [DispId(131)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(131)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(132)]
        uint ForceSet32
        {
            [DispId(132)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(132)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(133)]
        uint ForceSet33
        {
            [DispId(133)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(133)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(134)]
        uint ForceSet34
        {
            [DispId(134)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(134)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(135)]
        uint ForceSet35
        {
            [DispId(135)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(135)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(136)]
        uint ForceSet36
        {
            [DispId(136)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(136)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(137)]
        uint ForceSet37
        {
            [DispId(137)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(137)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(138)]
        uint ForceSet38
        {
            [DispId(138)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(138)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(139)]
        uint ForceSet39
        {
            [DispId(139)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(139)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(140)]
        uint ForceSet40
        {
            [DispId(140)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(140)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(141)]
        uint ForceSet41
        {
            [DispId(141)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(141)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(142)]
        uint ForceSet42
        {
            [DispId(142)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(142)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(143)]
        uint ForceSet43
        {
            [DispId(143)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(143)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(144)]
        uint ForceSet44
        {
            [DispId(144)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(144)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(145)]
        uint ForceSet45
        {
            [DispId(145)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(145)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(146)]
        uint ForceSet46
        {
            [DispId(146)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(146)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(147)]
        uint ForceSet47
        {
            [DispId(147)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(147)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(148)]
        uint ForceSet48
        {
            [DispId(148)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(148)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        [DispId(149)]
        uint ForceSet49
        {
            [DispId(149)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(149)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        /// <summary>
        /// The last ForceSet property has DispId 150, which ends the run from 101; the next DispId,
        /// 151, belongs to OnAfterTableEdit declared earlier.
        /// </summary>
        [DispId(150)]
        uint ForceSet50
        {
            [DispId(150)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(150)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Parameterless call with DispId 155, declared after the ForceSet block, so it sits at
        /// vtable slot 144.
        /// </summary>
        [DispId(155)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StateCheck();

        /// <summary>
        /// The XFT pair declares its force unit first (DispId 156) and its length unit second
        /// (157); the CSV pair further down uses the opposite order, so copying one pair's layout
        /// onto the other would swap DispIds and slots.
        /// </summary>
        [DispId(156)]
        KAQWAForceUnit ImportXFTForceUnit
        {
            [DispId(156)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(156)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Read and write value typed as KAQWALengthUnit, put and got with DispId 157.
        /// </summary>
        [DispId(157)]
        KAQWALengthUnit ImportXFTLengthUnit
        {
            [DispId(157)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(157)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Read and write unsigned 32-bit count; an int assigned to it needs a cast, and unchecked
        /// -1 arrives as 4294967295.
        /// </summary>
        [DispId(158)]
        uint NoOfStrsInXFT
        {
            [DispId(158)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(158)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Read and write VARIANT_BOOL flag with DispId 159, the last id before the CSV members
        /// start at 166.
        /// </summary>
        [DispId(159)]
        bool IsXFTImported
        {
            [DispId(159)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(159)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Read and write string with BSTR marshaling; DispId 166 follows the delete handlers' 164
        /// and 165.
        /// </summary>
        [DispId(166)]
        string ImportCSVFileName
        {
            [DispId(166)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(166)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Length unit first here (DispId 167), then force unit (168), the reverse of the XFT
        /// pair's order.
        /// </summary>
        [DispId(167)]
        KAQWALengthUnit ImportCSVLengthUnit
        {
            [DispId(167)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(167)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Read and write value typed as KAQWAForceUnit with DispId 168; its getter and setter are
        /// vtable slots 157 and 158.
        /// </summary>
        [DispId(168)]
        KAQWAForceUnit ImportCSVForceUnit
        {
            [DispId(168)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(168)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Final member, a read and write VARIANT_BOOL flag with DispId 169 at slots 159 and 160; a
        /// member added after it takes slot 161 and leaves all earlier slots unchanged.
        /// </summary>
        [DispId(169)]
        bool IsImported
        {
            [DispId(169)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(169)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
    }
}
