/*
 * Exposes a creatable COM class to managed code through a runtime-callable class. Every member is
 * an extern InternalCall stub with no managed body, so the CLR forwards each property access or
 * method call to the native object that implements IDSFatigueToolAuto. Calling new on this class
 * asks COM to create the class whose identifier is given in the Guid attribute; FCanCreate marks
 * it as creatable, and ClassInterfaceType.None means members are reached through the implemented
 * interface rather than a generated class interface. Each member pairs a DispId with marshaling
 * rules: strings travel as BSTRs, object-valued members come back as IDispatch pointers wrapped in
 * runtime-callable wrappers, and each read-write property uses one DispId for both accessors. All
 * state lives in the native object, because the class declares no fields.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Defines class _DSFatigueToolAutoClass.
    /// Implements : <see cref="T:IDSFatigueToolAuto"/>
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.GuidAttribute("75B2D8AF-76B2-4850-823F-8EF96BC3BFDD")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _DSFatigueToolAutoClass : IDSFatigueToolAuto
    {
        /// <summary>
        /// Interface method get_Name 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name
        {
            // The native side returns a BSTR, which the interop marshaler converts into a managed
            // string and then frees. A null BSTR arrives as a null string, so callers should not
            // assume Name is always non-null.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter shares DispId 1 with the getter; late-bound callers tell the two apart by
            // the property-put invoke flag, not by a separate id. The managed string is copied
            // into a temporary BSTR for the duration of the call, and the In marking means no
            // change made by the callee flows back into the caller's string.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Interface method get_ID 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ID
        {
            // ID is read-only because no setter is declared, so assigning it from C# fails at
            // compile time. The value is whatever the native object reports on each read; it is
            // fetched again every time and never cached here.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        /// <summary>
        /// Interface method get_Class 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Class
        {
            // Class is a getter-only plain int with no enum attached. Any meaning of its values is
            // defined by the native object, so this declaration gives managed code no way to check
            // them.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        /// <summary>
        /// Interface method get_Parent 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object Parent
        {
            // Parent comes back as an IDispatch pointer that the runtime wraps in a
            // runtime-callable wrapper typed as object. Callers must cast it to a known interface
            // or use late binding to reach its members, and a null pointer from native code yields
            // null.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Interface method get_Children 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object Children
        {
            // Children is also returned as a wrapped IDispatch typed as object, so this
            // declaration says nothing about its concrete type; inspect or cast it before use, and
            // check for null.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Interface method get_EnduranceFactor 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern double EnduranceFactor
        {
            // EnduranceFactor is a blittable double, so the value is copied across the call as is,
            // with no conversion and no rounding.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
            // The setter passes the double unchanged. Any range check happens in native code; if
            // it reports failure through an HRESULT, the runtime raises that failure as a managed
            // exception at this call site instead of silently ignoring it.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Interface method get_LoadingType 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern int LoadingType
        {
            // LoadingType is a raw int rather than an enum, so the compiler does not restrict
            // which values a caller can read or write here.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
            // The setter accepts any int and hands it to native code as is; whether a given value
            // is accepted depends entirely on the native implementation.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// DispId 46 sits out of numeric order between ids 11 and 12. Late-bound callers find
        /// members by the DispId value, not by declaration order, so moving this property within
        /// the class does not change how they reach it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(46)]
        public virtual extern double TransientDisplayTime
        {
            // TransientDisplayTime reads a blittable double straight from the native object, with
            // no conversion.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(46)]
            get;
            // The setter passes the double unchanged under the same DispId 46 as the getter.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(46)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Interface method get_LoadingRatio 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern double LoadingRatio
        {
            // LoadingRatio is a blittable double under DispId 12; the getter copies the native
            // value directly.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
            // The setter sends the new ratio unchanged; nothing on the managed side validates or
            // clamps it.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Interface method get_StressOrStrainInput 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(37)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSFatigueToolAnalysisType StressOrStrainInput
        {
            // StressOrStrainInput is typed with an enum, which is marshaled as its underlying
            // integer. A value that matches no declared enum member still passes through
            // unchanged, so a switch on the result should handle unexpected values.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(37)]
            get;
            // The setter sends the enum's underlying integer. Casting an arbitrary integer to the
            // enum type compiles and is forwarded as is, with no check that it names a defined
            // member.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(37)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Interface method get_AnalysisType 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern int AnalysisType
        {
            // Unlike StressOrStrainInput, AnalysisType is a plain int, so no enum documents or
            // constrains its values in managed code.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            get;
            // The setter forwards any int under DispId 13; validation, if any, happens only in
            // native code.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Interface method get_TemperatureEffects 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern int TemperatureEffects
        {
            // TemperatureEffects is an int flag or selector read under DispId 14, with no managed
            // type describing which values are valid.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            get;
            // The setter forwards the int unchanged under the same DispId as the getter.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Interface method get_StressComponent 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern int StressComponent
        {
            // StressComponent is read as a plain int under DispId 15, so interpreting the number
            // is left to the caller.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            get;
            // The setter passes the int straight through; the managed side performs no range
            // check.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Interface method get_LoadingHistoryItem 
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern double get_LoadingHistoryItem([global::System.Runtime.InteropServices.In]
        int index = 0);
        /// <summary>
        /// Interface method put_LoadingHistoryItem 
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern void set_LoadingHistoryItem([global::System.Runtime.InteropServices.In]
        [global::System.Runtime.InteropServices.Optional]
        [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(0)]
        int index, [global::System.Runtime.InteropServices.In]
        double newVal);
        /// <summary>
        /// LoadingHistorySize has no setter and is typed double rather than int, so using it as a
        /// count or loop bound in C# requires an explicit conversion. For example, a native value
        /// of 3.0 must be cast to 3 before it can bound indices passed to get_LoadingHistoryItem.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern double LoadingHistorySize
        {
            // The getter copies the double from native code on every read, with no caching.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(24)]
            get;
        }
        /// <summary>
        /// Interface method get_HistoryFileName 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern string HistoryFileName
        {
            // HistoryFileName is returned as a BSTR that the marshaler converts into a managed
            // string and frees; a null BSTR becomes null.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(17)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter copies the managed string into a temporary BSTR under DispId 17. Because
            // the parameter is In only, whatever native code does with the buffer is never
            // reflected back into the caller's string.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(17)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Interface method get_NumBins 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern int NumBins
        {
            // NumBins is an int read under DispId 18; this declaration enforces no lower bound, so
            // zero or negative values can come back if the native object reports them.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            get;
            // The setter sends any int to native code, so callers should not rely on the managed
            // side to reject zero or negative bin counts.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Interface method get_UseQuickCounting 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern bool UseQuickCounting
        {
            // UseQuickCounting is declared as bool with no MarshalAs attribute, so the runtime's
            // default Boolean marshaling for COM calls decides how the value is represented
            // natively.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            get;
            // The setter forwards the bool under DispId 19 with the same default Boolean
            // marshaling as the getter.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Interface method AddResult 
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddResult([global::System.Runtime.InteropServices.In]
        [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object piSelectMgr, [global::System.Runtime.InteropServices.In]
        uint resType);
        /// <summary>
        /// Interface method AddComment 
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        /// <summary>
        /// InfiniteLife has no summary comment, but it is a read-write double under DispId 20 like
        /// the other numeric settings.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern double InfiniteLife
        {
            // The getter copies the double unchanged from native code.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(20)]
            get;
            // The setter passes the double unchanged, and no managed check is applied.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(20)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// ScaleFactor is a read-write double under DispId 21, declared without a summary comment.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern double ScaleFactor
        {
            // The getter returns the native double directly.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(21)]
            get;
            // The setter forwards the value as is. Zero or negative factors are not rejected on
            // the managed side.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(21)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Comments is read-only and returns an IDispatch wrapped as object, so callers must cast
        /// or late-bind to walk it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern object Comments
        {
            // The returned pointer is wrapped in a runtime-callable wrapper, and a null pointer
            // yields null.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(22)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Interface method get_Results 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern object Results
        {
            // Results returns a wrapped IDispatch typed as object under DispId 23; read-only, with
            // no setter.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(23)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Interface method get_ResultCharts 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual extern object ResultCharts
        {
            // ResultCharts follows the same pattern under DispId 35: a read-only IDispatch that
            // arrives as object, or null if native code returns a null pointer.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(35)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Interface method get_Parameters 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern object Parameters
        {
            // Parameters is a read-only IDispatch under DispId 6, returned as a wrapped object
            // that callers must cast before use.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Interface method get_State 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            // State is read-only and typed with an enum, which is marshaled as its underlying
            // integer, so an undefined value from native code still arrives unchanged.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
        /// <summary>
        /// Interface method get_InputType 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern int InputType
        {
            // InputType is a plain int under DispId 36, kept apart from the enum-typed
            // StressOrStrainInput and ResultsInputType properties.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(36)]
            get;
            // The setter forwards any int unchanged; only native code decides whether the value is
            // accepted.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(36)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Interface method get_ParameterSet 
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern object ParameterSet
        {
            // ParameterSet returns a wrapped IDispatch under DispId 8, read-only, as object.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// UserDefinedLifeUnitsText is a read-write string property under DispId 39, declared
        /// without a summary comment.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(39)]
        public virtual extern string UserDefinedLifeUnitsText
        {
            // The getter's BSTR is converted into a managed string and freed by the marshaler;
            // null maps to null.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(39)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter copies the string into a temporary BSTR that is used only for the
            // duration of the call.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(39)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// UserDefinedLifeUnitsSelected is a read-write int under DispId 40 with no enum
        /// constraining it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual extern int UserDefinedLifeUnitsSelected
        {
            // The getter returns the native int directly.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(40)]
            get;
            // The setter forwards the int unchanged.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(40)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// UserDefinedLifeUnitsUserStringText is another read-write BSTR string, using DispId 41.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(41)]
        public virtual extern string UserDefinedLifeUnitsUserStringText
        {
            // The returned BSTR is converted and freed by the marshaler, so the caller receives an
            // ordinary managed string or null.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(41)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter marshals the managed string in only, as a BSTR, under the same DispId as
            // the getter.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(41)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// UserDefinedLifeUnitsValue uses DispId 38, which is lower than its neighbours 39 to 41;
        /// late-bound lookup depends on the id, not on where the property is declared.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern double UserDefinedLifeUnitsValue
        {
            // The getter copies the double from native code.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(38)]
            get;
            // The setter sends the double unchanged.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(38)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Images is a read-only IDispatch under DispId 42, handed back as a wrapped object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(42)]
        public virtual extern object Images
        {
            // A null pointer from native code becomes null, so check the result before casting it.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(42)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Interface method AddImage 
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        /// <summary>
        /// MaximumDataPoints is typed double even though its name reads like a count. C# code that
        /// uses it as an integer must convert it explicitly; for example, 1000.0 must be cast to
        /// 1000.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(43)]
        public virtual extern double MaximumDataPoints
        {
            // The getter returns the double unchanged.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(43)]
            get;
            // The setter forwards the double as is, and a fractional value is not rounded on the
            // managed side.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(43)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Interface method get_UnitTypeByDispid 
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern int get_UnitTypeByDispid([global::System.Runtime.InteropServices.In]
        int dispid);
        /// <summary>
        /// Interface method get_UnitStringByDispid 
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(45)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([global::System.Runtime.InteropServices.In]
        int dispid);
        /// <summary>
        /// Interface method get_ParamNameByDispid 
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(47)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([global::System.Runtime.InteropServices.In]
        int dispid);
        /// <summary>
        /// ResultsInputType is enum-typed under DispId 48 and is marshaled as the enum's underlying
        /// integer in both directions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(48)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSFatigueToolResultsInputType ResultsInputType
        {
            // The getter can return integers that match no declared enum member, and they pass
            // through without error.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(48)]
            get;
            // The setter sends the underlying integer of whatever enum value it is given, defined
            // or not.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(48)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Interface method get_Tag 
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Tag([global::System.Runtime.InteropServices.In]
        uint index);
        /// <summary>
        /// Interface method put_Tag 
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        public virtual extern void set_Tag([global::System.Runtime.InteropServices.In]
        uint index, [global::System.Runtime.InteropServices.In]
        [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string newVal);
        /// <summary>
        /// Interface method AddTag 
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10003)]
        public virtual extern void AddTag([global::System.Runtime.InteropServices.In]
        [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string newVal);
        /// <summary>
        /// Interface method RemoveTag 
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10004)]
        public virtual extern void RemoveTag([global::System.Runtime.InteropServices.In]
        [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string tagToRemove);
        /// <summary>
        /// Interface method get_IsTagInUse 
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10005)]
        public virtual extern bool get_IsTagInUse([global::System.Runtime.InteropServices.In]
        [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string tagToCheck);
        /// <summary>
        /// TagCount is a read-only uint under DispId 10002, in a separate high id range shared with
        /// AddTag, RemoveTag, get_IsTagInUse and the Tag accessors. Because get_Tag and set_Tag
        /// also take uint indices, loops over tags can use uint throughout without sign conversion.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
        public virtual extern uint TagCount
        {
            // The getter reads the count afresh on each call, so it can change after AddTag or
            // RemoveTag calls made through this object.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }
        /// <summary>
        /// DomainType is enum-typed under DispId 49 and is marshaled as the enum's underlying
        /// integer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(49)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSFatigueToolDomainType DomainType
        {
            // The getter returns the native value, which may be outside the enum's declared
            // members.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(49)]
            get;
            // The setter forwards the underlying integer without checking it against the enum.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(49)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// MethodSelection is another enum-typed read-write property, under DispId 50.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(50)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSFatigueToolMethodSelection MethodSelection
        {
            // The getter passes the native integer back as the enum type.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(50)]
            get;
            // The setter sends the enum's underlying integer as is.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(50)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// ExposureDuration is a read-write double under DispId 51, declared without a summary
        /// comment.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        public virtual extern double ExposureDuration
        {
            // The getter copies the double unchanged.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(51)]
            get;
            // The setter forwards the value; negative or zero durations are not rejected on the
            // managed side.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(51)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// HarmonicFrequency is a read-write double under DispId 52.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(52)]
        public virtual extern double HarmonicFrequency
        {
            // The getter returns the native double directly.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(52)]
            get;
            // The setter passes the double unchanged.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(52)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// PhaseAngle is a read-write double under DispId 53; the declaration does not state its
        /// unit.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        public virtual extern double PhaseAngle
        {
            // The getter copies the value from native code.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(53)]
            get;
            // The setter forwards the double with no normalization, so a value such as 720 reaches
            // native code as 720.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(53)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// CoordinateSystem is enum-typed under DispId 54, marshaled as the enum's underlying
        /// integer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSFatigueToolCoordinateSystem CoordinateSystem
        {
            // The getter may return values outside the declared enum members.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(54)]
            get;
            // The setter forwards the underlying integer unchanged.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(54)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// FrequencySelection is enum-typed under DispId 55, following the same marshaling rules as
        /// the other enum properties.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSFatigueToolFrequencySelection FrequencySelection
        {
            // The getter returns the native integer typed as the enum.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(55)]
            get;
            // The setter sends the enum's underlying integer as is.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(55)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// UserDefinedFrequencies is read-only and returns a raw native-sized IntPtr, not a wrapped
        /// object or a managed array. The declaration carries no length, element type or ownership
        /// information, so callers must not assume any of them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(56)]
        public virtual extern global::System.IntPtr UserDefinedFrequencies
        {
            // With SysInt marshaling, the value is copied verbatim; no conversion happens and
            // nothing is freed on the caller's behalf.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(56)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.SysInt)]
            get;
        }
        /// <summary>
        /// Interface method AddFrequencyPoint 
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(57)]
        public virtual extern void AddFrequencyPoint([global::System.Runtime.InteropServices.In]
        double dUserFrequency);
        /// <summary>
        /// Interface method RemoveFrequencyPoint 
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(58)]
        public virtual extern void RemoveFrequencyPoint([global::System.Runtime.InteropServices.In]
        double dUserFrequency);
        /// <summary>
        /// SweepRate is a read-write double under DispId 59, declared without a summary comment.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(59)]
        public virtual extern double SweepRate
        {
            // The getter copies the double unchanged from native code.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(59)]
            get;
            // The setter forwards the value; no sign or range check is applied on the managed
            // side.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(59)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// UserDefinedDependentVar mirrors UserDefinedFrequencies: it is read-only and returns a
        /// raw IntPtr with no length or ownership information.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        public virtual extern global::System.IntPtr UserDefinedDependentVar
        {
            // SysInt marshaling copies the pointer-sized value as is, leaving interpretation and
            // lifetime to the caller.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(62)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.SysInt)]
            get;
        }
        /// <summary>
        /// Interface method ModifyDependentVar 
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(63)]
        public virtual extern void ModifyDependentVar([global::System.Runtime.InteropServices.In]
        double dUserDependentVar, [global::System.Runtime.InteropServices.In]
        int index);
    }
}
