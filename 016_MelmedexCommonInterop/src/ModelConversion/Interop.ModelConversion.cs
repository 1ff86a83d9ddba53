/*
 * Declares COM interfaces so managed code can call into native mesh and topology objects:
 * factories built from an assembly mesh object, topology entities for assembly, body, face and
 * edge, mesh containers and providers with node and element enumerators, and a progress and cancel
 * callback. Each interface is ComImport with IUnknown-only dispatch, so the runtime calls native
 * methods through vtable slots in the order the members are declared here. Data crosses the
 * boundary as BSTR strings, interface pointers, struct arrays sized by a count argument, or raw
 * pointers. None of these methods set PreserveSig, so a failing HRESULT from native code surfaces
 * as an exception, and out values and return values come from the native callee.
 */
namespace Melmedex.Common.Interop.ModelConversion;

using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The Guid is the interface ID used when querying the native object for this interface, so it must
/// match the native declaration exactly or the cast fails.
/// </summary>
[Guid("525e24be-2b60-40cd-bc5d-0b3e1857f5ff")]
[ComImportAttribute()]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
public interface IMeshElementGroupingCOM
{
   /// <summary>
   /// Both methods take an element ID and return an int, and they occupy the first two vtable slots
   /// after IUnknown in this order; reordering them would make each call reach the other native
   /// method.
   /// </summary>
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   int GetElementTopologyEntityPartId([In] int iElementId);
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   int GetElementTopologyEntityBodyId([In] int iElementId);
}

[Guid("634e1bce-f9ba-41f9-a6cc-9edb26e22417")]
[ComImportAttribute()]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
public interface IMeshElementGroupingFactoryCOM
{
   /// <summary>
   /// The first argument is marshaled as a plain IUnknown, so any COM object can be passed and the
   /// native side does its own type check. The second must implement
   /// IPmReferenceToTopologyEntityMapCOM, and the result comes back as an interface pointer wrapped
   /// in a runtime callable wrapper.
   /// </summary>
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   [return: MarshalAsAttribute(UnmanagedType.Interface)]
   IMeshElementGroupingCOM CreateFromAcmo([In] [MarshalAsAttribute(UnmanagedType.IUnknown)] object pAssemblyMeshUnk, [In] [MarshalAsAttribute(UnmanagedType.Interface)] IPmReferenceToTopologyEntityMapCOM pPmReferenceToTopologyEntityMap);
}

