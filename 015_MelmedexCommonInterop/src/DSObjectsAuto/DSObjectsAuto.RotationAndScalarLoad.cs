/*
 * Declares two COM interfaces through which managed code reads and writes objects that live in a
 * native process. The larger one covers naming, tree navigation, vector components, location,
 * magnitude, unit and function settings, per-step and sequence values, and tags. The smaller one
 * covers only identity and tree navigation. ComImport and a Guid let the runtime cast a COM object
 * to either interface by QueryInterface for that IID. Early-bound calls then go through native
 * vtable slots in declaration order, while late-bound callers use IDispatch with the DispId
 * numbers. Nothing is stored on the managed side, so every property read is a fresh call into the
 * native object.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    
    
    /// <summary>
    /// The Guid is the IID passed to QueryInterface when a COM object is cast to this interface. If
    /// the object does not answer that IID, the cast throws InvalidCastException, and changing the
    /// Guid breaks every such cast.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4A958781-B717-4793-82A8-C55984298A6B")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IDSRotationAuto {
        
        /// <summary>
        /// The getter converts the returned BSTR to a string. The setter has no MarshalAs, but
        /// strings in COM interfaces default to BSTR, so both directions use the same wire type.
        /// Both accessors share dispid 1, so late-bound code reaches them as one property with a
        /// get and a put.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// This ID is a read-only int under dispid 2, whereas IDSScalarLoadAuto declares ID as a
        /// VARIANT under dispid 1 and Name under dispid 2. Late-bound code therefore cannot use one
        /// dispid table for both interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int ID {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Class is a read-only int, separate from the read-only uint Type at dispid 36 near the
        /// end of the interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Parent and Children arrive as IDispatch wrapped in runtime callable wrappers; callers
        /// cast them to a known interface or call them late-bound. Each wrapper keeps its native
        /// object referenced until it is released or collected.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// GeometrySelection can only be read here, as a BSTR. Writing goes through
        /// Put_GeometrySelection, which takes an IDispatch object instead of a string, so reading
        /// and writing use different types.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        string GeometrySelection {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The native side sends an integer that is cast to DefineByType. A value with no named
        /// member still arrives unchanged, so a switch over it needs a default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        Melmedex.Common.Interop.DSObjectTypes.DefineByType DefineBy {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// DispId numbers do not follow declaration order (23 sits between 11 and 12). That gap
        /// only matters to late binding, because vtable slots come from position, not dispid.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        int CoordinateSystemSelection {
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Typed as a VARIANT, so the getter yields a boxed value whose runtime type is set by the
        /// native side; test the type before unboxing rather than casting straight to double. On
        /// set, the managed value is packed into a VARIANT, for example a double becomes VT_R8 and
        /// a string VT_BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        object ComponentX {
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Marshals as a VARIANT in the same way as ComponentX, under its own dispid 13.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        object ComponentY {
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Marshals as a VARIANT in the same way as ComponentX, under dispid 14.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        object ComponentZ {
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Unlike the component properties, LocationX, LocationY and LocationZ are plain doubles,
        /// so no VARIANT boxing or type test is involved.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        double LocationX {
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        double LocationY {
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        double LocationZ {
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Magnitude is a VARIANT like the component properties, so the same unboxing and type-test
        /// rule applies.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        object Magnitude {
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// These function settings (dispids 54 to 56, plus 60 further down) are all VARIANTs, so
        /// the accepted value types are decided by the native object rather than by this
        /// declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        object FunctionUnitSystem {
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        object FunctionAngleMeasure {
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        object FunctionAngularVelocityMeasure {
            [System.Runtime.InteropServices.DispIdAttribute(56)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(56)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Each call asks the native object to create a new child and returns it as IDispatch. The
        /// wrapper holds the new object until it is released or collected.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComment();
        
        /// <summary>
        /// Returns a newly created child as IDispatch, in the same way as AddComment.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddFigure();
        
        /// <summary>
        /// Read-only collection handles under dispids 19 and 20. They return IDispatch, so
        /// enumerating or indexing them goes through a cast or late binding.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        object Comments {
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        object Figures {
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Parameters (dispid 6) and ParameterSet (dispid 8) are two separate read-only IDispatch
        /// objects. Dispid 7 between them belongs to State.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        object Parameters {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        object ParameterSet {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// State is a read-only enum cast from the native integer, so an unnamed value is kept as
        /// is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Axis has only a setter, so its value cannot be read back through this interface. The
        /// argument is marshaled In as IDispatch, which means a COM object or a managed object
        /// exposed through IDispatch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        object Axis {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Suppressed is a read/write flag. Both accessors share dispid 22.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        bool Suppressed {
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// NumSequenceEntries is a uint count, while the sequence accessors below take an int
        /// index. A loop over entries needs a conversion, for example for (int i = 0; i &lt;
        /// (int)count; i++).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        uint NumSequenceEntries {
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// An indexed property is split into a getter method and a setter method that share dispid
        /// 26. Late-bound callers see one parameterized property, and the get or put flag picks the
        /// direction.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double get_SequenceComponentX([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// Writes one entry of the sequence at the given int index. It uses the same dispid as its
        /// getter, so the two must stay paired.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_SequenceComponentX([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.In()] double newVal);
        
        /// <summary>
        /// The Y sequence accessors follow the same split-accessor pattern under dispid 27.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double get_SequenceComponentY([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_SequenceComponentY([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.In()] double newVal);
        
        /// <summary>
        /// The Z sequence accessors follow the same split-accessor pattern under dispid 28.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double get_SequenceComponentZ([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_SequenceComponentZ([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.In()] double newVal);
        
        /// <summary>
        /// Images is read-only and matches AddImage below in the same way Comments matches
        /// AddComment.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        object Images {
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddImage();
        
        /// <summary>
        /// The argument is a dispatch identifier in this interface's own numbering, such as 15 on
        /// LocationX, and the result is an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_UnitTypeByDispid([System.Runtime.InteropServices.In()] int dispid);
        
        /// <summary>
        /// Takes the same kind of dispid argument as get_UnitTypeByDispid but returns a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_UnitStringByDispid([System.Runtime.InteropServices.In()] int dispid);
        
        /// <summary>
        /// This getter and setter declare no dispid, so only their vtable position binds them. The
        /// step number is a uint here, while SetPropertyByStep takes an int step.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_ActiveAtLoadStep([System.Runtime.InteropServices.In()] uint stepNumber);
        
        /// <summary>
        /// Sets the active flag for one load step. It is bound by position only, so it must stay
        /// directly after its getter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_ActiveAtLoadStep([System.Runtime.InteropServices.In()] uint stepNumber, [System.Runtime.InteropServices.In()] bool bActive);
        
        /// <summary>
        /// ComponentPosition is an int, and the result is an IDispatch object that is called
        /// late-bound or cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object get_LoadVariation([System.Runtime.InteropServices.In()] int ComponentPosition);
        
        /// <summary>
        /// Declares no dispid, so it is reachable only through its vtable slot. The iAnsBCLVType
        /// argument is passed through as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_DataViewType([System.Runtime.InteropServices.In()] int iAnsBCLVType);
        
        /// <summary>
        /// Resolves a parameter name for a dispid from this interface's numbering and returns it as
        /// a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_ParamNameByDispid([System.Runtime.InteropServices.In()] int dispid);
        
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        int FunctionNumberOfSegments {
            [System.Runtime.InteropServices.DispIdAttribute(57)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(57)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// GeometryDefineBy is a different enum type from DefineBy, so values cannot be assigned
        /// between them without a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy {
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// This write path for GeometrySelection has no dispid and takes an IDispatch object, so
        /// late-bound callers cannot reach it by number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Put_GeometrySelection([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
        
        /// <summary>
        /// ComponentSelection is a plain int under dispid 59, with no enum wrapping.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        int ComponentSelection {
            [System.Runtime.InteropServices.DispIdAttribute(59)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(59)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The tag members use dispids 10002 to 10006. The index is a uint, matching TagCount, so a
        /// loop such as for (uint i = 0; i &lt; TagCount; i++) needs no cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_Tag([System.Runtime.InteropServices.In()] uint index);
        
        /// <summary>
        /// Shares dispid 10006 with get_Tag and replaces the tag at an index with a BSTR value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Tag([System.Runtime.InteropServices.In()] uint index, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Appends a tag given as a BSTR. Any limit or duplicate rule is applied by the native
        /// side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Removes a tag by its text, not by index, unlike get_Tag and set_Tag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// Checks a tag by its text and returns a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        uint TagCount {
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The property is named by a BSTR and its value passed as a VARIANT, so a managed double,
        /// int or string is boxed by the marshaler. A name the native object rejects comes back as
        /// a thrown exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetPropertyByStep([System.Runtime.InteropServices.In()] int step, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string propertyName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object newVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        int TabularDataIndependentVariable {
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Takes no arguments and returns a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string StringIDForType();
        
        /// <summary>
        /// Dispid 60 belongs with the other function settings, but its vtable slot follows this
        /// position. Moving it next to them would shift slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        object FunctionAngularAccelerationMeasure {
            [System.Runtime.InteropServices.DispIdAttribute(60)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(60)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Type is the last declared member and thus occupies the final vtable slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        uint Type {
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// A separate IID with its own vtable: after the seven IUnknown and IDispatch slots come the
    /// accessors of the five properties in the order below.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("37CD495F-394C-416D-BF06-446E36D2FEAD")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IDSScalarLoadAuto {
        
        /// <summary>
        /// ID is a VARIANT here, not an int, so read it as object and check the boxed type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        object ID {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Name is a VARIANT in both directions. Assigning a managed string sends a VT_BSTR
        /// variant.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        object Name {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Class uses dispid 3 and int, the same as in IDSRotationAuto.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Parent and Children use the same dispids 4 and 5 and the same IDispatch return as in
        /// IDSRotationAuto.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
