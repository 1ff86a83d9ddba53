/*
 * Declares a managed binding for the COM class _AQWAResultsFrequencyDomainStatisticsClass, so that
 * .NET code can create the object and call it through typed members instead of late-bound dispatch
 * calls. Every member is declared extern and marked MethodImplOptions.InternalCall, so no managed
 * body exists and the runtime forwards each property access or method call to the underlying COM
 * object. The members fall into three groups: object-tree properties that also appear as explicit
 * IAQWAObjectCommonHelper implementations, five numbered blocks of settings and read-only values
 * with the suffixes _1 to _5, and indexed accessor methods such as GetMotions and GetTensions. The
 * class holds no managed fields, so all state lives in the COM object and any rule about call
 * order is enforced there rather than here. The DispId on each member ties it to a dispatch
 * identifier that has to match the COM type library.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// TypeLibType value 2 is TypeLibTypeFlags.FCanCreate and ClassInterface value 0 is
    /// ClassInterfaceType.None, so no class interface is generated and COM sees the class through
    /// its implemented interfaces. Because the class is marked ComImport, calling new on it makes
    /// the runtime create the COM object from the Guid given below, and the managed instance
    /// becomes a runtime callable wrapper around it. The Guid has to stay exactly as it is, since
    /// it is the identifier the runtime passes to COM when the object is created.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("3a21bbc0-f10a-4974-b513-3b947dbe220c")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [ComImport()]
    public class _AQWAResultsFrequencyDomainStatisticsClass : IAQWAResultsFrequencyDomainStatistics, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Read-only unsigned identifier obtained from the COM object on every read; nothing is
        /// cached on the managed side. DispId 51 equals 0x33, the identifier used by the explicit
        /// IAQWAObjectCommonHelper.ID further down, so both routes reach the same dispatch member.
        /// If the COM call returns a failing HRESULT, the runtime raises a COMException instead of
        /// returning a value.
        /// </summary>
        [DispId(51)]
        public virtual extern uint ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
        }
        /// <summary>
        /// Read-only KAQWAClassID value, marshaled as the enum's underlying integer. DispId 52
        /// matches the hexadecimal 0x34 on the explicit IAQWAObjectCommonHelper.Class, so a call
        /// through the class reference and a call through the interface both dispatch to the same
        /// identifier.
        /// </summary>
        [DispId(52)]
        public virtual extern KAQWAClassID Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
        }
        /// <summary>
        /// Read-write string with DispId 1, the same identifier the explicit
        /// IAQWAObjectCommonHelper.Name uses. The getter turns the BSTR returned by COM into a
        /// managed string. The setter turns the managed string into a BSTR for the duration of the
        /// call, and its In attribute means nothing is copied back afterwards.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Read-only flag with DispId 64, written as 0x40 on the explicit interface version. With
        /// no MarshalAs given, the runtime uses its default COM marshaling for bool, which is
        /// VARIANT_BOOL.
        /// </summary>
        [DispId(64)]
        public virtual extern bool IsPropagated
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            get;
        }
        /// <summary>
        /// Read-only flag with DispId 65, matching 0x41 on the explicit interface version, so
        /// either reference type reaches the same COM member.
        /// </summary>
        [DispId(65)]
        public virtual extern bool IsLinked
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            get;
        }
        /// <summary>
        /// Read-only string returned as a BSTR. DispId 63 equals the 0x3f used by
        /// IAQWAObjectCommonHelper.LinkedItemName. The class offers no setter for it, so any change
        /// has to happen inside the COM object.
        /// </summary>
        [DispId(63)]
        public virtual extern string LinkedItemName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Read-write string with DispId 5, shared with the explicit
        /// IAQWAObjectCommonHelper.NameSuffix. Both accessors marshal as BSTR, and the setter
        /// passes its value inward only.
        /// </summary>
        [DispId(5)]
        public virtual extern string NameSuffix
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Read-write string with DispId 6, marshaled as a BSTR in both directions. The explicit
        /// IAQWAObjectCommonHelper.Hash uses the same identifier, so a value written through one
        /// reference type is read back through the other from the same COM member.
        /// </summary>
        [DispId(6)]
        public virtual extern string Hash
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Read-write here, but the explicit IAQWAObjectCommonHelper.Image with the same DispId 53
        /// (0x35) declares only a getter. Code that holds an IAQWAObjectCommonHelper reference can
        /// therefore read Image but cannot assign it without a reference typed as this class.
        /// </summary>
        [DispId(53)]
        public virtual extern string Image
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Read-only string with DispId 54, which is 0x36 on the explicit interface version. Its
        /// value comes straight from the COM object on each read.
        /// </summary>
        [DispId(54)]
        public virtual extern string SelectedImage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Count of children as a signed int, with DispId 55 (0x37). get_Children takes an int
        /// index of the same type, but the managed side never checks that index against this count,
        /// so any bounds handling happens in the COM object.
        /// </summary>
        [DispId(55)]
        public virtual extern int ChildrenCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
        }
        /// <summary>
        /// Signed int count with DispId 56, written as 0x38 on the explicit interface version. The
        /// value is re-read from COM on every access.
        /// </summary>
        [DispId(56)]
        public virtual extern int PropertiesCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            get;
        }
        /// <summary>
        /// Passes an int dispid and an object marshaled as an IDispatch pointer to COM DispId 59,
        /// which is 0x3b on the explicit interface version. Because of
        /// MarshalAs(UnmanagedType.IDispatch), pDisp has to be an object the runtime can expose
        /// through IDispatch. Nothing is returned, so a failure can only surface as a COMException
        /// raised from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        public virtual extern void ButtonPress(
                    [In()] 
                    int dispid, 
                    [In()] 
                    [MarshalAs(UnmanagedType.IDispatch)] 
                    object pDisp);
        /// <summary>
        /// Read-write KAQWAUpdateType with DispId 4, the same as on the explicit interface version.
        /// The enum crosses the boundary as its underlying integer, so a value outside the declared
        /// enum members is still passed through unchanged.
        /// </summary>
        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write flag with DispId 7, shared with IAQWAObjectCommonHelper.ShowIfBetaOnly. With
        /// no MarshalAs given, the default VARIANT_BOOL conversion applies in both directions.
        /// </summary>
        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-only KAQWAIconState with DispId 60, which is 0x3c on the explicit interface
        /// version. The state is computed by the COM object, and this class only relays it.
        /// </summary>
        [DispId(60)]
        public virtual extern KAQWAIconState UptoDateState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            get;
        }
        /// <summary>
        /// Read-only flag with DispId 61, written as 0x3d on the explicit interface version.
        /// </summary>
        [DispId(61)]
        public virtual extern bool IsAnalysisSpecific
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            get;
        }
        /// <summary>
        /// Read-only flag with DispId 62, written as 0x3e on the explicit interface version.
        /// </summary>
        [DispId(62)]
        public virtual extern bool IsHiddenFromTree
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            get;
        }
        /// <summary>
        /// C# cannot declare a named property that takes an argument, so this indexed getter
        /// appears as a method with the get_ prefix. It sends the int to DispId 8 and converts the
        /// BSTR result to a string. The argument is passed inward only, and the managed side
        /// applies no validation to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid(
                    [In()] 
                    int dispid);
        /// <summary>
        /// Another indexed getter written as a method. It sends an int to DispId 9 and receives a
        /// KAQWAType enum value converted from its underlying integer. Whatever happens with an int
        /// that the COM object does not recognise is decided by that object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern KAQWAType get_UnitType(
                    [In()] 
                    int dispid);
        /// <summary>
        /// Returns an object marshaled from a VARIANT, because UnmanagedType.Struct applied to an
        /// object return means VARIANT. Depending on the variant's contents, the managed result can
        /// be a boxed value, a string, a COM wrapper or null, so callers must check its type before
        /// casting. The index i is a signed int passed to DispId 57 with no managed range check
        /// against ChildrenCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children(
                    [In()] 
                    int i);
        /// <summary>
        /// Takes no arguments and returns nothing, calling DispId 81. Because the method is not
        /// marked PreserveSig, a failing HRESULT from the COM object is turned into a COMException,
        /// and that exception is the only failure signal a caller receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        public virtual extern void ClearResults();
        /// <summary>
        /// Read-write KAQWAResultFDSMeasure with DispId 296. DispIds 296, 297, 298 and 300 belong
        /// to these four object-level settings and Tz, and 299 in between belongs to GetHeader.
        /// </summary>
        [DispId(296)]
        public virtual extern KAQWAResultFDSMeasure Measure
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(296)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(296)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write double with DispId 297, passed by value in both directions. This class
        /// applies no range check, so values such as zero, negative numbers or NaN reach the COM
        /// object unchanged.
        /// </summary>
        [DispId(297)]
        public virtual extern double Duration
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(297)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(297)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write double with DispId 298. As with Duration, the managed binding forwards any
        /// double without checking it.
        /// </summary>
        [DispId(298)]
        public virtual extern double Fractile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(298)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(298)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-only double with DispId 300, the highest identifier declared in this class. No
        /// setter exists, so its value can change only through the COM object.
        /// </summary>
        [DispId(300)]
        public virtual extern double Tz
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(300)]
            get;
        }
        /// <summary>
        /// First member of the first of five numbered blocks. In block k, ResultType, FreqRange,
        /// Struct, Joint, Cable and Fender take DispIds 111 to 116 plus 6 times (k − 1). For
        /// example, Cable_4 is 115 + 6 × 3 = 133. RefPt_k and RelTo_k instead use 284 + k and 290 +
        /// k. A new block or a reordered member has to keep to these numbers, or calls will reach
        /// the wrong COM member.
        /// </summary>
        [DispId(111)]
        public virtual extern AQWA_FDS_ResType ResultType_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write AQWA_FDS_FreqRge enum with DispId 112, the second of block 1's six
        /// consecutive settable identifiers, which run from 111 to 116.
        /// </summary>
        [DispId(112)]
        public virtual extern AQWA_FDS_FreqRge FreqRange_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(112)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(112)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write unsigned value with DispId 113. Because the type is uint, a negative int cast
        /// into it wraps around; for example, −1 becomes 4294967295 before it reaches COM.
        /// </summary>
        [DispId(113)]
        public virtual extern uint Struct_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(113)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(113)]
            [param: In()]
            set;
        }
        /// <summary>
        /// DispId 285 falls outside block 1's run of 111 to 116. The five RefPt properties use the
        /// consecutive identifiers 285 to 289, one per block.
        /// </summary>
        [DispId(285)]
        public virtual extern uint RefPt_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(285)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(285)]
            [param: In()]
            set;
        }
        /// <summary>
        /// DispId 291 starts the RelTo series 291 to 295, one identifier per block, just after
        /// GetRefPtName's 290.
        /// </summary>
        [DispId(291)]
        public virtual extern uint RelTo_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(291)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(291)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write uint with DispId 114, the fourth identifier of block 1's settable run.
        /// </summary>
        [DispId(114)]
        public virtual extern uint Joint_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(114)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(114)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write uint with DispId 115. Block k's Cable uses 115 + 6 × (k − 1), which gives
        /// 115, 121, 127, 133 and 139.
        /// </summary>
        [DispId(115)]
        public virtual extern uint Cable_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write uint with DispId 116, the last of block 1's settable run. Block 2 continues
        /// at 117.
        /// </summary>
        [DispId(116)]
        public virtual extern uint Fender_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(116)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(116)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Block 1's 28 read-only doubles run from DispId 141 (X_1) to 168 (FC_1). Block k's run
        /// starts at 141 + 28 × (k − 1), so the blocks begin at 141, 169, 197, 225 and 253. The
        /// offsets within a block are the same in all five: X to RZ use 0 to 5, VX to VRZ 6 to 11,
        /// AX to ARZ 12 to 17, FX to FRZ 18 to 23, and TS, TE, FF and FC 24 to 27.
        /// </summary>
        [DispId(141)]
        public virtual extern double X_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(141)]
            get;
        }
        /// <summary>
        /// DispId 142 is offset 1 in block 1. It is read-only, so its value comes from the COM
        /// object each time.
        /// </summary>
        [DispId(142)]
        public virtual extern double Y_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(142)]
            get;
        }
        /// <summary>
        /// DispId 143 is offset 2, the last of the first three read-only values in block 1.
        /// </summary>
        [DispId(143)]
        public virtual extern double Z_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(143)]
            get;
        }
        /// <summary>
        /// Offset 3 in block 1, so DispId 141 + 3 = 144.
        /// </summary>
        [DispId(144)]
        public virtual extern double RX_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(144)]
            get;
        }
        [DispId(145)]
        public virtual extern double RY_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(145)]
            get;
        }
        [DispId(146)]
        public virtual extern double RZ_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(146)]
            get;
        }
        /// <summary>
        /// Offset 6 in block 1, which gives DispId 147. It begins the second group of six values.
        /// </summary>
        [DispId(147)]
        public virtual extern double VX_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(147)]
            get;
        }
        [DispId(148)]
        public virtual extern double VY_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(148)]
            get;
        }
        [DispId(149)]
        public virtual extern double VZ_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(149)]
            get;
        }
        /// <summary>
        /// Offset 9 in block 1, DispId 150.
        /// </summary>
        [DispId(150)]
        public virtual extern double VRX_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(150)]
            get;
        }
        [DispId(151)]
        public virtual extern double VRY_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(151)]
            get;
        }
        [DispId(152)]
        public virtual extern double VRZ_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(152)]
            get;
        }
        /// <summary>
        /// Offset 12 in block 1, which gives DispId 153. It begins the third group of six values.
        /// </summary>
        [DispId(153)]
        public virtual extern double AX_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(153)]
            get;
        }
        [DispId(154)]
        public virtual extern double AY_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(154)]
            get;
        }
        [DispId(155)]
        public virtual extern double AZ_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(155)]
            get;
        }
        /// <summary>
        /// Offset 15 in block 1, DispId 156.
        /// </summary>
        [DispId(156)]
        public virtual extern double ARX_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(156)]
            get;
        }
        [DispId(157)]
        public virtual extern double ARY_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(157)]
            get;
        }
        [DispId(158)]
        public virtual extern double ARZ_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(158)]
            get;
        }
        /// <summary>
        /// Offset 18 in block 1, which gives DispId 159. It begins the fourth group of six values.
        /// </summary>
        [DispId(159)]
        public virtual extern double FX_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(159)]
            get;
        }
        [DispId(160)]
        public virtual extern double FY_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(160)]
            get;
        }
        [DispId(161)]
        public virtual extern double FZ_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(161)]
            get;
        }
        /// <summary>
        /// Offset 21 in block 1, DispId 162.
        /// </summary>
        [DispId(162)]
        public virtual extern double FRX_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(162)]
            get;
        }
        [DispId(163)]
        public virtual extern double FRY_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(163)]
            get;
        }
        [DispId(164)]
        public virtual extern double FRZ_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(164)]
            get;
        }
        /// <summary>
        /// Offset 24 in block 1, which gives DispId 165. It opens the group of four values that
        /// ends each block.
        /// </summary>
        [DispId(165)]
        public virtual extern double TS_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(165)]
            get;
        }
        [DispId(166)]
        public virtual extern double TE_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(166)]
            get;
        }
        [DispId(167)]
        public virtual extern double FF_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(167)]
            get;
        }
        /// <summary>
        /// Offset 27, the last in block 1, which gives DispId 141 + 27 = 168. The next identifier,
        /// 169, starts block 2's read-only run.
        /// </summary>
        [DispId(168)]
        public virtual extern double FC_1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(168)]
            get;
        }
        /// <summary>
        /// Block 2's settable run begins here at DispId 111 + 6 = 117 and runs to 122.
        /// </summary>
        [DispId(117)]
        public virtual extern AQWA_FDS_ResType ResultType_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(117)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(117)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write enum with DispId 118, which is block 1's FreqRange identifier 112 plus 6.
        /// </summary>
        [DispId(118)]
        public virtual extern AQWA_FDS_FreqRge FreqRange_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(118)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(118)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write uint with DispId 119, which is 113 + 6.
        /// </summary>
        [DispId(119)]
        public virtual extern uint Struct_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(119)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(119)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Block 2's RefPt uses DispId 286, one past block 1's 285.
        /// </summary>
        [DispId(286)]
        public virtual extern uint RefPt_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(286)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(286)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Block 2's RelTo uses DispId 292, which is 290 + 2.
        /// </summary>
        [DispId(292)]
        public virtual extern uint RelTo_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(292)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(292)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write uint with DispId 120, which is 114 + 6.
        /// </summary>
        [DispId(120)]
        public virtual extern uint Joint_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(120)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(120)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write uint with DispId 121, which is 115 + 6.
        /// </summary>
        [DispId(121)]
        public virtual extern uint Cable_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(121)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(121)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write uint with DispId 122, the end of block 2's settable run. Block 3 starts at
        /// 123.
        /// </summary>
        [DispId(122)]
        public virtual extern uint Fender_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(122)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(122)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Block 2's read-only run starts at 141 + 28 = 169 and ends at 196.
        /// </summary>
        [DispId(169)]
        public virtual extern double X_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(169)]
            get;
        }
        [DispId(170)]
        public virtual extern double Y_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(170)]
            get;
        }
        [DispId(171)]
        public virtual extern double Z_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(171)]
            get;
        }
        [DispId(172)]
        public virtual extern double RX_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(172)]
            get;
        }
        [DispId(173)]
        public virtual extern double RY_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(173)]
            get;
        }
        [DispId(174)]
        public virtual extern double RZ_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(174)]
            get;
        }
        /// <summary>
        /// Offset 6 in block 2, which gives 169 + 6 = 175.
        /// </summary>
        [DispId(175)]
        public virtual extern double VX_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(175)]
            get;
        }
        [DispId(176)]
        public virtual extern double VY_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(176)]
            get;
        }
        [DispId(177)]
        public virtual extern double VZ_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(177)]
            get;
        }
        [DispId(178)]
        public virtual extern double VRX_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(178)]
            get;
        }
        [DispId(179)]
        public virtual extern double VRY_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(179)]
            get;
        }
        [DispId(180)]
        public virtual extern double VRZ_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(180)]
            get;
        }
        /// <summary>
        /// Offset 12 in block 2, which gives 169 + 12 = 181.
        /// </summary>
        [DispId(181)]
        public virtual extern double AX_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(181)]
            get;
        }
        [DispId(182)]
        public virtual extern double AY_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(182)]
            get;
        }
        [DispId(183)]
        public virtual extern double AZ_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(183)]
            get;
        }
        [DispId(184)]
        public virtual extern double ARX_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(184)]
            get;
        }
        [DispId(185)]
        public virtual extern double ARY_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(185)]
            get;
        }
        [DispId(186)]
        public virtual extern double ARZ_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(186)]
            get;
        }
        /// <summary>
        /// Offset 18 in block 2, which gives 169 + 18 = 187.
        /// </summary>
        [DispId(187)]
        public virtual extern double FX_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(187)]
            get;
        }
        [DispId(188)]
        public virtual extern double FY_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(188)]
            get;
        }
        [DispId(189)]
        public virtual extern double FZ_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(189)]
            get;
        }
        [DispId(190)]
        public virtual extern double FRX_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(190)]
            get;
        }
        [DispId(191)]
        public virtual extern double FRY_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(191)]
            get;
        }
        [DispId(192)]
        public virtual extern double FRZ_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(192)]
            get;
        }
        /// <summary>
        /// Offset 24 in block 2, which gives DispId 193.
        /// </summary>
        [DispId(193)]
        public virtual extern double TS_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(193)]
            get;
        }
        [DispId(194)]
        public virtual extern double TE_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(194)]
            get;
        }
        [DispId(195)]
        public virtual extern double FF_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(195)]
            get;
        }
        /// <summary>
        /// Offset 27, the last in block 2, which gives 169 + 27 = 196.
        /// </summary>
        [DispId(196)]
        public virtual extern double FC_2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(196)]
            get;
        }
        /// <summary>
        /// Block 3's settable run starts at 111 + 6 × 2 = 123 and ends at 128.
        /// </summary>
        [DispId(123)]
        public virtual extern AQWA_FDS_ResType ResultType_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(123)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(123)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write enum with DispId 124, which is 112 + 12.
        /// </summary>
        [DispId(124)]
        public virtual extern AQWA_FDS_FreqRge FreqRange_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(124)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(124)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write uint with DispId 125, which is 113 + 12.
        /// </summary>
        [DispId(125)]
        public virtual extern uint Struct_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(125)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(125)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Block 3's RefPt uses DispId 287, which is 284 + 3.
        /// </summary>
        [DispId(287)]
        public virtual extern uint RefPt_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(287)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(287)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Block 3's RelTo uses DispId 293, which is 290 + 3.
        /// </summary>
        [DispId(293)]
        public virtual extern uint RelTo_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(293)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(293)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write uint with DispId 126, which is 114 + 12.
        /// </summary>
        [DispId(126)]
        public virtual extern uint Joint_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(126)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(126)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write uint with DispId 127, which is 115 + 12.
        /// </summary>
        [DispId(127)]
        public virtual extern uint Cable_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(127)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(127)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write uint with DispId 128, the last settable identifier of block 3.
        /// </summary>
        [DispId(128)]
        public virtual extern uint Fender_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(128)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(128)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Block 3's read-only run starts at 141 + 28 × 2 = 197.
        /// </summary>
        [DispId(197)]
        public virtual extern double X_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(197)]
            get;
        }
        [DispId(198)]
        public virtual extern double Y_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(198)]
            get;
        }
        [DispId(199)]
        public virtual extern double Z_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(199)]
            get;
        }
        [DispId(200)]
        public virtual extern double RX_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(200)]
            get;
        }
        [DispId(201)]
        public virtual extern double RY_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(201)]
            get;
        }
        [DispId(202)]
        public virtual extern double RZ_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(202)]
            get;
        }
        /// <summary>
        /// Offset 6 in block 3, which gives 197 + 6 = 203.
        /// </summary>
        [DispId(203)]
        public virtual extern double VX_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(203)]
            get;
        }
        [DispId(204)]
        public virtual extern double VY_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(204)]
            get;
        }
        [DispId(205)]
        public virtual extern double VZ_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(205)]
            get;
        }
        [DispId(206)]
        public virtual extern double VRX_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(206)]
            get;
        }
        [DispId(207)]
        public virtual extern double VRY_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(207)]
            get;
        }
        [DispId(208)]
        public virtual extern double VRZ_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(208)]
            get;
        }
        /// <summary>
        /// Offset 12 in block 3, which gives DispId 209.
        /// </summary>
        [DispId(209)]
        public virtual extern double AX_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(209)]
            get;
        }
        [DispId(210)]
        public virtual extern double AY_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(210)]
            get;
        }
        [DispId(211)]
        public virtual extern double AZ_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(211)]
            get;
        }
        [DispId(212)]
        public virtual extern double ARX_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(212)]
            get;
        }
        [DispId(213)]
        public virtual extern double ARY_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(213)]
            get;
        }
        [DispId(214)]
        public virtual extern double ARZ_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(214)]
            get;
        }
        /// <summary>
        /// Offset 18 in block 3, which gives 197 + 18 = 215.
        /// </summary>
        [DispId(215)]
        public virtual extern double FX_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(215)]
            get;
        }
        [DispId(216)]
        public virtual extern double FY_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(216)]
            get;
        }
        [DispId(217)]
        public virtual extern double FZ_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(217)]
            get;
        }
        [DispId(218)]
        public virtual extern double FRX_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(218)]
            get;
        }
        [DispId(219)]
        public virtual extern double FRY_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(219)]
            get;
        }
        [DispId(220)]
        public virtual extern double FRZ_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(220)]
            get;
        }
        /// <summary>
        /// Offset 24 in block 3, which gives DispId 221.
        /// </summary>
        [DispId(221)]
        public virtual extern double TS_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(221)]
            get;
        }
        [DispId(222)]
        public virtual extern double TE_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(222)]
            get;
        }
        [DispId(223)]
        public virtual extern double FF_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(223)]
            get;
        }
        /// <summary>
        /// The last read-only value of block 3: 141 + 2 × 28 + 27 = 224.
        /// </summary>
        [DispId(224)]
        public virtual extern double FC_3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(224)]
            get;
        }
        /// <summary>
        /// Block 4's settable run starts at 111 + 6 × 3 = 129 and ends at 134.
        /// </summary>
        [DispId(129)]
        public virtual extern AQWA_FDS_ResType ResultType_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(129)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(129)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write enum with DispId 130, which is 112 + 18.
        /// </summary>
        [DispId(130)]
        public virtual extern AQWA_FDS_FreqRge FreqRange_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(130)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(130)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write uint with DispId 131, which is 113 + 18.
        /// </summary>
        [DispId(131)]
        public virtual extern uint Struct_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(131)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(131)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Block 4's RefPt uses DispId 288, which is 284 + 4.
        /// </summary>
        [DispId(288)]
        public virtual extern uint RefPt_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(288)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(288)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Block 4's RelTo uses DispId 294, which is 290 + 4.
        /// </summary>
        [DispId(294)]
        public virtual extern uint RelTo_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(294)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(294)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write uint with DispId 132, which is 114 + 18.
        /// </summary>
        [DispId(132)]
        public virtual extern uint Joint_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(132)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(132)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write uint with DispId 133, the worked example for the settable pattern: 115 + 6 ×
        /// 3.
        /// </summary>
        [DispId(133)]
        public virtual extern uint Cable_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(133)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(133)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write uint with DispId 134, which closes block 4's settable run.
        /// </summary>
        [DispId(134)]
        public virtual extern uint Fender_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(134)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(134)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Block 4's read-only run starts at 141 + 28 × 3 = 225 and ends at 252.
        /// </summary>
        [DispId(225)]
        public virtual extern double X_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(225)]
            get;
        }
        [DispId(226)]
        public virtual extern double Y_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(226)]
            get;
        }
        [DispId(227)]
        public virtual extern double Z_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(227)]
            get;
        }
        [DispId(228)]
        public virtual extern double RX_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(228)]
            get;
        }
        [DispId(229)]
        public virtual extern double RY_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(229)]
            get;
        }
        [DispId(230)]
        public virtual extern double RZ_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(230)]
            get;
        }
        /// <summary>
        /// Offset 6 in block 4, which gives 225 + 6 = 231.
        /// </summary>
        [DispId(231)]
        public virtual extern double VX_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(231)]
            get;
        }
        [DispId(232)]
        public virtual extern double VY_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(232)]
            get;
        }
        [DispId(233)]
        public virtual extern double VZ_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(233)]
            get;
        }
        [DispId(234)]
        public virtual extern double VRX_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(234)]
            get;
        }
        [DispId(235)]
        public virtual extern double VRY_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(235)]
            get;
        }
        [DispId(236)]
        public virtual extern double VRZ_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(236)]
            get;
        }
        /// <summary>
        /// Offset 12 in block 4, which gives DispId 237.
        /// </summary>
        [DispId(237)]
        public virtual extern double AX_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(237)]
            get;
        }
        [DispId(238)]
        public virtual extern double AY_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(238)]
            get;
        }
        [DispId(239)]
        public virtual extern double AZ_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(239)]
            get;
        }
        [DispId(240)]
        public virtual extern double ARX_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(240)]
            get;
        }
        [DispId(241)]
        public virtual extern double ARY_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(241)]
            get;
        }
        [DispId(242)]
        public virtual extern double ARZ_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(242)]
            get;
        }
        /// <summary>
        /// Offset 18 in block 4: 141 + 28 × 3 + 18 = 243.
        /// </summary>
        [DispId(243)]
        public virtual extern double FX_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(243)]
            get;
        }
        [DispId(244)]
        public virtual extern double FY_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(244)]
            get;
        }
        [DispId(245)]
        public virtual extern double FZ_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(245)]
            get;
        }
        [DispId(246)]
        public virtual extern double FRX_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(246)]
            get;
        }
        [DispId(247)]
        public virtual extern double FRY_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(247)]
            get;
        }
        [DispId(248)]
        public virtual extern double FRZ_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(248)]
            get;
        }
        /// <summary>
        /// Offset 24 in block 4, which gives DispId 249.
        /// </summary>
        [DispId(249)]
        public virtual extern double TS_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(249)]
            get;
        }
        [DispId(250)]
        public virtual extern double TE_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(250)]
            get;
        }
        [DispId(251)]
        public virtual extern double FF_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(251)]
            get;
        }
        /// <summary>
        /// Offset 27 in block 4, which gives 225 + 27 = 252.
        /// </summary>
        [DispId(252)]
        public virtual extern double FC_4
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(252)]
            get;
        }
        /// <summary>
        /// Block 5, the last block, starts its settable run at 111 + 6 × 4 = 135.
        /// </summary>
        [DispId(135)]
        public virtual extern AQWA_FDS_ResType ResultType_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(135)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(135)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write enum with DispId 136, which is 112 + 24.
        /// </summary>
        [DispId(136)]
        public virtual extern AQWA_FDS_FreqRge FreqRange_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(136)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(136)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write uint with DispId 137, which is 113 + 24.
        /// </summary>
        [DispId(137)]
        public virtual extern uint Struct_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(137)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(137)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Block 5's RefPt uses DispId 289, the last of the 285 to 289 series.
        /// </summary>
        [DispId(289)]
        public virtual extern uint RefPt_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(289)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(289)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Block 5's RelTo uses DispId 295, the last of the 291 to 295 series. Adding a sixth block
        /// would need identifiers beyond the ones used here.
        /// </summary>
        [DispId(295)]
        public virtual extern uint RelTo_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(295)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(295)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write uint with DispId 138, which is 114 + 24.
        /// </summary>
        [DispId(138)]
        public virtual extern uint Joint_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(138)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(138)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write uint with DispId 139, which is 115 + 24.
        /// </summary>
        [DispId(139)]
        public virtual extern uint Cable_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(139)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(139)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Read-write uint with DispId 140, the last of the settable run shared by the five blocks,
        /// which spans 111 to 140. The read-only doubles start right after it at 141.
        /// </summary>
        [DispId(140)]
        public virtual extern uint Fender_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(140)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(140)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Block 5's read-only run starts at 141 + 28 × 4 = 253 and ends at 280.
        /// </summary>
        [DispId(253)]
        public virtual extern double X_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(253)]
            get;
        }
        [DispId(254)]
        public virtual extern double Y_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(254)]
            get;
        }
        [DispId(255)]
        public virtual extern double Z_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(255)]
            get;
        }
        [DispId(256)]
        public virtual extern double RX_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(256)]
            get;
        }
        [DispId(257)]
        public virtual extern double RY_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(257)]
            get;
        }
        [DispId(258)]
        public virtual extern double RZ_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(258)]
            get;
        }
        /// <summary>
        /// Offset 6 in block 5, which gives 253 + 6 = 259.
        /// </summary>
        [DispId(259)]
        public virtual extern double VX_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(259)]
            get;
        }
        [DispId(260)]
        public virtual extern double VY_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(260)]
            get;
        }
        [DispId(261)]
        public virtual extern double VZ_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(261)]
            get;
        }
        [DispId(262)]
        public virtual extern double VRX_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(262)]
            get;
        }
        [DispId(263)]
        public virtual extern double VRY_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(263)]
            get;
        }
        [DispId(264)]
        public virtual extern double VRZ_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(264)]
            get;
        }
        /// <summary>
        /// Offset 12 in block 5, which gives DispId 265.
        /// </summary>
        [DispId(265)]
        public virtual extern double AX_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(265)]
            get;
        }
        [DispId(266)]
        public virtual extern double AY_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(266)]
            get;
        }
        [DispId(267)]
        public virtual extern double AZ_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(267)]
            get;
        }
        [DispId(268)]
        public virtual extern double ARX_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(268)]
            get;
        }
        [DispId(269)]
        public virtual extern double ARY_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(269)]
            get;
        }
        [DispId(270)]
        public virtual extern double ARZ_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(270)]
            get;
        }
        /// <summary>
        /// Offset 18 in block 5, which gives 253 + 18 = 271.
        /// </summary>
        [DispId(271)]
        public virtual extern double FX_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(271)]
            get;
        }
        [DispId(272)]
        public virtual extern double FY_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(272)]
            get;
        }
        [DispId(273)]
        public virtual extern double FZ_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(273)]
            get;
        }
        [DispId(274)]
        public virtual extern double FRX_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(274)]
            get;
        }
        [DispId(275)]
        public virtual extern double FRY_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(275)]
            get;
        }
        [DispId(276)]
        public virtual extern double FRZ_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(276)]
            get;
        }
        /// <summary>
        /// Offset 24 in block 5, which gives DispId 277.
        /// </summary>
        [DispId(277)]
        public virtual extern double TS_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(277)]
            get;
        }
        [DispId(278)]
        public virtual extern double TE_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(278)]
            get;
        }
        [DispId(279)]
        public virtual extern double FF_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(279)]
            get;
        }
        /// <summary>
        /// Offset 27 in block 5, 253 + 27 = 280, which ends the read-only series that began at 141.
        /// The next identifier, 281, belongs to NumberOfMotions.
        /// </summary>
        [DispId(280)]
        public virtual extern double FC_5
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(280)]
            get;
        }
        /// <summary>
        /// Returns a bool from DispId 100, separate from the HRESULT. A failing HRESULT raises a
        /// COMException, so a false result means the call itself succeeded and the COM object
        /// reported false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        public virtual extern bool IniResults();
        /// <summary>
        /// Calls DispId 299 with no arguments and converts the BSTR result into a managed string.
        /// That identifier sits between Fractile's 298 and Tz's 300.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(299)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetHeader();
        /// <summary>
        /// Read-only unsigned count with DispId 104, read from the COM object each time. The uint
        /// type means it cannot be negative on the managed side.
        /// </summary>
        [DispId(104)]
        public virtual extern uint NumberOfReactions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            get;
        }
        /// <summary>
        /// Sends three unsigned indices to DispId 103 and returns one double. The managed side does
        /// no range checking, and casting a negative int to uint wraps it; for example, −1 becomes
        /// 4294967295 before the call. Out-of-range indices are handled by the COM object, and if
        /// it returns a failing HRESULT the runtime throws a COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        public virtual extern double GetMotions(
                    [In()] 
                    uint ResultIdx, 
                    [In()] 
                    uint MotionIdx, 
                    [In()] 
                    uint DOF);
        /// <summary>
        /// Sends two unsigned indices to DispId 105 and returns a double. As with GetMotions, the
        /// indices are passed inward only and go unchecked until they reach COM.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        public virtual extern double GetReactions(
                    [In()] 
                    uint ReactionIdx, 
                    [In()] 
                    uint DOF);
        /// <summary>
        /// Returns a string for an unsigned index through DispId 106. The BSTR is converted to a
        /// managed string, and the index has no managed bounds check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetJointName(
                    [In()] 
                    uint ReactionIdx);
        /// <summary>
        /// Read-only unsigned count with DispId 107, fetched fresh on each read rather than stored.
        /// </summary>
        [DispId(107)]
        public virtual extern uint NumberOfCables
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(107)]
            get;
        }
        /// <summary>
        /// Sends two unsigned values to DispId 108 and returns a double. A failing HRESULT raises a
        /// COMException, so no sentinel return value needs checking.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        public virtual extern double GetTensions(
                    [In()] 
                    uint CableIdx, 
                    [In()] 
                    uint End);
        /// <summary>
        /// Converts the BSTR returned by DispId 109 for the given unsigned index into a managed
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCableName(
                    [In()] 
                    uint CableIdx);
        /// <summary>
        /// Returns a string through DispId 283 for an unsigned index. Like the other name getters,
        /// it relies on COM to decide what an unknown index yields.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(283)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFenderName(
                    [In()] 
                    uint FenderIdx);
        /// <summary>
        /// Sends two unsigned indices to DispId 110 and returns a string converted from a BSTR.
        /// Both arguments are passed inward only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCableEndName(
                    [In()] 
                    uint CableIdx, 
                    [In()] 
                    uint EndIdx);
        /// <summary>
        /// Read-only unsigned count with DispId 281, the identifier right after the last read-only
        /// block value, 280.
        /// </summary>
        [DispId(281)]
        public virtual extern uint NumberOfMotions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(281)]
            get;
        }
        /// <summary>
        /// Returns a string from DispId 282 for one unsigned index. The index is passed to COM
        /// unchanged, with no managed bounds check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(282)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetStructureName(
                    [In()] 
                    uint ResultIdx);
        /// <summary>
        /// The first argument is a bool, which by default marshals to COM as VARIANT_BOOL, and the
        /// second an unsigned index. Both go to DispId 290 and the result comes back as a BSTR
        /// converted to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(290)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetRefPtName(
                    [In()] 
                    bool IncludeStr, 
                    [In()] 
                    uint ResultIdx);
        /// <summary>
        /// Sends two unsigned values to DispId 284 and converts the returned BSTR into a managed
        /// string. A negative int cast to uint wraps before the call, as with the other index
        /// parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(284)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetAxisSystem(
                    [In()] 
                    uint ResultIdx, 
                    [In()] 
                    uint uiResType);
        /// <summary>
        /// Explicit IAQWAObjectCommonHelper members can be called only through a reference typed as
        /// that interface, not through a reference typed as this class. The hexadecimal 0x33 is 51,
        /// the same DispId as the public ID, so both paths reach one COM member. The fully
        /// qualified DispIdAttribute and DispId spellings name the same attribute as the short form
        /// used above.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x33)]
        extern uint IAQWAObjectCommonHelper.ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(0x33)]
            get;
        }
        /// <summary>
        /// 0x34 is 52, matching the public Class property, so the interface path and the class path
        /// read the same value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x34)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(0x34)]
            get;
        }
        /// <summary>
        /// DispId 1, the same as the public Name. Reads and writes through the interface use the
        /// same BSTR marshaling as the class's own accessors.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        extern string IAQWAObjectCommonHelper.Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// 0x40 is 64, matching the public IsPropagated.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x40)]
        extern bool IAQWAObjectCommonHelper.IsPropagated
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(0x40)]
            get;
        }
        /// <summary>
        /// 0x41 is 65, matching the public IsLinked.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x41)]
        extern bool IAQWAObjectCommonHelper.IsLinked
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(0x41)]
            get;
        }
        /// <summary>
        /// 0x3f is 63, matching the public LinkedItemName. It is read-only on both paths.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x3f)]
        extern string IAQWAObjectCommonHelper.LinkedItemName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(0x3f)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// DispId 5 matches the public NameSuffix, and both accessors marshal as BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(5)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// DispId 6 matches the public Hash. The setter's value is converted to a BSTR and passed
        /// inward only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        extern string IAQWAObjectCommonHelper.Hash
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(6)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// 0x35 is 53, matching the public Image, but this interface form has no setter. Assigning
        /// Image therefore needs a reference typed as the class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x35)]
        extern string IAQWAObjectCommonHelper.Image
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(0x35)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// 0x36 is 54, matching the public SelectedImage.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x36)]
        extern string IAQWAObjectCommonHelper.SelectedImage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(0x36)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// 0x37 is 55, matching the public ChildrenCount.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x37)]
        extern int IAQWAObjectCommonHelper.ChildrenCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(0x37)]
            get;
        }
        /// <summary>
        /// 0x38 is 56, matching the public PropertiesCount.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x38)]
        extern int IAQWAObjectCommonHelper.PropertiesCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(0x38)]
            get;
        }
        /// <summary>
        /// Public read-write string. The getter's result is marshaled from a BSTR, and the setter's
        /// In parameter carries no MarshalAs, so the default COM string marshaling, which is also
        /// BSTR, applies.
        /// </summary>
        public virtual extern string Visibility
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// 0x3b is 59, matching the public ButtonPress. pDisp is marshaled as an IDispatch pointer
        /// on this path as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(0x3b)]
        extern void IAQWAObjectCommonHelper.ButtonPress(
                    [In()] 
                    int dispid, 
                    [In()] 
                    [MarshalAs(UnmanagedType.IDispatch)] 
                    object pDisp);
        /// <summary>
        /// DispId 4 matches the public UpdateType, and the enum crosses as its underlying integer
        /// in both directions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(4)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// DispId 7 matches the public ShowIfBetaOnly.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(7)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// 0x3c is 60, matching the public UptoDateState.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x3c)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(0x3c)]
            get;
        }
        /// <summary>
        /// 0x3d is 61, matching the public IsAnalysisSpecific.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x3d)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(0x3d)]
            get;
        }
        /// <summary>
        /// 0x3e is 62, matching the public IsHiddenFromTree.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0x3e)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(0x3e)]
            get;
        }
        /// <summary>
        /// Public read-only unsigned value. Its getter is supplied by the runtime through
        /// InternalCall, like every other accessor here.
        /// </summary>
        public virtual extern uint ParentID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
