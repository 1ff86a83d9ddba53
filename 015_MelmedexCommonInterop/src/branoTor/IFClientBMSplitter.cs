/*
 * Declares the managed binding to a native COM dual interface, identified by the GUID below. It
 * offers a settable name, integer and double settings with getters and setters, read-only strings,
 * counts and flags, and read-only properties that hand back further IDispatch objects. It also has
 * lookup methods that take names or index tuples and return IDispatch objects, and methods that
 * pass IDispatch objects in. All work is done by the native object: the managed side marshals
 * arguments, raises an exception on a failing HRESULT, and routes each call by vtable slot or,
 * when late bound, by DispId.
 */
namespace Melmedex.Common.Interop.branoTor
{
    /// <summary>
    /// Slot numbers run in declaration order from 7, with a getter and a setter taking one slot
    /// each. For example, BaseObject's getter is slot 11, FeatureType 32, GetCmbThkByName 42,
    /// RemoveParaPt 45 and HubBlendHoldingLineInfoByName 63. Any insertion or reorder shifts all
    /// later slots and misroutes early-bound calls.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("EF7F70D4-4C2A-40E9-8022-B80036BCE926")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IFClientBMSplitter
    {
        /// <summary>
        /// DispId 1 serves both accessors of Name, with IDispatch telling the read and the write
        /// apart by the invoke flag.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Name
        {
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// The int setter takes its value by value; [In] on a value type only records direction,
        /// and nothing is copied back to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        int BodyOperation
        {
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// Read-only string marshaled from a BSTR; no setter exists, so assigning it from managed
        /// code does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        string BaseObject
        {
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// SplitterDesignType and SplitterOffsetType are plain ints here; the binding defines no
        /// enumeration, so callers must pass whatever codes the native object accepts.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        int SplitterDesignType
        {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        [System.Runtime.InteropServices.DispId(5)]
        int SplitterOffsetType
        {
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// The two offset values are doubles passed straight through, with no range check on the
        /// managed side, so any double, NaN included, reaches the native setter as is.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        double SplitterOffsetAngle
        {
            [System.Runtime.InteropServices.DispId(6)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(6)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        [System.Runtime.InteropServices.DispId(7)]
        double SplitterOffsetFraction
        {
            [System.Runtime.InteropServices.DispId(7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// Settable int at DispId 8, occupying vtable slots 20 for the getter and 21 for the
        /// setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        int OffsetReference
        {
            [System.Runtime.InteropServices.DispId(8)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(8)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// Settable int at DispId 9, slots 22 and 23; like the other int settings its valid values
        /// are fixed by the native object, not by this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        int SurfConstruction
        {
            [System.Runtime.InteropServices.DispId(9)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(9)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// TaperAngle and BladeExtension are settable doubles at DispIds 10 and 11, in slots 24 to
        /// 27.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        double TaperAngle
        {
            [System.Runtime.InteropServices.DispId(10)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(10)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        [System.Runtime.InteropServices.DispId(11)]
        double BladeExtension
        {
            [System.Runtime.InteropServices.DispId(11)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(11)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// AngSpanDist and ThkSpanDist are settable ints at DispIds 12 and 13, and their setters
        /// are the last members of the block numbered 1 to 13.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        int AngSpanDist
        {
            [System.Runtime.InteropServices.DispId(12)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(12)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        [System.Runtime.InteropServices.DispId(13)]
        int ThkSpanDist
        {
            [System.Runtime.InteropServices.DispId(13)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(13)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// FeatureType at DispId 101 and Host at 102 carry the same numbers as on the other
        /// interfaces in this namespace. Late-bound code that reads them by number therefore works
        /// on any of these objects, while early-bound code still needs the right interface, because
        /// their vtable slots differ.
        /// </summary>
        [System.Runtime.InteropServices.DispId(101)]
        int FeatureType
        {
            [System.Runtime.InteropServices.DispId(101)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        [System.Runtime.InteropServices.DispId(102)]
        object Host
        {
            [System.Runtime.InteropServices.DispId(102)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Read-only int count at DispId 201, slot 34; the binding itself does not tie it to any
        /// index range of the other members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(201)]
        int LayerCount
        {
            [System.Runtime.InteropServices.DispId(201)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// FlowPath and MainBlade return IDispatch wrappers typed as object, and a cast to a
        /// concrete interface is needed for early-bound use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(202)]
        object FlowPath
        {
            [System.Runtime.InteropServices.DispId(202)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        [System.Runtime.InteropServices.DispId(203)]
        object MainBlade
        {
            [System.Runtime.InteropServices.DispId(203)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// LEDetails and TEDetails are read-only IDispatch objects at DispIds 204 and 205, in slots
        /// 37 and 38.
        /// </summary>
        [System.Runtime.InteropServices.DispId(204)]
        object LEDetails
        {
            [System.Runtime.InteropServices.DispId(204)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        [System.Runtime.InteropServices.DispId(205)]
        object TEDetails
        {
            [System.Runtime.InteropServices.DispId(205)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Read-only IDispatch object at DispId 206, slot 39; it is fetched fresh from the native
        /// side on each read, as the binding stores nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(206)]
        object AdvancePropertiesDetails
        {
            [System.Runtime.InteropServices.DispId(206)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// DispId 208 sits in vtable slot 40 right after 206 in slot 39; DispIds need only be
        /// unique within the interface, not contiguous, while slots follow declaration order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(208)]
        bool ShowAdvProp
        {
            [System.Runtime.InteropServices.DispId(208)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Read-only IDispatch object at DispId 209; the binding gives no type beyond object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(209)]
        object CmbThkDefDetails
        {
            [System.Runtime.InteropServices.DispId(209)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// The name crosses as a BSTR and nNameType as a 32-bit int by value, and the match is
        /// returned as an IDispatch wrapper typed as object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(210)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetCmbThkByName([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strName, [System.Runtime.InteropServices.In()] int nNameType);
        /// <summary>
        /// All six ints are positional and passed by value, so their order here must match the
        /// native method exactly; swapping two compiles but sends the values to the wrong
        /// parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispId(220)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetCmbParaPtByID([System.Runtime.InteropServices.In()] int nAngPtID, [System.Runtime.InteropServices.In()] int nThkPtID, [System.Runtime.InteropServices.In()] int nAngPtIDX, [System.Runtime.InteropServices.In()] int nAngPtIDY, [System.Runtime.InteropServices.In()] int nThkPtIDX, [System.Runtime.InteropServices.In()] int nThkPtIDY);
        /// <summary>
        /// The two bools marshal as VARIANT_BOOL, true being -1, and are followed by six positional
        /// ints; the result is an IDispatch wrapper typed as object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(221)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetBlendOffsetPtByIndex([System.Runtime.InteropServices.In()] bool bIsRevHoldLine, [System.Runtime.InteropServices.In()] bool bIsHubSide, [System.Runtime.InteropServices.In()] int nLoPtID, [System.Runtime.InteropServices.In()] int nHiPtID, [System.Runtime.InteropServices.In()] int nLoPtIDX, [System.Runtime.InteropServices.In()] int nLoPtIDY, [System.Runtime.InteropServices.In()] int nHiPtIDX, [System.Runtime.InteropServices.In()] int nHiPtIDY);
        /// <summary>
        /// pParaPt goes in as an IDispatch pointer, the same marshaled form that GetCmbParaPtByID
        /// and GetBlendOffsetPtByIndex return. nPtType is an out parameter passed as a pointer to
        /// an int, so callers must supply a variable that receives the native value on return.
        /// </summary>
        [System.Runtime.InteropServices.DispId(222)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveParaPt([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pParaPt, out int nPtType);
        /// <summary>
        /// Same name as on the sector cut interface, but here it uses DispId 310 and slot 46; each
        /// interface keeps its own numbering.
        /// </summary>
        [System.Runtime.InteropServices.DispId(310)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PutBladeSelection([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIFCBlade);
        /// <summary>
        /// PutLEContour and PutTEContour each take one IDispatch object and return nothing, at
        /// DispIds 311 and 312, slots 47 and 48.
        /// </summary>
        [System.Runtime.InteropServices.DispId(311)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PutLEContour([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object v);
        [System.Runtime.InteropServices.DispId(312)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PutTEContour([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object v);
        /// <summary>
        /// The first argument is marshaled as an IDispatch pointer and nOption as a 32-bit int by
        /// value, at DispId 315, slot 49.
        /// </summary>
        [System.Runtime.InteropServices.DispId(315)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CopyFrmReferenceBld([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pICmbDefSplitter, [System.Runtime.InteropServices.In()] int nOption);
        /// <summary>
        /// Read-only IDispatch object at DispId 320, slot 50.
        /// </summary>
        [System.Runtime.InteropServices.DispId(320)]
        object FlankMilledPropertiesDetails
        {
            [System.Runtime.InteropServices.DispId(320)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Settable bool marshaled as VARIANT_BOOL, at DispId 321, slots 51 and 52.
        /// </summary>
        [System.Runtime.InteropServices.DispId(321)]
        bool FlankMilledMode
        {
            [System.Runtime.InteropServices.DispId(321)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(321)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// HubExtension and ShroudExtension are settable doubles at DispIds 322 and 323, slots 53
        /// to 56, with no range check on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(322)]
        double HubExtension
        {
            [System.Runtime.InteropServices.DispId(322)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(322)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        [System.Runtime.InteropServices.DispId(323)]
        double ShroudExtension
        {
            [System.Runtime.InteropServices.DispId(323)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(323)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// PointDstParaFirst and PointDstParaSecond are settable doubles at DispIds 324 and 325,
        /// slots 57 to 60.
        /// </summary>
        [System.Runtime.InteropServices.DispId(324)]
        double PointDstParaFirst
        {
            [System.Runtime.InteropServices.DispId(324)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(324)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        [System.Runtime.InteropServices.DispId(325)]
        double PointDstParaSecond
        {
            [System.Runtime.InteropServices.DispId(325)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(325)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// HubFilletDetails and ShroudFilletDetails are read-only IDispatch objects at DispIds 330
        /// and 331, slots 61 and 62.
        /// </summary>
        [System.Runtime.InteropServices.DispId(330)]
        object HubFilletDetails
        {
            [System.Runtime.InteropServices.DispId(330)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        [System.Runtime.InteropServices.DispId(331)]
        object ShroudFilletDetails
        {
            [System.Runtime.InteropServices.DispId(331)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// The last vtable slot, 63: the name crosses as a BSTR and the result is an IDispatch
        /// wrapper typed as object. New members must go after it to keep every earlier slot
        /// unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(332)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object HubBlendHoldingLineInfoByName([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strName);
    }
}
