#pragma warning disable 1591

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport makes the runtime treat this class as a COM wrapper: construction creates the COM
    /// object from the GUID below, and every member must be extern with no managed body. If no
    /// server is registered for that GUID, construction fails with a COMException. FCanCreate
    /// records the type as creatable. ClassInterfaceType.None stops the runtime from generating a
    /// class interface, so COM sees only IDSEngineeringModelControlAuto, and callers are better
    /// served holding that interface than this class.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.GuidAttribute("979CC5E9-328C-4010-80A2-4CCA5541389F")]
    public class _DSEngineeringModelControlAutoClass : IDSEngineeringModelControlAuto
    {
        /// <summary>
        /// Read-write string marshaled as a BSTR in both directions. On get, the marshaler turns
        /// the returned BSTR into a managed string and frees the BSTR. On set, it builds a BSTR
        /// from the managed string for the duration of the call. A null or empty name reaches the
        /// COM object as given, and how it reacts is decided there.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            // Each accessor repeats its property's DispId and is extern InternalCall, so every get
            // or set is its own call into the COM object with no managed caching; reading Name
            // twice makes two calls. A failing HRESULT from the object surfaces as an exception at
            // the call site.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only: there is no setter, so the value can only come from the COM object. It is a
        /// plain int returned by value.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
        }

        /// <summary>
        /// Read-only and typed as a raw int rather than an enum, unlike State and ControlType, so
        /// any interpretation of the number is left to callers.
        /// </summary>
        [DispId(3)]
        public virtual extern int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
        }

        /// <summary>
        /// Marshaled from an IDispatch pointer into a static type of object. Callers get a
        /// runtime-callable wrapper that they must cast to a known interface or use through late
        /// binding (for example dynamic). A null interface pointer comes back as null.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Uses the same IDispatch-to-object marshaling as Parent. Because the static type is
        /// object, this class does not fix the shape of what is returned; callers cast or bind late
        /// to enumerate it.
        /// </summary>
        [DispId(5)]
        public virtual extern object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only enum from the DSObjectTypes namespace, passed across as its underlying
        /// integer. Unlike Status, it has no setter, and its type eObjectState differs from
        /// Status's type.
        /// </summary>
        [DispId(7)]
        public virtual extern eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            get;
        }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006. A late-bound caller therefore reaches both
        /// through one dispatch ID, and the invoke kind (get or put) tells them apart. C# cannot
        /// declare an indexed property on a class, so both appear as methods. The index is uint,
        /// the same type as TagCount, so `for (uint i = 0; i &lt; TagCount; i++)` needs no casts.
        /// An out-of-range index is handled by the COM object, and any failing HRESULT becomes an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        /// <summary>
        /// Writes newVal at the given index through the put side of DispId 10006. The string goes
        /// in as a BSTR, and the call returns nothing, so success is signalled only by the absence
        /// of an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Takes only the tag text, with no index. Whether a duplicate is rejected, ignored or
        /// stored twice is decided by the COM object; calling get_IsTagInUse first lets a caller
        /// avoid relying on that behaviour.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10003)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Identifies the tag by its text, not its position. A caller holding only an index first
        /// reads the string with get_Tag. A tag that is not present is handled on the COM side, and
        /// a failing HRESULT becomes an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10004)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Declared as a method despite its get_ prefix because it takes an argument. Its bool
        /// return has no MarshalAs, so the runtime's default boolean marshaling for COM calls
        /// applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10005)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Read-only unsigned count, fetched by a fresh COM call on every read. Reading it once
        /// before a loop saves a call per iteration. If tags are added or removed inside that loop,
        /// the saved value will not reflect the change.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10002)]
            get;
        }

        /// <summary>
        /// Read-write enum passed as its underlying integer. Together with ControlString it sits
        /// outside the prefixed groups (Setup_, ReadMesh_, Delete_, CreateEnclosure_, DirectMorph_,
        /// VolumeMesher_ and so on) that make up the rest of the class.
        /// </summary>
        [DispId(10)]
        public virtual extern EngineeringModelControlType ControlType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-write BSTR string with no format imposed here. Whatever text is assigned, including
        /// an empty string, is handed to the COM object unchanged.
        /// </summary>
        [DispId(11)]
        public virtual extern string ControlString
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write bool with default COM boolean marshaling. Setting it is a single call and
        /// does not touch any other property of this class.
        /// </summary>
        [DispId(12)]
        public virtual extern bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-write, unlike the read-only State. The two use different enum types
        /// (EngineeringModelObjectStatusType here, eObjectState there), so a value from one cannot
        /// be assigned to the other without an explicit cast.
        /// </summary>
        [DispId(13)]
        public virtual extern EngineeringModelObjectStatusType Status
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [param: In]
            set;
        }

        /// <summary>
        /// Plain BSTR string. No path checks happen on the managed side, so relative paths,
        /// directories that do not exist or an empty string all reach the COM object as given.
        /// </summary>
        [DispId(14)]
        public virtual extern string Setup_WorkingDirectory
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Signed int, so C# accepts zero or negative values here. Any allowed range is enforced,
        /// if at all, by the COM object.
        /// </summary>
        [DispId(15)]
        public virtual extern int Setup_NumberOfThreads
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            [param: In]
            set;
        }

        /// <summary>
        /// File name passed as a BSTR. Nothing here opens or checks the file, so a missing file can
        /// only show up when the COM object uses it.
        /// </summary>
        [DispId(16)]
        public virtual extern string ReadMesh_Filename
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Stored by its own call, separate from ReadMesh_Filename. This class does not tie the two
        /// together, so each must be set explicitly.
        /// </summary>
        [DispId(17)]
        public virtual extern bool ReadMesh_Append
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
            [param: In]
            set;
        }

        /// <summary>
        /// Output file name as a BSTR. As with ReadMesh_Filename, no check on the path is made
        /// before it crosses into COM.
        /// </summary>
        [DispId(18)]
        public virtual extern string WriteMesh_Filename
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// First of the scope pairs: an EngineeringModelScopeType at DispId 19 and its string
        /// Pattern at 20. The same layout repeats for every scope below; for example, SurfaceMesher
        /// uses 109 and 110. Each half is set by a separate call, so changing one leaves the other
        /// to the caller.
        /// </summary>
        [DispId(19)]
        public virtual extern EngineeringModelScopeType Delete_Scope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
            [param: In]
            set;
        }

        /// <summary>
        /// Pattern half of the Delete scope pair, as a BSTR. Its content is not parsed or validated
        /// in managed code.
        /// </summary>
        [DispId(20)]
        public virtual extern string Delete_Scope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// CreateEnclosure has three scope pairs: ExternalPart inner (21, 22), ExternalPart
        /// external (23, 24) and Sphere inner (30, 31). Each pair is independent of the others at
        /// this layer.
        /// </summary>
        [DispId(21)]
        public virtual extern EngineeringModelScopeType CreateEnclosure_ExternalPart_InnerScope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
            [param: In]
            set;
        }

        /// <summary>
        /// Inner-scope pattern string for ExternalPart, passed as a BSTR.
        /// </summary>
        [DispId(22)]
        public virtual extern string CreateEnclosure_ExternalPart_InnerScope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ExternalPart's second scope pair starts here, with its Pattern at DispId 24. It uses the
        /// same enum type as every other scope Method.
        /// </summary>
        [DispId(23)]
        public virtual extern EngineeringModelScopeType CreateEnclosure_ExternalPart_ExternalScope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
            [param: In]
            set;
        }

        [DispId(24)]
        public virtual extern string CreateEnclosure_ExternalPart_ExternalScope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write bool beside the name at DispId 26. The two are separate properties; this
        /// class neither clears nor checks the name when the flag changes.
        /// </summary>
        [DispId(25)]
        public virtual extern bool CreateEnclosure_ExternalPart_UseExistingMaterialPoint
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
            [param: In]
            set;
        }

        /// <summary>
        /// Material point name as a BSTR. Any link to the flag at DispId 25 is made by the COM
        /// object, not here.
        /// </summary>
        [DispId(26)]
        public virtual extern string CreateEnclosure_ExternalPart_VolumeMaterialPointName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The Sphere variant's only scope pair (30, 31); the sphere's numeric settings follow at
        /// 32 through 36.
        /// </summary>
        [DispId(30)]
        public virtual extern EngineeringModelScopeType CreateEnclosure_Sphere_InnerScope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
            [param: In]
            set;
        }

        [DispId(31)]
        public virtual extern string CreateEnclosure_Sphere_InnerScope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Bare double with no unit attached in code. get_UnitStringByDispid(32) is the member that
        /// can be asked which unit the COM object associates with this DispId.
        /// </summary>
        [DispId(32)]
        public virtual extern double CreateEnclosure_Sphere_PercentageIncrement
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
            [param: In]
            set;
        }

        /// <summary>
        /// Double with no range check on the managed side; zero and negative values are accepted by
        /// C# and passed on.
        /// </summary>
        [DispId(33)]
        public virtual extern double CreateEnclosure_Sphere_MinimalAbsoluteRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
            [param: In]
            set;
        }

        /// <summary>
        /// Signed int like Setup_NumberOfThreads, so a negative layer count compiles and is passed
        /// through unchanged.
        /// </summary>
        [DispId(34)]
        public virtual extern int CreateEnclosure_Sphere_MinimalNumberOfVolumetricLayers
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(34)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(34)]
            [param: In]
            set;
        }

        /// <summary>
        /// Uses EngineeringModelSurfaceMeshType, the same enum type as SurfaceMesher_MeshType, so a
        /// value can be copied between the two without a cast.
        /// </summary>
        [DispId(35)]
        public virtual extern EngineeringModelSurfaceMeshType CreateEnclosure_Sphere_MeshType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(35)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(35)]
            [param: In]
            set;
        }

        /// <summary>
        /// Double beside Sphere_MeshType. Nothing here makes its use depend on the chosen mesh
        /// type; any such dependency belongs to the COM object.
        /// </summary>
        [DispId(36)]
        public virtual extern double CreateEnclosure_Sphere_ConstantSize
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(36)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(36)]
            [param: In]
            set;
        }

        /// <summary>
        /// First of three UserNames strings (37 to 39). Each is an independent BSTR property, and
        /// no uniqueness between them is checked here.
        /// </summary>
        [DispId(37)]
        public virtual extern string CreateEnclosure_UserNames_VolumeZoneName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(37)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(37)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Internal label name, passed as a BSTR and stored by its own call.
        /// </summary>
        [DispId(38)]
        public virtual extern string CreateEnclosure_UserNames_InternalLabelName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(38)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(38)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// External label name; like the other two, an empty or duplicate value is forwarded as is.
        /// </summary>
        [DispId(39)]
        public virtual extern string CreateEnclosure_UserNames_ExternalLabelName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(39)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(39)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Scope pair for SetZoneProperty (40, 41). The property name and value that follow are
        /// separate strings.
        /// </summary>
        [DispId(40)]
        public virtual extern EngineeringModelScopeType SetZoneProperty_Scope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
            [param: In]
            set;
        }

        [DispId(41)]
        public virtual extern string SetZoneProperty_Scope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(41)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(41)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Property name as free text. No list of allowed names is enforced in managed code.
        /// </summary>
        [DispId(42)]
        public virtual extern string SetZoneProperty_PropertyName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(42)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(42)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Value is a string, not a typed value, so callers format numbers themselves. Formatting
        /// with the current culture can produce a comma separator (0,5 rather than 0.5), while
        /// CultureInfo.InvariantCulture gives the same text on every machine.
        /// </summary>
        [DispId(43)]
        public virtual extern string SetZoneProperty_PropertyValue
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(43)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(43)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Scope pair for CreateTopology (44, 45); no other settings for that operation are
        /// declared here.
        /// </summary>
        [DispId(44)]
        public virtual extern EngineeringModelScopeType CreateTopology_Scope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(44)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(44)]
            [param: In]
            set;
        }

        [DispId(45)]
        public virtual extern string CreateTopology_Scope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(45)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(45)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Scope pair for ConstantVolumetricSizeField (46, 47), followed by its size at 48.
        /// </summary>
        [DispId(46)]
        public virtual extern EngineeringModelScopeType ConstantVolumetricSizeField_Scope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(46)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(46)]
            [param: In]
            set;
        }

        [DispId(47)]
        public virtual extern string ConstantVolumetricSizeField_Scope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(47)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(47)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Double size with no unit in the type. get_UnitStringByDispid(48) or
        /// get_UnitTypeByDispid(48) are the queries that can describe it.
        /// </summary>
        [DispId(48)]
        public virtual extern double ConstantVolumetricSizeField_ConstantSize
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(48)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(48)]
            [param: In]
            set;
        }

        /// <summary>
        /// Name string for a volumetric size field. It is not checked against
        /// ActiveVolumetricSizeField_Name or any other name.
        /// </summary>
        [DispId(49)]
        public virtual extern string VolumetricSizeField_UserNames_Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(49)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(49)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// File name for loading a size field, passed as a BSTR. No file access happens in managed
        /// code.
        /// </summary>
        [DispId(50)]
        public virtual extern string LoadVolumetricSizeField_Filename
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Selects a field by name as plain text. A name that matches no field is handled, if at
        /// all, by the COM object.
        /// </summary>
        [DispId(51)]
        public virtual extern string ActiveVolumetricSizeField_Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(51)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(51)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Scope pair for Extrude_ConstantLayers (52, 53), followed by height (54) and layer count
        /// (55).
        /// </summary>
        [DispId(52)]
        public virtual extern EngineeringModelScopeType Extrude_ConstantLayers_Scope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(52)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(52)]
            [param: In]
            set;
        }

        [DispId(53)]
        public virtual extern string Extrude_ConstantLayers_Scope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(53)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(53)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Double height; zero and negative values pass the C# side unchanged.
        /// </summary>
        [DispId(54)]
        public virtual extern double Extrude_ConstantLayers_ConstantHeight
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(54)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(54)]
            [param: In]
            set;
        }

        /// <summary>
        /// Signed int count, so zero or negative values are accepted at this layer.
        /// </summary>
        [DispId(55)]
        public virtual extern int Extrude_ConstantLayers_NumberOfLayers
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(55)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(55)]
            [param: In]
            set;
        }

        /// <summary>
        /// Scope pair for FillHoles_SingleHole (56, 57), with no further settings declared for it.
        /// </summary>
        [DispId(56)]
        public virtual extern EngineeringModelScopeType FillHoles_SingleHole_Scope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(56)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(56)]
            [param: In]
            set;
        }

        [DispId(57)]
        public virtual extern string FillHoles_SingleHole_Scope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(57)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(57)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// DirectMorph has four consecutive scope pairs: Control (58, 59), Fixed (60, 61), Rigid
        /// (62, 63) and Morphable (64, 65). This class does not check whether scopes overlap.
        /// </summary>
        [DispId(58)]
        public virtual extern EngineeringModelScopeType DirectMorph_ControlScope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(58)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(58)]
            [param: In]
            set;
        }

        [DispId(59)]
        public virtual extern string DirectMorph_ControlScope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(59)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(59)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Fixed scope pair, same enum type as the other DirectMorph scopes.
        /// </summary>
        [DispId(60)]
        public virtual extern EngineeringModelScopeType DirectMorph_FixedScope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
            [param: In]
            set;
        }

        [DispId(61)]
        public virtual extern string DirectMorph_FixedScope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(61)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(61)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Rigid scope pair, kept separate from Fixed and Morphable at this layer.
        /// </summary>
        [DispId(62)]
        public virtual extern EngineeringModelScopeType DirectMorph_RigidScope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(62)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(62)]
            [param: In]
            set;
        }

        [DispId(63)]
        public virtual extern string DirectMorph_RigidScope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(63)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(63)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Morphable scope pair. The advanced settings at 95 to 100 carry the
        /// MorphableScopeAdvanced name but are separate properties.
        /// </summary>
        [DispId(64)]
        public virtual extern EngineeringModelScopeType DirectMorph_MorphableScope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(64)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(64)]
            [param: In]
            set;
        }

        [DispId(65)]
        public virtual extern string DirectMorph_MorphableScope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(65)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(65)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Cylindrical scaling uses seven doubles: center X, Y, Z (66 to 68), axis X, Y, Z (69 to
        /// 71) and scale factor (72). Setting a point or axis takes three calls, and no member sets
        /// all three at once.
        /// </summary>
        [DispId(66)]
        public virtual extern double DirectMorph_CylindricalScaling_Center_X
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(66)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(66)]
            [param: In]
            set;
        }

        [DispId(67)]
        public virtual extern double DirectMorph_CylindricalScaling_Center_Y
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(67)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(67)]
            [param: In]
            set;
        }

        [DispId(68)]
        public virtual extern double DirectMorph_CylindricalScaling_Center_Z
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(68)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(68)]
            [param: In]
            set;
        }

        /// <summary>
        /// Axis components are set one by one. This class does not normalise the axis or reject a
        /// zero vector such as (0, 0, 0).
        /// </summary>
        [DispId(69)]
        public virtual extern double DirectMorph_CylindricalScaling_Axis_X
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(69)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(69)]
            [param: In]
            set;
        }

        [DispId(70)]
        public virtual extern double DirectMorph_CylindricalScaling_Axis_Y
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
            [param: In]
            set;
        }

        [DispId(71)]
        public virtual extern double DirectMorph_CylindricalScaling_Axis_Z
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(71)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(71)]
            [param: In]
            set;
        }

        /// <summary>
        /// Double scale factor; a value of 0 or a negative number passes through the C# side
        /// unchanged.
        /// </summary>
        [DispId(72)]
        public virtual extern double DirectMorph_CylindricalScaling_ScaleFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(72)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(72)]
            [param: In]
            set;
        }

        /// <summary>
        /// Spherical scaling mirrors the cylindrical block without an axis: center X, Y, Z at 73 to
        /// 75 and scale factor at 76.
        /// </summary>
        [DispId(73)]
        public virtual extern double DirectMorph_SphericalScaling_Center_X
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(73)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(73)]
            [param: In]
            set;
        }

        [DispId(74)]
        public virtual extern double DirectMorph_SphericalScaling_Center_Y
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(74)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(74)]
            [param: In]
            set;
        }

        [DispId(75)]
        public virtual extern double DirectMorph_SphericalScaling_Center_Z
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(75)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(75)]
            [param: In]
            set;
        }

        /// <summary>
        /// Scale factor for the spherical variant, independent of the cylindrical one at DispId 72.
        /// </summary>
        [DispId(76)]
        public virtual extern double DirectMorph_SphericalScaling_ScaleFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(76)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(76)]
            [param: In]
            set;
        }

        /// <summary>
        /// Translation is three doubles (77 to 79). Moving by (1, 0, 0) means setting X to 1 and
        /// both Y and Z to 0 explicitly, because earlier values are not reset here.
        /// </summary>
        [DispId(77)]
        public virtual extern double DirectMorph_Translation_Delta_X
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(77)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(77)]
            [param: In]
            set;
        }

        [DispId(78)]
        public virtual extern double DirectMorph_Translation_Delta_Y
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(78)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(78)]
            [param: In]
            set;
        }

        [DispId(79)]
        public virtual extern double DirectMorph_Translation_Delta_Z
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(79)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(79)]
            [param: In]
            set;
        }

        /// <summary>
        /// Rotation uses center X, Y, Z (80 to 82), axis X, Y, Z (83 to 85) and an angle (86), each
        /// assigned by its own call.
        /// </summary>
        [DispId(80)]
        public virtual extern double DirectMorph_Rotation_Center_X
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(80)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(80)]
            [param: In]
            set;
        }

        [DispId(81)]
        public virtual extern double DirectMorph_Rotation_Center_Y
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(81)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(81)]
            [param: In]
            set;
        }

        [DispId(82)]
        public virtual extern double DirectMorph_Rotation_Center_Z
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(82)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(82)]
            [param: In]
            set;
        }

        [DispId(83)]
        public virtual extern double DirectMorph_Rotation_Axis_X
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(83)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(83)]
            [param: In]
            set;
        }

        [DispId(84)]
        public virtual extern double DirectMorph_Rotation_Axis_Y
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(84)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(84)]
            [param: In]
            set;
        }

        [DispId(85)]
        public virtual extern double DirectMorph_Rotation_Axis_Z
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(85)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(85)]
            [param: In]
            set;
        }

        /// <summary>
        /// Angle is a bare double. This class does not fix whether it is in degrees or radians;
        /// get_UnitStringByDispid(86) is the query that can report the unit.
        /// </summary>
        [DispId(86)]
        public virtual extern double DirectMorph_Rotation_Angle
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(86)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(86)]
            [param: In]
            set;
        }

        /// <summary>
        /// MatchMorph has source and target pairs twice: SourceTarget (87 to 90) and Hint (91 to
        /// 94). Each Method has its Pattern at the next DispId.
        /// </summary>
        [DispId(87)]
        public virtual extern EngineeringModelScopeType MatchMorph_SourceTarget_SourceScope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(87)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(87)]
            [param: In]
            set;
        }

        [DispId(88)]
        public virtual extern string MatchMorph_SourceTarget_SourceScope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(88)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(88)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Target scope for SourceTarget, independent of the source pair at 87 and 88.
        /// </summary>
        [DispId(89)]
        public virtual extern EngineeringModelScopeType MatchMorph_SourceTarget_TargetScope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(89)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(89)]
            [param: In]
            set;
        }

        [DispId(90)]
        public virtual extern string MatchMorph_SourceTarget_TargetScope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(90)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(90)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Hint source scope pair (91, 92). It is a separate setting from the SourceTarget source.
        /// </summary>
        [DispId(91)]
        public virtual extern EngineeringModelScopeType MatchMorph_Hint_SourceScope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(91)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(91)]
            [param: In]
            set;
        }

        [DispId(92)]
        public virtual extern string MatchMorph_Hint_SourceScope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(92)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(92)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Hint target scope pair (93, 94), the last scope pair of MatchMorph.
        /// </summary>
        [DispId(93)]
        public virtual extern EngineeringModelScopeType MatchMorph_Hint_TargetScope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(93)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(93)]
            [param: In]
            set;
        }

        [DispId(94)]
        public virtual extern string MatchMorph_Hint_TargetScope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(94)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(94)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// MorphableScopeAdvanced settings run from 95 to 100: a bool, two modality enums, a ring
        /// count, a distance and a cushion percentage.
        /// </summary>
        [DispId(95)]
        public virtual extern bool Morph_MorphableScopeAdvanced_FreeEdgesAsFixed
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(95)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(95)]
            [param: In]
            set;
        }

        [DispId(96)]
        public virtual extern EngineeringModelSurfaceScopeModalityType Morph_MorphableScopeAdvanced_SurfaceScopeModality
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(96)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(96)]
            [param: In]
            set;
        }

        /// <summary>
        /// Signed int ring count, so negative values compile and are forwarded unchanged.
        /// </summary>
        [DispId(97)]
        public virtual extern int Morph_MorphableScopeAdvanced_NumberOfRings
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(97)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(97)]
            [param: In]
            set;
        }

        [DispId(98)]
        public virtual extern double Morph_MorphableScopeAdvanced_Distance
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(98)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(98)]
            [param: In]
            set;
        }

        [DispId(99)]
        public virtual extern EngineeringModelVolumeScopeModalityType Morph_MorphableScopeAdvanced_VolumeScopeModality
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(99)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(99)]
            [param: In]
            set;
        }

        /// <summary>
        /// Percentage as a double. Whether 10 or 0.1 means ten percent is not decided by this
        /// class.
        /// </summary>
        [DispId(100)]
        public virtual extern double Morph_MorphableScopeAdvanced_VolumeCushionPercentage
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
            [param: In]
            set;
        }

        /// <summary>
        /// SolverAdvanced settings span 101 to 103: a biasing enum, its intensity as a double and a
        /// bool.
        /// </summary>
        [DispId(101)]
        public virtual extern EngineeringModelMorphingBiasingType Morph_SolverAdvanced_BiasingModality
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
            [param: In]
            set;
        }

        [DispId(102)]
        public virtual extern double Morph_SolverAdvanced_BiasingIntensity
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
            [param: In]
            set;
        }

        [DispId(103)]
        public virtual extern bool Morph_SolverAdvanced_PreserveBoundaryLayers
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(103)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(103)]
            [param: In]
            set;
        }

        /// <summary>
        /// Recording file name as a BSTR, with no relation to Morph_Playback_Filename enforced
        /// here.
        /// </summary>
        [DispId(104)]
        public virtual extern string Morph_Recording_Filename
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(104)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(104)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Playback uses a scope pair (105, 106), a file name (107) and a scale factor (108).
        /// </summary>
        [DispId(105)]
        public virtual extern EngineeringModelScopeType Morph_Playback_Scope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(105)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(105)]
            [param: In]
            set;
        }

        [DispId(106)]
        public virtual extern string Morph_Playback_Scope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(106)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(106)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(107)]
        public virtual extern string Morph_Playback_Filename
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(107)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(107)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Double scale factor for playback, distinct from the DirectMorph scale factors at 72 and
        /// 76.
        /// </summary>
        [DispId(108)]
        public virtual extern double Morph_Playback_ScaleFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(108)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(108)]
            [param: In]
            set;
        }

        /// <summary>
        /// SurfaceMesher settings span 109 to 114: a scope pair, mesh type, a delete flag, a
        /// constant size and a target skewness.
        /// </summary>
        [DispId(109)]
        public virtual extern EngineeringModelScopeType SurfaceMesher_Scope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(109)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(109)]
            [param: In]
            set;
        }

        [DispId(110)]
        public virtual extern string SurfaceMesher_Scope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(111)]
        public virtual extern EngineeringModelSurfaceMeshType SurfaceMesher_MeshType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(111)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(111)]
            [param: In]
            set;
        }

        [DispId(112)]
        public virtual extern bool SurfaceMesher_DeleteMeshVolumes
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(112)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(112)]
            [param: In]
            set;
        }

        [DispId(113)]
        public virtual extern double SurfaceMesher_ConstantSize
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(113)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(113)]
            [param: In]
            set;
        }

        /// <summary>
        /// Double skewness target; any valid range is set by the COM object, not checked here.
        /// </summary>
        [DispId(114)]
        public virtual extern double SurfaceMesher_TargetSkewness
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(114)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(114)]
            [param: In]
            set;
        }

        /// <summary>
        /// VolumeMesher settings span 115 to 120: a scope pair, a mesh type of
        /// EngineeringModelVolumeMeshType, a growth rate, a remesh flag and a constant size.
        /// </summary>
        [DispId(115)]
        public virtual extern EngineeringModelScopeType VolumeMesher_Scope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(115)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(115)]
            [param: In]
            set;
        }

        [DispId(116)]
        public virtual extern string VolumeMesher_Scope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(116)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(116)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(117)]
        public virtual extern EngineeringModelVolumeMeshType VolumeMesher_MeshType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(117)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(117)]
            [param: In]
            set;
        }

        /// <summary>
        /// Double growth rate with no bounds applied on the managed side.
        /// </summary>
        [DispId(118)]
        public virtual extern double VolumeMesher_GrowthRate
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(118)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(118)]
            [param: In]
            set;
        }

        [DispId(119)]
        public virtual extern bool VolumeMesher_Remesh
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(119)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(119)]
            [param: In]
            set;
        }

        [DispId(120)]
        public virtual extern double VolumeMesher_ConstantSize
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(120)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(120)]
            [param: In]
            set;
        }

        /// <summary>
        /// ImproveVolumeMesh settings span 121 to 126: a scope pair, a target skewness, a dihedral
        /// angle, an attempt count and a boundary-node flag.
        /// </summary>
        [DispId(121)]
        public virtual extern EngineeringModelScopeType ImproveVolumeMesh_Scope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(121)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(121)]
            [param: In]
            set;
        }

        [DispId(122)]
        public virtual extern string ImproveVolumeMesh_Scope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(122)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(122)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(123)]
        public virtual extern double ImproveVolumeMesh_TargetSkewness
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(123)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(123)]
            [param: In]
            set;
        }

        /// <summary>
        /// Angle as a bare double; get_UnitStringByDispid(124) is the query that can tell which
        /// unit applies.
        /// </summary>
        [DispId(124)]
        public virtual extern double ImproveVolumeMesh_DihedralAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(124)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(124)]
            [param: In]
            set;
        }

        /// <summary>
        /// Signed int attempt count; zero or negative values are forwarded unchanged.
        /// </summary>
        [DispId(125)]
        public virtual extern int ImproveVolumeMesh_NumberOfAttempts
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(125)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(125)]
            [param: In]
            set;
        }

        [DispId(126)]
        public virtual extern bool ImproveVolumeMesh_RestrictBoundaryNodes
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(126)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(126)]
            [param: In]
            set;
        }

        /// <summary>
        /// ConvertToQuadratic uses a scope pair (127, 128) and a bool at 129.
        /// </summary>
        [DispId(127)]
        public virtual extern EngineeringModelScopeType ConvertToQuadratic_Scope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(127)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(127)]
            [param: In]
            set;
        }

        [DispId(128)]
        public virtual extern string ConvertToQuadratic_Scope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(128)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(128)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(129)]
        public virtual extern bool ConvertToQuadratic_CreateQuadraticElements
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(129)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(129)]
            [param: In]
            set;
        }

        /// <summary>
        /// Wrapper settings span 130 to 137: a scope pair, a live-region enum, a delete-input flag,
        /// a constant size, a geometry fidelity and two output names.
        /// </summary>
        [DispId(130)]
        public virtual extern EngineeringModelScopeType Wrapper_Scope_Method
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(130)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(130)]
            [param: In]
            set;
        }

        [DispId(131)]
        public virtual extern string Wrapper_Scope_Pattern
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(131)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(131)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(132)]
        public virtual extern EngineeringModelWrapperLiveRegionType Wrapper_LiveRegionType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(132)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(132)]
            [param: In]
            set;
        }

        /// <summary>
        /// Bool passed with default COM boolean marshaling. Its effect on the input scope is
        /// decided entirely by the COM object.
        /// </summary>
        [DispId(133)]
        public virtual extern bool Wrapper_DeleteInputScope
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(133)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(133)]
            [param: In]
            set;
        }

        [DispId(134)]
        public virtual extern double Wrapper_ConstantSize
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(134)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(134)]
            [param: In]
            set;
        }

        [DispId(135)]
        public virtual extern double Wrapper_GeometryFidelity
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(135)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(135)]
            [param: In]
            set;
        }

        /// <summary>
        /// Output part name, followed by the volume name at 137. Both are independent BSTR strings
        /// that are not checked for conflicts here.
        /// </summary>
        [DispId(136)]
        public virtual extern string Wrapper_WrappedPartName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(136)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(136)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(137)]
        public virtual extern string Wrapper_WrappedVolumeName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(137)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(137)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Single double with no unit in code; get_UnitStringByDispid(138) can be asked for one.
        /// </summary>
        [DispId(138)]
        public virtual extern double LeakPrevention_MaxHoleSize
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(138)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(138)]
            [param: In]
            set;
        }

        /// <summary>
        /// Material point settings are a type enum (139) and coordinates X, Y, Z (140 to 142), each
        /// assigned by a separate call.
        /// </summary>
        [DispId(139)]
        public virtual extern EngineeringModelMaterialPointType MaterialPoint_Type
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(139)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(139)]
            [param: In]
            set;
        }

        /// <summary>
        /// X coordinate; setting a point needs this and the Y and Z properties, since no single
        /// member takes all three.
        /// </summary>
        [DispId(140)]
        public virtual extern double MaterialPoint_Coordinates_X
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(140)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(140)]
            [param: In]
            set;
        }

        [DispId(141)]
        public virtual extern double MaterialPoint_Coordinates_Y
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(141)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(141)]
            [param: In]
            set;
        }

        [DispId(142)]
        public virtual extern double MaterialPoint_Coordinates_Z
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(142)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(142)]
            [param: In]
            set;
        }

        /// <summary>
        /// Takes a dispatch ID as an int, the same kind of value as the DispId attributes in this
        /// class; for example, 120 refers to VolumeMesher_ConstantSize. What comes back for an ID
        /// this class does not declare is decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(143)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);

        /// <summary>
        /// String counterpart of get_UnitTypeByDispid, keyed by the same dispid argument and
        /// returned as a BSTR that the marshaler converts to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(144)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);

        /// <summary>
        /// Returns the parameter name the COM object holds for a dispatch ID. With
        /// get_UnitStringByDispid it lets a caller build a label, such as a name plus unit, from a
        /// DispId alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(145)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
    }
}
