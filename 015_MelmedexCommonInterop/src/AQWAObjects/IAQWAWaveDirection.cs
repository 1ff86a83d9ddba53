#pragma warning disable 1591

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport with this Guid makes the runtime treat the interface as the COM interface with
    /// that IID. Casting a COM object to it issues a QueryInterface for this GUID and throws
    /// InvalidCastException if the object does not support it. InterfaceIsDual allows both vtable
    /// and IDispatch calls. The vtable slots follow member declaration order after the IDispatch
    /// methods, so inserting, removing or reordering members breaks early-bound calls even if every
    /// DispId stays the same.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport, global::System.Runtime.InteropServices.Guid("84f866f1-4df3-4f2a-a25a-a332bea97eaf"), global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAWaveDirection
    {
        /// <summary>
        /// Read-only unsigned 32-bit value with no setter, so managed code cannot assign it through
        /// this interface. The DispId here and on the accessor below must stay equal, since
        /// late-bound callers find the member by this number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(11)]
        uint ID
        {
            // With ComImport, InternalCall makes the runtime route the call to the COM object. As
            // for every member here without PreserveSig, a failing HRESULT from the COM side is
            // raised as an exception.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(11)]
            get;
        }

        /// <summary>
        /// Returns an enum value that crosses as its underlying integer. A number from the COM side
        /// with no named member still arrives, cast to the enum type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(12)]
        KAQWAClassID Class
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(12)]
            get;
        }

        /// <summary>
        /// Read-write text property whose get and set take two separate vtable slots in the order
        /// written, getter first.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        string Name
        {
            // BStr return marshaling turns the COM string into a managed string and frees the
            // BSTR; a null BSTR comes back as null.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // In with BStr sends the value one way, into the call, as a BSTR that the marshaler
            // allocates and releases around the call.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(1)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only flag; in a COM interface method a bool is marshaled as VARIANT_BOOL by
        /// default, so any nonzero value from COM reads as true.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(24)]
        bool IsPropagated
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(24)]
            get;
        }

        /// <summary>
        /// Read-only flag with its own DispId. Nothing in this interface ties it to LinkedItemName,
        /// so any link between the two is kept by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(25)]
        bool IsLinked
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(25)]
            get;
        }

        /// <summary>
        /// Getter only, returned as a BSTR in the same way as Name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(23)]
        string LinkedItemName
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(23)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-write text with the same BSTR marshaling on both accessors as Name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        string NameSuffix
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(5)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(5)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write string that the interface only carries across, without computing or checking
        /// it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        string Hash
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(6)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(6)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write string. SelectedImage below has only a getter, so that one cannot be assigned
        /// from managed code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(13)]
        string Image
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(13)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(13)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(14)]
        string SelectedImage
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(14)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Count returned as a signed 32-bit int, for use with get_Children. The interface itself
        /// does not check get_Children's argument against this count.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(15)]
        int ChildrenCount
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(15)]
            get;
        }

        /// <summary>
        /// Unlike Name, this setter's parameter has no explicit MarshalAs, so it takes the default
        /// for a string in a COM interface method, which is also BSTR. The getter states BStr
        /// explicitly.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        string Visibility
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(2)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(2)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Takes an int and an object marshaled as IDispatch, so the COM side receives an IDispatch
        /// pointer for the passed object, or a null pointer for null. Both parameters are In only,
        /// and nothing is returned through the signature.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(19)]
        void ButtonPress([global::System.Runtime.InteropServices.In] int dispid, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Read-write enum property; its setter, like every setter in this interface, is marked In
        /// and sends the value one way.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        KAQWAUpdateType UpdateType
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(4)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(4)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write bool, marshaled as VARIANT_BOOL like the other flags.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        bool ShowIfBetaOnly
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(7)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(7)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-only enum, passed back as its underlying integer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(20)]
        KAQWAIconState UptoDateState
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(20)]
            get;
        }

        /// <summary>
        /// Read-only flag with no setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(21)]
        bool IsAnalysisSpecific
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(21)]
            get;
        }

        /// <summary>
        /// Read-only flag with no setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(22)]
        bool IsHiddenFromTree
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(22)]
            get;
        }

        /// <summary>
        /// Named like a property getter but declared as a method because it takes an argument,
        /// which a named C# property cannot. The int goes in by value, and the BSTR result is
        /// converted to a managed string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(8)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_ParamNameByDispid([global::System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// Same accessor-style form taking an int; the enum result crosses as its integer value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(9)]
        KAQWAType get_UnitType([global::System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// UnmanagedType.Struct on an object return means the COM side returns a VARIANT, which the
        /// marshaler converts to a managed object. A variant holding an interface pointer comes
        /// back as a COM wrapper object that the caller must cast to the interface it expects. An
        /// empty variant comes back as null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(17)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_Children([global::System.Runtime.InteropServices.In] int i);

        /// <summary>
        /// First member of the block whose DispIds start at 102. Like the rest of that block it is
        /// a read-write pair, and each set is a separate COM call made at once, with no batching.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(102)]
        KAQWASymmetry IsSymmetrical
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(102)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(102)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Enum-typed read-write property, passed as its underlying integer in both directions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(103)]
        KAQWAWaveRange WaveRange
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(103)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(103)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Declared as double, so values cross as 8-byte floating point. The interface neither
        /// rounds nor range-checks them, so whether a fractional value is accepted is up to the COM
        /// object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(104)]
        double NumberOfDirections
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(104)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(104)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write double with DispId 105. DispIds 102 to 105 happen to run in declaration
        /// order, but the vtable depends only on the order of declarations, not on the numbers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(105)]
        double Interval
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(105)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(105)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// ForwardSpeed and Direction sit between Interval and AdditionalA even though their
        /// DispIds, 126 and 127, are higher. Their vtable slots come from this placement, so moving
        /// them to match the numbers would shift every later slot.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(126)]
        double ForwardSpeed
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(126)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(126)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write double; no unit or range is enforced on this side of the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(127)]
        double Direction
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(127)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(127)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Opens the first of four groups, A to D, each made of an enum selector and four doubles:
        /// Start, End, Interval and Directions. Each group uses five consecutive DispIds: 106 to
        /// 110 for A, 111 to 115 for B, 116 to 120 for C and 121 to 125 for D.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(106)]
        KAQWAWaveAdditional AdditionalA
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(106)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(106)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Each setter in a group is its own COM call, so setting Start, End and Interval takes
        /// three calls. The interface keeps no consistency between them; any check, such as Start
        /// against End, can only happen inside the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(107)]
        double AdditionalAStart
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(107)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(107)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(108)]
        double AdditionalAEnd
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(108)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(108)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(109)]
        double AdditionalAInterval
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(109)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(109)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Double, in the same form as NumberOfDirections.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(110)]
        double AdditionalADirections
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(110)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(110)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Group B repeats group A's layout with every DispId five higher. Members must stay in
        /// this order, since each one's vtable slot follows from its position.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(111)]
        KAQWAWaveAdditional AdditionalB
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(111)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(111)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(112)]
        double AdditionalBStart
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(112)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(112)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(113)]
        double AdditionalBEnd
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(113)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(113)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(114)]
        double AdditionalBInterval
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(114)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(114)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(115)]
        double AdditionalBDirections
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(115)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(115)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Group C has the same pattern, with DispIds 116 to 120.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(116)]
        KAQWAWaveAdditional AdditionalC
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(116)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(116)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(117)]
        double AdditionalCStart
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(117)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(117)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(118)]
        double AdditionalCEnd
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(118)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(118)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(119)]
        double AdditionalCInterval
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(119)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(119)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(120)]
        double AdditionalCDirections
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(120)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(120)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Group D, the last of the four, uses DispIds 121 to 125.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(121)]
        KAQWAWaveAdditional AdditionalD
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(121)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(121)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(122)]
        double AdditionalDStart
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(122)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(122)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(123)]
        double AdditionalDEnd
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(123)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(123)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(124)]
        double AdditionalDInterval
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(124)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(124)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        [global::System.Runtime.InteropServices.DispId(125)]
        double AdditionalDDirections
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(125)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(125)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Takes no arguments and returns nothing through its signature. The only outcome managed
        /// code can observe is an exception if the COM call returns a failing HRESULT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(128)]
        void StateCheck();

        /// <summary>
        /// Declared last, with the highest DispId, 129. New members belong after it so that every
        /// existing vtable slot keeps its position.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(129)]
        KAQWAForwardSpeedType WDType
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(129)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), global::System.Runtime.InteropServices.DispId(129)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
    }
}
