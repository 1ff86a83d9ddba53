/*
 * Declares a creatable COM class whose Guid is the CLSID the runtime uses when managed code writes
 * new _IGAssemblyMeshClass(). Every member is an extern stub that forwards to the native object
 * through the IIGAssemblyMesh interface it implements. ClassInterfaceType.None means no extra
 * class interface is generated, so callers reach the object only through that interface. The
 * members load and unload files and meshes, convert between domain files and the AssemblyMesh and
 * PartManager objects, take many integer flags and tolerances, and convert element types between
 * an int numbering and eIcemElemTypes. Arrays travel as a ref to a first element plus a separate
 * count, and some raw buffers as IntPtr.
 */
namespace Melmedex.Common.Interop.IcemGateway
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;    
    using System;
    using Melmedex.Common.Interop.DSMesher;
    using Melmedex.Common.Interop.IcemInputs;
    using Melmedex.Common.Interop.VelmeLia;
    using Melmedex.Common.Interop.DSPartMgr;

    /// <summary>
    ///  IIGAssemblyMesh Interface - CoClass definition 

    /// </summary>

    [Guid("c8aa3213-3741-4ffa-81d7-fcc865684494")]   
    [ClassInterface(ClassInterfaceType.None)]   
    [TypeLibType((short)2)]
    [ComImport()]
    public class _IGAssemblyMeshClass :
        Melmedex.Common.Interop.IcemGateway.IIGAssemblyMesh
    {
        #region IIGAssemblyMesh Members

        /// <summary>
        /// iErrMerge is by reference, so the native side can write a value into the caller's
        /// variable. AssocCheckPierce goes by value as an int.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadFile(
            [MarshalAs(UnmanagedType.BStr)] string bRootName,
            [MarshalAs(UnmanagedType.BStr)] string bFormat,
            int AssocCheckPierce,
            ref int iErrMerge);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnloadFile();

        /// <summary>
        /// Marshaled as a pointer of the declared interface type both ways. The getter yields a
        /// wrapper around the native object, and a value that is set must implement IAssemblyMesh
        /// in a COM-visible way.
        /// </summary>
        [DispId(3)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAssemblyMesh AssemblyMesh
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [param: In, MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Same interface-pointer marshaling as AssemblyMesh, typed as IPmPartMgr.
        /// </summary>
        [DispId(4)]
        public virtual extern Melmedex.Common.Interop.DSPartMgr.IPmPartMgr PartManager
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [param: In, MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Domain2AssemblyMesh();

        /// <summary>
        /// error_info_set is by reference and can be written back by the native side, while
        /// check_mesh3D goes in by value.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Domain2AssemblyMesh2(
            ref int error_info_set,
            int check_mesh3D);

        /// <summary>
        /// The file name is converted to a BSTR for the duration of the call.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AssemblyMesh2Domain(
		      [MarshalAs(UnmanagedType.BStr)] string domainFile);

        /// <summary>
        /// An unsigned id read and written by value; IIcemWBMeshService.MeshPartMgrByPart takes its
        /// assemblyId as uint too.
        /// </summary>
        [DispId(8)]
        public virtual extern uint ActiveAssemblyId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A uint held by the native object and read or written by value.
        /// </summary>
        [DispId(9)]
        public virtual extern uint IcemElemTypesAllowed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The count comes back through the ref int. This overload takes the element type as a
        /// plain int, while the next one takes an eIcemElemTypes value.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNumberElementByAMType(
            int type,
            ref int number);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNumberElementByIcemType(
            [In]
            eIcemElemTypes type,
            ref int number);

        /// <summary>
        /// Each ref uint is the address of one value, so a list is passed as ref list[0].
        /// nodeListSize and edgeListSize are then the only lengths the native side receives
        /// alongside those pointers.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddPreferredAssocList(
            ref uint nodeList,
            int nodeListSize,
            ref uint edgeList,
            int edgeListSize);

        /// <summary>
        /// Both tolerances are passed by value as doubles, lower bound first.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetAssocTol(
            double min_tol,
            double max_tol);

        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTransform(
            [In, MarshalAs(UnmanagedType.IUnknown)] object piTransform);

        /// <summary>
        /// Hidden from IntelliSense. The topology ids go as ref uint first elements with their
        /// counts, but the family-name buffers are raw IntPtr values that the caller must build and
        /// keep alive for the call.
        /// </summary>
        [DispId(15)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetInflationSurfs(
            ref uint srfTopos,
            int    nsrfTopos,
            IntPtr srfFamNames,
            ref uint bodyTopos,int nbodyTopos,
            IntPtr bodyFamNames);

        /// <summary>
        /// This and the other single-int Set* methods pass their flag by value, so nothing comes
        /// back from them.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLinearOnly(int linearOnly);

        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFamilyChoiceCB(
            [In, MarshalAs(UnmanagedType.IUnknown)] object familyCB,
            [In, MarshalAs(UnmanagedType.IUnknown)] object userData);

        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetGivenFamsOnly(int givenOnly);

        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetShapeChecking(int shapeChecking);

        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCreateBars(int createBars);

        /// <summary>
        /// Converts an int element type to eIcemElemTypes, with the result written into the ref
        /// argument; IcemElemTypeToASO below goes the other way.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ASOElemTypeToIcem(
            int asoType,
            ref eIcemElemTypes icemType);
       
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IcemElemTypeToASO(
            [In]
            eIcemElemTypes icemType,
            ref int asoType);
        
        /// <summary>
        /// nv goes by value. xyz is the address of a double, so coordinates go as ref coords[0] of
        /// a contiguous array. iErrLevel, jbrat and asprat are in/out references, so values the
        /// native side writes come back in the caller's variables.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CheckElementQuality(
            [In] int eType,
            [In] int nv,
            [In, Out] ref double xyz,
            [In, Out] ref int iErrLevel,
            [In] int straightenMidnodes, 
            [In] int aggressive,
            [In, Out] ref  double jbrat,
            [In, Out]  ref double asprat,
            [In] int debug);

        /// <summary>
        /// Hidden from IntelliSense; a single byte read and written by value.
        /// </summary>
        [DispId(24)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern byte fbcFilename
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// ref string marshals just the one string as a pointer to a BSTR, not a block of strings.
        /// namedSelectionTopos as ref uint can point at the first element of a pinned uint array.
        /// nNamedSelections is passed by value.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetNamedSelections(
            [In] int nNamedSelections,
            [In, MarshalAs(UnmanagedType.BStr)] ref string namedSelections,
            [In] ref uint namedSelectionTopos);

        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CFXNamedSelectionHack();

        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFilterDuplicateFaces(
            int filter_duplicate_faces);

        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetAnsMeshControlList(
            [In, MarshalAs(UnmanagedType.IUnknown)] object piMeshControlList);

        /// <summary>
        /// Unsigned like ActiveAssemblyId, and read and written by value.
        /// </summary>
        [DispId(29)]
        public virtual extern uint ActivePartId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetAnsInformationCollection(
            [In, MarshalAs(UnmanagedType.IUnknown)] object piInformationCollection);

        /// <summary>
        /// Takes the same two BSTR name and format arguments as LoadFile, but without the flag and
        /// error reference.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadMesh(
            [In, MarshalAs(UnmanagedType.BStr)] string bRootName,
            [In, MarshalAs(UnmanagedType.BStr)] string bFormat);

        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnloadMesh();

        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Mesh2AssemblyMesh();

        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetActiveBodies(
            [In, MarshalAs(UnmanagedType.IUnknown)] object piActiveBodies);

        /// <summary>
        /// val is by reference, so the native side can both read it and write it back.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MergeInputMesh(ref int val);

        /// <summary>
        /// UpdateInputMesh below has the same signature: a BSTR domain file name and an int flag by
        /// value.
        /// </summary>
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InputMesh2Domain(
            [MarshalAs(UnmanagedType.BStr)] string domainFile,
            int only_active_boundary);

        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetKeepBadBodies(int keep_bad_bodies);

        /// <summary>
        /// Mixes an int part id with uint body id and pwarning values, all passed by value.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetBadBodies(int partId, uint bodyId,uint pwarning);

        /// <summary>
        /// Two separate uint arrays, each passed as a ref to its first element with its own size
        /// argument, so the two lengths can differ.
        /// </summary>
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void HandleBadBodies(
            ref uint partIdxToId,
            ref uint bodyIdxToBodyTopoId,
            int size_partIdxToId,
            int size_bodyIdxToBodyTopoId);

        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMixedOrderFlag(int iMixedOrderMesh);

        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddToMixedOrderDummyNodeSet(int iNodeId);

        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateInputMesh(
            [MarshalAs(UnmanagedType.BStr)] string domainFile,
            int only_active_boundary);

        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetAllElemOkFlag(int flag);

        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetAssemblyMeshingMethod(int iAssemblyMeshingMethod);

        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStraightMidnodes(int straightMidnodes);

        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetNumCPUs(int iNumCPUs);

        /// <summary>
        /// The shape-check type is returned through the ref int.
        /// </summary>
        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetShapeCheckType(ref int ShapeCheckType);

        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDoTransformation(int iDoTransformation);
        
        #endregion
    };
}
