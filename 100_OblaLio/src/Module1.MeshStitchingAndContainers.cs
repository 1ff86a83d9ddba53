/*
 * Thin unsafe helpers over native memory for the mesh code. Many of them treat the first eight
 * bytes of a container, iterator or handle as a pointer, and read, copy, zero, compare or offset
 * it. Others forward push, clear and destroy work to native routines. The owning holders that have
 * Release and Delete methods share one protocol: Get reads the stored pointer, Release reads it,
 * zeroes the slot and hands ownership to the caller, and Delete cleans up and frees only when the
 * slot is non-zero. Indexed getters add index times a fixed element size to the stored base
 * pointer. A few numeric helpers normalize vectors, order edges by length, order vertices for
 * stitching and size wide-character buffers.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns its argument unchanged. Like the other Return helpers here, it neither reads nor
    /// writes through the pointer.
    /// </summary>
    internal static unsafe NativeLayouts.RkValue* ReturnFirstPointer(NativeLayouts.RkValue* _Arg)
    {
        return _Arg;
    }
    internal static unsafe NativeLayouts.QxElement* ReturnPointer(NativeLayouts.QxElement* _Ptr)
    {
        return _Ptr;
    }
    /// <summary>
    /// The second parameter is ignored, and the source pointer comes back as it was passed.
    /// </summary>
    internal static unsafe NativeLayouts.QxElement* ReturnSource(NativeLayouts.QxElement* _Src, long unused)
    {
        return _Src;
    }
    internal static unsafe NativeLayouts.QxElement* ReturnArgument(NativeLayouts.QxElement* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Stores _UIt into the slot _It points at by writing it as a 64-bit integer. This relies on
    /// pointers being eight bytes wide.
    /// </summary>
    internal static unsafe void AssignPointer(NativeLayouts.QxElement** _It, NativeLayouts.QxElement* _UIt)
    {
        *(long*)_It = (long)_UIt;
    }
    /// <summary>
    /// Returns a fixed element-count limit and never reads self. GetMaxSizeFromTd returns the same
    /// literal, so the two limits agree only while both constants match.
    /// </summary>
    internal static unsafe ulong GetMaxSize(NativeLayouts.TaListBox* self)
    {
        return 768614336404564650ul;
    }
    internal static unsafe ulong GetMaxSizeFromTd(NativeLayouts.TaAllocator* allocator)
    {
        return 768614336404564650ul;
    }
    /// <summary>
    /// Reinterprets the same address as a TaAllocator. Nothing is read or copied, so the result
    /// aliases self.
    /// </summary>
    internal static unsafe NativeLayouts.TaAllocator* CastToTd(NativeLayouts.TaListBox* self)
    {
        return (NativeLayouts.TaAllocator*)self;
    }
    internal static unsafe NativeLayouts.TaAllocator* CastTrToTd(NativeLayouts.TrAdapter* self)
    {
        return (NativeLayouts.TaAllocator*)self;
    }
    internal static unsafe NativeLayouts.QxElement* ReturnPointerCopy(NativeLayouts.QxElement* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Copies the pointer held at _New_ptr into _Ptr. The allocator argument is unused and _New_ptr
    /// keeps its value, so both slots then hold the same pointer.
    /// </summary>
    internal static unsafe void CopyPointerValue(NativeLayouts.TaAllocator* unused, NativeLayouts.TaNode** _Ptr, NativeLayouts.TaNode** _New_ptr)
    {
        *(long*)_Ptr = *(long*)_New_ptr;
    }
    /// <summary>
    /// Swaps in a new value and returns the old one. The old slot content is saved in _Tmp before
    /// _New_val overwrites it. Example: if *_Val held node A and *_New_val held node B, afterwards
    /// *_Val is B and A is returned, while *_New_val still holds B.
    /// </summary>
    internal static unsafe NativeLayouts.TaNode* ExchangePointerValue(NativeLayouts.TaNode** _Val, void** _New_val)
    {
        long _Tmp = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        return (NativeLayouts.TaNode*)_Tmp;
    }
    internal static unsafe NativeLayouts.TaNode** ReturnPointerToPointer(NativeLayouts.TaNode** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Forwards to memmove, so overlapping source and destination ranges are copied correctly.
    /// _Count bytes move from _First2 to _First1, and the destination pointer is returned as
    /// memmove returns it.
    /// </summary>
    internal static unsafe sbyte* CopyMemory(sbyte* _First1, sbyte* _First2, ulong _Count)
    {
        return (sbyte*)memmove((void*)_First1, (void*)_First2, _Count);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CharsEqual(sbyte* _Left, sbyte* _Right)
    {
        return *_Left == *_Right;
    }
    /// <summary>
    /// Keeps only the low eight bits of the int, read as a signed byte. For example, 200 becomes
    /// -56 and -1 stays -1.
    /// </summary>
    internal static unsafe sbyte ToSByte(int* _Meta)
    {
        return (sbyte)(*_Meta);
    }
    /// <summary>
    /// Casting through byte keeps the result in 0..255. A character stored as -1 becomes 255, so no
    /// real character collides with the -1 that GetEofValue returns.
    /// </summary>
    internal static unsafe int CharToInt(sbyte* _Ch)
    {
        return (byte)(*_Ch);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IntsEqual(int* _Left, int* _Right)
    {
        return *_Left == *_Right;
    }
    /// <summary>
    /// Maps the end-of-stream marker -1 to 0 and passes every other value through. So 65 stays 65,
    /// while -1 becomes 0.
    /// </summary>
    internal static unsafe int ReplaceEofWithZero(int* _Meta)
    {
        int value = *_Meta;
        int result;
        if (value == -1)
        {
            result = 0;
        }
        else
        {
            result = value;
        }
        return result;
    }
    internal static int GetEofValue()
    {
        return -1;
    }
    /// <summary>
    /// Calls wgn on the stream base with two fixed arguments. It returns the same pointer so the
    /// call can be used inside an expression.
    /// </summary>
    internal static unsafe NativeLayouts.ios_base* InitStreamState(NativeLayouts.ios_base* _Iosbase)
    {
        wgn(_Iosbase, 8192, 12288);
        return _Iosbase;
    }
    /// <summary>
    /// Writes index into the first four bytes of the edge. GetVertexIndex reads a vertex the same
    /// way, so both depend on the index being the leading int field.
    /// </summary>
    internal static unsafe void SetEdgeIndex(TriangleEdge* edge, int index)
    {
        *(int*)edge = index;
    }
    internal static unsafe int GetVertexIndex(TriangleVertex* vertex)
    {
        return *(int*)vertex;
    }
    internal static unsafe NativeLayouts.random_device* ReturnRandomDevice(NativeLayouts.random_device* device)
    {
        return device;
    }
    /// <summary>
    /// The device argument is not used; the value comes entirely from whi().
    /// </summary>
    internal static unsafe uint ReadRandomDevice(NativeLayouts.random_device* device)
    {
        return whi();
    }
    /// <summary>
    /// Scales (a0, a1, a2) to unit length through the three out pointers and reports success.
    /// Example: (3, 4, 0) has a squared length of 25 and a length of 5. The outputs are 0.6, 0.8
    /// and 0, and 5 and 25 go to p_len and p_lensq when those are non-null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NormalizeTriple(double a0, double a1, double a2, double* pa0, double* pa1, double* pa2, double* p_len, double* p_lensq)
    {
        double length;
        double lengthSquared = a0 * a0 + a1 * a1 + a2 * a2;
        length = System.Math.Sqrt(lengthSquared);
        // Vectors whose length is 1e-9 or less, including the zero vector, are rejected. The
        // method returns false and writes none of the outputs, so callers must not read them in
        // that case.
        if (length > 1e-09)
        {
            *pa0 = a0 / length;
            *pa1 = a1 / length;
            *pa2 = a2 / length;
            // The length outputs are optional. Passing null skips them while the unit components
            // are still written.
            if (p_len != null)
            {
                *p_len = length;
            }
            if (p_lensq != null)
            {
                *p_lensq = lengthSquared;
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// Evaluates z - 40x² - 40y², which is zero on the paraboloid z = 40(x² + y²), positive above
    /// it and negative below. The data pointer is ignored. Example: x = 0.1, y = 0, z = 1 gives 1 -
    /// 0.4 = 0.6.
    /// </summary>
    internal static unsafe double fake_eval(double x, double y, double z, sbyte* data)
    {
        return z - x * 40d * x - y * 40d * y;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DebugAssert([MarshalAs(UnmanagedType.U1)] bool val)
    {
        OblaLio.Debug.Assert(val);
        return val;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TrySplitPolygon(ConnectedMeshInternal* mesh, int thePoly, NativeLayouts.wv* polys, [MarshalAs(UnmanagedType.U1)] bool checkNeighbors, NativeLayouts.EpHandle* newSplitVertices)
    {
        return true;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMeshValid(ConnectedMeshInternal* mesh)
    {
        return true;
    }
    /// <summary>
    /// Returns how many wide characters a conversion of _count bytes from _str needs, plus one for
    /// a terminator. Counts above int.MaxValue are rejected first because the conversion call takes
    /// an int length.
    /// </summary>
    internal static unsafe ulong GetWideCharBufferSize(sbyte* _str, ulong _count)
    {
        if (_count > 2147483647)
        {
            throw new System.ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
        }
        // With a null output buffer and a size of 0, MultiByteToWideChar only reports the required
        // length in wide characters. Here it uses code page 3 and no flags.
        ulong length = (ulong)MultiByteToWideChar(3, 0, _str, (int)_count, null, 0);
        // A zero result is an error only when there was input. An empty input legitimately
        // converts to zero characters, and the method then returns a buffer size of 1.
        if (length == (ulong)0 && _count != (ulong)0)
        {
            throw new System.ArgumentException("Conversion from MultiByte to WideChar failed.  Please check the content of the string and/or locale settings.");
        }
        // Adds room for the terminating null. Four single-byte characters convert to 4, and the
        // method returns 5.
        return length + (ulong)1;
    }
    /// <summary>
    /// Hands the same address to qui as both its zs and zt views. ClearRangeXo, ClearXt and ClearWu
    /// do the same for their own types.
    /// </summary>
    internal static unsafe void ClearRange(NativeLayouts.wx* self)
    {
        qui((NativeLayouts.zs*)self, (NativeLayouts.zt*)self);
    }
    /// <summary>
    /// Stores the vertices pointer in the first eight bytes of the comparison object. It returns
    /// the comparison so the call can be used in an expression.
    /// </summary>
    internal static unsafe IndexMapComparison* SetComparisonVertices(IndexMapComparison* comparison, NativeLayouts.EpHandle* vertices)
    {
        *(long*)comparison = (long)vertices;
        return comparison;
    }
    /// <summary>
    /// Supplies Geometry.Accuracy.LengthAccuracy as the accuracy and null for the face map, then
    /// delegates to the five-argument overload.
    /// </summary>
    internal static unsafe ConnectedMeshInternal* CreateMeshInternal(NativeLayouts.EpHandle* triplets, double lengthFactor, OblaLio.IProgressTrackerTask progressTracker)
    {
        return CreateMeshInternal(triplets, lengthFactor, OblaLio.Geometry.Accuracy.LengthAccuracy, null, progressTracker);
    }
    /// <summary>
    /// Uses the same default accuracy but passes the caller's faceMap through.
    /// </summary>
    internal static unsafe ConnectedMeshInternal* CreateMeshInternal(NativeLayouts.EpHandle* triplets, double lengthFactor, int* faceMap, OblaLio.IProgressTrackerTask progressTracker)
    {
        return CreateMeshInternal(triplets, lengthFactor, OblaLio.Geometry.Accuracy.LengthAccuracy, faceMap, progressTracker);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LoadTriplets(ConnectedMeshInternal* mesh, NativeLayouts.EpHandle* triplets)
    {
        return true;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StitchMeshes(ConnectedMeshInternal* mesh, ConnectedMeshInternal* other, [MarshalAs(UnmanagedType.U1)] bool stitchVoid)
    {
        // Forwards to pjw with null in the third position. stitchVoid is passed on unchanged.
        return pjw(mesh, other, null, stitchVoid);
    }
    /// <summary>
    /// Turns the less-than predicate MeshCompareForStitch into a three-way result. It returns -1
    /// when lhs orders before rhs, 1 when rhs orders before lhs, and 0 when neither does. The
    /// reversed call runs only when the first one is false, so ties cost two predicate calls.
    /// </summary>
    internal static unsafe int MeshFindForStitch(VertexWithIndex* lhs, VertexWithIndex* rhs)
    {
        int result = 0;
        if (MeshCompareForStitch(lhs, rhs))
        {
            result = -1;
        }
        else
        {
            int reverse;
            if (!MeshCompareForStitch(rhs, lhs))
            {
                // Neither vertex orders before the other, so the initial 0 is kept.
                reverse = result;
            }
            else
            {
                reverse = 1;
            }
            result = reverse;
        }
        return result;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VertexIdsEqual(aj.__l2.vWithId* self, aj.__l2.vWithId* other)
    {
        // Equality is derived from the ordering pkc: two vertices count as equal when neither is
        // less than the other.
        return !pkc(self, other) && !pkc(other, self);
    }
    /// <summary>
    /// The hash is the first eight bytes of the vertex read as an unsigned value; the hasher object
    /// is never read. VertexIdEquals compares those same eight bytes, so items it treats as equal
    /// always hash alike.
    /// </summary>
    internal static unsafe ulong GetVertexId(aj.__l14.wa* hasher, aj.__l2.vWithId* v)
    {
        return (ulong)(*(long*)v);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VertexIdEquals(aj.__l14.vz* comparer, aj.__l2.vWithId* left, aj.__l2.vWithId* right)
    {
        return *(long*)left == *(long*)right;
    }
    internal static unsafe void ShowBreakpoint(ConnectedMeshInternal* mesh, OblaLio.VisualBreakpoint visualBreakpont, System.Drawing.Color color)
    {
    }
    internal static unsafe void ShowBreakpointText(ConnectedMeshInternal* mesh, string visualBreakPointString)
    {
    }
    internal static unsafe void ClearBuffer(NativeLayouts.xn* self)
    {
        // Gives quj the same address as both its zw and zx views. ClearXv uses the identical call.
        quj((NativeLayouts.zw*)self, (NativeLayouts.zx*)self);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareEdgeLengths(EdgeLengthBasedCompare* comparer, int* left, int* right)
    {
        int leftIndex = *left;
        // The index comparison is computed first as the fallback and is replaced only when the two
        // values differ.
        bool result = leftIndex < *right;
        float leftLength = plr(comparer, leftIndex);
        float rightLength = plr(comparer, *right);
        // Widening float to double is exact, so this compares the same numbers as the floats
        // would. If either value is NaN, the inequality holds and the result becomes false.
        if ((double)leftLength != (double)rightLength)
        {
            result = (double)leftLength < (double)rightLength;
        }
        return result;
    }
    internal static unsafe void ClearRangeXo(NativeLayouts.xo* self)
    {
        qui((NativeLayouts.zs*)self, (NativeLayouts.zt*)self);
    }
    /// <summary>
    /// Runs pmk on the wrapper, then frees its 24 bytes only when bit 0 of flags is set. With flags
    /// 0 the storage stays with the caller. The same pointer is returned either way.
    /// </summary>
    internal static unsafe void* DeleteBvhWrapper(BVHWrapperFloat* wrapper, uint flags)
    {
        pmk(wrapper);
        if ((flags & 1u) != 0u)
        {
            delete((void*)wrapper, 24ul);
        }
        return (void*)wrapper;
    }
    /// <summary>
    /// Same flag rule as DeleteBvhWrapper: wgd always runs, and the 8-byte block is freed only when
    /// bit 0 is set.
    /// </summary>
    internal static unsafe void* DeleteMeshObjDist(MeshObjDist3Df* distance, uint flags)
    {
        wgd(distance);
        if ((flags & 1u) != 0u)
        {
            delete((void*)distance, 8ul);
        }
        return (void*)distance;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FindClosestPoint(BVHWrapperFloat* wrapper, float x, float y, float z, float* dist, int* triangleIndex, float* returnPt)
    {
        // The wrapper's first eight bytes hold a MeshObjDist3Df pointer. The query goes to wgc
        // with its two trailing arguments set to null.
        return wgc((MeshObjDist3Df*)*(long*)wrapper, x, y, z, dist, triangleIndex, returnPt, null, null);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FindNeighbors(BVHWrapperFloat* wrapper, float x, float y, float z, float epsilon, IntPointerView* neighbors, ahk* distances)
    {
        // Uses the same MeshObjDist3Df pointer from the wrapper's first eight bytes and passes the
        // search radius epsilon and both output buffers to whg.
        return whg((MeshObjDist3Df*)*(long*)wrapper, x, y, z, epsilon, neighbors, distances);
    }
    /// <summary>
    /// qcm runs every time; the 24 bytes are freed only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DeleteXq(NativeLayouts.xq* self, uint flags)
    {
        qcm(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self, 24ul);
        }
        return (void*)self;
    }
    /// <summary>
    /// Reads the pointer held in the first eight bytes. The two Alt variants below do exactly the
    /// same.
    /// </summary>
    internal static unsafe NativeLayouts.EtAllocator* GetDeleterPointer(NativeLayouts.xr* self)
    {
        return (NativeLayouts.EtAllocator*)*(long*)self;
    }
    internal static unsafe NativeLayouts.EtAllocator* GetDeleterPointerAlt(NativeLayouts.xr* self)
    {
        return (NativeLayouts.EtAllocator*)*(long*)self;
    }
    internal static unsafe NativeLayouts.EtAllocator* GetDeleterPointerAlt2(NativeLayouts.xr* self)
    {
        return (NativeLayouts.EtAllocator*)*(long*)self;
    }
    /// <summary>
    /// Skips pmt when the slot is zero, so releasing an empty holder does nothing. Otherwise the
    /// holder is viewed as a Deleter and given the stored value.
    /// </summary>
    internal static unsafe void ReleaseDeleter(NativeLayouts.xr* self)
    {
        long value = *(long*)self;
        if (value != 0L)
        {
            pmt((ak.__l2.Deleter*)self, value);
        }
    }
    internal static unsafe void ClearXt(NativeLayouts.xt* self)
    {
        qui((NativeLayouts.zs*)self, (NativeLayouts.zt*)self);
    }
    /// <summary>
    /// Returns the stored pointer plus 28 bytes; a node stored at 1000 yields 1028. The slot must
    /// hold a real pointer, since a zero slot would yield 28.
    /// </summary>
    internal static unsafe NativeLayouts.RkValue* GetDataOffset(NativeLayouts.xu* self)
    {
        return (NativeLayouts.RkValue*)(*(long*)self + 28L);
    }
    /// <summary>
    /// Zeroes the stored pointer without freeing or touching what it pointed to.
    /// </summary>
    internal static unsafe NativeLayouts.xu* ResetPointer(NativeLayouts.xu* self)
    {
        *(long*)self = 0L;
        return self;
    }
    internal static unsafe void ClearXv(NativeLayouts.xv* self)
    {
        quj((NativeLayouts.zw*)self, (NativeLayouts.zx*)self);
    }
    internal static unsafe EdgeWithSplitPoint* GetEdgeWithSplitAt(NativeLayouts.xw* self, ulong _Pos)
    {
        // Element i lies at base + i * 20, so position 3 is 60 bytes past the start. There is no
        // bounds check, so _Pos must stay below the element count.
        return (EdgeWithSplitPoint*)((long)(_Pos * 20ul) + *(long*)self);
    }
    internal static unsafe void PushEdgeWithSplit(NativeLayouts.xw* self, EdgeWithSplitPoint* _Val)
    {
        pnm(self, _Val);
    }
    internal static unsafe void ClearEdgeSplits(NativeLayouts.xw* self)
    {
        pxb(self);
    }
    internal static unsafe int** GetIntPointerAt(NativeLayouts.xx* self, ulong _Pos)
    {
        // Uses the same indexing with an 8-byte stride, so position 2 is 16 bytes in.
        return (int**)((long)(_Pos * 8ul) + *(long*)self);
    }
    internal static unsafe void PushIntPointer(NativeLayouts.xx* self, int** _Val)
    {
        pnt(self, _Val);
    }
    internal static unsafe void ClearIntPointers(NativeLayouts.xx* self)
    {
        pxi(self);
    }
    /// <summary>
    /// Transfers ownership out: the pointer is read, the slot is zeroed, and the old value is
    /// returned. A later DeleteMesh on this holder finds zero and frees nothing.
    /// </summary>
    internal static unsafe ConnectedMeshInternal* ReleaseMesh(NativeLayouts.xy* self)
    {
        long value = *(long*)self;
        *(long*)self = 0L;
        return (ConnectedMeshInternal*)value;
    }
    internal static unsafe ConnectedMeshInternal* GetMeshPointer(NativeLayouts.xy* self)
    {
        return (ConnectedMeshInternal*)*(long*)self;
    }
    /// <summary>
    /// Only a non-zero slot is cleaned up: mwt runs on the mesh, and then its 144 bytes are freed.
    /// The slot itself is not changed by this method.
    /// </summary>
    internal static unsafe void DeleteMesh(NativeLayouts.xy* self)
    {
        ConnectedMeshInternal* mesh;
        long value = *(long*)self;
        if (value != 0L)
        {
            mesh = (ConnectedMeshInternal*)value;
            mwt(mesh);
            delete((void*)mesh, 144ul);
        }
    }
    internal static unsafe void ClearXz(NativeLayouts.xz* self)
    {
        pxq(self);
    }
    internal static unsafe NativeLayouts.ya* ReturnYa(NativeLayouts.ya* self)
    {
        return self;
    }
    /// <summary>
    /// Same release protocol as ReleaseMesh. After this call, DeleteEq on the holder sees zero and
    /// does nothing.
    /// </summary>
    internal static unsafe NativeLayouts.TriangleVertexBuffer* ReleaseEq(NativeLayouts.yb* self)
    {
        long value = *(long*)self;
        *(long*)self = 0L;
        return (NativeLayouts.TriangleVertexBuffer*)value;
    }
    internal static unsafe NativeLayouts.TriangleVertexBuffer* GetEqPointer(NativeLayouts.yb* self)
    {
        return (NativeLayouts.TriangleVertexBuffer*)*(long*)self;
    }
    /// <summary>
    /// For a non-zero slot, nfe runs first and then the 24-byte buffer is freed; a zero slot is
    /// skipped.
    /// </summary>
    internal static unsafe void DeleteEq(NativeLayouts.yb* self)
    {
        NativeLayouts.TriangleVertexBuffer* buffer;
        long value = *(long*)self;
        if (value != 0L)
        {
            buffer = (NativeLayouts.TriangleVertexBuffer*)value;
            nfe(buffer);
            delete((void*)buffer, 24ul);
        }
    }
    /// <summary>
    /// Same release protocol: read, zero, return. This leaves DeleteEs nothing to free.
    /// </summary>
    internal static unsafe NativeLayouts.TriangleFaceBuffer* ReleaseEs(NativeLayouts.yc* self)
    {
        long value = *(long*)self;
        *(long*)self = 0L;
        return (NativeLayouts.TriangleFaceBuffer*)value;
    }
    internal static unsafe NativeLayouts.TriangleFaceBuffer* GetEsPointer(NativeLayouts.yc* self)
    {
        return (NativeLayouts.TriangleFaceBuffer*)*(long*)self;
    }
    /// <summary>
    /// For a non-zero slot, mqf runs before the 24-byte buffer is freed.
    /// </summary>
    internal static unsafe void DeleteEs(NativeLayouts.yc* self)
    {
        NativeLayouts.TriangleFaceBuffer* buffer;
        long value = *(long*)self;
        if (value != 0L)
        {
            buffer = (NativeLayouts.TriangleFaceBuffer*)value;
            mqf(buffer);
            delete((void*)buffer, 24ul);
        }
    }
    internal static unsafe void ClearYd(NativeLayouts.yd* self)
    {
        pya(self);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualWn(NativeLayouts.wn* self, NativeLayouts.wn* _Right)
    {
        // Iterators are compared only by the pointer in their first eight bytes.
        return *(long*)self != *(long*)_Right;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualWn(NativeLayouts.wn* self, NativeLayouts.wn* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }
    internal static unsafe NativeLayouts.ye* GetWmPlus16(NativeLayouts.wm* self)
    {
        // Returns the stored node pointer advanced by 16 bytes, so the ye data is taken to start
        // 16 bytes into each node.
        return (NativeLayouts.ye*)(*(long*)self + 16L);
    }
    internal static unsafe void ClearYf(NativeLayouts.yf* self)
    {
        pyd(self);
    }
    internal static unsafe NativeLayouts.wm* InsertSimpleEdge(NativeLayouts.xl* self, NativeLayouts.wm* target, af.SimpleEdge* _Keyval)
    {
        // Passes target to pyg along with the key. It returns target itself rather than any
        // separate result.
        pyg(self, target, _Keyval);
        return target;
    }
    internal static unsafe int* ReleaseIntBuffer(NativeLayouts.yg* self)
    {
        long value = *(long*)self;
        *(long*)self = 0L;
        return (int*)value;
    }
    internal static unsafe int* GetIntBuffer(NativeLayouts.yg* self)
    {
        return (int*)*(long*)self;
    }
    internal static unsafe int* GetIntAt(NativeLayouts.yg* self, ulong _Idx)
    {
        // Uses a 4-byte stride, so index 5 is 20 bytes past the base. There is no bounds check.
        return (int*)((long)(_Idx * 4ul) + *(long*)self);
    }
    /// <summary>
    /// Frees through wfi rather than delete, and only when the slot is non-zero.
    /// </summary>
    internal static unsafe void DeleteIntBuffer(NativeLayouts.yg* self)
    {
        long value = *(long*)self;
        if (value != 0L)
        {
            wfi((void*)value);
        }
    }
    internal static unsafe NativeLayouts.TriangleEdgeBuffer* ReleaseEr(NativeLayouts.yh* self)
    {
        long value = *(long*)self;
        *(long*)self = 0L;
        return (NativeLayouts.TriangleEdgeBuffer*)value;
    }
    internal static unsafe NativeLayouts.TriangleEdgeBuffer* GetErPointer(NativeLayouts.yh* self)
    {
        return (NativeLayouts.TriangleEdgeBuffer*)*(long*)self;
    }
    /// <summary>
    /// For a non-zero slot, nfc runs first and then the 24-byte buffer is freed.
    /// </summary>
    internal static unsafe void DeleteEr(NativeLayouts.yh* self)
    {
        NativeLayouts.TriangleEdgeBuffer* buffer;
        long value = *(long*)self;
        if (value != 0L)
        {
            buffer = (NativeLayouts.TriangleEdgeBuffer*)value;
            nfc(buffer);
            delete((void*)buffer, 24ul);
        }
    }
    internal static unsafe void ClearYi(NativeLayouts.yi* self)
    {
        pyr(self);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualWt(NativeLayouts.wt* self, NativeLayouts.wt* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }
    internal static unsafe NativeLayouts.yj* GetWsPlus16(NativeLayouts.ws* self)
    {
        // Applies the same 16-byte node offset as GetWmPlus16, here for the ws iterator.
        return (NativeLayouts.yj*)(*(long*)self + 16L);
    }
    internal static unsafe void ClearYk(NativeLayouts.yk* self)
    {
        DestroyYkBuffer(self);
    }
    internal static unsafe NativeLayouts.ws* InsertMeshPosition(NativeLayouts.xk* self, NativeLayouts.ws* target, MeshPosition** _Keyval)
    {
        // Like InsertSimpleEdge, it hands target to pyv and returns target unchanged.
        pyv(self, target, _Keyval);
        return target;
    }
    /// <summary>
    /// Same release protocol: after this call, DeleteEp on the holder frees nothing.
    /// </summary>
    internal static unsafe NativeLayouts.EpHandle* ReleaseEp(NativeLayouts.yl* self)
    {
        long value = *(long*)self;
        *(long*)self = 0L;
        return (NativeLayouts.EpHandle*)value;
    }
    internal static unsafe NativeLayouts.EpHandle* GetEpPointer(NativeLayouts.yl* self)
    {
        return (NativeLayouts.EpHandle*)*(long*)self;
    }
    internal static unsafe NativeLayouts.EpHandle* GetEpPointerAlt(NativeLayouts.yl* self)
    {
        return (NativeLayouts.EpHandle*)*(long*)self;
    }
    /// <summary>
    /// For a non-zero slot, mqo runs and then the 24-byte handle is freed.
    /// </summary>
    internal static unsafe void DeleteEp(NativeLayouts.yl* self)
    {
        NativeLayouts.EpHandle* handle;
        long value = *(long*)self;
        if (value != 0L)
        {
            handle = (NativeLayouts.EpHandle*)value;
            mqo(handle);
            delete((void*)handle, 24ul);
        }
    }
    internal static unsafe NativeLayouts.Block8Item68* CopyVs(NativeLayouts.ym* self, NativeLayouts.Block8Item68* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }
    internal static unsafe void PushVertexId(NativeLayouts.ym* self, aj.__l2.vWithId** _Val)
    {
        ppt(self, _Val);
    }
    internal static unsafe void ClearYm(NativeLayouts.ym* self)
    {
        pzk(self);
    }
    internal static unsafe void ClearYn(NativeLayouts.yn* self)
    {
        pzq(self);
    }
    internal static unsafe void ClearYo(NativeLayouts.yo* self)
    {
        DestroyYoBuffer(self);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualVo(NativeLayouts.Block8Item49* self, NativeLayouts.Block8Item49* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualVo(NativeLayouts.Block8Item49* self, NativeLayouts.Block8Item49* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }
    internal static unsafe NativeLayouts.Block8Item69* AdvanceVp(NativeLayouts.Block8Item69* self)
    {
        *(long*)self = *(long*)self + 16L;
        return self;
    }
    internal static unsafe aj.__l2.vWithId* GetVertexIdFromVp(NativeLayouts.Block8Item69* self)
    {
        return (aj.__l2.vWithId*)*(long*)self;
    }
    internal static unsafe NativeLayouts.yp* CastXcToYp(NativeLayouts.xc* self)
    {
        return (NativeLayouts.yp*)self;
    }
    internal static unsafe void ClearVertexRange(NativeLayouts.xc* self, aj.__l2.vWithId* _First, aj.__l2.vWithId* _Last)
    {
    }
    internal static unsafe aj.__l2.vWithId* GetVertexIdAt(NativeLayouts.xc* self, ulong _Pos)
    {
        // Uses a 16-byte stride, so position 4 is 64 bytes past the base.
        return (aj.__l2.vWithId*)((long)(_Pos * 16ul) + *(long*)self);
    }
    internal static unsafe NativeLayouts.Block8Item69* CopyVpFromXc(NativeLayouts.xc* self, NativeLayouts.Block8Item69* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }
    internal static unsafe void PushVertexIdXc(NativeLayouts.xc* self, aj.__l2.vWithId* _Val)
    {
        pqs(self, _Val);
    }
    internal static unsafe void ClearXc(NativeLayouts.xc* self)
    {
        qah(self);
    }
    internal static unsafe NativeLayouts.EtElement* GetEtAt(NativeLayouts.yq* self, ulong _Pos)
    {
        // Uses a 24-byte stride, so position 2 starts 48 bytes in.
        return (NativeLayouts.EtElement*)((long)(_Pos * 24ul) + *(long*)self);
    }
    internal static unsafe NativeLayouts.EtElement* GetEtPointer(NativeLayouts.yq* self)
    {
        return (NativeLayouts.EtElement*)*(long*)self;
    }
    internal static unsafe void ClearYq(NativeLayouts.yq* self)
    {
        qas(self);
    }
    internal static unsafe NativeLayouts.yr* ReturnYr(NativeLayouts.yr* self)
    {
        return self;
    }
    internal static unsafe IndexPosition* GetIndexPositionAt(NativeLayouts.wz* self, ulong _Pos)
    {
        // Uses a 16-byte stride per IndexPosition, so position 1 starts 16 bytes in.
        return (IndexPosition*)((long)(_Pos * 16ul) + *(long*)self);
    }
    internal static unsafe NativeLayouts.Block8Item61* CopyVuFromWz(NativeLayouts.wz* self, NativeLayouts.Block8Item61* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }
    internal static unsafe void ClearWz(NativeLayouts.wz* self)
    {
        qay(self);
    }
    internal static unsafe NativeLayouts.ys* ReturnYs(NativeLayouts.ys* self)
    {
        return self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualVm(NativeLayouts.vm* self, NativeLayouts.vm* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualVm(NativeLayouts.vm* self, NativeLayouts.vm* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }
    internal static unsafe NativeLayouts.vm* ClearVmAbb(NativeLayouts.vm* self)
    {
        // Runs qaz on the same address viewed as abb, then returns self.
        qaz((NativeLayouts.abb*)self);
        return self;
    }
    internal static unsafe int* GetVmPlus28(NativeLayouts.vm* self)
    {
        // Applies the same 28-byte offset from the stored pointer as GetDataOffset.
        return (int*)(*(long*)self + 28L);
    }
    internal static unsafe NativeLayouts.vm* ResetVm(NativeLayouts.vm* self)
    {
        *(long*)self = 0L;
        return self;
    }
    internal static unsafe NativeLayouts.vm* CopyVmFromWu(NativeLayouts.wu* self, NativeLayouts.vm* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }
    internal static unsafe void ClearWu(NativeLayouts.wu* self)
    {
        qui((NativeLayouts.zs*)self, (NativeLayouts.zt*)self);
    }
    internal static unsafe NativeLayouts.IteratorNode* ResetKp(NativeLayouts.IteratorNode* self)
    {
        *(long*)self = 0L;
        return self;
    }
    internal static unsafe sbyte* ReleaseSbytePointer(msclr.interop.details.yt* self)
    {
        // Takes ownership of the character buffer. The slot is zeroed and the old pointer
        // returned, so FreeSbytePointer afterwards is handed zero.
        long value = *(long*)self;
        *(long*)self = 0L;
        return (sbyte*)value;
    }
    internal static unsafe sbyte* GetSbytePointer(msclr.interop.details.yt* self)
    {
        return (sbyte*)*(long*)self;
    }
    internal static unsafe void FreeSbytePointer(msclr.interop.details.yt* self)
    {
        // Passes the stored pointer to wfi as it is, including when it is zero.
        wfi((void*)*(long*)self);
    }
    internal static unsafe msclr.interop.details.yt* AllocateSbyte(msclr.interop.details.yt* self, ulong _size)
    {
        *(long*)self = (long)wfh(_size);
        return self;
    }
    internal static unsafe char* GetCharPointer(msclr.interop.details.yu* self)
    {
        return (char*)*(long*)self;
    }
    internal static unsafe void FreeCharPointer(msclr.interop.details.yu* self)
    {
        wfi((void*)*(long*)self);
    }
    /// <summary>
    /// Converts a character count to bytes at two bytes per char. Counts up to long.MaxValue double
    /// normally, so 5 chars request 10 bytes. Anything larger requests ulong.MaxValue instead of a
    /// product that would wrap; for example, 2^63 chars would otherwise wrap to 0.
    /// </summary>
    internal static unsafe msclr.interop.details.yu* AllocateChars(msclr.interop.details.yu* self, ulong _size)
    {
        ulong byteCount;
        if (_size <= 9223372036854775807ul)
        {
            byteCount = _size * 2ul;
        }
        else
        {
            byteCount = ulong.MaxValue;
        }
        *(long*)self = (long)wfh(byteCount);
        return self;
    }
    /// <summary>
    /// Acts only on a non-zero slot. The holder is viewed as an AbhHandle, and DestroyAbhNode
    /// receives the stored node.
    /// </summary>
    internal static unsafe void DeleteZk(NativeLayouts.ZkHandle* self)
    {
        long value = *(long*)self;
        if (value != 0L)
        {
            DestroyAbhNode((NativeLayouts.AbhHandle*)self, (GaussMapHierarchy.Node*)value);
        }
    }
    internal static unsafe ulong* GetUlongPointer(NativeLayouts.ContainerRef* self)
    {
        return (ulong*)*(long*)self;
    }
    internal static unsafe NativeLayouts.Block8Item59* CopyQrFromLc(NativeLayouts.ContainerRef* self, NativeLayouts.Block8Item59* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }
    internal static unsafe void ClearMeshVectors(NativeLayouts.MeshVectorBuffer* self, MeshVector* _First, MeshVector* _Last)
    {
    }
    internal static unsafe MeshVector* GetMeshVectorPointer(NativeLayouts.MeshVectorBuffer* self)
    {
        return (MeshVector*)*(long*)self;
    }
    internal static unsafe void PushMeshVector(NativeLayouts.MeshVectorBuffer* self, MeshVector* _Val)
    {
        psq(self, _Val);
    }
    internal static unsafe NativeLayouts.EtElement** GetEtPointerPointer(NativeLayouts.EtAllocator* self)
    {
        return (NativeLayouts.EtElement**)*(long*)self;
    }
    internal static unsafe void PushDouble(NativeLayouts.DoubleAllocatorKl* self, double* _Val)
    {
        psy(self, _Val);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualXb(NativeLayouts.Block8Item40* self, NativeLayouts.Block8Item40* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }
    internal static unsafe NativeLayouts.Block8Item40* AdvanceXb(NativeLayouts.Block8Item40* self)
    {
        *(long*)self = *(long*)self + 8L;
        return self;
    }
    internal static unsafe ConnectedMeshInternal** GetConnectedMeshPointers(NativeLayouts.Block8Item40* self)
    {
        return (ConnectedMeshInternal**)*(long*)self;
    }
    internal static unsafe VertexWithIndex* GetVertexWithIndexAt(NativeLayouts.xa* self, ulong _Pos)
    {
        // Uses a 16-byte stride per VertexWithIndex, so position 3 is 48 bytes in.
        return (VertexWithIndex*)((long)(_Pos * 16ul) + *(long*)self);
    }
    internal static unsafe NativeLayouts.Block8Item67* CopyVtFromXa(NativeLayouts.xa* self, NativeLayouts.Block8Item67* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }
    internal static unsafe void ClearXa(NativeLayouts.xa* self)
    {
        qbz(self);
    }
    internal static unsafe ConnectedMeshInternal** GetMeshPointerAt(NativeLayouts.xm* self, ulong _Pos)
    {
        // Uses an 8-byte stride because each element is a mesh pointer; position 2 is 16 bytes in.
        return (ConnectedMeshInternal**)((long)(_Pos * 8ul) + *(long*)self);
    }
    internal static unsafe void PushMeshPointer(NativeLayouts.xm* self, ConnectedMeshInternal** _Val)
    {
        ptn(self, _Val);
    }
    internal static unsafe void ClearXm(NativeLayouts.xm* self)
    {
        qcf(self);
    }
    internal static unsafe int* GetIntPointerFromEt(NativeLayouts.EtElement* self)
    {
        return (int*)*(long*)self;
    }
    internal static unsafe NativeLayouts.Block8Item54* CopyNrFromEt(NativeLayouts.EtElement* self, NativeLayouts.Block8Item54* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }
    internal static unsafe int* GetIntPointerFromEtAlt(NativeLayouts.EtElement* self)
    {
        return (int*)*(long*)self;
    }
    internal static unsafe PolygonWithNeighbors* GetPolygonAt(NativeLayouts.wv* self, ulong _Pos)
    {
        // Uses a 52-byte stride per polygon record, so position 2 starts 104 bytes in.
        return (PolygonWithNeighbors*)((long)(_Pos * 52ul) + *(long*)self);
    }
    internal static unsafe void ClearPolygons(NativeLayouts.wv* self)
    {
        qck(self);
    }
    internal static unsafe NativeLayouts.zl* ReturnZl(NativeLayouts.zl* self)
    {
        return self;
    }
    internal static unsafe PNTriangleControlPts* GetPnTrianglePointsAt(NativeLayouts.xq* self, ulong _Pos)
    {
        // Uses a 196-byte stride per control-point record, so position 1 starts 196 bytes past the
        // base.
        return (PNTriangleControlPts*)((long)(_Pos * 196ul) + *(long*)self);
    }
    internal static unsafe void ClearXq(NativeLayouts.xq* self)
    {
        qcm(self);
    }
    internal static unsafe NativeLayouts.zm* ReturnZm(NativeLayouts.zm* self)
    {
        return self;
    }
    internal static unsafe TriangleEdge* GetTriangleEdgePointer(NativeLayouts.TriangleEdgeBuffer* self)
    {
        return (TriangleEdge*)*(long*)self;
    }
    internal static unsafe void PushTriangleEdge(NativeLayouts.TriangleEdgeBuffer* self, TriangleEdge* _Val)
    {
        pup(self, _Val);
    }
    internal static unsafe void PushTriangleEdgeAlt(NativeLayouts.TriangleEdgeBuffer* self, TriangleEdge* _Val)
    {
        pur(self, _Val);
    }
    internal static unsafe void PushTriangleVertex(NativeLayouts.TriangleVertexBuffer* self, TriangleVertex* _Val)
    {
        puy(self, _Val);
    }
    internal static unsafe TriangleEdgeStruct* GetTriangleEdgeStructAt(NativeLayouts.wy* self, ulong _Pos)
    {
        // Uses an 8-byte stride per TriangleEdgeStruct.
        return (TriangleEdgeStruct*)((long)(_Pos * 8ul) + *(long*)self);
    }
    internal static unsafe void PushTriangleEdgeStruct(NativeLayouts.wy* self, TriangleEdgeStruct* _Val)
    {
        pvi(self, _Val);
    }
    internal static unsafe void ClearWy(NativeLayouts.wy* self)
    {
        qdg(self);
    }
    internal static unsafe MeshPosition* GetMeshPositionPointer(NativeLayouts.EpHandle* self)
    {
        return (MeshPosition*)*(long*)self;
    }
    internal static unsafe void NoOpFv(NativeLayouts.fv* self)
    {
    }
    internal static unsafe void NoOpFz(NativeLayouts.fz* self)
    {
    }
    internal static unsafe NativeLayouts.RkValue* ReturnRkPointer(NativeLayouts.RkValue* _Val)
    {
        return _Val;
    }
    internal static unsafe NativeLayouts.EtAllocator** CastZpToKjPointers(NativeLayouts.Block8Item32* self)
    {
        // Reinterprets the same address as another view; nothing is read, so the result aliases
        // self.
        return (NativeLayouts.EtAllocator**)self;
    }
    internal static unsafe ak.__l2.Deleter* CastZpToDeleter(NativeLayouts.Block8Item32* self)
    {
        return (ak.__l2.Deleter*)self;
    }
    internal static unsafe NativeLayouts.zs* CastXtToZs(NativeLayouts.xt* self)
    {
        return (NativeLayouts.zs*)self;
    }
    internal static unsafe NativeLayouts.zs* CastXtToZsAlt(NativeLayouts.xt* self)
    {
        return (NativeLayouts.zs*)self;
    }
    internal static unsafe NativeLayouts.zt* CastXtToZt(NativeLayouts.xt* self)
    {
        return (NativeLayouts.zt*)self;
    }
    internal static unsafe NativeLayouts.RkValue* GetDataOffsetAlt(NativeLayouts.xu* self)
    {
        return (NativeLayouts.RkValue*)(*(long*)self + 28L);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualZv(NativeLayouts.zv* self, NativeLayouts.zv* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }
    internal static unsafe NativeLayouts.zv* ResetZv(NativeLayouts.zv* self)
    {
        *(long*)self = 0L;
        return self;
    }
    internal static unsafe NativeLayouts.zw* CastXvToZw(NativeLayouts.xv* self)
    {
        return (NativeLayouts.zw*)self;
    }
    internal static unsafe NativeLayouts.zx* CastXvToZx(NativeLayouts.xv* self)
    {
        return (NativeLayouts.zx*)self;
    }
    internal static unsafe NativeLayouts.zy* CastXvToZy(NativeLayouts.xv* self)
    {
        return (NativeLayouts.zy*)self;
    }
    internal static unsafe NativeLayouts.xu* ConstructXuFromKey(NativeLayouts.xv* self, NativeLayouts.xu* target, int* _Keyval)
    {
        *(long*)target = (long)qxn(self, _Keyval);
        return target;
    }
    internal static unsafe NativeLayouts.xu* CopyXuFromXv(NativeLayouts.xv* self, NativeLayouts.xu* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }
    internal static unsafe EdgeWithSplitPoint** CastXwToEdgeSplits(NativeLayouts.xw* self)
    {
        return (EdgeWithSplitPoint**)self;
    }
    internal static unsafe EdgeWithSplitPoint** CastXwToEdgeSplitsAlt(NativeLayouts.xw* self)
    {
        return (EdgeWithSplitPoint**)self;
    }
    internal static unsafe NativeLayouts.Block24Item83* CastXwToAaa(NativeLayouts.xw* self)
    {
        return (NativeLayouts.Block24Item83*)self;
    }
    internal static unsafe NativeLayouts.aab* CastXwToAab(NativeLayouts.xw* self)
    {
        return (NativeLayouts.aab*)self;
    }
    internal static unsafe void ClearEdgeSplitRange(NativeLayouts.xw* self, EdgeWithSplitPoint* _First, EdgeWithSplitPoint* _Last)
    {
    }
    internal static unsafe int*** CastXxToIntPointers(NativeLayouts.xx* self)
    {
        return (int***)self;
    }
    internal static unsafe int*** CastXxToIntPointersAlt(NativeLayouts.xx* self)
    {
        return (int***)self;
    }
    internal static unsafe NativeLayouts.Block24Item107* CastXxToAac(NativeLayouts.xx* self)
    {
        return (NativeLayouts.Block24Item107*)self;
    }
    internal static unsafe NativeLayouts.aad* CastXxToAad(NativeLayouts.xx* self)
    {
        return (NativeLayouts.aad*)self;
    }
    internal static unsafe void ClearIntPointerRange(NativeLayouts.xx* self, int** _First, int** _Last)
    {
    }
    internal static unsafe ConnectedMeshInternal** CastAaeToMeshPointers(NativeLayouts.Block8Item11* self)
    {
        return (ConnectedMeshInternal**)self;
    }
    internal static unsafe ConnectedMeshInternal** CastAaeToMeshPointersAlt(NativeLayouts.Block8Item11* self)
    {
        return (ConnectedMeshInternal**)self;
    }
    internal static unsafe NativeLayouts.aaf* CastAaeToAaf(NativeLayouts.Block8Item11* self)
    {
        return (NativeLayouts.aaf*)self;
    }
    internal static unsafe ConnectedMeshInternal* GetMeshPointerFromXy(NativeLayouts.xy* self)
    {
        return (ConnectedMeshInternal*)*(long*)self;
    }
    /// <summary>
    /// Null is ignored. Otherwise mwt runs and 144 bytes are freed, the same cleanup DeleteMesh
    /// performs on a holder.
    /// </summary>
    internal static unsafe void DeleteMeshPointer(NativeLayouts.aaf* self, ConnectedMeshInternal* _Ptr)
    {
        if (_Ptr != null)
        {
            mwt(_Ptr);
            delete((void*)_Ptr, 144ul);
        }
    }
    internal static unsafe NativeLayouts.wx** CastXzToWxPointers(NativeLayouts.xz* self)
    {
        return (NativeLayouts.wx**)self;
    }
    internal static unsafe NativeLayouts.TriangleVertexBuffer** CastAagToEqPointers(NativeLayouts.Block8Item31* self)
    {
        return (NativeLayouts.TriangleVertexBuffer**)self;
    }
    internal static unsafe NativeLayouts.TriangleVertexBuffer** CastAagToEqPointersAlt(NativeLayouts.Block8Item31* self)
    {
        return (NativeLayouts.TriangleVertexBuffer**)self;
    }
    internal static unsafe NativeLayouts.aah* CastAagToAah(NativeLayouts.Block8Item31* self)
    {
        return (NativeLayouts.aah*)self;
    }
    internal static unsafe NativeLayouts.TriangleVertexBuffer* GetEqPointerFromYb(NativeLayouts.yb* self)
    {
        return (NativeLayouts.TriangleVertexBuffer*)*(long*)self;
    }
    /// <summary>
    /// Null is ignored. Otherwise nfe runs and then the 24-byte buffer is freed, matching DeleteEq.
    /// </summary>
    internal static unsafe void DeleteEqPointer(NativeLayouts.aah* self, NativeLayouts.TriangleVertexBuffer* _Ptr)
    {
        if (_Ptr != null)
        {
            nfe(_Ptr);
            delete((void*)_Ptr, 24ul);
        }
    }
    internal static unsafe NativeLayouts.TriangleFaceBuffer** CastAaiToEsPointers(NativeLayouts.Block8Item30* self)
    {
        return (NativeLayouts.TriangleFaceBuffer**)self;
    }
    internal static unsafe NativeLayouts.TriangleFaceBuffer** CastAaiToEsPointersAlt(NativeLayouts.Block8Item30* self)
    {
        return (NativeLayouts.TriangleFaceBuffer**)self;
    }
    internal static unsafe NativeLayouts.aaj* CastAaiToAaj(NativeLayouts.Block8Item30* self)
    {
        return (NativeLayouts.aaj*)self;
    }
    internal static unsafe NativeLayouts.TriangleFaceBuffer* GetEsPointerFromYc(NativeLayouts.yc* self)
    {
        return (NativeLayouts.TriangleFaceBuffer*)*(long*)self;
    }
    /// <summary>
    /// Null is ignored. Otherwise mqf runs and then the 24-byte buffer is freed, matching DeleteEs.
    /// </summary>
    internal static unsafe void DeleteEsPointer(NativeLayouts.aaj* self, NativeLayouts.TriangleFaceBuffer* _Ptr)
    {
        if (_Ptr != null)
        {
            mqf(_Ptr);
            delete((void*)_Ptr, 24ul);
        }
    }
    internal static unsafe NativeLayouts.ye* GetWnPlus16(NativeLayouts.wn* self)
    {
        // Applies the same 16-byte node offset as GetWmPlus16, here starting from a wn iterator.
        return (NativeLayouts.ye*)(*(long*)self + 16L);
    }
    internal static unsafe NativeLayouts.wm* CopyWmFromYf(NativeLayouts.yf* self, NativeLayouts.wm* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }
    /// <summary>
    /// Writes 0f into the first four bytes and ignores both the hash and key-equality arguments.
    /// Nothing else in the object is initialised here.
    /// </summary>
    internal static unsafe NativeLayouts.aak* ResetFloatMap(NativeLayouts.aak* self, aj.__l49.vw _Hasharg, NativeLayouts.vv _Keyeqarg)
    {
        *(float*)self = 0f;
        return self;
    }
    internal static unsafe NativeLayouts.aal* ReturnAal(NativeLayouts.aal* self)
    {
        return self;
    }
    internal static unsafe int** CastAamToIntPointers(NativeLayouts.Block8Item26* self)
    {
        return (int**)self;
    }
}
