/*
 * Declares a managed wrapper class for a COM object whose members carry settings named for
 * transient thermal solving, and callers reach it through the IDSTransientThermalSettingsAuto
 * interface it implements. Every member is extern with InternalCall, so no managed body runs. The
 * runtime forwards each property access and method call to the underlying COM object and marshals
 * arguments and results as the MarshalAs and In attributes direct. Scalar settings are plain
 * get/set properties. List-like data is a count property plus indexed get_/set_ methods and
 * add/delete methods, and child objects come back as IDispatch-wrapped objects that callers cast.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    
    
    /// <summary>
    /// TypeLibType value 2 is TypeLibTypeFlags.FCanCreate, which marks the coclass as creatable.
    /// ClassInterface value 0 is ClassInterfaceType.None, so no class interface is generated and
    /// calls go through the implemented interface. Because of ComImport with this Guid, `new` on
    /// the class makes the runtime create the COM object registered under that CLSID rather than
    /// run a managed constructor.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("1b2dceb0-19fa-4537-a41e-7859ada9ba21")]
    public class _DSTransientThermalSettingsAutoClass : IDSTransientThermalSettingsAuto {
        /// <summary>
        /// Marshalled as a BSTR both ways. Getter and setter share DispId 1, which is how IDispatch
        /// treats them as one property with a get and a put; late-bound callers resolve the member
        /// by that number, so the getter and setter must keep the same DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        public virtual extern string Name {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // With In, the string is marshalled only toward the COM object and nothing is copied
            // back into the caller's argument.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Has only a getter, so assigning ID from managed code fails to compile; the value is
        /// whatever the COM object reports.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        public virtual extern int ID {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
            get;
        }
        
        /// <summary>
        /// Read-only plain int; this wrapper gives the value no meaning and passes it through
        /// unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        public virtual extern int Class {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
            get;
        }
        
        /// <summary>
        /// Returned as an IDispatch pointer, which surfaces as an object wrapping the COM
        /// reference; callers cast it to the interface they need, and a null pointer from the COM
        /// side comes back as null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
        public virtual extern object Parent {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Returned as IDispatch and surfaced as object, like Parent. The wrapper does no typing,
        /// so a cast to the expected collection interface is needed before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
        public virtual extern object Children {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Read-only IDispatch result. It uses a different DispId from ParameterSet (6 against 8),
        /// so the two are separate members on the COM object even though their names are alike.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
        public virtual extern object Parameters {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Returned as the DSObjectTypes.eObjectState enum, marshalled as its underlying integer;
        /// an integer the enum does not name still arrives as a value of that enum type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
            get;
        }
        
        /// <summary>
        /// DispId 10 is declared before 12 and then 11, and later members interleave the 60s and
        /// 70s, so DispIds do not follow declaration order. Late-bound callers locate members by
        /// DispId, so each number must stay attached to its own member when code here is
        /// rearranged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
        public virtual extern object Comments {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Exposed as the DSNonlinearFormulationType enum, so the compiler restricts callers to
        /// that type, although any integer cast to it is still passed through.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(12)))]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSNonlinearFormulationType NonLinearFormulation {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(12)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(12)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A double passed by value in both directions. This wrapper checks no range; whether a
        /// value is accepted is decided by the COM object, and a failing HRESULT from it surfaces
        /// as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(11)))]
        public virtual extern double EndTime {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(11)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(11)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Double setting with get and put under DispId 13; no bounds are applied on the managed
        /// side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(13)))]
        public virtual extern double ReformulationTolerance {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(13)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(13)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Typed as the DSAutoTimeSteppingType enum rather than bool, so callers pass an enum
        /// member here, not true or false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(14)))]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSAutoTimeSteppingType UseAutoTimeStepping {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(14)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(14)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Enum-typed setting under DispId 15. It sits among step-count and step-size properties,
        /// and the wrapper imposes no ordering between setting it and setting them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(15)))]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSTimeStepDefineByType TimeStepDefineby {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(15)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(15)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Typed uint, so negative counts cannot be represented. A C# int has to be cast, and in an
        /// unchecked context a cast of -1 yields 4294967295, which is then sent to the COM object
        /// as is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(16)))]
        public virtual extern uint InitialSteps {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(16)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(16)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The wrapper does not check that MinimumSteps is at most MaximumSteps or InitialSteps.
        /// Each setter forwards its value alone, and any consistency rule lives in the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(17)))]
        public virtual extern uint MinimumSteps {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(17)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(17)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Unsigned step count forwarded unchanged, like MinimumSteps; setting it does not touch
        /// the other step properties on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(18)))]
        public virtual extern uint MaximumSteps {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(18)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(18)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Another uint count with its own DispId 19. It is separate from InitialSteps,
        /// MinimumSteps and MaximumSteps, and each is read or written independently.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(19)))]
        public virtual extern uint NumberOfSteps {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(19)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(19)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Double time value. Like the step counts, it is forwarded without validation against
        /// MinimumTimeStep or MaximumTimeStep.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(20)))]
        public virtual extern double InitialTimeStep {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(20)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(20)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Double with get and put under DispId 21. No relation to MaximumTimeStep is enforced by
        /// this class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(21)))]
        public virtual extern double MinimumTimeStep {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(21)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(21)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Double with get and put under DispId 22. A value below MinimumTimeStep still compiles
        /// and is sent; acceptance is up to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(22)))]
        public virtual extern double MaximumTimeStep {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(22)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(22)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Double with get and put under DispId 23, separate from InitialTimeStep (DispId 20).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(23)))]
        public virtual extern double TimeStep {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(23)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(23)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A settable uint count that goes with the indexed get_ManualStepReset and
        /// set_ManualStepReset pair under DispId 25. Writing it is a separate COM call from
        /// changing entries through those methods or through AddManualReset and DeleteManualReset.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(24)))]
        public virtual extern uint NumManualStepResets {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(24)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(24)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// C# cannot declare a named indexed property, so the COM indexed property with DispId 25
        /// is written as separate get_ and set_ methods sharing that DispId. The index is an int
        /// while the count is a uint; the valid range is decided by the COM object, and an
        /// out-of-range failure HRESULT surfaces as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(25)))]
        public virtual extern double get_ManualStepReset([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Put half of the DispId 25 indexed property: it writes one entry at the given index. Both
        /// arguments are In only, and nothing is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(25)))]
        public virtual extern void set_ManualStepReset([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// Settable uint count that pairs with the get_ResultSet and set_ResultSet methods sharing
        /// DispId 27.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(26)))]
        public virtual extern uint NumResultSets {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(26)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(26)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Marshalled as Struct, which means a VARIANT. The runtime converts the VARIANT to the
        /// matching managed type and boxes it into object, and an empty VARIANT comes back as null,
        /// so callers check the runtime type before unboxing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(27)))]
        public virtual extern object get_ResultSet([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// The object argument goes out as a VARIANT chosen from its managed type; for example, a
        /// boxed double becomes VT_R8 and a boxed int becomes VT_I4. The COM object therefore sees
        /// a different variant type depending on what the caller boxes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(27)))]
        public virtual extern void set_ResultSet([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object newVal);
        
        /// <summary>
        /// Enum-typed DSResultSetsType setting under DispId 28, read and written like the other
        /// enum settings.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(28)))]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSResultSetsType ResultSetsCriteria {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(28)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(28)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Plain int rather than an enum, so the compiler does not restrict its values; the wrapper
        /// forwards any int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(29)))]
        public virtual extern int AutomaticStepResetCriteria {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(29)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(29)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Returns the new object as IDispatch, surfaced as object, which callers cast before use;
        /// it takes no arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(60)))]
        public virtual extern object AddComment();
        
        /// <summary>
        /// Returns bool, which COM interop marshals by default as VARIANT_BOOL. The uint ulID
        /// selects the item, and an unknown ID is handled by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(61)))]
        public virtual extern bool IsTransientSettingsLoadItemActive([System.Runtime.InteropServices.InAttribute()] uint ulID);
        
        /// <summary>
        /// The flag comes first and the ID second. Because bool and uint do not convert to each
        /// other, the compiler rejects swapped arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(62)))]
        public virtual extern void ChangeTransientSettingsLoadItemActive([System.Runtime.InteropServices.InAttribute()] bool vbIsActive, [System.Runtime.InteropServices.InAttribute()] uint ulID);
        
        /// <summary>
        /// Read-only uint count, unlike NumManualStepResets. The
        /// get_AutoStepReset/set_AutoStepReset pair under DispId 31 can still overwrite entries,
        /// but not change how many there are.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(30)))]
        public virtual extern uint NumAutoStepResets {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(30)))]
            get;
        }
        
        /// <summary>
        /// Get half of the DispId 31 indexed property, split into a method for the same reason as
        /// get_ManualStepReset; an out-of-range index is reported by the COM object as a failure
        /// HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(31)))]
        public virtual extern double get_AutoStepReset([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Writes one entry at the given index; since the count has no setter, entries are replaced
        /// only in place through this wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(31)))]
        public virtual extern void set_AutoStepReset([System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// Boolean setting marshalled by default as VARIANT_BOOL in both directions under DispId
        /// 32.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(32)))]
        public virtual extern bool HTMLPageChartLegendVisible {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(32)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(32)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Boolean get/put pair under DispId 33, independent of the other HTMLPage flags.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(33)))]
        public virtual extern bool HTMLPageDeltaTLegendVisible {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(33)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(33)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Boolean get/put pair under DispId 34; setting it does not change any sibling flag on the
        /// managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(34)))]
        public virtual extern bool HTMLPageTabularDataVisible {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(34)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(34)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Boolean get/put pair under DispId 35, the last of the four HTMLPage flags.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(35)))]
        public virtual extern bool HTMLPageCurveTypeColVisible {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(35)))]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(35)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Same shape as IsTransientSettingsLoadItemActive: a uint ID in and a VARIANT_BOOL result
        /// out, but under its own DispId 63 and about visibility rather than activity.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(63)))]
        public virtual extern bool IsTransientSettingsLoadItemVisible([System.Runtime.InteropServices.InAttribute()] uint ulID);
        
        /// <summary>
        /// Flag first, ID second, as in the active variant; swapped arguments do not compile
        /// because bool and uint do not convert.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(64)))]
        public virtual extern void ChangeTransientSettingsLoadItemVisible([System.Runtime.InteropServices.InAttribute()] bool vbIsVisible, [System.Runtime.InteropServices.InAttribute()] uint ulID);
        
        /// <summary>
        /// Read-only uint count with no matching setter. Its entries are read through two read-only
        /// indexed methods with distinct DispIds, 37 and 38, one returning a double and the other
        /// an enum.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(36)))]
        public virtual extern uint NumValidStepResets {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(36)))]
            get;
        }
        
        /// <summary>
        /// Read-only indexed getter under DispId 37; no set_ValidStepReset is declared, so these
        /// entries cannot be written through this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(37)))]
        public virtual extern double get_ValidStepReset([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// A separate DispId (38) from get_ValidStepReset. The result is the
        /// DSSolutionSettingsResetType enum, marshalled as its underlying integer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(38)))]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSSolutionSettingsResetType get_ValidStepResetType([System.Runtime.InteropServices.InAttribute()] int index);
        
        /// <summary>
        /// Takes no arguments and returns nothing. A failing HRESULT from the COM object surfaces
        /// as an exception, not a return code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(65)))]
        public virtual extern void DeleteAllManualResets();
        
        /// <summary>
        /// Identifies the reset by a double value, not by an index as get_ManualStepReset does. How
        /// the COM object matches that value against stored entries is not decided here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(66)))]
        public virtual extern void DeleteManualReset([System.Runtime.InteropServices.InAttribute()] double resetValToRemove);
        
        /// <summary>
        /// Sends one double to the COM object. The wrapper does not check for duplicates or
        /// ordering, and afterwards NumManualStepResets is read back from the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(67)))]
        public virtual extern void AddManualReset([System.Runtime.InteropServices.InAttribute()] double resetValToAdd);
        
        /// <summary>
        /// Both bounds are doubles, so swapped arguments compile without warning. Whether a
        /// reversed or inclusive range is accepted is decided by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(68)))]
        public virtual extern void DeleteManualResetsInRange([System.Runtime.InteropServices.InAttribute()] double beginVal, [System.Runtime.InteropServices.InAttribute()] double endVal);
        
        /// <summary>
        /// A call with no arguments and no result; like every member here it runs on the COM
        /// object, and failure appears only as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(69)))]
        public virtual extern void UnlockData();
        
        /// <summary>
        /// Parallel to IsTransientSettingsLoadItemActive but under DispId 70; the two methods are
        /// distinct COM members and are not interchangeable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(70)))]
        public virtual extern bool IsTransientSettings2ndLoadItemActive([System.Runtime.InteropServices.InAttribute()] uint ulID);
        
        /// <summary>
        /// Flag-then-ID order as in the other Change methods; the argument types keep a swapped
        /// call from compiling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(71)))]
        public virtual extern void ChangeTransientSettings2ndLoadItemActive([System.Runtime.InteropServices.InAttribute()] bool vbIsActive, [System.Runtime.InteropServices.InAttribute()] uint ulID);
        
        /// <summary>
        /// uint ID in, VARIANT_BOOL result out, under DispId 72.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(72)))]
        public virtual extern bool IsTransientSettings2ndLoadItemVisible([System.Runtime.InteropServices.InAttribute()] uint ulID);
        
        /// <summary>
        /// Flag first and ID second, under DispId 73, separate from the first-load-item visibility
        /// setter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(73)))]
        public virtual extern void ChangeTransientSettings2ndLoadItemVisible([System.Runtime.InteropServices.InAttribute()] bool vbIsVisible, [System.Runtime.InteropServices.InAttribute()] uint ulID);
        
        /// <summary>
        /// DispId 8, declared here after DispIds up to 73. It returns IDispatch as object, distinct
        /// from Parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
        public virtual extern object ParameterSet {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// No arguments and no return value; whatever it changes must be read back through other
        /// members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(74)))]
        public virtual extern void DetermineAutoResetPoints();
        
        /// <summary>
        /// Takes no arguments and returns nothing; NumResultSets is then read from the COM object,
        /// not tracked by the wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(75)))]
        public virtual extern void DeleteAllResultSets();
        
        /// <summary>
        /// Removes by double value, not by index, mirroring DeleteManualReset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(76)))]
        public virtual extern void DeleteResultSet([System.Runtime.InteropServices.InAttribute()] double resultSetValToRemove);
        
        /// <summary>
        /// Sends one double value. The wrapper checks nothing about duplicates or position among
        /// existing result sets.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(77)))]
        public virtual extern void AddResultSet([System.Runtime.InteropServices.InAttribute()] double resultSetValToAdd);
        
        /// <summary>
        /// Two doubles in begin, end order. A swapped pair compiles, and its effect is decided by
        /// the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(78)))]
        public virtual extern void DeleteResultSetsInRange([System.Runtime.InteropServices.InAttribute()] double beginVal, [System.Runtime.InteropServices.InAttribute()] double endVal);
        
        /// <summary>
        /// Read-only IDispatch result surfaced as object; callers cast it before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(39)))]
        public virtual extern object Figures {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(39)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Returns the created object as IDispatch wrapped in object, in the same shape as
        /// AddComment and AddImage.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(79)))]
        public virtual extern object AddFigure();
        
        /// <summary>
        /// Marshalled as Interface, so the result arrives already typed as IDSListWrapper and needs
        /// no cast, unlike the IDispatch-typed members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(42)))]
        public virtual extern Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper AllStepResets {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(42)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Separate from NumResultSets and get_ResultSet: this getter has its own DispId 43 and
        /// returns the whole list as a typed IDSListWrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(43)))]
        public virtual extern Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper ResultSets {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(43)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Read-only IDispatch result surfaced as object, with the same handling as Figures and
        /// Comments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(44)))]
        public virtual extern object Images {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(((int)(44)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments and returns the new object as IDispatch, which callers cast to the
        /// interface they need.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(80)))]
        public virtual extern object AddImage();
    }
}
