/*
 * Declares a managed wrapper over one COM class so .NET code can create and drive that object
 * through the IDSExternalLoadAuto interface. Every member is an extern stub with no managed body,
 * and the runtime forwards each call to the COM object, converting arguments and results on the
 * way through the MarshalAs and In attributes. Each call reads or changes state held in the COM
 * object, not in managed fields, so two wrappers over the same object see the same values. Indexed
 * values are reached through paired get_/set_ methods that share one DispId. A failing HRESULT
 * from any call reaches the caller as a managed exception.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    
    
    /// <summary>
    /// With ClassInterfaceType.None the runtime builds no class interface for this type, so members
    /// are reached through IDSExternalLoadAuto rather than through a dispatch interface of the
    /// class itself. TypeLibType 2 is the FCanCreate flag, which marks the COM class as creatable.
    /// With ComImport and the Guid, the GUID serves as the CLSID: constructing this class asks COM
    /// to create the object and wraps it in a runtime callable wrapper. Changing the GUID makes
    /// creation fail or bind to another class.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("5DDC05F2-7C76-41DB-A304-0558B94A6F15")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _DSExternalLoadAutoClass : Melmedex.Common.Interop.DSObjectsAuto.IDSExternalLoadAuto {
        
        /// <summary>
        /// Every DispIdAttribute value in this class is a dispatch identifier that late-bound
        /// IDispatch callers use to reach the member, so it must stay equal to the identifier the
        /// COM type declares. Renumbering one sends late-bound calls to a different member, while
        /// vtable calls through the interface keep working and hide the mismatch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name {
            // Each accessor carries InternalCall and no body, so the runtime supplies the call
            // into the COM object. The getter's result arrives as a BSTR that the marshaler copies
            // into a managed string and then frees. A null BSTR comes back as null.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter passes the string in as a BSTR built by the marshaler for the length of
            // the call. Because of InAttribute, nothing is copied back, so changes the COM side
            // makes to that buffer are not seen here.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only here: with no setter declared, code cannot assign ID through this wrapper, and
        /// the value always comes from the COM object on each read rather than from a cached field.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ID {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        /// <summary>
        /// A plain 32-bit int read from the COM object on every access. Nothing in this class maps
        /// it to an enum, so callers compare it as a raw number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Class {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        /// <summary>
        /// The object comes back through an IDispatch pointer and surfaces as a runtime callable
        /// wrapper, or as null for a null pointer. Callers must cast or late-bind it to reach its
        /// members, because its static type is only object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object Parent {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Like Parent, the result is marshaled from an IDispatch pointer. Each read asks the COM
        /// side again, so holding the returned object is the way to avoid repeated cross-boundary
        /// calls in a loop.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object Children {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// The value is marshaled as the eObjectState enum's underlying integer, so a number the
        /// COM side returns that has no named member still arrives as an enum value with no name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
        
        /// <summary>
        /// The getter and setter share DispId 14, which makes them one property on the COM side.
        /// Assigning an enum value passes its underlying integer with In semantics, and the COM
        /// object may reject values it does not accept by returning a failing HRESULT, which
        /// surfaces as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// An int property with both accessors on DispId 16. The meaning of the number is defined
        /// by the COM object, and this wrapper passes it through unchanged in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern int ComponentSelection {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Write-only: only a setter is declared, so C# code cannot read GeometrySelection back
        /// through this class. The assigned object is passed as an IDispatch pointer. A COM wrapper
        /// passes its own pointer, a plain managed object gets a COM-callable wrapper, and null
        /// passes a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern object GeometrySelection {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Write-only like GeometrySelection, on its own DispId 42. The A, B, C and D variants are
        /// separate dispatch members, so assigning one does not go through the others' identifiers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        public virtual extern object GeometrySelectionA {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(42)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Same shape as GeometrySelectionA on DispId 43: the value crosses as IDispatch, it is
        /// in-only, and there is no getter to confirm what the COM object stored.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        public virtual extern object GeometrySelectionB {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(43)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Write-only selection on DispId 44, marshaled exactly like the other lettered selections.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern object GeometrySelectionC {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(44)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Write-only selection on DispId 45, the last of the lettered variants; its only effect is
        /// whatever the COM object does when it receives the IDispatch pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        public virtual extern object GeometrySelectionD {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(45)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Comments and Figures both return an IDispatch-backed object. AddComment and AddFigure,
        /// on DispIds 61 and 62, also return objects, so callers reach the created items from the
        /// return value without re-reading these properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern object Comments {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Returned through IDispatch on DispId 11; the static type is object, so the collection's
        /// members are reached by casting the runtime callable wrapper or by late binding.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern object Figures {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Both accessors on DispId 13 marshal the DSExternalLoadType enum as its integer value.
        /// The COM side decides which values it accepts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSExternalLoadType ExternalLoadType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write int on DispId 17, passed by value in both directions with no conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern int SourceLoad {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write int on DispId 18, handled the same way as SourceLoad.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern int SourceOrientation {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A bool property. On COM interfaces a bool defaults to VARIANT_BOOL, so true crosses as
        /// -1 and false as 0, and any non-zero value read back becomes true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern bool Suppressed {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The created object comes back through an IDispatch pointer as a runtime callable
        /// wrapper. It has no parameters, so any placement or naming of the new item is decided by
        /// the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        
        /// <summary>
        /// Same call shape as AddComment on DispId 62: no arguments and an IDispatch result
        /// surfaced as object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        
        /// <summary>
        /// The progress argument is marshaled as an interface pointer of type IAnsProgress with In
        /// semantics, so the COM object calls back into whatever implements it while Import runs. A
        /// failing HRESULT from the call surfaces as an exception once Import returns control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Import([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// The count is a uint, while every ByIndex accessor below takes an int. A loop such as for
        /// (int i = 0; i &lt; (int)NumSequenceEntries; i++) needs a cast, and a count above
        /// int.MaxValue would turn negative when cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern uint NumSequenceEntries {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            get;
        }
        
        /// <summary>
        /// An indexed property read: the int index goes in by value, and the COM result becomes the
        /// int return value. Together with set_SequenceInfoCollExternalSourceReferenceByIndex it
        /// forms a single property on DispId 20, which C# cannot declare with an index, hence the
        /// two methods.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_SequenceInfoCollExternalSourceReferenceByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal);
        
        /// <summary>
        /// The setter half of DispId 20 follows the COM put convention: the index comes first and
        /// the new value comes last. Passing them in the other order would store the index as the
        /// value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_SequenceInfoCollExternalSourceReferenceByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal, [System.Runtime.InteropServices.InAttribute()] int newVal);
        
        /// <summary>
        /// A per-index double read on DispId 21. The value is copied out as an 8-byte
        /// floating-point number with no conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_SequenceInfoCollSourceTimeByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal);
        
        /// <summary>
        /// The write half of DispId 21; the index goes first and the double goes last, both passed
        /// by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_SequenceInfoCollSourceTimeByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal, [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// A per-index double read on DispId 22, paired with set_SequenceInfoCollScaleValueByIndex.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_SequenceInfoCollScaleValueByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal);
        
        /// <summary>
        /// Writes the double at the given index through DispId 22. In semantics means nothing is
        /// returned to the caller apart from a possible exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_SequenceInfoCollScaleValueByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal, [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// A per-index double read on DispId 23, the offset counterpart of the scale accessor on
        /// DispId 22.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_SequenceInfoCollOffsetValueByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal);
        
        /// <summary>
        /// Writes the double at the given index through DispId 23.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_SequenceInfoCollOffsetValueByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal, [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// DispId 40 is a separate member from DispId 22, so reading this accessor does not return
        /// the value stored through set_SequenceInfoCollScaleValueByIndex.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_SequenceInfoCollScale2ValueByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal);
        
        /// <summary>
        /// Writes through DispId 40; the index comes first, as in every paired setter in this
        /// class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_SequenceInfoCollScale2ValueByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal, [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// A per-index double read on DispId 41, a member distinct from the offset on DispId 23.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_SequenceInfoCollOffset2ValueByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal);
        
        /// <summary>
        /// Writes the double at the given index through DispId 41.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_SequenceInfoCollOffset2ValueByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal, [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// The single int argument is named newVal and is passed in by value. The call returns
        /// nothing, so the new count can only be seen by reading NumSequenceEntries afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddSequenceEntry([System.Runtime.InteropServices.InAttribute()] int newVal);
        
        /// <summary>
        /// Takes one int named newVal and returns nothing. Any entry removal would only show up
        /// through NumSequenceEntries and the ByIndex accessors, which the COM object answers on
        /// each call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteSequenceEntry([System.Runtime.InteropServices.InAttribute()] int newVal);
        
        /// <summary>
        /// A read-write string on DispId 24. Both directions marshal as a BSTR: the getter's BSTR
        /// is copied to a managed string and freed, and the setter's argument is built for the call
        /// only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern string ExternalResultFileString {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// An indexed string read on DispId 25. The returned BSTR becomes a managed string, or null
        /// if the COM object returns a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_SequenceInfoCollExternalSourceRefNameByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal);
        
        /// <summary>
        /// The write half of DispId 25. The string is marshaled as an in-only BSTR after the index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_SequenceInfoCollExternalSourceRefNameByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// The C# default of true is written into the caller at compile time, so Clean() and
        /// Clean(true) make the same COM call. The bool crosses as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clean([System.Runtime.InteropServices.InAttribute()] bool vbNotifyChange = true);
        
        /// <summary>
        /// The key selects which field is read at the given index, and the result arrives as a
        /// VARIANT that the marshaler turns into a boxed managed value. For example VT_R8 becomes a
        /// double, VT_I4 an int, VT_BSTR a string and VT_EMPTY null, so callers check the runtime
        /// type before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_SequenceInfoFor([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectsAuto._eSequenceInfo key, [System.Runtime.InteropServices.InAttribute()] int iIndexVal);
        
        /// <summary>
        /// The write half of DispId 67. The object is packed into a VARIANT by its runtime type, so
        /// passing 2.5 sends VT_R8 and passing 2 sends VT_I4. If the COM side expects a double for
        /// that key, box a double rather than an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_SequenceInfoFor([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectsAuto._eSequenceInfo key, [System.Runtime.InteropServices.InAttribute()] int iIndexVal, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object newVal);
        
        /// <summary>
        /// The active sequence is held by the COM object as a plain int on DispId 68.
        /// DefineActiveSequenceBy and ActiveSequenceByValue on DispIds 69 and 111 are separate
        /// members of the same object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        public virtual extern int ActiveSequence {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(68)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(68)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A per-index double read on DispId 26, distinct from the source-time accessor on DispId
        /// 21.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_SequenceInfoCollAnalysisTimeByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal);
        
        /// <summary>
        /// Writes the double at the given index through DispId 26. SyncAnalysisTimes is a separate
        /// call, so setting values here does not invoke it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_SequenceInfoCollAnalysisTimeByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal, [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// The int argument is passed by value, and the BSTR result is copied to a managed string
        /// and freed. The related get_UnitTypeByDispid and get_ParamNameByDispid take the same kind
        /// of argument on their own DispIds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// Only a setter is declared, with two int arguments in the put order: column, then key. It
        /// has no DispIdAttribute here, so it has no dispatch identifier declared in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_ColumnKey([System.Runtime.InteropServices.InAttribute()] int column, [System.Runtime.InteropServices.InAttribute()] int key);
        
        /// <summary>
        /// Read-only bool with no DispIdAttribute in this class. It crosses as a VARIANT_BOOL like
        /// the other bool members.
        /// </summary>
        public virtual extern bool VectorDisplay {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A per-index double read on DispId 27.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_SequenceInfoCollSourceTimeStepByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal);
        
        /// <summary>
        /// Writes the double at the given index through DispId 27.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_SequenceInfoCollSourceTimeStepByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal, [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// The argument crosses as an IDispatch pointer: a COM wrapper passes its own pointer, and
        /// a managed object is exposed through a COM-callable wrapper for the COM side to call
        /// into.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HandleMigration([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        
        /// <summary>
        /// A per-index bool read on DispId 28; the VARIANT_BOOL result becomes true for any
        /// non-zero value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_SequenceInfoCollActiveByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal);
        
        /// <summary>
        /// Writes a bool at the given index through DispId 28; true is sent as -1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_SequenceInfoCollActiveByIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal, [System.Runtime.InteropServices.InAttribute()] bool newVal);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so its effect is only visible by re-reading
        /// properties afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AttachToAllBodies();
        
        /// <summary>
        /// Returns a BSTR copied into a managed string; a null BSTR arrives as null, so callers
        /// check the result before using it as a path.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetOutputFile();
        
        /// <summary>
        /// A read-write bool on DispId 80, marshaled as a VARIANT_BOOL in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        public virtual extern bool ShowBodyWireframe {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(80)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(80)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Like Comments and Figures, the result is an IDispatch-backed object, and AddImage on
        /// DispId 82 returns the created item directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        public virtual extern object Images {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(81)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// No arguments; the new object comes back through IDispatch as a runtime callable wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// A read-only indexed property: it has no set_ partner, so only the get half of DispId 83
        /// is shown. The uint argument is unsigned, so a negative int must be converted before the
        /// call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsAttachedToReference([System.Runtime.InteropServices.InAttribute()] uint faceRefId);
        
        /// <summary>
        /// No arguments, with an IDispatch result surfaced as object on DispId 84.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddMappingValidation();
        
        /// <summary>
        /// The getter half of an indexed bool property keyed by an unsigned step number. It has no
        /// DispIdAttribute in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_ActiveAtLoadStep([System.Runtime.InteropServices.InAttribute()] uint stepNumber);
        
        /// <summary>
        /// The put half matching get_ActiveAtLoadStep: the step number comes first and the bool
        /// last, sent as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_ActiveAtLoadStep([System.Runtime.InteropServices.InAttribute()] uint stepNumber, [System.Runtime.InteropServices.InAttribute()] bool bActive);
        
        /// <summary>
        /// The path goes in as an in-only BSTR, and another BSTR comes back and is converted to a
        /// managed string. The two strings are separate values, and nothing ties the returned one
        /// to the argument here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CreateTabbedFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string filePath);
        
        /// <summary>
        /// Both accessors on DispId 87 marshal the DSShellFaceEnum value as its integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSShellFaceEnum ShellFaceEnum {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(87)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(87)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write double on DispId 88, passed by value with no range check on the managed
        /// side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        public virtual extern double ShellThicknessFactor {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(88)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(88)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The int result comes back by value, and its meaning is defined by the COM object for the
        /// int argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_UnitTypeByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// Same argument convention as get_UnitStringByDispid; the BSTR result is copied to a
        /// managed string and freed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// A read-write bool on DispId 91, marshaled as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        public virtual extern bool OverrideConstraints {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(91)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(91)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Tag members use DispIds above 10000. get_Tag and set_Tag share 10006 and form one
        /// indexed string property keyed by a uint, while TagCount on 10002 is the matching
        /// unsigned count, so a loop from 0 to TagCount - 1 needs no sign conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);
        
        /// <summary>
        /// The put half of DispId 10006: the uint index first, then the string as an in-only BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Sends one string as an in-only BSTR. It returns nothing, so a caller that needs to
        /// confirm the tag took effect reads TagCount or get_IsTagInUse afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Sends the string to remove as an in-only BSTR. Any failure reported by the COM object
        /// arrives as an exception, because this wrapper does not preserve HRESULTs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// Sends the string as an in-only BSTR and receives a VARIANT_BOOL that becomes a managed
        /// bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// A read-only uint on DispId 10002. When it is zero, a loop from 0 to TagCount runs no
        /// iterations, whereas TagCount - 1 in uint arithmetic wraps to uint.MaxValue.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        public virtual extern uint TagCount {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }
        
        /// <summary>
        /// Both accessors on DispId 92 marshal DSExternalLoadDisplayDataType as its integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSExternalLoadDisplayDataType DisplayDataType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(92)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(92)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A method rather than a property: each call invokes DispId 93 and returns the
        /// VARIANT_BOOL result as a managed bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool ShowVariableLoadToolbar();
        
        /// <summary>
        /// A read-write int on DispId 94. The COM object interprets the number, since this wrapper
        /// applies no enum here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        public virtual extern int DisplayDataConversionType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(94)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(94)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write bool on DispId 95, marshaled as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        public virtual extern bool DisplayRealImaginaryDataType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(95)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(95)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The argument is an IAnsBSTRColl interface pointer passed in, so the COM object reads the
        /// variable names through that collection. There is no DispIdAttribute here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UpdateLegendMinMaxData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl variables);
        
        /// <summary>
        /// Both accessors on DispId 96 marshal DSExternalLoadDisplayComponentType as its integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSExternalLoadDisplayComponentType DisplayComponentType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(96)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(96)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Both accessors on DispId 99 marshal DSExternalLoadSubType as its integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSExternalLoadSubType ExternalLoadSubType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(99)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(99)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Both accessors on DispId 100 marshal DSExternalLoadSteppingType as its integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSExternalLoadSteppingType ExternalLoadSteppingType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Both accessors on DispId 46 marshal DSExternalLoadScopingType as its integer. DispIds
        /// are not sorted by position in this class, so the number must be checked against the COM
        /// type, not inferred from neighbouring members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSExternalLoadScopingType ExternalLoadScopingType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(46)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(46)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write bool on DispId 102, marshaled as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern bool ExternalLoadIncludePartialElement {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(102)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(102)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// An enum property on DispId 69 that sits beside ActiveSequence and ActiveSequenceByValue.
        /// Each of the three is its own dispatch member and is set with its own call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSExternalLoadDefineActiveSequenceBy DefineActiveSequenceBy {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(69)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(69)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write double on DispId 111, passed by value in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        public virtual extern double ActiveSequenceByValue {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(111)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(111)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write int on DispId 101.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern int GeometrySelectionFilter {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(101)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(101)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-only bool on DispId 47. The COM object computes it on each read, and no setter is
        /// available through this wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        public virtual extern bool IsSubmodelingAnalysis {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(47)]
            get;
        }
        
        /// <summary>
        /// A read-only int on DispId 48.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        public virtual extern int SubmodelingKey {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(48)]
            get;
        }
        
        /// <summary>
        /// The put half of a bulk property on DispId 49 with no getter declared. The key comes
        /// first, then an IAnsUINTColl of indices and an IAnsVARIANTColl of values, each passed as
        /// an interface pointer. This wrapper does not check that the two collections have the same
        /// length.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_SequenceInfoForIndices([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectsAuto._eSequenceInfo key, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piIndicesColl, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl piNewVals);
        
        /// <summary>
        /// A read-write int on DispId 104.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        public virtual extern int DisplayMaterialField {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(104)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(104)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-only int with no DispIdAttribute in this class. It is the only size member near
        /// the via-info accessors, which take an int group index.
        /// </summary>
        public virtual extern int ExternalFileSequenceViaInfoSize {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Reads one item for a group index and an _eViaInfoItem selector. The VARIANT result is
        /// unboxed by its variant type, for example VT_R8 to double or VT_BSTR to string, so
        /// callers inspect the runtime type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_ExternalFileSequenceViaInfoItem([System.Runtime.InteropServices.InAttribute()] int viaGrpIdx, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectsAuto._eViaInfoItem eItem);
        
        /// <summary>
        /// The put half of get_ExternalFileSequenceViaInfoItem: the group index, then the selector,
        /// then the value. The value is packed into a VARIANT according to its managed type, so
        /// boxing an int sends VT_I4 even where a double might be expected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_ExternalFileSequenceViaInfoItem([System.Runtime.InteropServices.InAttribute()] int viaGrpIdx, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectsAuto._eViaInfoItem eItem, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vtVal);
        
        /// <summary>
        /// No arguments and no result. Any change it makes shows up only when analysis-time values
        /// are read again through the ByIndex accessors.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SyncAnalysisTimes();
        
        /// <summary>
        /// A read-only int with no DispIdAttribute in this class.
        /// </summary>
        public virtual extern int HarmLoadStepNumber {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Reads a double for an int index. This is the getter half only, with no matching setter
        /// declared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_HarmLoadStepRpmAtIndex([System.Runtime.InteropServices.InAttribute()] int iIndexVal);
        
        /// <summary>
        /// A read-only int with no DispIdAttribute. It is a separate member from
        /// ExternalLoadApplicationType on DispId 110.
        /// </summary>
        public virtual extern int LoadApplication {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A read-only int with no DispIdAttribute in this class.
        /// </summary>
        public virtual extern int MaxLayer {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A read-write bool on DispId 105, marshaled as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        public virtual extern bool HasFluidFlow {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(105)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(105)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// It uses the same DSGeometryDefineByType enum as GeometryDefineBy but is a separate
        /// member on DispId 106, so setting one does not set the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType FluidFlowBodyScopingDefineBy {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(106)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(106)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Write-only on DispId 107, with the same IDispatch marshaling as GeometrySelection and no
        /// getter to read the value back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        public virtual extern object FluidFlowBodyGeometrySelection {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(107)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// A read-write int on DispId 108.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        public virtual extern int FluidFlowBodyNamedSelection {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(108)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(108)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-only bool on DispId 109, computed by the COM object on each read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        public virtual extern bool IsOnGeneralAxisymmetricBody {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(109)]
            get;
        }
        
        /// <summary>
        /// A read-only uint with no DispIdAttribute in this class.
        /// </summary>
        public virtual extern uint PrirezaSurfaces {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A read-only uint with no DispIdAttribute, alongside PrirezaSurfaces.
        /// </summary>
        public virtual extern uint PrirezaVolumes {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Both accessors on DispId 110 marshal DSExternalLoadApplicationType as its integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSExternalLoadApplicationType ExternalLoadApplicationType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(110)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(110)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Calls the COM object with no arguments and returns its VARIANT_BOOL result as a bool.
        /// There is no DispIdAttribute here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SupportsConvergence();
        
        /// <summary>
        /// A read-write bool on DispId 112, marshaled as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        public virtual extern bool DisplayConnectionLines {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(112)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(112)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Both accessors on DispId 113 marshal DSLoadedAreaType as its integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSLoadedAreaType ExternalLoadLoadedAreaType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(113)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(113)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Sends one string as an in-only BSTR and returns nothing. It has no DispIdAttribute here
        /// and no matching getter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetViaPlatingMaterial([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsVal);
        
        /// <summary>
        /// Same call shape as SetViaPlatingMaterial: a single in-only BSTR and no result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetViaFillMaterial([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsVal);
        
        /// <summary>
        /// A read-only property whose result crosses as an IDispatch pointer and surfaces as
        /// object. It has no DispIdAttribute in this class.
        /// </summary>
        public virtual extern object MappingSettings {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Both accessors on DispId 114 marshal LoadAppliedByType as its integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.LoadAppliedByType ExternalLoadAppliedBy {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(114)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(114)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write int on DispId 115.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        public virtual extern int SharedRefBody {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(115)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(115)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Both accessors on DispId 117 marshal DSExternalLoadDisplacementType as its integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSExternalLoadDisplacementType ExternalLoadDisplacementType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(117)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(117)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write bool on DispId 118, marshaled as a VARIANT_BOOL. As with every setter here,
        /// a failing HRESULT from the COM object is raised as an exception rather than returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(118)]
        public virtual extern bool ExternalLoadApplyToInitialMesh {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(118)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(118)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
