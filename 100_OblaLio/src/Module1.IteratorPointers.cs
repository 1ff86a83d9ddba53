/*
 * Collects low-level pointer helpers for mesh and container code elsewhere in Module1. Most return
 * the pointer they receive, store a new position through an iterator slot, or read and write the
 * first pointer-sized field of a struct. The counters turn two stored element addresses into an
 * element count: they subtract the addresses as byte pointers and divide by the element size. The
 * size helpers multiply a count by an element size and return ulong.MaxValue when the product
 * would not fit. The range-move wrappers reinterpret their container as another handler type and
 * forward to a worker routine. The helpers act only through the pointers they are given or the
 * routines they call.
 */
using System.Runtime.InteropServices;
using aj.__l2;
using NativeLayouts;

internal partial class Module1
{
    /// <summary>
    /// Returns its argument unchanged. The many Return*, Cast* and Select* helpers below follow
    /// this pattern, and each Select* returns its first pointer, not the second.
    /// </summary>
    internal static unsafe aal* ReturnAalPointer(aal* _Arg) { return _Arg; }
    internal static unsafe acf* SelectAcfPointer(acf* a, aal* _0) { return a; }
    internal static unsafe ye* ReturnYePointer(ye* _Arg) { return _Arg; }
    /// <summary>
    /// Converts _Plist to a wn and passes it with a and b to rrt. It then returns b, so the caller
    /// gets back the same slot it passed in.
    /// </summary>
    internal static unsafe wm* AssignWmPlist(xl* a, wm* b, wm _Plist) { wn _0 = _Plist; rrt(a, b, _0); return b; }
    internal static unsafe acl* ReturnAclPointer(acl* _Arg) { return _Arg; }
    internal static unsafe aaq* ReturnAaqPointer(aaq* _Arg) { return _Arg; }
    internal static unsafe aco* SelectAcoPointer(aco* a, aaq* _0) { return a; }
    internal static unsafe acv* ReturnAcvPointer(acv* _Arg) { return _Arg; }
    internal static unsafe yp* ReturnYpPointer(yp* _Arg) { return _Arg; }
    internal static unsafe acy* SelectAcyPointer(acy* a, yp* _0) { return a; }
    internal static unsafe EtElement* ReturnEtPointer(EtElement* _Ptr) { return _Ptr; }
    /// <summary>
    /// Hands _Ptr to mpx; only the element pointer reaches mpx.
    /// </summary>
    internal static unsafe void DestroyEt(yr* __unnamed000, EtElement* _Ptr) { mpx(_Ptr); }
    internal static unsafe char** ReturnCharPointerPointer(char** _Arg) { return _Arg; }
    internal static unsafe ByteAllocator* ReturnGnPointer(ByteAllocator* _Arg) { return _Arg; }
    internal static unsafe acd** ReturnAcdPointerPointer(acd** _Arg) { return _Arg; }
    internal static unsafe acm** ReturnAcmPointerPointer(acm** _Arg) { return _Arg; }
    internal static unsafe vWithId** ReturnVWithIdPointerPointer(vWithId** _Ptr) { return _Ptr; }
    internal static unsafe vWithId** AdvanceVWithIdPointerPointer(vWithId** _Src, long __unnamed001) { return _Src; }
    /// <summary>
    /// Writes the new position _UIt into the caller's iterator variable through _It; nothing is
    /// returned.
    /// </summary>
    internal static unsafe void SetVWithIdIteratorPointer(vWithId*** _It, vWithId** _UIt)
    {
        *_It = _UIt;
    }
    internal static unsafe acw** ReturnAcwPointerPointer(acw** _Arg) { return _Arg; }
    internal static unsafe vWithId* ReturnVWithIdPointer(vWithId* _Ptr) { return _Ptr; }
    internal static unsafe vWithId* AdvanceVWithIdPointer(vWithId* _Src, long __unnamed001) { return _Src; }
    internal static unsafe void SetVWithIdPointer(vWithId** _It, vWithId* _UIt)
    {
        *(vWithId**)_It = _UIt;
    }
    internal static unsafe MeshVector* ReturnMeshVectorPointer(MeshVector* _Ptr) { return _Ptr; }
    internal static unsafe MeshVector* AdvanceMeshVectorPointer(MeshVector* _Src, long __unnamed001) { return _Src; }
    internal static unsafe MeshVector* ReturnMeshVectorArg(MeshVector* _Arg) { return _Arg; }
    internal static unsafe void SetMeshVectorIterator(MeshVector** _It, MeshVector* _UIt)
    {
        *(MeshVector**)_It = _UIt;
    }
    internal static unsafe TriangleEdge* ReturnTriangleEdgePointer(TriangleEdge* _Ptr) { return _Ptr; }
    internal static unsafe TriangleEdge* AdvanceTriangleEdgePointer(TriangleEdge* _Src, long __unnamed001) { return _Src; }
    internal static unsafe void SetTriangleEdgeIterator(TriangleEdge** _It, TriangleEdge* _UIt)
    {
        *(TriangleEdge**)_It = _UIt;
    }
    internal static unsafe TriangleVertex* ReturnTriangleVertexPointer(TriangleVertex* _Ptr) { return _Ptr; }
    internal static unsafe TriangleVertex* AdvanceTriangleVertexPointer(TriangleVertex* _Src, long __unnamed001) { return _Src; }
    internal static unsafe void SetTriangleVertexIterator(TriangleVertex** _It, TriangleVertex* _UIt)
    {
        *(TriangleVertex**)_It = _UIt;
    }
    internal static unsafe TriangleEdgeStruct* ReturnTriangleEdgeStructPointer(TriangleEdgeStruct* _Ptr) { return _Ptr; }
    internal static unsafe TriangleEdgeStruct* AdvanceTriangleEdgeStructPointer(TriangleEdgeStruct* _Src, long __unnamed001) { return _Src; }
    internal static unsafe void SetTriangleEdgeStructIterator(TriangleEdgeStruct** _It, TriangleEdgeStruct* _UIt)
    {
        *(TriangleEdgeStruct**)_It = _UIt;
    }
    internal static unsafe wh* ReturnWhPointer(wh* _Ptr) { return _Ptr; }
    internal static unsafe wh* AdvanceWhPointer(wh* _Src, long __unnamed001) { return _Src; }
    internal static unsafe wh* ReturnWhArg(wh* _Arg) { return _Arg; }
    internal static unsafe void SetWhIterator(wh** _It, wh* _UIt)
    {
        *(wh**)_It = _UIt;
    }
    internal static unsafe wi* ReturnWiPointer(wi* _Ptr) { return _Ptr; }
    internal static unsafe wi* AdvanceWiPointer(wi* _Src, long __unnamed001) { return _Src; }
    internal static unsafe wi* ReturnWiArg(wi* _Arg) { return _Arg; }
    internal static unsafe void SetWiIterator(wi** _It, wi* _UIt)
    {
        *(wi**)_It = _UIt;
    }
    /// <summary>
    /// Both arguments point at stored element pointers. The stored addresses are subtracted as byte
    /// pointers and the byte distance is divided by the 20-byte element size, so positions 100
    /// bytes apart give 5. A _Last before _First yields a negative count.
    /// </summary>
    internal static unsafe long CountEdgeWithSplitPoints(EdgeWithSplitPoint** _First, EdgeWithSplitPoint** _Last) { return (long)(*((byte**)_Last) - *((byte**)_First)) / (long)20; }
    /// <summary>
    /// Returns the byte size of _Count 20-byte elements, e.g. 3 gives 60. The threshold is the
    /// largest count whose product with 20 still fits in a ulong (922337203685477580 * 20 =
    /// 18446744073709551600), so any larger count returns ulong.MaxValue instead of the product.
    /// </summary>
    internal static ulong GetAllocationSize20(ulong _Count) { var _0 = _Count * (uint)20; if ((((ulong)922337203685477580) < _Count)) { _0 = ulong.MaxValue; } return _0; }
    /// <summary>
    /// Counts 8-byte pointer slots between the two stored positions by shifting the byte distance
    /// right by 3, so 24 bytes give 3.
    /// </summary>
    internal static unsafe long CountIntPointers(int*** _First, int*** _Last) { return (long)(*((byte**)_Last) - *((byte**)_First)) >> (int)3; }
    internal static unsafe EpHandle* ReturnEpPointer(EpHandle* _Val) { return _Val; }
    /// <summary>
    /// Uses the same 8-byte slot count as CountIntPointers, here for arrays of
    /// ConnectedMeshInternal pointers.
    /// </summary>
    internal static unsafe long CountConnectedMeshPointers(ConnectedMeshInternal*** _First, ConnectedMeshInternal*** _Last) { return (long)(*((byte**)_Last) - *((byte**)_First)) >> (int)3; }
    internal static unsafe acx* ReturnAcxPointer(acx* _Val) { return _Val; }
    /// <summary>
    /// Saturating size for 52-byte elements, e.g. 10 elements give 520 bytes. 354745078340568300 is
    /// the largest count whose product with 52 fits in a ulong.
    /// </summary>
    internal static ulong GetAllocationSize52(ulong _Count) { var _0 = _Count * (uint)52; if ((((ulong)354745078340568300) < _Count)) { _0 = ulong.MaxValue; } return _0; }
    /// <summary>
    /// Saturating size for 196-byte elements, e.g. 2 elements give 392 bytes. Counts above
    /// 94116041192395671 return ulong.MaxValue.
    /// </summary>
    internal static ulong GetAllocationSize196(ulong _Count) { var _0 = _Count * (uint)196; if ((((ulong)94116041192395671) < _Count)) { _0 = ulong.MaxValue; } return _0; }
    internal static unsafe void* DestroyWx(wx* a, uint _Flags)
    {
        // Runs qui on the object, passing the same address as both zs* and zt*. This happens
        // before any memory is released.
        qui((zs*)a, (zt*)a);
        // Only bit 0 of _Flags decides whether the 16-byte block itself is freed. A flags value of
        // 0 tears down the contents but keeps the memory.
        if (((_Flags & 1) != 0))
        {
            delete(a, (uint)16);
        }

        // The address is returned in both cases, so after a freeing call it refers to released
        // memory and must not be dereferenced.
        return a;
    }
    internal static unsafe void ReleaseAfw(afw* a) { return; }
    /// <summary>
    /// Reinterprets the same address as the comparator type; no conversion or copy takes place.
    /// </summary>
    internal static unsafe EdgeLengthBasedCompare* ConvertXtToEdgeLengthCompare(xt* a) { return ((EdgeLengthBasedCompare*)a); }
    internal static unsafe EdgeLengthBasedCompare* ConvertXtToEdgeLengthCompareAlt(xt* a) { return ((EdgeLengthBasedCompare*)a); }
    internal static unsafe int* SelectXtIntPointer(xt* a, int* _Val) { return _Val; }
    internal static unsafe void NoOpXtNodeTag(xt* a, _Not_a_node_tag __unnamed001) { return; }
    internal static unsafe zx* ReturnZxPointer(zx* a) { return a; }
    internal static unsafe ulong MaxCountYk(yk* a) => 576460752303423487;
    /// <summary>
    /// Reads the first eight bytes of the block as a vWithId pointer and returns that stored
    /// pointer, not the block's own address.
    /// </summary>
    internal static unsafe vWithId* ReadVWithIdPointer(Block8Item69* a) => *((vWithId**)a);
    internal static unsafe void MoveEtRange(yq* a, EtElement* _First, EtElement* _Last, EtElement* _Dest)
    {
        // Forwards the element range from _First to _Last and the destination to rxk, with the
        // container reinterpreted as a yr handler.
        rxk(_First, _Last, _Dest, ((yr*)a));
    }
    internal static unsafe void MoveIndexPositionRange(wz* a, IndexPosition* _First, IndexPosition* _Last, IndexPosition* _Dest)
    {
        rxm(_First, _Last, _Dest, ((ys*)a));
    }
    internal static unsafe vm* DestroyVm(vm* a)
    {
        // Calls rta on the object viewed as abb; the same pointer is returned for chaining.
        rta((abb*)a);
        return a;
    }
    internal static unsafe zt* ReturnZtPointer(zt* a)
    {
        return a;
    }
    internal static unsafe void NoOpWuNodeTag(wu* a, _Not_a_node_tag __unnamed001) { return; }
    internal static unsafe void MoveVertexWithIndexRange(xa* a, VertexWithIndex* _First, VertexWithIndex* _Last, VertexWithIndex* _Dest)
    {
        rxo(_First, _Last, _Dest, ((adm*)a));
    }
    internal static unsafe ulong MaxCountXa(xa* a) => 1152921504606846975;
    internal static unsafe VertexWithIndex* AllocateVertexWithIndex(adm* a, ulong _Count)
    {
        // Each VertexWithIndex takes 16 bytes, so 100 elements need 1600 bytes.
        var _0 = _Count * (uint)16;
        // 1152921504606846975 is the largest count whose product with 16 fits in a ulong. Beyond
        // it the size becomes ulong.MaxValue instead of the product.
        if ((((ulong)1152921504606846975) < _Count))
        {
            _0 = ulong.MaxValue;
        }

        VertexWithIndex* _1;
        // Requests of 4096 bytes or more go to mtw, e.g. 300 elements needing 4800 bytes. Smaller
        // non-zero requests use @new.
        if (((uint)4096 <= _0))
        {
            void* _2 = mtw(_0);
            _1 = ((VertexWithIndex*)_2);
        }

        else
        {
            VertexWithIndex* _3 = null;
            // A zero count gives a zero size and returns null without calling either allocator.
            if ((_0 != (uint)0))
            {
                void* _4 = @new(_0);
                _1 = ((VertexWithIndex*)_4);
            }

            else
            {
                _1 = _3;
            }
        }

        return _1;
    }
    internal static unsafe void MovePolygonWithNeighborsRange(wv* a, PolygonWithNeighbors* _First, PolygonWithNeighbors* _Last, PolygonWithNeighbors* _Dest)
    {
        rxq(_First, _Last, _Dest, ((zl*)a));
    }
    internal static unsafe EdgeLengthBasedCompare* ConvertAbqToEdgeLengthCompare(abq* a) { return ((EdgeLengthBasedCompare*)a); }
    internal static unsafe EdgeLengthBasedCompare* ConvertAbqToEdgeLengthCompareAlt(abq* a) { return ((EdgeLengthBasedCompare*)a); }
    internal static unsafe int* ReturnIntPointerArg(int* _Val) { return _Val; }
    internal static unsafe ulong MaxCountAco(aco* _0) => 576460752303423487;
    internal static unsafe aco* CastYkToAco(yk* a) => ((aco*)a);
    internal static unsafe ulong MaxCountAdm(adm* _0) => 1152921504606846975;
    internal static unsafe void MoveEtRangeWithAllocator(yq* a, EtElement* _First, EtElement* _Last, EtElement* _Dest, AllocTag __unnamed004)
    {
        // Forwards exactly as MoveEtRange does; the AllocTag value does not change what rxk
        // receives.
        rxk(_First, _Last, _Dest, ((yr*)a));
    }
    internal static unsafe void MoveIndexPositionRangeWithAllocator(wz* a, IndexPosition* _First, IndexPosition* _Last, IndexPosition* _Dest, AllocTag __unnamed004)
    {
        rxm(_First, _Last, _Dest, ((ys*)a));
    }
    internal static unsafe adm* CastXaToAdm(xa* a) => ((adm*)a);
    internal static unsafe void MoveVertexWithIndexRangeWithAllocator(xa* a, VertexWithIndex* _First, VertexWithIndex* _Last, VertexWithIndex* _Dest, AllocTag __unnamed004)
    {
        rxo(_First, _Last, _Dest, ((adm*)a));
    }
    internal static unsafe void MovePolygonWithNeighborsRangeWithAllocator(wv* a, PolygonWithNeighbors* _First, PolygonWithNeighbors* _Last, PolygonWithNeighbors* _Dest, AllocTag __unnamed004)
    {
        rxq(_First, _Last, _Dest, ((zl*)a));
    }
    /// <summary>
    /// Copies the pointer held in a's first field into b's first field and returns b, so b then
    /// refers to the same target as a.
    /// </summary>
    internal static unsafe wh* CopyWmToWh(wm* a, wh* b) { *((wm**)b) = *((wm**)a); return b; }
    internal static unsafe aco* CastAduToAco(adu* a) => ((aco*)a);
    internal static unsafe adm* CastAdbToAdm(adb* a) => ((adm*)a);
    internal static unsafe wh* ReturnWhPointerCopy(wh* _Ptr) => _Ptr;
    internal static unsafe wi* ReturnWiPointerCopy(wi* _Ptr) => _Ptr;
    internal static unsafe zs* ReturnZsPointer(zs* _Val) { return _Val; }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareWkIntPointers(wk* a, int* b, int* c)
    {
        // Reads the xj pointer stored at the start of a and passes it to pje together with the two
        // int values, not their addresses. pje's bool becomes the result, marshalled as a single
        // byte.
        return pje(*((xj**)a), *b, *c);
    }
    internal static unsafe int* MoveIntRange2(EtElement* a, int* _First, int* _Last, int* _Dest)
    {
        // Forwards the int range to sbd with the EtElement address reinterpreted as an
        // IntAllocator, and returns sbd's pointer result.
        return sbd(_First, _Last, _Dest, ((IntAllocator*)a));
    }
    internal static unsafe vWithId* MoveVWithIdRange(xc* a, wi _First, wi _Last, vWithId* _Dest)
    {
        // The wi iterators are passed by value, so sbh works on copies of the source positions
        // while writing through _Dest.
        return sbh(_First, _Last, _Dest, ((yp*)a));
    }
    internal static unsafe void NoOpVpRange(Block8Item69* _First, Block8Item69* _Last) { return; }
    /// <summary>
    /// Stores _Ptr in the first pointer field of a and returns a. The other Init*From* helpers
    /// below follow this same single-field pattern.
    /// </summary>
    internal static unsafe Block8Item28* InitAarFromEp(Block8Item28* a, EpHandle* _Ptr)
    {
        *((EpHandle**)a) = _Ptr;
        return a;
    }
    internal static unsafe yj* ReturnYjPointer(yj* _Val) { return _Val; }
    /// <summary>
    /// Copies the acm pointer held in *a into *_Ptr; only these two slots are touched.
    /// </summary>
    internal static unsafe void CopyAcmPointer(aco* __unnamed000, acm** _Ptr, acm** a)
    {
        *((acm**)_Ptr) = *((acm**)a);
    }
    internal static unsafe yj* ReturnYjArg(yj* _Arg) { return _Arg; }
    internal static unsafe wl* ReturnWlArg(wl* _Arg) { return _Arg; }
    internal static unsafe Block8Item29* InitAanFromEr(Block8Item29* a, TriangleEdgeBuffer* _Ptr)
    {
        *((TriangleEdgeBuffer**)a) = _Ptr;
        return a;
    }
    internal static unsafe Block8Item26* InitAamFromInt(Block8Item26* a, int* _Ptr)
    {
        *((int**)a) = _Ptr;
        return a;
    }
    internal static unsafe aep* InsertYeNode(xl* a, aep* b, ye* _Val, wh _Pnode)
    {
        // Passes a, the result slot b, the value and a copy of the wh position to scb, then
        // returns b.
        scb(a, b, _Val, _Pnode);
        return b;
    }
    internal static unsafe Block8Item30* InitAaiFromEs(Block8Item30* a, TriangleFaceBuffer* _Ptr)
    {
        *((TriangleFaceBuffer**)a) = _Ptr;
        return a;
    }
    internal static unsafe Block8Item31* InitAagFromEq(Block8Item31* a, TriangleVertexBuffer* _Ptr)
    {
        *((TriangleVertexBuffer**)a) = _Ptr;
        return a;
    }
    internal static unsafe Block8Item11* InitAaeFromConnectedMesh(Block8Item11* a, ConnectedMeshInternal* _Ptr)
    {
        *((ConnectedMeshInternal**)a) = _Ptr;
        return a;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LessIntPointers(kw* a, int* _Left, int* _Right)
    {
        // Strict less-than on the pointed-to ints, so equal values give false: 3 and 5 return
        // true, 5 and 5 return false.
        return *_Left < *_Right;
    }
    /// <summary>
    /// Reads the zz pointer stored at the start of a and passes it to scw together with a viewed as
    /// zx and b. The node scw returns is the result.
    /// </summary>
    internal static unsafe zz* CreateZzNodeFromXv(xv* a, aeq* b) => scw(((zx*)a), *((zz**)a), b);
    internal static unsafe double ComputeRandomDouble(zj* _Gx)
    {
        double _0, _1;
        // _2 is the number of 2^32-wide draws needed to cover 53 bits: 53 divided by log2 of
        // 4294967296, rounded up. A log2 result of 32 gives ceil(1.65625) = 2.
        int _2 = (int)System.Math.Ceiling(53d / log2(4.294967296E+09d));
        int _3;
        // The do-while below takes at least one draw, even if the division rounds to zero or
        // below.
        if ((_2 < 1))
        {
            _3 = 1;
        }

        else
        {
            _3 = _2;
        }

        // _1 accumulates the weighted draws, and _0 is the weight of the next draw, starting at 1.
        _1 = 0.0d;
        _0 = 1.0d;
        int _4 = _3;
        do
        {
            // Each draw from ryw is scaled by the current weight and added, so with two draws r0
            // and r1 the sum is r0 + r1 * 4294967296.
            _1 = _0 * (ryw((zr*)_Gx) - 0.0d) + _1;
            // The weight grows by a factor of 2^32 per draw and ends at 2^64 after two draws.
            _0 = _0 * 4.294967296E+09d;
            _4 = _4 - (int)1;
        } while ((_4 != 0));

        // Dividing by the final weight scales the accumulated sum down by the full width of the
        // draws; two draws give (r0 + r1 * 2^32) / 2^64.
        return _1 / _0;
    }
    internal static uint ZeroUint() => 0;
    internal static uint MaxUint() => 4294967295;
    /// <summary>
    /// Copies the EtAllocator pointer held in *b into the first field of a. The
    /// _Zero_then_variadic_args_t argument only selects this overload.
    /// </summary>
    internal static unsafe abp* InitAbpFromKj(abp* a, _Zero_then_variadic_args_t __unnamed001, EtAllocator** b)
    {
        *((EtAllocator**)a) = *((EtAllocator**)b);
        return a;
    }
    internal static unsafe void NoOpZtAbc(zt* __unnamed000, abc** _Ptr) { return; }
    /// <summary>
    /// Returns the old content of *_Val after replacing it with *_New_val. If *_Val held p and
    /// *_New_val held q, *_Val becomes q and p is returned.
    /// </summary>
    internal static unsafe zz* ExchangeZzPointer(zz** _Val, zz** _New_val)
    {
        zz* _0 = *((zz**)_Val);
        *((zz**)_Val) = *((zz**)_New_val);
        return _0;
    }
    internal static unsafe void DeallocateZzNode(zx* _Al, zz* _Ptr)
    {
        // Frees the node with a size of 40 bytes, the same size DeallocateXvNode passes for zz
        // nodes.
        delete(_Ptr, 40);
    }
    internal static unsafe void NoOpZxZzPointer(zx* __unnamed000, zz** _Ptr) { return; }
    internal static unsafe void NoOpKuRange(IteratorAssignHolder* _First, IteratorAssignHolder* _Last) { return; }
    internal static unsafe IteratorAssignHolder* ReturnKuIterator(IteratorAssignHolder* _It) { return _It; }
    internal static unsafe vm* ReturnVmArg(vm* _Arg) { return _Arg; }
    internal static unsafe ye* ReturnYeArg(ye* _Val) { return _Val; }
    internal static unsafe void NoOpAcoYj(aco* __unnamed000, yj* _Ptr) { return; }
    internal static unsafe vWithId* ReturnVWithIdValue(vWithId* _Val) { return _Val; }
    internal static unsafe void NoOpAcyVWithId(acy* __unnamed000, vWithId* _Ptr) { return; }
    internal static unsafe abc** ReturnAbcPointerPointer(abc** _Arg) { return _Arg; }
    internal static unsafe zz** ReturnZzPointerPointer(zz** _Arg) { return _Arg; }
    internal static unsafe wm* ReturnWmArg(wm* _Arg) { return _Arg; }
    internal static unsafe vn* ReturnVnArg(vn* _Arg) { return _Arg; }
    internal static unsafe vWithId* ReturnVWithIdArg(vWithId* _Arg) { return _Arg; }
    internal static unsafe MeshVector* ReturnMeshVectorArg2(MeshVector* _Arg) { return _Arg; }
    internal static unsafe wh* ReturnWhArg2(wh* _Arg) { return _Arg; }
    internal static unsafe wi* ReturnWiArg2(wi* _Arg) { return _Arg; }
    internal static unsafe EdgeWithSplitPoint* ReturnEdgeWithSplitPointPointer(EdgeWithSplitPoint* _Ptr) { return _Ptr; }
    internal static unsafe EdgeWithSplitPoint* AdvanceEdgeWithSplitPointPointer(EdgeWithSplitPoint* _Src, long __unnamed001) { return _Src; }
    internal static unsafe EdgeWithSplitPoint* ReturnEdgeWithSplitPointArg(EdgeWithSplitPoint* _Arg) { return _Arg; }
    internal static unsafe void SetEdgeWithSplitPointIterator(EdgeWithSplitPoint** _It, EdgeWithSplitPoint* _UIt)
    {
        *((EdgeWithSplitPoint**)_It) = _UIt;
    }
    internal static unsafe int** ReturnIntPointerPointer(int** _Ptr) { return _Ptr; }
    internal static unsafe int** AdvanceIntPointerPointer(int** _Src, long __unnamed001) { return _Src; }
    internal static unsafe void SetIntPointerIterator(int*** _It, int** _UIt)
    {
        *_It = _UIt;
    }
    internal static unsafe ConnectedMeshInternal** ReturnConnectedMeshPointerPointer(ConnectedMeshInternal** _Ptr) { return _Ptr; }
    internal static unsafe ConnectedMeshInternal** AdvanceConnectedMeshPointerPointer(ConnectedMeshInternal** _Src, long __unnamed001) { return _Src; }
    internal static unsafe void SetConnectedMeshPointerIterator(ConnectedMeshInternal*** _It, ConnectedMeshInternal** _UIt)
    {
        *_It = _UIt;
    }
    internal static unsafe acm* ExchangeAcmPointer(acm** _Val, void** _New_val)
    {
        // Same exchange as ExchangeZzPointer, but the replacement is read and written as a void
        // pointer; the previous acm pointer is returned.
        acm* _0 = *((acm**)_Val);
        *((void**)_Val) = *_New_val;
        return _0;
    }
    internal static unsafe IntAllocator* ReturnGfArg(IntAllocator* _Arg) { return _Arg; }
    /// <summary>
    /// Divides by the 24-byte element size, so positions 48 bytes apart give 2.
    /// </summary>
    internal static unsafe long CountEtPointers(EtElement** _First, EtElement** _Last) { return (long)(*((byte**)_Last) - *((byte**)_First)) / (long)24; }
    /// <summary>
    /// Shifting by 4 divides by the 16-byte IndexPosition size, so 64 bytes give 4.
    /// </summary>
    internal static unsafe long CountIndexPositions(IndexPosition** _First, IndexPosition** _Last) { return (long)(*((byte**)_Last) - *((byte**)_First)) >> (int)4; }
    internal static unsafe long CountVertexWithIndex(VertexWithIndex** _First, VertexWithIndex** _Last) { return (long)(*((byte**)_Last) - *((byte**)_First)) >> (int)4; }
    /// <summary>
    /// Divides by 52, the same element size GetAllocationSize52 uses, so 104 bytes give 2.
    /// </summary>
    internal static unsafe long CountPolygonWithNeighbors(PolygonWithNeighbors** _First, PolygonWithNeighbors** _Last) { return (long)(*((byte**)_Last) - *((byte**)_First)) / (long)52; }
    internal static unsafe void NoOpAgc(agc* a) { return; }
    internal static unsafe void NoOpAgd(agd* a) { return; }
    internal static unsafe void NoOpAge(age* a) { return; }
    internal static unsafe void NoOpAgf(agf* a) { return; }
    internal static unsafe void NoOpAgg(agg* a) { return; }
    internal static unsafe void NoOpAgi(agi* a) { return; }
    internal static unsafe ulong MaxCountXt(xt* a) => 576460752303423487;
    internal static unsafe xu* ResetXu(xu* a)
    {
        // Calls rzx on the object viewed as abu and returns the same pointer; ResetZv2 does the
        // same for zv.
        rzx((abu*)a);
        return a;
    }
    internal static unsafe void DeallocateXvNode(xv* a, zz* _Newnode)
    {
        // Releases a 40-byte zz node, matching the size used by DeallocateZzNode.
        delete(_Newnode, 40);
    }
    internal static unsafe ulong MaxCountYf(yf* a) => 230584300921369395;
    /// <summary>
    /// Clears the first pointer field to null and returns a for chaining.
    /// </summary>
    internal static unsafe wl* ZeroWl(wl* a)
    {
        *((int**)a) = null;
        return a;
    }
    internal static unsafe void NoOpXjNodeTag(xj* a, _Not_a_node_tag __unnamed001) { return; }
    internal static unsafe ulong MaxCountWu(wu* a) => 576460752303423487;
    internal static unsafe zt* CastXtToZt2(xt* a) => ((zt*)a);
    internal static unsafe zv* ResetZv2(zv* a)
    {
        rzx((abu*)a);
        return a;
    }
    /// <summary>
    /// Returns the zz** stored in a's first field, not a's own address. ReturnZzPointerPlus8 and
    /// ReturnZzPointerPlus16 instead offset into the object that this stored pointer refers to.
    /// </summary>
    internal static unsafe zz** ReturnZzPointerFromZw(zw* a) { return *((zz***)a); }
    internal static unsafe ulong MaxCountAcf(acf* _0) => 230584300921369395;
    internal static unsafe acf* CastYfToAcf(yf* a) => ((acf*)a);
    internal static unsafe wd* ZeroWd(wd* a)
    {
        *((int**)a) = null;
        return a;
    }
    /// <summary>
    /// Copies the first pointer-sized field of the wt iterator into a and returns a.
    /// </summary>
    internal static unsafe wd* InitWdFromWt(wd* a, wt* _It)
    {
        *((void**)a) = *((void**)_It);
        return a;
    }
    /// <summary>
    /// Reads the first four bytes of a as a float.
    /// </summary>
    internal static unsafe float ReadXkFloat(xk* a) { return *((float*)a); }
    internal static unsafe ulong MaxCountZt(zt* _0) => 576460752303423487;
    internal static unsafe zt* CastWuToZt(wu* a) => ((zt*)a);
    /// <summary>
    /// Loads the pointer stored at a and returns the address 16 bytes past it as an int pointer.
    /// The int read through the result therefore sits at byte offset 16 of the pointed-to object.
    /// </summary>
    internal static unsafe int* ReturnIntPointerFromLy(NodeProxy* a) { return (int*)(*((byte**)a) + (int)16); }
    internal static unsafe acf* CastAdsToAcf(ads* a) => ((acf*)a);
    internal static unsafe wd* CopyWtToWd(wt* a, wd* b)
    {
        *((wt**)b) = *((wt**)a);
        return b;
    }
    internal static unsafe float* CastXkToFloatPointer2(xk* a) => ((float*)a);
    internal static unsafe zt* CastAbrToZt(abr* a) => ((zt*)a);
    internal static unsafe void NoOpYkAcm(yk* a, acm* _Ptr)
    {
    }
    internal static unsafe float* CastAapToFloatPointer(aap* a) => ((float*)a);
    internal static unsafe wl** CastYiToWlPointerPointer(yi* a) => ((wl**)a);
    internal static unsafe void MoveWlRangeYi(yi* a, wl* _First, wl* _Last, wl* _Dest)
    {
        // Forwards the wl range to sep with the yi container reinterpreted as acl.
        sep(_First, _Last, _Dest, ((acl*)a));
    }
    internal static unsafe float* CastAeeToFloatPointer(aee* a) => ((float*)a);
    internal static unsafe Block24Item112* CastYiToAck(yi* a) => ((Block24Item112*)a);
    internal static unsafe void MoveWlRangeYiAllocator(yi* a, wl* _First, wl* _Last, wl* _Dest, AllocTag __unnamed004)
    {
        sep(_First, _Last, _Dest, ((acl*)a));
    }
    internal static unsafe Block24Item112* CastAdtToAck(adt* a) => ((Block24Item112*)a);
    /// <summary>
    /// Searches through siy, passing a as the zt container, the zt pointer held in a's first field,
    /// and the address of the int key.
    /// </summary>
    internal static unsafe abc* FindWuInt(wu* a, _Not_a_node_tag __unnamed001, int* _Val) { return siy((zt*)a, *((zt**)a), _Val); }
    internal static unsafe void NoOpWiRange(wi* _First, wi* _Last) { return; }
    internal static unsafe wi* ReturnWiIterator(wi* _It) { return _It; }
    internal static unsafe acq* InitAcqFromEp(acq* a, _Zero_then_variadic_args_t __unnamed001, EpHandle** b)
    {
        *((EpHandle**)a) = *((EpHandle**)b);
        return a;
    }
    internal static unsafe acm** ReturnAcmPointerPointerArg(acm** _Arg) { return _Arg; }
    internal static unsafe yj* ReturnYjArg2(yj* _Arg) { return _Arg; }
    internal static unsafe ws* AssignWsFromPlist(xk* a, ws* b, ws _Plist)
    {
        // Converts _Plist to wt, passes it with a and b to sfb, and returns b.
        wt _0 = _Plist;
        sfb(a, b, _0);
        return b;
    }
    internal static unsafe acj* InitAcjFromEr(acj* a, _Zero_then_variadic_args_t __unnamed001, TriangleEdgeBuffer** b)
    {
        *((TriangleEdgeBuffer**)a) = *((TriangleEdgeBuffer**)b);
        return a;
    }
    internal static unsafe ach* InitAchFromIntPointer(ach* a, _Zero_then_variadic_args_t __unnamed001, int** b)
    {
        *((int**)a) = *((int**)b);
        return a;
    }
    internal static unsafe void InsertYeIntoAcf(acf* __unnamed000, ye* _Ptr, xi* a)
    {
        // Hands _Ptr and a to sfh; the acf argument does not reach sfh.
        sfh(_Ptr, a);
    }
    internal static unsafe void CopyAcdPointer(acf* __unnamed000, acd** _Ptr, acd** a)
    {
        *((acd**)_Ptr) = *((acd**)a);
    }
    internal static unsafe ye* ReturnYeArg2(ye* _Arg) { return _Arg; }
    internal static unsafe aca* InitAcaFromEs(aca* a, _Zero_then_variadic_args_t __unnamed001, TriangleFaceBuffer** b)
    {
        *((TriangleFaceBuffer**)a) = *((TriangleFaceBuffer**)b);
        return a;
    }
    internal static unsafe abz* InitAbzFromEq(abz* a, _Zero_then_variadic_args_t __unnamed001, TriangleVertexBuffer** b)
    {
        *((TriangleVertexBuffer**)a) = *((TriangleVertexBuffer**)b);
        return a;
    }
    internal static unsafe abx* InitAbxFromConnectedMesh(abx* a, _Zero_then_variadic_args_t __unnamed001, ConnectedMeshInternal** b)
    {
        *((ConnectedMeshInternal**)a) = *((ConnectedMeshInternal**)b);
        return a;
    }
    internal static unsafe VertexWithIndex* ReturnVertexWithIndexArg(VertexWithIndex* _Arg) { return _Arg; }
    internal static unsafe IndexPosition* ReturnIndexPositionArg(IndexPosition* _Arg) { return _Arg; }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LessIntPointers2(kw* a, int* _Left, int* _Right)
    {
        return *_Left < *_Right;
    }
    internal static unsafe abc* FindXtInt(xt* a, _Not_a_node_tag __unnamed001, int* _Val) { return siy((zt*)a, *((zt**)a), _Val); }
    internal static unsafe EtAllocator** ReturnKjPointerPointer(EtAllocator** _Arg) { return _Arg; }
    internal static unsafe void NoOpZxRk(zx* __unnamed000, RkValue* _Ptr) { return; }
    internal static unsafe NodeTagResult* InsertOiNode(FloatCursor* a, NodeTagResult* b, int* _Val, IteratorAssignHolder _Pnode)
    {
        // Calls shi with the cursor, the result slot, the value pointer and a copy of the
        // IteratorAssignHolder, then returns the result slot b.
        shi(a, b, _Val, _Pnode);
        return b;
    }
    internal static unsafe wh* ReturnWhArg3(wh* _Arg) { return _Arg; }
    internal static unsafe wi* ReturnWiArg3(wi* _Arg) { return _Arg; }
    internal static unsafe EdgeWithSplitPoint* ReturnEdgeWithSplitPointArg2(EdgeWithSplitPoint* _Arg) { return _Arg; }
    internal static unsafe IntAllocator* ReturnGfArg2(IntAllocator* _Arg) { return _Arg; }
    internal static unsafe EtElement* ReturnEtPointer2(EtElement* _Ptr) { return _Ptr; }
    internal static unsafe EtElement* AdvanceEtPointer(EtElement* _Src, long __unnamed001) { return _Src; }
    internal static unsafe EtElement* ReturnEtArg(EtElement* _Arg) { return _Arg; }
    internal static unsafe void SetEtIterator(EtElement** _It, EtElement* _UIt)
    {
        *((EtElement**)_It) = _UIt;
    }
    internal static unsafe IndexPosition* ReturnIndexPositionPointer(IndexPosition* _Ptr) { return _Ptr; }
    internal static unsafe IndexPosition* AdvanceIndexPositionPointer(IndexPosition* _Src, long __unnamed001) { return _Src; }
    internal static unsafe void SetIndexPositionIterator(IndexPosition** _It, IndexPosition* _UIt)
    {
        *((IndexPosition**)_It) = _UIt;
    }
    internal static unsafe VertexWithIndex* ReturnVertexWithIndexPointer(VertexWithIndex* _Ptr) { return _Ptr; }
    internal static unsafe VertexWithIndex* AdvanceVertexWithIndexPointer(VertexWithIndex* _Src, long __unnamed001) { return _Src; }
    internal static unsafe void SetVertexWithIndexIterator(VertexWithIndex** _It, VertexWithIndex* _UIt)
    {
        *((VertexWithIndex**)_It) = _UIt;
    }
    internal static unsafe PolygonWithNeighbors* ReturnPolygonWithNeighborsPointer(PolygonWithNeighbors* _Ptr) { return _Ptr; }
    internal static unsafe PolygonWithNeighbors* AdvancePolygonWithNeighborsPointer(PolygonWithNeighbors* _Src, long __unnamed001) { return _Src; }
    internal static unsafe PolygonWithNeighbors* ReturnPolygonWithNeighborsArg(PolygonWithNeighbors* _Arg) { return _Arg; }
    internal static unsafe void SetPolygonWithNeighborsIterator(PolygonWithNeighbors** _It, PolygonWithNeighbors* _UIt)
    {
        *((PolygonWithNeighbors**)_It) = _UIt;
    }
    internal static unsafe acd* ExchangeAcdPointer(acd** _Val, void** _New_val)
    {
        // Returns the previous acd pointer and stores in its place the replacement read through
        // _New_val.
        acd* _0 = *((acd**)_Val);
        *((void**)_Val) = *_New_val;
        return _0;
    }
    /// <summary>
    /// Counts 8-byte pointer slots, so stored positions 40 bytes apart give 5.
    /// </summary>
    internal static unsafe long CountWlPointers(wl** _First, wl** _Last) { return (long)(*((byte**)_Last) - *((byte**)_First)) >> (int)3; }
    /// <summary>
    /// Offsets the pointer stored in a's first field by 16 bytes and returns the result as a zz**.
    /// ReturnZzPointerPlus8 uses an 8-byte offset into the same object.
    /// </summary>
    internal static unsafe zz** ReturnZzPointerPlus16(zw* a) { return (zz**)(*((byte**)a) + (int)16); }
    internal static unsafe zz** ReturnZzPointerPlus8(zw* a) { return (zz**)(*((byte**)a) + (int)8); }
    internal static unsafe ulong MaxCountXv(xv* a) => 461168601842738790;
    internal static unsafe ulong MaxCountZx(zx* _0) => 461168601842738790;
    internal static unsafe zx* CastXvToZx2(xv* a) => ((zx*)a);
    internal static unsafe zx* CastAbtToZx(abt* a) => ((zx*)a);
    /// <summary>
    /// Copies the pointer in a's first field into b's first field and returns b.
    /// </summary>
    internal static unsafe wl* CopyWsToWl(ws* a, wl* b)
    {
        *((wl**)b) = *((wl**)a);
        return b;
    }
    internal static unsafe wl* ReturnWlPointer(wl* _Ptr) { return _Ptr; }
    internal static unsafe IndexPosition* ReturnIndexPositionPointer2(IndexPosition* _Ptr) { return _Ptr; }
    internal static unsafe VertexWithIndex* ReturnVertexWithIndexPointer2(VertexWithIndex* _Ptr) { return _Ptr; }
    internal static unsafe PolygonWithNeighbors* ReturnPolygonWithNeighborsPointer2(PolygonWithNeighbors* _Ptr) { return _Ptr; }
    internal static unsafe PNTriangleControlPts* ReturnPNTriangleControlPtsPointer(PNTriangleControlPts* _Ptr) { return _Ptr; }
    /// <summary>
    /// Runs the same siy lookup as FindWuInt, without the tag parameter.
    /// </summary>
    internal static unsafe abc* FindWuInt2(wu* a, int* b) { return siy((zt*)a, *((zt**)a), b); }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LessIntPointers3(kw* a, int* _Left, int* _Right)
    {
        return *_Left < *_Right;
    }
    internal static unsafe vWithId* AdvanceVWithIdByDistance(vWithId* _Src, _Distance_unknown __unnamed001) => _Src;
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LessVWithIdPointers(kw* a, vWithId* _Left, vWithId* _Right)
    {
        // The ordering of the two vWithId values comes from pkc alone; the kw argument is not
        // passed on.
        return pkc(_Left, _Right);
    }
    internal static unsafe EpHandle** ReturnEpPointerPointer(EpHandle** _Arg) { return _Arg; }
    internal static unsafe ws* ReturnWsArg(ws* _Arg) { return _Arg; }
    internal static unsafe TriangleEdgeBuffer** ReturnErPointerPointer(TriangleEdgeBuffer** _Arg) { return _Arg; }
    internal static unsafe acd** ReturnAcdPointerPointer2(acd** _Arg) { return _Arg; }
    internal static unsafe ye* ReturnYeArg3(ye* _Arg) { return _Arg; }
    internal static unsafe TriangleFaceBuffer** ReturnEsPointerPointer(TriangleFaceBuffer** _Arg) { return _Arg; }
    internal static unsafe TriangleVertexBuffer** ReturnEqPointerPointer(TriangleVertexBuffer** _Arg) { return _Arg; }
}
