/*
 * Wraps a COM mesh-service coclass so managed code can create it and call into it. Creating an
 * instance with new makes the runtime activate the COM object registered under the Guid
 * attribute's CLSID. Every member is extern with InternalCall, so each call is forwarded to that
 * object through the IIcemWBMeshService interface; ClassInterfaceType.None gives the class no
 * interface of its own. The Set methods hand COM object references to the server, MinElementSize
 * and MaxElementSize carry doubles both ways, and LastError returns the _sIcemError struct
 * declared in the IcemInputs namespace. The MarshalAs attributes fix how each argument crosses: as
 * IDispatch, IUnknown or BSTR.
 */
namespace Melmedex.Common.Interop.IcemGateway
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Each DispId below must equal the dispatch id that the server's type library gives that
    /// member, because late-bound IDispatch calls find members by that number. The ids run from 1
    /// to 18 and then resume at 30, so they cannot be renumbered by position.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Style", "IDE1006")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Style", "IDE1006")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("8c945be0-297e-4dd0-a3e5-68bf8e8feca7")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _IcemWBMeshServiceClass : IIcemWBMeshService
    {
        /// <summary>
        /// Passes pm and translator as IDispatch pointers and psDefeaturedFamilyList as an IUnknown
        /// pointer, so the objects given must expose those COM interfaces. meshInputs goes by
        /// reference, so anything the server writes into the struct is copied back and visible to
        /// the caller after the call returns. outDomFile is sent as a BSTR, and
        /// default(eIcemMesherType) for mesherType is kIcemNoMesher.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern void MeshPartMgrByPart([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pm, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object translator, uint assemblyId, int partId, Melmedex.Common.Interop.IcemGateway.eIcemMesherType mesherType, ref Melmedex.Common.Interop.DSMesher.MeshInputs @meshInputs, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string outDomFile, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object psDefeaturedFamilyList);

        /// <summary>
        /// Read-only; each get returns a fresh copy of the server's _sIcemError. Its char arrays
        /// are copied into managed memory, but its IntPtr list fields stay raw native addresses,
        /// and the data behind them has to be read separately.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern Melmedex.Common.Interop.IcemInputs._sIcemError LastError
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
        }

        /// <summary>
        /// Takes the callback as a plain IUnknown. Any COM-visible object can therefore be passed,
        /// and the marshaler does not check which further interfaces it implements.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern void SetProgressCB([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object progressCB);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern void SetAnsMeshControlList([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piMeshControlList);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern void SetTransform([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piTransform);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern void SetAnsInformationCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piInformationCollection);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern void SetFieldMesherInterface([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIFieldMesher);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern void AnsProjectPointInit();

        /// <summary>
        /// Read-write double that is fetched from or sent to the server on every get and set.
        /// Nothing is cached on the managed side, so two reads can differ if the server changes the
        /// value in between.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern double MinElementSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.InteropServices.DispId(9)]
            set;
        }

        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern double MaxElementSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.InteropServices.DispId(10)]
            set;
        }

        /// <summary>
        /// Like the get-only CreateOgrid below, this is exposed as an int rather than a bool, so
        /// the raw value from the server reaches the caller unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern int UseSizeFunctions
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.InteropServices.DispId(11)]
            set;
        }

        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern int CreateOgrid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            get;
        }

        /// <summary>
        /// Mirrors the assemblyId, partId and by-reference MeshInputs parameters of
        /// MeshPartMgrByPart, and adds an input mesh and mesh controls passed as IDispatch objects.
        /// As with meshInputs there, values the server writes into psMesherInputs come back to the
        /// caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern void DumpData([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piPartMgr, uint assemblyId, int partId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piInputMesh, ref Melmedex.Common.Interop.DSMesher.MeshInputs psMesherInputs, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piMeshControls);

        /// <summary>
        /// Hidden from IntelliSense by EditorBrowsableState.Never but still callable. The IntPtr
        /// arguments reach the server as bare addresses, and the memory behind them is not
        /// marshaled. Each ref uint, ref int and ref double argument is passed by reference, so the
        /// server can write counts and values back into the caller's variables.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void AutoGroupCells([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object p_piPart, ref uint p_actives, uint n_p_actives, System.IntPtr p_protected, uint n_p_protected, ref uint n_n_p_protected, ref int iVTPar, ref double dVTPar, System.IntPtr p_faces, ref uint n_p_faces, System.IntPtr n_n_p_faces, System.IntPtr p_edges, ref uint n_p_edges, System.IntPtr n_n_p_edges);

        /// <summary>
        /// Takes the same-named face and edge values as AutoGroupCells, but in a different order:
        /// the count comes first, then n_n_p_faces and then p_faces, and the same for edges. Here
        /// the counts are passed by value, so arguments must be placed by this signature, not by
        /// the one for AutoGroupCells.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void AutoVTCleanup(uint n_p_faces, System.IntPtr n_n_p_faces, System.IntPtr p_faces, uint n_p_edges, System.IntPtr n_n_p_edges, System.IntPtr p_edges);

        /// <summary>
        /// free_LastError and reset_LastError return nothing. Any effect they have on what
        /// LastError later returns happens entirely on the server side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16)]
        public virtual extern void free_LastError(int which);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        public virtual extern void reset_LastError();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(18)]
        public virtual extern void test_dummy();

        /// <summary>
        /// The server name travels as a BSTR that the marshaler allocates before the call and frees
        /// after it, so the managed string needs no cleanup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern void SetBlockingRemoteServer([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string remServerName);

        /// <summary>
        /// clsctx is a plain uint, and the members of eAnsBlockServerType hold the Windows CLSCTX
        /// values of the same names, so a member cast to uint fits here. Both out parameters come
        /// back as runtime-callable wrappers around COM interfaces and can only be used if the call
        /// returns without throwing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(31)]
        public virtual extern void CreateIcemHexaBlocking([System.Runtime.InteropServices.In()] uint clsctx, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.IcemGateway.IIcemHexaBlocking piIcemHexaBlk, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.DSPartMgr.IPmPartMgr piPartMgr);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(32)]
        public virtual extern void RegisterToBlockingShare([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sharedBlkName);

        /// <summary>
        /// Unlike RegisterToBlockingShare, which returns nothing, this passes the server's int
        /// result back to the caller unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(33)]
        public virtual extern int ConnectToBlockingShare([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sharedBlkName);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(34)]
        public virtual extern void StartAnsBlockingServer();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(35)]
        public virtual extern void CloseAnsBlockingServer();

        /// <summary>
        /// put_isAim and get_isAim are separate methods with their own DispIds, 36 and 37, rather
        /// than a property, so callers invoke them as method calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(36)]
        public virtual extern void put_isAim([System.Runtime.InteropServices.In()] int newVal);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(37)]
        public virtual extern int get_isAim();

        /// <summary>
        /// The [In] attribute marks pi_void as going one way only, and the object is passed as a
        /// bare IUnknown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(38)]
        public virtual extern void add_PInfo([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pi_void);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(39)]
        public virtual extern void TerminateAnsBlockingServerRemote();
    }
}
