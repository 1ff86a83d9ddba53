/*
 * Declares two dual COM interfaces for native objects that managed code reads and drives but never
 * implements. A COM object is reached through either interface by casting it, which makes the
 * runtime call QueryInterface with that interface's GUID. After that, each member is called either
 * through a vtable slot, fixed by declaration order, or, by late-bound callers, through IDispatch
 * using the DispId numbers. Strings travel as BSTRs and nested objects come back as IDispatch
 * pointers wrapped by the runtime. Nothing is kept on the managed side, so every property read or
 * write is a round trip to the native object.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The runtime matches this interface to the native one only by the GUID, so the member list
    /// below must match the native layout slot for slot. Being dual, the vtable starts after the
    /// three IUnknown and four IDispatch slots, which puts the Name getter at slot 7 and the Name
    /// setter at slot 8. Inserting, removing or reordering a member, or adding a getter to a
    /// write-only property, shifts every later slot, and early-bound calls then land on the wrong
    /// native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("99af80f2-47c3-4576-a24e-f75d27ab9b29")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSElementControlsAuto
    {
        
        /// <summary>
        /// Getter and setter share DispId 1 because IDispatch tells a property get from a put by
        /// its invoke flags, not by number. The getter turns the returned BSTR into a managed
        /// string and frees it. The setter builds a BSTR for the call only, and a null managed
        /// string goes across as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name
        {
            // InternalCall means no managed body exists, and the runtime routes the call to the
            // COM object; this holds for every member in this file. No member carries PreserveSig,
            // so a failing HRESULT from the native side is raised as an exception, typically
            // COMException, instead of being returned as a value.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ID and Class are read-only, so each takes a single slot (9 and 10). No setter exists on
        /// the managed side to reach a native put method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int ID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        /// <summary>
        /// Parent and Children arrive as IDispatch and surface as plain objects wrapped by the
        /// runtime. To call typed members, cast the result to a ComImport interface, which issues
        /// QueryInterface, or use late binding. If the native side returns a null pointer, the
        /// caller gets null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
        }
        
        /// <summary>
        /// The enum is marshaled as its underlying integer. A value the managed eObjectState does
        /// not define still arrives as a cast number, so a switch over State needs a default
        /// branch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 and together form one indexed property, which C#
        /// cannot declare by name, so it appears as a method pair. Late-bound callers reach both
        /// through 10006 with different invoke flags, and early-bound calls go through slots 14 and
        /// 15. The index is a 32-bit unsigned value passed by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);
        
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag and RemoveTag send the tag as a BSTR. What happens on a duplicate add or on
        /// removing an absent tag is decided natively, and a refusal can only show up as an
        /// exception raised from the HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// The result comes back as a VARIANT_BOOL, the default for bool on COM interfaces, and is
        /// turned into true or false. Checking it before AddTag or RemoveTag lets a caller avoid
        /// depending on how the native side reports those cases.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// TagCount is unsigned, so in an unchecked context TagCount - 1 with zero tags wraps to
        /// 4294967295. Bound a loop with i &lt; TagCount, which runs zero times when the count is
        /// zero, rather than with i &lt;= TagCount - 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        uint TagCount
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }
        
        /// <summary>
        /// Figures, Comments and Images return collection objects as IDispatch, and each has a
        /// matching Add method that returns the new item. Their DispIds here (27, 25, 22, with adds
        /// 26, 24, 23) differ from those on IDSElementOrientationAuto (30, 28, 26, with adds 31,
        /// 29, 27). Code that caches DISPIDs for late binding must therefore keep them per
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        object Figures
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        object Comments
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            get;
        }
        
        /// <summary>
        /// The created object comes back as an IDispatch wrapped by the runtime. Its COM reference
        /// is released when that wrapper is finalized, or earlier through Marshal.ReleaseComObject
        /// if the caller needs deterministic release.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComment();
        
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddFigure();
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        object Images
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddImage();
        
        /// <summary>
        /// The setter sends the enum's underlying integer, and any cast number is accepted on the
        /// managed side. The same DSGeometryDefineByType enum also types the three DefineBy
        /// properties on IDSElementOrientationAuto.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This property is write-only and has one slot (28), so code cannot read back through this
        /// interface what it assigned. The value is marshaled as an IDispatch pointer, so it must
        /// be something the marshaler can expose that way, and assigning null sends a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        object GeometrySelection
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// ComponentSelection and ContactSelection are read-write 32-bit ints in slots 29–32. Any
        /// range or meaning check happens only natively and surfaces as an exception on failure.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        int ComponentSelection
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        int ContactSelection
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The read-only VARIANT_BOOL is converted to a managed bool in slot 33. It is the only
        /// member shown whose name refers to the geometry selection state.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        bool HasValidGeoSelection
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            get;
        }
        
        /// <summary>
        /// Suppressed has DispId 21 on both interfaces, which lets late-bound code use the same
        /// number for either object. Early-bound code still needs the right interface cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        bool Suppressed
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This method and the next three each take an int by value and have distinct DispIds 31 to
        /// 34. Unlike the Tag pair, they are four separate read-only members. The two string
        /// results are returned BSTRs that the runtime converts and frees.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_CanParameterize([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_UnitTypeByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_UnitStringByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_ParamNameByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// The int argument is passed by value, and the result is an IDispatch wrapped like the
        /// other object-valued members. The result is null if the native side returns no object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object get_LoadVariation([System.Runtime.InteropServices.InAttribute()] int iAnsBCLVType);
        
        /// <summary>
        /// This is a read-write enum in slots 41 and 42, marshaled as its underlying integer.
        /// Values outside DSElementControlsType's defined names pass through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        Melmedex.Common.Interop.DSObjectTypes.DSElementControlsType ElementControlsType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(42)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(42)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// CurrentStep and get_ActiveAtLoadStep use uint steps, while SetPropertyByStep takes an
        /// int, so callers mixing them must cast. In an unchecked context, -1 cast to uint becomes
        /// 4294967295, and 3000000000 cast to int becomes -1294967296.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        uint CurrentStep
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(43)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(43)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The enum is read and written as its underlying integer in slots 45 and 46. An undefined
        /// value read from the native side still appears as a cast number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        Melmedex.Common.Interop.DSObjectTypes.DSElementControlsElementStateEnum ElementState
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(44)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(44)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This is a read-write unsigned count in slots 47 and 48. Any check of a new value happens
        /// natively, and a rejection arrives as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        uint NumSequenceEntries
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(45)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(45)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// get_ActiveAtLoadStep and set_ActiveAtLoadStep share DispId 46 and form an indexed bool
        /// property keyed by step number, like the Tag pair. The setter takes the step first and
        /// the flag second, and the flag travels as a VARIANT_BOOL (-1 for true, 0 for false).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_ActiveAtLoadStep([System.Runtime.InteropServices.InAttribute()] uint stepNumber);
        
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_ActiveAtLoadStep([System.Runtime.InteropServices.InAttribute()] uint stepNumber, [System.Runtime.InteropServices.InAttribute()] bool bActive);
        
        /// <summary>
        /// UnmanagedType.Struct marshals newVal as a VARIANT whose type follows the managed runtime
        /// type of the argument. An int becomes VT_I4, a double VT_R8, a string VT_BSTR and a bool
        /// VT_BOOL, so passing 1 and 1.0 send different VARIANTs. The property name goes as a BSTR,
        /// and how it is matched is up to the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetPropertyByStep([System.Runtime.InteropServices.InAttribute()] int step, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string propertyName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object newVal);
        
        /// <summary>
        /// NormalStiffnessType, NormalStiffnessFactor and NormalStiffnessValue close the interface
        /// at slots 52 to 57. The two doubles cross as 8-byte values with no conversion, and the
        /// type travels as the enum's integer. Any member declared after them would take slot 58,
        /// which the native object must really provide.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        Melmedex.Common.Interop.DSObjectTypes.DSStiffnessValueType NormalStiffnessType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(48)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(48)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        double NormalStiffnessFactor
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(49)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(49)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        double NormalStiffnessValue
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(50)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(50)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
    
    /// <summary>
    /// This interface has its own GUID and is not derived from IDSElementControlsAuto in C#.
    /// Casting an object to it runs a separate QueryInterface, which throws InvalidCastException if
    /// the object does not support this interface. Its slots also start at 7 after the IUnknown and
    /// IDispatch slots.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("a95eaf59-c182-4f49-9305-4db076a70edd")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSElementOrientationAuto
    {
        
        /// <summary>
        /// Name through State repeat the members of IDSElementControlsAuto with the same DispIds (1
        /// to 5 and 7) and the same slots (7 to 13). Late-bound code can treat both kinds of object
        /// alike for these members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int ID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
        
        /// <summary>
        /// GeometryDefineBy has DispId 10 here but 11 on IDSElementControlsAuto, and 11 here
        /// belongs to SurfaceDefineBy. Numbers cached from one interface must not be reused for the
        /// other. Body, surface and edge each get a DefineBy enum, a write-only geometry object and
        /// a component id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType SurfaceDefineBy
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType EdgeDefineBy
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// BodyGeometry, SurfaceGeometry and EdgeGeometry are write-only IDispatch properties, one
        /// slot each (20 to 22). Assigned values cannot be read back through this interface, and
        /// null goes across as a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        object BodyGeometry
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        object SurfaceGeometry
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        object EdgeGeometry
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// BodyComponentId, SurfaceComponentId and EdgeComponentId are read-write 32-bit ints in
        /// slots 23 to 28, declared in the same body, surface, edge order as the DefineBy
        /// properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        int BodyComponentId
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        int SurfaceComponentId
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        int EdgeComponentId
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// AxisSurfaceOrientation and AxisEdgeOrientation are read-write DSElementOrientationAxis
        /// enums in slots 29 to 32. They are passed as integers, so undefined values are not
        /// rejected on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        Melmedex.Common.Interop.DSObjectTypes.DSElementOrientationAxis AxisSurfaceOrientation
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        Melmedex.Common.Interop.DSObjectTypes.DSElementOrientationAxis AxisEdgeOrientation
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        bool Suppressed
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Guide is a read-write enum in slots 35 and 36. Like the other enums, it crosses as its
        /// underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        Melmedex.Common.Interop.DSObjectTypes.DSElementOrientationGuide Guide
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This member has no DispIdAttribute, so early-bound calls reach it through its slot (37).
        /// The progress object is passed as a pointer to the IAnsProgress interface itself, not as
        /// IDispatch. A false result is an ordinary return value, while a failing HRESULT throws,
        /// so callers must handle both outcomes separately.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool SolveElementOrientations([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// This method also has no DispId and takes no arguments. Its slot (38), between Guide and
        /// Images, is fixed only by its position, so it must not be moved.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CleanOrientationMaps();
        
        /// <summary>
        /// Images, Comments and Figures, with their Add methods, take slots 39 to 44 and DispIds 26
        /// to 31. Each returns an IDispatch collection or new item, like its counterpart on
        /// IDSElementControlsAuto.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        object Images
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddImage();
        
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        object Comments
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComment();
        
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        object Figures
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddFigure();
        
        /// <summary>
        /// The tag methods keep DispIds 10003 to 10005 but are declared in a different order from
        /// IDSElementControlsAuto: IsTagInUse first, then AddTag, then RemoveTag. Slots follow
        /// declaration order, so this order (slots 45 to 47) must match the native interface, not
        /// the other C# interface. No TagCount or indexed Tag accessor is declared here, so tags
        /// can be checked, added and removed but not listed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// This is a read-write uint in the last slots, 48 and 49. A member added after it would
        /// take slot 50, which the native object must actually implement.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        uint CoordinateSystemId
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
