/*
 * Supplies the low-level glue for a C++ module hosted in .NET. It has pointer helpers that treat
 * native vectors, COM interface slots and GC-handle holders as memory with a pointer or handle in
 * its first 8 bytes, so each helper depends on that leading-field layout. The dispose helpers
 * always run a teardown routine and free the object's memory only when bit 0 of their flags is
 * set. Loading goes through CreateStore and InitializeModule, with HandleUnloadFailure undoing a
 * failed start, while OnModuleUnload and OnExitCallback run the shutdown side. Every GC-handle
 * holder must be allocated before its target is set or read, and freed once at the end.
 */
#define TRACE

using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using DxWrapper;

#pragma warning disable 1591

// ReSharper disable InconsistentNaming

internal unsafe partial class Module1
{
    /// <summary>
    /// Swapped from 0 to 1 by OnModuleUnload with Interlocked.Exchange, so concurrent unload events
    /// run its body once. ResetExitGuard sets it back to 0. FixedAddressValueType keeps this and
    /// the other marked fields at one address for their whole lifetime.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitGuard;

    /// <summary>
    /// ResetPendingProgress puts this back to l.Progress.None.
    /// </summary>
    [FixedAddressValueType]
    internal static l.Progress PendingProgress;

    /// <summary>
    /// ResetLoadProgress puts this back to l.Progress.None.
    /// </summary>
    [FixedAddressValueType]
    internal static l.Progress LoadProgress;

    /// <summary>
    /// OnModuleUnload does nothing while this is 0, so an unload event that comes before this is
    /// set is ignored.
    /// </summary>
    [FixedAddressValueType]
    internal static int ModuleInitialized;

    /// <summary>
    /// Raw GCHandle value read by GetStoredValue. Null means nothing is stored, and SetStoredValue
    /// nulls it before handing the new value on.
    /// </summary>
    [FixedAddressValueType]
    internal static void* StoredHandle;

    /// <summary>
    /// Native vector routines (MethodImplOptions.Unmanaged). The two binary ones take the output
    /// buffer first, then the two operands, and return a Vector3 pointer. VectorUnaryOperation
    /// takes one vector and returns nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ObjNative.Vector3* VectorOperation(ObjNative.Vector3* result, ObjNative.Vector3* left, ObjNative.Vector3* right);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ObjNative.Vector3* VectorOperationAlternate(ObjNative.Vector3* result, ObjNative.Vector3* left, ObjNative.Vector3* right);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void VectorUnaryOperation(ObjNative.Vector3* vector);

    /// <summary>
    /// Native entry point behind TryInitCriticalSection, which treats a zero return as failure and
    /// then reads GetLastError.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int InitCriticalSection(_RTL_CRITICAL_SECTION* section, uint spinCount, uint flags);

    /// <summary>
    /// Native lifecycle calls for the ATL COM module. Each takes the module's address, so the
    /// module object must stay at that address between construction and destruction.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ATL.CAtlComModule* ConstructComModule(ATL.CAtlComModule* module);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyComModule(ATL.CAtlComModule* module);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void TermComModule(ATL.CAtlComModule* module);

    /// <summary>
    /// Takes a raw sbyte pointer rather than a managed string, so callers must pass native memory
    /// that stays valid for the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void NativeMessage(sbyte* message);

    /// <summary>
    /// Always tears the buffer down through DestroyVertexBuffer, then frees its 16 bytes only when
    /// bit 0 of flags is set. With flags 0 the memory stays with the caller. The same pointer is
    /// returned either way, including after it has been freed.
    /// </summary>
    internal static void* DisposeVertexBuffer(CNativeVertexBuffer* buffer, uint flags)
    {
        DestroyVertexBuffer(buffer);
        // Only bit 0 is tested; other flag bits are ignored. Teardown always comes first, so
        // freeing never happens before the buffer's members are released.
        if ((flags & 1u) != 0)
        {
            delete(buffer, 16UL);
        }

        return buffer;
    }

    /// <summary>
    /// Index buffer counterpart of DisposeVertexBuffer: DestroyIndexBuffer always runs, and the 16
    /// bytes are freed only with bit 0 of flags set.
    /// </summary>
    internal static void* DisposeIndexBuffer(CNativeIndexBuffer* buffer, uint flags)
    {
        DestroyIndexBuffer(buffer);
        if ((flags & 1u) != 0)
        {
            delete(buffer, 16UL);
        }

        return buffer;
    }

    /// <summary>
    /// Copies the parent's first 8 bytes into the iterator's first 8 bytes, so the iterator takes
    /// whatever the parent's leading field holds, not the parent's own address.
    /// </summary>
    internal static void AdoptIterator(NativeLayouts._Iterator_base12* iterator, NativeLayouts._Container_base12* _Parent)
    {
        // A null parent clears the iterator.
        if (_Parent != null) *(long*)iterator = *(long*)_Parent;
        else *(long*)iterator = 0L;
    }

    /// <summary>
    /// Empty body, so destroying an edge leaves its memory and contents as they are.
    /// </summary>
    internal static void DestroyTriangleEdge(TriangleEdge* edge)
    {
    }

    /// <summary>
    /// Reads the edge's first 4 bytes as an int, so the edge's leading field must be that value.
    /// </summary>
    internal static int GetTriangleEdgeValue(TriangleEdge* edge)
    {
        return *((int*)edge);
    }

    /// <summary>
    /// Empty body: a vertex is left untouched when destroyed.
    /// </summary>
    internal static void DestroyTriangleVertex(TriangleVertex* vertex)
    {
    }

    /// <summary>
    /// Runs bka on the vector and frees its 24 bytes only when bit 0 of flags is set. The three
    /// vector disposers below follow the same steps with their own teardown routine and the same
    /// 24-byte size.
    /// </summary>
    internal static void* DisposePositionVector(NativeLayouts.BlockA* vector, uint flags)
    {
        bka(vector);
        if ((flags & 1u) != 0)
        {
            delete(vector, 24UL);
        }

        return vector;
    }

    /// <summary>
    /// Same steps as DisposePositionVector, with bjx as the teardown routine.
    /// </summary>
    internal static void* DisposeVertexVector(NativeLayouts.BlockD* vector, uint flags)
    {
        bjx(vector);
        if ((flags & 1u) != 0)
        {
            delete(vector, 24UL);
        }

        return vector;
    }

    /// <summary>
    /// Same steps as DisposePositionVector, with bjv as the teardown routine.
    /// </summary>
    internal static void* DisposeEdgeVector(NativeLayouts.BlockB* vector, uint flags)
    {
        bjv(vector);
        if ((flags & 1u) != 0)
        {
            delete(vector, 24UL);
        }

        return vector;
    }

    /// <summary>
    /// Same steps as DisposePositionVector, with bjs as the teardown routine; ReleaseStorage for
    /// the same vector type runs only the bjs part.
    /// </summary>
    internal static void* DisposeFaceVector(NativeLayouts.BlockC* vector, uint flags)
    {
        bjs(vector);
        if ((flags & 1u) != 0)
        {
            delete(vector, 24UL);
        }

        return vector;
    }

    /// <summary>
    /// DestroyConnectedMeshMembers always runs; the 104-byte mesh object is freed only when bit 0
    /// of flags is set.
    /// </summary>
    internal static void* DisposeConnectedMesh(ConnectedMeshInternal* mesh, uint flags)
    {
        DestroyConnectedMeshMembers(mesh);
        if ((flags & 1u) != 0)
        {
            delete(mesh, 104UL);
        }

        return mesh;
    }

    /// <summary>
    /// Stores the address of the caller's pointer, not the data it points to, in the wrapper's
    /// first 8 bytes. Later changes to *ptData are therefore seen through the wrapper, and the
    /// caller's pointer variable must outlive it. The two helpers below work the same way.
    /// </summary>
    internal static OblaLio.IndicesLongInternal* InitIndicesLong(OblaLio.IndicesLongInternal* indices, int** ptData)
    {
        *(long*)indices = (long)ptData;
        return indices;
    }

    internal static OblaLio.FacetsVerticesLongInternal* InitFacetsVerticesLong(OblaLio.FacetsVerticesLongInternal* vertices, Vertex** ptData)
    {
        *(long*)vertices = (long)ptData;
        return vertices;
    }

    internal static OblaLio.EdgesRangesLongInternal* InitEdgesRangesLong(OblaLio.EdgesRangesLongInternal* ranges, OblaLio.Modeler.EdgeRange** ptData)
    {
        *(long*)ranges = (long)ptData;
        return ranges;
    }

