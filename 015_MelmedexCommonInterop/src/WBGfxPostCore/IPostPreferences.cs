/*
 * Declares the managed view of a native COM dual interface through which .NET code reads and
 * writes numeric, boolean, colour and string settings and calls a few operations such as update,
 * XML save and restore, and legend style import and export. No member has a managed body: the
 * runtime forwards each call to the native object, either through its vtable in declaration order
 * or through IDispatch by the listed dispatch ID. Two indexed values are exposed as get_/set_
 * method pairs instead of properties. Callers obtain the interface by casting a runtime callable
 * wrapper for the native object to it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGfxPostCore
{
    /// <summary>
    /// InterfaceIsDual means the interface derives from IDispatch, so both early-bound vtable calls
    /// and late-bound calls by dispatch ID work. The Guid is the interface ID used in
    /// QueryInterface when a COM object is cast to this type; if the object does not support it,
    /// the cast throws InvalidCastException.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("a866c27d-69ca-4370-bc21-552c042118ab")]
    [ComImport]
    public interface IPostPreferences
    {
        /// <summary>
        /// For ComImport interfaces, member declaration order defines the vtable slot order, so
        /// reordering members or inserting one in the middle would misroute every early-bound call
        /// after that point. InternalCall marks each accessor as supplied by the runtime. R8 passes
        /// a 64-bit double unchanged.
        /// </summary>
        [DispId(1)]
        double deformedScale { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.R8)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.R8)] set; }

        /// <summary>
        /// I4 marshals as a signed 32-bit integer, so any int value passes through; which values
        /// are meaningful is decided by the native object, not checked here.
        /// </summary>
        [DispId(2)]
        int contourType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(3)]
        int edgeDisplay { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(4)]
        int contourCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(5)]
        int contourRangeStyle { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(6)]
        int contourAppearance { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(7)]
        int plotType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        /// <summary>
        /// Like every setter here, this one is marked In only, so the value travels to the native
        /// object and nothing is copied back.
        /// </summary>
        [DispId(8)]
        double Min { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] [return: MarshalAs(UnmanagedType.R8)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] [param: In] [param: MarshalAs(UnmanagedType.R8)] set; }

        [DispId(9)]
        double Max { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] [return: MarshalAs(UnmanagedType.R8)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] [param: In] [param: MarshalAs(UnmanagedType.R8)] set; }

        /// <summary>
        /// C# cannot declare a property that takes an argument in this form, so the indexed value
        /// appears as a method pair that shares DispId 10; to a late-bound caller they form the get
        /// and put sides of one member. The index is passed straight through as a 32-bit int with
        /// no managed range check.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.U4)]
        uint get_contourColor([In] [MarshalAs(UnmanagedType.I4)] int index);
        /// <summary>
        /// The index comes first and the new value last, matching the COM convention for put
        /// methods. The colour crosses as an unsigned 32-bit value (U4).
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_contourColor([In] [MarshalAs(UnmanagedType.I4)] int index, [In] [MarshalAs(UnmanagedType.U4)] uint clr);

        /// <summary>
        /// Same indexed get/put pattern as the colour pair above, sharing DispId 11; the value is
        /// returned as a 64-bit double.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.R8)]
        double get_rangeValue([In] [MarshalAs(UnmanagedType.I4)] int index);
        /// <summary>
        /// Writes one indexed double; as with every call here, a failing HRESULT from the native
        /// side surfaces as a managed exception rather than a return code.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_rangeValue([In] [MarshalAs(UnmanagedType.I4)] int index, [In] [MarshalAs(UnmanagedType.R8)] double val);

        /// <summary>
        /// Takes and returns nothing; because signatures are not preserved, a failing HRESULT is
        /// thrown as an exception, so callers should expect exceptions from it.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void update();

        /// <summary>
        /// With no MarshalAs, the bool uses the default COM interop marshaling for Boolean,
        /// VARIANT_BOOL, so true crosses as -1 and false as 0.
        /// </summary>
        [DispId(13)]
        bool MinOn { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] [param: In] set; }

        [DispId(14)]
        bool MaxOn { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] [param: In] set; }

        [DispId(15)]
        double resultMin { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] [return: MarshalAs(UnmanagedType.R8)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] [param: In] [param: MarshalAs(UnmanagedType.R8)] set; }

        [DispId(16)]
        double resultMax { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] [return: MarshalAs(UnmanagedType.R8)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] [param: In] [param: MarshalAs(UnmanagedType.R8)] set; }

        /// <summary>
        /// BStr marshaling allocates a BSTR for the value passed to the setter and converts and
        /// frees the BSTR returned by the getter; a null string crosses as a null BSTR.
        /// </summary>
        [DispId(17)]
        string resultString { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(18)]
        int unitSystem { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(19)]
        int unitType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(20)]
        int smoothType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(21)]
        int cappedIsoSurfaceStyle { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(22)]
        double cappedIsoSurfaceValue { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(22)] [return: MarshalAs(UnmanagedType.R8)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(22)] [param: In] [param: MarshalAs(UnmanagedType.R8)] set; }

        [DispId(23)]
        int typeDisplay { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(23)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(23)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(24)]
        double botGripPosition { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] [return: MarshalAs(UnmanagedType.R8)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] [param: In] [param: MarshalAs(UnmanagedType.R8)] set; }

        [DispId(25)]
        double topGripPosition { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(25)] [return: MarshalAs(UnmanagedType.R8)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(25)] [param: In] [param: MarshalAs(UnmanagedType.R8)] set; }

        [DispId(26)]
        int useVertexNormals { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(26)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(26)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        /// <summary>
        /// Read and written as a raw unsigned 32-bit value with no managed interpretation of its
        /// bits.
        /// </summary>
        [DispId(27)]
        uint LowBoundColor { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(27)] [return: MarshalAs(UnmanagedType.U4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(27)] [param: In] [param: MarshalAs(UnmanagedType.U4)] set; }

        [DispId(28)]
        uint UpBoundColor { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(28)] [return: MarshalAs(UnmanagedType.U4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(28)] [param: In] [param: MarshalAs(UnmanagedType.U4)] set; }

        [DispId(29)]
        string plotTitle { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(29)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(29)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(30)]
        int principalVectorsDisplayed { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(30)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(30)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(31)]
        double vectorScaling { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(31)] [return: MarshalAs(UnmanagedType.R8)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(31)] [param: In] [param: MarshalAs(UnmanagedType.R8)] set; }

        [DispId(32)]
        int vectorDisplayStyle { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(32)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(32)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        /// <summary>
        /// Another boolean marshaled as VARIANT_BOOL.
        /// </summary>
        [DispId(33)]
        bool DirtyColors { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(33)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(33)] [param: In] set; }

        [DispId(34)]
        int edgeLineWeight { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(34)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(34)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        /// <summary>
        /// pNode is typed object but marshaled as IUnknown, so the compiler does not check its
        /// type; any COM object, or a managed object through a COM-callable wrapper, can be passed,
        /// and the native side queries it for whatever interface it needs.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveXML([In] [MarshalAs(UnmanagedType.IUnknown)] object pNode);

        /// <summary>
        /// Uses the same IUnknown marshaling of pNode as SaveXML.
        /// </summary>
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeXML([In] [MarshalAs(UnmanagedType.IUnknown)] object pNode);

        [DispId(37)]
        int interiorDisplay { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(37)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(37)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(38)]
        int scaleVectorsInPixels { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(38)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(38)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(39)]
        int constantSizeVectors { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(39)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(39)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(40)]
        int uniformVectorGrid { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(40)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(40)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(41)]
        int percentUniformVectorGrid { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(41)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(41)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(42)]
        int vector3DDisplay { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(42)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(42)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(43)]
        int vectorsOrContours { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(43)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(43)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        /// <summary>
        /// This and the next two members are independent settings on the interface; nothing on the
        /// managed side keeps their values consistent with one another.
        /// </summary>
        [DispId(44)]
        int currtimestep { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(44)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(44)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(45)]
        int maxtimestep { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(45)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(45)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(46)]
        double currtime { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(46)] [return: MarshalAs(UnmanagedType.R8)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(46)] [param: In] [param: MarshalAs(UnmanagedType.R8)] set; }

        [DispId(47)]
        int LegendLoc { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(47)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(47)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(48)]
        int LegendSize { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(48)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(48)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(49)]
        int LegendColorStyle { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(49)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(49)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        /// <summary>
        /// bsUrl is passed as a BSTR with no managed validation of its content or format.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ImportLegendStyle([In] [MarshalAs(UnmanagedType.BStr)] string bsUrl);

        /// <summary>
        /// Same string marshaling as ImportLegendStyle.
        /// </summary>
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExportLegendStyle([In] [MarshalAs(UnmanagedType.BStr)] string bsUrl);

        [DispId(52)]
        int LegendAlarmColorMax { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(52)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(52)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(53)]
        int LegendAlarmColorMin { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(53)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(53)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        /// <summary>
        /// Another BStr property; the marshaler handles allocation and release of the BSTR in both
        /// directions.
        /// </summary>
        [DispId(54)]
        string currtimestring { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(54)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(54)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Dispatch IDs are matched by number, not position, so the sequence may skip values;
        /// existing numbers must not change or late-bound callers would reach the wrong member.
        /// </summary>
        [DispId(56)]
        int userranges { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(56)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(56)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        [DispId(57)]
        int sliceStyle { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(57)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(57)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }

        /// <summary>
        /// The string argument is marshaled as a BSTR like the other string parameters.
        /// </summary>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateFromStyle([In] [MarshalAs(UnmanagedType.BStr)] string pVal);

        /// <summary>
        /// The only read-only member with no setter. The value is returned as an IDispatch pointer
        /// wrapped in a runtime callable wrapper, so callers can use it only through late binding
        /// or by casting to an interface it supports.
        /// </summary>
        [DispId(59)]
        object OnChanged { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(59)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Default VARIANT_BOOL marshaling applies here and on the next property.
        /// </summary>
        [DispId(60)]
        bool enhLinear { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(60)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(60)] [param: In] set; }

        [DispId(61)]
        bool autoUpdateCustom { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(61)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(61)] [param: In] set; }

        /// <summary>
        /// Last vtable slot; new members belong after it so that the slots of existing members keep
        /// their positions.
        /// </summary>
        [DispId(62)]
        int independentBands { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(62)] [return: MarshalAs(UnmanagedType.I4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(62)] [param: In] [param: MarshalAs(UnmanagedType.I4)] set; }
    }
}
