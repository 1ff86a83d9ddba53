/*
 * Gives typed views over raw native memory for the rest of Module1. Most members return their
 * argument pointer unchanged, either cast to another struct type or re-read as an array of element
 * pointers, so two names for one layout can reach the same bytes. Several "Alt" members repeat a
 * cast exactly, and many range-clearing and cleanup members have empty bodies. The members that do
 * real work fall into a few groups. Iterator helpers move a stored 64-bit address by a fixed
 * stride. Three allocators size a block from an element count and choose a heap route. Destroy
 * helpers call a teardown routine before freeing a fixed byte count. Nothing here keeps state
 * between calls; every effect lands in the memory the caller passes in.
 */
using NativeLayouts;
using aj;
using ak;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Treats the first eight bytes of the block as an `int*` slot and returns a pointer to that
    /// slot, so callers can read or replace the stored address in place.
    /// </summary>
    internal static unsafe int** ViewAamAsIntPointers(Block8Item26* a)
    {
        return (int**)(a);
    }

    /// <summary>
    /// Releases the buffer whose address is in the first field of the object. The object itself is
    /// neither freed nor cleared, so the field keeps the old address after the call.
    /// </summary>
    internal static unsafe void ReleaseOwnedBlock(yg* a)
    {
        {
            // The first eight bytes of the object hold the owned address; a null value means
            // nothing was ever attached and the call does nothing.
            void* _Ptr = *(void**)(a);
            if (_Ptr != null)
            {
                wfi(_Ptr);
            }
        }
    }

    /// <summary>
    /// The three members that follow reinterpret the same 8-byte block as an edge-buffer pointer
    /// slot or as the owning holder type. They return identical addresses, so the choice between
    /// them only affects which type the caller sees.
    /// </summary>
    internal static unsafe TriangleEdgeBuffer** ViewAanAsErPointers(Block8Item29* a)
    {
        return (TriangleEdgeBuffer**)(a);
    }

    internal static unsafe TriangleEdgeBuffer** ViewAanAsErPointersAlt(Block8Item29* a)
    {
        return (TriangleEdgeBuffer**)(a);
    }

    internal static unsafe aao* ViewAanAsAao(Block8Item29* a)
    {
        return (aao*)(a);
    }

    /// <summary>
    /// Dereferences the holder's first field and returns the edge buffer it points at, which may be
    /// null if the holder is empty.
    /// </summary>
    internal static unsafe TriangleEdgeBuffer* ReadErPointer(yh* a)
    {
        return *(TriangleEdgeBuffer**)(a);
    }

    /// <summary>
    /// Tears down one edge buffer that the holder owns. `nfc` runs first so the buffer's contents
    /// are handled while its memory is still valid, and only then are its 24 bytes returned. A null
    /// pointer is accepted and skipped.
    /// </summary>
    internal static unsafe void DestroyAaoNode(aao* a, TriangleEdgeBuffer* _Ptr)
    {
        if (_Ptr != null)
        {
            {
                nfc(_Ptr);
                // The 24-byte size passed here must match the size the buffer was allocated with;
                // `delete` gets no other size information.
                delete((void*)_Ptr, 24uL);
            }
        }
    }

    /// <summary>
    /// Computes an address 16 bytes past the one stored in the object's first field without reading
    /// the target. For example, a stored value of 1000 yields 1016. The caller must ensure the
    /// stored address is valid before dereferencing the result.
    /// </summary>
    internal static unsafe yj* ReadWtDataAddress(wt* a)
    {
        return (yj*)(*(long*)(a) + 16L);
    }

    /// <summary>
    /// Hands the stored buffer to `qxx` together with the object viewed as `aco`, then frees 32
    /// bytes at that same address. The order matters because `qxx` must see the buffer before its
    /// memory is returned.
    /// </summary>
    internal static unsafe void DestroyYkBuffer(yk* a)
    {
        {
            qxx((aco*)(a), *(void**)(a));
            delete(*(void**)(a), 4 * 8uL);
        }
    }

    /// <summary>
    /// Copies only the first pointer-sized field into the result and returns the result. It is a
    /// shallow copy, so both objects then refer to the same target.
    /// </summary>
    internal static unsafe ws* CopyYkValue(yk* a, ws* _Result)
    {
        *(void**)(_Result) = *(void**)(a);
        return _Result;
    }

    /// <summary>
    /// Sets the first four bytes of the table object to 0.0f and returns it. The hash and
    /// key-equality arguments are accepted but not used.
    /// </summary>
    internal static unsafe aap* ZeroAapHash(aap* a, vy _Hasharg, vx _Keyeqarg)
    {
        *(float*)(a) = 0.0f;
        return a;
    }

    /// <summary>
    /// Returns its argument unchanged; it exists only to give the caller the pointer under this
    /// type.
    /// </summary>
    internal static unsafe aaq* IdentityAaq(aaq* a)
    {
        return a;
    }

    /// <summary>
    /// The same slot-view pattern as the edge-buffer holders above, applied to `EpHandle` pointers;
    /// the two variants return the same address.
    /// </summary>
    internal static unsafe EpHandle** ViewAarAsEpPointers(Block8Item28* a)
    {
        return (EpHandle**)(a);
    }

    internal static unsafe EpHandle** ViewAarAsEpPointersAlt(Block8Item28* a)
    {
        return (EpHandle**)(a);
    }

    internal static unsafe aas* ViewAarAsAas(Block8Item28* a)
    {
        return (aas*)(a);
    }

    /// <summary>
    /// Loads the `EpHandle` address held in the first field; the result may be null when nothing is
    /// attached.
    /// </summary>
    internal static unsafe EpHandle* ReadEpPointer(yl* a)
    {
        return *(EpHandle**)(a);
    }

    /// <summary>
    /// Destroys one `EpHandle` by running `mqo` and then freeing its 24 bytes. A null pointer is
    /// skipped, so callers may pass an empty slot.
    /// </summary>
    internal static unsafe void DestroyAasNode(aas* a, EpHandle* _Ptr)
    {
        if (_Ptr != null)
        {
            {
                mqo(_Ptr);
                delete((void*)_Ptr, 24uL);
            }
        }
    }

    /// <summary>
    /// Stores the given element address in the iterator's single field and returns the iterator.
    /// The container argument is ignored, so no owner link is recorded.
    /// </summary>
    internal static unsafe Block8Item68* AssignVsPointer(Block8Item68* a, aj.__l2.vWithId** _Parg, _Container_base0* _Pvector)
    {
        *(void**)(a) = _Parg;
        return a;
    }

    /// <summary>
    /// Returns the container reinterpreted as a slot holding a `vWithId**` array start. Both this
    /// and the Alt member read from offset zero.
    /// </summary>
    internal static unsafe aj.__l2.vWithId*** ViewYmAsVWithIdPointers(ym* a)
    {
        return (aj.__l2.vWithId***)(a);
    }

    internal static unsafe aj.__l2.vWithId*** ViewYmAsVWithIdPointersAlt(ym* a)
    {
        return (aj.__l2.vWithId***)(a);
    }

    internal static unsafe Block24Item97* ViewYmAsAat(ym* a)
    {
        return (Block24Item97*)(a);
    }

    internal static unsafe aau* ViewYmAsAau(ym* a)
    {
        return (aau*)(a);
    }

    /// <summary>
    /// The body is empty, so elements in the given range are not destroyed here and the pointers
    /// are left as they were.
    /// </summary>
    internal static unsafe void ClearYmRange(ym* a, aj.__l2.vWithId** _First, aj.__l2.vWithId** _Last)
    {
    }

    /// <summary>
    /// The value is the integer quotient of 2^64−1 by 8, the largest element count whose byte size
    /// in 8-byte elements still fits in a ulong.
    /// </summary>
    internal static unsafe ulong MaxYmSize(ym* a)
    {
        return 2305843009213693951uL;
    }

    /// <summary>
    /// Does the same as the `yk` teardown: `qyd` receives the stored buffer first, and then 32
    /// bytes at that address are freed.
    /// </summary>
    internal static unsafe void DestroyYoBuffer(yo* a)
    {
        {
            qyd((acy*)(a), *(void**)(a));
            delete(*(void**)(a), 4 * 8uL);
        }
    }

    /// <summary>
    /// Copies the first pointer field into the result, a shallow copy of a node reference.
    /// </summary>
    internal static unsafe aav* CopyYoValue(yo* a, aav* _Result)
    {
        *(void**)(_Result) = *(void**)(a);
        return _Result;
    }

    /// <summary>
    /// Writes 0.0f into the first four bytes and returns the object; the hash and equality functor
    /// arguments are not used.
    /// </summary>
    internal static unsafe aaw* ZeroAawHash(aaw* a, aj.__l14.wa _Hasharg, aj.__l14.vz _Keyeqarg)
    {
        *(float*)(a) = 0.0f;
        return a;
    }

    internal static unsafe yp* ViewAaxAsYp(aax* a)
    {
        return (yp*)(a);
    }

    /// <summary>
    /// The body is empty, so "copying" this iterator type changes nothing in either operand.
    /// </summary>
    internal static unsafe void NoOpVoCopy(Block8Item49* a, Block8Item49* _Right)
    {
    }

    /// <summary>
    /// Steps the iterator forward by one 16-byte element. For example, a stored address of 1000
    /// becomes 1016.
    /// </summary>
    internal static unsafe Block8Item49* AdvanceVoIterator(Block8Item49* a)
    {
        *(long*)(a) = *(long*)(a) + 16L;
        return a;
    }

    /// <summary>
    /// Reads the element address currently held by the iterator without changing it.
    /// </summary>
    internal static unsafe aj.__l2.vWithId* DereferenceVoIterator(Block8Item49* a)
    {
        return *(aj.__l2.vWithId**)(a);
    }

    /// <summary>
    /// Moves the iterator by `_Off` elements of 16 bytes each; a negative offset moves it backward.
    /// For example, an offset of 3 adds 48 bytes. No bounds are checked.
    /// </summary>
    internal static unsafe Block8Item69* OffsetVpIterator(Block8Item69* a, long _Off)
    {
        *(long*)(a) = *(long*)(a) + _Off * 16L;
        return a;
    }

    /// <summary>
    /// Stores the start address in the iterator and returns it; the container argument plays no
    /// part.
    /// </summary>
    internal static unsafe Block8Item69* InitVpIterator(Block8Item69* a, aj.__l2.vWithId* _Parg, _Container_base0* _Pvector)
    {
        *(void**)(a) = _Parg;
        return a;
    }

    internal static unsafe aj.__l2.vWithId** ViewXcAsVWithIdPointers(xc* a)
    {
        return (aj.__l2.vWithId**)(a);
    }

    internal static unsafe aj.__l2.vWithId** ViewXcAsVWithIdPointersAlt(xc* a)
    {
        return (aj.__l2.vWithId**)(a);
    }

    internal static unsafe Block24Item98* ViewXcAsAay(xc* a)
    {
        return (Block24Item98*)(a);
    }

    /// <summary>
    /// The value is the integer quotient of 2^64−1 by 16, the largest count of 16-byte elements
    /// whose total size fits in a ulong.
    /// </summary>
    internal static unsafe ulong MaxXcSize(xc* a)
    {
        return 1152921504606846975uL;
    }

    internal static unsafe yp* IdentityYp(yp* a)
    {
        return a;
    }

    /// <summary>
    /// Sets the iterator's one field to the given vertex address; the container pointer is not
    /// stored.
    /// </summary>
    internal static unsafe Block8Item67* InitVtIterator(Block8Item67* a, VertexWithIndex* _Parg, _Container_base0* _Pvector)
    {
        *(void**)(a) = _Parg;
        return a;
    }

    internal static unsafe EtElement** ViewYqAsEtPointers(yq* a)
    {
        return (EtElement**)(a);
    }

    internal static unsafe Block24Item128* ViewYqAsAaz(yq* a)
    {
        return (Block24Item128*)(a);
    }

    internal static unsafe Block8Item61* InitVuIterator(Block8Item61* a, IndexPosition* _Parg, _Container_base0* _Pvector)
    {
        *(void**)(a) = _Parg;
        return a;
    }

    internal static unsafe IndexPosition** ViewWzAsIndexPositionPointers(wz* a)
    {
        return (IndexPosition**)(a);
    }

    internal static unsafe IndexPosition** ViewWzAsIndexPositionPointersAlt(wz* a)
    {
        return (IndexPosition**)(a);
    }

    internal static unsafe Block24Item84* ViewWzAsAba(wz* a)
    {
        return (Block24Item84*)(a);
    }

    /// <summary>
    /// Clears the 64-bit first field to zero, leaving the node reference null.
    /// </summary>
    internal static unsafe abb* ZeroAbbPointer(abb* a)
    {
        *(long*)(a) = 0L;
        return a;
    }

    /// <summary>
    /// Stores the node address in the handle and returns it; the list argument is accepted but not
    /// kept.
    /// </summary>
    internal static unsafe vm* InitVmNode(vm* a, abc* _Pnode, zs* _Plist)
    {
        *(void**)(a) = _Pnode;
        return a;
    }

    /// <summary>
    /// Deallocation for this list type is a no-op, so a node passed here is not freed.
    /// </summary>
    internal static unsafe void NoOpZsDeallocate(zs* a, abc* _Ptr)
    {
    }

    /// <summary>
    /// Reads the address stored at the start of the list object and returns it typed as a pointer
    /// to a node-pointer slot.
    /// </summary>
    internal static unsafe abc** ReadZsHead(zs* a)
    {
        return *(abc***)(a);
    }

    internal static unsafe zs* ViewWuAsZs(wu* a)
    {
        return (zs*)(a);
    }

    internal static unsafe zs* ViewWuAsZsAlt(wu* a)
    {
        return (zs*)(a);
    }

    internal static unsafe zt* ViewWuAsZt(wu* a)
    {
        return (zt*)(a);
    }

    internal static unsafe zy* ViewWuAsZy(wu* a)
    {
        return (zy*)(a);
    }

    /// <summary>
    /// Delegates the lookup to `qyj` and writes its returned address into the caller's result
    /// handle, which is also returned so the call can be chained.
    /// </summary>
    internal static unsafe vm* FindWuKey(wu* a, vm* _Result, int* _Keyval)
    {
        *(void**)(_Result) = qyj(a, _Keyval);
        return _Result;
    }

    /// <summary>
    /// Returns the first allocator unchanged; the second argument is ignored.
    /// </summary>
    internal static unsafe NodeAllocatorBase2* IdentityMy(NodeAllocatorBase2* a, NodeAllocatorBase2* _Al)
    {
        return a;
    }

    /// <summary>
    /// Passes the character pointer straight through.
    /// </summary>
    internal static unsafe sbyte* IdentitySbytePtr(sbyte* _Val)
    {
        return _Val;
    }

    internal static unsafe AbhHandle* ViewAbgAsAbh(Block8Item12* a)
    {
        return (AbhHandle*)(a);
    }

    /// <summary>
    /// Loads the node address from the handle's first field; it may be null.
    /// </summary>
    internal static unsafe GaussMapHierarchy.Node* ReadZkNode(ZkHandle* a)
    {
        return *(GaussMapHierarchy.Node**)(a);
    }

    /// <summary>
    /// Destroys one hierarchy node by calling `qef` and then freeing its 56 bytes (7 × 8). A null
    /// node is skipped.
    /// </summary>
    internal static unsafe void DestroyAbhNode(AbhHandle* a, GaussMapHierarchy.Node* _Ptr)
    {
        if (_Ptr != null)
        {
            {
                qef(_Ptr);
                delete((void*)_Ptr, 7uL * 8uL);
            }
        }
    }

    /// <summary>
    /// Copies the container's first pointer field into the result; both then refer to the same
    /// storage.
    /// </summary>
    internal static unsafe Block8Item59* CopyLcValue(ContainerRef* a, Block8Item59* _Result)
    {
        *(void**)(_Result) = *(void**)(a);
        return _Result;
    }

    internal static unsafe MeshVector** ViewKmAsMeshVectorPointers(MeshVectorBuffer* a)
    {
        return (MeshVector**)(a);
    }

    /// <summary>
    /// Returns true only when the two 64-bit first fields are bitwise equal. Two iterators over the
    /// same address therefore compare equal regardless of what the element holds.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualXbValues(Block8Item40* a, Block8Item40* _Right)
    {
        return *(long*)(a) == *(long*)(_Right);
    }

    internal static unsafe VertexWithIndex** ViewXaAsVertexPointers(xa* a)
    {
        return (VertexWithIndex**)(a);
    }

    internal static unsafe VertexWithIndex** ViewXaAsVertexPointersAlt(xa* a)
    {
        return (VertexWithIndex**)(a);
    }

    internal static unsafe Block24Item96* ViewXaAsAbi(xa* a)
    {
        return (Block24Item96*)(a);
    }

    internal static unsafe ConnectedMeshInternal*** ViewXmAsConnectedMeshPointers(xm* a)
    {
        return (ConnectedMeshInternal***)(a);
    }

    internal static unsafe ConnectedMeshInternal*** ViewXmAsConnectedMeshPointersAlt(xm* a)
    {
        return (ConnectedMeshInternal***)(a);
    }

    internal static unsafe Block24Item82* ViewXmAsAbj(xm* a)
    {
        return (Block24Item82*)(a);
    }

    internal static unsafe abk* ViewXmAsAbk(xm* a)
    {
        return (abk*)(a);
    }

    internal static unsafe void ClearXmRange(xm* a, ConnectedMeshInternal** _First, ConnectedMeshInternal** _Last)
    {
    }

    /// <summary>
    /// Shallow-copies the element's first pointer field into the result handle.
    /// </summary>
    internal static unsafe Block8Item54* CopyEtValue(EtElement* a, Block8Item54* _Result)
    {
        *(void**)(_Result) = *(void**)(a);
        return _Result;
    }

    internal static unsafe PolygonWithNeighbors** ViewWvAsPolygonPointers(wv* a)
    {
        return (PolygonWithNeighbors**)(a);
    }

    internal static unsafe PolygonWithNeighbors** ViewWvAsPolygonPointersAlt(wv* a)
    {
        return (PolygonWithNeighbors**)(a);
    }

    internal static unsafe PNTriangleControlPts** ViewXqAsPNTriangleControlPointers(xq* a)
    {
        return (PNTriangleControlPts**)(a);
    }

    /// <summary>
    /// The body is empty; edge elements in the range are left as they are.
    /// </summary>
    internal static unsafe void ClearErRange(TriangleEdgeBuffer* a, TriangleEdge* _First, TriangleEdge* _Last)
    {
    }

    internal static unsafe TriangleVertex** ViewEqAsTriangleVertexPointers(TriangleVertexBuffer* a)
    {
        return (TriangleVertex**)(a);
    }

    internal static unsafe void ClearEqRange(TriangleVertexBuffer* a, TriangleVertex* _First, TriangleVertex* _Last)
    {
    }

    internal static unsafe TriangleEdgeStruct** ViewWyAsTriangleEdgeStructPointers(wy* a)
    {
        return (TriangleEdgeStruct**)(a);
    }

    internal static unsafe TriangleEdgeStruct** ViewWyAsTriangleEdgeStructPointersAlt(wy* a)
    {
        return (TriangleEdgeStruct**)(a);
    }

    internal static unsafe Block24Item92* ViewWyAsAbl(wy* a)
    {
        return (Block24Item92*)(a);
    }

    internal static unsafe abm* ViewWyAsAbm(wy* a)
    {
        return (abm*)(a);
    }

    internal static unsafe void ClearWyRange(wy* a, TriangleEdgeStruct* _First, TriangleEdgeStruct* _Last)
    {
    }

    /// <summary>
    /// This is the same 2^61−1 bound used for the 8-byte element containers.
    /// </summary>
    internal static unsafe ulong MaxWySize(wy* a)
    {
        return 2305843009213693951uL;
    }

    /// <summary>
    /// The body is empty and the argument is not touched.
    /// </summary>
    internal static unsafe void NoOpFzBxty(fz._Bxty* _Ty)
    {
    }

    internal static unsafe fz* ViewEyAsFz(ey* a)
    {
        return (fz*)(a);
    }

    internal static unsafe fz* ViewEyAsFzAlt(ey* a)
    {
        return (fz*)(a);
    }

    /// <summary>
    /// Compares the two ints pointed to, not the pointer addresses. Equal values return false,
    /// which keeps the ordering strict.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LessIntPointers(zy* a, int* _Left, int* _Right)
    {
        return *(int*)(_Left) < *(int*)(_Right);
    }

    /// <summary>
    /// Always runs `qef` on the node. Bit 0 of `flags` decides whether the node's 56 bytes are then
    /// freed. The same address is returned in both cases, so when the bit is set the caller
    /// receives an address whose memory has already been released.
    /// </summary>
    internal static unsafe void* DeleteGaussNode(GaussMapHierarchy.Node* a, uint flags)
    {
        qef(a);
        // Any higher bits in `flags` are ignored; only the lowest bit is tested.
        if ((flags & 1u) != 0u)
        {
            delete((void*)a, 7uL * 8uL);
        }
        return a;
    }

    internal static unsafe EtAllocator** ViewAbpAsKjPointers(abp* a)
    {
        return (EtAllocator**)(a);
    }

    internal static unsafe ak.__l2.Deleter* ViewAbpAsDeleter(abp* a)
    {
        return (ak.__l2.Deleter*)(a);
    }

    internal static unsafe abr* ViewAbqAsAbr(abq* a)
    {
        return (abr*)(a);
    }

    internal static unsafe abr* ViewAbqAsAbrAlt(abq* a)
    {
        return (abr*)(a);
    }

    /// <summary>
    /// Overwrites the first field with the address `qyv` returns for the same object viewed as
    /// `zt`; the previous value is discarded without being read.
    /// </summary>
    internal static unsafe void ResetXtPointer(xt* a)
    {
        *(void**)(a) = qyv((zt*)(a));
    }

    /// <summary>
    /// Copies the first pointer field into the result handle and returns it.
    /// </summary>
    internal static unsafe vm* CopyXtValue(xt* a, vm* _Result)
    {
        *(void**)(_Result) = *(void**)(a);
        return _Result;
    }

    internal static unsafe abt* ViewAbsAsAbt(abs* a)
    {
        return (abt*)(a);
    }

    internal static unsafe zy* ViewAbsAsZy(abs* a)
    {
        return (zy*)(a);
    }

    internal static unsafe zw* ViewAbtAsZw(abt* a)
    {
        return (zw*)(a);
    }

    internal static unsafe zx* ViewAbtAsZx(abt* a)
    {
        return (zx*)(a);
    }

    /// <summary>
    /// Zeroes the 64-bit first field so the handle holds no node.
    /// </summary>
    internal static unsafe abu* ZeroAbuPointer(abu* a)
    {
        *(long*)(a) = 0L;
        return a;
    }

    internal static unsafe xu* InitXuNode(xu* a, zz* _Pnode, zw* _Plist)
    {
        *(void**)(a) = _Pnode;
        return a;
    }

    /// <summary>
    /// Adds 28 to the address stored in the first field and returns it typed as `RkValue*`. A
    /// stored 1000 gives 1028. Nothing at either address is read.
    /// </summary>
    internal static unsafe RkValue* OffsetZvPlus28(zv* a)
    {
        return (RkValue*)(*(long*)(a) + 28L);
    }

    /// <summary>
    /// Replaces the first field with the address `qyx` returns for the same object viewed as `zx`.
    /// </summary>
    internal static unsafe void ResetXvPointer(xv* a)
    {
        *(void**)(a) = qyx((zx*)(a));
    }

    /// <summary>
    /// Returns the value pointer cast to `int*`; the container argument is not used.
    /// </summary>
    internal static unsafe int* CastRkToIntPointer(xv* a, RkValue* _Val)
    {
        return (int*)(_Val);
    }

    internal static unsafe Block24Item83* ViewAbvAsAaa(abv* a)
    {
        return (Block24Item83*)(a);
    }

    internal static unsafe aab* ViewAbvAsAab(abv* a)
    {
        return (aab*)(a);
    }

    internal static unsafe Block24Item83* ViewXwAsAaa(xw* a)
    {
        return (Block24Item83*)(a);
    }

    /// <summary>
    /// The body is empty, so calling it leaves the object as it was.
    /// </summary>
    internal static unsafe void NoOpXwCleanup(xw* a)
    {
    }

    internal static unsafe void ClearXwRange(xw* a, EdgeWithSplitPoint* _First, EdgeWithSplitPoint* _Last)
    {
    }

    internal static unsafe Block24Item107* ViewAbwAsAac(abw* a)
    {
        return (Block24Item107*)(a);
    }

    internal static unsafe aad* ViewAbwAsAad(abw* a)
    {
        return (aad*)(a);
    }

    internal static unsafe Block24Item107* ViewXxAsAac(xx* a)
    {
        return (Block24Item107*)(a);
    }

    internal static unsafe void NoOpXx(xx* a)
    {
    }

    internal static unsafe void ClearXxRange(xx* a, int** _First, int** _Last)
    {
    }

    internal static unsafe ConnectedMeshInternal** ViewAbxAsConnectedMeshPointers(abx* a)
    {
        return (ConnectedMeshInternal**)(a);
    }

    internal static unsafe ConnectedMeshInternal** ViewAbxAsConnectedMeshPointersAlt(abx* a)
    {
        return (ConnectedMeshInternal**)(a);
    }

    internal static unsafe aaf* ViewAbxAsAaf(abx* a)
    {
        return (aaf*)(a);
    }

    internal static unsafe wx** ViewXzAsWxPointers(xz* a)
    {
        return (wx**)(a);
    }

    internal static unsafe Block24Item121* ViewXzAsAby(xz* a)
    {
        return (Block24Item121*)(a);
    }

    internal static unsafe ya* ViewXzAsYa(xz* a)
    {
        return (ya*)(a);
    }

    internal static unsafe void NoOpXz(xz* a)
    {
    }

    internal static unsafe TriangleVertexBuffer** ViewAbzAsEqPointers(abz* a)
    {
        return (TriangleVertexBuffer**)(a);
    }

    internal static unsafe TriangleVertexBuffer** ViewAbzAsEqPointersAlt(abz* a)
    {
        return (TriangleVertexBuffer**)(a);
    }

    internal static unsafe aah* ViewAbzAsAah(abz* a)
    {
        return (aah*)(a);
    }

    internal static unsafe TriangleFaceBuffer** ViewAcaAsEsPointers(aca* a)
    {
        return (TriangleFaceBuffer**)(a);
    }

    internal static unsafe TriangleFaceBuffer** ViewAcaAsEsPointersAlt(aca* a)
    {
        return (TriangleFaceBuffer**)(a);
    }

    internal static unsafe aaj* ViewAcaAsAaj(aca* a)
    {
        return (aaj*)(a);
    }

    internal static unsafe Block24Item113* ViewYdAsAcb(yd* a)
    {
        return (Block24Item113*)(a);
    }

    internal static unsafe acc* ViewYdAsAcc(yd* a)
    {
        return (acc*)(a);
    }

    internal static unsafe void NoOpYd(yd* a)
    {
    }

    internal static unsafe void ClearYdRange(yd* a, wh* _First, wh* _Last)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualWcValues(wc* a, wc* _Right)
    {
        return *(long*)(a) != *(long*)(_Right);
    }

    /// <summary>
    /// Offsets the stored address by 16 bytes, the same arithmetic as the `wt` and `wl` helpers,
    /// without dereferencing it.
    /// </summary>
    internal static unsafe ye* OffsetWhPlus16(wh* a)
    {
        return (ye*)(*(long*)(a) + 16L);
    }

    internal static unsafe wm* InitWmNode(wm* a, acd* _Pnode, ace* _Plist)
    {
        *(void**)(a) = _Pnode;
        return a;
    }

    internal static unsafe acd** ViewYfAsAcdPointers(yf* a)
    {
        return (acd**)(a);
    }

    internal static unsafe ace* ViewYfAsAce(yf* a)
    {
        return (ace*)(a);
    }

    internal static unsafe acf* ViewYfAsAcf(yf* a)
    {
        return (acf*)(a);
    }

    /// <summary>
    /// Reinterprets the object's start as a float, so the result refers to its first four bytes.
    /// </summary>
    internal static unsafe float* CastXlToFloatPointer(xl* a)
    {
        return (float*)(a);
    }

    internal static unsafe int** ViewAchAsIntPointers(ach* a)
    {
        return (int**)(a);
    }

    internal static unsafe int** ViewAchAsIntPointersAlt(ach* a)
    {
        return (int**)(a);
    }

    internal static unsafe aci* ViewAamAsAci(Block8Item26* a)
    {
        return (aci*)(a);
    }

    internal static unsafe TriangleEdgeBuffer** ViewAcjAsErPointers(acj* a)
    {
        return (TriangleEdgeBuffer**)(a);
    }

    internal static unsafe TriangleEdgeBuffer** ViewAcjAsErPointersAlt(acj* a)
    {
        return (TriangleEdgeBuffer**)(a);
    }

    internal static unsafe aao* ViewAcjAsAao(acj* a)
    {
        return (aao*)(a);
    }

    internal static unsafe Block24Item112* ViewYiAsAck(yi* a)
    {
        return (Block24Item112*)(a);
    }

    internal static unsafe acl* ViewYiAsAcl(yi* a)
    {
        return (acl*)(a);
    }

    internal static unsafe void NoOpYi(yi* a)
    {
    }

    internal static unsafe void ClearYiRange(yi* a, wl* _First, wl* _Last)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualWdValues(wd* a, wd* _Right)
    {
        return *(long*)(a) != *(long*)(_Right);
    }

    /// <summary>
    /// Returns the address 16 bytes past the one held in the first field, typed as `yj*`.
    /// </summary>
    internal static unsafe yj* OffsetWlPlus16(wl* a)
    {
        return (yj*)(*(long*)(a) + 16L);
    }

    internal static unsafe ws* InitWsNode(ws* a, acm* _Pnode, acn* _Plist)
    {
        *(void**)(a) = _Pnode;
        return a;
    }

    internal static unsafe acm** ViewYkAsAcmPointers(yk* a)
    {
        return (acm**)(a);
    }

    internal static unsafe acn* ViewYkAsAcn(yk* a)
    {
        return (acn*)(a);
    }

    internal static unsafe aco* ViewYkAsAco(yk* a)
    {
        return (aco*)(a);
    }

    /// <summary>
    /// Exposes the first four bytes of the object as a float pointer, matching the `xl` and `xj`
    /// helpers.
    /// </summary>
    internal static unsafe float* CastXkToFloatPointer(xk* a)
    {
        return (float*)(a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualMeshPositionKeys(aap* a, MeshPosition** _Keyval1, MeshPosition** _Keyval2)
    {
        return *(long*)(_Keyval1) != *(long*)(_Keyval2);
    }

    internal static unsafe EpHandle** ViewAcqAsEpPointers(acq* a)
    {
        return (EpHandle**)(a);
    }

    internal static unsafe EpHandle** ViewAcqAsEpPointersAlt(acq* a)
    {
        return (EpHandle**)(a);
    }

    internal static unsafe aas* ViewAcqAsAas(acq* a)
    {
        return (aas*)(a);
    }

    internal static unsafe Block24Item97* ViewAcrAsAat(acr* a)
    {
        return (Block24Item97*)(a);
    }

    internal static unsafe aau* ViewAcrAsAau(acr* a)
    {
        return (aau*)(a);
    }

    internal static unsafe Block8Item48* AssignAcsPointer(Block8Item48* a, aj.__l2.vWithId** _Parg, _Container_base0* _Pvector)
    {
        *(void**)(a) = _Parg;
        return a;
    }

    /// <summary>
    /// The allocator reports the 2^61−1 element limit for 8-byte slots whatever object it is given.
    /// </summary>
    internal static unsafe ulong MaxAauSize(aau* allocator)
    {
        return 2305843009213693951uL;
    }

    internal static unsafe Block24Item97* ViewYmAsAatAlt(ym* a)
    {
        return (Block24Item97*)(a);
    }

    internal static unsafe aau* ViewYmAsAauAlt(ym* a)
    {
        return (aau*)(a);
    }

    internal static unsafe void NoOpYm(ym* a)
    {
    }

    internal static unsafe void ClearYmRangeAlt(ym* a, aj.__l2.vWithId** _First, aj.__l2.vWithId** _Last)
    {
    }

    /// <summary>
    /// Forwards the range and destination to `rag`, passing the container itself as the allocator
    /// view `aau`.
    /// </summary>
    internal static unsafe void MoveYmRange(ym* a, aj.__l2.vWithId** _First, aj.__l2.vWithId** _Last, aj.__l2.vWithId** _Dest)
    {
        rag(_First, _Last, _Dest, (aau*)(a));
    }

    internal static unsafe aj.__l2.vWithId** AllocateVWithIdPointerBlock(aau* a, ulong _Count)
    {
        {
            // This multiplication wraps when `_Count` exceeds 2^61−1, which is why the bound check
            // follows.
            ulong _Size = _Count * 8;
            // An oversized count replaces the wrapped product with ulong.MaxValue, so the request
            // can never be satisfied as a small allocation.
            if (2305843009213693951uL < _Count)
            {
                _Size = 18446744073709551615uL;
            }
            void* _Ptr;
            // Requests of 4096 bytes or more go to `mtw`; smaller non-zero requests go to `@new`.
            if (_Size >= 4096uL)
            {
                _Ptr = mtw(_Size);
            }
            else if (_Size != 0uL)
            {
                _Ptr = @new(_Size);
            }
            else
            {
                // A zero-byte request returns null instead of calling an allocator, so callers
                // must accept a null block for an empty count.
                _Ptr = null;
            }
            return (aj.__l2.vWithId**)(_Ptr);
        }
    }

    internal static unsafe Block24Item110* ViewYnAsAcu(yn* a)
    {
        return (Block24Item110*)(a);
    }

    internal static unsafe acv* ViewYnAsAcv(yn* a)
    {
        return (acv*)(a);
    }

    internal static unsafe void NoOpYn(yn* a)
    {
    }

    internal static unsafe void ClearYnRange(yn* a, wi* _First, wi* _Last)
    {
    }

    internal static unsafe aav* InitAavNode(aav* a, acw* _Pnode, acx* _Plist)
    {
        *(void**)(a) = _Pnode;
        return a;
    }

    internal static unsafe acw** ViewYoAsAcwPointers(yo* a)
    {
        return (acw**)(a);
    }

    internal static unsafe acx* ViewYoAsAcx(yo* a)
    {
        return (acx*)(a);
    }

    internal static unsafe acy* ViewYoAsAcy(yo* a)
    {
        return (acy*)(a);
    }

    internal static unsafe float* CastXjToFloatPointer(xj* a)
    {
        return (float*)(a);
    }

    internal static unsafe Block24Item98* ViewAaxAsAay(aax* a)
    {
        return (Block24Item98*)(a);
    }

    /// <summary>
    /// Moves the iterator by `_Off` elements of 16 bytes. For example, an offset of −2 subtracts 32
    /// from the stored address.
    /// </summary>
    internal static unsafe Block8Item49* OffsetVoIterator(Block8Item49* a, long _Off)
    {
        *(long*)(a) = *(long*)(a) + _Off * 16L;
        return a;
    }

    internal static unsafe Block8Item49* InitVoIterator(Block8Item49* a, aj.__l2.vWithId* _Parg, _Container_base0* _Pvector)
    {
        *(void**)(a) = _Parg;
        return a;
    }

    /// <summary>
    /// The allocator reports the 2^60−1 limit that applies to 16-byte elements.
    /// </summary>
    internal static unsafe ulong MaxYpSize(yp* allocator)
    {
        return 1152921504606846975uL;
    }

    internal static unsafe Block24Item98* ViewXcAsAayAlt(xc* a)
    {
        return (Block24Item98*)(a);
    }

    internal static unsafe yp* ViewXcAsYp(xc* a)
    {
        return (yp*)(a);
    }

    internal static unsafe void NoOpXc(xc* a)
    {
    }

    internal static unsafe void ClearXcRange(xc* a, aj.__l2.vWithId* _First, aj.__l2.vWithId* _Last)
    {
    }

    /// <summary>
    /// Forwards the range move to `ral`, with the container viewed as the `yp` allocator.
    /// </summary>
    internal static unsafe void MoveXcRange(xc* a, aj.__l2.vWithId* _First, aj.__l2.vWithId* _Last, aj.__l2.vWithId* _Dest)
    {
        ral(_First, _Last, _Dest, (yp*)(a));
    }

    internal static unsafe aj.__l2.vWithId* AllocateVWithIdNodeBlock(yp* a, ulong _Count)
    {
        {
            // The product wraps once `_Count` passes 2^60−1, so the check below replaces it.
            ulong _Size = _Count * 16;
            // Oversized counts become a ulong.MaxValue request rather than a small wrapped size.
            if (1152921504606846975uL < _Count)
            {
                _Size = 18446744073709551615uL;
            }
            void* _Ptr;
            if (_Size >= 4096uL)
            {
                _Ptr = mtw(_Size);
            }
            else if (_Size != 0uL)
            {
                _Ptr = @new(_Size);
            }
            else
            {
                _Ptr = null;
            }
            return (aj.__l2.vWithId*)(_Ptr);
        }
    }

    internal static unsafe Block24Item96* ViewAdbAsAbi(adb* a)
    {
        return (Block24Item96*)(a);
    }

    internal static unsafe Block8Item47* InitAdcIterator(Block8Item47* a, VertexWithIndex* _Parg, _Container_base0* _Pvector)
    {
        *(void**)(a) = _Parg;
        return a;
    }

    internal static unsafe Block24Item128* ViewAdeAsAaz(ade* a)
    {
        return (Block24Item128*)(a);
    }

    internal static unsafe EtElement** ViewYqAsEtPointersAlt(yq* a)
    {
        return (EtElement**)(a);
    }

    internal static unsafe yr* ViewYqAsYr(yq* a)
    {
        return (yr*)(a);
    }

    internal static unsafe void NoOpYq(yq* a)
    {
    }

    internal static unsafe Block24Item84* ViewAdfAsAba(adf* a)
    {
        return (Block24Item84*)(a);
    }

    internal static unsafe Block8Item41* InitAdgIterator(Block8Item41* a, IndexPosition* _Parg, _Container_base0* _Pvector)
    {
        *(void**)(a) = _Parg;
        return a;
    }

    internal static unsafe Block24Item84* ViewWzAsAbaAlt(wz* a)
    {
        return (Block24Item84*)(a);
    }

    internal static unsafe ys* ViewWzAsYs(wz* a)
    {
        return (ys*)(a);
    }

    internal static unsafe void NoOpWz(wz* a)
    {
    }

    internal static unsafe void ClearWzRange(wz* a, IndexPosition* _First, IndexPosition* _Last)
    {
    }

    internal static unsafe Block24Item92* ViewAdhAsAbl(adh* a)
    {
        return (Block24Item92*)(a);
    }

    internal static unsafe abm* ViewAdhAsAbm(adh* a)
    {
        return (abm*)(a);
    }

    internal static unsafe ulong MaxAbmSize(abm* allocator)
    {
        return 2305843009213693951uL;
    }

    internal static unsafe abr* ViewAdjAsAbr(adj* a)
    {
        return (abr*)(a);
    }

    internal static unsafe abr* ViewAdjAsAbrAlt(adj* a)
    {
        return (abr*)(a);
    }

    internal static unsafe zy* ViewAdjAsZy(adj* a)
    {
        return (zy*)(a);
    }

    internal static unsafe zs* ViewAbrAsZs(abr* a)
    {
        return (zs*)(a);
    }

    internal static unsafe zs* ViewAbrAsZsAlt(abr* a)
    {
        return (zs*)(a);
    }

    internal static unsafe zt* ViewAbrAsZt(abr* a)
    {
        return (zt*)(a);
    }

    internal static unsafe abb* InitAbbNode(abb* a, abc* _Pnode, zs* _Plist)
    {
        *(void**)(a) = _Pnode;
        return a;
    }

    /// <summary>
    /// Returns the address 16 bytes past the head pointer held in the list, typed as a node-pointer
    /// slot. The head must already be set, because the stored value is used as a base address.
    /// </summary>
    internal static unsafe abc** OffsetZsPlus16(zs* a)
    {
        return (abc**)(*(long*)(a) + 16L);
    }

    /// <summary>
    /// Returns the address 8 bytes past the head pointer, which is another slot inside the head
    /// node.
    /// </summary>
    internal static unsafe abc** OffsetZsPlus8(zs* a)
    {
        return (abc**)(*(long*)(a) + 8L);
    }

    /// <summary>
    /// Sets the first field to the address `qyv` returns for the list viewed as `zt`; the previous
    /// contents are overwritten unread.
    /// </summary>
    internal static unsafe void ResetWuPointer(wu* a)
    {
        *(void**)(a) = qyv((zt*)(a));
    }

    /// <summary>
    /// Returns the key pointer unchanged; the container is not consulted.
    /// </summary>
    internal static unsafe int* IdentityWuInt(wu* a, int* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Reinterprets the node pointer handle as the owning holder type; both names refer to the same
    /// eight bytes.
    /// </summary>
    internal static unsafe AbhHandle* ViewAdkAsAbh(GaussNodePtrHandle* a)
    {
        return (AbhHandle*)(a);
    }

    internal static unsafe GaussMapHierarchy.Node** ViewAbgAsNodePointers(Block8Item12* a)
    {
        return (GaussMapHierarchy.Node**)(a);
    }

    internal static unsafe Block24Item88* ViewKmAsNl(MeshVectorBuffer* a)
    {
        return (Block24Item88*)(a);
    }

    /// <summary>
    /// Forwards the range and destination to `ran`, passing the buffer itself as the
    /// `MeshVectorAllocator` view.
    /// </summary>
    internal static unsafe void MoveKmRange(MeshVectorBuffer* a, MeshVector* _First, MeshVector* _Last, MeshVector* _Dest)
    {
        ran(_First, _Last, _Dest, (MeshVectorAllocator*)(a));
    }

    internal static unsafe Block24Item82* ViewAdlAsAbj(adl* a)
    {
        return (Block24Item82*)(a);
    }

    internal static unsafe abk* ViewAdlAsAbk(adl* a)
    {
        return (abk*)(a);
    }

    internal static unsafe void NoOpXb(Block8Item40* a, Block8Item40* _Right)
    {
    }

    internal static unsafe Block24Item96* ViewXaAsAbiAlt(xa* a)
    {
        return (Block24Item96*)(a);
    }

    internal static unsafe adm* ViewXaAsAdm(xa* a)
    {
        return (adm*)(a);
    }

    internal static unsafe void NoOpXa(xa* a)
    {
    }

    internal static unsafe void ClearXaRange(xa* a, VertexWithIndex* _First, VertexWithIndex* _Last)
    {
    }

    internal static unsafe Block24Item82* ViewXmAsAbjAlt(xm* a)
    {
        return (Block24Item82*)(a);
    }

    internal static unsafe void NoOpXm(xm* a)
    {
    }

    internal static unsafe void ClearXmRangeAlt(xm* a, ConnectedMeshInternal** _First, ConnectedMeshInternal** _Last)
    {
    }

    internal static unsafe Block24Item90* ViewWvAsAdn(wv* a)
    {
        return (Block24Item90*)(a);
    }

    internal static unsafe Block24Item90* ViewWvAsAdnAlt(wv* a)
    {
        return (Block24Item90*)(a);
    }

    internal static unsafe zl* ViewWvAsZl(wv* a)
    {
        return (zl*)(a);
    }

    internal static unsafe void NoOpWv(wv* a)
    {
    }

    internal static unsafe void ClearWvRange(wv* a, PolygonWithNeighbors* _First, PolygonWithNeighbors* _Last)
    {
    }

    internal static unsafe Block24Item89* ViewXqAsAdo(xq* a)
    {
        return (Block24Item89*)(a);
    }

    internal static unsafe zm* ViewXqAsZm(xq* a)
    {
        return (zm*)(a);
    }

    internal static unsafe void NoOpXq(xq* a)
    {
    }

    internal static unsafe void ClearXqRange(xq* a, PNTriangleControlPts* _First, PNTriangleControlPts* _Last)
    {
    }

    /// <summary>
    /// Delegates the edge range move to `rap`, with the buffer passed in as an `IteratorTag` view.
    /// </summary>
    internal static unsafe void MoveErRange(TriangleEdgeBuffer* a, TriangleEdge* _First, TriangleEdge* _Last, TriangleEdge* _Dest)
    {
        rap(_First, _Last, _Dest, (IteratorTag*)(a));
    }

    internal static unsafe Block24Item95* ViewEqAsGu(TriangleVertexBuffer* a)
    {
        return (Block24Item95*)(a);
    }

    /// <summary>
    /// Delegates the vertex range move to `rar`, with the buffer passed as a `SizeTag` view.
    /// </summary>
    internal static unsafe void MoveEqRange(TriangleVertexBuffer* a, TriangleVertex* _First, TriangleVertex* _Last, TriangleVertex* _Dest)
    {
        rar(_First, _Last, _Dest, (SizeTag*)(a));
    }

    internal static unsafe Block24Item92* ViewWyAsAblAlt(wy* a)
    {
        return (Block24Item92*)(a);
    }

    internal static unsafe abm* ViewWyAsAbmAlt(wy* a)
    {
        return (abm*)(a);
    }

    internal static unsafe void NoOpWy(wy* a)
    {
    }

    internal static unsafe void ClearWyRangeAlt(wy* a, TriangleEdgeStruct* _First, TriangleEdgeStruct* _Last)
    {
    }

    /// <summary>
    /// Delegates to `rat`, passing the container as the `abm` allocator view.
    /// </summary>
    internal static unsafe void MoveWyRange(wy* a, TriangleEdgeStruct* _First, TriangleEdgeStruct* _Last, TriangleEdgeStruct* _Dest)
    {
        rat(_First, _Last, _Dest, (abm*)(a));
    }

    internal static unsafe TriangleEdgeStruct* AllocateTriangleEdgeBlock(abm* a, ulong _Count)
    {
        {
            // The wrap check on the next line guards this product.
            ulong _Size = _Count * 8;
            if (2305843009213693951uL < _Count)
            {
                _Size = 18446744073709551615uL;
            }
            void* _Ptr;
            if (_Size >= 4096uL)
            {
                _Ptr = mtw(_Size);
            }
            else if (_Size != 0uL)
            {
                _Ptr = @new(_Size);
            }
            else
            {
                _Ptr = null;
            }
            return (TriangleEdgeStruct*)(_Ptr);
        }
    }

    internal static unsafe fz* ViewFvAsFz(fv* a)
    {
        return (fz*)(a);
    }

    internal static unsafe fz* ViewFvAsFzAlt(fv* a)
    {
        return (fz*)(a);
    }

    /// <summary>
    /// Returns the first allocator; the second is unused.
    /// </summary>
    internal static unsafe gz* IdentityGz(gz* a, gz* _Al)
    {
        return a;
    }

    internal static unsafe gz* ViewEyAsGz(ey* a)
    {
        return (gz*)(a);
    }

    internal static unsafe gz* ViewEyAsGzAlt(ey* a)
    {
        return (gz*)(a);
    }

    internal static unsafe void NoOpEy(ey* a)
    {
    }

    // CopyChar (one UTF-16 code unit copied) is 099_JTOpen's Module1.CopyChar, the same copy; Module1 keeps it once.

    internal static int BuildOpenModeFlags(int _Mode)
    {
        // Translates `_Mode` bits into a flag word. With bit 1 clear the word starts at 4,
        // otherwise at 0. A clear bit 2 adds 2, bit 8 adds 8, and bit 4 adds 16. For example, mode
        // 0 gives 6, mode 3 gives 0, and mode 5 gives 18.
        int _Kind = 0;
        int _T1;
        // The lowest mode bit only decides the starting value; when it is set, the 4 stays out of
        // the result.
        if ((_Mode & 1) != 0)
        {
            _T1 = _Kind;
        }
        else
        {
            _T1 = 4;
        }
        _Kind = _T1;
        // The 2 is added when mode bit 2 is absent, so this is the one test with inverted sense.
        if ((_Mode & 2) == 0)
        {
            _Kind = _Kind | 2;
        }
        // Mode bit 8 passes through to the same bit position.
        if ((_Mode & 8) != 0)
        {
            _Kind = _Kind | 8;
        }
        // Mode bit 4 is moved to output bit 16, so input and output values differ here.
        if ((_Mode & 4) != 0)
        {
            _Kind = _Kind | 16;
        }
        // Any mode bits other than 1, 2, 4 and 8 have no effect on the result.
        return _Kind;
    }

    /// <summary>
    /// Returns the allocator unchanged, only to give it this type.
    /// </summary>
    internal static unsafe ByteAllocator* IdentityGn(ByteAllocator* a)
    {
        return a;
    }

    internal static unsafe Block24Item89* ViewAdpAsAdo(adp* a)
    {
        return (Block24Item89*)(a);
    }

    internal static unsafe zm* ViewAdpAsZm(adp* a)
    {
        return (zm*)(a);
    }

    /// <summary>
    /// Stores the node address in the handle and returns it; the list argument is not kept.
    /// </summary>
    internal static unsafe zv* InitZvNode(zv* a, zz* _Pnode, zw* _Plist)
    {
        *(void**)(a) = _Pnode;
        return a;
    }

    internal static unsafe Block24Item83* ViewAbvAsAaaAlt(abv* a)
    {
        return (Block24Item83*)(a);
    }

    internal static unsafe Block24Item107* ViewAbwAsAacAlt(abw* a)
    {
        return (Block24Item107*)(a);
    }

    internal static unsafe Block24Item121* ViewAdqAsAby(adq* a)
    {
        return (Block24Item121*)(a);
    }

    internal static unsafe ya* ViewAdqAsYa(adq* a)
    {
        return (ya*)(a);
    }

    internal static unsafe Block24Item121* ViewXzAsAbyAlt(xz* a)
    {
        return (Block24Item121*)(a);
    }

    /// <summary>
    /// Returns the object reinterpreted as a `Block24Item113`, the same view that `ViewYdAsAcb`
    /// gives for `yd`.
    /// </summary>
    internal static unsafe Block24Item113* ViewAdrAsAcb(adr* a)
    {
        return (Block24Item113*)(a);
    }
}
