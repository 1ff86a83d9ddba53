/*
 * Declares the managed view of an existing native COM dual interface, so .NET code can read and
 * set a bolt load object's geometry, load, solve, coordinate-system and tag members through a
 * runtime callable wrapper. No member has a managed body. Early-bound calls go through the vtable
 * slot given by declaration order. Late-bound calls go through IDispatch using each member's
 * DispId. Members that take an argument appear as get_/set_ methods rather than C# indexed
 * properties.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this Guid binds the interface to the native IID, so casting a COM object to
    /// it performs a QueryInterface for that IID. InterfaceIsDual means the object is called
    /// through both its vtable and IDispatch::Invoke. Vtable slots follow member and accessor
    /// declaration order here, so inserting, removing or reordering any member shifts every later
    /// slot and sends early-bound calls to the wrong native method.
    /// </summary>
    [ComImport()]
    [Guid("a4ae4070-4ce8-4322-ac8e-8cd92f508719")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSPretensionBoltLoadAuto
    {
        /// <summary>
        /// The enum crosses COM as its underlying integer. Getter and setter share DispId 18
        /// because IDispatch tells them apart by the property-get versus property-put invoke flag,
        /// not by the id.
        /// </summary>
        [DispId(18)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            // InternalCall marks the accessor as having no managed body; the runtime callable
            // wrapper forwards the call to the native object.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Write-only, so reading it does not compile. The assigned value is marshalled as an
        /// IDispatch pointer, so it must be a COM-visible object that exposes IDispatch.
        /// </summary>
        [DispId(11)]
        object GeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Strings cross as BSTR. The marshaller copies the returned BSTR into a managed string,
        /// and the setter passes a temporary BSTR for the duration of the call.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ID and Class are read-only here; with no setter declared, assigning them is a
        /// compile-time error.
        /// </summary>
        [DispId(2)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        
        [DispId(3)]
        int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        /// <summary>
        /// Parent and Children arrive as IDispatch pointers typed as object, so callers cast them
        /// to an imported interface or use late binding.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(5)]
        object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        
        /// <summary>
        /// ParameterSet is returned as an IDispatch-wrapped object, like Parent and Children.
        /// </summary>
        [DispId(8)]
        object ParameterSet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// DispIds need not follow declaration order; this property sits at 42 while its neighbours
        /// use 8 and 17. The DispId and the vtable position are independent, and both must match
        /// the native side.
        /// </summary>
        [DispId(42)]
        Melmedex.Common.Interop.DSObjectTypes.DSBoltLoadSolveBehaviourType BoltLoadSolveBehaviourType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// In COM interface signatures a bool marshals as VARIANT_BOOL by default, so the native
        /// true and false values map to managed true and false.
        /// </summary>
        [DispId(17)]
        bool HasValidGeoSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
        }
        
        /// <summary>
        /// ComponentSelection, CoordinateSystemSelection and BeamConnectionSelection are plain ints
        /// that pass through unchanged; nothing on the managed side validates them.
        /// </summary>
        [DispId(19)]
        int ComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [param: In()]
            set;
        }
        
        [DispId(20)]
        int CoordinateSystemSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: In()]
            set;
        }
        
        [DispId(34)]
        int AnsBCType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
        }
        
        /// <summary>
        /// Suppressed is read and written as a VARIANT_BOOL like HasValidGeoSelection, under DispId
        /// 26.
        /// </summary>
        [DispId(26)]
        bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [param: In()]
            set;
        }
        
        [DispId(21)]
        Melmedex.Common.Interop.DSObjectTypes.DSBoltLoadDefineByType BoltLoadDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Preload and Preadjustment are raw doubles. Their units are not carried here and can be
        /// queried with get_UnitTypeByDispid or get_UnitStringByDispid.
        /// </summary>
        [DispId(12)]
        double Preload
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In()]
            set;
        }
        
        [DispId(13)]
        double Preadjustment
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// AdjustmentReaction, PreloadReaction and WorkingLoadReaction are getter-only doubles in
        /// this declaration.
        /// </summary>
        [DispId(14)]
        double AdjustmentReaction
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
        }
        
        [DispId(15)]
        double PreloadReaction
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
        }
        
        [DispId(16)]
        double WorkingLoadReaction
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
        }
        
        [DispId(22)]
        uint ScopedType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
        }
        
        /// <summary>
        /// Unlike its neighbours, Prototypes is returned as a VARIANT (UnmanagedType.Struct), so
        /// the managed object may be a boxed number, string, array or COM wrapper, depending on
        /// what the native side puts in the variant.
        /// </summary>
        [DispId(23)]
        object Prototypes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// The Comments, Figures and Images collections are paired with AddComment, AddFigure and
        /// AddImage, each returning an IDispatch-wrapped object.
        /// </summary>
        [DispId(24)]
        object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(25)]
        object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// This is an indexed property exposed as a method. ComponentPosition is passed by value,
        /// and the result comes back as an IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_LoadVariation([In()] int ComponentPosition);
        
        /// <summary>
        /// DeleteSequenceEntry and InsertSequenceEntry take a plain int index, with no managed
        /// range check before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        void DeleteSequenceEntry([In()] int index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        void InsertSequenceEntry([In()] int index);
        
        /// <summary>
        /// The argument order is destination first, then source; both are ints passed unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        void SequenceEntryPasteAfter([In()] int indexDest, [In()] int indexSrc);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        
        [DispId(33)]
        object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        
        /// <summary>
        /// The dispid argument reaches the native object unchanged. Nothing on the managed side
        /// checks it against the DispIds declared in this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        int get_UnitTypeByDispid([In()] int dispid);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In()] int dispid);
        
        /// <summary>
        /// GetDisplayString carries no DispId attribute, so for early binding only its vtable
        /// position ties it to the native method. It must stay between get_UnitStringByDispid and
        /// get_ParamNameByDispid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDisplayString([In()] int dispid);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In()] int dispid);
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, making them the getter and setter of one indexed
        /// property over IDispatch. The index is a uint, matching the uint type of TagCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In()] uint index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse each pass the tag text as a BSTR. They sit in the
        /// 10000-range DispIds together with TagCount and the Tag accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        [DispId(10002)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
        
        /// <summary>
        /// Increment is a read-write double under DispId 38.
        /// </summary>
        [DispId(38)]
        double Increment
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// newVal is marshalled as a VARIANT, so a boxed primitive, a string or a COM object can be
        /// passed. propertyName goes as a BSTR and step as an int, and neither is checked on the
        /// managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        void SetPropertyByStep([In()] int step, [In()] [MarshalAs(UnmanagedType.BStr)] string propertyName, [In()] [MarshalAs(UnmanagedType.Struct)] object newVal);
        
        [DispId(40)]
        int BeamConnectionSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// ImportedPretensionSelection is typed with the library's _sObjectId instead of object, so
        /// it is not marshalled through IDispatch or a VARIANT like the object-typed members.
        /// </summary>
        [DispId(41)]
        Melmedex.Common.Interop.idlDSLibrary._sObjectId ImportedPretensionSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Tolerance is a read-write double under DispId 43.
        /// </summary>
        [DispId(43)]
        double Tolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// BoltLoadLargeRotation and BoltLoadCoordinateSystemBehavior are enum properties that
        /// cross as integers. Both are declared last, so new members can be appended after them
        /// without shifting existing vtable slots.
        /// </summary>
        [DispId(44)]
        Melmedex.Common.Interop.DSObjectTypes.DSBoltLoadLargeRotation BoltLoadLargeRotation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            [param: In()]
            set;
        }
        
        [DispId(45)]
        Melmedex.Common.Interop.DSObjectTypes.DSBoltLoadCoordinateSystemBehavior BoltLoadCoordinateSystemBehavior
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            [param: In()]
            set;
        }
    }
}
