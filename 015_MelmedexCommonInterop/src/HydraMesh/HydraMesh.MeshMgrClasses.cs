/*
 * Declares managed wrappers for five COM classes in a mesh library: a collection of face-region
 * meshes, a manager of region mesh configurations with import, export and persistence calls, a
 * mesh grouping, a mesh-quality metric graph and a metric summary. Each class carries a COM class
 * identifier, so constructing it with new makes the runtime create the native object. Every member
 * is an extern stub whose body the runtime supplies by forwarding the call to that object. Data
 * crosses the boundary as uint ids and indexes, BSTR strings, enums, value structs and interface
 * pointers from the AnsCoreObjects namespace, such as the multiplatform stream used for saving and
 * loading.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.HydraMesh
{
    /// <summary>
    /// FCanCreate marks the class as creatable, and the Guid is the class id used when the runtime
    /// creates the native object. ClassInterfaceType.None means the class exposes no interface of
    /// its own, so clients reach its members through IFaceRegionMeshColl and IBaseMeshColl. Because
    /// the class has ComImport, C# requires every member to be extern, so no managed logic can be
    /// added to it.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("73bae3e2-3a4e-46c2-82fc-ec34a126e9a0")]
    [ComImport]
    public class _FaceRegionMeshCollClass : IFaceRegionMeshColl, IBaseMeshColl
    {
        /// <summary>
        /// The count comes back through an out parameter, not a return value. No member here has
        /// PreserveSig, so a failing HRESULT from the native call surfaces as a managed exception
        /// rather than as a status code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        public virtual extern void Count(out uint iNumItems);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([In] uint id);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        public virtual extern void Clear();

        /// <summary>
        /// IterReset, IterNext, IsIterValid and CurrentItem take no position argument, so the
        /// cursor lives in the native object and is shared by every caller holding the same
        /// instance; two interleaved loops over one collection would move the same cursor.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void IterReset();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        public virtual extern void IterNext();

        /// <summary>
        /// The validity flag arrives as an int rather than a bool, so callers test the number
        /// themselves; DoesIdExist reports the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(6)]
        public virtual extern void IsIterValid(out int isValid);

        /// <summary>
        /// The returned collection holds uint values, the same type that Remove, DoesIdExist and
        /// ItemById take as an id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        public virtual extern void IdList([MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl idList);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DoesIdExist([In] uint id, out int isExist);

        /// <summary>
        /// DispId 9 is skipped here. Late-bound IDispatch clients bind by these numbers, so they
        /// must match the native object's dispatch ids. The order of members in this class plays no
        /// part in that binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFaceRegionMesh ItemById([In] uint id);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFaceRegionMesh CurrentItem();

        /// <summary>
        /// ItemAtIndex takes a position while ItemById takes an id; both are uint and return the
        /// same interface, so passing one where the other is meant still compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFaceRegionMesh ItemAtIndex([In] uint index);

        /// <summary>
        /// The mesh is passed as a COM interface pointer, so the argument must be an object that
        /// can be marshaled as IFaceRegionMesh; the method returns nothing.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Insert([In] [MarshalAs(UnmanagedType.Interface)] IFaceRegionMesh ptrRegMesh);
    }

    /// <summary>
    /// Creatable COM class reached through IHydraMeshMgr. Most of its calls identify a region mesh
    /// configuration by a uint config id: InitRegionMeshConfig takes one together with a region
    /// type, and the get, link, unlink, cache and export calls take one as their first argument.
    /// </summary>
    [ComImport]
    [Guid("56e77656-1b02-4f7b-9106-73e2baacc57a")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _HydraMeshMgrClass : IHydraMeshMgr
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        public virtual extern void Clear();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        public virtual extern void Refresh();

        /// <summary>
        /// PartManager is marshaled as a bare IUnknown, so it is typed object and the compiler
        /// checks nothing about what is assigned or returned; callers cast the result to the
        /// interface they expect.
        /// </summary>
        [DispId(3)]
        public virtual extern object PartManager
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(3)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// ProjectDirectory and ProjectName are marshaled as BSTR strings in both directions.
        /// </summary>
        [DispId(4)]
        public virtual extern string ProjectDirectory
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(4)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(5)]
        public virtual extern string ProjectName
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10)]
        public virtual extern void InitRegionMeshConfig([In] uint iConfigId, [In] RegionTypeEnum eRegType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(11)]
        public virtual extern IRegionMeshConfig GetRegionMeshConfig([In] uint iConfigId);

        /// <summary>
        /// Unlike GetRegionMeshConfig, this call hands back the collection through a ref parameter
        /// rather than a return value. The caller must therefore pass a definitely assigned
        /// variable, which may be null. Its value goes to the native side, and the result is
        /// written back into the same variable.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetRegionMeshConfigColl([MarshalAs(UnmanagedType.Interface)] ref IRegionMeshConfigColl ppRegionMshConfigColl);

        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LinkRegionMesh([In] uint toConfigId, [In] [MarshalAs(UnmanagedType.Interface)] IRegionMesh pRegionMesh);

        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UnlinkRegionMesh([In] uint iConfigId, [In] [MarshalAs(UnmanagedType.Interface)] IRegionMesh pRegionMesh);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(30)]
        public virtual extern void CacheConfigToDisk([In] uint iConfigId);

        /// <summary>
        /// The import returns a uint, the type that ExportACMOMesh, ExportMesh and
        /// CacheConfigToDisk take as a config id. The assembly mesh is passed as IUnknown, so an
        /// argument of any type compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(31)]
        public virtual extern uint ImportACMOMesh([MarshalAs(UnmanagedType.IUnknown)] [In] object piAssemblyMesh);

        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ExportACMOMesh([In] uint iConfigId, [MarshalAs(UnmanagedType.IUnknown)] [In] object piAssemblyMesh);

        /// <summary>
        /// ImportMesh carries DispId 32 although it is declared between 31 and 33, which is
        /// harmless because dispatch binds by number. ImportMesh and LoadFromFile both take a file
        /// name plus a MeshFileTypeEnum, but only ImportMesh returns a uint.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern uint ImportMesh([MarshalAs(UnmanagedType.BStr)] [In] string iFileName, [In] MeshFileTypeEnum eMeshFileType);

        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ExportMesh([In] uint iConfigId, [MarshalAs(UnmanagedType.BStr)] [In] string iFileName, [In] MeshFileTypeEnum eMeshFileType);
        
        /// <summary>
        /// The stream is passed in only, as an interface pointer the caller supplies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(35)]
        public virtual extern void SaveToStream([MarshalAs(UnmanagedType.Interface)][In] IAnsMultiplatformStream pStream);

        /// <summary>
        /// The 0U default for iFileVersion is compiled into each C# call site that omits it.
        /// Changing the default here therefore reaches existing callers only after they are
        /// recompiled.
        /// </summary>
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadFromStream([MarshalAs(UnmanagedType.Interface)][In] IAnsMultiplatformStream pStream, [In] uint iFileVersion = 0U);

        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveToFile([MarshalAs(UnmanagedType.BStr)][In] string iFileName);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(38)]
        public virtual extern void LoadFromFile([MarshalAs(UnmanagedType.BStr)][In] string iFileName, [In] MeshFileTypeEnum eMeshFileType);
    }

    /// <summary>
    /// Creatable COM class reached through IMeshGrouping. The per-group getters take an index, and
    /// C# cannot declare an indexed property other than this[]. They are therefore declared as
    /// methods named like property getters, with the index as their argument.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("2543140f-5dcf-4db8-a2d9-d3820f1fdf46")]
    [ComImport]
    public class _MeshGroupingClass : IMeshGrouping
    {
        /// <summary>
        /// Both accessors carry DispId 1, the same id as the property, which is how a COM
        /// property's get and put share one dispatch id; the setter's attributes continue on the
        /// next line.
        /// </summary>
        [DispId(1)]
        public virtual extern IRegionMeshConfig RegionMeshConfig { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)][return: MarshalAs(UnmanagedType.Interface)] get;
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)][param: In][param: MarshalAs(UnmanagedType.Interface)] set; }
        
        [DispId(2)]
        public virtual extern MeshTypeEnum Type { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
        
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In] set; }
        
        [DispId(3)]
        public virtual extern MeshGroupingEnum Grouping { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;
        
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In] set; }

        /// <summary>
        /// NumGroups has only a getter, so managed code cannot change the group count. It is a
        /// uint, the same type as the index the get_MeshGroup methods take.
        /// </summary>
        [DispId(5)]
        public virtual extern uint NumGroups { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] get; }
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Clear();

        /// <summary>
        /// get_MeshGroup returns an IAnsMINTColl, while get_MeshGroupAsAttVolInfo returns an
        /// IAnsUINTColl for the same index, so the two views of one group come back as different
        /// collection types.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(7)]
        public virtual extern IAnsMINTColl get_MeshGroup([In] uint index);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsUINTColl get_MeshGroupAsAttVolInfo([In] uint index);

        /// <summary>
        /// AxisAlignedBoxData is returned by value, so the caller holds its own struct and changing
        /// it does not alter the native grouping.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        public virtual extern AxisAlignedBoxData get_MeshGroupBoundingBox([In] uint index);
    }

    /// <summary>
    /// Creatable COM class reached through IMeshMetricGraph. Mesh, ElementTypeFilter,
    /// ShapeMetricType and YAxisOption are write-only properties, so managed code cannot read back
    /// what it set and must keep its own copy if it needs one later.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("133233fa-be29-495b-b382-25a3fa540aaa")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _MeshMetricGraphClass : IMeshMetricGraph
    {
        /// <summary>
        /// Mesh takes a bare IUnknown through a setter only, so an object of any type compiles as
        /// the value.
        /// </summary>
        [DispId(1)]
        public virtual extern object Mesh { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)][param: In][param: MarshalAs(UnmanagedType.IUnknown)] set; }
        [DispId(2)]
        public virtual extern object Graph { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)][return: MarshalAs(UnmanagedType.IUnknown)] get;

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IUnknown)]
        set;
        }

        [DispId(3)]
        public virtual extern int NumOfBars
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(3)]
            get;

            [DispId(3)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(4)]
        public virtual extern double XminImposed
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;

            [param: In]
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(5)]
        public virtual extern double XmaxImposed
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(5)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            [DispId(5)]
            set;
        }

        [DispId(6)]
        public virtual extern int ElementTypeFilter { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In][DispId(6)] set; }

        [DispId(7)]
        public virtual extern int ShapeMetricType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)][param: In] set; }

        [DispId(8)]
        public virtual extern int YAxisOption { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)][param: In] set; }

        /// <summary>
        /// GenerateGraphData, PopulateGraphDataFromAssemblyMesh and GenerateElementMetrics return
        /// nothing and have no out parameters. Any data they produce stays in the native object and
        /// is reachable only through the other members of this class.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GenerateGraphData();

        /// <summary>
        /// These two int parameters carry no [In] attribute, unlike most parameters here. For ints
        /// passed by value that changes nothing, since they are marshaled inward only anyway.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10)]
        public virtual extern void PopulateGraphDataFromAssemblyMesh(int unitSystem, int cadUnit);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GenerateElementMetrics(int lFilter);

        /// <summary>
        /// MeshMetricData is returned by value, so each call yields a separate struct for the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(12)]
        public virtual extern MeshMetricData GetMetricData();

        /// <summary>
        /// EditorBrowsable Never hides this method from IntelliSense, as it does FreeMemory. The
        /// element count comes back through the out parameter. pplElemIds is an IntPtr passed by
        /// value, so native code cannot change the caller's variable; anything it returns must be
        /// written into the memory that pointer addresses, and the caller has to supply a valid
        /// address.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetElementsForBar([In] int lDataSetIndex, [In] int lDataIndex, out int plNumElemIds, [Out] IntPtr pplElemIds);

        /// <summary>
        /// The element type is a plain int rather than an enum, so the compiler cannot check which
        /// values are accepted.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern MeshMetricData GetMetricDataForType([In] int lElementType);

        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double GetMetricForElementId([In] int lElemId);

        /// <summary>
        /// FreeMemory takes an IntPtr like GetElementsForBar's last parameter. The runtime never
        /// releases native memory behind a raw IntPtr, so any release has to be an explicit call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16)]
        public virtual extern void FreeMemory(IntPtr pplElemIds);
    }

    /// <summary>
    /// Creatable COM class reached through IMeshMetricSummary. Min, Max, Average, StdDev and Length
    /// are all readable and writable, and nothing in this class keeps them consistent with one
    /// another.
    /// </summary>
    [ComImport]
    [Guid("098a7c7f-2d00-48ea-8f94-44e175809b89")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _MeshMetricSummaryClass : IMeshMetricSummary
    {
        [DispId(1)]
        public virtual extern double Min
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            [DispId(1)]
            set;
        }

        [DispId(2)]
        public virtual extern double Max
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(2)]
            get;

            [DispId(2)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(3)]
        public virtual extern double Average
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(3)]
            get;

            [DispId(3)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(4)]
        public virtual extern double StdDev
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(4)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            [DispId(4)]
            set;
        }

        [DispId(5)]
        public virtual extern uint Length
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(5)]
            get;

            [DispId(5)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }

        [DispId(6)]
        public virtual extern MetricTypeEnum ActiveMetricType
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;

            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10)]
        public virtual extern void Clear();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(11)]
        public virtual extern void Save([MarshalAs(UnmanagedType.Interface)][In] IAnsMultiplatformStream piStream);

        /// <summary>
        /// Resume takes iFileVersion with no default, unlike _HydraMeshMgrClass.LoadFromStream, so
        /// every caller must pass it explicitly; Save takes no version argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(12)]
        public virtual extern void Resume([MarshalAs(UnmanagedType.Interface)][In] IAnsMultiplatformStream piStream, [In] uint iFileVersion);
    }
}
