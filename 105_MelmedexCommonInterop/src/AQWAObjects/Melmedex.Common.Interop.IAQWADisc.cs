/*
 * Gives .NET code a typed view of one COM object in the host's model, reached through a runtime
 * callable wrapper. Early-bound calls go through the vtable in the order the members are declared.
 * Late-bound IDispatch callers use the DispId numbers instead, and a property's getter and setter
 * share one number. Strings cross as BSTRs, and no member sets PreserveSig, so a failed HRESULT
 * comes back as an exception rather than a return value. The first members repeat a block also
 * declared on IAQWAExtendedMesh; the point, normal and coefficient values that follow exist only
 * here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport with this Guid makes the runtime treat the interface as the COM interface with
    /// that IID, so casting a wrapper to it succeeds only when the native object answers
    /// QueryInterface for that IID. Being dual, it derives from IDispatch, so the first seven
    /// vtable slots belong to IUnknown and IDispatch and the declared members follow in source
    /// order. Inserting, removing or reordering a member therefore shifts every later slot and
    /// sends early-bound calls to the wrong native method.
    /// </summary>
    [ComImport]
    [Guid("22ec29ee-ebc1-4790-b211-289ecd28b78d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWADisc
    {
        /// <summary>
        /// The members of the same name on IAQWAExtendedMesh carry the same numbers as here in
        /// DispIds 1 to 9 and 51 to 65. Late-bound code can therefore read these members from
        /// either object with one set of ids.
        /// </summary>
        [DispId(51)]
        uint ID
        {
            [DispId(51)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(52)]
        KAQWAClassID Class
        {
            [DispId(52)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The getter receives a BSTR, which the marshaller copies into a new managed string and
        /// then frees. The setter allocates a BSTR for the call and frees it after return, and a
        /// null string is sent as a null BSTR.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// On a COM interface a bool marshals as VARIANT_BOOL by default: 0 is false and -1 is
        /// true, two bytes wide. Declaring it as a different boolean size would make the value be
        /// misread.
        /// </summary>
        [DispId(64)]
        bool IsPropagated
        {
            [DispId(64)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(65)]
        bool IsLinked
        {
            [DispId(65)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(63)]
        string LinkedItemName
        {
            [DispId(63)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(5)]
        string NameSuffix
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        string Hash
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(53)]
        string Image
        {
            [DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(54)]
        string SelectedImage
        {
            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(55)]
        int ChildrenCount
        {
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(56)]
        int PropertiesCount
        {
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        string Visibility
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // Unlike the other string setters, this one has no MarshalAs attribute. A string
            // parameter on a COM interface defaults to BSTR, so both directions still pass a BSTR.
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Being declared between Visibility and UpdateType places this method's vtable slot
        /// between theirs. pDisp goes across as an IDispatch pointer, which for a managed object
        /// means a COM-callable wrapper around it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        void ButtonPress([In] int dispid, [In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(4)]
        KAQWAUpdateType UpdateType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(7)]
        bool ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(60)]
        KAQWAIconState UptoDateState
        {
            [DispId(60)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(61)]
        bool IsAnalysisSpecific
        {
            [DispId(61)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(62)]
        bool IsHiddenFromTree
        {
            [DispId(62)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// It is declared as a plain method rather than a property, so C# callers invoke
        /// get_ParamNameByDispid directly with the int argument. The returned BSTR is copied to a
        /// managed string and freed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// The result arrives as a VARIANT and is unpacked into a boxed value or a wrapped COM
        /// object. The caller must therefore test or cast the returned object; its runtime type
        /// depends on what the native side puts in the VARIANT.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);

        /// <summary>
        /// X, Y and Z are 8-byte doubles passed by value, each with its getter and setter sharing
        /// one of DispIds 101 to 103. Here DispId 102 is Y, but on IAQWAExtendedMesh the same
        /// number is StateCheck. A late-bound number is therefore meaningful only together with the
        /// interface it is sent to.
        /// </summary>
        [DispId(101)]
        double X
        {
            [DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(102)]
        double Y
        {
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(103)]
        double Z
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            [param: In]
            set;
        }

        /// <summary>
        /// Vertex and NormalVertex are read-only, so neither takes a setter slot in the vtable.
        /// Their DispIds, 113 and 112, run opposite to their declaration order. That works because
        /// vtable position follows source order and is independent of the DispId numbers.
        /// </summary>
        [DispId(113)]
        string Vertex
        {
            [DispId(113)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(112)]
        string NormalVertex
        {
            [DispId(112)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(104)]
        double NX
        {
            [DispId(104)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            [param: In]
            set;
        }

        [DispId(105)]
        double NY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            [param: In]
            set;
        }

        [DispId(106)]
        double NZ
        {
            [DispId(106)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(106)]
            set;
        }

        [DispId(107)]
        double Diameter
        {
            [DispId(107)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(107)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(108)]
        double AddedMass
        {
            [DispId(108)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(108)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(109)]
        double ViscousDrag
        {
            [DispId(109)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(109)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// It is read-only, so only its getter takes a vtable slot.
        /// </summary>
        [DispId(110)]
        uint AssociatedPartId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(110)]
            get;
        }

        /// <summary>
        /// CentroidDefinition and NormalDefinition both take and return KAQWAPointDefinition
        /// values, which cross the boundary as the enum's underlying integer.
        /// </summary>
        [DispId(100)]
        KAQWAPointDefinition CentroidDefinition
        {
            [DispId(100)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            [param: In]
            set;
        }

        [DispId(111)]
        KAQWAPointDefinition NormalDefinition
        {
            [DispId(111)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(111)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// StateCheck takes and returns nothing, so its only visible outcome is the HRESULT, and a
        /// failure code raises an exception at the call site. It holds the final vtable slot, and
        /// any member declared after it would take a slot beyond the ones shown.
        /// </summary>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StateCheck();
    }
}
