/*
 * Declares a creatable COM coclass wrapper in which every member is an extern InternalCall stub
 * with no managed body, so constructing it with new makes the runtime create the COM object
 * registered under the class Guid, and each member call is forwarded to that object through the
 * implemented IDSTransientMechanicalSettingsAuto interface. The class holds no fields, so every
 * value read or written lives in the COM object and each access is a call across the interop
 * boundary. Scalar settings are get/set properties, and indexed COM properties appear as get_ and
 * set_ method pairs that share one DispId. Object-valued members come back as IDispatch
 * references, and a failing HRESULT from the COM side reaches the caller as an exception.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    
    
    /// <summary>
    /// _DSTransientMechanicalSettingsAuto Class
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("bd9ec4de-d62b-4298-914d-cdc1efd49a61")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _DSTransientMechanicalSettingsAutoClass : IDSTransientMechanicalSettingsAuto {
        
        /// <summary>
        /// Read-write string marshaled as a BSTR in both directions; the In attribute on the setter
        /// means the value is copied to the COM side only and never copied back. A late-bound
        /// IDispatch caller reaches this member by DispId 1, so changing that number changes which
        /// COM member such calls hit.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name { [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get; [System.Runtime.InteropServices.DispIdAttribute(1)]
        [param: System.Runtime.InteropServices.In()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Getter only, so assigning it does not compile; the int returned is whatever the COM
        /// object reports at the moment of the call and is not cached on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ID { [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }
        
        /// <summary>
        /// Read-only int with the same calling pattern as ID; the property keeps the capitalised
        /// name Class as declared, which is why it does not clash with the C# keyword.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Class { [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }
        
        /// <summary>
        /// Marshaled as IDispatch, so the caller receives a runtime callable wrapper typed as
        /// object and must cast it to a known COM interface or use late binding; a null interface
        /// pointer from COM arrives as null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object Parent { [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        get; }
        
        /// <summary>
        /// Each read is a fresh cross-boundary call that may hand back a new wrapper, so a caller
        /// that uses the result repeatedly can hold the reference instead of reading the property
        /// again in a loop.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object Children { [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        get; }
        
        /// <summary>
        /// Same IDispatch marshaling as Parent and Children; the returned wrapper keeps the
        /// underlying COM object alive until it is released or collected, and
        /// Marshal.ReleaseComObject can release it deterministically.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern object Parameters { [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        get; }
        
        /// <summary>
        /// The enum crosses the boundary as its underlying integer, so COM can return a number that
        /// matches no named member of eObjectState; a switch over it needs a default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }
        
        /// <summary>
        /// The DispIds in this class do not follow declaration order, for example 8 sits with
        /// ParameterSet near the end and 39 follows 40 and 41, so treat them as fixed identifiers
        /// rather than positions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern object Comments { [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        get; }
        
        /// <summary>
        /// Double passed by value in both directions; the managed side checks no range, so
        /// negative, zero, NaN or infinite values go straight to the COM object, which alone
        /// decides whether to accept them or fail.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern double EndTime { [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(11)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Typed as an enum, so an arbitrary int cast to DSAutoTimeSteppingType compiles and is
        /// sent unchecked; only the COM object can reject a number that has no named member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSAutoTimeSteppingType UseAutoTimeStepping { [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(12)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Getter and setter share DispId 13, and COM tells them apart by the invoke kind, property
        /// get versus property put, not by separate identifiers; the member name keeps its
        /// lowercase b exactly as declared.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSTimeStepDefineByType TimeStepDefineby { [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(13)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// C# uint matches an unsigned 32-bit COM value, so negatives cannot be passed directly; an
        /// unchecked cast of int -1 arrives as 4294967295, while a checked cast throws
        /// OverflowException before any COM call is made.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern uint InitialSteps { [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(14)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// No ordering between MinimumSteps, InitialSteps and MaximumSteps is enforced in this
        /// class; any such rule, and the error for breaking it, can only come from the COM object
        /// when the setter runs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern uint MinimumSteps { [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(15)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// The largest value the uint setter can carry is 4294967295, and zero is also accepted by
        /// the managed type; whether either makes sense is left to the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern uint MaximumSteps { [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(16)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Another uint setting with the same get/set marshaling as the step limits above; reading
        /// it right after a write returns what the COM object stored, which need not equal the
        /// value that was written.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern uint NumberOfSteps { [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(17)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Doubles are blittable and copied bit for bit, so a value such as 0.001 reaches COM
        /// unchanged and comes back unchanged unless the COM object alters it on store.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern double InitialTimeStep { [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(18)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Like InitialTimeStep, this is a plain double property; the class enforces no relation
        /// between the minimum, initial and maximum time-step values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern double MinimumTimeStep { [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(19)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Plain double property; a maintainer who adds validation must do it in calling code,
        /// because extern members here cannot carry managed logic.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern double MaximumTimeStep { [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(20)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Read-write double with DispId 21; as with every property in this class, a COM failure on
        /// set throws in the caller, and the earlier value then depends on the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern double TimeStep { [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(21)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Unlike NumAutoStepResets and NumValidStepResets, which have getters only, this uint
        /// count also has a setter; what writing it does to the stored entries is decided by the
        /// COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern uint NumManualStepResets { [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(22)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// C# cannot declare a named indexed property, so the COM indexed property is split into
        /// this getter and set_ManualStepReset, which share DispId 23; no bounds check runs here,
        /// and an index the COM object rejects surfaces as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_ManualStepReset([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Arguments follow the COM property-put convention, index first and new value last;
        /// swapping them would still compile if both were numbers of matching types, so keep this
        /// order when calling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_ManualStepReset([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// Read-write uint count with DispId 24, paired by name with the get_ResultSet and
        /// set_ResultSet accessors below, which take an int index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern uint NumResultSets { [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(24)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// UnmanagedType.Struct marks the return as a VARIANT, so the boxed CLR type depends on the
        /// variant type COM fills in, for example VT_R8 arrives as a boxed double; check the type
        /// before unboxing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object get_ResultSet([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// The object argument is converted to a VARIANT: a boxed double becomes VT_R8 and null
        /// becomes VT_EMPTY, so the CLR type passed here determines the variant type the COM object
        /// receives.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_ResultSet([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object newVal);
        
        /// <summary>
        /// Enum-typed read-write setting; like every enum in this class, it travels as its integer
        /// value with no managed check that the value is a defined member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSResultSetsType ResultSetsCriteria { [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(26)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Exposed as a plain int rather than an enum, so the meaning of each value is not
        /// expressed in this declaration and any int compiles.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern int AutomaticStepResetCriteria { [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(27)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Takes no arguments and returns an IDispatch wrapper; each call goes to the COM object,
        /// so calling it twice produces two separate COM calls with whatever effects each one has.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddComment();
        
        /// <summary>
        /// The uint ID is passed by value; in COM interop a bool return is marshaled by default as
        /// a VARIANT_BOOL, which the runtime converts to true or false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsTransientSettingsLoadItemActive([System.Runtime.InteropServices.InAttribute()] uint ulID);
        
        /// <summary>
        /// The flag comes first and the ID second, while the matching query takes only the ID;
        /// since bool and uint do not convert into each other, swapping the arguments fails to
        /// compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ChangeTransientSettingsLoadItemActive([System.Runtime.InteropServices.InAttribute()] bool vbIsActive, [System.Runtime.InteropServices.InAttribute()] uint ulID);
        
        /// <summary>
        /// Read-write double with DispId 37; zero and negative values are passed through unchanged
        /// for the COM object to judge.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        public virtual extern double ConstantDampingValue { [System.Runtime.InteropServices.DispIdAttribute(37)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(37)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Enum-typed selector with DispId 38; the related BetaDamping doubles below use DispIds 39
        /// to 41, but their declaration order differs from their numbering.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSBetaDampingType BetaDampingDefineBy { [System.Runtime.InteropServices.DispIdAttribute(38)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(38)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Double with DispId 40; it is declared before BetaDampingBeta, which has the lower DispId
        /// 39, and the order of declarations here has no effect on either identifier.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual extern double BetaDampingFrequency { [System.Runtime.InteropServices.DispIdAttribute(40)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(40)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Double with DispId 41, using the same get/set marshaling as the other BetaDamping
        /// values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        public virtual extern double BetaDampingMeasure { [System.Runtime.InteropServices.DispIdAttribute(41)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(41)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Declared after DispIds 40 and 41 but carries 39; because ClassInterfaceType.None exposes
        /// no class interface, moving members within this class changes no COM layout.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        public virtual extern double BetaDampingBeta { [System.Runtime.InteropServices.DispIdAttribute(39)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(39)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Double with DispId 42; NumericalDampingType at the end of the class carries DispId 46
        /// and is typed as an enum.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        public virtual extern double NumericalDampingValue { [System.Runtime.InteropServices.DispIdAttribute(42)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(42)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Getter only, unlike NumManualStepResets, so this count cannot be written through this
        /// class even though get_AutoStepReset and set_AutoStepReset exist.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern uint NumAutoStepResets { [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }
        
        /// <summary>
        /// Indexed getter sharing DispId 29 with set_AutoStepReset; the int index is not
        /// range-checked on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_AutoStepReset([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Writes one indexed double even though the matching count property is read-only, so
        /// entries can be changed through this method while the count can only be read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_AutoStepReset([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// Plain bool property; in COM interop it crosses as a VARIANT_BOOL by default, and the
        /// runtime converts it in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern bool HTMLPageChartLegendVisible { [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(30)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Bool property with DispId 31, marshaled the same way as HTMLPageChartLegendVisible.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern bool HTMLPageDeltaTLegendVisible { [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(31)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Bool property with DispId 32; each write is sent to the COM object immediately, since
        /// the class buffers nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern bool HTMLPageTabularDataVisible { [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(32)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Bool property with DispId 33, the last of the four HTMLPage flags, which use DispIds 30
        /// to 33.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual extern bool HTMLPageCurveTypeColVisible { [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(33)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
        
        /// <summary>
        /// Query keyed by the same uint ID as IsTransientSettingsLoadItemActive, but under its own
        /// DispId 63; the two results are read separately.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsTransientSettingsLoadItemVisible([System.Runtime.InteropServices.InAttribute()] uint ulID);
        
        /// <summary>
        /// Same argument order as ChangeTransientSettingsLoadItemActive, flag first and ID second,
        /// under DispId 64.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ChangeTransientSettingsLoadItemVisible([System.Runtime.InteropServices.InAttribute()] bool vbIsVisible, [System.Runtime.InteropServices.InAttribute()] uint ulID);
        
        /// <summary>
        /// Read-only uint count, with DispId 34, for the read-only get_ValidStepReset and
        /// get_ValidStepResetType accessors.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        public virtual extern uint NumValidStepResets { [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }
        
        /// <summary>
        /// Getter with no setter counterpart, so these indexed values can be read but not written
        /// through this class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_ValidStepReset([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Uses DispId 36, separate from the 35 of get_ValidStepReset, so the double and its reset
        /// type are two separate COM calls that take the same int index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSSolutionSettingsResetType get_ValidStepResetType([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// No arguments and no return value; the only sign of failure is an exception raised from a
        /// failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteAllManualResets();
        
        /// <summary>
        /// Selects the entry by a double value rather than by index; a value read back with
        /// get_ManualStepReset has the same bits, whereas a recomputed double may differ in its
        /// last bits.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteManualReset([System.Runtime.InteropServices.InAttribute()] double resetValToRemove);
        
        /// <summary>
        /// Takes the double to add by value; how a value equal to an existing entry is handled is
        /// decided by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddManualReset([System.Runtime.InteropServices.InAttribute()] double resetValToAdd);
        
        /// <summary>
        /// Both bounds are plain doubles; whether they are inclusive, and what happens when
        /// beginVal exceeds endVal, is decided on the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteManualResetsInRange([System.Runtime.InteropServices.InAttribute()] double beginVal, [System.Runtime.InteropServices.InAttribute()] double endVal);
        
        /// <summary>
        /// Parameterless void call with DispId 69; it takes no input from the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnlockData();
        
        /// <summary>
        /// Counterpart of IsTransientSettingsLoadItemActive with its own DispId 70, taking the same
        /// kind of uint ID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsTransientSettings2ndLoadItemActive([System.Runtime.InteropServices.InAttribute()] uint ulID);
        
        /// <summary>
        /// Flag first and ID second, mirroring ChangeTransientSettingsLoadItemActive under DispId
        /// 71.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ChangeTransientSettings2ndLoadItemActive([System.Runtime.InteropServices.InAttribute()] bool vbIsActive, [System.Runtime.InteropServices.InAttribute()] uint ulID);
        
        /// <summary>
        /// Visibility query for the 2nd load item under DispId 72, returning a bool marshaled as a
        /// VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsTransientSettings2ndLoadItemVisible([System.Runtime.InteropServices.InAttribute()] uint ulID);

        /// <summary>
        /// Flag first and ID second, mirroring ChangeTransientSettingsLoadItemVisible under DispId
        /// 73.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ChangeTransientSettings2ndLoadItemVisible([System.Runtime.InteropServices.InAttribute()] bool vbIsVisible, [System.Runtime.InteropServices.InAttribute()] uint ulID);
        
        /// <summary>
        /// DispId 8 is declared here, far from the other low-numbered members; like Parameters, it
        /// returns an IDispatch wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern object ParameterSet { [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        get; }
        
        /// <summary>
        /// Parameterless void call with DispId 74; any results show up only through what later
        /// reads of this object return.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DetermineAutoResetPoints();
        
        /// <summary>
        /// Parameterless counterpart to DeleteResultSet, with no return value to report how many
        /// entries it affected.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteAllResultSets();
        
        /// <summary>
        /// Takes a double value, while set_ResultSet takes a VARIANT object and an index, so
        /// callers address result sets by value here and by position there.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteResultSet([System.Runtime.InteropServices.InAttribute()] double resultSetValToRemove);
        
        /// <summary>
        /// Takes the value to add as a double, unlike set_ResultSet, which passes a VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddResultSet([System.Runtime.InteropServices.InAttribute()] double resultSetValToAdd);
        
        /// <summary>
        /// Range bounds are doubles whose inclusiveness and ordering rules lie with the COM object,
        /// as with DeleteManualResetsInRange.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteResultSetsInRange([System.Runtime.InteropServices.InAttribute()] double beginVal, [System.Runtime.InteropServices.InAttribute()] double endVal);
        
        /// <summary>
        /// IDispatch-typed getter with DispId 43; the returned wrapper must be cast or late-bound
        /// before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        public virtual extern object Figures { [System.Runtime.InteropServices.DispIdAttribute(43)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        get; }
        
        /// <summary>
        /// Parameterless call returning an IDispatch wrapper; each call is a separate COM
        /// invocation under DispId 79.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddFigure();
        
        /// <summary>
        /// IDispatch-typed getter with DispId 44, using the same marshaling as Figures.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern object Images { [System.Runtime.InteropServices.DispIdAttribute(44)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        get; }
        
        /// <summary>
        /// Parameterless call returning an IDispatch wrapper under DispId 80, matching the
        /// AddFigure pattern.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// Getter only with DispId 45, separate from the read-write EndTime with DispId 11, so
        /// writing EndTime goes through a different COM member than reading this property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        public virtual extern double TransientEndTime { [System.Runtime.InteropServices.DispIdAttribute(45)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }
        
        /// <summary>
        /// Enum-typed read-write property with DispId 46, the highest DispId among the damping
        /// members declared above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSTransientDampingType NumericalDampingType { [System.Runtime.InteropServices.DispIdAttribute(46)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; [System.Runtime.InteropServices.DispIdAttribute(46)]
        [param: System.Runtime.InteropServices.In()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set; }
    }
}