/// <summary>
/// A ComImport interface does not inherit vtable slots from its base interfaces, so every base
/// member is redeclared here with new. The order of these declarations, the ISerializableCOM
/// methods first and then the ITopologyEntityCOM members, is what sets the native slot layout.
/// </summary>
[Guid("3f799f89-aa36-4426-a40f-eb2c4313a827")]
[ComImportAttribute()]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAssemblyTopologyEntityCOM : ITopologyEntityCOM, ISerializableCOM
{
   // ISerializableCOM Methods
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   new void SaveTo([In] [MarshalAsAttribute(UnmanagedType.IUnknown)] object pObj);
   
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   new void ResumeFrom([In] [MarshalAsAttribute(UnmanagedType.IUnknown)] object pObj);

   // ITopologyEntityCOM Methods & Properties
#pragma warning disable 0108
   int Id { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

   TopologyEntityType EntityType { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

   /// <summary>
   /// The getter returns a BSTR that the marshaler turns into a managed string, and the setter
   /// hands a managed string in as a BSTR, so native code sees the same text encoding in both
   /// directions.
   /// </summary>
   string PersistentId
   {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [return: MarshalAsAttribute(UnmanagedType.BStr)]
      get;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [param: In] [param: MarshalAsAttribute(UnmanagedType.BStr)]
      set;
   }

   /// <summary>
   /// The two values come back through out pointers rather than a return value, so the master ID
   /// and the orientation flag are written together in one native call.
   /// </summary>
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   new void GetSharedTopologyData(out int piMasterTopologyEntityId, out bool pbOrientedWith);
   
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   new void SetSharedTopologyData([In] int iMasterTopologyEntityId, [In] bool bOrientedWith);
#pragma warning restore 0108

   // IAssemblyTopologyEntityCOM Properties
   ITopologyEntityCollCOM PartTopologyEntities
   {
      // Read-only here: only a getter is declared, so the collection's contents can change only
      // through whatever that returned interface offers.
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [return: MarshalAsAttribute(UnmanagedType.Interface)]
      get;
   }
}

/// <summary>
/// Same redeclared base layout as the assembly entity, followed by four members of its own: a body
/// type, a transfer ID, and face and edge collections.
/// </summary>
[Guid("dfaa0b0a-f740-4b43-90b3-49c63f3ee3b6")]
[ComImportAttribute()]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
public interface IBodyTopologyEntityCOM : ITopologyEntityCOM, ISerializableCOM
{
   // ISerializableCOM Methods
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   new void SaveTo([In] [MarshalAsAttribute(UnmanagedType.IUnknown)] object pObj);

   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   new void ResumeFrom([In] [MarshalAsAttribute(UnmanagedType.IUnknown)] object pObj);

   // ITopologyEntityCOM Methods & Properties
#pragma warning disable 0108
   int Id { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

   TopologyEntityType EntityType { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

   string PersistentId
   {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [return: MarshalAsAttribute(UnmanagedType.BStr)]
      get;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [param: In] [param: MarshalAsAttribute(UnmanagedType.BStr)]
      set;
   }

   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   new void GetSharedTopologyData(out int piMasterTopologyEntityId, out bool pbOrientedWith);

   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   new void SetSharedTopologyData([In] int iMasterTopologyEntityId, [In] bool bOrientedWith);
#pragma warning restore 0108

   // IBodyTopologyEntityCOM Properties
   BodyTopologyType BodyType
   {
      // The setter is declared after the getter, so the getter takes the lower slot; the enum
      // crosses by value with no MarshalAs, using its underlying integer.
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [param: In]
      set;
   }

   /// <summary>
   /// Marshaled as a BSTR both ways, like PersistentId, but it is a separate native property with
   /// its own slots placed after BodyType.
   /// </summary>
   string TransferId
   {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [return: MarshalAsAttribute(UnmanagedType.BStr)]
      get;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [param: In] [param: MarshalAsAttribute(UnmanagedType.BStr)]
      set;
   }

   ITopologyEntityCollCOM FaceTopologyEntities
   {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [return: MarshalAsAttribute(UnmanagedType.Interface)]
      get;
   }

   ITopologyEntityCollCOM EdgeTopologyEntities
   {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [return: MarshalAsAttribute(UnmanagedType.Interface)]
      get;
   }
}

/// <summary>
/// Redeclares the same base members, then adds an edge collection and a get/set pair for mesh
/// faces.
/// </summary>
[Guid("ada45f52-6f10-424f-8bf2-c40542a23e84")]
[ComImportAttribute()]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
public interface IFaceTopologyEntityCOM : ITopologyEntityCOM, ISerializableCOM
{
   // ISerializableCOM Methods
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   new void SaveTo([In] [MarshalAsAttribute(UnmanagedType.IUnknown)] object pObj);

   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   new void ResumeFrom([In] [MarshalAsAttribute(UnmanagedType.IUnknown)] object pObj);

   // ITopologyEntityCOM Methods & Properties
#pragma warning disable 0108
   int Id { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

   TopologyEntityType EntityType { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

   string PersistentId
   {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [return: MarshalAsAttribute(UnmanagedType.BStr)]
      get;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [param: In] [param: MarshalAsAttribute(UnmanagedType.BStr)]
      set;
   }

   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   new void GetSharedTopologyData(out int piMasterTopologyEntityId, out bool pbOrientedWith);

   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   new void SetSharedTopologyData([In] int iMasterTopologyEntityId, [In] bool bOrientedWith);
#pragma warning restore 0108

   // IFaceTopologyEntityCOM Properties
   ITopologyEntityCollCOM EdgeTopologyEntities
   {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [return: MarshalAsAttribute(UnmanagedType.Interface)]
      get;
   }

   /// <summary>
   /// The pointer is passed by value, so the native side can only write through it into memory the
   /// caller provides; pCount is returned separately. EditorBrowsable hides this raw form from code
   /// completion.
   /// </summary>
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   [EditorBrowsable(EditorBrowsableState.Never)]
   void GetMeshFaces(out int pCount, [Out] nint pMeshFaces);

   /// <summary>
   /// The native side gets only iCount and a pointer to the marshaled MeshFace array, and
   /// SizeParamIndex 0 ties the array length to that first argument.
   /// </summary>
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   void SetMeshFaces([In] int iCount, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] MeshFace[] meshFaces);
}

/// <summary>
/// The layout matches the face entity, except the collection holds vertices and the mesh accessors
/// carry MeshEdge data.
/// </summary>
[Guid("91b5544c-7bc9-42e5-985a-ef271a46d243")]
[ComImportAttribute()]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
public interface IEdgeTopologyEntityCOM : ITopologyEntityCOM, ISerializableCOM
{
   // ISerializableCOM Methods
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   new void SaveTo([In] [MarshalAsAttribute(UnmanagedType.IUnknown)] object pObj);

   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   new void ResumeFrom([In] [MarshalAsAttribute(UnmanagedType.IUnknown)] object pObj);

   // ITopologyEntityCOM Methods & Properties
#pragma warning disable 0108
   int Id { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

   TopologyEntityType EntityType { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

   string PersistentId
   {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [return: MarshalAsAttribute(UnmanagedType.BStr)]
      get;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [param: In] [param: MarshalAsAttribute(UnmanagedType.BStr)]
      set;
   }

#pragma warning disable 0108
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   new void GetSharedTopologyData(out int piMasterTopologyEntityId, out bool pbOrientedWith);

   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   new void SetSharedTopologyData([In] int iMasterTopologyEntityId, [In] bool bOrientedWith);
#pragma warning restore 0108

   // IEdgeTopologyEntityCOM Properties
   ITopologyEntityCollCOM VertexTopologyEntities
   {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [return: MarshalAsAttribute(UnmanagedType.Interface)]
      get;
   }

   /// <summary>
   /// As with GetMeshFaces, the caller owns the buffer behind pMeshEdges and native code fills it
   /// in place, reporting the count through pCount.
   /// </summary>
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   [EditorBrowsable(EditorBrowsableState.Never)]
   void GetMeshEdges(out int pCount, [Out] nint pMeshEdges);

   /// <summary>
   /// The count in the first argument is what SizeParamIndex 0 links to the array, so it bounds how
   /// many MeshEdge entries native code reads.
   /// </summary>
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   void SetMeshEdges([In] int iCount, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] MeshEdge[] meshEdges);
}

/// <summary>
/// A single getter returns the container as an interface pointer; no other members exist in this
/// vtable.
/// </summary>
[Guid("da524e28-6675-4251-ae76-4653b4c57d5b")]
[ComImportAttribute()]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
public interface IMeshContainerProviderCOM
{
   IMeshContainerCOM MeshContainer
   {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [return: MarshalAsAttribute(UnmanagedType.Interface)]
      get;
   }
}

/// <summary>
/// Only getters are declared: node and element enumerators plus the largest node and element IDs,
/// in that slot order.
/// </summary>
[Guid("7fff4608-9abb-4a5c-8128-c642caef3042")]
[ComImportAttribute()]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
public interface IMeshProviderCOM
{
   IMeshNodeEnumeratorCOM Nodes
   {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [return: MarshalAsAttribute(UnmanagedType.Interface)]
      get;
   }

   IMeshElementEnumeratorCOM Elements
   {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [return: MarshalAsAttribute(UnmanagedType.Interface)]
      get;
   }

   int MaxNodeId { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

   int MaxElementId { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
}

/// <summary>
/// The four provider members are redeclared with new so they hold the first four slots of this
/// vtable; the container methods follow them in declaration order.
/// </summary>
[Guid("000da702-1bdb-46b9-b25d-77084f6a22d5")]
[ComImportAttribute()]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
public interface IMeshContainerCOM : IMeshProviderCOM
{
#pragma warning disable 0108
   new IMeshNodeEnumeratorCOM Nodes
   {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [return: MarshalAsAttribute(UnmanagedType.Interface)]
      get;
   }

   new IMeshElementEnumeratorCOM Elements
   {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [return: MarshalAsAttribute(UnmanagedType.Interface)]
      get;
   }

   new int MaxNodeId { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

   new int MaxElementId { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
#pragma warning restore 0108

   /// <summary>
   /// Takes two capacities, one for nodes and one for elements, passed by value in that order.
   /// </summary>
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   void Reserve([In] int iMaxNodeCapacity, [In] int iMaxElemCapacity);

   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   void Clear();

   /// <summary>
   /// Both add methods pass a count followed by an array pointer, and SizeParamIndex 0 links the
   /// array to that count argument.
   /// </summary>
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   void AddOrUpdateNodes([In] int iNumNodes, [In, MarshalAsAttribute(UnmanagedType.LPArray, SizeParamIndex = 0)] MeshNode[] meshNodes);

   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   void AddOrUpdateElements([In] int iNumElements, [In, MarshalAsAttribute(UnmanagedType.LPArray, SizeParamIndex = 0)] MeshElement[] meshElements);

   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   MeshNode GetNode([In] int iNodeId);

   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   MeshElement GetElement([In] int iElemId);

   /// <summary>
   /// Each query has a count-only form and a form that also returns the array, so a caller can
   /// learn the size without transferring elements.
   /// </summary>
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   void GetNumberOfElementsByType([In] int iElemType, out int pNumElements);

   /// <summary>
   /// On return the marshaler reads pNumElements (SizeParamIndex 1) to know how many MeshElement
   /// structs to copy into the new managed array.
   /// </summary>
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   void GetElementsByType([In] int iElemType, out int pNumElements, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1), Out] out MeshElement[] meshElements);

   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   void GetNumberOfElementsAttachedToNode([In] int iNodeId, out int pNumElements);

   /// <summary>
   /// Works like GetElementsByType but is keyed by a node ID; the returned count again sizes the
   /// out array.
   /// </summary>
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   void GetElementsAttachedToNode([In] int iNodeId, out int pNumElements, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1), Out] out MeshElement[] meshElements);
}

[Guid("41b34003-b8f9-4a07-a5a7-e3b272712ba1")]
[ComImportAttribute()]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
public interface IMeshProviderFactoryCOM
{
   /// <summary>
   /// Unlike the grouping factory, both arguments are plain IUnknown here, so the second object's
   /// type is checked only on the native side.
   /// </summary>
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   [return: MarshalAsAttribute(UnmanagedType.Interface)]
   IMeshProviderCOM CreateFromAcmo([In] [MarshalAsAttribute(UnmanagedType.IUnknown)] object pAssemblyMeshUnk, [In] [MarshalAsAttribute(UnmanagedType.IUnknown)] object pPmEntityPredicateUnk);
}

/// <summary>
/// The component, node and element enumerators share one member shape and slot order (Count, Next,
/// Reset, Current) and differ only in the struct type Current returns and their Guid.
/// </summary>
[Guid("238ad2d8-369c-4a63-b81a-6c98d94cffdd")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IMeshComponentEnumeratorCOM
{
   int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }

   [MethodImpl(MethodImplOptions.InternalCall)]
   bool Next();

   [MethodImpl(MethodImplOptions.InternalCall)]
   void Reset();

   MeshComponent Current { [MethodImpl(MethodImplOptions.InternalCall)] get; }
}

[Guid("166e2222-22ea-422d-b0ce-8ef91a0a3b82")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IMeshNodeEnumeratorCOM
{
   int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }

   [MethodImpl(MethodImplOptions.InternalCall)]
   bool Next();

   [MethodImpl(MethodImplOptions.InternalCall)]
   void Reset();

   MeshNode Current { [MethodImpl(MethodImplOptions.InternalCall)] get; }
}

[Guid("d9fd21d3-177a-43b4-9b60-158beebcc7ad")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IMeshElementEnumeratorCOM
{
   int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }

   [MethodImpl(MethodImplOptions.InternalCall)]
   bool Next();

   [MethodImpl(MethodImplOptions.InternalCall)]
   void Reset();

   MeshElement Current { [MethodImpl(MethodImplOptions.InternalCall)] get; }
}

/// <summary>
/// Three slots in order: a message-and-value report, a read-only cancel flag, and a cancel call.
/// </summary>
[Guid("958714e4-c2d4-4c44-9d7a-c0eba4d222dd")]
[ComImportAttribute()]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
public interface IModelConversionProgressCOM
{
   /// <summary>
   /// The message crosses as a BSTR and the progress value as a double passed by value; nothing is
   /// returned.
   /// </summary>
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   void ReportProgress([In, MarshalAsAttribute(UnmanagedType.BStr)] string bsProgressMsg, [In] double dProgress);

   bool IsCancelled { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }

   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   void Cancel();
}
