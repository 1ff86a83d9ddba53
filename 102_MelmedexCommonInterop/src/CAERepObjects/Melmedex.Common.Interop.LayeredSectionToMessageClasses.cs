/*
 * Declares runtime-callable wrappers for COM classes: each class is marked ComImport with a class
 * GUID, so a managed `new` creates the matching COM object, and each member is an extern
 * InternalCall stub that the runtime routes to the implemented interface. No class here has
 * managed logic or managed fields; all state lives in the native objects. Strings cross as BSTRs,
 * opaque objects as raw IUnknown pointers, and fixed-size double arrays as C-style pointers, so
 * callers must size arrays exactly as each signature states.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using System.Security;
  using System.ComponentModel;


  /// <summary>
  /// Because of ClassInterfaceType.None, no class interface is generated, so callers reach the
  /// section's members only through ICAELayeredSection.
  /// </summary>
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  [System.Runtime.InteropServices.Guid("46706D48-2807-4D00-AFF9-B3E241473B28")]
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class _CAELayeredSectionClass : ICAELayeredSection
  {
    /// <summary>
    /// Get and set both convert between a managed string and a BSTR, so a value read back is a new
    /// managed string, not the instance that was assigned.
    /// </summary>
    public virtual extern string Scoping
    {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }
    /// <summary>
    /// A blittable unsigned 32-bit value that crosses the COM boundary without conversion; the code
    /// puts no range limit on it.
    /// </summary>
    public virtual extern uint RefCoordSysId
    {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }
  }

  /// <summary>
  /// Load-step status flags are stored inside the COM object and addressed by step number, so reads
  /// and writes go through these three calls only.
  /// </summary>
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.Guid("EDBB57C2-7442-4658-AFA9-49DA23238918")]
  public class _CAELoadStepClass : ICAELoadStep
  {
    /// <summary>
    /// With no MarshalAs on the bool, COM interop marshals it as VARIANT_BOOL by default, so the
    /// native side sees -1 for true and 0 for false.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void putLoadStepStatus([In] uint stepNum, [In] bool val);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool getLoadStepStatus([In] uint stepNum);

    /// <summary>
    /// Sets the step count as an unsigned value; a negative count cannot be passed, and zero is
    /// passed through unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void putNumberOfSteps([In] uint numSteps);
  }

  /// <summary>
  /// Exposes material data from the native library through names and table lookups.
  /// </summary>
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.Guid("087866d3-17fd-4f01-a908-a793f62143b8")]
  public class _CAEMaterialLibraryRepClass
    : ICAEMaterialLibraryRep
  {
    /// <summary>
    /// Marshaled as IUnknown, the library crosses as an untyped COM pointer; callers must cast the
    /// returned object to whatever interface they expect, and a failed cast raises
    /// InvalidCastException.
    /// </summary>
    public virtual extern object EDALibrary
    {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
      get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
      set;
    }

    /// <summary>
    /// The names come back as an IAnsBSTRColl interface pointer rather than a managed array, so
    /// iterating them is done through that interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl GetMaterialNames();

    /// <summary>
    /// Both names are converted to BSTRs on the way in, and the table comes back as an untyped
    /// IUnknown object that the caller must cast.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    public virtual extern object GetTabularDataFromMaterial([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string materialName, [In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tableName);
  }

  /// <summary>
  /// Wraps a native 3x3 matrix; every operation runs in the COM object, and results that are new
  /// matrices or vectors come back as interface pointers.
  /// </summary>
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.Guid("1c46ed0c-ac7a-49f0-9bb6-18338ddd58f6")]
  public class _CAEMatrix3X3Class
    : ICAEMatrix3X3
  {
    /// <summary>
    /// Returns the determinant computed natively as a double; no managed check is made here before
    /// or after the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double determinant();

    /// <summary>
    /// Returns a new matrix interface instead of changing this one, unlike transpose, which takes
    /// no argument and returns nothing, so its result can only remain in this object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICAEMatrix3X3 inverse();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool isEqual([In, MarshalAs(UnmanagedType.Interface)] ICAEMatrix3X3 pICAEMat);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool isOrthogonal();

    /// <summary>
    /// Only the flag value crosses the boundary; what the native object does with it is not
    /// expressed in these declarations.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void setOrthogonal([In] bool bValue);

    /// <summary>
    /// The post- and pre-multiply pair differ in operand order, vector on the right versus on the
    /// left; both take and return ICAEVector3D interfaces.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICAEVector3D postMultiplyByVector([In, MarshalAs(
      UnmanagedType.Interface)] ICAEVector3D pICAEVector3D);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICAEVector3D preMultiplyByVector([In, MarshalAs(
      UnmanagedType.Interface)] ICAEVector3D pICAEVector3D);

    /// <summary>
    /// Takes another matrix through its interface and returns the product as a new matrix
    /// interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICAEMatrix3X3 dotProduct([In, MarshalAs(UnmanagedType.Interface)] ICAEMatrix3X3 pICAEVector3D);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void transpose();

    /// <summary>
    /// Passed as an LPArray with SizeConst 9, the native side reads nine doubles from the array
    /// pointer, so a managed array of nine elements is expected; for example, one 3x3 matrix
    /// flattened into nine values.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void setMatrix([In, MarshalAs(
      UnmanagedType.LPArray, SizeConst=9)] double[] dMat);

    /// <summary>
    /// Each row goes as its own three-element array, so three arrays of length three together
    /// supply the same nine values that setMatrix takes in one array.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void setMatrixByRow(
      [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dX,
      [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dY,
      [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dZ);

    /// <summary>
    /// The caller allocates a three-element array and the native call fills it, as the Out
    /// attribute says; the enum value chooses the row here and the column in getColumn.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getRow([In] _eANS_Directions eDir,
      [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dRow);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getColumn([In] _eANS_Directions eDir,
      [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dColumn);
  }

  /// <summary>
  /// A read-only view with two integer identifiers for a mesh.
  /// </summary>
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.Guid("0abcb1e0-6f91-48bf-bb8b-bb5d85101e7d")]
  public class _CAEMeshClass
    : ICAEMesh
  {
    /// <summary>
    /// DispId 1 and 2 give late-bound IDispatch callers fixed dispatch IDs for BodyId and PartId;
    /// both have getters only, so neither can be assigned from managed code.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern int BodyId
    {
      [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }

    [System.Runtime.InteropServices.DispId(2)]
    public virtual extern int PartId
    {
      [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
  }

  /// <summary>
  /// Wraps a native mesh repository that answers queries by body, element, node and reference ID,
  /// returning either filled arrays or collection interfaces.
  /// </summary>
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.Guid("1D8E6BF5-7D4D-4f5c-9C58-825252E0838E")]
  public class _CAEMeshRepClass
    : ICAEMeshRep
  {
    /// <summary>
    /// Like EDALibrary, the assembly mesh crosses as an untyped IUnknown pointer that callers must
    /// cast before use.
    /// </summary>
    public virtual extern object AssemblyMesh
    {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
      get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
      set;
    }
    /// <summary>
    /// The units text is converted to and from a BSTR on each access.
    /// </summary>
    public virtual extern string Units
    {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }

    /// <summary>
    /// Returns only a count; the element numbers themselves come from getElemNumbersOnBody.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int getNumberOfElemsOnBody([In] int bodyId);

    /// <summary>
    /// EditorBrowsable Never hides this from IntelliSense; the count comes back through the out
    /// int, while the node list parameter is a plain IntPtr with no marshaling, so the caller must
    /// interpret that memory itself.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getNodeNumbersOnBody([In] int bodyId,
      out int pNumNodesFound, [Out] IntPtr ppNodeList);

    /// <summary>
    /// Has the same shape as getNodeNumbersOnBody, with an element count through the out int and
    /// the list through an unmarshaled IntPtr.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getElemNumbersOnBody([In] int bodyId,
      out int pNumElemFound, [Out] IntPtr ppElemList);

    /// <summary>
    /// The caller supplies a three-element array that receives the centroid coordinates of the
    /// element.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getCentroidLocation([In] int elemNum,
      [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] location);

    /// <summary>
    /// Two three-element arrays receive the minimum and maximum corner coordinates for the element.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getBoundingBox([In] int elemNum,
      [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] xyzMin,
      [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] xyzMax);

    /// <summary>
    /// Returns the element's nodes as an ICAEVector interface rather than an array, so no size
    /// needs to be known in advance.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICAEVector getNodesOnElement([In] int elementId);

    /// <summary>
    /// Like getCentroidLocation, this fills a caller-allocated three-element array, here with a
    /// node's coordinates.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getNodeLocation([In] int nodeId,
      [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] loc);

    /// <summary>
    /// Returns face information for one reference ID as an ICAEFaces interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICAEFaces getFaceInfoForRefId([In] int refId);

    /// <summary>
    /// An unsigned value passed straight through to the native object on get and set.
    /// </summary>
    public virtual extern uint Configuration
    {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      set;
    }

    /// <summary>
    /// Also hidden from IntelliSense; it pairs a node count with an unmarshaled IntPtr list, as the
    /// body-based queries do, but is keyed by reference ID.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void getNodeNumbersOnRefId([In] int refId,
      out int pNumNodesFound, [Out] IntPtr ppNodeList);

    /// <summary>
    /// The reference list goes in as an IDSListWrapper interface, and the flag asks the native side
    /// whether to include node locations in the returned edges.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICAEEdges getMeshEdgesOnEdgeRefList([In, MarshalAs(
      UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.
      IDSListWrapper reflist, [In] bool vbIncludeNodeLocations);

    /// <summary>
    /// Adds a second flag beyond node locations, so callers can request detailed face info
    /// separately; both are passed as VARIANT_BOOL.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICAEFaces getMeshFacesOnFaceRefList([In,
      MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.
      idlDSLibrary.IDSListWrapper reflist,
      [In] bool vbIncludeNodeLocations,
      [In] bool vbIncludeDetailedFaceInfo);

    /// <summary>
    /// Selects faces by edge references rather than face references; it has only the node-location
    /// flag.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICAEFaces getMeshFacesOnEdgeRefList([In,
      MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.
      idlDSLibrary.IDSListWrapper reflist, [In] bool vbIncludeNodeLocations);

    /// <summary>
    /// Both node queries return ICAENodes, one from vertex references and one from node references,
    /// each with the same node-location flag.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICAENodes getMeshNodesOnVertRefList([In, MarshalAs(
      UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.
      IDSListWrapper reflist,
      [In] bool vbIncludeNodeLocations);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICAENodes getMeshNodesOnNodeRefList([In, MarshalAs(
      UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.
      IDSListWrapper reflist, [In] bool vbIncludeNodeLocations);
  }

  /// <summary>
  /// Holds a message text and a type string, both stored in the native object.
  /// </summary>
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.Guid("615f7779-6a66-49c1-b221-139ea84cf43f")]
  public class _CAEMessageClass : ICAEMessage
  {
    public virtual extern string Message
    {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }
    /// <summary>
    /// Type is a free-form BSTR string, not an enum, so no set of allowed values is enforced here.
    /// </summary>
    public virtual extern string Type
    {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: System.Runtime.InteropServices.In()]
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }
  }
}