    /// <summary>
    /// Unlike the three helpers above, this stores the data pointer itself, so the wrapper sees the
    /// vertex array directly and that array must stay in place while the wrapper is used. The two
    /// following Init helpers do the same.
    /// </summary>
    internal static OblaLio.PositionData* InitPositionData(OblaLio.PositionData* data, CustomVertex.PositionOnly* ptData)
    {
        *(long*)data = (long)ptData;
        return data;
    }

    internal static OblaLio.PositionNormalData* InitPositionNormalData(OblaLio.PositionNormalData* data, CustomVertex.PositionNormal* ptData)
    {
        *(long*)data = (long)ptData;
        return data;
    }

    internal static OblaLio.PositionNormalTexturedData* InitPositionNormalTexturedData(OblaLio.PositionNormalTexturedData* data,
                                                                                CustomVertex.PositionNormalTextured* ptData)
    {
        *(long*)data = (long)ptData;
        return data;
    }

    /// <summary>
    /// The vector's first 8 bytes hold the pointer to its first element, and this returns that
    /// pointer. The other GetFirstElement overloads do the same for their element types.
    /// </summary>
    internal static TriangleFace* GetFirstElement(NativeLayouts.BlockC* vector)
    {
        return *((TriangleFace**)vector);
    }

    /// <summary>
    /// Runs the same bjs teardown as DisposeFaceVector but never frees the vector object itself.
    /// </summary>
    internal static void ReleaseStorage(NativeLayouts.BlockC* vector)
    {
        bjs(vector);
    }

    internal static TriangleEdge* GetFirstElement(NativeLayouts.BlockB* vector)
    {
        return *((TriangleEdge**)vector);
    }

    internal static void ReleaseStorage(NativeLayouts.BlockB* vector)
    {
        bjv(vector);
    }

    internal static TriangleVertex* GetFirstElement(NativeLayouts.BlockD* vector)
    {
        return *((TriangleVertex**)vector);
    }

    internal static void ReleaseStorage(NativeLayouts.BlockD* vector)
    {
        bjx(vector);
    }

    internal static Position* GetFirstElement(NativeLayouts.BlockA* vector)
    {
        return *((Position**)vector);
    }

    internal static void ReleaseStorage(NativeLayouts.BlockA* vector)
    {
        bka(vector);
    }

    /// <summary>
    /// Returns the address of the first-element slot, which is the vector's own address, so callers
    /// can write a new pointer into it. The Const variants are identical because C# pointer types
    /// carry no const.
    /// </summary>
    internal static TriangleFace** GetStorage(NativeLayouts.BlockC* vector)
    {
        return (TriangleFace**)vector;
    }

    internal static TriangleFace** GetStorageConst(NativeLayouts.BlockC* vector)
    {
        return (TriangleFace**)vector;
    }

    internal static TriangleEdge** GetStorage(NativeLayouts.BlockB* vector)
    {
        return (TriangleEdge**)vector;
    }

    internal static TriangleEdge** GetStorageConst(NativeLayouts.BlockB* vector)
    {
        return (TriangleEdge**)vector;
    }

    internal static TriangleVertex** GetStorage(NativeLayouts.BlockD* vector)
    {
        return (TriangleVertex**)vector;
    }

    internal static Position** GetStorage(NativeLayouts.BlockA* vector)
    {
        return (Position**)vector;
    }

    internal static Position** GetStorageConst(NativeLayouts.BlockA* vector)
    {
        return (Position**)vector;
    }

    /// <summary>
    /// The allocator and its wrapper are treated as sitting at offset 0 of the vector, so these
    /// helpers are plain casts of the vector's address. The pair overloads further down do the same
    /// for the pair types.
    /// </summary>
    internal static NativeLayouts.cl* GetAllocatorWrapper(NativeLayouts.BlockC* vector)
    {
        return (NativeLayouts.cl*)vector;
    }

    internal static NativeLayouts.cl* GetAllocatorWrapperConst(NativeLayouts.BlockC* vector)
    {
        return (NativeLayouts.cl*)vector;
    }

    internal static NativeLayouts.cm* GetAllocator(NativeLayouts.BlockC* vector)
    {
        return (NativeLayouts.cm*)vector;
    }

    /// <summary>
    /// TidyStorage and DestroyRange are empty for every vector type, so no element is visited or
    /// destroyed by them.
    /// </summary>
    internal static void TidyStorage(NativeLayouts.BlockC* vector)
    {
    }

    internal static void DestroyRange(NativeLayouts.BlockC* vector, TriangleFace* _First, TriangleFace* _Last)
    {
    }

    internal static NativeLayouts.cn* GetAllocatorWrapper(NativeLayouts.BlockB* vector)
    {
        return (NativeLayouts.cn*)vector;
    }

    internal static NativeLayouts.cn* GetAllocatorWrapperConst(NativeLayouts.BlockB* vector)
    {
        return (NativeLayouts.cn*)vector;
    }

    internal static NativeLayouts.co* GetAllocator(NativeLayouts.BlockB* vector)
    {
        return (NativeLayouts.co*)vector;
    }

    internal static void TidyStorage(NativeLayouts.BlockB* vector)
    {
    }

    internal static void DestroyRange(NativeLayouts.BlockB* vector, TriangleEdge* _First, TriangleEdge* _Last)
    {
    }

    internal static NativeLayouts.cp* GetAllocatorWrapper(NativeLayouts.BlockD* vector)
    {
        return (NativeLayouts.cp*)vector;
    }

    internal static NativeLayouts.cq* GetAllocator(NativeLayouts.BlockD* vector)
    {
        return (NativeLayouts.cq*)vector;
    }

    internal static void TidyStorage(NativeLayouts.BlockD* vector)
    {
    }

    internal static void DestroyRange(NativeLayouts.BlockD* vector, TriangleVertex* _First, TriangleVertex* _Last)
    {
    }

    internal static NativeLayouts.cr* GetAllocatorWrapper(NativeLayouts.BlockA* vector)
    {
        return (NativeLayouts.cr*)vector;
    }

    internal static NativeLayouts.cr* GetAllocatorWrapperConst(NativeLayouts.BlockA* vector)
    {
        return (NativeLayouts.cr*)vector;
    }

    internal static NativeLayouts.cs* GetAllocator(NativeLayouts.BlockA* vector)
    {
        return (NativeLayouts.cs*)vector;
    }

    internal static void TidyStorage(NativeLayouts.BlockA* vector)
    {
    }

    internal static void DestroyRange(NativeLayouts.BlockA* vector, Position* _First, Position* _Last)
    {
    }

    /// <summary>
    /// The pair's own address is reused as the allocator address, which relies on the allocator
    /// part sitting at the pair's start.
    /// </summary>
    internal static NativeLayouts.cl* GetAllocatorWrapper(NativeLayouts.ct* pair)
    {
        return (NativeLayouts.cl*)pair;
    }

    internal static NativeLayouts.cl* GetAllocatorWrapperConst(NativeLayouts.ct* pair)
    {
        return (NativeLayouts.cl*)pair;
    }

    internal static NativeLayouts.cm* GetAllocator(NativeLayouts.ct* pair)
    {
        return (NativeLayouts.cm*)pair;
    }

    internal static NativeLayouts.cp* GetAllocatorWrapper(NativeLayouts.cu* pair)
    {
        return (NativeLayouts.cp*)pair;
    }

    internal static NativeLayouts.cq* GetAllocator(NativeLayouts.cu* pair)
    {
        return (NativeLayouts.cq*)pair;
    }

    internal static NativeLayouts.cr* GetAllocatorWrapper(NativeLayouts.cw* pair)
    {
        return (NativeLayouts.cr*)pair;
    }

    internal static NativeLayouts.cr* GetAllocatorWrapperConst(NativeLayouts.cw* pair)
    {
        return (NativeLayouts.cr*)pair;
    }

    internal static NativeLayouts.cs* GetAllocator(NativeLayouts.cw* pair)
    {
        return (NativeLayouts.cs*)pair;
    }

    internal static NativeLayouts.cn* GetAllocatorWrapper(NativeLayouts.cx* pair)
    {
        return (NativeLayouts.cn*)pair;
    }

    internal static NativeLayouts.cn* GetAllocatorWrapperConst(NativeLayouts.cx* pair)
    {
        return (NativeLayouts.cn*)pair;
    }

    internal static NativeLayouts.co* GetAllocator(NativeLayouts.cx* pair)
    {
        return (NativeLayouts.co*)pair;
    }

    /// <summary>
    /// Identity helpers: a plain pointer is already its own raw form, so each of these, like
    /// UnwrapAllocatorPointer, ForwardArgument, UnwrapArgument, GetIteratorBase and AddressOf, just
    /// returns its argument.
    /// </summary>
    internal static TriangleFace* UnfancyPointer(TriangleFace* _Ptr)
    {
        return _Ptr;
    }

