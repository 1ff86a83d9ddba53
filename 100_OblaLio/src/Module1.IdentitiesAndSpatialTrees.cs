/*
 * Small unsafe helpers that work directly on raw native memory layouts behind the mesh, Gauss-map,
 * KD-tree and random-point code, passing every piece of state in as a pointer. Most methods return
 * their argument unchanged, reinterpret one pointer type as another, or read and write the first
 * 8-byte field of a handle, where iterators, buffer starts and owning pointers are stored. The
 * owning-pointer helpers follow a fixed order: Release* nulls the field and hands the object back,
 * while Replace* and MoveAssign* store the new pointer before destroying the old one. The
 * allocation helpers turn an element count into a byte count, saturating on overflow, and pick an
 * allocator by size. A few float and double helpers clamp or take minimum, maximum, arccosine,
 * ceiling and base-2 logarithm, and the fork helpers hand native callbacks to _vcomp_fork.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns the same double pointer it receives. None of the identity helpers in this file
    /// change or read the memory they are given.
    /// </summary>
    internal static unsafe ConnectedMeshInternal** ConnectedMeshRefIdentity(ConnectedMeshInternal** _Arg)
    {
        return _Arg;
    }

    internal static unsafe VertexWithIndex** VertexRefIdentity(VertexWithIndex** _Arg)
    {
        return _Arg;
    }

    internal static unsafe IndexPosition** IndexPositionRefIdentity(IndexPosition** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Pointer arithmetic on an int* scales _Off by four bytes, so _Off = 3 moves the stored
    /// pointer 12 bytes forward and a negative _Off moves it back. The caller's pointer variable is
    /// updated in place.
    /// </summary>
    internal static unsafe void AdvanceIntPointer(int** _Where, long _Off)
    {
        *_Where += _Off;
    }

    /// <summary>
    /// Returns _Node unchanged. Neither owner nor the third argument is read.
    /// </summary>
    internal static unsafe NativeLayouts.zz* PassThroughNode(NativeLayouts.xv* owner, NativeLayouts.zz* _Node, NativeLayouts.RkValue* unused)
    {
        return _Node;
    }

    internal static unsafe NativeLayouts.xu* ReturnSameXu(NativeLayouts.xu* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeLayouts.xu* ReturnSameXuAlt(NativeLayouts.xu* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Uses the vector's address as the zt* argument and the pointer stored in its first 8 bytes as
    /// the second argument, then passes both with _Val to siy and returns what siy yields.
    /// </summary>
    internal static unsafe NativeLayouts.abc* CreateIteratorAtPosition(NativeLayouts.xt* vector, int* _Val)
    {
        return siy((NativeLayouts.zt*)vector, *(NativeLayouts.zt**)vector, _Val);
    }

    internal static unsafe NativeLayouts.wx* ReturnSameWx(NativeLayouts.wx* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeLayouts.wl* ReturnSameWl(NativeLayouts.wl* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeLayouts.EtElement* ReturnSameEt(NativeLayouts.EtElement* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The allocator argument is not read; the two element pointers go straight to mpb.
    /// </summary>
    internal static unsafe void CopyEtRange(NativeLayouts.yr* allocator, NativeLayouts.EtElement* _Ptr, NativeLayouts.EtElement* _Val)
    {
        mpb(_Ptr, _Val);
    }

    /// <summary>
    /// The allocator argument is ignored and the polygon pointer goes to phq. No memory is freed
    /// here.
    /// </summary>
    internal static unsafe void DestroyPolygon(NativeLayouts.zl* allocator, PolygonWithNeighbors* _Ptr)
    {
        phq(_Ptr);
    }

    internal static unsafe void DestroyPnTriangleControlPoints(NativeLayouts.zm* allocator, PNTriangleControlPts* _Ptr)
    {
        pgv(_Ptr);
    }

    internal static unsafe NativeLayouts.EtElement* ReturnSameEtAlt(NativeLayouts.EtElement* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Like CopyEtRange, except that it calls ymb instead of mpb.
    /// </summary>
    internal static unsafe void MoveEtRange(NativeLayouts.yr* allocator, NativeLayouts.EtElement* _Ptr, NativeLayouts.EtElement* _Val)
    {
        ymb(_Ptr, _Val);
    }

    internal static unsafe IndexPosition* IndexPositionIdentity(IndexPosition* _Arg)
    {
        return _Arg;
    }

    internal static unsafe VertexWithIndex* VertexWithIndexIdentity(VertexWithIndex* _Arg)
    {
        return _Arg;
    }

    internal static unsafe PolygonWithNeighbors* PolygonIdentity(PolygonWithNeighbors* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeLayouts.yj* ReturnSameYj(NativeLayouts.yj* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeLayouts.wl* ReturnSameWlPtr(NativeLayouts.wl* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe NativeLayouts.wl* OffsetWlSource(NativeLayouts.wl* _Src, long offset)
    {
        return _Src;
    }

    internal static unsafe void AssignWlIterator(NativeLayouts.wl** _It, NativeLayouts.wl* _UIt)
    {
        *_It = _UIt;
    }

    /// <summary>
    /// Returns the pointer held in *_Val before the call and stores the pointer read through
    /// _New_val in its place, so the caller gets the old value back in one step.
    /// </summary>
    internal static unsafe NativeLayouts.zz* ExchangeNodePointer(NativeLayouts.zz** _Val, void** _New_val)
    {
        NativeLayouts.zz* result = *_Val;
        *_Val = (NativeLayouts.zz*)(*_New_val);
        return result;
    }

    /// <summary>
    /// Returns a fixed constant whatever allocator is passed; the allocator is not read.
    /// </summary>
    internal static unsafe ulong MaxElementCountYo(NativeLayouts.yo* allocator)
    {
        return 0x7ffffffffffffff;
    }

    internal static unsafe ulong MaxElementCountAcy(NativeLayouts.acy* allocator)
    {
        return 0x7ffffffffffffff;
    }

    /// <summary>
    /// Reinterprets the same address as a different layout type; no data is converted or copied.
    /// </summary>
    internal static unsafe NativeLayouts.acy* CastToAcy(NativeLayouts.yo* source)
    {
        return (NativeLayouts.acy*)source;
    }

    /// <summary>
    /// Only the first argument is returned; _Al is not read.
    /// </summary>
    internal static unsafe NativeLayouts.zt* ReturnFirstZt(NativeLayouts.zt* first, NativeLayouts.zt* _Al)
    {
        return first;
    }

    internal static unsafe NativeLayouts.IntAllocator* ReturnFirstGf(NativeLayouts.IntAllocator* first, NativeLayouts.IntAllocator* _Al)
    {
        return first;
    }

    internal static unsafe NativeLayouts.acy* CastAdwToAcy(NativeLayouts.adw* source)
    {
        return (NativeLayouts.acy*)source;
    }

    /// <summary>
    /// Sorts the three ints in place into ascending order using plain &lt; comparisons; _Pred is
    /// not used. Trace with 3, 2, 1: the first step gives 2, 3, 1; then last (1) &lt; mid (3) gives
    /// 2, 1, 3; then 1 &lt; first (2) gives 1, 2, 3. Because the comparisons are strict, equal
    /// values are never swapped.
    /// </summary>
    internal static unsafe void MedianOfThreeSort(int* _First, int* _Mid, int* _Last, NativeLayouts.kw _Pred)
    {
        int mid = *_Mid;
        int first = *_First;
        // Step one orders the first pair, so *_First <= *_Mid afterward.
        if (mid < first)
        {
            int firstSwap = mid;
            *_Mid = first;
            *_First = firstSwap;
        }
        int last = *_Last;
        // When the last value is smaller than the current middle, the larger middle value moves to
        // the end. The smaller value then becomes the middle, but it may still be below *_First.
        if (last < *_Mid)
        {
            int lastSwap = last;
            *_Last = *_Mid;
            *_Mid = lastSwap;
            first = *_First;
            // After the second swap, the value now in the middle has to be checked against the
            // first once more. Without this check, input 3, 2, 1 would end as 2, 1, 3.
            if (lastSwap < first)
            {
                *_Mid = first;
                *_First = lastSwap;
            }
        }
    }

    internal static unsafe aj.__l2.vWithId** ReturnVWithIdRef(aj.__l2.vWithId** _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeLayouts.wl* ReturnSameWlAlt(NativeLayouts.wl* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the pointer held at *_Val into *_Ptr. The allocator is not read.
    /// </summary>
    internal static unsafe void AssignAcwPointer(NativeLayouts.acy* allocator, NativeLayouts.acw** _Ptr, NativeLayouts.acw** _Val)
    {
        *_Ptr = *_Val;
    }

    /// <summary>
    /// The same exchange as ExchangeNodePointer, for acw pointers: the old value is returned and
    /// the new one stored.
    /// </summary>
    internal static unsafe NativeLayouts.acw* ExchangeAcwPointer(NativeLayouts.acw** _Val, void** _New_val)
    {
        NativeLayouts.acw* result = *_Val;
        *_Val = (NativeLayouts.acw*)(*_New_val);
        return result;
    }

    /// <summary>
    /// Returns _Al; the owner is ignored.
    /// </summary>
    internal static unsafe NativeLayouts.zy* ReturnZyFromWu(NativeLayouts.wu* owner, NativeLayouts.zy* _Al)
    {
        return _Al;
    }

    /// <summary>
    /// Copies one int from *_Val to *_Ptr; the allocator is not read.
    /// </summary>
    internal static unsafe void AssignIntThroughPointer(NativeLayouts.zt* allocator, int* _Ptr, int* _Val)
    {
        *_Ptr = *_Val;
    }

    internal static unsafe NativeLayouts.acw** ReturnAcwRef(NativeLayouts.acw** _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeLayouts.zt* ReturnSameZt(NativeLayouts.zt* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Exchange helper for abc pointers: it returns the previous *_Val and stores *_New_val.
    /// </summary>
    internal static unsafe NativeLayouts.abc* ExchangeAbcPointer(NativeLayouts.abc** _Val, void** _New_val)
    {
        NativeLayouts.abc* result = *_Val;
        *_Val = (NativeLayouts.abc*)(*_New_val);
        return result;
    }

    internal static unsafe NativeLayouts.zy* ReturnSameZy(NativeLayouts.zy* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The copy and allocation tags are not read, so this does exactly what CreateIteratorFromWu
    /// does. It calls skj with the vector's address, the int pointer stored in its first field, and
    /// _Val.
    /// </summary>
    internal static unsafe NativeLayouts.abc* CreateIteratorCopyTagged(NativeLayouts.wu* vector, int* _Val, NativeLayouts.wu._Copy_tag copyTag, NativeLayouts.AllocTag allocTag)
    {
        return skj((NativeLayouts.zt*)vector, *(int**)vector, _Val);
    }

    internal static unsafe NativeLayouts.abc* CreateIteratorFromWu(NativeLayouts.wu* vector, int* _Val)
    {
        return skj((NativeLayouts.zt*)vector, *(int**)vector, _Val);
    }

    internal static unsafe void AssignIntViaZt(NativeLayouts.zt* allocator, int* _Ptr, int* _Val)
    {
        *_Ptr = *_Val;
    }

    /// <summary>
    /// Calls the C runtime acosf, which returns an angle in radians. Input outside [-1, 1] gives
    /// NaN.
    /// </summary>
    internal static float ArcCosine(float _Xx)
    {
        return acosf(_Xx);
    }

    /// <summary>
    /// Takes the smaller of the first two, then compares that with the third. For 4, 1, 2 this
    /// gives 1, then 1 again.
    /// </summary>
    internal static float MinOfThree(float first, float second, float third)
    {
        float smaller = (first < second) ? first : second;
        return (smaller < third) ? smaller : third;
    }

    /// <summary>
    /// The same pattern as MinOfThree with &gt; instead. For 4, 1, 7 it keeps 4, then returns 7.
    /// </summary>
    internal static float MaxOfThree(float first, float second, float third)
    {
        float larger = (first > second) ? first : second;
        return (larger > third) ? larger : third;
    }

    /// <summary>
    /// Forks hux through _vcomp_fork. The second argument (1) matches the single trailing argument,
    /// the mesh pointer, which the unmanaged Cdecl callback receives after its two int* parameters.
    /// </summary>
    internal static unsafe void ForkConnectedMeshTaskA(ConnectedMeshInternal* _Arg1)
    {
        ConnectedMeshInternal* arg = _Arg1;
        _vcomp_fork(1, 1, (void*)(delegate* unmanaged[Cdecl]<int*, int*, ConnectedMeshInternal*, void>)(&hux), (ConnectedMeshInternal*)(IntPtr)arg);
    }

    /// <summary>
    /// Identical to ForkConnectedMeshTaskA except that huy is the callback.
    /// </summary>
    internal static unsafe void ForkConnectedMeshTaskB(ConnectedMeshInternal* _Arg1)
    {
        ConnectedMeshInternal* arg = _Arg1;
        _vcomp_fork(1, 1, (void*)(delegate* unmanaged[Cdecl]<int*, int*, ConnectedMeshInternal*, void>)(&huy), (ConnectedMeshInternal*)(IntPtr)arg);
    }

    /// <summary>
    /// Issues two forks one after the other on the same mesh pointer, huv first and then huu.
    /// Swapping the two calls changes the order in which the callbacks are started.
    /// </summary>
    internal static unsafe void ForkConnectedMeshTasksPair(ConnectedMeshInternal* _Arg1)
    {
        ConnectedMeshInternal* arg = _Arg1;
        _vcomp_fork(1, 1, (void*)(delegate* unmanaged[Cdecl]<int*, int*, ConnectedMeshInternal*, void>)(&huv), (ConnectedMeshInternal*)(IntPtr)arg);
        _vcomp_fork(1, 1, (void*)(delegate* unmanaged[Cdecl]<int*, int*, ConnectedMeshInternal*, void>)(&huu), (ConnectedMeshInternal*)(IntPtr)arg);
    }

    /// <summary>
    /// Subtraction binds tighter than &gt;&gt; in C#, so this computes (the pointer in _Op1 minus
    /// the pointer in _Op2) / 4 with an arithmetic shift, which is a count of 4-byte ints. A
    /// 40-byte gap gives 10; a negative gap gives a negative count.
    /// </summary>
    internal static unsafe long DistanceKqNr(NativeLayouts.Block8Item74* _Op1, NativeLayouts.Block8Item54* _Op2)
    {
        return *(long*)_Op1 - *(long*)_Op2 >> 2;
    }

    /// <summary>
    /// Writes a null pointer into the first 8 bytes and returns the same address.
    /// </summary>
    internal static unsafe NativeLayouts.Block8Item74* ZeroKq(NativeLayouts.Block8Item74* _Arg)
    {
        *(int**)_Arg = null;
        return _Arg;
    }

    /// <summary>
    /// The same int-count distance as DistanceKqNr, here with both operands of the same type.
    /// </summary>
    internal static unsafe long DistanceNrNr(NativeLayouts.Block8Item54* _Op1, NativeLayouts.Block8Item54* _Op2)
    {
        return *(long*)_Op1 - *(long*)_Op2 >> 2;
    }

    internal static unsafe NativeLayouts.Block8Item54* ZeroNr(NativeLayouts.Block8Item54* _Arg)
    {
        *(int**)_Arg = null;
        return _Arg;
    }

    /// <summary>
    /// Does nothing; both arguments are ignored.
    /// </summary>
    internal static unsafe void NoOpNrAssign(NativeLayouts.Block8Item54* _Param_0, NativeLayouts.Block8Item54* _Param_1)
    {
    }

    /// <summary>
    /// Builds a default ahl predicate and passes it with the range and its begin and end values to
    /// slp. The range pointer is returned so calls can be chained.
    /// </summary>
    internal static unsafe NativeLayouts.Block8Item74* SortKqRange(NativeLayouts.Block8Item74* _Range, NativeLayouts.Block8Item74 _Begin, NativeLayouts.Block8Item74 _End)
    {
        NativeLayouts.ahl predicate = default(NativeLayouts.ahl);
        slp(_Range, _Begin, _End, predicate);
        return _Range;
    }

    /// <summary>
    /// Compares the two ints by value; the predicate object is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IntsEqual(NativeLayouts.ahl* _Param_0, int* _Left, int* _Right)
    {
        return *_Left == *_Right;
    }

    /// <summary>
    /// Stores the int pointer read through _UIt into the first field of _It.
    /// </summary>
    internal static unsafe void AssignKqFromPointer(NativeLayouts.Block8Item74* _It, int** _UIt)
    {
        *(int**)_It = *_UIt;
    }

    /// <summary>
    /// Stores the raw address _UIt itself, not the int it points to, as the 64-bit value in the
    /// first field.
    /// </summary>
    internal static unsafe void AssignNrFromPointer(NativeLayouts.Block8Item54* _It, int* _UIt)
    {
        *(long*)_It = (long)_UIt;
    }

    internal static unsafe int* ReturnSameIntPtr(int* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Returns a when x &lt; a, b when x &gt; b, and x otherwise; for example x = 5, a = 0, b = 3
    /// gives 3. Both checks are negated comparisons, so a NaN x fails both and is returned
    /// unchanged. If a &gt; b, a is checked first and wins whenever x &lt; a.
    /// </summary>
    internal static float ClampFloat(float x, float a, float b)
    {
        return (!(x < a)) ? ((!(x > b)) ? x : b) : a;
    }

    /// <summary>
    /// Clears the first pointer field of the container base and returns it.
    /// </summary>
    internal static unsafe NativeLayouts._Container_base12* ZeroContainerBase(NativeLayouts._Container_base12* _Arg)
    {
        *(void**)_Arg = null;
        return _Arg;
    }

    internal static unsafe void NoOpIteratorBase(NativeLayouts._Iterator_base12* _Container_base)
    {
    }

    internal static unsafe void NoOpContainerBase(NativeLayouts._Container_base12* _Param_0)
    {
    }

    internal static unsafe NativeLayouts.PointerCopyHolder* ReturnSameEf(NativeLayouts.PointerCopyHolder* _Arg)
    {
        return _Arg;
    }

    internal static float CeilingFloat(float _Xx)
    {
        return ceilf(_Xx);
    }

    /// <summary>
    /// Calls the C runtime log2f: 8 gives 3, 0 gives negative infinity and negative input gives
    /// NaN.
    /// </summary>
    internal static float Log2Float(float _Xx)
    {
        return log2f(_Xx);
    }

    internal static unsafe void NoOpRefCountBase(NativeLayouts._Ref_count_base* refCount)
    {
    }

    /// <summary>
    /// Returns null for every type query; neither argument is read.
    /// </summary>
    internal static unsafe void* NullRefCountBase(NativeLayouts._Ref_count_base* refCount, type_info* typeInfo)
    {
        return null;
    }

    /// <summary>
    /// Copies the GaussMapHierarchy pointer held at *_Ptr into the first field of _Arg and returns
    /// _Arg.
    /// </summary>
    internal static unsafe ac.__l2.ahm* AssignGaussMapHierarchyRef(ac.__l2.ahm* _Arg, GaussMapHierarchy** _Ptr)
    {
        *(GaussMapHierarchy**)_Arg = *_Ptr;
        return _Arg;
    }

    /// <summary>
    /// Reinterprets the aim container as an ain and passes it, with the node reference, to snu.
    /// </summary>
    internal static unsafe void InsertGaussMapNode(NativeLayouts.aim* container, GaussMapHierarchy.Node** _Right)
    {
        snu((NativeLayouts.ain*)container, _Right);
    }

    /// <summary>
    /// Reinterprets the container as an ain and calls FreeAinProxy, which also deletes that
    /// container's proxy block.
    /// </summary>
    internal static unsafe void ReleaseGaussMapNodes(NativeLayouts.aim* container)
    {
        FreeAinProxy((NativeLayouts.ain*)container);
    }

    /// <summary>
    /// Reinterprets the AABB address as a MeshPosition pointer; nothing is copied or converted.
    /// </summary>
    internal static unsafe MeshPosition* AabbAsMeshPosition(AABB* _Arg)
    {
        return (MeshPosition*)_Arg;
    }

    /// <summary>
    /// The first field of _This holds the KDTree pointer, which is passed with index to soc.
    /// </summary>
    internal static unsafe void InitKdTreeIterator(av.__l2.ahq* _This, ulong index)
    {
        soc(*(KDTree**)_This, index);
    }

    /// <summary>
    /// Stores the tree pointer in the first field of the iterator-like record and returns the
    /// record.
    /// </summary>
    internal static unsafe av.__l2.ahq* SetKdTreeIteratorOwner(av.__l2.ahq* _Arg, KDTree* _Ptr)
    {
        *(KDTree**)_Arg = _Ptr;
        return _Arg;
    }

    internal static unsafe void ClearKdTree(KDTree* tree)
    {
        soe(tree);
    }

    /// <summary>
    /// Forks jmb with two trailing arguments, which is why the second argument is 2. They are
    /// passed as the region container and then this, in the same order as the callback's parameters
    /// after its two int* arguments.
    /// </summary>
    internal static unsafe void DistributeRandomPointsParallel(RandomPointDistribution* _This, NativeLayouts.LatticeEdgeListContainer* triangleIndicesRegions)
    {
        _vcomp_fork(1, 2, (void*)(delegate* unmanaged[Cdecl]<int*, int*, NativeLayouts.LatticeEdgeListContainer*, RandomPointDistribution*, void>)(&jmb), triangleIndicesRegions, (RandomPointDistribution*)(IntPtr)_This);
    }

    internal static unsafe an.__l2.ais* AssignAisFromEp(an.__l2.ais* _Arg, NativeLayouts.EpHandle* _Ptr)
    {
        *(NativeLayouts.EpHandle**)_Arg = _Ptr;
        return _Arg;
    }

    internal static unsafe an.__l10.aix* AssignAixFromEp(an.__l10.aix* _Arg, NativeLayouts.EpHandle* _Ptr)
    {
        *(NativeLayouts.EpHandle**)_Arg = _Ptr;
        return _Arg;
    }

    internal static unsafe ar.__l2.ahu* SetSupportIteratorOwner(ar.__l2.ahu* _Arg, Support* _Ptr)
    {
        *(Support**)_Arg = _Ptr;
        return _Arg;
    }

    internal static unsafe ao.__l2.ahy* SetSupportOwner(ao.__l2.ahy* _Arg, Support* _Ptr)
    {
        *(Support**)_Arg = _Ptr;
        return _Arg;
    }

    /// <summary>
    /// Clamps to [0, 1]: -0.2 gives 0.0, 1.7 gives 1.0 and 0.4 is returned unchanged. NaN fails
    /// both comparisons and is passed through.
    /// </summary>
    internal static double clamp(double n)
    {
        if (n < 0.0)
        {
            return 0.0;
        }
        if (n > 1.0)
        {
            return 1.0;
        }
        return n;
    }

    /// <summary>
    /// Passes the block to suc and returns nothing.
    /// </summary>
    internal static unsafe void ClearAje(NativeLayouts.ElementBlock* _Op1)
    {
        suc(_Op1);
    }

    /// <summary>
    /// Two iterators are equal when the first 8 bytes of each, the stored position pointer, are the
    /// same.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(NativeLayouts.IteratorHandle* _Op1, NativeLayouts.IteratorHandle* _Op2)
    {
        return *(long*)_Op1 == *(long*)_Op2;
    }

    internal static unsafe void ClearAjf(NativeLayouts.TreeAnchor* _Op1)
    {
        FreeAjfStorage(_Op1);
    }

    /// <summary>
    /// Passes the bucket table, position and key to sug, then returns the same _Where it was given.
    /// </summary>
    internal static unsafe NativeLayouts.WhereHandle* InsertIntoBucket(NativeLayouts.aiy* buckets, NativeLayouts.WhereHandle* _Where, ulong* _Keyval)
    {
        sug(buckets, _Where, _Keyval);
        return _Where;
    }

    internal static unsafe NativeLayouts.TriangleAllocator* CastAivToAjg(NativeLayouts.TriangleMover* mover)
    {
        return (NativeLayouts.TriangleAllocator*)mover;
    }

    internal static unsafe void NoOpRangeErase(NativeLayouts.TriangleMover* mover, NativeLayouts.TriangleNodeRef* _First, NativeLayouts.TriangleNodeRef* _Last)
    {
    }

    /// <summary>
    /// Copies the buffer-start pointer from the first field of the mover into the first field of
    /// _Arg.
    /// </summary>
    internal static unsafe NativeLayouts.Block8Item77* CopyAivToAht(NativeLayouts.TriangleMover* mover, NativeLayouts.Block8Item77* _Arg)
    {
        *(long*)_Arg = *(long*)mover;
        return _Arg;
    }

    internal static unsafe void ReleaseAivBuffer(NativeLayouts.TriangleMover* _Op1)
    {
        sur(_Op1);
    }

    /// <summary>
    /// Reads the owned triangle pointer without changing ownership.
    /// </summary>
    internal static unsafe an.__l2.Triangle* DereferenceTriangle(NativeLayouts.TriangleNodeRef* _Arg)
    {
        return *(an.__l2.Triangle**)_Arg;
    }

    /// <summary>
    /// Deletes the owned triangle if one is present; triangle blocks are freed as 40 bytes.
    /// </summary>
    internal static unsafe void FreeTriangleBuffer(NativeLayouts.TriangleNodeRef* _This)
    {
        an.__l2.Triangle* ptr = *(an.__l2.Triangle**)_This;
        if (ptr != null)
        {
            delete(ptr, 40uL);
        }
    }

    internal static unsafe NativeLayouts.TriangleNodeRef* MoveAssignTriangleOwner(NativeLayouts.TriangleNodeRef* _Left, NativeLayouts.TriangleNodeRef* _Right)
    {
        // The triangle pointer moves from _Right to _Left and _Right is nulled. Whatever _Left
        // held before is deleted after the new pointer is stored.
        an.__l2.Triangle* ptr = *(an.__l2.Triangle**)_Right;
        *(an.__l2.Triangle**)_Right = null;
        // Self-assignment keeps the triangle, because _Right is nulled before old is read: old is
        // then null and the same pointer is stored back without any delete.
        an.__l2.Triangle* old = *(an.__l2.Triangle**)_Left;
        *(an.__l2.Triangle**)_Left = ptr;
        if (old != null)
        {
            delete(old, 40uL);
        }
        return _Left;
    }

    /// <summary>
    /// Reinterprets the container as an ain and hands it to svf.
    /// </summary>
    internal static unsafe void ReleaseAimStorage(NativeLayouts.aim* _Op1)
    {
        svf((NativeLayouts.ain*)_Op1);
    }

    /// <summary>
    /// Returns the node array start that svg reports for the container viewed as an ain.
    /// </summary>
    internal static unsafe GaussMapHierarchy.Node** GetGaussMapNodesStart(NativeLayouts.aim* _Op1)
    {
        return svg((NativeLayouts.ain*)_Op1);
    }

    /// <summary>
    /// Calls svj on the container and returns it so calls can be chained.
    /// </summary>
    internal static unsafe NativeLayouts.aim* ClearAimBuffer(NativeLayouts.aim* container)
    {
        svj((NativeLayouts.ain*)container);
        return container;
    }

    internal static unsafe NativeLayouts.TriangleOwner* CastAinToAjh(NativeLayouts.ain* _Op1)
    {
        return (NativeLayouts.TriangleOwner*)_Op1;
    }

    internal static unsafe void NoOpAinRelease(NativeLayouts.ain* container)
    {
    }

    /// <summary>
    /// svd runs while the proxy pointer is still in the first field. Only then is that field read,
    /// nulled and its 16-byte block deleted, so the container no longer refers to the freed proxy.
    /// </summary>
    internal static unsafe void FreeAinProxy(NativeLayouts.ain* _Op1)
    {
        svd(_Op1);
        NativeLayouts._Container_proxy* mypair = *(NativeLayouts._Container_proxy**)_Op1;
        *(NativeLayouts._Container_proxy**)_Op1 = null;
        delete(mypair, 16uL);
    }

    internal static unsafe GaussMapHierarchy.Node** AllocateGaussMapNodes(NativeLayouts.TriangleOwner* allocator, ulong _Count)
    {
        ulong byteCount = _Count * 8;
        // Above this count the product no longer fits in 64 bits. In an unchecked context,
        // 0x2000000000000000 * 8 would wrap to 0 and fall into the null branch. Saturating to
        // ulong.MaxValue sends the request to mtw instead.
        if (_Count > 0x1FFFFFFFFFFFFFFFuL)
        {
            byteCount = ulong.MaxValue;
        }
        void* result;
        // The 4096-byte boundary is inclusive: requests of exactly 4096 bytes go to mtw, not @new.
        if (byteCount >= 4096)
        {
            result = mtw(byteCount);
        }
        else if (byteCount != 0)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (GaussMapHierarchy.Node**)result;
    }

    /// <summary>
    /// Passes the vector, the new size and the fill value pointer on to tec.
    /// </summary>
    internal static unsafe void ResizeDoubleVector(NativeLayouts.DoubleAllocatorKl* _Op1, ulong _Newsize, double* _Val)
    {
        tec(_Op1, _Newsize, _Val);
    }

    /// <summary>
    /// Appends through plz, passing the value by pointer.
    /// </summary>
    internal static unsafe void PushDoubleValue(NativeLayouts.DoubleAllocatorKl* _Op1, double* _Val)
    {
        plz(_Op1, _Val);
    }

    internal static unsafe void AssignRbFromRc(NativeLayouts.RcAllocatorBox* _Op1, NativeLayouts.RcElement* _Val)
    {
        sru(_Op1, _Val);
    }

    /// <summary>
    /// The first field of the handle is the owned distribution pointer, which is returned without
    /// any change of ownership.
    /// </summary>
    internal static unsafe RandomPointDistribution* GetRandomDistributionPtr(NativeLayouts.RdHandle* owner)
    {
        return *(RandomPointDistribution**)owner;
    }

    /// <summary>
    /// Moves ownership from _Right to _Left. The guard matters here: without it, a self-move would
    /// null the field and then hand that same distribution to omj as the old value.
    /// </summary>
    internal static unsafe NativeLayouts.RdHandle* MoveAssignRandomDistribution(NativeLayouts.RdHandle* _Left, NativeLayouts.RdHandle* _Right)
    {
        if (_Left != _Right)
        {
            RandomPointDistribution* myptr = *(RandomPointDistribution**)_Right;
            *(RandomPointDistribution**)_Right = null;
            RandomPointDistribution* myptr2 = *(RandomPointDistribution**)_Left;
            *(RandomPointDistribution**)_Left = myptr;
            // The old distribution is passed to omj only after _Left holds the new pointer, so omj
            // never sees a handle that still refers to the object being destroyed.
            if (myptr2 != null)
            {
                omj((NativeLayouts.SbHandle*)_Left, myptr2);
            }
        }
        return _Left;
    }

    internal static unsafe KDTree* GetKdTreePtr(NativeLayouts.ReHandle* owner)
    {
        return *(KDTree**)owner;
    }

    /// <summary>
    /// The same move pattern as MoveAssignRandomDistribution, for KD trees. The old tree is
    /// disposed through ooj with flag 1 after the new pointer is stored.
    /// </summary>
    internal static unsafe NativeLayouts.ReHandle* MoveAssignKdTree(NativeLayouts.ReHandle* _Left, NativeLayouts.ReHandle* _Right)
    {
        if (_Left != _Right)
        {
            KDTree* myptr = *(KDTree**)_Right;
            *(KDTree**)_Right = null;
            KDTree* myptr2 = *(KDTree**)_Left;
            *(KDTree**)_Left = myptr;
            if (myptr2 != null)
            {
                ooj(myptr2, 1u);
            }
        }
        return _Left;
    }

    /// <summary>
    /// Erasing a range is a no-op for this element type; all arguments are ignored.
    /// </summary>
    internal static unsafe void NoOpSrRangeErase(NativeLayouts.RfMover* mover, NativeLayouts.GNodeRef* _First, NativeLayouts.GNodeRef* _Last)
    {
    }

    internal static unsafe NativeLayouts.GNodeRef* GetSrBegin(NativeLayouts.RfMover* mover)
    {
        return *(NativeLayouts.GNodeRef**)mover;
    }

    /// <summary>
    /// Copies the 8-byte buffer start from _Left into _Right and returns _Right.
    /// </summary>
    internal static unsafe NativeLayouts.Block8Item76* CopySrBeginTo(NativeLayouts.RfMover* _Left, NativeLayouts.Block8Item76* _Right)
    {
        *(long*)_Right = *(long*)_Left;
        return _Right;
    }

    internal static unsafe void NoOpSuRangeErase(NativeLayouts.SsStAdapter* adapter, NativeLayouts.SuElement* _First, NativeLayouts.SuElement* _Last)
    {
    }

    internal static unsafe NativeLayouts.SuElement* GetSuBegin(NativeLayouts.SsStAdapter* adapter)
    {
        return *(NativeLayouts.SuElement**)adapter;
    }

    /// <summary>
    /// The same begin copy as CopySrBeginTo, for the SuElement buffer.
    /// </summary>
    internal static unsafe NativeLayouts.Block8Item75* CopySuBeginTo(NativeLayouts.SsStAdapter* _Left, NativeLayouts.Block8Item75* _Right)
    {
        *(long*)_Right = *(long*)_Left;
        return _Right;
    }

    /// <summary>
    /// Stores _Right first, then passes any previous node to oon before deleting its 56-byte block.
    /// A null previous node is skipped.
    /// </summary>
    internal static unsafe void ReplaceKdNode(NativeLayouts.RhHandle* owner, KDTree.Node* _Right)
    {
        KDTree.Node* myptr = *(KDTree.Node**)owner;
        *(KDTree.Node**)owner = _Right;
        if (myptr != null)
        {
            oon(myptr);
            delete(myptr, 56uL);
        }
    }

    /// <summary>
    /// Guarded against self-move. The source is nulled before ReplaceKdNode runs, so only one
    /// handle owns the node at any time.
    /// </summary>
    internal static unsafe NativeLayouts.RhHandle* MoveAssignKdNodeOwner(NativeLayouts.RhHandle* _Left, NativeLayouts.RhHandle* _Right)
    {
        if (_Left != _Right)
        {
            KDTree.Node* myptr = *(KDTree.Node**)_Right;
            *(KDTree.Node**)_Right = null;
            ReplaceKdNode(_Left, myptr);
        }
        return _Left;
    }

    internal static unsafe void NoOpAabbRangeErase(NativeLayouts.AabbAllocatorBox* allocator, AABB* _First, AABB* _Last)
    {
    }

    internal static unsafe void PushAabbValue(NativeLayouts.AabbAllocatorBox* _Op1, AABB* _Val)
    {
        stk(_Op1, _Val);
    }

    /// <summary>
    /// True when the first 8 bytes, the owned node pointer, are non-zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasGaussMapNode(NativeLayouts.ZkHandle* _Op1)
    {
        return *(long*)_Op1 != 0L;
    }

    /// <summary>
    /// Moves the node pointer out of _Right and lets ReplaceGaussMapNode store it in _Left and
    /// destroy any node _Left held before.
    /// </summary>
    internal static unsafe NativeLayouts.ZkHandle* MoveAssignGaussMapOwner(NativeLayouts.ZkHandle* _Left, NativeLayouts.ZkHandle* _Right)
    {
        if (_Left != _Right)
        {
            GaussMapHierarchy.Node* myptr = *(GaussMapHierarchy.Node**)_Right;
            *(GaussMapHierarchy.Node**)_Right = null;
            ReplaceGaussMapNode(_Left, myptr);
        }
        return _Left;
    }

    internal static unsafe ulong* GetRtBegin(NativeLayouts.Block8Item79* _Op1)
    {
        return *(ulong**)_Op1;
    }

    /// <summary>
    /// Copies the first 8 bytes of the container, its buffer start, into the iterator record.
    /// </summary>
    internal static unsafe NativeLayouts.Block8Item79* CopyLcBeginTo(NativeLayouts.ContainerRef* container, NativeLayouts.Block8Item79* _Arg)
    {
        *(long*)_Arg = *(long*)container;
        return _Arg;
    }

    internal static unsafe MeshPosition* GetMeshPositionPtr(NativeLayouts.Block8Item42* _Arg)
    {
        return *(MeshPosition**)_Arg;
    }

    /// <summary>
    /// Copies the first 8-byte field of the source handle into _Arg. CopyEpToAhr does the same for
    /// a different target type.
    /// </summary>
    internal static unsafe NativeLayouts.Block8Item42* CopyEpToAhv(NativeLayouts.EpHandle* source, NativeLayouts.Block8Item42* _Arg)
    {
        *(long*)_Arg = *(long*)source;
        return _Arg;
    }

    internal static unsafe NativeLayouts.Block8Item62* CopyEpToAhr(NativeLayouts.EpHandle* source, NativeLayouts.Block8Item62* _Arg)
    {
        *(long*)_Arg = *(long*)source;
        return _Arg;
    }

    internal static unsafe an.__l2.Triangle** CastAjjToTrianglePtr(NativeLayouts.Block8Item25* _Op1)
    {
        return (an.__l2.Triangle**)_Op1;
    }

    internal static unsafe NativeLayouts.AjkPayload* CastAjjToAjk(NativeLayouts.Block8Item25* _Op1)
    {
        return (NativeLayouts.AjkPayload*)_Op1;
    }

    /// <summary>
    /// A bucket node's value starts 16 bytes past the node address held in the first field of the
    /// handle.
    /// </summary>
    internal static unsafe NativeLayouts.ValueSlot* GetBucketNodeData(NativeLayouts.WhereHandle* _Op1)
    {
        return (NativeLayouts.ValueSlot*)(*(byte**)_Op1 + 16);
    }

    /// <summary>
    /// tfm receives the head node stored in the first field before that 32-byte head block is
    /// deleted. The field is not cleared here.
    /// </summary>
    internal static unsafe void FreeAjfStorage(NativeLayouts.TreeAnchor* _Container_base0)
    {
        tfm((NativeLayouts.NodeAllocator32*)_Container_base0, *(NativeLayouts.NodeBlock**)_Container_base0);
        delete(*(NativeLayouts.NodeBlock**)_Container_base0, 32uL);
    }

    /// <summary>
    /// Copies the first 8 bytes of the anchor, its head node, into the position handle.
    /// </summary>
    internal static unsafe NativeLayouts.WhereHandle* CopyAjfBeginTo(NativeLayouts.TreeAnchor* anchor, NativeLayouts.WhereHandle* _Arg)
    {
        *(long*)_Arg = *(long*)anchor;
        return _Arg;
    }

    /// <summary>
    /// Writes 0f into the first float of the key view. The hash and key-equality arguments are not
    /// read.
    /// </summary>
    internal static unsafe NativeLayouts.KeyView* InitHashMapFloat(NativeLayouts.KeyView* keyView, NativeLayouts.AidHandle _Hasharg, NativeLayouts.KeyBox _Keyeqarg)
    {
        *(float*)keyView = 0f;
        return keyView;
    }

    internal static unsafe NativeLayouts.AjnHandle* ReturnSameAjn(NativeLayouts.AjnHandle* handle)
    {
        return handle;
    }

    internal static unsafe NativeLayouts.TriangleAllocator* CastAjoToAjg(NativeLayouts.WrapperA* wrapper)
    {
        return (NativeLayouts.TriangleAllocator*)wrapper;
    }

    /// <summary>
    /// Stores _Parg as the iterator's position and ignores _Pvector. The other Init*FromPointer
    /// helpers in this file follow the same pattern.
    /// </summary>
    internal static unsafe NativeLayouts.Block8Item77* InitAhtFromPointer(NativeLayouts.Block8Item77* iterator, NativeLayouts.TriangleNodeRef* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(NativeLayouts.TriangleNodeRef**)iterator = _Parg;
        return iterator;
    }

    internal static unsafe NativeLayouts.TriangleNodeRef** GetAivBufferRef(NativeLayouts.TriangleMover* _Op1)
    {
        return (NativeLayouts.TriangleNodeRef**)_Op1;
    }

    internal static unsafe NativeLayouts.TriangleNodeRef** GetAivBufferRefAlt(NativeLayouts.TriangleMover* _Op1)
    {
        return (NativeLayouts.TriangleNodeRef**)_Op1;
    }

    internal static unsafe NativeLayouts.Block24Item123* CastAivToAjp(NativeLayouts.TriangleMover* _Op1)
    {
        return (NativeLayouts.Block24Item123*)_Op1;
    }

    /// <summary>
    /// Returns the same limit that AllocateTrianglePointers uses for its overflow check, the
    /// largest count whose 8-byte total still fits in a ulong.
    /// </summary>
    internal static unsafe ulong MaxSizeAiv(NativeLayouts.TriangleMover* mover)
    {
        return 0x1fffffffffffffff;
    }

    /// <summary>
    /// Hands the triangle pointer back to the caller and nulls the field, so the handle no longer
    /// deletes the triangle.
    /// </summary>
    internal static unsafe an.__l2.Triangle* ReleaseTriangleOwnership(NativeLayouts.TriangleNodeRef* _Arg)
    {
        an.__l2.Triangle* ptr = *(an.__l2.Triangle**)_Arg;
        *(an.__l2.Triangle**)_Arg = null;
        return ptr;
    }

    internal static unsafe an.__l2.Triangle* GetTrianglePtr(NativeLayouts.TriangleNodeRef* _Op1)
    {
        return *(an.__l2.Triangle**)_Op1;
    }

    /// <summary>
    /// Frees a 40-byte triangle block; the allocator is not read.
    /// </summary>
    internal static unsafe void FreeTriangle(NativeLayouts.AjkPayload* allocator, an.__l2.Triangle* _Ptr)
    {
        delete(_Ptr, 40uL);
    }

    internal static unsafe NativeLayouts.TriangleOwner* CastAjqToAjh(NativeLayouts.WrapperC* _Op1)
    {
        return (NativeLayouts.TriangleOwner*)_Op1;
    }

    internal static unsafe GaussMapHierarchy.Node*** AllocateGaussMapNodePointers(NativeLayouts.AjsHandle* allocator, ulong _Count)
    {
        ulong byteCount = _Count * 8;
        if (_Count > 0x1FFFFFFFFFFFFFFFuL)
        {
            byteCount = ulong.MaxValue;
        }
        void* result;
        if (byteCount >= 4096)
        {
            result = mtw(byteCount);
        }
        else if (byteCount != 0)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (GaussMapHierarchy.Node***)result;
    }

    internal static unsafe NativeLayouts.DequeSource* CastAinToAjr(NativeLayouts.ain* _Op1)
    {
        return (NativeLayouts.DequeSource*)_Op1;
    }

    internal static unsafe NativeLayouts.DequeSource* CastAinToAjrAlt(NativeLayouts.ain* _Op1)
    {
        return (NativeLayouts.DequeSource*)_Op1;
    }

    /// <summary>
    /// The same 8-byte-element count limit as MaxSizeAiv.
    /// </summary>
    internal static unsafe ulong MaxSizeAin(NativeLayouts.ain* container)
    {
        return 0x1fffffffffffffff;
    }

    internal static unsafe void NoOpRcRangeErase(NativeLayouts.RcAllocatorBox* allocator, NativeLayouts.RcElement* _First, NativeLayouts.RcElement* _Last)
    {
    }

    /// <summary>
    /// Stores _Ptr before the old distribution goes to omj. Passing the pointer that is already
    /// held would destroy the object that is now stored.
    /// </summary>
    internal static unsafe void ReplaceRandomDistribution(NativeLayouts.RdHandle* owner, RandomPointDistribution* _Ptr)
    {
        RandomPointDistribution* myptr = *(RandomPointDistribution**)owner;
        *(RandomPointDistribution**)owner = _Ptr;
        if (myptr != null)
        {
            omj((NativeLayouts.SbHandle*)owner, myptr);
        }
    }

    /// <summary>
    /// Gives up ownership: the distribution pointer is returned and the handle left null.
    /// </summary>
    internal static unsafe RandomPointDistribution* ReleaseRandomDistribution(NativeLayouts.RdHandle* owner)
    {
        RandomPointDistribution* myptr = *(RandomPointDistribution**)owner;
        *(RandomPointDistribution**)owner = null;
        return myptr;
    }

    /// <summary>
    /// Stores the new tree, then disposes any old one through ooj with flag 1.
    /// </summary>
    internal static unsafe void ReplaceKdTree(NativeLayouts.ReHandle* owner, KDTree* _Ptr)
    {
        KDTree* myptr = *(KDTree**)owner;
        *(KDTree**)owner = _Ptr;
        if (myptr != null)
        {
            ooj(myptr, 1u);
        }
    }

    /// <summary>
    /// Returns the tree pointer and nulls the handle, so later Replace or MoveAssign calls do not
    /// dispose it.
    /// </summary>
    internal static unsafe KDTree* ReleaseKdTree(NativeLayouts.ReHandle* owner)
    {
        KDTree* myptr = *(KDTree**)owner;
        *(KDTree**)owner = null;
        return myptr;
    }

    internal static unsafe NativeLayouts.Block8Item76* InitAhzFromPointer(NativeLayouts.Block8Item76* iterator, NativeLayouts.GNodeRef* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(NativeLayouts.GNodeRef**)iterator = _Parg;
        return iterator;
    }

    internal static unsafe NativeLayouts.GNodeRef** GetSrBufferRef(NativeLayouts.RfMover* _Op1)
    {
        return (NativeLayouts.GNodeRef**)_Op1;
    }

    internal static unsafe NativeLayouts.GNodeRef** GetSrBufferRefAlt(NativeLayouts.RfMover* _Op1)
    {
        return (NativeLayouts.GNodeRef**)_Op1;
    }

    /// <summary>
    /// Matches the overflow threshold in AllocateSrArray, where each element takes 16 bytes.
    /// </summary>
    internal static unsafe ulong MaxSizeRf(NativeLayouts.RfMover* mover)
    {
        return 0xfffffffffffffff;
    }

    internal static unsafe NativeLayouts.Block8Item75* InitAhxFromPointer(NativeLayouts.Block8Item75* iterator, NativeLayouts.SuElement* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(NativeLayouts.SuElement**)iterator = _Parg;
        return iterator;
    }

    internal static unsafe NativeLayouts.SuElement** GetSuBufferRef(NativeLayouts.SsStAdapter* _Op1)
    {
        return (NativeLayouts.SuElement**)_Op1;
    }

    internal static unsafe NativeLayouts.SuElement** GetSuBufferRefAlt(NativeLayouts.SsStAdapter* _Op1)
    {
        return (NativeLayouts.SuElement**)_Op1;
    }

    internal static unsafe KDTree.Node** GetKdNodeBufferRef(NativeLayouts.Block8Item14* _Op1)
    {
        return (KDTree.Node**)_Op1;
    }

    /// <summary>
    /// Detaches the node from the handle without destroying it.
    /// </summary>
    internal static unsafe KDTree.Node* ReleaseKdNode(NativeLayouts.RhHandle* owner)
    {
        KDTree.Node* myptr = *(KDTree.Node**)owner;
        *(KDTree.Node**)owner = null;
        return myptr;
    }

    internal static unsafe NativeLayouts.AabbAllocator* ReturnSameSx(NativeLayouts.AabbAllocator* allocator, NativeLayouts.AabbAllocator* _Al)
    {
        return allocator;
    }

    /// <summary>
    /// Reads the first field as a 64-bit value. Only a non-zero value is passed to oms,
    /// reinterpreted as an allocator box pointer.
    /// </summary>
    internal static unsafe void FreeMsBuffer(NativeLayouts.aju* _Op1)
    {
        ulong handle = (ulong)*(long*)_Op1;
        if (handle != 0)
        {
            oms((NativeLayouts.AabbAllocatorBox*)handle);
        }
    }

    internal static unsafe AABB** GetAabbBufferRef(NativeLayouts.AabbAllocatorBox* _Op1)
    {
        return (AABB**)_Op1;
    }

    internal static unsafe AABB** GetAabbBufferRefAlt(NativeLayouts.AabbAllocatorBox* _Op1)
    {
        return (AABB**)_Op1;
    }

    internal static unsafe NativeLayouts.AabbAllocator* CastRiToSx(NativeLayouts.AabbAllocatorBox* _Op1)
    {
        return (NativeLayouts.AabbAllocator*)_Op1;
    }

    /// <summary>
    /// Matches the overflow threshold in AllocateAabbArray, where each AABB takes 24 bytes.
    /// </summary>
    internal static unsafe ulong MaxSizeRi(NativeLayouts.AabbAllocatorBox* allocator)
    {
        return 0xaaaaaaaaaaaaaaa;
    }

    /// <summary>
    /// Same order as ReplaceKdNode: the new pointer is stored, then the old node goes to qef and
    /// its 56-byte block is deleted.
    /// </summary>
    internal static unsafe void ReplaceGaussMapNode(NativeLayouts.ZkHandle* owner, GaussMapHierarchy.Node* _Ptr)
    {
        GaussMapHierarchy.Node* myptr = *(GaussMapHierarchy.Node**)owner;
        *(GaussMapHierarchy.Node**)owner = _Ptr;
        if (myptr != null)
        {
            qef(myptr);
            delete(myptr, 56uL);
        }
    }

    /// <summary>
    /// Returns the node and clears the handle, which is now empty for HasGaussMapNode.
    /// </summary>
    internal static unsafe GaussMapHierarchy.Node* ReleaseGaussMapNode(NativeLayouts.ZkHandle* owner)
    {
        GaussMapHierarchy.Node* myptr = *(GaussMapHierarchy.Node**)owner;
        *(GaussMapHierarchy.Node**)owner = null;
        return myptr;
    }

    internal static unsafe ulong* GetQrBegin(NativeLayouts.Block8Item59* _Op1)
    {
        return *(ulong**)_Op1;
    }

    /// <summary>
    /// Pointer arithmetic on ulong* moves the stored pointer by _Off * 8 bytes; _Off = 2 adds 16
    /// bytes.
    /// </summary>
    internal static unsafe NativeLayouts.Block8Item79* AdvanceRtPointer(NativeLayouts.Block8Item79* iterator, long _Off)
    {
        *(ulong**)iterator += _Off;
        return iterator;
    }

    internal static unsafe NativeLayouts.MeshVectorAllocator* ReturnSameLm(NativeLayouts.MeshVectorAllocator* allocator, NativeLayouts.MeshVectorAllocator* _Al)
    {
        return allocator;
    }

    internal static unsafe NativeLayouts.Block8Item42* InitAhvFromPointer(NativeLayouts.Block8Item42* iterator, MeshPosition* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(MeshPosition**)iterator = _Parg;
        return iterator;
    }

    /// <summary>
    /// Stores the MeshPosition pointer in the iterator's first field; _Pvector is ignored.
    /// </summary>
    internal static unsafe NativeLayouts.Block8Item62* InitAhrFromPointer(NativeLayouts.Block8Item62* iterator, MeshPosition* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(MeshPosition**)iterator = _Parg;
        return iterator;
    }

    internal static unsafe void NoOpAjvRelease(NativeLayouts.ajv* container)
    {
    }

    internal static unsafe void NoOpAjwRelease(NativeLayouts.DequeCopyTarget* container)
    {
    }

    internal static unsafe NativeLayouts.ValueSlot* ReturnSameAjl(NativeLayouts.ValueSlot* _Val)
    {
        return _Val;
    }

    internal static unsafe an.__l2.Triangle** GetAjyTrianglePtr(NativeLayouts.AjyHandle* _Op1)
    {
        return (an.__l2.Triangle**)_Op1;
    }

    internal static unsafe NativeLayouts.AjkPayload* CastAjyToAjk(NativeLayouts.AjyHandle* _Op1)
    {
        return (NativeLayouts.AjkPayload*)_Op1;
    }

    internal static unsafe an.__l2.Triangle** GetAjjTrianglePtr(NativeLayouts.Block8Item25* _Op1)
    {
        return (an.__l2.Triangle**)_Op1;
    }

    internal static unsafe NativeLayouts.Block24Item115* CastAjeToAjz(NativeLayouts.ElementBlock* _Op1)
    {
        return (NativeLayouts.Block24Item115*)_Op1;
    }

    internal static unsafe NativeLayouts.AihAllocator* CastAjeToAka(NativeLayouts.ElementBlock* _Op1)
    {
        return (NativeLayouts.AihAllocator*)_Op1;
    }

    internal static unsafe void NoOpAjeRelease(NativeLayouts.ElementBlock* block)
    {
    }

    internal static unsafe void NoOpAihRangeErase(NativeLayouts.ElementBlock* block, NativeLayouts.NodeLink* _First, NativeLayouts.NodeLink* _Last)
    {
    }

    /// <summary>
    /// Compares only the first 8-byte position fields of the two handles.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsNotEqual(NativeLayouts.TreeNodeHandle* _Left, NativeLayouts.TreeNodeHandle* _Right)
    {
        return *(long*)_Left != *(long*)_Right;
    }

    /// <summary>
    /// As in GetBucketNodeData, the value sits 16 bytes past the node address held in the first
    /// field.
    /// </summary>
    internal static unsafe NativeLayouts.ValueSlot* GetAihNodeData(NativeLayouts.NodeLink* _Op1)
    {
        return (NativeLayouts.ValueSlot*)(*(byte**)_Op1 + 16);
    }

    internal static unsafe NativeLayouts.ValueSlot* GetAiiNodeData(NativeLayouts.WhereHandle* _Op1)
    {
        return (NativeLayouts.ValueSlot*)(*(byte**)_Op1 + 16);
    }

    /// <summary>
    /// Stores the node pointer as the position; the list head argument is not read.
    /// </summary>
    internal static unsafe NativeLayouts.WhereHandle* InitAiiFromNode(NativeLayouts.WhereHandle* iterator, NativeLayouts.NodeBlock* _Pnode, NativeLayouts.ListHead* _Plist)
    {
        *(NativeLayouts.NodeBlock**)iterator = _Pnode;
        return iterator;
    }

    internal static unsafe NativeLayouts.NodeBlock** GetAjfNodeRef(NativeLayouts.TreeAnchor* _Op1)
    {
        return (NativeLayouts.NodeBlock**)_Op1;
    }

    internal static unsafe NativeLayouts.ListHead* CastAjfToAkc(NativeLayouts.TreeAnchor* _Op1)
    {
        return (NativeLayouts.ListHead*)_Op1;
    }

    internal static unsafe NativeLayouts.NodeAllocator32* CastAjfToAkd(NativeLayouts.TreeAnchor* _Op1)
    {
        return (NativeLayouts.NodeAllocator32*)_Op1;
    }

    internal static unsafe float* CastAiyToFloatPtr(NativeLayouts.aiy* _Op1)
    {
        return (float*)_Op1;
    }

    /// <summary>
    /// Compares the two 64-bit keys by value; the key view object is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HashKeysNotEqual(NativeLayouts.KeyView* _Op1, ulong* _Keyval1, ulong* _Keyval2)
    {
        return *_Keyval1 != *_Keyval2;
    }

    internal static unsafe NativeLayouts.Block24Item123* CastAjoToAjp(NativeLayouts.WrapperA* wrapper)
    {
        return (NativeLayouts.Block24Item123*)wrapper;
    }

    internal static unsafe NativeLayouts.Block8Item57* InitAkfFromPointer(NativeLayouts.Block8Item57* iterator, NativeLayouts.TriangleNodeRef* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(NativeLayouts.TriangleNodeRef**)iterator = _Parg;
        return iterator;
    }

    /// <summary>
    /// The same 8-byte-element limit used by the triangle pointer allocator.
    /// </summary>
    internal static unsafe ulong MaxSizeAjg(NativeLayouts.TriangleAllocator* allocator)
    {
        return 0x1fffffffffffffff;
    }

    internal static unsafe NativeLayouts.Block24Item123* CastAivToAjpAlt(NativeLayouts.TriangleMover* _Op1)
    {
        return (NativeLayouts.Block24Item123*)_Op1;
    }

    internal static unsafe NativeLayouts.TriangleAllocator* CastAivToAjgAlt(NativeLayouts.TriangleMover* _Op1)
    {
        return (NativeLayouts.TriangleAllocator*)_Op1;
    }

    internal static unsafe void NoOpAivRelease(NativeLayouts.TriangleMover* mover)
    {
    }

    /// <summary>
    /// Passes the source range, the destination and the mover (reinterpreted as a
    /// TriangleAllocator) to tgk.
    /// </summary>
    internal static unsafe void UninitializedMoveTriangles(NativeLayouts.TriangleMover* mover, NativeLayouts.TriangleNodeRef* _First, NativeLayouts.TriangleNodeRef* _Last, NativeLayouts.TriangleNodeRef* _Dest)
    {
        tgk(_First, _Last, _Dest, (NativeLayouts.TriangleAllocator*)mover);
    }

    /// <summary>
    /// Allocates room for _Count 8-byte triangle references under the same rules as
    /// AllocateGaussMapNodes; 0 returns null without any allocator call.
    /// </summary>
    internal static unsafe NativeLayouts.TriangleNodeRef* AllocateTrianglePointers(NativeLayouts.TriangleAllocator* allocator, ulong _Count)
    {
        ulong byteCount = _Count * 8;
        if (_Count > 0x1FFFFFFFFFFFFFFFuL)
        {
            byteCount = ulong.MaxValue;
        }
        void* result;
        if (byteCount >= 4096)
        {
            result = mtw(byteCount);
        }
        else if (byteCount != 0)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayouts.TriangleNodeRef*)result;
    }

    internal static unsafe NativeLayouts.DequeSource* CastAjqToAjr(NativeLayouts.WrapperC* _Op1)
    {
        return (NativeLayouts.DequeSource*)_Op1;
    }

    internal static unsafe NativeLayouts.DequeSource* CastAjqToAjrAlt(NativeLayouts.WrapperC* _Op1)
    {
        return (NativeLayouts.DequeSource*)_Op1;
    }

    /// <summary>
    /// Reinterprets the container as a DequeCopyTarget and returns what szz yields for it.
    /// </summary>
    internal static unsafe GaussMapHierarchy.Node** GetAjvGaussMapNodes(NativeLayouts.ajv* container)
    {
        return szz((NativeLayouts.DequeCopyTarget*)container);
    }

    internal static unsafe ulong MaxSizeAjh(NativeLayouts.TriangleOwner* owner)
    {
        return 0x1fffffffffffffff;
    }

    internal static unsafe NativeLayouts.TriangleOwner* CastAinToAjhAlt(NativeLayouts.ain* _Op1)
    {
        return (NativeLayouts.TriangleOwner*)_Op1;
    }

    internal static unsafe RandomPointDistribution** GetRandomDistributionBufferRef(NativeLayouts.Block8Item18* _Op1)
    {
        return (RandomPointDistribution**)_Op1;
    }

    internal static unsafe KDTree** GetKdTreeBufferRef(NativeLayouts.Block8Item13* _Op1)
    {
        return (KDTree**)_Op1;
    }

    internal static unsafe NativeLayouts.Block8Item56* InitAiaFromPointer(NativeLayouts.Block8Item56* iterator, NativeLayouts.GNodeRef* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(NativeLayouts.GNodeRef**)iterator = _Parg;
        return iterator;
    }

    internal static unsafe ulong MaxSizeSq(NativeLayouts.SqHandle* allocator)
    {
        return 0xfffffffffffffff;
    }

    internal static unsafe NativeLayouts.Block24Item122* CastRfToSp(NativeLayouts.RfMover* _Op1)
    {
        return (NativeLayouts.Block24Item122*)_Op1;
    }

    internal static unsafe NativeLayouts.SqHandle* CastRfToSq(NativeLayouts.RfMover* _Op1)
    {
        return (NativeLayouts.SqHandle*)_Op1;
    }

    /// <summary>
    /// Passes the range, the destination and the mover (reinterpreted as a SqHandle) to tgm.
    /// </summary>
    internal static unsafe void UninitializedMoveSr(NativeLayouts.RfMover* mover, NativeLayouts.GNodeRef* _First, NativeLayouts.GNodeRef* _Last, NativeLayouts.GNodeRef* _Dest)
    {
        tgm(_First, _Last, _Dest, (NativeLayouts.SqHandle*)mover);
    }

    internal static unsafe NativeLayouts.GNodeRef* AllocateSrArray(NativeLayouts.SqHandle* allocator, ulong _Count)
    {
        ulong byteCount = _Count * 16;
        if (_Count > 0xFFFFFFFFFFFFFFFuL)
        {
            byteCount = ulong.MaxValue;
        }
        void* result;
        if (byteCount >= 4096)
        {
            result = mtw(byteCount);
        }
        else if (byteCount != 0)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayouts.GNodeRef*)result;
    }

    internal static unsafe NativeLayouts.Block8Item55* InitAkiFromPointer(NativeLayouts.Block8Item55* iterator, NativeLayouts.SuElement* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(NativeLayouts.SuElement**)iterator = _Parg;
        return iterator;
    }

    internal static unsafe NativeLayouts.Block24Item119* CastRgToSs(NativeLayouts.SsStAdapter* _Op1)
    {
        return (NativeLayouts.Block24Item119*)_Op1;
    }

    internal static unsafe KDTree.Node** GetKdNodeArrayRef(NativeLayouts.SfAdapter* _Op1)
    {
        return (KDTree.Node**)_Op1;
    }

    internal static unsafe NativeLayouts.AabbAllocator* CastTpToSx(NativeLayouts.SwAdapterTp* _Op1)
    {
        return (NativeLayouts.AabbAllocator*)_Op1;
    }

    internal static unsafe ulong MaxSizeSx(NativeLayouts.AabbAllocator* allocator)
    {
        return 0xaaaaaaaaaaaaaaa;
    }

    internal static unsafe NativeLayouts.Block24Item81* CastRiToSw(NativeLayouts.AabbAllocatorBox* _Op1)
    {
        return (NativeLayouts.Block24Item81*)_Op1;
    }

    /// <summary>
    /// Passes the range, the destination and the allocator (reinterpreted as an AabbAllocator) to
    /// tgo.
    /// </summary>
    internal static unsafe void UninitializedMoveAabbs(NativeLayouts.AabbAllocatorBox* allocator, AABB* _First, AABB* _Last, AABB* _Dest)
    {
        tgo(_First, _Last, _Dest, (NativeLayouts.AabbAllocator*)allocator);
    }

    internal static unsafe AABB* AllocateAabbArray(NativeLayouts.AabbAllocator* allocator, ulong _Count)
    {
        ulong byteCount = _Count * 24;
        if (_Count > 0xAAAAAAAAAAAAAAAuL)
        {
            byteCount = ulong.MaxValue;
        }
        void* result;
        if (byteCount >= 4096)
        {
            result = mtw(byteCount);
        }
        else if (byteCount != 0)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (AABB*)result;
    }

    internal static unsafe GaussMapHierarchy.Node** CastAbgToGaussMapNodes(NativeLayouts.Block8Item12* _Op1)
    {
        return (GaussMapHierarchy.Node**)_Op1;
    }

    /// <summary>
    /// Works on the raw address, so the 8-byte element size is applied by hand: _Off = 3 adds 24
    /// bytes. This matches what AdvanceRtPointer gets from ulong* arithmetic.
    /// </summary>
    internal static unsafe NativeLayouts.Block8Item59* AdvanceQrPointer(NativeLayouts.Block8Item59* iterator, long _Off)
    {
        *(long*)iterator += _Off * 8;
        return iterator;
    }

    internal static unsafe an.__l2.Triangle** GetAjyTrianglePtrAlt(NativeLayouts.AjyHandle* _Op1)
    {
        return (an.__l2.Triangle**)_Op1;
    }

    internal static unsafe NativeLayouts.Block24Item115* CastAkjToAjz(NativeLayouts.AkjHandle* _Op1)
    {
        return (NativeLayouts.Block24Item115*)_Op1;
    }

    internal static unsafe NativeLayouts.AihAllocator* CastAkjToAka(NativeLayouts.AkjHandle* _Op1)
    {
        return (NativeLayouts.AihAllocator*)_Op1;
    }

    /// <summary>
    /// Reinterprets the source as a list head; the address is unchanged.
    /// </summary>
    internal static unsafe NativeLayouts.ListHead* CastAkkToAkc(NativeLayouts.ListHeadSource* _Op1)
    {
        return (NativeLayouts.ListHead*)_Op1;
    }

    internal static unsafe NativeLayouts.NodeAllocator32* CastAkkToAkd(NativeLayouts.ListHeadSource* _Op1)
    {
        return (NativeLayouts.NodeAllocator32*)_Op1;
    }
}
