namespace Melmedex.Common.Interop.IcemGateway
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The coclass IcemWBMeshService.
    /// </summary>
    [ComImport()]
    [Guid("8C945BE0-297E-4DD0-A3E5-68BF8E8FECA7")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _IcemWBMeshServiceClass : IIcemWBMeshService
    {
        
        // Methods
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void MeshPartMgrByPart([MarshalAs(UnmanagedType.IDispatch)] object pm, [MarshalAs(UnmanagedType.IDispatch)] object translator, uint assemblyId, int partId, eIcemMesherType mesherType, ref Melmedex.Common.Interop.DSMesher.MeshInputs meshInputs, [MarshalAs(UnmanagedType.BStr)] string outDomFile, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pFullyDefeaturedRefIds);
        
        /// <summary>
        /// The error record comes back by value, so each read copies both 1000-element character
        /// arrays plus the raw list pointers. The pointers are not owned by the returned copy, so
        /// read through them before calling free_LastError or reset_LastError.
        /// </summary>
        [DispId(2)]
        public virtual extern Melmedex.Common.Interop.IcemInputs._sIcemError LastError { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        
        /// <summary>
        /// The callback crosses as a bare IUnknown, so the service will query it for whatever
        /// callback interface it expects. A managed object that lacks that interface will fail only
        /// when the service uses it, not at this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void SetProgressCB([MarshalAs(UnmanagedType.IUnknown)] object progressCB);
        
        /// <summary>
        /// Like the other Set methods, this passes its argument as IUnknown. Only the COM identity
        /// reaches the service, not a managed type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void SetAnsMeshControlList([MarshalAs(UnmanagedType.IUnknown)] object piMeshControlList);
        
        /// <summary>
        /// The transform is handed over as IUnknown, so the native side decides which interface to
        /// use from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void SetTransform([MarshalAs(UnmanagedType.IUnknown)] object piTransform);
        
        /// <summary>
        /// The information collection crosses as IUnknown. Any typing is checked on the native side
        /// when the object is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void SetAnsInformationCollection([MarshalAs(UnmanagedType.IUnknown)] object piInformationCollection);
        
        /// <summary>
        /// The field mesher is passed as IUnknown rather than IDispatch, unlike the part manager
        /// and translator in MeshPartMgrByPart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void SetFieldMesherInterface([MarshalAs(UnmanagedType.IUnknown)] object pIFieldMesher);
        
        /// <summary>
        /// This takes no arguments and returns nothing, so any failure surfaces only as a COM
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void AnsProjectPointInit();
        
        /// <summary>
        /// This property has a getter and a setter on the same DispId. The setter argument is In
        /// only, so the service cannot write a changed value back through it.
        /// </summary>
        [DispId(9)]
        public virtual extern double MinElementSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In] set; }
        
        /// <summary>
        /// This setter also passes by value, so there is no round trip on assignment. Read the
        /// property again to see what the service kept.
        /// </summary>
        [DispId(10)]
        public virtual extern double MaxElementSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }
        
        /// <summary>
        /// This is an int, not a bool, at the COM boundary, so any nonzero value crosses as given.
        /// </summary>
        [DispId(11)]
        public virtual extern int UseSizeFunctions { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In] set; }
        
        /// <summary>
        /// This has only a getter, so managed code cannot switch the flag here. The create_ogrid
        /// field of _sIcemHexaBlockingParams is a separate int.
        /// </summary>
        [DispId(12)]
        public virtual extern int CreateOgrid { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }
        
        /// <summary>
        /// meshInputs is passed by ref, so the marshaler copies the struct in and back out. Any
        /// change the service makes to it is visible to the caller after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void DumpData([MarshalAs(UnmanagedType.IDispatch)] object piPartMgr, uint assemblyId, int partId, [MarshalAs(UnmanagedType.IDispatch)] object piInputMesh, ref Melmedex.Common.Interop.DSMesher.MeshInputs psMesherInputs, [MarshalAs(UnmanagedType.IDispatch)] object piMeshControls);
        
        /// <summary>
        /// This entry point is hidden from IntelliSense but stays callable. Parameters declared as
        /// ref uint pass the address of a single value and receive whatever the service writes
        /// there. The IntPtr parameters are raw buffers whose memory and length the caller must
        /// manage itself. Counts such as n_p_actives travel by value, but n_n_p_protected,
        /// n_p_faces and n_p_edges are ref and can come back changed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void AutoGroupCells([MarshalAs(UnmanagedType.IDispatch)] object p_piPart, ref uint p_actives, uint n_p_actives, System.IntPtr p_protected, uint n_p_protected, ref uint n_n_p_protected, ref int iVTPar, ref double dVTPar, System.IntPtr p_faces, ref uint n_p_faces, System.IntPtr n_n_p_faces, System.IntPtr p_edges, ref uint n_p_edges, System.IntPtr n_n_p_edges);
        
        /// <summary>
        /// This is hidden like AutoGroupCells, and its counts are by-value uints paired with IntPtr
        /// buffers. The face and edge count and pointer arguments appear in a different order here
        /// than in AutoGroupCells, so match them by name, not by position.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void AutoVTCleanup(uint n_p_faces, System.IntPtr n_n_p_faces, System.IntPtr p_faces, uint n_p_edges, System.IntPtr n_n_p_edges, System.IntPtr p_edges);
        
        /// <summary>
        /// Call this while the data behind the pointers in LastError is still needed only by code
        /// that already holds a copy. The meaning of which is fixed by the service.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void free_LastError(int which);
        
        /// <summary>
        /// This resets the error state on the service. Copies of LastError taken earlier keep their
        /// pointer values, but the data those pointers lead to is not guaranteed to remain.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void reset_LastError();
        
        /// <summary>
        /// The DispIds in this class jump from 18 to 30 after this member. New members must not
        /// reuse ids already taken here, or late-bound calls would reach the wrong method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void test_dummy();
        
        /// <summary>
        /// The name crosses as a BSTR. The marshaler allocates it for the call and frees it
        /// afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern void SetBlockingRemoteServer([MarshalAs(UnmanagedType.BStr)] string remServerName);
        
        /// <summary>
        /// clsctx takes the same numbers as eAnsBlockServerType, cast to uint: 1, 4 or 16. Both out
        /// interfaces are set by the service. A failing HRESULT turns into an exception, so neither
        /// out value can be relied on after a throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern void CreateIcemHexaBlocking([In] uint clsctx, [MarshalAs(UnmanagedType.Interface)] out IIcemHexaBlocking piIcemHexaBlk, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.DSPartMgr.IPmPartMgr piPartMgr);
        
        /// <summary>
        /// The share name crosses as a BSTR. ConnectToBlockingShare takes the same kind of name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern void RegisterToBlockingShare([MarshalAs(UnmanagedType.BStr)] string sharedBlkName);
        
        /// <summary>
        /// This returns an int status instead of throwing for every outcome. Callers must check the
        /// value rather than rely on exceptions alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern int ConnectToBlockingShare([MarshalAs(UnmanagedType.BStr)] string sharedBlkName);
        
        /// <summary>
        /// This has no arguments or return value. It pairs with CloseAnsBlockingServer and
        /// TerminateAnsBlockingServerRemote below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern void StartAnsBlockingServer();
        
        /// <summary>
        /// Any failure here reaches the caller only as a COM exception, since nothing is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern void CloseAnsBlockingServer();
        
        /// <summary>
        /// This setter and get_isAim are plain methods on separate DispIds (36 and 37), not a
        /// property. Callers must use the methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern void put_isAim([In] int newVal);
        
        /// <summary>
        /// The flag is an int. Compare it against zero rather than against one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern int get_isAim();
        
        /// <summary>
        /// The argument crosses as IUnknown and is In only. The service receives the COM identity
        /// and cannot return a different object through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern void add_PInfo([In] [MarshalAs(UnmanagedType.IUnknown)] object pi_void);
        
        /// <summary>
        /// This uses its own DispId, 39, apart from CloseAnsBlockingServer. It takes no arguments
        /// and reports failure only through an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern void TerminateAnsBlockingServerRemote();
    }

    /// <summary>
    /// The structure _sIcemEdgeBunching.
    /// </summary>
    public struct _sIcemEdgeBunching
    {
        /// <summary>
        /// type field
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string type;

        /// <summary>
        /// numSpacings field
        /// </summary>
        public int numSpacings;

        /// <summary>
        /// spacings field
        /// </summary>
        public IntPtr spacings;
    }

    /// <summary>
    /// The structure _sIcemEdgeMeshParams.
    /// </summary>
    public struct _sIcemEdgeMeshParams
    {
        /// <summary>
        /// nnodes field
        /// </summary>
        public int nnodes;

        /// <summary>
        /// length field
        /// </summary>
        public double length;

        /// <summary>
        /// sp1 field
        /// </summary>
        public double sp1;

        /// <summary>
        /// sp2 field
        /// </summary>
        public double sp2;

        /// <summary>
        /// rat1 field
        /// </summary>
        public double rat1;

        /// <summary>
        /// rat2 field
        /// </summary>
        public double rat2;

        /// <summary>
        /// spmax field
        /// </summary>
        public double spmax;

        /// <summary>
        /// law field
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string law;

        /// <summary>
        /// pars_locked field
        /// </summary>
        public int pars_locked;

        /// <summary>
        /// nnodes_locked field
        /// </summary>
        public int nnodes_locked;

        /// <summary>
        /// linked_edge field
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
        public int[] linked_edge;
    }

    /// <summary>
    /// The structure _sIcemEdgeShape.
    /// </summary>
    public struct _sIcemEdgeShape
    {
        /// <summary>
        /// numPoints field
        /// </summary>
        public int numPoints;

        /// <summary>
        /// pointCoords field
        /// </summary>
        public IntPtr pointCoords;

        /// <summary>
        /// getDims field
        /// </summary>
        public int getDims;

        /// <summary>
        /// numSubEdges field
        /// </summary>
        public int numSubEdges;

        /// <summary>
        /// subEdgeStartIdx field
        /// </summary>
        public IntPtr subEdgeStartIdx;

        /// <summary>
        /// subEdgeNumPoints field
        /// </summary>
        public IntPtr subEdgeNumPoints;

        /// <summary>
        /// subEdgeDim field
        /// </summary>
        public IntPtr subEdgeDim;
    }

    /// <summary>
    /// The structure _sIcemEntityName.
    /// </summary>
    public struct _sIcemEntityName
    {
        /// <summary>
        /// val field
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=1000)]
        public char[] val;
    }

    /// <summary>
    /// The structure _sIcemErrorWarningPassing.
    /// </summary>
    public struct _sIcemErrorWarningPassing
    {
        /// <summary>
        /// n_problems field
        /// </summary>
        public int n_problems;

        /// <summary>
        /// problems field
        /// </summary>
        public _sIcemMsg problems;

        /// <summary>
        /// displayed field
        /// </summary>
        public int displayed;
    }

    /// <summary>
    /// The structure _sIcemHexaBlock.
    /// </summary>
    public struct _sIcemHexaBlock
    {
        /// <summary>
        /// superb field
        /// </summary>
        public int superb;

        /// <summary>
        /// id field
        /// </summary>
        public int id;

        /// <summary>
        /// structured field
        /// </summary>
        public sbyte structured;

        /// <summary>
        /// active field
        /// </summary>
        public sbyte active;

        /// <summary>
        /// locked field
        /// </summary>
        public sbyte locked;

        /// <summary>
        /// ublock_num field
        /// </summary>
        public int ublock_num;

        /// <summary>
        /// corners field
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
        public int[] corners;
    }

    /// <summary>
    /// The structure _sIcemHexaBlockingParams.
    /// </summary>
    public struct _sIcemHexaBlockingParams
    {
        /// <summary>
        /// mappingType field
        /// </summary>
        public int mappingType;

        /// <summary>
        /// mappedSurfsList field
        /// </summary>
        [MarshalAs(UnmanagedType.Interface)]
        public Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl mappedSurfsList;

        /// <summary>
        /// sweptSurfsList field
        /// </summary>
        [MarshalAs(UnmanagedType.Interface)]
        public Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl sweptSurfsList;

        /// <summary>
        /// surfsList field
        /// </summary>
        [MarshalAs(UnmanagedType.Interface)]
        public Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl surfsList;

        /// <summary>
        /// bodiesList field
        /// </summary>
        [MarshalAs(UnmanagedType.Interface)]
        public Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl bodiesList;

        /// <summary>
        /// defeature_tol field
        /// </summary>
        public float defeature_tol;

        /// <summary>
        /// faceted_topo_tol field
        /// </summary>
        public float faceted_topo_tol;

        /// <summary>
        /// asf_mesh_file field
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string asf_mesh_file;

        /// <summary>
        /// incremental field
        /// </summary>
        public int incremental;

        /// <summary>
        /// create_ogrid field
        /// </summary>
        public int create_ogrid;

        /// <summary>
        /// uns_face_type field
        /// </summary>
        public int uns_face_type;

        /// <summary>
        /// bodyProjIdList field
        /// </summary>
        [MarshalAs(UnmanagedType.Interface)]
        public Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl bodyProjIdList;

        /// <summary>
        /// bodyMZTypeList field
        /// </summary>
        [MarshalAs(UnmanagedType.Interface)]
        public Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl bodyMZTypeList;

        /// <summary>
        /// connect_tol field
        /// </summary>
        public float connect_tol;

        /// <summary>
        /// swept_surfs_auto_set field
        /// </summary>
        public int swept_surfs_auto_set;

        /// <summary>
        /// mapped_surfs_auto_set field
        /// </summary>
        public int mapped_surfs_auto_set;

        /// <summary>
        /// decomp_method field
        /// </summary>
        public int decomp_method;

        /// <summary>
        /// blocks_type field
        /// </summary>
        public int blocks_type;

        /// <summary>
        /// thickness field
        /// </summary>
        public float thickness;

        /// <summary>
        /// split_angle field
        /// </summary>
        public double split_angle;

        /// <summary>
        /// sweep_num_divisions field
        /// </summary>
        public int sweep_num_divisions;

        /// <summary>
        /// automatic field: 1 turns on the automatic decomposition (the block modeler sets it when a body asks
        /// for it), 0 leaves it off; appended after the last field.
        /// </summary>
        public int automatic;
    }

    /// <summary>
    /// The structure _sIcemHexaBodyInfo.
    /// </summary>
    public struct _sIcemHexaBodyInfo
    {
        /// <summary>
        /// guidStr field
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string guidStr;

        /// <summary>
        /// partRefId field
        /// </summary>
        public uint partRefId;

        /// <summary>
        /// bodyRefId field
        /// </summary>
        public uint bodyRefId;

        /// <summary>
        /// thickness field
        /// </summary>
        public double thickness;

        /// <summary>
        /// offsetType field
        /// </summary>
        public char offsetType;
    }

    /// <summary>
    /// The structure _sIcemHexaCutPlane.
    /// </summary>
    public struct _sIcemHexaCutPlane
    {
        /// <summary>
        /// options field
        /// </summary>
        public int options;

        /// <summary>
        /// point field
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
        public double[] point;

        /// <summary>
        /// norm field
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
        public double[] norm;
    }

    /// <summary>
    /// The structure _sIcemHexaEdge.
    /// </summary>
    public struct _sIcemHexaEdge
    {
        /// <summary>
        /// start_vnum field
        /// </summary>
        public int start_vnum;

        /// <summary>
        /// mid1_vnum field
        /// </summary>
        public int mid1_vnum;

        /// <summary>
        /// end_vnum field
        /// </summary>
        public int end_vnum;

        /// <summary>
        /// active field
        /// </summary>
        public sbyte active;

        /// <summary>
        /// ncount field
        /// </summary>
        public int ncount;
    }

    /// <summary>
    /// The structure _sIcemHexaEdgeCurve.
    /// </summary>
    public struct _sIcemHexaEdgeCurve
    {
        /// <summary>
        /// n_mid field
        /// </summary>
        public int n_mid;

        /// <summary>
        /// rev field
        /// </summary>
        public int rev;

        /// <summary>
        /// curve_type field
        /// </summary>
        public int curve_type;

        /// <summary>
        /// link1 field
        /// </summary>
        public int link1;

        /// <summary>
        /// link2 field
        /// </summary>
        public int link2;
    }

    /// <summary>
    /// The structure _sIcemHexaElement.
    /// </summary>
    public struct _sIcemHexaElement
    {
        /// <summary>
        /// type field
        /// </summary>
        public eIcemElemTypes type;

        /// <summary>
        /// id field
        /// </summary>
        public int id;

        /// <summary>
        /// verts field
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=24)]
        public double[] verts;

        /// <summary>
        /// quality field
        /// </summary>
        public float quality;
    }

    /// <summary>
    /// The structure _sIcemHexaFace.
    /// </summary>
    public struct _sIcemHexaFace
    {
        /// <summary>
        /// id field
        /// </summary>
        public int id;

        /// <summary>
        /// sides field
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public int[] sides;

        /// <summary>
        /// ngh_superb field
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
        public int[] ngh_superb;

        /// <summary>
        /// nsmall field
        /// </summary>
        public int nsmall;

        /// <summary>
        /// small_face field
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public int[] small_face;

        /// <summary>
        /// active field
        /// </summary>
        public sbyte active;
    }

    /// <summary>
    /// The structure _sIcemHexaFaceElement.
    /// </summary>
    public struct _sIcemHexaFaceElement
    {
        /// <summary>
        /// type field
        /// </summary>
        public eIcemElemTypes type;

        /// <summary>
        /// id field
        /// </summary>
        public int id;

        /// <summary>
        /// verts field
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
        public double[] verts;
    }

    /// <summary>
    /// The structure _sIcemHexaFaceElementArray.
    /// </summary>
    public struct _sIcemHexaFaceElementArray
    {
        /// <summary>
        /// nelems field
        /// </summary>
        public int nelems;

        /// <summary>
        /// elems field
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=512)]
        public _sIcemHexaFaceElement[] elems;
    }

    /// <summary>
    /// The structure _sIcemHexaFacetMesh.
    /// </summary>
    public struct _sIcemHexaFacetMesh
    {
        /// <summary>
        /// nverts field
        /// </summary>
        public int nverts;

        /// <summary>
        /// ntris field
        /// </summary>
        public int ntris;

        /// <summary>
        /// vlocs field
        /// </summary>
        public IntPtr vlocs;

        /// <summary>
        /// tris field
        /// </summary>
        public IntPtr tris;
    }

    /// <summary>
    /// The structure _sIcemHexaIdent.
    /// </summary>
    public struct _sIcemHexaIdent
    {
        /// <summary>
        /// dimension field
        /// </summary>
        public int dimension;

        /// <summary>
        /// ident field
        /// </summary>
        public int ident;
    }

    /// <summary>
    /// The structure _sIcemHexaInflationParams.
    /// </summary>
    public struct _sIcemHexaInflationParams
    {
        /// <summary>
        /// sourceIds field
        /// </summary>
        [MarshalAs(UnmanagedType.Interface)]
        public Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl sourceIds;

        /// <summary>
        /// bodyIds field
        /// </summary>
        [MarshalAs(UnmanagedType.Interface)]
        public Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl bodyIds;

        /// <summary>
        /// dim field
        /// </summary>
        public int dim;

        /// <summary>
        /// inflationOption field
        /// </summary>
        public int inflationOption;

        /// <summary>
        /// initialHeight field
        /// </summary>
        public double initialHeight;

        /// <summary>
        /// totalHeight field
        /// </summary>
        public double totalHeight;

        /// <summary>
        /// growthRate field
        /// </summary>
        public double growthRate;

        /// <summary>
        /// transitionRatio field
        /// </summary>
        public double transitionRatio;

        /// <summary>
        /// numLayers field
        /// </summary>
        public int numLayers;

        /// <summary>
        /// maxLayers field
        /// </summary>
        public int maxLayers;

        /// <summary>
        /// firstAspectRatio field
        /// </summary>
        public double firstAspectRatio;

        /// <summary>
        /// lastAspectRatio field
        /// </summary>
        public double lastAspectRatio;

        /// <summary>
        /// aspectRatio field
        /// </summary>
        public double aspectRatio;
    }

    /// <summary>
    /// The structure _sIcemHexaMeshInfo.
    /// </summary>
    public struct _sIcemHexaMeshInfo
    {
        /// <summary>
        /// outOfDate field
        /// </summary>
        public int outOfDate;

        /// <summary>
        /// numMeshNodes field
        /// </summary>
        public int numMeshNodes;

        /// <summary>
        /// numElementsPerType field
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=25)]
        public int[] numElementsPerType;

        /// <summary>
        /// minElementQuality field
        /// </summary>
        public double minElementQuality;
    }

    /// <summary>
    /// The structure _sIcemHexaMeshParams.
    /// </summary>
    public struct _sIcemHexaMeshParams
    {
        /// <summary>
        /// fix_counts field
        /// </summary>
        public int fix_counts;

        /// <summary>
        /// fix_laws field
        /// </summary>
        public int fix_laws;

        /// <summary>
        /// fix_boundary field
        /// </summary>
        public int fix_boundary;

        /// <summary>
        /// curve_bunching field
        /// </summary>
        public int curve_bunching;

        /// <summary>
        /// copy_to_parallel field
        /// </summary>
        public int copy_to_parallel;

        /// <summary>
        /// match_edges field
        /// </summary>
        public int match_edges;

        /// <summary>
        /// user_match_edges field
        /// </summary>
        public int user_match_edges;

        /// <summary>
        /// set_free_mesh_types field
        /// </summary>
        public int set_free_mesh_types;
    }

    /// <summary>
    /// The structure _sIcemHexaMeshingFailureInfo.
    /// </summary>
    public struct _sIcemHexaMeshingFailureInfo
    {
        /// <summary>
        /// unmeshedFaceIdsList field
        /// </summary>
        [MarshalAs(UnmanagedType.Interface)]
        public Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl unmeshedFaceIdsList;

        /// <summary>
        /// unmeshedBlockIdsList field
        /// </summary>
        [MarshalAs(UnmanagedType.Interface)]
        public Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl unmeshedBlockIdsList;

        /// <summary>
        /// perErrSuperFaceNodeIdsList field
        /// </summary>
        [MarshalAs(UnmanagedType.Interface)]
        public Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl perErrSuperFaceNodeIdsList;

        /// <summary>
        /// perErrSFaceIdsList field
        /// </summary>
        [MarshalAs(UnmanagedType.Interface)]
        public Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl perErrSFaceIdsList;

        /// <summary>
        /// hexaErrWarnType field
        /// </summary>
        public eIcemHexaErrWarnMessageType hexaErrWarnType;
    }

    /// <summary>
    /// The structure _sIcemHexaSBlock.
    /// </summary>
    public struct _sIcemHexaSBlock
    {
        /// <summary>
        /// superb field
        /// </summary>
        public int superb;

        /// <summary>
        /// ident field
        /// </summary>
        public int ident;

        /// <summary>
        /// n_sweep field
        /// </summary>
        public int n_sweep;

        /// <summary>
        /// n_loops field
        /// </summary>
        public int n_loops;

        /// <summary>
        /// source_face field
        /// </summary>
        public sbyte source_face;

        /// <summary>
        /// active field
        /// </summary>
        public sbyte active;

        /// <summary>
        /// locked field
        /// </summary>
        public sbyte locked;

        /// <summary>
        /// ublock_num field
        /// </summary>
        public int ublock_num;

        /// <summary>
        /// n_verts field
        /// </summary>
        public IntPtr n_verts;

        /// <summary>
        /// loops field
        /// </summary>
        public IntPtr loops;

        /// <summary>
        /// ngh_superb field
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
        public int[] ngh_superb;

        /// <summary>
        /// ngh_pid field
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
        public int[] ngh_pid;
    }

    /// <summary>
    /// The structure _sIcemHexaUBlock.
    /// </summary>
    public struct _sIcemHexaUBlock
    {
        /// <summary>
        /// superb field
        /// </summary>
        public int superb;

        /// <summary>
        /// ident field
        /// </summary>
        public int ident;

        /// <summary>
        /// active field
        /// </summary>
        public sbyte active;

        /// <summary>
        /// locked field
        /// </summary>
        public sbyte locked;

        /// <summary>
        /// nsuper_faces field
        /// </summary>
        public int nsuper_faces;

        /// <summary>
        /// nsblock_faces field
        /// </summary>
        public int nsblock_faces;

        /// <summary>
        /// super_faces field
        /// </summary>
        public IntPtr super_faces;

        /// <summary>
        /// sblock_faces field
        /// </summary>
        public IntPtr sblock_faces;

        /// <summary>
        /// sheet field: nonzero for a sheet (2D) u-block, counted as locked is (sbyte, as active and locked);
        /// appended after the last field.
        /// </summary>
        public sbyte sheet;
    }

    /// <summary>
    /// The structure _sIcemHexaVertex.
    /// </summary>
    public struct _sIcemHexaVertex
    {
        /// <summary>
        /// x field
        /// </summary>
        public double x;

        /// <summary>
        /// y field
        /// </summary>
        public double y;

        /// <summary>
        /// z field
        /// </summary>
        public double z;

        /// <summary>
        /// num field
        /// </summary>
        public int num;

        /// <summary>
        /// is_super field
        /// </summary>
        public int is_super;

        /// <summary>
        /// active field
        /// </summary>
        public sbyte active;
    }

    /// <summary>
    /// The structure _sIcemMsg.
    /// </summary>
    public struct _sIcemMsg
    {
        /// <summary>
        /// action field
        /// </summary>
        public eIcemHexaActionType action;

        /// <summary>
        /// which field
        /// </summary>
        public eIcemHexaBasicType which;

        /// <summary>
        /// error field
        /// </summary>
        public ushort error;

        /// <summary>
        /// msg field
        /// </summary>
        public eIcemHexaErrWarnMessageType msg;

        /// <summary>
        /// dim field
        /// </summary>
        public int dim;

        /// <summary>
        /// nprojids field
        /// </summary>
        public int nprojids;

        /// <summary>
        /// projids field
        /// </summary>
        public IntPtr projids;
    }

    /// <summary>
    /// The structure _sIcemPMEntityIDList.
    /// </summary>
    public struct _sIcemPMEntityIDList
    {
        /// <summary>
        /// nEntities field
        /// </summary>
        public int nEntities;

        /// <summary>
        /// entityIDs field
        /// </summary>
        public _sIcemPMEntityIDs entityIDs;
    }

    /// <summary>
    /// The structure _sIcemPMEntityIDs.
    /// </summary>
    public struct _sIcemPMEntityIDs
    {
        /// <summary>
        /// dim field
        /// </summary>
        public int dim;

        /// <summary>
        /// name field
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string name;

        /// <summary>
        /// refId field
        /// </summary>
        public uint refId;

        /// <summary>
        /// topoId field
        /// </summary>
        public uint topoId;
    }

    /// <summary>
    /// The enumeration eAnsBlockServerType.
    /// </summary>
    public enum eAnsBlockServerType
    {
        /// <summary>
        /// Signed 1
        /// </summary>
        kMELMEDEX_CLSCTX_INPROC_SERVER = 1,

        /// <summary>
        /// Signed 4
        /// </summary>
        kMELMEDEX_CLSCTX_LOCAL_SERVER = 4,

        /// <summary>
        /// Signed 16
        /// </summary>
        kMELMEDEX_CLSCTX_REMOTE_SERVER = 16,
    }

    /// <summary>
    /// The enumeration eIGElemTypes.
    /// </summary>
    public enum eIGElemTypes
    {
        /// <summary>
        /// Signed 0
        /// </summary>
        kIGElemTypes_NULL = 0,

        /// <summary>
        /// Signed 1
        /// </summary>
        kIGElemTypes_NODE = 1,

        /// <summary>
        /// Signed 2
        /// </summary>
        kIGElemTypes_BAR = 2,

        /// <summary>
        /// Signed 4
        /// </summary>
        kIGElemTypes_TRI = 4,

        /// <summary>
        /// Signed 8
        /// </summary>
        kIGElemTypes_QUAD = 8,

        /// <summary>
        /// Signed 16
        /// </summary>
        kIGElemTypes_TETRA = 16,

        /// <summary>
        /// Signed 17
        /// </summary>
        kIGElemTypes_PYRA = 17,

        /// <summary>
        /// Signed 18
        /// </summary>
        kIGElemTypes_WEDGE = 18,

        /// <summary>
        /// Signed 20
        /// </summary>
        kIGElemTypes_HEXA = 20,
    }

    /// <summary>
    /// The enumeration eIGTopoType.
    /// </summary>
    public enum eIGTopoType
    {
        /// <summary>
        /// Signed 0
        /// </summary>
        kIGTopoType_NULL = 0,

        /// <summary>
        /// Signed 1
        /// </summary>
        kIGTopoType_NODE = 1,

        /// <summary>
        /// Signed 2
        /// </summary>
        kIGTopoType_EDGE = 2,

        /// <summary>
        /// Signed 4
        /// </summary>
        kIGTopoType_FACE = 4,

        /// <summary>
        /// Signed 8
        /// </summary>
        kIGTopoType_CELL = 8,
    }

    /// <summary>
    /// The enumeration eIcemElemDim.
    /// </summary>
    public enum eIcemElemDim
    {
        /// <summary>
        /// Signed 0
        /// </summary>
        kIcemElemDim_LINEAR = 0,

        /// <summary>
        /// Signed 1
        /// </summary>
        kIcemElemDim_QUADRATIC = 1,
    }

    /// <summary>
    /// The enumeration eIcemElemMax.
    /// </summary>
    public enum eIcemElemMax
    {
        /// <summary>
        /// Signed 9
        /// </summary>
        kIcemElemMax_NODES_FACE = 9,

        /// <summary>
        /// Signed 27
        /// </summary>
        kIcemElemMax_NODES_ELEMENT = 27,

        /// <summary>
        /// Signed 12
        /// </summary>
        kIcemElemMax_EDGES_ELEMENT = 12,

        /// <summary>
        /// Signed 6
        /// </summary>
        kIcemElemMax_FACES_ELEMENT = 6,

        /// <summary>
        /// Signed 10
        /// </summary>
        kIcemElemMax_FACES_SIDES = 10,
    }

    /// <summary>
    /// The enumeration eIcemElemTypes.
    /// </summary>
    public enum eIcemElemTypes
    {
        /// <summary>
        /// Signed 0
        /// </summary>
        kIcemElemTypes_MIXED = 0,

        /// <summary>
        /// Signed 1
        /// </summary>
        kIcemElemTypes_NODE = 1,

        /// <summary>
        /// Signed 2
        /// </summary>
        kIcemElemTypes_BAR_2 = 2,

        /// <summary>
        /// Signed 3
        /// </summary>
        kIcemElemTypes_BAR_3 = 3,

        /// <summary>
        /// Signed 4
        /// </summary>
        kIcemElemTypes_TETRA_4 = 4,

        /// <summary>
        /// Signed 5
        /// </summary>
        kIcemElemTypes_TETRA_10 = 5,

        /// <summary>
        /// Signed 6
        /// </summary>
        kIcemElemTypes_HEXA_8 = 6,

        /// <summary>
        /// Signed 7
        /// </summary>
        kIcemElemTypes_HEXA_20 = 7,

        /// <summary>
        /// Signed 8
        /// </summary>
        kIcemElemTypes_TRI_3 = 8,

        /// <summary>
        /// Signed 9
        /// </summary>
        kIcemElemTypes_TRI_3_X = 9,

        /// <summary>
        /// Signed 10
        /// </summary>
        kIcemElemTypes_TRI_6 = 10,

        /// <summary>
        /// Signed 11
        /// </summary>
        kIcemElemTypes_TRI_6_X = 11,

        /// <summary>
        /// Signed 12
        /// </summary>
        kIcemElemTypes_PENTA_6 = 12,

        /// <summary>
        /// Signed 13
        /// </summary>
        kIcemElemTypes_PENTA_15 = 13,

        /// <summary>
        /// Signed 14
        /// </summary>
        kIcemElemTypes_QUAD_4 = 14,

        /// <summary>
        /// Signed 15
        /// </summary>
        kIcemElemTypes_QUAD_4_X = 15,

        /// <summary>
        /// Signed 16
        /// </summary>
        kIcemElemTypes_QUAD_8 = 16,

        /// <summary>
        /// Signed 17
        /// </summary>
        kIcemElemTypes_QUAD_8_X = 17,

        /// <summary>
        /// Signed 18
        /// </summary>
        kIcemElemTypes_PYRA_5 = 18,

        /// <summary>
        /// Signed 19
        /// </summary>
        kIcemElemTypes_QUAD_9 = 19,

        /// <summary>
        /// Signed 20
        /// </summary>
        kIcemElemTypes_HEXA_27 = 20,

        /// <summary>
        /// Signed 21
        /// </summary>
        kIcemElemTypes_PENTA_18 = 21,

        /// <summary>
        /// Signed 22
        /// </summary>
        kIcemElemTypes_PYRA_14 = 22,

        /// <summary>
        /// Signed 23
        /// </summary>
        kIcemElemTypes_POLYGON = 23,

        /// <summary>
        /// Signed 24
        /// </summary>
        kIcemElemTypes_PYRA_13 = 24,

        /// <summary>
        /// Signed 25
        /// </summary>
        kIcemElemTypes_N_ELEMENT_TYPES = 25,
        // The block modeler's spellings (091 HexaBlocking.BlockingMeshInfo): it indexes the mesher's per-type
        // counts (numElementsPerType, N_ELEMENT_TYPES entries) by element kind; each kind is its linear type.
        eINode = kIcemElemTypes_NODE,
        eIBar = kIcemElemTypes_BAR_2,
        eITri = kIcemElemTypes_TRI_3,
        eIQuad = kIcemElemTypes_QUAD_4,
        eITetra = kIcemElemTypes_TETRA_4,
        eIPyra = kIcemElemTypes_PYRA_5,
        eIPrism = kIcemElemTypes_PENTA_6,
        eIHexa = kIcemElemTypes_HEXA_8,
        eIElem_count = kIcemElemTypes_N_ELEMENT_TYPES,
    }

    /// <summary>
    /// The enumeration eIcemElementChunk.
    /// </summary>
    public enum eIcemElementChunk
    {
        /// <summary>
        /// Signed 512
        /// </summary>
        kIcemElementChunkSize = 512,
    }

    /// <summary>
    /// The enumeration eIcemFamType.
    /// </summary>
    public enum eIcemFamType
    {
        /// <summary>
        /// Signed -1
        /// </summary>
        kNoICWBFam = -1,

        /// <summary>
        /// Signed 0
        /// </summary>
        kEntityFam = 0,

        /// <summary>
        /// Signed 1
        /// </summary>
        kIntWallFam = 1,

        /// <summary>
        /// Signed 2
        /// </summary>
        kInterfaceFam = 2,

        /// <summary>
        /// Signed 3
        /// </summary>
        kProtectedFam = 3,

        /// <summary>
        /// Signed 4
        /// </summary>
        kSharedFam = 4,
    }

    /// <summary>
    /// The enumeration eIcemHexaActionType.
    /// </summary>
    public enum eIcemHexaActionType
    {
        /// <summary>
        /// Signed 0
        /// </summary>
        kActionDefault = 0,

        /// <summary>
        /// Signed 1
        /// </summary>
        kActionUse2dBlocking = 1,
    }

    /// <summary>
    /// The enumeration eIcemHexaBasicType.
    /// </summary>
    public enum eIcemHexaBasicType
    {
        /// <summary>
        /// Signed 0
        /// </summary>
        kBasicTypeBlocking = 0,

        /// <summary>
        /// Signed 1
        /// </summary>
        kBasicTypeMesh = 1,

        /// <summary>
        /// Signed 2
        /// </summary>
        kBasicTypeGeneral = 2,
    }

    /// <summary>
    /// The enumeration eIcemHexaEdgeCurveType.
    /// </summary>
    public enum eIcemHexaEdgeCurveType
    {
        /// <summary>
        /// Signed 0
        /// </summary>
        kEdgeLinear = 0,

        /// <summary>
        /// Signed 1
        /// </summary>
        kEdgeSmooth = 1,

        /// <summary>
        /// Signed 2
        /// </summary>
        kEdgeInterpolate = 2,

        /// <summary>
        /// Signed 3
        /// </summary>
        kEdgeBspline = 3,
        // The block modeler's spellings (091 HexaBlocking.GetHexaEdgeCurveType): no curve type is the linear edge,
        // the spline the B-spline; perpendicular and arc curves take the next values.
        kIcemCurveTypeNone = kEdgeLinear,
        kIcemCurveTypeSpline = kEdgeBspline,
        kIcemCurveTypePerpendicular = 4,
        kIcemCurveTypeArc = 5,
    }

    /// <summary>
    /// The enumeration eIcemHexaEdgeShapeType.
    /// </summary>
    public enum eIcemHexaEdgeShapeType
    {
        /// <summary>
        /// Signed 0
        /// </summary>
        kEdgeProjected = 0,

        /// <summary>
        /// Signed 1
        /// </summary>
        kEdgeCurve = 1,

        /// <summary>
        /// Signed 2
        /// </summary>
        kEdgeMeshed = 2,

        /// <summary>
        /// Signed 3
        /// </summary>
        kEdgeMixed = 3,
        // The block modeler's spellings (091 HexaBlocking), numbered as the projected edge shape flag that selects
        // them (0 normal; 1 straight, on the associated geometry; 2 a 2D arc, on the extended geometry; 3 a 3D arc,
        // on the extended geometry with even sub-edges); the control curve shape is the curve shape.
        eIcemHexaEdgeShapeType_Normal = 0,
        eIcemHexaEdgeShapeType_Straight = 1,
        eIcemHexaEdgeShapeType_2D_Arc = 2,
        eIcemHexaEdgeShapeType_3D_Arc = 3,
        kIcemHexaEdgeAssocGeom = 1,
        kIcemHexaEdgeExtendedGeom = 2,
        kIcemHexaEdgeExtEvenSubEdgesGeom = 3,
        kIcemHexaEdgeCBCurve = kEdgeCurve,
    }

    /// <summary>
    /// The enumeration eIcemHexaErrWarnMessageType.
    /// </summary>
    public enum eIcemHexaErrWarnMessageType
    {
        /// <summary>
        /// Signed 0
        /// </summary>
        kErrorNoError = 0,

        /// <summary>
        /// Signed 1
        /// </summary>
        kErrorNotSpecified,

        /// <summary>
        /// Signed 2
        /// </summary>
        kErrorGenericMZoneBlocking,

        /// <summary>
        /// Signed 3
        /// </summary>
        kErrorMappedSideFaceFailed,

        /// <summary>
        /// Signed 4
        /// </summary>
        kErrorMatchEdgeIntervalsFailed,

        /// <summary>
        /// Signed 5
        /// </summary>
        kErrorCouldNotMatchSBlockInputFaceMesh,

        /// <summary>
        /// Signed 6
        /// </summary>
        kErrorMeshingCurveEdgeNodes,

        /// <summary>
        /// Signed 7
        /// </summary>
        kErrorSweptBodyFreeBlockFace,

        /// <summary>
        /// Signed 8
        /// </summary>
        kErrorSweptBodyCreation,

        /// <summary>
        /// Signed 9
        /// </summary>
        kErrorAutoSourceSelection,

        /// <summary>
        /// Signed 10
        /// </summary>
        kErrorInflationBlocking,

        /// <summary>
        /// Signed 11
        /// </summary>
        kErrorMZ2DTo3DFailed,

        /// <summary>
        /// Signed 12
        /// </summary>
        kErrorSweptBodyAutoSourceFreeBlock,

        /// <summary>
        /// Signed 13
        /// </summary>
        kErrorManualSourceSelection,

        /// <summary>
        /// Signed 14
        /// </summary>
        kErrorMZoneProblematicBodies,

        /// <summary>
        /// Signed 15
        /// </summary>
        kErrWarnMessageSeriousBlocking,

        /// <summary>
        /// Signed 16
        /// </summary>
        kErrWarnMessageBlockingTopology,

        /// <summary>
        /// Signed 17
        /// </summary>
        kErrWarnMessagePeriodicBlocking,

        /// <summary>
        /// Signed 18
        /// </summary>
        kErrWarnMessageSurfaceProblem,

        /// <summary>
        /// Signed 19
        /// </summary>
        kErrWarnMessageHardSizingOnLowSurface,

        /// <summary>
        /// Signed 20
        /// </summary>
        kErrWarnMessageHardSizingOnInflEdge,

        /// <summary>
        /// Signed 21
        /// </summary>
        kErrorSweptMultiShellNotSupported,

        /// <summary>
        /// Signed 22
        /// </summary>
        kErrWarnMessageTopologyConnectivityProblem,

        /// <summary>
        /// Signed 23
        /// </summary>
        kErrorNoMesh,

        /// <summary>
        /// Signed 24
        /// </summary>
        kErrorMissingBodyMesh,

        /// <summary>
        /// Signed 25
        /// </summary>
        kErrorHasInvalidMesh,

        /// <summary>
        /// Signed 26
        /// </summary>
        kErrorHasTooManyElems,

        /// <summary>
        /// Signed 27
        /// </summary>
        kErrWarnMessageBiasSwitched,

        /// <summary>
        /// Signed 28
        /// </summary>
        kErrWarnConflictingLockedSizes,

        /// <summary>
        /// Signed 29
        /// </summary>
        kErrWarnModelNotThin,

        /// <summary>
        /// Signed 30
        /// </summary>
        kErrWarnSingleEdges,

        /// <summary>
        /// Signed 31
        /// </summary>
        kErrWarnCircularDependency,
        // The block modeler's message types (091 HexaBlocking: skipped, downgraded to warnings, or naming edges by
        // projection ids), after the last code, in the order it names them.
        eIHexaMeshIOOption = 32,
        eIHexaModelInfo = 33,
        eIHexaProcNotAllowed = 34,
        eIHexaMismatchingProjIds = 35,
        eIHexaVertNotUpdated = 36,
        eIHexaFaceNotUpdated = 37,
        eIHexaEdgeNotUpdated = 38,
        eIHexaMeshIOErr = 39,
        eIHexaInitFailed = 40,
        eIHexaBlkStrctOutDateWithModel = 41,
        eIHexaIncompleteStrct = 42,
        eIHexaMismatchingGeomIds = 43,
        eIHexaCrvIdxMismatch = 44,
    }

    /// <summary>
    /// The enumeration eIcemHexaFaceType.
    /// </summary>
    public enum eIcemHexaFaceType
    {
        /// <summary>
        /// Signed 0
        /// </summary>
        kFaceDefault = 0,

        /// <summary>
        /// Signed 1
        /// </summary>
        kSmallFace = 1,

        /// <summary>
        /// Signed 2
        /// </summary>
        kMeshedFace = 2,

        /// <summary>
        /// Signed 4
        /// </summary>
        kBoundaryFace = 4,

        /// <summary>
        /// Signed 8
        /// </summary>
        kSBlockTop = 8,
        // The block modeler's spelling of the super faces' count (the default face type, as CreateBlockFaces asks).
        ICEM_HEXA_FACE_SUPER = kFaceDefault,
    }

    /// <summary>
    /// The enumeration eIcemHexaMeshedState.
    /// </summary>
    public enum eIcemHexaMeshedState
    {
        /// <summary>
        /// Signed 0
        /// </summary>
        kUNMESHED = 0,

        /// <summary>
        /// Signed 1
        /// </summary>
        kBLOCK_MESHED = 1,

        /// <summary>
        /// Signed 2
        /// </summary>
        kBLOCK_MESH_FAILED = 2,
        // The block modeler's spellings (091 HexaBlocking.GetMeshedState): no state is unmeshed, meshed locally is
        // block meshed; meshed from an existing mesh is its own (appended).
        ICEM_HEXA_STATE_NONE = kUNMESHED,
        ICEM_HEXA_STATE_MESHED_LOCAL = kBLOCK_MESHED,
        ICEM_HEXA_STATE_MESHED_EXISTING = 3,
    }

    /// <summary>
    /// The enumeration eIcemHexaMeshingMode.
    /// </summary>
    public enum eIcemHexaMeshingMode
    {
        /// <summary>
        /// Signed 0
        /// </summary>
        kMESH_DEFAULT = 0,

        /// <summary>
        /// Signed 1
        /// </summary>
        kMESH_FACES = 1,

        /// <summary>
        /// Signed 2
        /// </summary>
        kMESH_STRUCT_BLOCKS = 2,

        /// <summary>
        /// Signed 4
        /// </summary>
        kMESH_ACTIVE_MATLS = 4,

        /// <summary>
        /// Signed 8
        /// </summary>
        kMESH_ACTIVE_BLOCKS = 8,

        /// <summary>
        /// Signed 16
        /// </summary>
        kMESH_INCREMENTAL = 16,

        /// <summary>
        /// Signed 32
        /// </summary>
        kMESH_SKIP_LOCKED = 32,
    }

    /// <summary>
    /// The enumeration eIcemHexaQualityType.
    /// </summary>
    public enum eIcemHexaQualityType
    {
        /// <summary>
        /// Signed 0
        /// </summary>
        kDETERMINANT = 0,

        /// <summary>
        /// Signed 1
        /// </summary>
        kELEM_ANGLE = 1,

        /// <summary>
        /// Signed 2
        /// </summary>
        kVOLUME = 2,

        /// <summary>
        /// Signed 3
        /// </summary>
        kDETERMINANT_27 = 3,

        /// <summary>
        /// Signed 4
        /// </summary>
        kWARPAGE = 4,

        /// <summary>
        /// Signed 5
        /// </summary>
        kERIKSSON = 5,

        /// <summary>
        /// Signed 6
        /// </summary>
        kASPECT_RATIO = 6,

        /// <summary>
        /// Signed 110
        /// </summary>
        kSKEWNESS = 110,

        /// <summary>
        /// Signed 124
        /// </summary>
        kLENGTH = 124,

        /// <summary>
        /// Signed 147
        /// </summary>
        kELEMENT_QUALITY = 147,

        /// <summary>
        /// Signed 148
        /// </summary>
        kORTHOGONAL_QUALITY = 148,
        // The mesh quality panels' spellings of the criteria above: the Jacobian ratio at the 8 corners is the
        // determinant, over 27 points the 27-point determinant; the angle, warpage, length ratio (aspect ratio),
        // volume, skewness, element and orthogonal quality.
        JACOBIAN_RATIO_8Point = kDETERMINANT,
        JACOBIAN_RATIO = kDETERMINANT_27,
        MAX_ANGLE = kELEM_ANGLE,
        WARPING_FACTOR = kWARPAGE,
        LENGTH_RATIO = kASPECT_RATIO,
        Hex_JacobianRatioAtCorners = kDETERMINANT,
        Hex_JacobianRatioAtPoints = kDETERMINANT_27,
        Hex_MinAngle = kELEM_ANGLE,
        Hex_Volume = kVOLUME,
        Hex_Warpage = kWARPAGE,
        Hex_RatioLtoW = kASPECT_RATIO,
        Hex_Skewness = kSKEWNESS,
        Hex_Quality = kELEMENT_QUALITY,
        Hex_OrthogonalQuality = kORTHOGONAL_QUALITY,
        // Criteria of their own the panels name, after the last code (148): the distortion measures and the
        // minimum edge length.
        DISTORTION = 149,
        DISTORTION_PSI = 150,
        DISTORTION_MAX_CELL = 151,
        DISTORTION_LARGEST_3X3_SCALED = 152,
        EDGE_LENGTH = 153,
        Hex_MinEdgeLength = EDGE_LENGTH,
        // The block modeler's spellings (091 HexaBlocking.GetNormalizedValue): the determinant and the skewness are
        // the criteria above; the worst pair, very skew, very collapsed, default, check mesh and bad file measures
        // are their own, after the last code.
        HEXA_QUAL_DET = kDETERMINANT,
        HEXA_QUAL_SKEW = kSKEWNESS,
        HEXA_QUAL_WORSTPAIR = 154,
        HEXA_QUAL_VERYSKEW = 155,
        HEXA_QUAL_VERYCOLLAPSED = 156,
        HEXA_QUAL_DEFAULT = 157,
        HEXA_QUAL_CHECK_MESH = 158,
        HEXA_QUAL_BADFILE = 159,
    }

    /// <summary>
    /// The enumeration eIcemMesherType.
    /// </summary>
    public enum eIcemMesherType
    {
        /// <summary>
        /// Signed 0
        /// </summary>
        kIcemNoMesher = 0,

        /// <summary>
        /// Signed 1
        /// </summary>
        kMapBasedQuadMesher = 1,

        /// <summary>
        /// Signed 2
        /// </summary>
        kMapBasedQuadMesherAggressive = 2,

        /// <summary>
        /// Signed 3
        /// </summary>
        kTetraMesher = 3,

        /// <summary>
        /// Signed 4
        /// </summary>
        kQuadMesher = 4,

        /// <summary>
        /// Signed 5
        /// </summary>
        kExplicitTetraMesher = 5,

        /// <summary>
        /// Signed 6
        /// </summary>
        kPrismMesher = 6,

        /// <summary>
        /// Signed 7
        /// </summary>
        k2dInflationMesher = 7,

        /// <summary>
        /// Signed 8
        /// </summary>
        kMultiZoneMesher = 8,

        /// <summary>
        /// Signed 9
        /// </summary>
        kBFCartMesher = 9,
    }
}
