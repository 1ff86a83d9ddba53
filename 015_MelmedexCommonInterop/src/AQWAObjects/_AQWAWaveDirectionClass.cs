/*
 * Exposes a COM object to .NET so managed code can create it with new and read or change its
 * settings through calls the runtime forwards to that object. Every member is extern with
 * InternalCall, so the class holds no managed state: each value lives in the COM object, and
 * nearly every member carries a DispId naming the COM member it reaches. The shared members use
 * DispIds 1 to 25, and most of them appear twice, once public and once as an explicit
 * IAQWAObjectCommonHelper implementation with the same DispId. The wave-direction settings use
 * DispIds 102 to 129, and two more members, ParentID and PropertiesCount, close the class. Nothing
 * here enforces a call order; any ordering or validation rule is applied by the COM object.
 */
namespace Melmedex.Common.Interop.AQWAObjects {
    /// <summary>
    /// With ComImport and the Guid, new on this class has the runtime create the COM object
    /// registered under that class id instead of running a managed constructor, and creation fails
    /// with a COM exception when nothing is registered under it. ClassInterface(0) is
    /// ClassInterfaceType.None, so no class interface is generated and callers reach the object
    /// through the listed interfaces. Because the runtime supplies every body, a failing HRESULT
    /// from any call below comes back to the caller as an exception.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("833db618-7f2c-44ba-a18d-2886e710916d")]
    public class _AQWAWaveDirectionClass : Melmedex.Common.Interop.AQWAObjects.IAQWAWaveDirection, 
        Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper {
        /// <summary>
        /// Read-only unsigned 32-bit identifier fetched from the COM object on each read, since no
        /// managed field backs it. Store it in a local before using it many times in a loop. The
        /// explicit IAQWAObjectCommonHelper.ID further down uses the same DispId 11, so both reach
        /// the same COM member and return the same value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern uint ID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(11)] get; }
        /// <summary>
        /// Returns a KAQWAClassID straight from the COM side. A C# enum accepts any value of its
        /// underlying type, so a number with no named member still arrives and should be handled by
        /// a default branch in any switch over it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Class { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(12)] get; }
        /// <summary>
        /// Read-write name whose text is held by the COM object, passed in both directions as a
        /// BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name {
            // The marshaler turns the returned BSTR into a managed string and frees the unmanaged
            // copy, so the caller gets an ordinary string with nothing to release.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The value is marked In, so it travels only from caller to COM and nothing is copied
            // back. A null string is passed as a null BSTR, and how that is treated is up to the
            // COM object.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Read-only flag with no MarshalAs, so the runtime applies its default COM boolean
        /// conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        public virtual extern bool IsPropagated { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(24)] get; }
        /// <summary>
        /// Read-only flag, read from the COM object on each access like IsPropagated.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        public virtual extern bool IsLinked { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(25)] get; }
        /// <summary>
        /// Read-only text returned as a BSTR. The property has no setter, so assigning it does not
        /// compile, either here or through the helper interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        public virtual extern string LinkedItemName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(23)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Read-write string kept by the COM object, marshaled as a BSTR in both directions just
        /// like Name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern string NameSuffix {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Read-write string stored by the COM object, with BSTR marshaling in both directions.
        /// Nothing in managed code computes or checks it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern string Hash {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Read-write here, but the explicit IAQWAObjectCommonHelper.Image declares only a getter,
        /// so code holding the object as that interface can read this value and not set it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern string Image {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Read-only string, and unlike Image it has no setter in either form.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern string SelectedImage {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(14)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Child count read from the COM object on each access. No managed code ties this number to
        /// get_Children, so any bounds check on that method's argument is made on the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        public virtual extern int ChildrenCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(15)] get; }
        /// <summary>
        /// Read-write string. The getter states BSTR marshaling explicitly, while the setter marks
        /// its value In and uses the runtime's default string marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern string Visibility {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Input-only setter, so a value changed by the COM object is never copied back into
            // the caller's variable.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Passes an int and an object to the COM member with DispId 19. pDisp is marshaled as an
        /// IDispatch pointer, so it must be a COM object or a managed object the runtime can expose
        /// through IDispatch; a null reference is sent as a null pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        public virtual extern void ButtonPress([System.Runtime.InteropServices.In] int dispid, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// Read-write KAQWAUpdateType. Enum values pass through as their underlying integer, so the
        /// COM object receives whatever number is assigned, even one with no named member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType UpdateType {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-write boolean kept by the COM object and converted with the default COM bool
        /// marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern bool ShowIfBetaOnly {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Read-only KAQWAIconState, read anew from the COM object each time with no managed
        /// caching.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAIconState UptoDateState { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(20)] get; }
        /// <summary>
        /// Read-only flag with DispId 21, read from the COM object on each access.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        public virtual extern bool IsAnalysisSpecific { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(21)] get; }
        /// <summary>
        /// Read-only flag with DispId 22, following the same pattern as IsAnalysisSpecific.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        public virtual extern bool IsHiddenFromTree { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(22)] get; }
        /// <summary>
        /// Takes an int dispid and returns a BSTR converted to a managed string. The get_ form
        /// stands in for a COM property that takes an argument, since C# has no named properties
        /// with parameters. There is no explicit helper version of this method, nor of get_UnitType
        /// or get_Children.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([System.Runtime.InteropServices.In] int dispid);
        /// <summary>
        /// Takes an int dispid and returns a KAQWAType chosen by the COM object for that argument.
        /// Nothing here limits which dispid values may be passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAType get_UnitType([System.Runtime.InteropServices.In] int dispid);
        /// <summary>
        /// Returns an object marshaled from a VARIANT (UnmanagedType.Struct), so the caller gets a
        /// boxed value, a COM object or null and must cast or query for the type it expects. The
        /// int argument goes in unchecked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Children([System.Runtime.InteropServices.In] int i);
        /// <summary>
        /// Returns and accepts a KAQWASymmetry enum rather than a bool, so compare it against that
        /// enum's members instead of testing it as true or false. DispId 102 starts the
        /// wave-direction members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(102)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWASymmetry IsSymmetrical { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(102)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(102)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Read-write KAQWAWaveRange with DispId 103, sent to the COM object as its underlying
        /// integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(103)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAWaveRange WaveRange { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(103)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(103)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Declared as double, so a fractional count such as 2.5 reaches the COM object unchanged;
        /// any rounding or rejection happens there.
        /// </summary>
        [System.Runtime.InteropServices.DispId(104)]
        public virtual extern double NumberOfDirections { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(104)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(104)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Read-write double with DispId 105, with no range or sign check on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(105)]
        public virtual extern double Interval { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(105)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(105)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Read-write double with DispId 126, placed after the four additional groups in DispId
        /// order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(126)]
        public virtual extern double ForwardSpeed { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(126)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(126)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Read-write double with DispId 127. The value is forwarded as given, with no managed
        /// normalization.
        /// </summary>
        [System.Runtime.InteropServices.DispId(127)]
        public virtual extern double Direction { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(127)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(127)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// First of four parallel groups, A to D, each made of a KAQWAWaveAdditional selector
        /// followed by Start, End, Interval and Directions doubles with consecutive DispIds. Group
        /// k, counted from 0, starts at 106 + 5k: A uses 106 to 110, B uses 111 to 115, C uses 116
        /// to 120 and D uses 121 to 125, where D's selector is 106 + 15 = 121.
        /// </summary>
        [System.Runtime.InteropServices.DispId(106)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAWaveAdditional AdditionalA { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(106)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(106)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Start of group A, DispId 107, one above the group's selector. It is a plain double with
        /// no managed check against AdditionalAEnd.
        /// </summary>
        [System.Runtime.InteropServices.DispId(107)]
        public virtual extern double AdditionalAStart { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(107)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(107)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// End of group A, DispId 108. Any ordering between Start and End is left to the COM
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(108)]
        public virtual extern double AdditionalAEnd { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(108)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(108)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Interval of group A, DispId 109. A zero or negative value passes through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(109)]
        public virtual extern double AdditionalAInterval { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(109)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(109)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Directions of group A, DispId 110. Like NumberOfDirections it is a double, so a
        /// fractional value is not rounded here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(110)]
        public virtual extern double AdditionalADirections { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(110)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(110)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Selector of group B, DispId 111 = 106 + 5, followed by B's Start, End, Interval and
        /// Directions at 112 to 115.
        /// </summary>
        [System.Runtime.InteropServices.DispId(111)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAWaveAdditional AdditionalB { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(111)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(111)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Start of group B, DispId 112. It has the same role and the same lack of managed checks
        /// as AdditionalAStart.
        /// </summary>
        [System.Runtime.InteropServices.DispId(112)]
        public virtual extern double AdditionalBStart { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(112)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(112)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// End of group B, DispId 113, sent to the COM object as given.
        /// </summary>
        [System.Runtime.InteropServices.DispId(113)]
        public virtual extern double AdditionalBEnd { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(113)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(113)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Interval of group B, DispId 114, with no managed range check.
        /// </summary>
        [System.Runtime.InteropServices.DispId(114)]
        public virtual extern double AdditionalBInterval { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(114)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(114)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Directions of group B, DispId 115, the last DispId of that group.
        /// </summary>
        [System.Runtime.InteropServices.DispId(115)]
        public virtual extern double AdditionalBDirections { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(115)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(115)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Selector of group C, DispId 116 = 106 + 10, followed by C's four doubles at 117 to 120.
        /// </summary>
        [System.Runtime.InteropServices.DispId(116)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAWaveAdditional AdditionalC { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(116)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(116)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Start of group C, DispId 117, forwarded without validation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(117)]
        public virtual extern double AdditionalCStart { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(117)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(117)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// End of group C, DispId 118.
        /// </summary>
        [System.Runtime.InteropServices.DispId(118)]
        public virtual extern double AdditionalCEnd { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(118)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(118)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Interval of group C, DispId 119.
        /// </summary>
        [System.Runtime.InteropServices.DispId(119)]
        public virtual extern double AdditionalCInterval { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(119)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(119)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Directions of group C, DispId 120, a double like the other Directions members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(120)]
        public virtual extern double AdditionalCDirections { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(120)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(120)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Selector of group D, DispId 121 = 106 + 15, followed by D's doubles at 122 to 125. This
        /// is the last group before ForwardSpeed at 126.
        /// </summary>
        [System.Runtime.InteropServices.DispId(121)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAWaveAdditional AdditionalD { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(121)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(121)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Start of group D, DispId 122.
        /// </summary>
        [System.Runtime.InteropServices.DispId(122)]
        public virtual extern double AdditionalDStart { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(122)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(122)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// End of group D, DispId 123.
        /// </summary>
        [System.Runtime.InteropServices.DispId(123)]
        public virtual extern double AdditionalDEnd { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(123)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(123)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Interval of group D, DispId 124.
        /// </summary>
        [System.Runtime.InteropServices.DispId(124)]
        public virtual extern double AdditionalDInterval { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(124)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(124)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Directions of group D, DispId 125. Renumbering any member in 106 to 125 breaks this 106
        /// + 5k layout and would send values to the wrong COM member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(125)]
        public virtual extern double AdditionalDDirections { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(125)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(125)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// Takes no arguments and returns nothing, so the caller learns the outcome only by reading
        /// properties afterwards or by catching the exception raised from a failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(128)]
        public virtual extern void StateCheck();
        /// <summary>
        /// Read-write KAQWAForwardSpeedType with DispId 129, the highest wave-direction DispId
        /// here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(129)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAForwardSpeedType WDType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(129)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(129)] [param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// From here through IsHiddenFromTree come explicit IAQWAObjectCommonHelper
        /// implementations. They are reached only through a reference typed as that interface and
        /// use the same DispIds as the public members above, so both paths reach the same COM
        /// member. C# does not allow explicit implementations to be virtual, so subclasses cannot
        /// override these.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        extern uint Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(11)] get; }
        /// <summary>
        /// Same DispId 12 as the public Class property, returning the same KAQWAClassID.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        extern Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Class { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(12)] get; }
        /// <summary>
        /// Read-write through the helper interface, matching the public Name, with BSTR marshaling
        /// both ways.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Name {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Helper-interface form of IsPropagated, DispId 24, read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsPropagated { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(24)] get; }
        /// <summary>
        /// Helper-interface form of IsLinked, DispId 25, read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsLinked { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(25)] get; }
        /// <summary>
        /// Helper-interface form of LinkedItemName, DispId 23, with a getter only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.LinkedItemName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(23)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Helper-interface form of NameSuffix, DispId 5, writable through the interface as well.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.NameSuffix {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Helper-interface form of Hash, DispId 6, readable and writable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Hash {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Only a getter is declared here, so through the helper interface Image is read-only even
        /// though the public property has a setter on the same DispId 13.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Image {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Helper-interface form of SelectedImage, DispId 14, read-only in both forms.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.SelectedImage {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(14)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Helper-interface form of ChildrenCount, DispId 15. The helper interface has no
        /// get_Children, so children are fetched through the public method.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        extern int Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ChildrenCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(15)] get; }
        /// <summary>
        /// Helper-interface form of Visibility, DispId 2. As in the public property, the setter
        /// uses the default string marshaling for its value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        extern string Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Visibility {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Helper-interface form of ButtonPress, DispId 19, with the same IDispatch marshaling of
        /// pDisp.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        extern void Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ButtonPress([System.Runtime.InteropServices.In] int dispid, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// Helper-interface form of UpdateType, DispId 4, readable and writable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        extern Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UpdateType {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Helper-interface form of ShowIfBetaOnly, DispId 7, readable and writable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ShowIfBetaOnly {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Helper-interface form of UptoDateState, DispId 20, read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        extern Melmedex.Common.Interop.AQWAObjects.KAQWAIconState Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UptoDateState { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(20)] get; }
        /// <summary>
        /// Helper-interface form of IsAnalysisSpecific, DispId 21, read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsAnalysisSpecific { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(21)] get; }
        /// <summary>
        /// Helper-interface form of IsHiddenFromTree, DispId 22, the last explicit member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        extern bool Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsHiddenFromTree { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispId(22)] get; }
        /// <summary>
        /// Unlike every other member, ParentID carries no DispId attribute on the property or its
        /// getter. It is read-only and has a runtime-supplied body like the rest.
        /// </summary>
        public virtual extern uint ParentID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Read-only int with DispId 56, outside both the 1 to 25 and 102 to 129 ranges. Its
        /// getter's MethodImpl also names MethodCodeType.Runtime, which marks the body as supplied
        /// by the runtime.
        /// </summary>
        [DispId(56)]
        public virtual extern int PropertiesCount { [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    }
}
