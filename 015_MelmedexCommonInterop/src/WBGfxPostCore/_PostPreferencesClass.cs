/*
 * A managed wrapper for a COM class identified by the CLSID in its Guid attribute: creating it
 * with new asks COM to create the native object, and every member call is forwarded to that
 * object. No member has a managed body; each is extern with InternalCall, and the runtime routes
 * the call through whichever of the four base-list interfaces declares it. ClassInterface value 0
 * is ClassInterfaceType.None, so no extra class interface is generated and callers must go through
 * those interfaces. TypeLibType value 2 is FCanCreate, marking the coclass as creatable. The class
 * declares no fields, so every value read or written here is held by the native object.
 */
namespace Melmedex.Common.Interop.WBGfxPostCore {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The coclass PostPreferences exposes the properties relevent to Mechanical's Graphic Preferences
    /// window.
    /// </summary>
    [GuidAttribute("a7974633-e4e9-44b5-91e7-28ecd748ef24")]
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((short)(2)))]
    [ClassInterfaceAttribute(((short)(0)))]
    public class _PostPreferencesClass : IPostPreferences, Melmedex.Common.Interop.Clone.IClone, ComDefinedInterfacesLib.IAnsPersist, ComDefinedInterfacesLib.IAnsPersistStream {
        
        /// <summary>
        /// Both accessors carry DispId 1, so a late-bound IDispatch caller reaches this setting by
        /// one id, using a property-get to read it and a property-put to write it.
        /// </summary>
        [DispIdAttribute(1)]
        public virtual extern double deformedScale {
            // With extern and InternalCall there is no managed code to step into. A failing
            // HRESULT from the native getter surfaces as a managed exception, because the
            // signature does not set PreserveSig.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            get;
            // InAttribute marks the value as passed in only, so the native setter cannot write
            // anything back into the caller's double.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// The value is a plain 32-bit integer and the wrapper checks no range, so only the native
        /// object decides which values are accepted; a failure HRESULT from the setter arrives as
        /// an exception.
        /// </summary>
        [DispIdAttribute(2)]
        public virtual extern int contourType {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(3)]
        public virtual extern int edgeDisplay {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(3)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(3)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// The count travels as a signed int, so a negative number reaches the native object
        /// unchanged; nothing here clamps it to zero.
        /// </summary>
        [DispIdAttribute(4)]
        public virtual extern int contourCount {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(4)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(4)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(5)]
        public virtual extern int contourRangeStyle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(5)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(5)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(6)]
        public virtual extern int contourAppearance {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(6)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(6)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(7)]
        public virtual extern int plotType {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(7)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(7)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// This double has its own dispatch id and is passed by value in both directions; reading
        /// it after a write returns whatever the native object stored, which need not be the value
        /// written.
        /// </summary>
        [DispIdAttribute(8)]
        public virtual extern double Min {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(8)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(8)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(9)]
        public virtual extern double Max {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(9)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(9)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is a method rather than a C# property because C# cannot declare a named indexed
        /// property. It shares DispId 10 with set_contourColor, and the two form one indexed
        /// property on the dispatch side. The index is passed through unchecked, so only the native
        /// side handles an out-of-range value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10)]
        public virtual extern uint get_contourColor([InAttribute()] int index);
        
        /// <summary>
        /// This takes the same index as get_contourColor, then the new value as an unsigned 32-bit
        /// integer; both arguments are in-only. Using a different index from the getter's would
        /// touch a different slot.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10)]
        public virtual extern void set_contourColor([InAttribute()] int index, [InAttribute()] uint clr);
        
        /// <summary>
        /// This indexed read shares DispId 11 with set_rangeValue and returns a double per index.
        /// As with the colour accessors, the wrapper does not check the index.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(11)]
        public virtual extern double get_rangeValue([InAttribute()] int index);
        
        /// <summary>
        /// The index comes first and the value second, matching the order the getter's index uses
        /// under the same dispatch id.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(11)]
        public virtual extern void set_rangeValue([InAttribute()] int index, [InAttribute()] double val);
        
        /// <summary>
        /// It takes and returns nothing, so any effect stays inside the native object; a failure
        /// HRESULT still raises an exception.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(12)]
        public virtual extern void update();
        
        /// <summary>
        /// In COM interop a bool marshals by default as VARIANT_BOOL, where true is -1 and false is
        /// 0; the runtime converts to and from managed true and false.
        /// </summary>
        [DispIdAttribute(13)]
        public virtual extern bool MinOn {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(13)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(13)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(14)]
        public virtual extern bool MaxOn {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(14)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(14)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is a separate double under DispId 15, not derived from Min or Max in this wrapper;
        /// any link between them exists only in the native object.
        /// </summary>
        [DispIdAttribute(15)]
        public virtual extern double resultMin {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(15)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(15)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(16)]
        public virtual extern double resultMax {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(16)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(16)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// The getter's return is marshalled as a BSTR, which the runtime copies into a managed
        /// string and then frees; a null BSTR comes back as a null string.
        /// </summary>
        [DispIdAttribute(17)]
        public virtual extern string resultString {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [DispIdAttribute(17)]
            get;
            // A managed string is converted into a newly allocated BSTR for the duration of the
            // call; passing null sends a null BSTR, and the native side decides how to treat it.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(17)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// It is an int code with no enum type here, so callers must use the same numeric values
        /// the native object expects.
        /// </summary>
        [DispIdAttribute(18)]
        public virtual extern int unitSystem {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(18)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(18)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(19)]
        public virtual extern int unitType {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(19)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(19)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(20)]
        public virtual extern int smoothType {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(20)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(20)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(21)]
        public virtual extern int cappedIsoSurfaceStyle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(21)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(21)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(22)]
        public virtual extern double cappedIsoSurfaceValue {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(22)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(22)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(23)]
        public virtual extern int typeDisplay {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(23)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(23)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// This double is independent of topGripPosition in this wrapper; nothing here enforces an
        /// order between the two values.
        /// </summary>
        [DispIdAttribute(24)]
        public virtual extern double botGripPosition {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(24)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(24)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(25)]
        public virtual extern double topGripPosition {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(25)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(25)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// It is declared as int rather than bool, so values other than 0 and 1 pass through to the
        /// native object unchanged.
        /// </summary>
        [DispIdAttribute(26)]
        public virtual extern int useVertexNormals {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(26)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(26)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is unsigned, so a value with the top bit set stays positive here; for example
        /// 0xFF000000 reads as 4278190080.
        /// </summary>
        [DispIdAttribute(27)]
        public virtual extern uint LowBoundColor {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(27)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(27)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(28)]
        public virtual extern uint UpBoundColor {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(28)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(28)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// It is marshalled as a BSTR in both directions, like resultString, so an empty title and
        /// a null title reach the native object as different values.
        /// </summary>
        [DispIdAttribute(29)]
        public virtual extern string plotTitle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [DispIdAttribute(29)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(29)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        [DispIdAttribute(30)]
        public virtual extern int principalVectorsDisplayed {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(30)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(30)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is a double with no range check here, so zero or a negative scale is forwarded as
        /// given.
        /// </summary>
        [DispIdAttribute(31)]
        public virtual extern double vectorScaling {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(31)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(31)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(32)]
        public virtual extern int vectorDisplayStyle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(32)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(32)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// It is a VARIANT_BOOL like MinOn, so setting it sends -1 for true and 0 for false.
        /// </summary>
        [DispIdAttribute(33)]
        public virtual extern bool DirtyColors {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(33)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(33)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(34)]
        public virtual extern int edgeLineWeight {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(34)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(34)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// The node is marshalled as a raw IUnknown pointer, so the wrapper does not check which
        /// interface it supports. A managed object that is not a COM object is exposed to native
        /// code through a COM callable wrapper.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(35)]
        public virtual extern void SaveXML([MarshalAsAttribute(UnmanagedType.IUnknown)] object pNode);
        
        /// <summary>
        /// This takes the same IUnknown node argument as SaveXML under the next dispatch id.
        /// Nothing in this wrapper enforces calling one before the other.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(36)]
        public virtual extern void ResumeXML([MarshalAsAttribute(UnmanagedType.IUnknown)] object pNode);
        
        [DispIdAttribute(37)]
        public virtual extern int interiorDisplay {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(37)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(37)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(38)]
        public virtual extern int scaleVectorsInPixels {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(38)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(38)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(39)]
        public virtual extern int constantSizeVectors {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(39)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(39)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(40)]
        public virtual extern int uniformVectorGrid {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(40)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(40)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// The value is an int with no bounds check, so a value outside 0 to 100 is forwarded as
        /// given.
        /// </summary>
        [DispIdAttribute(41)]
        public virtual extern int percentUniformVectorGrid {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(41)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(41)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(42)]
        public virtual extern int vector3DDisplay {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(42)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(42)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(43)]
        public virtual extern int vectorsOrContours {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(43)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(43)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// This int and maxtimestep are separate properties; the wrapper does not keep this one at
        /// or below the other.
        /// </summary>
        [DispIdAttribute(44)]
        public virtual extern int currtimestep {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(44)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(44)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(45)]
        public virtual extern int maxtimestep {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(45)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(45)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is a double set independently of currtimestep; the wrapper does not keep the two
        /// consistent.
        /// </summary>
        [DispIdAttribute(46)]
        public virtual extern double currtime {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(46)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(46)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(47)]
        public virtual extern int LegendLoc {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(47)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(47)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(48)]
        public virtual extern int LegendSize {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(48)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(48)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(49)]
        public virtual extern int LegendColorStyle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(49)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(49)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// bsUrl is sent as a BSTR. It has no InAttribute, but a string passed by value is
        /// marshalled in only anyway, so the caller's string is never replaced.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(50)]
        public virtual extern void ImportLegendStyle([MarshalAsAttribute(UnmanagedType.BStr)] string bsUrl);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(51)]
        public virtual extern void ExportLegendStyle([MarshalAsAttribute(UnmanagedType.BStr)] string bsUrl);
        
        /// <summary>
        /// This is an int, unlike the uint used by LowBoundColor, so the same bit pattern reads
        /// differently: 0xFF000000 appears here as -16777216.
        /// </summary>
        [DispIdAttribute(52)]
        public virtual extern int LegendAlarmColorMax {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(52)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(52)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(53)]
        public virtual extern int LegendAlarmColorMin {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(53)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(53)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// The text passes as a BSTR in both directions, like resultString. The wrapper does not
        /// derive it from currtime or currtimestep.
        /// </summary>
        [DispIdAttribute(54)]
        public virtual extern string currtimestring {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            [DispIdAttribute(54)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(54)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        [DispIdAttribute(56)]
        public virtual extern int userranges {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(56)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(56)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(57)]
        public virtual extern int sliceStyle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(57)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(57)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// The string goes in as a BSTR with an explicit InAttribute; a null string arrives as a
        /// null BSTR.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(58)]
        public virtual extern void UpdateFromStyle([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string pVal);
        
        /// <summary>
        /// Only a getter is declared, so this value cannot be assigned through the wrapper. The
        /// IDispatch pointer comes back as a runtime callable wrapper typed as object, which
        /// callers use by casting to a known interface or by late binding.
        /// </summary>
        [DispIdAttribute(59)]
        public virtual extern object OnChanged {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            [DispIdAttribute(59)]
            get;
        }
        
        /// <summary>
        /// This is another VARIANT_BOOL property, so managed true travels as -1.
        /// </summary>
        [DispIdAttribute(60)]
        public virtual extern bool enhLinear {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(60)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(60)]
            [param: InAttribute()]
            set;
        }
        
        [DispIdAttribute(61)]
        public virtual extern bool autoUpdateCustom {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(61)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(61)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// It is an int under DispId 62, forwarded without any range check.
        /// </summary>
        [DispIdAttribute(62)]
        public virtual extern int independentBands {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(62)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(62)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// The destination is marshalled as IUnknown, like the XML nodes. Because level is
        /// optional, C# callers that omit it get 0 compiled into their own call site, so changing
        /// the default here affects only code that is recompiled against this wrapper.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void copyTo([InAttribute()] [MarshalAsAttribute(UnmanagedType.IUnknown)] object pUnkDestination, [InAttribute()] int level = 0);
        
        /// <summary>
        /// This is declared next to GetClassID with a prefixed name, because one class cannot hold
        /// two methods with the same name and signature. The Guid is returned through out, so the
        /// caller's variable does not need to be set beforehand.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IPersist_GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// It fills its out Guid the same way as IPersist_GetClassID; which of the two a caller
        /// reaches depends on the interface it calls through.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// The stream is marshalled as an IAnsStream interface pointer. A null stream is sent as a
        /// null pointer, and any check on it happens on the native side.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Load([MarshalAsAttribute(UnmanagedType.Interface)] ComDefinedInterfacesLib.IAnsStream pStm);
        
        /// <summary>
        /// The single stream argument is marshalled the same way as in Load, as an IAnsStream
        /// interface pointer.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAsAttribute(UnmanagedType.Interface)] ComDefinedInterfacesLib.IAnsStream fClearDirty);
        
        /// <summary>
        /// The size comes back through an out signed 32-bit int, so the largest size that can be
        /// reported is 2147483647.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out int pcbSize);
    }
}