    internal static TriangleEdge* UnfancyPointer(TriangleEdge* _Ptr)
    {
        return _Ptr;
    }

    internal static TriangleVertex* UnfancyPointer(TriangleVertex* _Ptr)
    {
        return _Ptr;
    }

    internal static Position* UnfancyPointer(Position* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Empty for all four element types, so a range released through an allocator gets no
    /// per-element work.
    /// </summary>
    internal static void DestroyAllocatedRange(TriangleFace* _First, TriangleFace* _Last, NativeLayouts.cm* _Al)
    {
    }

    internal static void DestroyAllocatedRange(TriangleEdge* _First, TriangleEdge* _Last, NativeLayouts.co* _Al)
    {
    }

    internal static void DestroyAllocatedRange(TriangleVertex* _First, TriangleVertex* _Last, NativeLayouts.cq* _Al)
    {
    }

    internal static void DestroyAllocatedRange(Position* _First, Position* _Last, NativeLayouts.cs* _Al)
    {
    }

    internal static TriangleEdge* UnwrapAllocatorPointer(TriangleEdge* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Empty: destroying a single element through its allocator changes nothing.
    /// </summary>
    internal static void DestroyElement(NativeLayouts.co* allocator, TriangleEdge* _Ptr)
    {
    }

    internal static TriangleVertex* UnwrapAllocatorPointer(TriangleVertex* _Ptr)
    {
        return _Ptr;
    }

    internal static void DestroyElement(NativeLayouts.cq* allocator, TriangleVertex* _Ptr)
    {
    }

    /// <summary>
    /// brb always runs on the device; the 3160 bytes are freed only when bit 0 of flags is set.
    /// </summary>
    internal static void* DisposeDevice(CNativeDevice* device, uint flags)
    {
        brb(device);
        if ((flags & 1u) != 0)
        {
            delete(device, 3160UL);
        }

        return device;
    }

    /// <summary>
    /// Performs no initialisation and returns the buffer's bytes as they were, so callers must fill
    /// every field. InitViewProjMatrixBuffer, InitScreenMatrixBuffer, InitMatrix and InitVector3
    /// behave the same way.
    /// </summary>
    internal static D11.WorldMatrixBuffer* InitWorldMatrixBuffer(D11.WorldMatrixBuffer* buffer)
    {
        return buffer;
    }

    internal static D11.ViewProjMatrixBuffer* InitViewProjMatrixBuffer(D11.ViewProjMatrixBuffer* buffer)
    {
        return buffer;
    }

    /// <summary>
    /// Forwards all five arguments unchanged to Device.Create; width, height and quality are not
    /// checked here.
    /// </summary>
    internal static Device CreateDevice(nint handle,
                                        OblaLio.Renderer type,
                                        int width,
                                        int height,
                                        int quality)
    {
        return Device.Create(handle, type, width, height, quality);
    }

    /// <summary>
    /// Unlike the other Init buffer helpers, this runs bmn on the buffer viewed as
    /// D11.MaterialData, which requires that data to start at offset 0.
    /// </summary>
    internal static D11.MaterialBuffer* InitMaterialBuffer(D11.MaterialBuffer* buffer)
    {
        bmn((D11.MaterialData*)buffer);
        return buffer;
    }

    internal static D11.ScreenMatrixBuffer* InitScreenMatrixBuffer(D11.ScreenMatrixBuffer* buffer)
    {
        return buffer;
    }

    /// <summary>
    /// Reads the interface pointer held in the slot's first 8 bytes. Nothing is AddRef'd, so the
    /// slot keeps the only counted reference and the caller must not release the result.
    /// </summary>
    internal static ATL.dt* AccessComPointer(ATL.ds* pointer)
    {
        return *((ATL.dt**)pointer);
    }

    /// <summary>
    /// Returns the slot's address typed as a double interface pointer, which suits calls that write
    /// an interface into an out parameter. Any pointer already in the slot is overwritten without
    /// Release.
    /// </summary>
    internal static ID3D10Multithread** GetComPointerAddress(ATL.ds* pointer)
    {
        return (ID3D10Multithread**)pointer;
    }

    internal static ATL.dv* AccessComPointer(ATL.du* pointer)
    {
        return *((ATL.dv**)pointer);
    }

    internal static IDXGIAdapter** GetComPointerAddress(ATL.du* pointer)
    {
        return (IDXGIAdapter**)pointer;
    }

    /// <summary>
    /// Zeroes the slot and does not call Release, so any reference it held is no longer tracked by
    /// it. Every ClearComPointer overload does the same.
    /// </summary>
    internal static ATL.dq* ClearComPointer(ATL.dq* pointer)
    {
        *((long*)pointer) = 0;
        return pointer;
    }

    internal static ATL.dx* AccessComPointer(ATL.dw* pointer)
    {
        return *((ATL.dx**)pointer);
    }

    internal static IDXGIDevice** GetComPointerAddress(ATL.dw* pointer)
    {
        return (IDXGIDevice**)pointer;
    }

    internal static ATL.dp* ClearComPointer(ATL.dp* pointer)
    {
        *((long*)pointer) = 0;
        return pointer;
    }

    internal static ATL.dz* AccessComPointer(ATL.dy* pointer)
    {
        return *((ATL.dz**)pointer);
    }

    internal static ID3D11InfoQueue** GetComPointerAddress(ATL.dy* pointer)
    {
        return (ID3D11InfoQueue**)pointer;
    }

    internal static ATL.dn* ClearComPointer(ATL.dn* pointer)
    {
        *((long*)pointer) = 0;
        return pointer;
    }

    internal static ATL.eb* AccessComPointer(ATL.ea* pointer)
    {
        return *((ATL.eb**)pointer);
    }

    internal static ID3D11Debug** GetComPointerAddress(ATL.ea* pointer)
    {
        return (ID3D11Debug**)pointer;
    }

    internal static ATL.dm* ClearComPointer(ATL.dm* pointer)
    {
        *((long*)pointer) = 0;
        return pointer;
    }

    /// <summary>
    /// Hands the interface to the caller and empties the slot in one step. The reference count is
    /// unchanged, so the caller now owns that reference; an empty slot yields null.
    /// </summary>
    internal static ID3D11DeviceContext* DetachComPointer(ATL.ec* pointer)
    {
        var previous = *((ID3D11DeviceContext**)pointer);
        *((long*)pointer) = 0;
        return previous;
    }

    internal static ATL.ed* AccessComPointer(ATL.ec* pointer)
    {
        return *((ATL.ed**)pointer);
    }

    internal static ID3D11DeviceContext** GetComPointerAddress(ATL.ec* pointer)
    {
        return (ID3D11DeviceContext**)pointer;
    }

    internal static ATL.dl* ClearComPointer(ATL.dl* pointer)
    {
        *((long*)pointer) = 0;
        return pointer;
    }

    /// <summary>
    /// Same detach as for the device context: the caller takes over the device reference and the
    /// slot is left at 0.
    /// </summary>
    internal static ID3D11Device* DetachComPointer(ATL.ee* pointer)
    {
        var previous = *((ID3D11Device**)pointer);
        *((long*)pointer) = 0;
        return previous;
    }

    internal static ATL.ef* AccessComPointer(ATL.ee* pointer)
    {
        return *((ATL.ef**)pointer);
    }

    internal static ID3D11Device** GetComPointerAddress(ATL.ee* pointer)
    {
        return (ID3D11Device**)pointer;
    }

    internal static ATL.dk* ClearComPointer(ATL.dk* pointer)
    {
        *((long*)pointer) = 0;
        return pointer;
    }

    /// <summary>
    /// Same detach for the factory slot: the stored pointer is returned and the slot zeroed without
    /// any Release.
    /// </summary>
    internal static IDXGIFactory* DetachComPointer(ATL.eg* pointer)
    {
        var previous = *((IDXGIFactory**)pointer);
        *((long*)pointer) = 0;
        return previous;
    }

    internal static IDXGIFactory** GetComPointerAddress(ATL.eg* pointer)
    {
        return (IDXGIFactory**)pointer;
    }

    internal static ATL.du* ClearComPointer(ATL.du* pointer)
    {
        *((long*)pointer) = 0;
        return pointer;
    }

    internal static ATL.dw* ClearComPointer(ATL.dw* pointer)
    {
        *((long*)pointer) = 0;
        return pointer;
    }

    internal static ATL.dy* ClearComPointer(ATL.dy* pointer)
    {
        *((long*)pointer) = 0;
        return pointer;
    }

    internal static ATL.ea* ClearComPointer(ATL.ea* pointer)
    {
        *((long*)pointer) = 0;
        return pointer;
    }

    internal static ATL.ec* ClearComPointer(ATL.ec* pointer)
    {
        *((long*)pointer) = 0;
        return pointer;
    }

    internal static ATL.ee* ClearComPointer(ATL.ee* pointer)
    {
        *((long*)pointer) = 0;
        return pointer;
    }

    internal static D11.MATRIX* InitMatrix(D11.MATRIX* matrix)
    {
        return matrix;
    }

    /// <summary>
    /// Reinterprets the vector as a float array, so indexing reaches its components in memory
    /// order.
    /// </summary>
    internal static float* GetVectorComponents(D11.VECTOR4* vector)
    {
        return (float*)vector;
    }

    /// <summary>
    /// DestroyLine is empty, so in practice this only frees the 8 bytes when bit 0 of flags is set.
    /// </summary>
    internal static void* DisposeLine(CNativeLine* line, uint flags)
    {
        DestroyLine(line);
        if ((flags & 1u) != 0)
        {
            delete(line, 8UL);
        }

        return line;
    }

    internal static void DestroyLine(CNativeLine* line)
    {
    }

    internal static void ReleaseLine(CNativeLine* line)
    {
    }

    internal static void DestroyCubeTexture(CNativeCubeTexture* texture)
    {
    }

    /// <summary>
    /// The only work is bsj; DisposeVertexBuffer calls this before any freeing.
    /// </summary>
    internal static void DestroyVertexBuffer(CNativeVertexBuffer* buffer)
    {
        bsj(buffer);
    }

    internal static void DestroyIndexBuffer(CNativeIndexBuffer* buffer)
    {
        bsm(buffer);
    }

    internal static void DestroyMesh(CNativeMesh* mesh)
    {
        bsp(mesh);
    }

    internal static void DestroyEffect(CNativeEffect* effect)
    {
    }

    /// <summary>
    /// Only zeroes the effect's first 8 bytes; whatever was held there is not released by this
    /// method.
    /// </summary>
    internal static void ReleaseEffect(CNativeEffect* effect)
    {
        *(long*)effect = 0;
    }

    /// <summary>
    /// Empty body: the device, slot and view are all ignored.
    /// </summary>
    internal static void SetShaderResource(CNativeShader* shader,
                                           CNativeDevice* ptDevice,
                                           int slot,
                                           ID3D11ShaderResourceView* ptView)
    {
    }

    /// <summary>
    /// The void shader's prepare, apply, resource and reset hooks are all empty, so using it makes
    /// no device calls through them.
    /// </summary>
    internal static void PrepareVoidShader(D11.CNativeVoidShader* shader, CNativeDevice* ptDevice)
    {
    }

    internal static void ApplyVoidShader(D11.CNativeVoidShader* shader, CNativeDevice* ptDevice)
    {
    }

    internal static void SetVoidShaderResource(D11.CNativeVoidShader* shader,
                                               CNativeDevice* ptDevice,
                                               int slot,
                                               ID3D11ShaderResourceView* ptView)
    {
    }

    internal static void ResetVoidShader(D11.CNativeVoidShader* shader)
    {
    }

    /// <summary>
    /// Each derived shader is passed to btb as a CNativeShader, which relies on the base shader
    /// part starting at offset 0 of the derived layout. The edge, set-point and find-min destroyers
    /// below do the same.
    /// </summary>
    internal static void DestroyBodyPhongShader(CNativeBodyPhongShader* shader)
    {
        btb((CNativeShader*)shader);
    }

    internal static void DestroyEdgeShader(CNativeEdgeShader* shader)
    {
        btb((CNativeShader*)shader);
    }

    internal static void DestroySetPointShader(CNativeSetPointShader* shader)
    {
        btb((CNativeShader*)shader);
    }

    internal static void DestroyFindMinShader(CNativeFindMinShader* shader)
    {
        btb((CNativeShader*)shader);
    }

    /// <summary>
    /// Always returns null, so callers must cope with having no shader text.
    /// </summary>
    internal static sbyte* GetShaderText(CNativeShader* shader)
    {
        return null;
    }

    internal static D11.VECTOR3* InitVector3(D11.VECTOR3* vector)
    {
        return vector;
    }

    /// <summary>
    /// DestroyObject always runs; the 224-byte object is freed only when bit 0 of flags is set.
    /// </summary>
    internal static void* DisposeObject(ObjNative* obj, uint flags)
    {
        DestroyObject(obj);
        if ((flags & 1u) != 0)
        {
            delete(obj, 224UL);
        }

        return obj;
    }

    /// <summary>
    /// brx always runs; the 16-byte query is freed only when bit 0 of flags is set.
    /// </summary>
    internal static void* DisposeOcclusionQuery(CNativeOcclusionQuery* query, uint flags)
    {
        brx(query);
        if ((flags & 1u) != 0)
        {
            delete(query, 16UL);
        }

        return query;
    }

    /// <summary>
    /// Raises a structured exception with an argument count of 0 and no argument array, so handlers
    /// see only the code and flags.
    /// </summary>
    internal static void RaiseWin32Exception(uint dwExceptionCode, uint dwExceptionFlags)
    {
        RaiseException(dwExceptionCode, dwExceptionFlags, 0, null);
    }

    /// <summary>
    /// Empty: the section is only deleted through DeleteCriticalSectionObject.
    /// </summary>
    internal static void DestroyCriticalSection(ATL.CComCriticalSection* section)
    {
    }

    /// <summary>
    /// Uses spin count 0 and flags 0. It returns 0 on success; when the native call returns 0, the
    /// thread's last Win32 error becomes an HRESULT, so callers must check the result before
    /// entering the section.
    /// </summary>
    internal static int TryInitCriticalSection(ATL.CComCriticalSection* section)
    {
        var hr = 0;
        if (InitCriticalSection((_RTL_CRITICAL_SECTION*)section, 0u, 0u) == 0)
        {
            hr = HRESULT_FROM_WIN32(GetLastError());
        }

        return hr;
    }

    /// <summary>
    /// Always returns 0 because DeleteCriticalSection reports nothing; the section must not be used
    /// afterwards.
    /// </summary>
    internal static int DeleteCriticalSectionObject(ATL.CComCriticalSection* section)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)section);
        return 0;
    }

    /// <summary>
    /// Makes an independent BSTR sized by SysStringByteLen, so embedded nulls and odd byte lengths
    /// are copied exactly. A null BSTR gives null; otherwise the caller owns the new string and
    /// must free it with SysFreeString.
    /// </summary>
    internal static char* CopyBstr(ATL.CComBSTR* bstr)
    {
        var p = *((char**)bstr);
        if (p == null) return null;
        return SysAllocStringByteLen(*(sbyte**)bstr, SysStringByteLen(p));
    }

    /// <summary>
    /// Tests only for a null pointer: an allocated zero-length BSTR counts as not empty here.
    /// </summary>
    internal static bool IsBstrEmpty(ATL.CComBSTR* bstr) => *(long*)bstr == 0L;

    /// <summary>
    /// VariantCopy clears the destination before copying, so the ComVariant must already hold a
    /// valid VARIANT. The HRESULT is returned unchanged.
    /// </summary>
    internal static int CopyVariant(ATL.CComVariant* variant, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)variant, pSrc);
    }

    /// <summary>
    /// Passes the address of bxf as a function pointer to _atexit_m.
    /// </summary>
    internal static void RegisterExitCallback()
    {
        _atexit_m((delegate*<void>)(&bxf));
    }

    /// <summary>
    /// Each overload ignores the name and returns the category untouched, so no category data is
    /// set up here.
    /// </summary>
    internal static ATL.gz* InitPerfCategory(ATL.gz* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.hb* InitPerfCategory(ATL.hb* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.hd* InitPerfCategory(ATL.hd* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.hf* InitPerfCategory(ATL.hf* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.hh* InitPerfCategory(ATL.hh* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.hj* InitPerfCategory(ATL.hj* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.hl* InitPerfCategory(ATL.hl* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.hn* InitPerfCategory(ATL.hn* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.hp* InitPerfCategory(ATL.hp* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.hs* InitPerfCategory(ATL.hs* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.hu* InitPerfCategory(ATL.hu* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.hw* InitPerfCategory(ATL.hw* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.hy* InitPerfCategory(ATL.hy* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.ia* InitPerfCategory(ATL.ia* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.ie* InitPerfCategory(ATL.ie* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.ih* InitPerfCategory(ATL.ih* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.ij* InitPerfCategory(ATL.ij* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.il* InitPerfCategory(ATL.il* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.ip* InitPerfCategory(ATL.ip* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.ir* InitPerfCategory(ATL.ir* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.iu* InitPerfCategory(ATL.iu* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.iw* InitPerfCategory(ATL.iw* category, char* pszCategoryName)
    {
        return category;
    }

    internal static ATL.iy* InitPerfCategory(ATL.iy* category, char* pszCategoryName)
    {
        return category;
    }

    internal static void CleanupModuleEntry(ATL.gs* entry)
    {
        bxm(entry);
    }

    internal static IStream* PassStream(IStream* stream)
    {
        return stream;
    }

    internal static ISequentialStream* PassSequentialStream(ISequentialStream* stream)
    {
        return stream;
    }

    internal static ATL.no* AccessComPointer(ATL.nn* pointer)
    {
        return *((ATL.no**)pointer);
    }

    internal static IWICBitmapLock** GetComPointerAddress(ATL.nn* pointer)
    {
        return (IWICBitmapLock**)pointer;
    }

    internal static ATL.nq* AccessComPointer(ATL.np* pointer)
    {
        return *((ATL.nq**)pointer);
    }

    internal static IWICBitmap** GetComPointerAddress(ATL.np* pointer)
    {
        return (IWICBitmap**)pointer;
    }

    internal static ATL.ns* AccessComPointer(ATL.nr* pointer)
    {
        return *((ATL.ns**)pointer);
    }

    internal static IWICFormatConverter** GetComPointerAddress(ATL.nr* pointer)
    {
        return (IWICFormatConverter**)pointer;
    }

    /// <summary>
    /// Same read as the AccessComPointer overload for this slot, but typed as the format converter
    /// interface; GetFrameDecode and GetWicStream do the same for their slots.
    /// </summary>
    internal static IWICFormatConverter* GetFormatConverter(ATL.nr* pointer)
    {
        return *((IWICFormatConverter**)pointer);
    }

    internal static ATL.nu* AccessComPointer(ATL.nt* pointer)
    {
        return *((ATL.nu**)pointer);
    }

    internal static IWICBitmapFrameDecode** GetComPointerAddress(ATL.nt* pointer)
    {
        return (IWICBitmapFrameDecode**)pointer;
    }

    internal static IWICBitmapFrameDecode* GetFrameDecode(ATL.nt* pointer)
    {
        return *((IWICBitmapFrameDecode**)pointer);
    }

    internal static ATL.nw* AccessComPointer(ATL.nv* pointer)
    {
        return *((ATL.nw**)pointer);
    }

    internal static IWICBitmapDecoder** GetComPointerAddress(ATL.nv* pointer)
    {
        return (IWICBitmapDecoder**)pointer;
    }

    internal static ATL.ob* AccessComPointer(ATL.oa* pointer)
    {
        return *((ATL.ob**)pointer);
    }

    internal static IWICStream** GetComPointerAddress(ATL.oa* pointer)
    {
        return (IWICStream**)pointer;
    }

    internal static IWICStream* GetWicStream(ATL.oa* pointer)
    {
        return *((IWICStream**)pointer);
    }

    internal static ATL.nh* ClearComPointer(ATL.nh* pointer)
    {
        *((long*)pointer) = 0;
        return pointer;
    }

    /// <summary>
    /// The holder's first 8 bytes hold a GCHandle made by AllocByteArrayHandle. This rebuilds the
    /// handle and casts its target, giving null while no array is set; ReadByteArrayTarget below is
    /// identical.
    /// </summary>
    [SecuritySafeCritical]
    internal static byte[] GetByteArrayTarget(oc* holder)
    {
        var target = (GCHandle)new IntPtr(*((long*)holder));
        return (byte[])target.Target;
    }

    [SecuritySafeCritical]
    internal static byte[] ReadByteArrayTarget(oc* holder)
    {
        var target = (GCHandle)new IntPtr(*((long*)holder));
        return (byte[])target.Target;
    }

    /// <summary>
    /// Points the existing handle at t rather than allocating a new one, so the holder keeps the
    /// same handle value and no longer keeps the previous array reachable.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static oc* SetByteArrayTarget(oc* holder, byte[] t)
    {
        var target = (GCHandle)new IntPtr(*((long*)holder));
        target.Target = t;
        return holder;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot. A second call throws, because a GCHandle cannot be
    /// rebuilt from zero, and the holder needs AllocByteArrayHandle again before any further Get or
    /// Set.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void FreeByteArrayHandle(oc* holder)
    {
        var target = (GCHandle)new IntPtr(*((long*)holder));
        target.Free();
        *((long*)holder) = 0;
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores its value in the holder. The
    /// target stays null until SetByteArrayTarget, and the handle lives until FreeByteArrayHandle.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static oc* AllocByteArrayHandle(oc* holder)
    {
        var intPtr = (IntPtr)GCHandle.Alloc(null);
        *((long*)holder) = (long)intPtr;
        return holder;
    }

    /// <summary>
    /// Stream counterpart of GetByteArrayTarget; the Set, Free and Alloc stream helpers below
    /// follow the byte-array ones step for step.
    /// </summary>
    [SecuritySafeCritical]
    internal static System.IO.Stream GetStreamTarget(od* holder)
    {
        var target = (GCHandle)new IntPtr(*((long*)holder));
        return (System.IO.Stream)target.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static od* SetStreamTarget(od* holder, System.IO.Stream t)
    {
        var target = (GCHandle)new IntPtr(*((long*)holder));
        target.Target = t;
        return holder;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void FreeStreamHandle(od* holder)
    {
        var target = (GCHandle)new IntPtr(*((long*)holder));
        target.Free();
        *((long*)holder) = 0;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static od* AllocStreamHandle(od* holder)
    {
        var intPtr = (IntPtr)GCHandle.Alloc(null);
        *((long*)holder) = (long)intPtr;
        return holder;
    }

    internal static ATL.oa* ClearComPointer(ATL.oa* pointer)
    {
        *(long*)pointer = 0;
        return pointer;
    }

    internal static IUnknown* PassUnknown(IUnknown* unknown)
    {
        return unknown;
    }

    internal static long GetMaxLongValue()
    {
        return long.MaxValue;
    }

    internal static void* AllocateNew(ulong _Bytes)
    {
        return @new(_Bytes);
    }

    internal static void ReleaseContainerProxy(NativeLayouts._Container_base0* container, NativeLayouts._Fake_allocator* allocator)
    {
    }

    internal static MeshVector* AddressOf(MeshVector* t)
    {
        return t;
    }

    internal static Position* AddressOf(Position* t)
    {
        return t;
    }

    internal static TriangleFace* AddressOf(TriangleFace* t)
    {
        return t;
    }

    internal static TriangleEdge* AddressOf(TriangleEdge* t)
    {
        return t;
    }

    internal static TriangleVertex* AddressOf(TriangleVertex* t)
    {
        return t;
    }

    internal static ConnectedMeshInternal* AddressOf(ConnectedMeshInternal* t)
    {
        return t;
    }

    /// <summary>
    /// Adds _Pos × 36 bytes to the base pointer held in the vector's first 8 bytes; for example,
    /// _Pos 3 gives base + 108. There is no bounds check, so _Pos must be below the element count.
    /// </summary>
    internal static TriangleFace* ElementAt(NativeLayouts.BlockC* vector, ulong _Pos)
    {
        return (TriangleFace*)((long)(_Pos * 36UL) + *(long*)vector);
    }

    /// <summary>
    /// Delegates to ccb with the vector and the value's address.
    /// </summary>
    internal static void PushBack(NativeLayouts.BlockC* vector, TriangleFace* _Val)
    {
        ccb(vector, _Val);
    }

    /// <summary>
    /// Edges are 32 bytes apart; for example, _Pos 2 gives base + 64. No bounds check is made.
    /// </summary>
    internal static TriangleEdge* ElementAt(NativeLayouts.BlockB* vector, ulong _Pos)
    {
        return (TriangleEdge*)((long)(_Pos * 32UL) + *(long*)vector);
    }

    internal static void PushBack(NativeLayouts.BlockB* vector, TriangleEdge* _Val)
    {
        cch(vector, _Val);
    }

    /// <summary>
    /// Vertices are 40 bytes apart; for example, _Pos 2 gives base + 80. No bounds check is made.
    /// </summary>
    internal static TriangleVertex* ElementAt(NativeLayouts.BlockD* vector, ulong _Pos)
    {
        return (TriangleVertex*)((long)(_Pos * 40UL) + *(long*)vector);
    }

    internal static void PushBack(NativeLayouts.BlockD* vector, TriangleVertex* _Val)
    {
        cco(vector, _Val);
    }

    /// <summary>
    /// Positions are 12 bytes apart; for example, _Pos 5 gives base + 60. No bounds check is made.
    /// </summary>
    internal static Position* ElementAt(NativeLayouts.BlockA* vector, ulong _Pos)
    {
        return (Position*)((long)(_Pos * 12UL) + *(long*)vector);
    }

    internal static void PushBack(NativeLayouts.BlockA* vector, Position* _Val)
    {
        ccu(vector, _Val);
    }

    internal static void DestroyElements(NativeLayouts.BlockC* vector, TriangleFace* _First, TriangleFace* _Last)
    {
    }

    /// <summary>
    /// Largest face count whose byte size fits in a ulong: 512409557603043100 × 36 =
    /// 18446744073709551600, which is 15 below ulong.MaxValue, so one more face would wrap.
    /// </summary>
    internal static ulong GetMaxSize(NativeLayouts.BlockC* vector)
    {
        return 512409557603043100UL;
    }

    internal static void DestroyElements(NativeLayouts.BlockB* vector, TriangleEdge* _First, TriangleEdge* _Last)
    {
    }

    /// <summary>
    /// 576460752303423487 × 32 = 18446744073709551584, which is 31 below ulong.MaxValue, the
    /// largest edge count that fits.
    /// </summary>
    internal static ulong GetMaxSize(NativeLayouts.BlockB* vector)
    {
        return 576460752303423487UL;
    }

    internal static TriangleVertex** GetStorageConst(NativeLayouts.BlockD* vector)
    {
        return (TriangleVertex**)vector;
    }

    internal static void DestroyElements(NativeLayouts.BlockD* vector, TriangleVertex* _First, TriangleVertex* _Last)
    {
    }

    internal static ulong GetMaxSize(NativeLayouts.BlockD* vector)
    {
        // 461168601842738790 × 40 = 18446744073709551600, the largest vertex byte size that fits
        // in a ulong.
        return 461168601842738790UL;
    }

    internal static void DestroyElements(NativeLayouts.BlockA* vector, Position* _First, Position* _Last)
    {
    }

    internal static ulong GetMaxSize(NativeLayouts.BlockA* vector)
    {
        // 1537228672809129301 × 12 = 18446744073709551612, which is 3 below ulong.MaxValue, the
        // largest position count that fits.
        return 1537228672809129301UL;
    }

    /// <summary>
    /// The allocator limits match the vector limits above, so both views agree on the largest
    /// count.
    /// </summary>
    internal static ulong GetMaxSize(NativeLayouts.cm* allocator)
    {
        return 512409557603043100UL;
    }

    internal static ulong GetMaxSize(NativeLayouts.cq* allocator)
    {
        return 461168601842738790UL;
    }

    internal static ulong GetMaxSize(NativeLayouts.cs* allocator)
    {
        return 1537228672809129301UL;
    }

    internal static ulong GetMaxSize(NativeLayouts.co* allocator)
    {
        return 576460752303423487UL;
    }

    internal static NativeLayouts.cm* GetAllocatorConst(NativeLayouts.BlockC* vector)
    {
        return (NativeLayouts.cm*)vector;
    }

    /// <summary>
    /// The vector's own address is passed to cfw as its allocator, relying on the allocator sitting
    /// at offset 0. The other MoveRange overloads do the same with their own routine.
    /// </summary>
    internal static void MoveRange(NativeLayouts.BlockC* vector, TriangleFace* _First, TriangleFace* _Last, TriangleFace* _Dest)
    {
        cfw(_First, _Last, _Dest, (NativeLayouts.cm*)vector);
    }

    internal static TriangleFace* AllocateElements(NativeLayouts.cm* allocator, ulong _Count)
    {
        var bytes = _Count * 36UL;
        // The count is compared rather than the product, because the product has already wrapped
        // when the count is too large.
        if (512409557603043100UL < _Count)
        {
            bytes = ulong.MaxValue;
        }

        void* memory;
        if (bytes >= 4096UL)
        {
            memory = chg(bytes);
        }
        else if (bytes != 0UL)
        {
            memory = @new(bytes);
        }
        else
        {
            memory = null;
        }

        return (TriangleFace*)memory;
    }

    internal static NativeLayouts.co* GetAllocatorConst(NativeLayouts.BlockB* vector)
    {
        return (NativeLayouts.co*)vector;
    }

    internal static void MoveRange(NativeLayouts.BlockB* vector, TriangleEdge* _First, TriangleEdge* _Last, TriangleEdge* _Dest)
    {
        cfy(_First, _Last, _Dest, (NativeLayouts.co*)vector);
    }

    internal static TriangleEdge* AllocateElements(NativeLayouts.co* allocator, ulong _Count)
    {
        var bytes = _Count * 32UL;
        if (576460752303423487UL < _Count)
        {
            bytes = ulong.MaxValue;
        }

        void* memory;
        if (bytes >= 4096UL)
        {
            memory = chg(bytes);
        }
        else if (bytes != 0UL)
        {
            memory = @new(bytes);
        }
        else
        {
            memory = null;
        }

        return (TriangleEdge*)memory;
    }

    internal static NativeLayouts.cp* GetAllocatorWrapperConst(NativeLayouts.BlockD* vector)
    {
        return (NativeLayouts.cp*)vector;
    }

    internal static NativeLayouts.cq* GetAllocatorConst(NativeLayouts.BlockD* vector)
    {
        return (NativeLayouts.cq*)vector;
    }

    internal static void MoveRange(NativeLayouts.BlockD* vector, TriangleVertex* _First, TriangleVertex* _Last, TriangleVertex* _Dest)
    {
        cga(_First, _Last, _Dest, (NativeLayouts.cq*)vector);
    }

    internal static TriangleVertex* AllocateElements(NativeLayouts.cq* allocator, ulong _Count)
    {
        var bytes = _Count * 40UL;
        if (461168601842738790UL < _Count)
        {
            bytes = ulong.MaxValue;
        }

        void* memory;
        if (bytes >= 4096UL)
        {
            memory = chg(bytes);
        }
        else if (bytes != 0UL)
        {
            memory = @new(bytes);
        }
        else
        {
            memory = null;
        }

        return (TriangleVertex*)memory;
    }

    internal static NativeLayouts.cs* GetAllocatorConst(NativeLayouts.BlockA* vector)
    {
        return (NativeLayouts.cs*)vector;
    }

    internal static void MoveRange(NativeLayouts.BlockA* vector, Position* _First, Position* _Last, Position* _Dest)
    {
        cgc(_First, _Last, _Dest, (NativeLayouts.cs*)vector);
    }

    internal static Position* AllocateElements(NativeLayouts.cs* allocator, ulong _Count)
    {
        var bytes = _Count * 12UL;
        if (1537228672809129301UL < _Count)
        {
            bytes = ulong.MaxValue;
        }

        void* memory;
        if (bytes >= 4096UL)
        {
            memory = chg(bytes);
        }
        else if (bytes != 0UL)
        {
            memory = @new(bytes);
        }
        else
        {
            memory = null;
        }

        return (Position*)memory;
    }

    internal static NativeLayouts.cm* GetAllocatorConst(NativeLayouts.ct* pair)
    {
        return (NativeLayouts.cm*)pair;
    }

    internal static NativeLayouts.cp* GetAllocatorWrapperConst(NativeLayouts.cu* pair)
    {
        return (NativeLayouts.cp*)pair;
    }

    internal static NativeLayouts.cq* GetAllocatorConst(NativeLayouts.cu* pair)
    {
        return (NativeLayouts.cq*)pair;
    }

    internal static NativeLayouts.cs* GetAllocatorConst(NativeLayouts.cw* pair)
    {
        return (NativeLayouts.cs*)pair;
    }

    internal static NativeLayouts.co* GetAllocatorConst(NativeLayouts.cx* pair)
    {
        return (NativeLayouts.co*)pair;
    }

    /// <summary>
    /// The tag argument is not read; this makes the same cfw call as the overload without it, and
    /// the three overloads below mirror their untagged forms too.
    /// </summary>
    internal static void MoveRange(NativeLayouts.BlockC* vector, TriangleFace* _First, TriangleFace* _Last, TriangleFace* _Dest, NativeLayouts.oi tag)
    {
        cfw(_First, _Last, _Dest, (NativeLayouts.cm*)vector);
    }

    internal static void MoveRange(NativeLayouts.BlockB* vector, TriangleEdge* _First, TriangleEdge* _Last, TriangleEdge* _Dest, NativeLayouts.oi tag)
    {
        cfy(_First, _Last, _Dest, (NativeLayouts.co*)vector);
    }

    internal static void MoveRange(NativeLayouts.BlockD* vector, TriangleVertex* _First, TriangleVertex* _Last, TriangleVertex* _Dest, NativeLayouts.oi tag)
    {
        cga(_First, _Last, _Dest, (NativeLayouts.cq*)vector);
    }

    internal static void MoveRange(NativeLayouts.BlockA* vector, Position* _First, Position* _Last, Position* _Dest, NativeLayouts.oi tag)
    {
        cgc(_First, _Last, _Dest, (NativeLayouts.cs*)vector);
    }

    internal static TriangleFace* ForwardArgument(TriangleFace* _Arg)
    {
        return _Arg;
    }

    internal static TriangleFace* UnwrapArgument(TriangleFace* _Arg)
    {
        return _Arg;
    }

    internal static TriangleFace* GetIteratorBase(TriangleFace* _Ptr)
    {
        return _Ptr;
    }

    internal static TriangleEdge* ForwardArgument(TriangleEdge* _Arg)
    {
        return _Arg;
    }

    internal static TriangleEdge* UnwrapArgument(TriangleEdge* _Arg)
    {
        return _Arg;
    }

    internal static TriangleVertex* ForwardArgument(TriangleVertex* _Arg)
    {
        return _Arg;
    }

    internal static TriangleVertex* UnwrapArgument(TriangleVertex* _Arg)
    {
        return _Arg;
    }

    internal static Position* ForwardArgument(Position* _Arg)
    {
        return _Arg;
    }

    internal static Position* UnwrapArgument(Position* _Arg)
    {
        return _Arg;
    }

    internal static Position* GetIteratorBase(Position* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Saturating size, as in AllocateElements: for example, 10 faces give 360, while any count
    /// above 512409557603043100 gives ulong.MaxValue instead of a wrapped product.
    /// </summary>
    internal static ulong GetFaceByteCount(ulong _Count)
    {
        var byteCount = _Count * 36;
        ulong result;
        if (512409557603043100 >= _Count)
        {
            result = byteCount;
        }
        else
        {
            result = ulong.MaxValue;
        }

        return result;
    }

    /// <summary>
    /// For example, 10 edges give 320; counts above 576460752303423487 give ulong.MaxValue.
    /// </summary>
    internal static ulong GetEdgeByteCount(ulong _Count)
    {
        var byteCount = _Count * 32;
        ulong result;
        if (576460752303423487 >= _Count)
        {
            result = byteCount;
        }
        else
        {
            result = ulong.MaxValue;
        }

        return result;
    }

    /// <summary>
    /// For example, 10 vertices give 400; counts above 461168601842738790 give ulong.MaxValue.
    /// </summary>
    internal static ulong GetVertexByteCount(ulong _Count)
    {
        var byteCount = _Count * 40;
        ulong result;
        if (461168601842738790 >= _Count)
        {
            result = byteCount;
        }
        else
        {
            result = ulong.MaxValue;
        }

        return result;
    }

    /// <summary>
    /// For example, 10 positions give 120; counts above 1537228672809129301 give ulong.MaxValue.
    /// </summary>
    internal static ulong GetPositionByteCount(ulong _Count)
    {
        var byteCount = _Count * 12;
        ulong result;
        if (1537228672809129301 >= _Count)
        {
            result = byteCount;
        }
        else
        {
            result = ulong.MaxValue;
        }

        return result;
    }

    /// <summary>
    /// Both arguments are addresses of pointer slots, not element pointers. The stored pointers are
    /// subtracted and divided by 36, so pointers 72 bytes apart give 2.
    /// </summary>
    internal static long Distance(TriangleFace** _First, TriangleFace** _Last)
    {
        return (*(long*)_Last - *(long*)_First) / 36;
    }

    /// <summary>
    /// Shifting right by 5 divides by the 32-byte edge size, so pointers 96 bytes apart give 3.
    /// </summary>
    internal static long Distance(TriangleEdge** _First, TriangleEdge** _Last)
    {
        return (*(long*)_Last - *(long*)_First) >> 5;
    }

    internal static long Distance(TriangleVertex** _First, TriangleVertex** _Last)
    {
        // Divides by the 40-byte vertex size, so pointers 120 bytes apart give 3.
        return (*(long*)_Last - *(long*)_First) / 40;
    }

    internal static long Distance(Position** _First, Position** _Last)
    {
        // Divides by the 12-byte position size, so pointers 48 bytes apart give 4.
        return (*(long*)_Last - *(long*)_First) / 12;
    }

    /// <summary>
    /// Empty for all four range types, so no range is checked.
    /// </summary>
    internal static void VerifyRange(NativeLayouts.ol* range)
    {
    }

    internal static void VerifyRange(NativeLayouts.om* range)
    {
    }

    internal static void VerifyRange(NativeLayouts.oo* range)
    {
    }

    internal static void VerifyRange(NativeLayouts.op* range)
    {
    }

    /// <summary>
    /// Returns what cfw returns, unlike MoveRange, which drops the result.
    /// </summary>
    internal static TriangleFace* MoveRangeUninitialized(NativeLayouts.BlockC* vector, TriangleFace* _First, TriangleFace* _Last, TriangleFace* _Dest)
    {
        return cfw(_First, _Last, _Dest, (NativeLayouts.cm*)vector);
    }

    internal static NativeLayouts.cm* PassAllocator(NativeLayouts.cm* allocator)
    {
        return allocator;
    }

    internal static TriangleEdge* MoveRangeUninitialized(NativeLayouts.BlockB* vector, TriangleEdge* _First, TriangleEdge* _Last, TriangleEdge* _Dest)
    {
        return cfy(_First, _Last, _Dest, (NativeLayouts.co*)vector);
    }

    internal static NativeLayouts.co* PassAllocator(NativeLayouts.co* allocator)
    {
        return allocator;
    }

    internal static TriangleVertex* MoveRangeUninitialized(NativeLayouts.BlockD* vector, TriangleVertex* _First, TriangleVertex* _Last, TriangleVertex* _Dest)
    {
        return cga(_First, _Last, _Dest, (NativeLayouts.cq*)vector);
    }

    internal static NativeLayouts.cq* PassAllocator(NativeLayouts.cq* allocator)
    {
        return allocator;
    }

    internal static Position* MoveRangeUninitialized(NativeLayouts.BlockA* vector, Position* _First, Position* _Last, Position* _Dest)
    {
        return cgc(_First, _Last, _Dest, (NativeLayouts.cs*)vector);
    }

    internal static NativeLayouts.cs* PassAllocator(NativeLayouts.cs* allocator)
    {
        return allocator;
    }

    internal static TriangleFace* UnwrapIterator(TriangleFace* _Ptr)
    {
        return _Ptr;
    }

    internal static TriangleFace* OffsetIterator(TriangleFace* _Src, long offset)
    {
        return _Src;
    }

    /// <summary>
    /// Writes the raw pointer back into the iterator slot, replacing its old position.
    /// </summary>
    internal static void SeekIterator(TriangleFace** _It, TriangleFace* _UIt)
    {
        *((long*)_It) = (long)_UIt;
    }

    internal static TriangleEdge* UnwrapIterator(TriangleEdge* _Ptr)
    {
        return _Ptr;
    }

    internal static TriangleEdge* OffsetIterator(TriangleEdge* _Src, long offset)
    {
        return _Src;
    }

    internal static void SeekIterator(TriangleEdge** _It, TriangleEdge* _UIt)
    {
        *((long*)_It) = (long)_UIt;
    }

    internal static TriangleVertex* UnwrapIterator(TriangleVertex* _Ptr)
    {
        return _Ptr;
    }

    internal static TriangleVertex* OffsetIterator(TriangleVertex* _Src, long offset)
    {
        return _Src;
    }

    internal static void SeekIterator(TriangleVertex** _It, TriangleVertex* _UIt)
    {
        *((long*)_It) = (long)_UIt;
    }

    internal static Position* UnwrapIterator(Position* _Ptr)
    {
        return _Ptr;
    }

    internal static Position* OffsetIterator(Position* _Src, long offset)
    {
        return _Src;
    }

    internal static void SeekIterator(Position** _It, Position* _UIt)
    {
        *((long*)_It) = (long)_UIt;
    }

    /// <summary>
    /// Always throws, keeping both the exception that started the failure and the one raised while
    /// cleaning up after it; nestedException may be null.
    /// </summary>
    internal static void ThrowNestedException(Exception innerException, Exception nestedException)
    {
        throw new b.ModuleLoadExceptionHandlerException(
            "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n",
            innerException, nestedException);
    }

    /// <summary>
    /// Always throws b.ModuleLoadException with the given message; the overload below also attaches
    /// an inner exception.
    /// </summary>
    internal static void ThrowLoadError(string errorMessage)
    {
        throw new b.ModuleLoadException(errorMessage);
    }

    internal static void ThrowLoadError(string errorMessage, Exception innerException)
    {
        throw new b.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds the handler through b.ModuleUninitializer; RegisterUnloadEvents uses this for
    /// OnModuleUnload.
    /// </summary>
    internal static void AddUnloadHandler(EventHandler handler)
    {
        b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [SecuritySafeCritical]
    internal static int KeepAliveCookie(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so this is true when cie() holds and bds is false, or when
    /// cif() holds, bdy is false and the native startup state is uninitialized.
    /// </summary>
    [SecuritySafeCritical]
    internal static bool ShouldRunExit()
    {
        return cie() && !bds || cif() && !bdy && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized;
    }

    internal static bool IsStartupComplete()
    {
        return bdq;
    }

    /// <summary>
    /// Clearing ExitGuard re-arms OnModuleUnload, so its body can run again on the next unload
    /// event.
    /// </summary>
    internal static void ResetExitGuard()
    {
        ExitGuard = 0;
    }

    /// <summary>
    /// Sets UnloadRegistered back to 0; the following two helpers reset the progress fields to
    /// None.
    /// </summary>
    internal static void ResetUnregistered()
    {
        UnloadRegistered = 0;
    }

    internal static void ResetPendingProgress()
    {
        PendingProgress = l.Progress.None;
    }

    internal static void ResetLoadProgress()
    {
        LoadProgress = l.Progress.None;
    }

    /// <summary>
    /// Stores a stage-specific error message before calling cii, so a failure reported afterwards
    /// through GetLoadErrorMessage names this stage.
    /// </summary>
    [SecuritySafeCritical]
    internal static void InitializeAppDomain(l.LanguageSupport* support)
    {
        SetLoadErrorMessage((oq*)support,
            "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        cii();
    }

    /// <summary>
    /// Stores this stage's error message first, then adds OnModuleUnload as the unload handler.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void RegisterUnloadEvents(l.LanguageSupport* support)
    {
        SetLoadErrorMessage((oq*)support,
            "The C++ module failed to load during registration for the unload events.\n");
        AddUnloadHandler(OnModuleUnload);
    }

    [SecurityCritical]
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback first and then clears bds. Only when bdv is set does it run _cexit and
    /// mark the native startup state uninitialized, clearing bdv afterwards so a repeated call
    /// skips that block. bdy is cleared in every case, and 0 is always returned.
    /// </summary>
    [SecurityCritical]
    internal static int OnExitCallback(void* cookie)
    {
        _exit_callback();
        bds = false;
        if (bdv)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            bdv = false;
        }

        bdy = false;
        return 0;
    }

    [SecurityCritical]
    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void OnModuleUnload(object sender, EventArgs e)
    {
        // Proceeds only once the module is initialized and only for the caller that wins the swap
        // of ExitGuard from 0 to 1.
        if (ModuleInitialized != 0 && Interlocked.Exchange(ref ExitGuard, 1) == 0)
        {
            // InitializeModule increments bdt. Interlocked keeps concurrent decrements exact, and
            // only the call that brings it to 0 runs ciz, after the app exit callback.
            var lastUser = Interlocked.Decrement(ref bdt) == 0;
            RunAppExitCallback();
            if (lastUser)
            {
                ciz();
            }
        }
    }

    /// <summary>
    /// Undoes the bdt increment made by InitializeModule, running the same steps as OnModuleUnload
    /// but without the ExitGuard check. Any exception raised meanwhile is rethrown through
    /// ThrowNestedException together with the original one, so the caller's ThrowLoadError is then
    /// never reached.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void HandleUnloadFailure(l.LanguageSupport* support, Exception innerException)
    {
        try
        {
            var lastUser = Interlocked.Decrement(ref bdt) == 0;
            RunAppExitCallback();
            if (lastUser)
            {
                ciz();
            }
        }
        catch (Exception nestedException)
        {
            ThrowNestedException(innerException, nestedException);
        }
        catch
        {
            ThrowNestedException(innerException, null);
        }
    }

    /// <summary>
    /// The support object's first 8 bytes serve as the error message holder. This allocates its
    /// GCHandle and must run before InitializeModule stores any message; FreeStore releases the
    /// handle at the end.
    /// </summary>
    [SecurityCritical]
    internal static l.LanguageSupport* CreateStore(l.LanguageSupport* support)
    {
        AllocMessageHandle((oq*)support);
        return support;
    }

    [SecurityCritical]
    internal static void FreeStore(l.LanguageSupport* support)
    {
        FreeMessageHandle((oq*)support);
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void InitializeModule(l.LanguageSupport* support)
    {
        var lockTaken = false;
        // The empty try with its work in finally forms a constrained region, so a thread abort
        // cannot leave bdt raised without the lockTaken flag that lets the catch blocks undo it.
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // Generic message, replaced by any stage that stores its own message before doing its
            // work.
            SetLoadErrorMessage((oq*)support, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref bdt);
                lockTaken = true;
            }

            ciw(support);
        }
        catch (Exception innerException)
        {
            // Undo the increment only when it actually happened; otherwise bdt would drop below
            // its earlier value.
            if (lockTaken)
            {
                HandleUnloadFailure(support, innerException);
            }

            // Reports whichever message is stored at the time of failure, so the exception names
            // the last stage that set one.
            ThrowLoadError(GetLoadErrorMessage((oq*)support), innerException);
        }
        catch
        {
            if (lockTaken)
            {
                HandleUnloadFailure(support, null);
            }

            ThrowLoadError(GetLoadErrorMessage((oq*)support), null);
        }
    }

    /// <summary>
    /// Same GC-handle read as GetByteArrayTarget, typed as a string; it gives null if no message
    /// was set.
    /// </summary>
    [SecuritySafeCritical]
    internal static string GetLoadErrorMessage(oq* holder)
    {
        var target = (GCHandle)new IntPtr(*((long*)holder));
        return (string)target.Target;
    }

    /// <summary>
    /// Retargets the existing handle to the new message without allocating, so repeated stage
    /// messages reuse one handle.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static oq* SetLoadErrorMessage(oq* holder, string t)
    {
        var target = (GCHandle)new IntPtr(*((long*)holder));
        target.Target = t;
        return holder;
    }

    /// <summary>
    /// Frees the message handle and zeroes the slot; the Get and Set helpers must not be used on
    /// this holder afterwards.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void FreeMessageHandle(oq* holder)
    {
        var target = (GCHandle)new IntPtr(*((long*)holder));
        target.Free();
        *((long*)holder) = 0;
    }

    /// <summary>
    /// Allocates the message handle with a null target; CreateStore is the caller that sets up the
    /// holder this way.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static oq* AllocMessageHandle(oq* holder)
    {
        var intPtr = (IntPtr)GCHandle.Alloc(null);
        *((long*)holder) = (long)intPtr;
        return holder;
    }

    /// <summary>
    /// Rebuilds a GCHandle from the raw pointer and returns it boxed as ValueType, not the handle's
    /// target; it returns null when nothing is stored.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static ValueType GetStoredValue()
    {
        if (StoredHandle != null)
        {
            var handle = new IntPtr(StoredHandle);
            return GCHandle.FromIntPtr(handle);
        }

        return null;
    }

    /// <summary>
    /// Nulls StoredHandle before passing the value to cjm, so GetStoredValue returns null until
    /// StoredHandle is set again.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void SetStoredValue(object value)
    {
        StoredHandle = null;
        cjm(value);
    }

    /// <summary>
    /// When no lock object exists, a new object is stored and LockDepth restarts at 0, so the first
    /// call leaves the depth at 1. For example, two calls give 2, and two DecrementLockDepth calls
    /// then bring it back to 0.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void IncrementLockDepth()
    {
        if (!HasLockObject())
        {
            SetStoredValue(new object());
            LockDepth = 0;
        }

        LockDepth++;
    }

    /// <summary>
    /// Each call must pair with an IncrementLockDepth call; the call that brings LockDepth to 0
    /// runs cjo.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void DecrementLockDepth()
    {
        LockDepth--;
        if (LockDepth == 0)
        {
            cjo();
        }
    }

    /// <summary>
    /// Returns true only when a lock object exists and EnterLock was called, so a matching exit
    /// should follow only when this returned true.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static bool EnterLockIfHeld()
    {
        var result = false;
        if (HasLockObject())
        {
            EnterLock();
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Mirror of EnterLockIfHeld: ExitLock runs only when a lock object exists, and the result
    /// reports whether it ran.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static bool ExitLockIfHeld()
    {
        var result = false;
        if (HasLockObject())
        {
            ExitLock();
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Increments the depth, creating a lock object first if none exists, then reports whether a
    /// lock object is present afterwards; each call pairs with one ReleaseLockDepth.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static bool AcquireLockDepth()
    {
        IncrementLockDepth();
        return HasLockObject();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ReleaseLockDepth()
    {
        DecrementLockDepth();
    }

}
