#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Creatable COM class whose instances expose only IDSObjectsQueries, because
    /// ClassInterfaceType.None suppresses a generated class interface. Calling new creates the COM
    /// object using the Guid above as its class id.
    /// </summary>
    [ComImport()]
    [Guid("c9b5c329-d377-41c4-a3c9-e803d9aebedc")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSObjectsQueriesClass : IDSObjectsQueries
    {
        /// <summary>
        /// Both ids are unsigned 32-bit values passed by value. The signature does not preserve
        /// HRESULTs, so an error result surfaces as a thrown exception rather than as a false
        /// return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CanAddObjectToChart([In()] uint objId, [In()] uint chartId);

        /// <summary>
        /// Returns the uint straight from the COM object. Nothing on the managed side checks or
        /// caches it, so every call is a separate round trip.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint NextObjectId();

        /// <summary>
        /// Both arguments go over as interface pointers of the named types. Passing null sends a
        /// null pointer, and the COM object decides how to handle it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint GetObjectIdForTreeViewOperations([In()][MarshalAs(UnmanagedType.Interface)] DSObjectsAuto.IDSBodyGroupAuto body_group,
                [In()][MarshalAs(UnmanagedType.Interface)] DSObjectsAuto.IDSTreeRootAuto tree_root);

        /// <summary>
        /// Takes the same pair of arguments as GetObjectIdForTreeViewOperations and marshals them
        /// the same way, but answers with a bool instead of an id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CanBeParentOfTreeGroupingFolder([In()][MarshalAs(UnmanagedType.Interface)] DSObjectsAuto.IDSBodyGroupAuto body_group,
                [In()][MarshalAs(UnmanagedType.Interface)] DSObjectsAuto.IDSTreeRootAuto tree_root);
    }

    /// <summary>
    /// Creatable COM class implementing both IDSService2 and IDSObjects. With
    /// ClassInterfaceType.None the members below are reached through those two interfaces, and a
    /// cast to either one queries the same underlying object.
    /// </summary>
    [ComImport()]
    [Guid("e8823780-afb0-4440-94d5-69483a5bdc7b")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSObjectsServiceClass : Melmedex.Common.Interop.DSService2.IDSService2, IDSObjects
    {
        /// <summary>
        /// Accepts any object as an IUnknown pointer, so a managed argument is wrapped for COM
        /// before the call. EditorBrowsable Never only hides the member from editor completion; it
        /// stays callable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void OnInit([In()][MarshalAs(UnmanagedType.IUnknown)] object pDSCal);

        /// <summary>
        /// Takes and returns nothing. Nothing here ties it to OnInit or blocks later calls on the
        /// same instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnTerm();

        /// <summary>
        /// The string is marshaled in one direction as a null-terminated ANSI copy, so characters
        /// outside the current ANSI code page may be replaced before the COM side sees them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetDescription([In()][MarshalAs(UnmanagedType.LPStr)] string lpszVersion);

        /// <summary>
        /// Read-only property returned as a VARIANT and unwrapped to object. A COM interface
        /// becomes a runtime callable wrapper, VT_EMPTY becomes null, and simple types come back
        /// boxed.
        /// </summary>
        public virtual extern object TreeRoot
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// Uses the same VARIANT-to-object unwrapping as TreeRoot. Because the static type is
        /// object, callers must test or cast the result before use.
        /// </summary>
        public virtual extern object AccessControl
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// Unlike TreeRoot, this hands the value back through an out parameter typed as IUnknown,
        /// so the caller gets a wrapper or null. Casting it to a specific interface runs
        /// QueryInterface and throws InvalidCastException if that interface is unsupported.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void TreeRootUnknown([MarshalAs(UnmanagedType.IUnknown)] out object ppVal);

        /// <summary>
        /// Marshaled exactly as TreeRoot, as a VARIANT unwrapped to object, so any difference
        /// between the two results comes from the COM object.
        /// </summary>
        public virtual extern object TreeRootNoCreate
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
    }

    /// <summary>
    /// Creatable COM class implementing IDSOptimizationRegionAuto. The DispId values match what
    /// IDispatch callers pass to Invoke. A property's get and set accessors share one id, and the
    /// invoke kind tells them apart.
    /// </summary>
    [ComImport()]
    [Guid("cf769e58-f796-42f3-9f76-3efdb45f7ea4")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSOptimizationRegionAutoClass : Melmedex.Common.Interop.DSObjectsAuto.IDSOptimizationRegionAuto
    {
        /// <summary>
        /// Read-write string carried as a BSTR in both directions. Assigning null sends a null
        /// BSTR.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            set;
        }

        /// <summary>
        /// ID and the Class property below are read-only ints. No setter is declared, so managed
        /// code cannot change them through this class.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        public virtual extern int Class
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// Parent and Children come back as IDispatch pointers typed as object. To use them, cast
        /// to a known interface or call them late-bound through dynamic.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        public virtual extern object Children
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            get;
        }

        /// <summary>
        /// Enum values cross as their underlying integer, so an integer from the COM side with no
        /// named member still arrives as a valid enum instance.
        /// </summary>
        [DispId(7)]
        public virtual extern DSObjectTypes.eObjectState State
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// get_Tag and set_Tag are the two halves of one indexed property sharing DispId 10006.
        /// They are exposed as methods because C# cannot declare a named indexed property. The
        /// index is a uint, so negative positions cannot be passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(10006)]
        public virtual extern string get_Tag([In()] uint index);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In()] uint index, [In()][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse address tags by their text rather than by index.
        /// The COM object decides what happens with duplicate or absent tags.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([In()][MarshalAs(UnmanagedType.BStr)] string newVal);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In()][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// AddFigure, AddImage and AddComment take no arguments and return the new item as an
        /// IDispatch pointer typed as object. A cast to the wanted interface queries it and throws
        /// if that interface is unsupported.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(30)]
        public virtual extern object AddFigure();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In()][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Each read of TagCount is a separate COM call, so a loop condition that reads it crosses
        /// the boundary on every pass.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        [DispId(10)]
        public virtual extern DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(10)]
            set;
        }

        /// <summary>
        /// ComponentSelection and ExclusionComponentSelection are plain ints rather than an enum
        /// type, so any int value passes through unchecked.
        /// </summary>
        [DispId(12)]
        public virtual extern int ComponentSelection
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(12)]
            set;
        }

        /// <summary>
        /// Set-only, so code that reads GeometrySelection does not compile. The assigned object is
        /// passed as an IDispatch pointer: a managed object is wrapped for COM, and null sends a
        /// null pointer.
        /// </summary>
        [DispId(11)]
        public virtual extern object GeometrySelection
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(11)]
            set;
        }

        [DispId(13)]
        public virtual extern DSObjectTypes.DSGeometryDefineByType ExclusionDefineBy
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(13)]
            set;
        }

        /// <summary>
        /// Its enum type is distinct from DSGeometryDefineByType, so values of the two types cannot
        /// be assigned to each other without a cast.
        /// </summary>
        [DispId(15)]
        public virtual extern DSObjectTypes.DSBoundaryConditionSelectionType BoundaryConditionSelection
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(15)]
            set;
        }

        /// <summary>
        /// Write-only like GeometrySelection and marshaled the same way, as an IDispatch pointer.
        /// </summary>
        [DispId(14)]
        public virtual extern object ExclusionGeometrySelection
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(14)]
            set;
        }

        [DispId(16)]
        public virtual extern bool Suppressed
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(16)]
            set;
        }

        [DispId(17)]
        public virtual extern int ExclusionComponentSelection
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(17)]
            set;
        }

        /// <summary>
        /// The only member of this class without a DispId attribute. It is still reached through
        /// IDSOptimizationRegionAuto, and its result arrives typed as an IAnsIntColl wrapper rather
        /// than as object.
        /// </summary>
        public virtual extern AnsCoreObjects.IAnsIntColl ExclusionScopedToBCs
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(31)]
        public virtual extern object AddImage();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(32)]
        public virtual extern object AddComment();

        /// <summary>
        /// Unlike the other Add methods, this takes an argument: a selection object passed as
        /// IDispatch, where null sends a null pointer. The result is again an IDispatch pointer
        /// typed as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(33)]
        public virtual extern object AddExclusionRegion([In()][MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);

        /// <summary>
        /// OptimizationType and LatticeType are enum properties. As with State, any integer the
        /// object holds arrives unchanged even without a matching enum name.
        /// </summary>
        [DispId(35)]
        public virtual extern DSObjectTypes.DSOptimizationType OptimizationType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(35)]
            set;
        }

        [DispId(36)]
        public virtual extern DSObjectTypes.DSLatticeType LatticeType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(36)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(36)]
            set;
        }

        /// <summary>
        /// The density and size values are plain doubles with no managed range check. A MinDensity
        /// above MaxDensity, or a negative LatticeSize, is passed through as given.
        /// </summary>
        [DispId(37)]
        public virtual extern double MinDensity
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(37)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(37)]
            set;
        }

        [DispId(38)]
        public virtual extern double MaxDensity
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(38)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(38)]
            set;
        }

        [DispId(39)]
        public virtual extern double LatticeSize
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(39)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(39)]
            set;
        }

        /// <summary>
        /// Takes no arguments and returns nothing. Any change it makes to Name becomes visible only
        /// by reading the Name property again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern void RenameOptimizationRegionBasedOnType();

        /// <summary>
        /// ExclusionThickness, MoveLimit, MaxCumulatedDisplacement and
        /// TotalMeshDeformationTolerance are doubles passed by value, with no check here on sign or
        /// NaN.
        /// </summary>
        [DispId(42)]
        public virtual extern double ExclusionThickness
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(42)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(42)]
            set;
        }

        [DispId(43)]
        public virtual extern double MoveLimit
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(43)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(43)]
            set;
        }

        [DispId(44)]
        public virtual extern double MaxCumulatedDisplacement
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(44)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(44)]
            set;
        }

        [DispId(45)]
        public virtual extern double TotalMeshDeformationTolerance
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(45)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(45)]
            set;
        }

        /// <summary>
        /// Declared as a method rather than a property, so it must be called with parentheses. Each
        /// call fetches a fresh double from the object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(46)]
        public virtual extern double GetAverageMeshSize();

        [DispId(47)]
        public virtual extern DSObjectTypes.DSTopoInitializationModifier InitializationModifier
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(47)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(47)]
            set;
        }

        /// <summary>
        /// A plain double with no managed check. Nothing in this class links it to
        /// InitializationModifier, so each is set and read separately.
        /// </summary>
        [DispId(48)]
        public virtual extern double InitializationHoleSize
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(48)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(48)]
            set;
        }

        /// <summary>
        /// The three DSTopoPropertyControl properties pair by name with MoveLimit at 43,
        /// MaxCumulatedDisplacement at 44 and TotalMeshDeformationTolerance at 45. This class does
        /// not link the pairs, so setting one leaves its partner untouched.
        /// </summary>
        [DispId(49)]
        public virtual extern DSObjectTypes.DSTopoPropertyControl MoveLimitControl
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(49)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(49)]
            set;
        }

        [DispId(50)]
        public virtual extern DSObjectTypes.DSTopoPropertyControl MaxCumulatedDisplacementControl
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(50)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(50)]
            set;
        }

        [DispId(51)]
        public virtual extern DSObjectTypes.DSTopoPropertyControl MeshDeformationToleranceControl
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(51)]
            set;
        }

        /// <summary>
        /// Takes a plain int named dispid. The DispIds declared on this class are ints of that
        /// kind, such as 37 on MinDensity or 43 on MoveLimit. The result is returned as a plain
        /// int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern int get_UnitTypeByDispid([In()] int dispid);

        /// <summary>
        /// get_UnitStringByDispid and get_ParamNameByDispid take the same int argument and return
        /// BSTR text, which becomes a managed string on return. A null BSTR becomes null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(53)]
        public virtual extern string get_UnitStringByDispid([In()] int dispid);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(54)]
        public virtual extern string get_ParamNameByDispid([In()] int dispid);
    }
}
#pragma warning restore 1591
