/*
 * Gives managed code a COM object for time-domain statistics results. Every member is extern with
 * InternalCall, so the runtime forwards each get, set and call to the underlying COM object, and
 * no logic runs in C#. Members shared with IAQWAObjectCommonHelper appear twice: once public and
 * virtual, and once as an explicit implementation of that interface with the same DispId, so both
 * routes reach one COM member. Settings such as StepRange, StartTimeOffset, FinishTimeOffset and
 * ShownAs are read and written on the object. Statistics come back as read-only properties
 * numbered 1 to 5 and as methods taking a uint Pos. No fields hold state here, so every read is a
 * new call across the COM boundary, and a failing HRESULT surfaces as a COMException.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// ComImport tells the runtime that the object behind this class is a COM object, so it
    /// supplies no method bodies. The Guid is the class ID used to create that object. FCanCreate
    /// marks the class as creatable, so `new` on it asks COM to create an instance with that Guid.
    /// ClassInterfaceType.None means the class exposes no class interface of its own, and callers
    /// reach it through its implemented interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("1feb17cd-d8ce-44f5-ab27-496862855351")]
    public class _AQWAResultsTimeDomainStatisticsClass : IAQWAResultsTimeDomainStatistics, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Read-only and unsigned, so it can never hold a negative value. DispId 11 is the same
        /// member the explicit IAQWAObjectCommonHelper.ID reaches, so both always return the same
        /// value for one instance.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern uint ID {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(11)] get;}
        
        /// <summary>
        /// Read-only; the KAQWAClassID value comes straight from the COM object. DispId 12 is
        /// shared with the explicit IAQWAObjectCommonHelper.Class below.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern KAQWAClassID Class {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(12)] get;}
        
        /// <summary>
        /// Both directions marshal the string as a BSTR. The setter's parameter is marked In, so
        /// the string is only copied to the COM side and no change flows back into the managed
        /// argument.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set;}
        
        /// <summary>
        /// Read-only flag read from the COM object each time it is accessed; DispId 24 is shared
        /// with the explicit interface version.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        public virtual extern bool IsPropagated {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(24)] get;}
        
        /// <summary>
        /// Read-only; each access is a separate COM call, so two reads can differ if the object
        /// changes in between.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        public virtual extern bool IsLinked {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(25)] get;}
        
        /// <summary>
        /// Read-only BSTR. There is no setter, so code that needs a different linked item cannot
        /// change it through this property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        public virtual extern string LinkedItemName {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(23)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;}
        
        /// <summary>
        /// Readable and writable BSTR on DispId 5. Writing goes straight to the COM object with no
        /// managed checks on length or content.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern string NameSuffix {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set;}
        
        /// <summary>
        /// Read and write as a BSTR through DispId 6. The explicit IAQWAObjectCommonHelper.Hash
        /// uses the same DispId, so a value set through either reference is seen by both.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern string Hash {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set;}
        
        /// <summary>
        /// This public property has both get and set. The explicit IAQWAObjectCommonHelper.Image
        /// further down has only a getter, so through an IAQWAObjectCommonHelper reference Image
        /// can be read but not written.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern string Image {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(13)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(13)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set;}
        
        /// <summary>
        /// Read-only BSTR, unlike Image, which can also be set.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern string SelectedImage {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(14)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;}
        
        /// <summary>
        /// Signed int count read from the COM object. It is the natural bound to check before
        /// calling get_Children with an index.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        public virtual extern int ChildrenCount {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(15)] get;}
        
        /// <summary>
        /// Passes an int dispid and an object marshalled as an IDispatch pointer. The object given
        /// for pDisp must therefore be usable through IDispatch on the COM side, or the call fails
        /// in marshalling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(19)]
        public virtual extern void ButtonPress([System.Runtime.InteropServices.In] int dispid, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        
        /// <summary>
        /// The KAQWAUpdateType enum crosses the boundary as its integer value. Any value cast to
        /// the enum, named or not, is passed through unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)] get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)] [param: System.Runtime.InteropServices.In] set;}
        
        /// <summary>
        /// Read and write boolean on DispId 7. The setter's In marks one-way data to the COM
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern bool ShowIfBetaOnly {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)] get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)] [param: System.Runtime.InteropServices.In] set;}
        
        /// <summary>
        /// Read-only KAQWAIconState value, fetched from the COM object on each access.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        public virtual extern KAQWAIconState UptoDateState {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(20)] get;}
        
        /// <summary>
        /// Read-only boolean on DispId 21, shared with the explicit interface implementation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        public virtual extern bool IsAnalysisSpecific {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(21)] get;}
        
        /// <summary>
        /// Read-only boolean on DispId 22; the explicit IAQWAObjectCommonHelper version reaches the
        /// same member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        public virtual extern bool IsHiddenFromTree {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(22)] get;}
        
        /// <summary>
        /// C# cannot declare a named property that takes arguments, so this read with a parameter
        /// is written as a method called get_ParamNameByDispid. The dispid argument is passed
        /// unchanged, and the result is returned as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([System.Runtime.InteropServices.In] int dispid);
        
        /// <summary>
        /// Takes an int dispid like get_ParamNameByDispid and returns a KAQWAType enum value from
        /// the COM object. No managed check ties the dispid to any member declared here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(9)]
        public virtual extern KAQWAType get_UnitType([System.Runtime.InteropServices.In] int dispid);
        
        /// <summary>
        /// UnmanagedType.Struct marshals the return as a VARIANT, so the static type is object. The
        /// caller has to cast or query it for the interface it expects, and the cast fails if the
        /// VARIANT holds something else.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(17)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Children([System.Runtime.InteropServices.In] int i);
        
        /// <summary>
        /// Parameterless call with no return value. Whatever it clears happens on the COM side, so
        /// later reads of the statistics properties reflect the object's new state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(30)]
        public virtual extern void ClearResults();
        
        /// <summary>
        /// Read and write KAQWATDSStepRange on DispId 216. The enum is passed as its integer value,
        /// with no range check in managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(216)]
        public virtual extern KAQWATDSStepRange StepRange {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(216)] get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(216)] [param: System.Runtime.InteropServices.In] set;}
        
        /// <summary>
        /// Double read and written directly on the COM object. No managed check compares it with
        /// FinishTimeOffset, so any ordering of the two values reaches the COM side as given.
        /// </summary>
        [System.Runtime.InteropServices.DispId(100)]
        public virtual extern double StartTimeOffset {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(100)] get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(100)] [param: System.Runtime.InteropServices.In] set;}
        
        /// <summary>
        /// Pairs with StartTimeOffset. Setting both takes two separate COM calls, so the object
        /// briefly holds the new value of one and the old value of the other.
        /// </summary>
        [System.Runtime.InteropServices.DispId(101)]
        public virtual extern double FinishTimeOffset {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(101)] get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(101)] [param: System.Runtime.InteropServices.In] set;}
        
        /// <summary>
        /// Read and write KAQWATDSShownAs on DispId 223; the value crosses the boundary as the
        /// enum's underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(223)]
        public virtual extern KAQWATDSShownAs ShownAs {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(223)] get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(223)] [param: System.Runtime.InteropServices.In] set;}
        
        /// <summary>
        /// First of five read-only uint counts on consecutive DispIds 182 to 186. The suffix n maps
        /// to DispId 181 + n, so NumberOfSamples5 is 186.
        /// </summary>
        [System.Runtime.InteropServices.DispId(182)]
        public virtual extern uint NumberOfSamples1 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(182)] get;}
        
        /// <summary>
        /// Second sample count, DispId 183, read-only like the rest of the series.
        /// </summary>
        [System.Runtime.InteropServices.DispId(183)]
        public virtual extern uint NumberOfSamples2 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(183)] get;}
        
        /// <summary>
        /// Third sample count, DispId 184.
        /// </summary>
        [System.Runtime.InteropServices.DispId(184)]
        public virtual extern uint NumberOfSamples3 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(184)] get;}
        
        /// <summary>
        /// Fourth sample count, DispId 185.
        /// </summary>
        [System.Runtime.InteropServices.DispId(185)]
        public virtual extern uint NumberOfSamples4 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(185)] get;}
        
        /// <summary>
        /// Fifth and last sample count, DispId 186. No sixth member exists, so a loop over these
        /// stops at five.
        /// </summary>
        [System.Runtime.InteropServices.DispId(186)]
        public virtual extern uint NumberOfSamples5 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(186)] get;}
        
        /// <summary>
        /// MeanValue1 to MeanValue5 use DispIds 147 to 151, so suffix n maps to 146 + n. For
        /// example, MeanValue3 is 146 + 3 = 149. Each read is its own COM call, so a local copy
        /// avoids calling again.
        /// </summary>
        [System.Runtime.InteropServices.DispId(147)]
        public virtual extern double MeanValue1 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(147)] get;}
        
        /// <summary>
        /// Second mean value, DispId 148.
        /// </summary>
        [System.Runtime.InteropServices.DispId(148)]
        public virtual extern double MeanValue2 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(148)] get;}
        
        /// <summary>
        /// Third mean value, DispId 149.
        /// </summary>
        [System.Runtime.InteropServices.DispId(149)]
        public virtual extern double MeanValue3 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(149)] get;}
        
        /// <summary>
        /// Fourth mean value, DispId 150.
        /// </summary>
        [System.Runtime.InteropServices.DispId(150)]
        public virtual extern double MeanValue4 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(150)] get;}
        
        /// <summary>
        /// Fifth mean value, DispId 151, which ends the block of means just before StdDev1 at 152.
        /// </summary>
        [System.Runtime.InteropServices.DispId(151)]
        public virtual extern double MeanValue5 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(151)] get;}
        
        /// <summary>
        /// StdDev1 to StdDev5 take DispIds 152 to 156, that is 151 + n. They are read-only doubles
        /// like the means.
        /// </summary>
        [System.Runtime.InteropServices.DispId(152)]
        public virtual extern double StdDev1 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(152)] get;}
        
        /// <summary>
        /// Second standard deviation, DispId 153.
        /// </summary>
        [System.Runtime.InteropServices.DispId(153)]
        public virtual extern double StdDev2 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(153)] get;}
        
        /// <summary>
        /// Third standard deviation, DispId 154.
        /// </summary>
        [System.Runtime.InteropServices.DispId(154)]
        public virtual extern double StdDev3 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(154)] get;}
        
        /// <summary>
        /// Fourth standard deviation, DispId 155.
        /// </summary>
        [System.Runtime.InteropServices.DispId(155)]
        public virtual extern double StdDev4 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(155)] get;}
        
        /// <summary>
        /// Fifth standard deviation, DispId 156.
        /// </summary>
        [System.Runtime.InteropServices.DispId(156)]
        public virtual extern double StdDev5 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(156)] get;}
        
        /// <summary>
        /// Maximum1 to Maximum5 run on DispIds 157 to 161, that is 156 + n. For example, Maximum2
        /// is 158.
        /// </summary>
        [System.Runtime.InteropServices.DispId(157)]
        public virtual extern double Maximum1 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(157)] get;}
        
        /// <summary>
        /// Second maximum, DispId 158.
        /// </summary>
        [System.Runtime.InteropServices.DispId(158)]
        public virtual extern double Maximum2 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(158)] get;}
        
        /// <summary>
        /// Third maximum, DispId 159.
        /// </summary>
        [System.Runtime.InteropServices.DispId(159)]
        public virtual extern double Maximum3 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(159)] get;}
        
        /// <summary>
        /// Fourth maximum, DispId 160.
        /// </summary>
        [System.Runtime.InteropServices.DispId(160)]
        public virtual extern double Maximum4 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(160)] get;}
        
        /// <summary>
        /// Fifth maximum, DispId 161.
        /// </summary>
        [System.Runtime.InteropServices.DispId(161)]
        public virtual extern double Maximum5 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(161)] get;}
        
        /// <summary>
        /// Minimum1 to Minimum5 use DispIds 162 to 166, that is 161 + n. The block follows the
        /// maximums with no gap.
        /// </summary>
        [System.Runtime.InteropServices.DispId(162)]
        public virtual extern double Minimum1 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(162)] get;}
        
        /// <summary>
        /// Second minimum, DispId 163.
        /// </summary>
        [System.Runtime.InteropServices.DispId(163)]
        public virtual extern double Minimum2 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(163)] get;}
        
        /// <summary>
        /// Third minimum, DispId 164.
        /// </summary>
        [System.Runtime.InteropServices.DispId(164)]
        public virtual extern double Minimum3 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(164)] get;}
        
        /// <summary>
        /// Fourth minimum, DispId 165.
        /// </summary>
        [System.Runtime.InteropServices.DispId(165)]
        public virtual extern double Minimum4 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(165)] get;}
        
        /// <summary>
        /// Fifth minimum, DispId 166.
        /// </summary>
        [System.Runtime.InteropServices.DispId(166)]
        public virtual extern double Minimum5 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(166)] get;}
        
        /// <summary>
        /// MeanHighPos1 to MeanHighPos5 occupy DispIds 167 to 171, that is 166 + n. They are
        /// read-only doubles.
        /// </summary>
        [System.Runtime.InteropServices.DispId(167)]
        public virtual extern double MeanHighPos1 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(167)] get;}
        
        /// <summary>
        /// Second MeanHighPos value, DispId 168.
        /// </summary>
        [System.Runtime.InteropServices.DispId(168)]
        public virtual extern double MeanHighPos2 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(168)] get;}
        
        /// <summary>
        /// Third MeanHighPos value, DispId 169.
        /// </summary>
        [System.Runtime.InteropServices.DispId(169)]
        public virtual extern double MeanHighPos3 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(169)] get;}
        
        /// <summary>
        /// Fourth MeanHighPos value, DispId 170.
        /// </summary>
        [System.Runtime.InteropServices.DispId(170)]
        public virtual extern double MeanHighPos4 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(170)] get;}
        
        /// <summary>
        /// Fifth MeanHighPos value, DispId 171.
        /// </summary>
        [System.Runtime.InteropServices.DispId(171)]
        public virtual extern double MeanHighPos5 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(171)] get;}
        
        /// <summary>
        /// MeanHighNeg1 to MeanHighNeg5 occupy DispIds 172 to 176, that is 171 + n. Numbering then
        /// jumps to 182 for NumberOfSamples1.
        /// </summary>
        [System.Runtime.InteropServices.DispId(172)]
        public virtual extern double MeanHighNeg1 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(172)] get;}
        
        /// <summary>
        /// Second MeanHighNeg value, DispId 173.
        /// </summary>
        [System.Runtime.InteropServices.DispId(173)]
        public virtual extern double MeanHighNeg2 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(173)] get;}
        
        /// <summary>
        /// Third MeanHighNeg value, DispId 174.
        /// </summary>
        [System.Runtime.InteropServices.DispId(174)]
        public virtual extern double MeanHighNeg3 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(174)] get;}
        
        /// <summary>
        /// Fourth MeanHighNeg value, DispId 175.
        /// </summary>
        [System.Runtime.InteropServices.DispId(175)]
        public virtual extern double MeanHighNeg4 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(175)] get;}
        
        /// <summary>
        /// Fifth MeanHighNeg value, DispId 176.
        /// </summary>
        [System.Runtime.InteropServices.DispId(176)]
        public virtual extern double MeanHighNeg5 {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(176)] get;}
        
        /// <summary>
        /// Takes an unsigned Pos, so a negative position cannot be passed. The result is returned
        /// as a BSTR, and any parsing of its content is left to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(217)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetDataToPlot([System.Runtime.InteropServices.In] uint Pos);
        
        /// <summary>
        /// Same uint Pos parameter as GetDataToPlot; returns a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(218)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetGraphTitle([System.Runtime.InteropServices.In] uint Pos);
        
        /// <summary>
        /// Takes a uint Pos and returns a BSTR, like GetGraphTitle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(219)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetXLabel([System.Runtime.InteropServices.In] uint Pos);
        
        /// <summary>
        /// Returns a double for the given uint Pos. It is a separate dispatch member (DispId 220)
        /// from the numbered MeanValue properties.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(220)]
        public virtual extern double GetMeanValue([System.Runtime.InteropServices.In] uint Pos);
        
        /// <summary>
        /// Returns a double for a uint Pos through DispId 221. It is a separate member from the
        /// StdDev1 to StdDev5 properties.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(221)]
        public virtual extern double GetStdDevValue([System.Runtime.InteropServices.In] uint Pos);
        
        /// <summary>
        /// Both parameters are uint and Type comes first. Swapping the arguments still compiles, so
        /// the caller must keep the order Type, then Pos.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(222)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetValueString([System.Runtime.InteropServices.In] uint Type, [System.Runtime.InteropServices.In] uint Pos);
        
        /// <summary>
        /// Explicit implementation used when the object is held as an IAQWAObjectCommonHelper. It
        /// uses DispId 11, the same as the public ID, so both reach the same COM member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        extern uint IAQWAObjectCommonHelper.ID {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(11)] get;}
        
        /// <summary>
        /// Explicit IAQWAObjectCommonHelper.Class on DispId 12, the same COM member as the public
        /// Class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(12)] get;}
        
        /// <summary>
        /// Explicit Name with the same BSTR marshalling both ways as the public Name, on shared
        /// DispId 1.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        extern string IAQWAObjectCommonHelper.Name {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set;}
        
        /// <summary>
        /// Explicit IsPropagated, read-only, on DispId 24.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        extern bool IAQWAObjectCommonHelper.IsPropagated {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(24)] get;}
        
        /// <summary>
        /// Explicit IsLinked, read-only, on DispId 25.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        extern bool IAQWAObjectCommonHelper.IsLinked {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(25)] get;}
        
        /// <summary>
        /// Explicit LinkedItemName, a read-only BSTR on DispId 23.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        extern string IAQWAObjectCommonHelper.LinkedItemName {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(23)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;}
        
        /// <summary>
        /// Explicit NameSuffix with get and set, matching the public property on DispId 5.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set;}
        
        /// <summary>
        /// Explicit Hash with get and set on DispId 6.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set;}
        
        /// <summary>
        /// Getter only, so setting Image needs a reference typed as this class rather than as
        /// IAQWAObjectCommonHelper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        extern string IAQWAObjectCommonHelper.Image {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(13)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;}
        
        /// <summary>
        /// Explicit SelectedImage, read-only like the public one, on DispId 14.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        extern string IAQWAObjectCommonHelper.SelectedImage {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(14)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;}
        
        /// <summary>
        /// Explicit ChildrenCount returning int on DispId 15.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        extern int IAQWAObjectCommonHelper.ChildrenCount {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(15)] get;}
        
        /// <summary>
        /// Unlike the members around it, this property has no DispId attribute. The getter's return
        /// is marshalled as a BSTR, while the setter's parameter has In but no MarshalAs, so it
        /// uses the default string marshalling.
        /// </summary>
        public virtual extern string Visibility {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set;}
        
        /// <summary>
        /// Explicit ButtonPress with the same parameters and IDispatch marshalling as the public
        /// method on DispId 19.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(19)]
        extern void IAQWAObjectCommonHelper.ButtonPress([System.Runtime.InteropServices.In] int dispid, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        
        /// <summary>
        /// Explicit UpdateType, read and written as the KAQWAUpdateType enum on DispId 4.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)] get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)] [param: System.Runtime.InteropServices.In] set;}
        
        /// <summary>
        /// Explicit ShowIfBetaOnly with get and set on DispId 7.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)] get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)] [param: System.Runtime.InteropServices.In] set;}
        
        /// <summary>
        /// Explicit UptoDateState, read-only, on DispId 20.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(20)] get;}
        
        /// <summary>
        /// Explicit IsAnalysisSpecific, read-only, on DispId 21.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(21)] get;}
        
        /// <summary>
        /// Explicit IsHiddenFromTree, read-only, on DispId 22.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(22)] get;}
        
        /// <summary>
        /// Read-only uint with no DispId attribute, fetched from the COM object on each access.
        /// </summary>
        public virtual extern uint ParentID {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;}
        /// <summary>
        /// Read-only int count on DispId 56, with MethodCodeType set to Runtime.
        /// </summary>
        [DispId(56)]
        public virtual extern int PropertiesCount { [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    }
}
