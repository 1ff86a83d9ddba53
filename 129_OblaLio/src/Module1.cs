internal partial class Module1 {
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int uninitialized;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress vtablesProgress;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress nativeProgress;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int initialized;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool isDefaultDomain;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress perProcessProgress;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress perAppDomainProgress;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void* lockHandle;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int lockRefCount;

    /// <summary>
    /// None of the extern declarations below has a managed body, so each call goes straight into
    /// unmanaged code. SuppressUnmanagedCodeSecurity skips the security stack walk that would
    /// otherwise run on each such call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void UnmanagedFpreset();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int UnmanagedControlFp(uint* p0, uint p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint FloorOfLog2(ulong p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void RaiseNativeError(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PFEntityGetBoundsProperty(ulong p0, uint p1, double* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeallocateNative(void* p0, ulong p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void RaiseNativeErrorSecondary(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint PFSolidMergeVertices(ulong p0, PTSolidMergeVerticesOpts* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint PFSolidCreateFromEntityGroup(ulong p0, PTSolidFromEntityGroupOpts* p1, ulong* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint PFPositionCreate(ulong p0, double* p1, double* p2, double* p3, ulong* p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint PFEntityGroupUnion(ulong p0, ulong p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint PFSolidEmboss(ulong p0, double p1, PTEmbossOpts* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint PFEdgeGetVertices(ulong p0, ulong* p1, ulong* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint PFFaceGetEdges(ulong p0, PTFaceEdgeData* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint PFEntityGroupCreateFromCategory(ulong p0, ulong p1, ulong* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint PFCategoryCreate(ulong p0, PTCriterion p1, PTCategoryOpts* p2, ulong* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int strncpy_s(sbyte* p0, ulong p1, sbyte* p2, ulong p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PFEntitySetPointerProperty(ulong p0, uint p1, void* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _iobuf* __acrt_iob_func(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetWindowThreadProcessId(HWND__* p0, uint* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint GetTickCount();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint GetCurrentProcessId();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern short GetAsyncKeyState(int p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* GetForegroundWindow();

    /// <summary>
    /// Reports long.MaxValue as the largest stream size, whatever stream is involved.
    /// </summary>
    internal static long MaxStreamSize() {
        return long.MaxValue;
    }

    internal static unsafe void* AllocateRaw(ulong _Bytes) {
        return @new(_Bytes);
    }

    internal static ulong ConvertSize(ulong _Len) {
        return _Len;
    }

    /// <summary>
    /// Returns null whatever the iterator holds, so no caller can reach a container through this
    /// route.
    /// </summary>
    internal static unsafe std._Container_base0* GetContainer(std._Iterator_base0* self) {
        return null;
    }

    /// <summary>
    /// Copies the container's first 8-byte word into the iterator's first word; nothing else in
    /// either block is read or written.
    /// </summary>
    internal static unsafe void AdoptParent(std._Iterator_base12* self, std._Container_base12* _Parent) {
        // A null parent clears the iterator's word.
        if (_Parent != null) {
            *(long*)self = *(long*)_Parent;
        } else {
            *(long*)self = 0L;
        }
    }

    internal static unsafe std._Fake_proxy_ptr_impl* CreateFakeProxy(std._Fake_proxy_ptr_impl* self, std._Fake_allocator* allocator, std._Container_base0* container) {
        return self;
    }

    internal static unsafe void ReleaseFakeProxy(std._Fake_proxy_ptr_impl* self) {
    }

    internal static unsafe std.bp* InitPlaceholder(std.bp* self) {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.bp* AssignPlaceholder(std.bp* self, std.bp* other) {
        return self;
    }

    /// <summary>
    /// Rounds up where FloorOfLog2 rounds down, by taking the floor of one less and adding one. For
    /// 8: floor(log2 7) = 2, plus 1 gives 3. For 9: floor(log2 8) = 3, plus 1 gives 4. For 0, the
    /// subtraction wraps to ulong.MaxValue before the call.
    /// </summary>
    internal static uint CeilingOfLog2(ulong _Value) {
        return FloorOfLog2(_Value - 1ul) + 1u;
    }

    internal static unsafe uint MeshBeginCallback(void* app_data) {
        return 0u;
    }

    /// <summary>
    /// Of all the sizes passed in, only num_faces is used: it goes to bnv, with app_data taken as a
    /// vector of ulong. The vertex outputs are left untouched, and 0 is returned as for the begin
    /// and end callbacks.
    /// </summary>
    internal static unsafe uint MeshSizesCallback(void* app_data, uint num_faces, uint num_loops, uint num_vertex_indices, uint num_vertices, uint vertex_array_size, a.br** vertices, void*** vertex_app_data) {
        bnv((std.aa*)app_data, num_faces);
        return 0u;
    }

    internal static unsafe uint MeshEndCallback(void* app_data) {
        return 0u;
    }

    internal static unsafe void DestroyBuckets(std.bu* self) {
        boc(self);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool MapIteratorNotEqual(std.at* self, std.at* _Right) {
        // Map iterators are a single pointer word, so two differ exactly when they hold different
        // node addresses. No deeper comparison is made.
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe std.bv* MapIteratorValue(std.ar* self) {
        // A node's value lies 16 bytes past the node address that the iterator holds, and the same
        // offset is used by every node-value accessor in this class.
        return (std.bv*)(*(long*)self + 16L);
    }

    internal static unsafe void DestroyMapList(std.bw* self) {
        bog(self);
    }

    internal static unsafe std.ar* MapFind(std.bt* self, std.ar* result, ulong* _Keyval) {
        boi(self, result, _Keyval);
        return result;
    }

    /// <summary>
    /// Indexes without a bounds check, from the first-element pointer at the start of the vector
    /// block. For _Pos 3 the result lies 12 bytes past that pointer, so any range check must happen
    /// before the call.
    /// </summary>
    internal static unsafe int* IntVectorAt(std.bx* self, ulong _Pos) {
        return (int*)((long)(_Pos * 4ul) + *(long*)self);
    }

    internal static unsafe std.ab* IntVectorBegin(std.bx* self, std.ab* result) {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe void IntVectorPushBack(std.bx* self, int* _Val) {
        bnc(self, _Val);
    }

    internal static unsafe void DestroyIntVector(std.bx* self) {
        bot(self);
    }

    /// <summary>
    /// The 8-byte word at self holds the IntPtr form of a GCHandle, and the array is that handle's
    /// current target. AllocIntArrayHandle must run first. After FreeIntArrayHandle the word is 0,
    /// and turning a zero IntPtr back into a GCHandle throws InvalidOperationException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe int[] GetIntArray(bz* self) {
        nint handlePointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        return (int[])handle.Target;
    }

    /// <summary>
    /// Does exactly the same as GetIntArray: it reads the handle's target and casts it to int[].
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe int[] ToIntArray(bz* self) {
        nint handlePointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        return (int[])handle.Target;
    }

    /// <summary>
    /// Swaps the handle's target in place, so the word at self keeps the same handle value and any
    /// other copy of that word sees the new array.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe bz* SetIntArray(bz* self, int[] values) {
        nint handlePointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        handle.Target = values;
        return self;
    }

    /// <summary>
    /// Frees the handle and then zeroes the word. A later Get or Set on the same block therefore
    /// fails on the zero handle rather than reaching a freed one.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeIntArrayHandle(bz* self) {
        nint handlePointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        handle.Free();
        *(long*)self = 0L;
    }

    /// <summary>
    /// Makes a handle whose target is null and stores its pointer form in the first word. Until
    /// SetIntArray runs, GetIntArray returns null.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe bz* AllocIntArrayHandle(bz* self) {
        System.IntPtr handlePointer = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)self = (long)handlePointer.ToPointer();
        return self;
    }

    /// <summary>
    /// Uses the same handle-in-a-word scheme as the int array helpers, with float[] targets, and
    /// follows the same order of Alloc, Get or Set, then Free.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe float[] GetFloatArray(ca* self) {
        nint handlePointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        return (float[])handle.Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ca* SetFloatArray(ca* self, float[] values) {
        nint handlePointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        handle.Target = values;
        return self;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeFloatArrayHandle(ca* self) {
        nint handlePointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        handle.Free();
        *(long*)self = 0L;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe ca* AllocFloatArrayHandle(ca* self) {
        System.IntPtr handlePointer = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)self = (long)handlePointer.ToPointer();
        return self;
    }

    /// <summary>
    /// Elements are 8 bytes, so _Pos 2 lies 16 bytes past the first-element pointer. As with
    /// IntVectorAt, nothing checks the position against the vector's length.
    /// </summary>
    internal static unsafe ulong* U64VectorAt(std.aa* self, ulong _Pos) {
        return (ulong*)((long)(_Pos * 8ul) + *(long*)self);
    }

    internal static unsafe ulong* U64VectorData(std.aa* self) {
        return (ulong*)*(long*)self;
    }

    internal static unsafe void U64VectorPushBack(std.aa* self, ulong* _Val) {
        bnx(self, _Val);
    }

    internal static unsafe void DestroyU64Vector(std.aa* self) {
        bph(self);
    }

    internal static unsafe std.ab* InitIntIterator(std.ab* self, int* _Parg, std._Container_base0* _Pvector) {
        *(long*)self = (long)_Parg;
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool MapIteratorEqual(std.at* self, std.at* _Right) {
        return *(long*)self == *(long*)_Right;
    }

    internal static unsafe std.bv* MapConstIteratorValue(std.at* self) {
        return (std.bv*)(*(long*)self + 16L);
    }

    internal static unsafe std.bv* MapIteratorArrow(std.ar* self) {
        return (std.bv*)(*(long*)self + 16L);
    }

    internal static unsafe std.ar* MapListBegin(std.bw* self, std.ar* result) {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// Writes 0 into the leading float of the block. The hasher and key-equality arguments are
    /// ignored.
    /// </summary>
    internal static unsafe std.cn* InitHashTraits(std.cn* self, std.ae _Hasharg, std.ad _Keyeqarg) {
        *(float*)self = 0f;
        return self;
    }

    internal static unsafe std.co* InitNodeAllocator(std.co* self) {
        return self;
    }

    internal static unsafe int** IntVectorFirstRef(std.bx* self) {
        return (int**)self;
    }

    internal static unsafe int** IntVectorFirstRefConst(std.bx* self) {
        return (int**)self;
    }

    internal static unsafe std.cp* IntVectorPair(std.bx* self) {
        return (std.cp*)self;
    }

    internal static unsafe std.cq* IntVectorAllocator(std.bx* self) {
        return (std.cq*)self;
    }

    internal static unsafe void IntVectorOrphanAll(std.bx* self) {
    }

    internal static unsafe void IntVectorOrphanRange(std.bx* self, int* _First, int* _Last) {
    }

    internal static unsafe void IntVectorCheckRange(std.bx* self, int* _First, int* _Last) {
    }

    /// <summary>
    /// 4611686018427387903 is the largest count whose size in 4-byte elements still fits in a
    /// ulong: times 4 it is 2^64 - 4, and one more element would wrap.
    /// </summary>
    internal static unsafe ulong IntVectorMaxSize(std.bx* self) {
        return 4611686018427387903ul;
    }

    internal static unsafe ulong** U64VectorFirstRef(std.aa* self) {
        return (ulong**)self;
    }

    internal static unsafe ulong** U64VectorFirstRefConst(std.aa* self) {
        return (ulong**)self;
    }

    internal static unsafe std.cr* U64VectorPair(std.aa* self) {
        return (std.cr*)self;
    }

    internal static unsafe std.cs* U64VectorAllocator(std.aa* self) {
        return (std.cs*)self;
    }

    internal static unsafe void U64VectorOrphanAll(std.aa* self) {
    }

    internal static unsafe void U64VectorOrphanRange(std.aa* self, ulong* _First, ulong* _Last) {
    }

    internal static unsafe void U64VectorCheckRange(std.aa* self, ulong* _First, ulong* _Last) {
    }

    internal static unsafe ulong U64VectorMaxSize(std.aa* self) {
        // 2305843009213693951 is the largest count of 8-byte elements whose byte size fits in a
        // ulong. The same limit is used for buckets and for the double vector below.
        return 2305843009213693951ul;
    }

    internal static unsafe std.bv* MapValueAddress(std.bv* _Val) {
        return _Val;
    }

    internal static unsafe std.cp* IntValuePair(std.cu* self) {
        return (std.cp*)self;
    }

    internal static unsafe std.cq* IntValueAllocator(std.cu* self) {
        return (std.cq*)self;
    }

    internal static unsafe std.ac* InitIntConstIterator(std.ac* self, int* _Parg, std._Container_base0* _Pvector) {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe ulong IntAllocatorMaxSize(std.cq* allocator) {
        return 4611686018427387903ul;
    }

    internal static unsafe std.cw* BucketsPair(std.bu* self) {
        return (std.cw*)self;
    }

    internal static unsafe std.cx* BucketsAllocator(std.bu* self) {
        return (std.cx*)self;
    }

    internal static unsafe void BucketsOrphanAll(std.bu* self) {
    }

    internal static unsafe void BucketsOrphanRange(std.bu* self, std.ap* _First, std.ap* _Last) {
    }

    /// <summary>
    /// Returns a pointer to the larger value. On a tie it returns _Left, so with 7 and 7 the left
    /// operand comes back.
    /// </summary>
    internal static unsafe ulong* MaxOfU64(ulong* _Left, ulong* _Right) {
        ulong* larger;
        if (*_Left >= *_Right) {
            larger = _Left;
        } else {
            larger = _Right;
        }
        return larger;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool MapListIteratorNotEqual(std.af* self, std.af* _Right) {
        return *(long*)self != *(long*)_Right;
    }

    /// <summary>
    /// Buckets hold node pointers, so the value sits 16 bytes into the node they point at, as it
    /// does for map iterators.
    /// </summary>
    internal static unsafe std.bv* BucketValue(std.ap* self) {
        return (std.bv*)(*(long*)self + 16L);
    }

    internal static unsafe std.ar* InitMapIterator(std.ar* self, std.cy* _Pnode, std.cz* _Plist) {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.cy** MapListHeadRef(std.bw* self) {
        return (std.cy**)self;
    }

    internal static unsafe std.cz* MapListVal(std.bw* self) {
        return (std.cz*)self;
    }

    internal static unsafe std.da* MapListAllocator(std.bw* self) {
        return (std.da*)self;
    }

    internal static unsafe float* MapMaxLoadFactorRef(std.bt* self) {
        return (float*)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HashKeysDiffer(std.cn* self, ulong* _Keyval1, ulong* _Keyval2) {
        return *_Keyval1 != *_Keyval2;
    }

    internal static unsafe std.cp* IntVectorPairConst(std.bx* self) {
        return (std.cp*)self;
    }

    internal static unsafe std.cq* IntVectorAllocatorConst(std.bx* self) {
        return (std.cq*)self;
    }

    /// <summary>
    /// The vector block itself is passed to btp as the allocator, so no separate allocator object
    /// is involved.
    /// </summary>
    internal static unsafe void IntVectorMoveRange(std.bx* self, int* _First, int* _Last, int* _Dest) {
        btp(_First, _Last, _Dest, (std.cq*)self);
    }

    internal static unsafe std.cr* U64ValuePair(std.dj* self) {
        return (std.cr*)self;
    }

    internal static unsafe std.cs* U64ValueAllocator(std.dj* self) {
        return (std.cs*)self;
    }

    internal static unsafe ulong U64AllocatorMaxSize(std.cs* allocator) {
        return 2305843009213693951ul;
    }

    internal static unsafe std.cr* U64VectorPairConst(std.aa* self) {
        return (std.cr*)self;
    }

    internal static unsafe std.cs* U64VectorAllocatorConst(std.aa* self) {
        return (std.cs*)self;
    }

    internal static unsafe void U64VectorMoveRange(std.aa* self, ulong* _First, ulong* _Last, ulong* _Dest) {
        btr(_First, _Last, _Dest, (std.cs*)self);
    }

    internal static unsafe std.cp* IntValuePairConst(std.cu* self) {
        return (std.cp*)self;
    }

    internal static unsafe std.cq* IntValueAllocatorConst(std.cu* self) {
        return (std.cq*)self;
    }

    internal static unsafe std.cw* BucketValuePair(std.dl* self) {
        return (std.cw*)self;
    }

    internal static unsafe std.cx* BucketValueAllocator(std.dl* self) {
        return (std.cx*)self;
    }

    internal static unsafe std.cz* MapListValueVal(std.dm* self) {
        return (std.cz*)self;
    }

    internal static unsafe std.da* MapListValueAllocator(std.dm* self) {
        return (std.da*)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool MapListIteratorEqual(std.af* self, std.af* _Right) {
        return *(long*)self == *(long*)_Right;
    }

    internal static unsafe std.bv* MapListIteratorValue(std.af* self) {
        return (std.bv*)(*(long*)self + 16L);
    }

    internal static unsafe std.at* InitMapConstIterator(std.at* self, std.cy* _Pnode, std.cz* _Plist) {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.ap* MapListFirstBucket(std.bw* self, std.ap* result) {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe float* HashMaxLoadFactorRef(std.cn* self) {
        return (float*)self;
    }

    internal static unsafe std.ad* HashKeyEqual(std.cn* self) {
        return (std.ad*)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool KeysEqual(std.ad* self, ulong* _Left, ulong* _Right) {
        return *_Left == *_Right;
    }

    /// <summary>
    /// The tag only selects this overload; it is dropped and the call is the same as
    /// IntVectorMoveRange.
    /// </summary>
    internal static unsafe void IntVectorMoveRangeTagged(std.bx* self, int* _First, int* _Last, int* _Dest, std.al tag) {
        btp(_First, _Last, _Dest, (std.cq*)self);
    }

    internal static unsafe std.cr* U64ValuePairConst(std.dj* self) {
        return (std.cr*)self;
    }

    internal static unsafe std.cs* U64ValueAllocatorConst(std.dj* self) {
        return (std.cs*)self;
    }

    internal static unsafe void U64VectorMoveRangeTagged(std.aa* self, ulong* _First, ulong* _Last, ulong* _Dest, std.al tag) {
        btr(_First, _Last, _Dest, (std.cs*)self);
    }

    internal static unsafe std.ap* BucketsAt(std.bu* self, ulong _Pos) {
        return (std.ap*)((long)(_Pos * 8ul) + *(long*)self);
    }

    internal static unsafe std.af* InitMapListIterator(std.af* self, std.cy* _Pnode, std.cz* _Plist) {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.ap* InitBucketIterator(std.ap* self, std.cy* _Pnode, std.cz* _Plist) {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.ar* MapListMakeIterator(std.bw* self, std.ar* result, std.cy* _Where) {
        *(long*)result = (long)_Where;
        return result;
    }

    internal static unsafe std.dp* TraitsPair(std.dn* self) {
        return (std.dp*)self;
    }

    internal static unsafe std.dp* TraitsPairConst(std.dn* self) {
        return (std.dp*)self;
    }

    internal static unsafe float* TraitsMaxLoadFactor(std.dp* self) {
        return (float*)self;
    }

    internal static unsafe std.ad* TraitsKeyEqual(std.dp* self) {
        return (std.ad*)self;
    }

    internal static unsafe std.ae* HashHasher(std.cn* self) {
        return (std.ae*)self;
    }

    internal static unsafe std.ap** BucketsFirstRef(std.bu* self) {
        return (std.ap**)self;
    }

    internal static unsafe std.cz* MapListValConst(std.bw* self) {
        return (std.cz*)self;
    }

    internal static unsafe std.ae* TraitsHasher(std.dn* self) {
        return (std.ae*)self;
    }

    internal static unsafe std.cz* MapListValueValConst(std.dm* self) {
        return (std.cz*)self;
    }

    internal static unsafe int* UnwrapIntIterator(std.ab* _It) {
        return (int*)*(long*)_It;
    }

    internal static unsafe std.dr* HashFind(std.bs* self, std.dr* result, ulong* _Keyval) {
        buv(self, result, _Keyval);
        return result;
    }

    internal static unsafe std.cp* AddressOfIntPair(std.cp* _Val) {
        return _Val;
    }

    internal static unsafe int* ForwardInt(int* _Arg) {
        return _Arg;
    }

    internal static unsafe int* UnfancyInt(int* _Ptr) {
        return _Ptr;
    }

    internal static unsafe void ConstructInt(std.cq* allocator, int* _Ptr, int* value) {
        *_Ptr = *value;
    }

    internal static unsafe ulong* ForwardU64(ulong* _Arg) {
        return _Arg;
    }

    internal static unsafe ulong* UnfancyU64(ulong* _Ptr) {
        return _Ptr;
    }

    internal static unsafe void ConstructU64(std.cs* allocator, ulong* _Ptr, ulong* value) {
        *_Ptr = *value;
    }

    /// <summary>
    /// Frees 48 bytes, the node size that MapNodeBytesForCount uses, so both must change together
    /// if the node layout changes.
    /// </summary>
    internal static unsafe void DeallocateMapNode(std.da* _Al, std.cy* _Ptr) {
        delete((void*)_Ptr, 48ul);
    }

    internal static unsafe std.cz* AddressOfMapListVal(std.cz* _Val) {
        return _Val;
    }

    internal static unsafe ulong* MapValueKey(std.bv* _Val) {
        return (ulong*)_Val;
    }

    internal static unsafe std.cx* InitBucketAllocator(std.cx* self, std.co* source) {
        return self;
    }

    /// <summary>
    /// Only the max load factor is kept, copied into the block's leading float. The hasher, the key
    /// comparer and both tags are ignored.
    /// </summary>
    internal static unsafe std.dn* InitTraits(std.dn* self, std._One_then_variadic_args_t tag, std.ae* _Val1, std._One_then_variadic_args_t* innerTag, std.ad* keyEqual, float* maxLoadFactor) {
        *(float*)self = *maxLoadFactor;
        return self;
    }

    internal static unsafe void DestroyIntRange(int* _First, int* _Last, std.cq* _Al) {
    }

    /// <summary>
    /// Returns _Left unless _Right is strictly smaller, so on a tie it also returns _Left.
    /// </summary>
    internal static unsafe ulong* MinOfU64(ulong* _Left, ulong* _Right) {
        ulong* smaller;
        if (*_Right >= *_Left) {
            smaller = _Left;
        } else {
            smaller = _Right;
        }
        return smaller;
    }

    internal static unsafe void DestroyU64Range(ulong* _First, ulong* _Last, std.cs* _Al) {
    }

    internal static unsafe std.bv* AddressOfMapValue(std.bv* _Val) {
        return _Val;
    }

    internal static unsafe void DestroyBucketRange(std.ap* _First, std.ap* _Last, std.cx* _Al) {
    }

    /// <summary>
    /// Multiplies the count by 4 but clamps to ulong.MaxValue once the product would wrap. For
    /// example, a count of 2^62 times 4 wraps to 0, and without the clamp it would ask for a tiny
    /// block. A count of 3 gives 12.
    /// </summary>
    internal static ulong IntBytesForCount(ulong _Count) {
        ulong bytes = _Count * 4ul;
        if (4611686018427387903ul < _Count) {
            bytes = ulong.MaxValue;
        }
        return bytes;
    }

    internal static unsafe void* AllocateBlock(ulong _Bytes) {
        if (_Bytes >= 4096ul) {
            return bvg(_Bytes);
        }
        if (_Bytes != 0ul) {
            return @new(_Bytes);
        }
        return null;
    }

    /// <summary>
    /// Does the same as IntBytesForCount for 8-byte elements. A count of 5 gives 40, and anything
    /// above 2305843009213693951 clamps to ulong.MaxValue.
    /// </summary>
    internal static ulong U64BytesForCount(ulong _Count) {
        ulong bytes = _Count * 8ul;
        if (2305843009213693951ul < _Count) {
            bytes = ulong.MaxValue;
        }
        return bytes;
    }

    internal static unsafe std.cy** AddressOfMapNodePtr(std.cy** _Val) {
        return _Val;
    }

    internal static unsafe void ConstructMapNodePtr(std.da* allocator, std.cy** _Ptr, std.cy** value) {
        *(long*)_Ptr = *(long*)value;
    }

    /// <summary>
    /// Divides the byte gap between two int pointers by 4 through an arithmetic shift. A gap of 12
    /// bytes gives 3, and a reversed pair gives a negative count.
    /// </summary>
    internal static unsafe long IntPtrDistance(int** _First, int** _Last) {
        return *(long*)_Last - *(long*)_First >> 2;
    }

    internal static unsafe long U64PtrDistance(ulong** _First, ulong** _Last) {
        return *(long*)_Last - *(long*)_First >> 3;
    }

    /// <summary>
    /// Node counts are priced at 48 bytes each. 384307168202282325 is the largest count whose
    /// product still fits, so above it the size clamps to ulong.MaxValue.
    /// </summary>
    internal static ulong MapNodeBytesForCount(ulong _Count) {
        ulong bytes = _Count * 48ul;
        if (384307168202282325ul < _Count) {
            bytes = ulong.MaxValue;
        }
        return bytes;
    }

    internal static unsafe std.cz* MapListValAddress(std.cz* _Val) {
        return _Val;
    }

    internal static unsafe int* IntIteratorPointer(std.ab* self) {
        return (int*)*(long*)self;
    }

    /// <summary>
    /// The holder's first word is the owned bucket block. A null holder word is skipped, so
    /// releasing an empty holder does nothing.
    /// </summary>
    internal static unsafe void DeleteOwnedBuckets(std.dx* self) {
        std.bu* owned = *(std.bu**)self;
        if (owned != null) {
            boc(owned);
        }
    }

    /// <summary>
    /// Builds an iterator _Offset elements in, computing the address as _Offset × 4 plus the
    /// first-element pointer; an offset of 2 lands 8 bytes in.
    /// </summary>
    internal static unsafe std.ab* IntVectorIteratorAt(std.bx* self, std.ab* result, ulong _Offset) {
        *(long*)result = (long)_Offset * 4L + *(long*)self;
        return result;
    }

    internal static unsafe int* IntVectorMoveTo(std.bx* self, int* _First, int* _Last, int* _Dest) {
        return btp(_First, _Last, _Dest, (std.cq*)self);
    }

    internal static unsafe std.cq* IntAllocatorSelf(std.cq* self) {
        return self;
    }

    internal static unsafe ulong* U64VectorMoveTo(std.aa* self, ulong* _First, ulong* _Last, ulong* _Dest) {
        return btr(_First, _Last, _Dest, (std.cs*)self);
    }

    internal static unsafe std.cs* U64AllocatorSelf(std.cs* self) {
        return self;
    }

    internal static unsafe ulong BucketsMaxSize(std.bu* self) {
        return 2305843009213693951ul;
    }

    internal static unsafe ulong BucketAllocatorMaxSize(std.cx* allocator) {
        return 2305843009213693951ul;
    }

    internal static unsafe std.cx* BucketsAllocatorConst(std.bu* self) {
        return (std.cx*)self;
    }

    internal static unsafe std.cx* BucketValueAllocatorConst(std.dl* self) {
        return (std.cx*)self;
    }

    internal static unsafe void VerifyIntRange(std.ab* _First, std.ab* _Last) {
    }

    internal static unsafe void DestroyMapNodePtr(std.da* allocator, std.cy** _Ptr) {
    }

    internal static unsafe std.ae* ForwardHasher(std.ae* _Arg) {
        return _Arg;
    }

    internal static unsafe std._One_then_variadic_args_t* ForwardVariadicTag(std._One_then_variadic_args_t* _Arg) {
        return _Arg;
    }

    internal static unsafe std.ad* ForwardKeyEqual(std.ad* _Arg) {
        return _Arg;
    }

    internal static unsafe float* ForwardFloat(float* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Like InitTraits, this keeps only the max load factor, written into the leading float.
    /// </summary>
    internal static unsafe std.dp* InitTraitsPair(std.dp* self, std._One_then_variadic_args_t tag, std.ad* _Val1, float* maxLoadFactor) {
        *(float*)self = *maxLoadFactor;
        return self;
    }

    internal static unsafe std.cx* ForwardBucketAllocator(std.cx* _Arg) {
        return _Arg;
    }

    internal static unsafe std.co* ForwardNodeAllocatorTag(std.co* _Arg) {
        return _Arg;
    }

    internal static unsafe std.da* InitMapNodeAllocator(std.da* self, std.co* source) {
        return self;
    }

    internal static unsafe std.cy** ForwardMapNodePtr(std.cy** _Arg) {
        return _Arg;
    }

    internal static unsafe int* GetUnwrappedInt(int* _Ptr) {
        return _Ptr;
    }

    /// <summary>
    /// The offset is ignored and the pointer comes back unchanged. The same holds for the U64,
    /// double, bucket and set-bucket variants.
    /// </summary>
    internal static unsafe int* UnwrapIntN(int* _Src, long offset) {
        return _Src;
    }

    internal static unsafe void SeekIntIterator(int** _It, int* _UIt) {
        *(long*)_It = (long)_UIt;
    }

    internal static unsafe ulong* GetUnwrappedU64(ulong* _Ptr) {
        return _Ptr;
    }

    internal static unsafe ulong* UnwrapU64N(ulong* _Src, long offset) {
        return _Src;
    }

    internal static unsafe void SeekU64Iterator(ulong** _It, ulong* _UIt) {
        *(long*)_It = (long)_UIt;
    }

    internal static unsafe int* IntVectorCopyTo(std.bx* self, int* _First, int* _Last, int* _Dest) {
        return bwp(_First, _Last, _Dest, (std.cq*)self);
    }

    internal static std.am PassLess(std.am _Val) {
        return _Val;
    }

    internal static unsafe std.dz* InitKeyTuple(std.dz* self, ulong* key) {
        *(long*)self = (long)key;
        return self;
    }

    internal static unsafe std.bp* ResetPlaceholder(std.bp* self) {
        return self;
    }

    internal static unsafe void ReleaseMapGuard(std.ea* self) {
    }

    internal static unsafe std.dz* ConstructKeyTuple(std.dz* self, ulong* _This_arg) {
        *(long*)self = (long)_This_arg;
        return self;
    }

    internal static unsafe std.piecewise_construct_t* ForwardPiecewise(std.piecewise_construct_t* _Arg) {
        return _Arg;
    }

    internal static unsafe std.dz* ForwardKeyTuple(std.dz* _Arg) {
        return _Arg;
    }

    internal static unsafe std.bp* ForwardPlaceholder(std.bp* _Arg) {
        return _Arg;
    }

    internal static unsafe std.dr* MapInsertNode(std.bt* self, std.dr* result, std.bv* _Val, std.ap _Pnode) {
        bxz(self, result, _Val, _Pnode);
        return result;
    }

    internal static unsafe std.ar* ForwardMapIterator(std.ar* _Arg) {
        return _Arg;
    }

    internal static unsafe bool* ForwardBool(bool* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Gives the same limit as MapNodeBytesForCount, so no list can ask for more nodes than that
    /// size check accepts.
    /// </summary>
    internal static unsafe ulong MapListMaxSize(std.bw* self) {
        return 384307168202282325ul;
    }

    internal static unsafe ulong MapNodeAllocatorMaxSize(std.da* allocator) {
        return 384307168202282325ul;
    }

    internal static unsafe std.da* MapListAllocatorConst(std.bw* self) {
        return (std.da*)self;
    }

    internal static unsafe std.da* MapListValueAllocatorConst(std.dm* self) {
        return (std.da*)self;
    }

    internal static unsafe int* MoveInt(int* _Arg) {
        return _Arg;
    }

    internal static unsafe std.ap* UnfancyBucket(std.ap* _Ptr) {
        return _Ptr;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IntLess(std.am* self, int* _Left, int* _Right) {
        return *_Left < *_Right;
    }

    internal static unsafe void SwapInt(int* _Left, int* _Right) {
        int temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static unsafe std.dz* InitKeyTupleExact(std.dz* self, std._Exact_args_t tag, ulong* _This_arg) {
        *(long*)self = (long)_This_arg;
        return self;
    }

    internal static unsafe void AssignMapNodePtr(std.da* allocator, std.cy** _Ptr, std.cy** value) {
        *(long*)_Ptr = *(long*)value;
    }

    internal static unsafe std.bv* ForwardMapValue(std.bv* _Arg) {
        return _Arg;
    }

    internal static unsafe std.ap* ForwardBucket(std.ap* _Arg) {
        return _Arg;
    }

    internal static unsafe std.ap* MoveBucket(std.ap* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Stores the new node pointer and returns the old one, all in one call, so the caller can
    /// still release the old node.
    /// </summary>
    internal static unsafe std.cy* ExchangeMapNodePtr(std.cy** _Val, void** _New_val) {
        long previous = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        return (std.cy*)previous;
    }

    /// <summary>
    /// A default bucket iterator holds the null node pointer, which every equality test treats as
    /// its own distinct value.
    /// </summary>
    internal static unsafe std.ap* InitBucketIterator(std.ap* self) {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe std.af* InitMapListIterator(std.af* self) {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe std.af* InitMapListIteratorFrom(std.af* self, std.at* _It) {
        *(long*)self = *(long*)_It;
        return self;
    }

    /// <summary>
    /// Reads the max load factor from the first 4 bytes of the map block. This is the same slot
    /// that MapMaxLoadFactorRef exposes.
    /// </summary>
    internal static unsafe float MapMaxLoadFactor(std.bt* self) {
        return *(float*)self;
    }

    internal static unsafe std.af* ConvertMapIterator(std.at* self, std.af* result) {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe float* MapMaxLoadFactorRefConst(std.bt* self) {
        return (float*)self;
    }

    internal static unsafe void OrphanMapNode(std.bw* self, std.cy* _Ptr) {
    }

    internal static unsafe float* HashMaxLoadFactorRefConst(std.cn* self) {
        return (float*)self;
    }

    internal static unsafe std.ap** BucketsFirstRefConst(std.bu* self) {
        return (std.ap**)self;
    }

    internal static unsafe void BucketsMoveRange(std.bu* self, std.ap* _First, std.ap* _Last, std.ap* _Dest) {
        bzx(_First, _Last, _Dest, (std.cx*)self);
    }

    internal static unsafe float* TraitsMaxLoadFactorConst(std.dp* self) {
        return (float*)self;
    }

    internal static unsafe std.cw* BucketsPairConst(std.bu* self) {
        return (std.cw*)self;
    }

    internal static unsafe void BucketsMoveRangeTagged(std.bu* self, std.ap* _First, std.ap* _Last, std.ap* _Dest, std.al tag) {
        bzx(_First, _Last, _Dest, (std.cx*)self);
    }

    internal static unsafe std.cw* BucketValuePairConst(std.dl* self) {
        return (std.cw*)self;
    }

    /// <summary>
    /// Sorts three ints in place so that *_First ≤ *_Mid ≤ *_Last, using plain &lt; and leaving
    /// _Pred unused. For 5, 3, 4: the first test gives 3, 5, 4, the second gives 3, 4, 5, and the
    /// third test finds nothing to swap. For 3, 2, 1 the result is 1, 2, 3.
    /// </summary>
    internal static unsafe void MedianOfThreeInt(int* _First, int* _Mid, int* _Last, std.am _Pred) {
        int middle = *_Mid;
        int first = *_First;
        if (middle < first) {
            *_Mid = first;
            *_First = middle;
        }
        int last = *_Last;
        if (last < *_Mid) {
            *_Last = *_Mid;
            *_Mid = last;
            first = *_First;
            if (last < first) {
                *_Mid = first;
                *_First = last;
            }
        }
    }

    internal static unsafe void IterSwapInt(int* _Left, int* _Right) {
        int temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static unsafe int** ForwardIntPtr(int** _Arg) {
        return _Arg;
    }

    internal static unsafe std.bp* InitPlaceholderExact(std.bp* self, std._Exact_args_t tag) {
        return self;
    }

    internal static unsafe std.ed* InitKeyRef(std.ed* self, ulong* _Arg) {
        *(long*)self = (long)_Arg;
        return self;
    }

    internal static unsafe std.cy** PassMapNodePtr(std.cy** _Arg) {
        return _Arg;
    }

    internal static unsafe std.bv* MoveMapValue(std.bv* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// A map iterator and a const iterator share the same one-word layout, so the iterator is
    /// reinterpreted in place before being passed to bzz.
    /// </summary>
    internal static unsafe std.ar* MapErase(std.bt* self, std.ar* result, std.ar _Plist) {
        std.at position = *(std.at*)&_Plist;
        bzz(self, result, position);
        return result;
    }

    /// <summary>
    /// The byte gap between two bucket pointers, shifted right by 3, gives a count of 8-byte slots:
    /// 40 bytes gives 5.
    /// </summary>
    internal static unsafe long BucketPtrDistance(std.ap** _First, std.ap** _Last) {
        return *(long*)_Last - *(long*)_First >> 3;
    }

    internal static unsafe std.ap* MapIteratorNode(std.ar* self, std.ap* result) {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe std.ar* PassMapIterator(std.ar* _Arg) {
        return _Arg;
    }

    internal static unsafe std.bv* PassMapValue(std.bv* _Arg) {
        return _Arg;
    }

    internal static unsafe std.ap* GetUnwrappedBucket(std.ap* _Ptr) {
        return _Ptr;
    }

    internal static unsafe std.ap* UnwrapBucketN(std.ap* _Src, long offset) {
        return _Src;
    }

    internal static unsafe void SeekBucketIterator(std.ap** _It, std.ap* _UIt) {
        *(long*)_It = (long)_UIt;
    }

    internal static unsafe std.dz* PassKeyTuple(std.dz* _Arg) {
        return _Arg;
    }

    internal static unsafe ulong* KeyTupleKey(std.dz* _Tuple) {
        return (ulong*)*(long*)_Tuple;
    }

    internal static unsafe std.ap* PassBucket(std.ap* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// 2.220446049250313e-16 is 2^-52, the gap between 1.0 and the next larger double.
    /// </summary>
    internal static double Epsilon() {
        return 2.220446049250313e-16;
    }

    internal static ulong ConvertCount(ulong _Count) {
        return _Count;
    }

    /// <summary>
    /// Installs the tracker as a process-wide static on PolygonicaModel. ReleaseProgressTracker
    /// clears it again, so the pair brackets a single run, and nested runs would overwrite each
    /// other's tracker.
    /// </summary>
    internal static unsafe ProgressTrackerWrapper* InitProgressTracker(ProgressTrackerWrapper* self, OblaLio.IProgressTrackerTask progressTracker) {
        OblaLio.PolygonicaModel.SetProgressTracker(progressTracker);
        return self;
    }

    internal static unsafe void ReleaseProgressTracker(ProgressTrackerWrapper* self) {
        OblaLio.PolygonicaModel.SetProgressTracker(null);
    }

    internal static unsafe void AssignChar(sbyte* _Left, sbyte* _Right) {
        *_Left = *_Right;
    }

    /// <summary>
    /// Returning 0 lets the operation go on. Without an installed tracker it returns 0 before
    /// reading any property of the progress entity.
    /// </summary>
    internal static uint ProgressCallbackFunction(ulong progress) {
        if (OblaLio.PolygonicaModel.GetProgressTracker() == null) {
            return 0u;
        }
        // The double property 1796 of the progress entity is passed to ReportProgress unchanged.
        double fraction = PFEntityGetDoubleProperty(progress, 1796u);
        OblaLio.PolygonicaModel.ReportProgress(fraction);
        // On abort, the interrupted flag is set before 16 is returned. That way managed code can
        // tell an abort-ended run from a failure after the call comes back.
        if (OblaLio.PolygonicaModel.IsAborted()) {
            OblaLio.PolygonicaModel.SetPolygonicaInterrupted(true);
            return 16u;
        }
        return 0u;
    }

    /// <summary>
    /// Passes 0 as self, which cbn never reads; the category argument is passed on but also unused.
    /// </summary>
    internal static unsafe int FaceCategoryCallback(ulong category, ulong face) {
        return cbn(0L, category, face);
    }

    /// <summary>
    /// Passes 0 as self to cbr, which reads neither self nor the category.
    /// </summary>
    internal static unsafe int EdgeCategoryCallback(ulong category, ulong edge) {
        return cbr(0L, category, edge);
    }

    /// <summary>
    /// The shared routine behind the category callbacks: a face or an edge is in the category of
    /// the marked region when the engine holds it marked (PolyBody.MarkAllFaces, MarkFaces).
    /// </summary>
    internal static int cbn(long self, ulong category, ulong face) {
        return PFEntityGetBooleanProperty(face, OblaLio.PolyBody.FaceMarkedProperty);
    }

    /// <summary>
    /// Reads the same FaceMarkedProperty that cbn reads, but on the edge handle, so edges are
    /// classed by that one property too.
    /// </summary>
    internal static int cbr(long self, ulong category, ulong edge) {
        return PFEntityGetBooleanProperty(edge, OblaLio.PolyBody.FaceMarkedProperty);
    }

    internal static unsafe void DestroyTableBuckets(std.gs* self) {
        cdn(self);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TableIteratorNotEqual(std.fy* self, std.fy* _Right) {
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe std.gt* TableBucketValue(std.ga* self) {
        return (std.gt*)(*(long*)self + 16L);
    }

    internal static unsafe void DestroyTableList(std.gu* self) {
        // Delegates to TidyTableList, which walks the node chain and frees the head node.
        TidyTableList(self);
    }

    internal static unsafe int* IntVectorData(std.bx* self) {
        return (int*)*(long*)self;
    }

    internal static unsafe void IntVectorEmplaceBack(std.bx* self, int* _Val) {
        ccn(self, _Val);
    }

    internal static unsafe double* DoubleVectorAt(std.gv* self, ulong _Pos) {
        return (double*)((long)(_Pos * 8ul) + *(long*)self);
    }

    internal static unsafe double* DoubleVectorData(std.gv* self) {
        return (double*)*(long*)self;
    }

    internal static unsafe void DestroyDoubleVector(std.gv* self) {
        cea(self);
    }

    internal static unsafe std.gw* InitDoubleAllocator(std.gw* self) {
        return self;
    }

    internal static unsafe void DestroySetBuckets(std.gx* self) {
        ceb(self);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SetIteratorNotEqual(std.fz* self, std.fz* _Right) {
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe void DestroySetList(std.gy* self) {
        TidySetList(self);
    }

    internal static unsafe std.fz* SetFind(std.gr* self, std.fz* result, ulong* _Keyval) {
        ceg(self, result, _Keyval);
        return result;
    }

    internal static unsafe std.fh* U64VectorBegin(std.aa* self, std.fh* result) {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe ulong* U64VectorFirst(std.aa* self) {
        return (ulong*)*(long*)self;
    }

    internal static unsafe void DestroyString(std.ci* self) {
    }

    internal static unsafe void DestroyStringVal(std.cm* self) {
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TableIteratorEqual(std.fy* self, std.fy* _Right) {
        return *(long*)self == *(long*)_Right;
    }

    internal static unsafe std.gt* TableIteratorValue(std.fy* self) {
        return (std.gt*)(*(long*)self + 16L);
    }

    internal static unsafe std.gt* TableListIteratorValue(std.gb* self) {
        return (std.gt*)(*(long*)self + 16L);
    }

    /// <summary>
    /// cja first walks the chain that starts at the head node stored in the first word. Only after
    /// that is the 32-byte head freed, because freeing it first would leave the walk reading
    /// released memory. The word still holds the freed address afterwards.
    /// </summary>
    internal static unsafe void TidyTableList(std.gu* self) {
        cja((std.ic*)self, (std.ia*)*(long*)self);
        delete((void*)*(long*)self, 32ul);
    }

    internal static unsafe std.ga* TableListBegin(std.gu* self, std.ga* result) {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe std.ht* InitTableTag(std.ht* self) {
        return self;
    }

    internal static unsafe double** DoubleVectorFirstRef(std.gv* self) {
        return (double**)self;
    }

    internal static unsafe double** DoubleVectorFirstRefConst(std.gv* self) {
        return (double**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SetIteratorEqual(std.fz* self, std.fz* _Right) {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Follows the same order as TidyTableList: cjd walks the chain from the head, and then the
    /// 24-byte head node is freed.
    /// </summary>
    internal static unsafe void TidySetList(std.gy* self) {
        cjd((std.il*)self, (std.ij*)*(long*)self);
        delete((void*)*(long*)self, 24ul);
    }

    internal static unsafe std.fz* SetListBegin(std.gy* self, std.fz* result) {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe void DestroyStringBuffer(std.cm._Bxty* self) {
    }

    internal static unsafe std.df* CopyCharAllocator(std.df* self, std.df* _Al) {
        return self;
    }

    internal static unsafe std.cm* StringVal(std.ce* self) {
        return (std.cm*)self;
    }

    internal static unsafe std.cm* StringValConst(std.ce* self) {
        return (std.cm*)self;
    }

    internal static unsafe std.df* StringAllocator(std.ce* self) {
        return (std.df*)self;
    }

    internal static unsafe std.df* StringAllocatorConst(std.ce* self) {
        return (std.df*)self;
    }

    internal static unsafe void StringOrphanAll(std.ce* self) {
    }

    /// <summary>
    /// 9223372036854775807 is long.MaxValue, which matches MaxStreamSize.
    /// </summary>
    internal static unsafe ulong StringMaxSize(std.ce* self) {
        return 9223372036854775807ul;
    }

    internal static unsafe sbyte* AllocateChars(std.df* self, ulong _Count) {
        void* block;
        if (_Count >= 4096ul) {
            block = bvg(_Count);
        } else if (_Count != 0ul) {
            block = @new(_Count);
        } else {
            block = null;
        }
        return (sbyte*)block;
    }

    /// <summary>
    /// Moves the iterator by _Off elements of 8 bytes in place; -2 steps back 16 bytes. No range
    /// check is made.
    /// </summary>
    internal static unsafe std.fh* AdvanceU64Iterator(std.fh* self, long _Off) {
        *(long*)self = *(long*)self + _Off * 8L;
        return self;
    }

    internal static unsafe std.fh* InitU64Iterator(std.fh* self, ulong* _Parg, std._Container_base0* _Pvector) {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe std.cs* CopyU64Allocator(std.cs* self, std.cs* _Al) {
        return self;
    }

    /// <summary>
    /// A null owner word is skipped. Otherwise the owned vector is handed to bph.
    /// </summary>
    internal static unsafe void DeleteOwnedU64Vector(std.hw* self) {
        std.aa* owned = *(std.aa**)self;
        if (owned != null) {
            bph(owned);
        }
    }

    internal static unsafe std.gt* AddressOfTableValue(std.gt* _Val) {
        return _Val;
    }

    internal static unsafe std.hy* TableBucketsPair(std.gs* self) {
        return (std.hy*)self;
    }

    internal static unsafe std.hz* TableBucketsAllocator(std.gs* self) {
        return (std.hz*)self;
    }

    internal static unsafe void TableBucketsOrphanAll(std.gs* self) {
    }

    internal static unsafe void TableBucketsOrphanRange(std.gs* self, std.ga* _First, std.ga* _Last) {
    }

    internal static unsafe std.ga* InitTableBucket(std.ga* self, std.ia* _Pnode, std.ib* _Plist) {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.gt* TableListIteratorArrow(std.gb* self) {
        return (std.gt*)(*(long*)self + 16L);
    }

    internal static unsafe std.ia** TableListHeadRef(std.gu* self) {
        return (std.ia**)self;
    }

    internal static unsafe std.ib* TableListVal(std.gu* self) {
        return (std.ib*)self;
    }

    internal static unsafe std.ic* TableListAllocator(std.gu* self) {
        return (std.ic*)self;
    }

    internal static unsafe float* TableMaxLoadFactorRef(std.gq* self) {
        return (float*)self;
    }

    internal static unsafe std.ig* DoubleVectorPair(std.gv* self) {
        return (std.ig*)self;
    }

    internal static unsafe std.ig* DoubleVectorPairConst(std.gv* self) {
        return (std.ig*)self;
    }

    internal static unsafe std.gw* DoubleVectorAllocator(std.gv* self) {
        return (std.gw*)self;
    }

    internal static unsafe void DoubleVectorOrphanAll(std.gv* self) {
    }

    internal static unsafe void DoubleVectorOrphanRange(std.gv* self, double* _First, double* _Last) {
    }

    internal static unsafe std.ih* SetBucketsPair(std.gx* self) {
        return (std.ih*)self;
    }

    internal static unsafe std.ii* SetBucketsAllocator(std.gx* self) {
        return (std.ii*)self;
    }

    internal static unsafe void SetBucketsOrphanAll(std.gx* self) {
    }

    internal static unsafe void SetBucketsOrphanRange(std.gx* self, std.fm* _First, std.fm* _Last) {
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SetBucketNotEqual(std.fm* self, std.fm* _Right) {
        return *(long*)self != *(long*)_Right;
    }

    /// <summary>
    /// Set nodes keep their ulong key 16 bytes into the node.
    /// </summary>
    internal static unsafe ulong* SetBucketValue(std.fm* self) {
        return (ulong*)(*(long*)self + 16L);
    }

    internal static unsafe std.fz* InitSetIterator(std.fz* self, std.ij* _Pnode, std.ik* _Plist) {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.ij** SetListHeadRef(std.gy* self) {
        return (std.ij**)self;
    }

    internal static unsafe std.ik* SetListVal(std.gy* self) {
        return (std.ik*)self;
    }

    internal static unsafe std.ik* SetListValConst(std.gy* self) {
        return (std.ik*)self;
    }

    internal static unsafe std.il* SetListAllocator(std.gy* self) {
        return (std.il*)self;
    }

    internal static unsafe float* SetMaxLoadFactorRef(std.gr* self) {
        return (float*)self;
    }

    internal static unsafe ulong* AddressOfU64(ulong* _Val) {
        return _Val;
    }

    internal static unsafe std.cm* StringValueVal(std.ci* self) {
        return (std.cm*)self;
    }

    internal static unsafe std.cm* StringValueValConst(std.ci* self) {
        return (std.cm*)self;
    }

    internal static unsafe std.df* StringValueAllocator(std.ci* self) {
        return (std.df*)self;
    }

    internal static unsafe std.df* StringValueAllocatorConst(std.ci* self) {
        return (std.df*)self;
    }

    /// <summary>
    /// Char allocation has no size limit short of ulong.MaxValue, since each char counts as one
    /// byte.
    /// </summary>
    internal static unsafe ulong CharAllocatorMaxSize(std.df* allocator) {
        return ulong.MaxValue;
    }

    internal static unsafe std.io* AdvanceU64ConstIterator(std.io* self, long _Off) {
        *(long*)self = *(long*)self + _Off * 8L;
        return self;
    }

    internal static unsafe std.io* InitU64ConstIterator(std.io* self, ulong* _Parg, std._Container_base0* _Pvector) {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe std.hy* TableBucketValuesPair(std.ip* self) {
        return (std.hy*)self;
    }

    internal static unsafe std.hz* TableBucketValuesAllocator(std.ip* self) {
        return (std.hz*)self;
    }

    internal static unsafe std.ib* TableListValuesVal(std.iq* self) {
        return (std.ib*)self;
    }

    internal static unsafe std.ic* TableListValuesAllocator(std.iq* self) {
        return (std.ic*)self;
    }

    internal static unsafe std.fy* InitTableIterator(std.fy* self, std.ia* _Pnode, std.ib* _Plist) {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.gt* TableConstIteratorValue(std.gc* self) {
        return (std.gt*)(*(long*)self + 16L);
    }

    internal static unsafe std.ib* TableListValConst(std.gu* self) {
        return (std.ib*)self;
    }

    internal static unsafe std.ig* DoubleValuesPair(std.ir* self) {
        return (std.ig*)self;
    }

    internal static unsafe std.ig* DoubleValuesPairConst(std.ir* self) {
        return (std.ig*)self;
    }

    internal static unsafe std.gw* DoubleValuesAllocator(std.ir* self) {
        return (std.gw*)self;
    }

    internal static unsafe std.ih* SetBucketValuesPair(std.it* self) {
        return (std.ih*)self;
    }

    internal static unsafe std.ii* SetBucketValuesAllocator(std.it* self) {
        return (std.ii*)self;
    }

    internal static unsafe std.ik* SetListValuesVal(std.iu* self) {
        return (std.ik*)self;
    }

    internal static unsafe std.ik* SetListValuesValConst(std.iu* self) {
        return (std.ik*)self;
    }

    internal static unsafe std.il* SetListValuesAllocator(std.iu* self) {
        return (std.il*)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SetBucketEqual(std.fm* self, std.fm* _Right) {
        return *(long*)self == *(long*)_Right;
    }

    internal static unsafe std.fm* InitSetBucket(std.fm* self, std.ij* _Pnode, std.ik* _Plist) {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.iw* SetListFirst(std.gy* self, std.iw* result) {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe void VerifyU64Offset(std.io* self, long _Off) {
    }

    internal static unsafe std.ib* TableListValuesValConst(std.iq* self) {
        return (std.ib*)self;
    }

    /// <summary>
    /// Reads set bucket slot _Pos, 8 bytes per slot, from the bucket array pointer in the first
    /// word.
    /// </summary>
    internal static unsafe std.fm* SetBucketsAt(std.gx* self, ulong _Pos) {
        return (std.fm*)((long)(_Pos * 8ul) + *(long*)self);
    }

    internal static unsafe std.iw* InitSetConstIterator(std.iw* self, std.ij* _Pnode, std.ik* _Plist) {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.ij** SetListHeadRefConst(std.gy* self) {
        return (std.ij**)self;
    }

    internal static unsafe std.iv* SetListMakeIterator(std.gy* self, std.iv* result, std.ij* _Where) {
        *(long*)result = (long)_Where;
        return result;
    }

    internal static unsafe std.fm* SetListFirst(std.gy* self, std.fm* result) {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe std.fm** SetBucketsFirstRef(std.gx* self) {
        return (std.fm**)self;
    }

    internal static unsafe std.iv* InitSetUncheckedIterator(std.iv* self, std.ij* _Pnode, std.ik* _Plist) {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.ih* SetBucketsPairConst(std.gx* self) {
        return (std.ih*)self;
    }

    internal static unsafe std.ih* SetBucketValuesPairConst(std.it* self) {
        return (std.ih*)self;
    }

    /// <summary>
    /// Inserts with a default _Not_a_node_tag, so cof receives the same arguments as through
    /// SetInsertWithNode.
    /// </summary>
    internal static unsafe std.iy* SetInsert(std.gr* self, std.iy* result, ulong* _Val) {
        std._Not_a_node_tag tag = default;
        cof(self, result, _Val, tag);
        return result;
    }

    internal static unsafe std.iz* InitKeyPair(std.iz* self, ulong* first, ulong* second) {
        cmb(self, first, second);
        return self;
    }

    internal static unsafe std.ja* TableEmplaceKey(std.gp* self, std.ja* result, ulong* _Keyval) {
        cmd(self, result, _Keyval);
        return result;
    }

    internal static unsafe int* ToAddressInt(int* _Ptr) {
        return _Ptr;
    }

    internal static unsafe int* PassInt(int* _Arg) {
        return _Arg;
    }

    internal static unsafe void AssignIntElement(std.cq* allocator, int* _Ptr, int* value) {
        *_Ptr = *value;
    }

    internal static unsafe double* UnfancyDouble(double* _Ptr) {
        return _Ptr;
    }

    internal static unsafe sbyte* UnfancyChar(sbyte* _Ptr) {
        return _Ptr;
    }

    internal static unsafe std.cr* AddressOfU64Pair(std.cr* _Val) {
        return _Val;
    }

    internal static unsafe ulong* ToAddressU64(ulong* _Ptr) {
        return _Ptr;
    }

    internal static unsafe ulong* U64VectorCopyTo(std.aa* self, ulong* _First, ulong* _Last, ulong* _Dest) {
        return cml(_First, _Last, _Dest, (std.cs*)self);
    }

    /// <summary>
    /// Frees 32 bytes, the table node size that TableNodeBytesForCount and TidyTableList also use.
    /// </summary>
    internal static unsafe void DeallocateTableNode(std.ic* _Al, std.ia* _Ptr) {
        delete((void*)_Ptr, 32ul);
    }

    internal static unsafe std.hz* InitTableBucketAllocator(std.hz* self, std.ht* source) {
        return self;
    }

    /// <summary>
    /// Frees 24 bytes, the set node size that SetNodeBytesForCount and TidySetList also use.
    /// </summary>
    internal static unsafe void DeallocateSetNode(std.il* _Al, std.ij* _Ptr) {
        delete((void*)_Ptr, 24ul);
    }

    internal static unsafe std.ik* AddressOfSetListVal(std.ik* _Val) {
        return _Val;
    }

    internal static unsafe std.ii* InitSetBucketAllocator(std.ii* self, std.cs* source) {
        return self;
    }

    internal static unsafe sbyte** AddressOfCharPtr(sbyte** _Val) {
        return _Val;
    }

    internal static unsafe void DestroyCharPtr(std.df* allocator, sbyte** _Ptr) {
    }

    internal static unsafe void ConstructCharPtr(std.df* allocator, sbyte** _Ptr, sbyte** value) {
        *(long*)_Ptr = *(long*)value;
    }

    internal static unsafe std.gt* TableValueAddress(std.gt* _Val) {
        return _Val;
    }

    internal static unsafe void DestroyTableBucketRange(std.ga* _First, std.ga* _Last, std.hz* _Al) {
    }

    internal static unsafe void DestroyDoubleRange(double* _First, double* _Last, std.gw* _Al) {
    }

    internal static unsafe void DestroySetBucketRange(std.fm* _First, std.fm* _Last, std.ii* _Al) {
    }

    internal static unsafe std.ia** AddressOfTableNodePtr(std.ia** _Val) {
        return _Val;
    }

    internal static unsafe void ConstructTableNodePtr(std.ic* allocator, std.ia** _Ptr, std.ia** value) {
        *(long*)_Ptr = *(long*)value;
    }

    internal static unsafe std.ij** AddressOfSetNodePtr(std.ij** _Val) {
        return _Val;
    }

    internal static unsafe void ConstructSetNodePtr(std.il* allocator, std.ij** _Ptr, std.ij** value) {
        *(long*)_Ptr = *(long*)value;
    }

    /// <summary>
    /// Prices table nodes at 32 bytes each. 576460752303423487 is 2^59 - 1, the largest count whose
    /// product fits; above it the size clamps to ulong.MaxValue.
    /// </summary>
    internal static ulong TableNodeBytesForCount(ulong _Count) {
        ulong bytes = _Count * 32ul;
        if (576460752303423487ul < _Count) {
            bytes = ulong.MaxValue;
        }
        return bytes;
    }

    /// <summary>
    /// Prices set nodes at 24 bytes each. 768614336404564650 is the largest count whose product
    /// fits in a ulong; a count of 4 gives 96.
    /// </summary>
    internal static ulong SetNodeBytesForCount(ulong _Count) {
        ulong bytes = _Count * 24ul;
        if (768614336404564650ul < _Count) {
            bytes = ulong.MaxValue;
        }
        return bytes;
    }

    internal static unsafe std.jj* KeyPairTuple(std.iz* self) {
        return (std.jj*)self;
    }

    /// <summary>
    /// A null holder word is skipped, so an empty holder is released without calling cdn.
    /// </summary>
    internal static unsafe void DeleteOwnedTableBuckets(std.jk* self) {
        std.gs* owned = *(std.gs**)self;
        if (owned != null) {
            cdn(owned);
        }
    }

    internal static unsafe std.ga** TableBucketsFirstRef(std.gs* self) {
        return (std.ga**)self;
    }

    internal static unsafe void DeleteOwnedIntVector(std.jl* self) {
        std.bx* owned = *(std.bx**)self;
        if (owned != null) {
            bot(owned);
        }
    }

    internal static unsafe void DeleteOwnedDoubleVector(std.jm* self) {
        std.gv* owned = *(std.gv**)self;
        if (owned != null) {
            cea(owned);
        }
    }

    internal static unsafe void DoubleVectorCheckRange(std.gv* self, double* _First, double* _Last) {
    }

    internal static unsafe void DeleteOwnedSetBuckets(std.jn* self) {
        std.gx* owned = *(std.gx**)self;
        if (owned != null) {
            ceb(owned);
        }
    }

    internal static unsafe std.fm** SetBucketsFirstRefConst(std.gx* self) {
        return (std.fm**)self;
    }

    internal static unsafe ulong TableBucketsMaxSize(std.gs* self) {
        return 2305843009213693951ul;
    }

    internal static unsafe ulong DoubleVectorMaxSize(std.gv* self) {
        return 2305843009213693951ul;
    }

    internal static unsafe ulong SetBucketsMaxSize(std.gx* self) {
        return 2305843009213693951ul;
    }

    internal static unsafe std.cm._Bxty* InitStringBuffer(std.cm._Bxty* self) {
        return self;
    }

    internal static unsafe ulong TableBucketAllocatorMaxSize(std.hz* allocator) {
        return 2305843009213693951ul;
    }

    internal static unsafe std.hz* TableBucketsAllocatorConst(std.gs* self) {
        return (std.hz*)self;
    }

    internal static unsafe ulong DoubleAllocatorMaxSize(std.gw* allocator) {
        return 2305843009213693951ul;
    }

    internal static unsafe std.gw* DoubleVectorAllocatorConst(std.gv* self) {
        return (std.gw*)self;
    }

    internal static unsafe ulong SetBucketAllocatorMaxSize(std.ii* allocator) {
        return 2305843009213693951ul;
    }

    internal static unsafe std.ii* SetBucketsAllocatorConst(std.gx* self) {
        return (std.ii*)self;
    }

    internal static unsafe std.hz* TableBucketValuesAllocatorConst(std.ip* self) {
        return (std.hz*)self;
    }

    internal static unsafe std.gw* DoubleValuesAllocatorConst(std.ir* self) {
        return (std.gw*)self;
    }

    internal static unsafe std.ii* SetBucketValuesAllocatorConst(std.it* self) {
        return (std.ii*)self;
    }

    internal static unsafe ulong* UnwrapU64Iterator(std.fh* _It) {
        return (ulong*)*(long*)_It;
    }

    internal static unsafe std.iy* SetInsertWithNode(std.gr* self, std.iy* result, ulong* _Val, std._Not_a_node_tag _Pnode) {
        cof(self, result, _Val, _Pnode);
        return result;
    }

    internal static unsafe ulong* MoveU64(ulong* _Arg) {
        return _Arg;
    }

    internal static unsafe ulong* PassU64(ulong* _Arg) {
        return _Arg;
    }

    internal static unsafe std.cq* ForwardIntAllocator(std.cq* _Arg) {
        return _Arg;
    }

    internal static unsafe std.gw* ForwardDoubleAllocator(std.gw* _Arg) {
        return _Arg;
    }

    internal static unsafe std.df* ForwardCharAllocator(std.df* _Arg) {
        return _Arg;
    }

    internal static unsafe std.cs* ForwardU64Allocator(std.cs* _Arg) {
        return _Arg;
    }

    internal static unsafe std.cs* MoveU64Allocator(std.cs* _Arg) {
        return _Arg;
    }

    internal static unsafe void ReleaseTableNode(std.ic* _Al, std.ia* _Ptr) {
        delete((void*)_Ptr, 32ul);
    }

    internal static unsafe void DestroyTableNodePtr(std.ic* allocator, std.ia** _Ptr) {
    }

    internal static unsafe void ReleaseSetNode(std.il* _Al, std.ij* _Ptr) {
        delete((void*)_Ptr, 24ul);
    }

    internal static unsafe void DestroySetNodePtr(std.il* allocator, std.ij** _Ptr) {
    }

    internal static unsafe sbyte** ForwardCharPtr(sbyte** _Arg) {
        return _Arg;
    }

    internal static unsafe std.hz* ForwardTableBucketAllocator(std.hz* _Arg) {
        return _Arg;
    }

    internal static unsafe std.ht* ForwardTableTag(std.ht* _Arg) {
        return _Arg;
    }

    internal static unsafe std.ic* InitTableNodeAllocator(std.ic* self, std.ht* source) {
        return self;
    }

    internal static unsafe std.ii* ForwardSetBucketAllocator(std.ii* _Arg) {
        return _Arg;
    }

    internal static unsafe std.il* InitSetNodeAllocator(std.il* self, std.cs* source) {
        return self;
    }

    internal static unsafe std.ia** ForwardTableNodePtr(std.ia** _Arg) {
        return _Arg;
    }

    internal static unsafe std.ij** ForwardSetNodePtr(std.ij** _Arg) {
        return _Arg;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TableConstIteratorEqual(std.gc* self, std.gc* _Right) {
        return *(long*)self == *(long*)_Right;
    }

    internal static unsafe std.gb* TableFind(std.gq* self, std.gb* result, ulong* _Keyval) {
        cnn(self, result, _Keyval);
        return result;
    }

    internal static unsafe void DoubleVectorMoveRange(std.gv* self, double* _First, double* _Last, double* _Dest) {
        cou(_First, _Last, _Dest, (std.gw*)self);
    }

    internal static unsafe ulong* U64IteratorPointer(std.fh* self) {
        return (ulong*)*(long*)self;
    }

    internal static unsafe std.gb* TableListFirst(std.gu* self, std.gb* result) {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe void DoubleVectorMoveRangeTagged(std.gv* self, double* _First, double* _Last, double* _Dest, std.al tag) {
        cou(_First, _Last, _Dest, (std.gw*)self);
    }

    internal static unsafe std.gb* InitTableListIterator(std.gb* self, std.ia* _Pnode, std.ib* _Plist) {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.gc* InitTableConstIterator(std.gc* self, std.ia* _Pnode, std.ib* _Plist) {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe std.ga* TableBucketsAt(std.gs* self, ulong _Pos) {
        return (std.ga*)((long)(_Pos * 8ul) + *(long*)self);
    }

    internal static unsafe std.gb* TableListMakeIterator(std.gu* self, std.gb* result, std.ia* _Where) {
        *(long*)result = (long)_Where;
        return result;
    }

    internal static unsafe void VerifyU64IteratorRange(std.fh* _First, std.fh* _Last) {
    }

    internal static unsafe ulong* ForwardKey(ulong* _Arg) {
        return _Arg;
    }

    internal static unsafe std._Not_a_node_tag* ForwardNodeTag(std._Not_a_node_tag* _Arg) {
        return _Arg;
    }

    internal static unsafe void DestroyTableValue(std.ic* allocator, std.gt* _Ptr) {
    }

    internal static unsafe ulong* KeyAddress(ulong* _Val) {
        return _Val;
    }

    internal static unsafe void DestroySetValue(std.il* allocator, ulong* _Ptr) {
    }

    internal static unsafe std.ib* AddressOfTableListVal(std.ib* _Val) {
        return _Val;
    }

    /// <summary>
    /// The key is the first ulong of a table value, so the key and its value block share one
    /// address.
    /// </summary>
    internal static unsafe ulong* TableValueKey(std.gt* _Val) {
        return (ulong*)_Val;
    }

    internal static unsafe long DoublePtrDistance(double** _First, double** _Last) {
        return *(long*)_Last - *(long*)_First >> 3;
    }

    internal static unsafe std.ib* TableListValAddress(std.ib* _Val) {
        return _Val;
    }

    internal static unsafe void ReleaseTableGuard(std.jw* self) {
    }

    internal static unsafe void ReleaseSetGuard(std.jx* self) {
    }

    internal static unsafe std.fm* InitSetBucket(std.fm* self) {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe void ReleaseNodeTag(std.gr* self, std._Not_a_node_tag tag) {
    }

    internal static unsafe std.fm* SetBucketsAtConst(std.gx* self, ulong _Pos) {
        return (std.fm*)((long)(_Pos * 8ul) + *(long*)self);
    }

    /// <summary>
    /// The set key is read 16 bytes past the node held by the iterator, the same place that
    /// SetBucketValue reads.
    /// </summary>
    internal static unsafe ulong* SetIteratorValue(std.fz* self) {
        return (ulong*)(*(long*)self + 16L);
    }

    internal static unsafe ulong* SetUncheckedIteratorValue(std.iv* self) {
        return (ulong*)(*(long*)self + 16L);
    }

    internal static unsafe std.fm* InitSetBucketFrom(std.fm* self, std.fz* _It) {
        *(long*)self = *(long*)_It;
        return self;
    }

    internal static unsafe float SetMaxLoadFactor(std.gr* self) {
        return *(float*)self;
    }

    internal static unsafe std.fm* SetIteratorToBucket(std.fz* self, std.fm* result) {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe float* SetMaxLoadFactorRefConst(std.gr* self) {
        return (float*)self;
    }

    internal static unsafe void OrphanSetNode(std.gy* self, std.ij* _Ptr) {
    }

    internal static unsafe void SetBucketsMoveRange(std.gx* self, std.fm* _First, std.fm* _Last, std.fm* _Dest) {
        cro(_First, _Last, _Dest, (std.ii*)self);
    }

    internal static unsafe void SetBucketsMoveRangeTagged(std.gx* self, std.fm* _First, std.fm* _Last, std.fm* _Dest, std.al tag) {
        cro(_First, _Last, _Dest, (std.ii*)self);
    }

    internal static unsafe std.iy* SetInsertAt(std.gr* self, std.iy* result, ulong* _Val, std.fm _Pnode) {
        cst(self, result, _Val, _Pnode);
        return result;
    }

    internal static unsafe ulong* MoveKey(ulong* _Arg) {
        return _Arg;
    }

    internal static unsafe std.jj* InitKeyPairTuple(std.jj* self, std._Exact_args_t tag, ulong* _This_arg) {
        *(long*)self = (long)_This_arg;
        return self;
    }

    internal static unsafe std.jz* InitSetKeyRef(std.jz* self, ulong* _Arg) {
        *(long*)self = (long)_Arg;
        return self;
    }

    internal static unsafe std.ja* TableInsertNode(std.gq* self, std.ja* result, std.gt* _Val, std.ga _Pnode) {
        csz(self, result, _Val, _Pnode);
        return result;
    }

    internal static unsafe std.gb* ForwardTableListIterator(std.gb* _Arg) {
        return _Arg;
    }

    internal static unsafe double* ToAddressDouble(double* _Ptr) {
        return _Ptr;
    }

    internal static unsafe double* UnwrapDoubleN(double* _Src, long offset) {
        return _Src;
    }

    internal static unsafe void SeekDoubleIterator(double** _It, double* _UIt) {
        *(long*)_It = (long)_UIt;
    }

    internal static unsafe std.ik* SetListValAddress(std.ik* _Val) {
        return _Val;
    }

    internal static unsafe long SetBucketPtrDistance(std.fm** _First, std.fm** _Last) {
        return *(long*)_Last - *(long*)_First >> 3;
    }

    /// <summary>
    /// Matches the limit in TableNodeBytesForCount, so list size and allocation size agree.
    /// </summary>
    internal static unsafe ulong TableListMaxSize(std.gu* self) {
        return 576460752303423487ul;
    }

    internal static unsafe ulong SetListMaxSize(std.gy* self) {
        return 768614336404564650ul;
    }

    internal static unsafe ulong TableNodeAllocatorMaxSize(std.ic* allocator) {
        return 576460752303423487ul;
    }

    internal static unsafe std.ic* TableListAllocatorConst(std.gu* self) {
        return (std.ic*)self;
    }

    internal static unsafe ulong SetNodeAllocatorMaxSize(std.il* allocator) {
        return 768614336404564650ul;
    }

    internal static unsafe std.il* SetListAllocatorConst(std.gy* self) {
        return (std.il*)self;
    }

    internal static unsafe std.ic* TableListValuesAllocatorConst(std.iq* self) {
        return (std.ic*)self;
    }

    internal static unsafe std.il* SetListValuesAllocatorConst(std.iu* self) {
        return (std.il*)self;
    }

    internal static unsafe ulong* PassKey(ulong* _Arg) {
        return _Arg;
    }

    internal static unsafe std.ga* UnfancyTableBucket(std.ga* _Ptr) {
        return _Ptr;
    }

    internal static unsafe std.fm* UnfancySetBucket(std.fm* _Ptr) {
        return _Ptr;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool U64Less(std.am* self, ulong* _Left, ulong* _Right) {
        return *_Left < *_Right;
    }

    internal static unsafe void SwapU64(ulong* _Left, ulong* _Right) {
        ulong temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static unsafe void ConstructSetValue(std.il* allocator, ulong* _Ptr, ulong* value) {
        *_Ptr = *value;
    }

    internal static unsafe void AssignSetNodePtr(std.il* allocator, std.ij** _Ptr, std.ij** value) {
        *(long*)_Ptr = *(long*)value;
    }

    internal static unsafe std.fm* ForwardSetBucket(std.fm* _Arg) {
        return _Arg;
    }

    internal static unsafe std.fz* ForwardSetIterator(std.fz* _Arg) {
        return _Arg;
    }

    internal static unsafe void AssignTableNodePtr(std.ic* allocator, std.ia** _Ptr, std.ia** value) {
        *(long*)_Ptr = *(long*)value;
    }

    internal static unsafe std.gt* ForwardTableValue(std.gt* _Arg) {
        return _Arg;
    }

    internal static unsafe std.ga* ForwardTableBucket(std.ga* _Arg) {
        return _Arg;
    }

    internal static unsafe std.ga* MoveTableBucket(std.ga* _Arg) {
        return _Arg;
    }

    internal static unsafe std.fm* MoveSetBucket(std.fm* _Arg) {
        return _Arg;
    }

    internal static unsafe std.fm* GetUnwrappedSetBucket(std.fm* _Ptr) {
        return _Ptr;
    }

    internal static unsafe std.fm* UnwrapSetBucketN(std.fm* _Src, long offset) {
        return _Src;
    }

    internal static unsafe void SeekSetBucketIterator(std.fm** _It, std.fm* _UIt) {
        *(long*)_It = (long)_UIt;
    }

    /// <summary>
    /// Does the same as ExchangeMapNodePtr for table nodes: the new pointer is stored and the old
    /// one is returned.
    /// </summary>
    internal static unsafe std.ia* ExchangeTableNodePtr(std.ia** _Val, void** _New_val) {
        long previous = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        return (std.ia*)previous;
    }

    internal static unsafe std.ij* ExchangeSetNodePtr(std.ij** _Val, void** _New_val) {
        long previous = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        return (std.ij*)previous;
    }

    internal static unsafe std.ga* InitTableBucket(std.ga* self) {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe std.fy* InitTableIterator(std.fy* self) {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe std.fy* InitTableIteratorFrom(std.fy* self, std.gc* _It) {
        *(long*)self = *(long*)_It;
        return self;
    }

    internal static unsafe float TableMaxLoadFactor(std.gq* self) {
        return *(float*)self;
    }

    internal static unsafe std.fy* ConvertTableIterator(std.gc* self, std.fy* result) {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe float* TableMaxLoadFactorRefConst(std.gq* self) {
        return (float*)self;
    }

    internal static unsafe void OrphanTableNode(std.gu* self, std.ia* _Ptr) {
    }

    internal static unsafe std.ga** TableBucketsFirstRefConst(std.gs* self) {
        return (std.ga**)self;
    }

    internal static unsafe void TableBucketsMoveRange(std.gs* self, std.ga* _First, std.ga* _Last, std.ga* _Dest) {
        cvi(_First, _Last, _Dest, (std.hz*)self);
    }

    internal static unsafe std.hy* TableBucketsPairConst(std.gs* self) {
        return (std.hy*)self;
    }

    internal static unsafe void TableBucketsMoveRangeTagged(std.gs* self, std.ga* _First, std.ga* _Last, std.ga* _Dest, std.al tag) {
        cvi(_First, _Last, _Dest, (std.hz*)self);
    }

    internal static unsafe std.hy* TableBucketValuesPairConst(std.ip* self) {
        return (std.hy*)self;
    }

    /// <summary>
    /// This is the ulong form of MedianOfThreeInt and orders the three values in place. For 9, 1, 4
    /// it gives 1, 4, 9.
    /// </summary>
    internal static unsafe void MedianOfThreeU64(ulong* _First, ulong* _Mid, ulong* _Last, std.am _Pred) {
        ulong middle = *_Mid;
        ulong first = *_First;
        if (middle < first) {
            *_Mid = first;
            *_First = middle;
        }
        ulong last = *_Last;
        if (last < *_Mid) {
            *_Last = *_Mid;
            *_Mid = last;
            first = *_First;
            if (last < first) {
                *_Mid = first;
                *_First = last;
            }
        }
    }

    internal static unsafe void IterSwapU64(ulong* _Left, ulong* _Right) {
        ulong temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static unsafe ulong** ForwardU64Ptr(ulong** _Arg) {
        return _Arg;
    }

    internal static unsafe std.ij** PassSetNodePtr(std.ij** _Arg) {
        return _Arg;
    }

    internal static unsafe std.ia** PassTableNodePtr(std.ia** _Arg) {
        return _Arg;
    }

    internal static unsafe std.gt* MoveTableValue(std.gt* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// The list iterator is reinterpreted as the one-word const iterator before being passed to
    /// cvk.
    /// </summary>
    internal static unsafe std.gb* TableErase(std.gq* self, std.gb* result, std.gb _Plist) {
        std.gc position = *(std.gc*)&_Plist;
        cvk(self, result, position);
        return result;
    }

    internal static unsafe std.fm* PassSetBucket(std.fm* _Arg) {
        return _Arg;
    }

    internal static unsafe void AssignSetValue(std.il* allocator, ulong* _Ptr, ulong* value) {
        *_Ptr = *value;
    }

    internal static unsafe long TableBucketPtrDistance(std.ga** _First, std.ga** _Last) {
        return *(long*)_Last - *(long*)_First >> 3;
    }

    internal static unsafe std.ga* TableListIteratorToBucket(std.gb* self, std.ga* result) {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe std.gb* MoveTableListIterator(std.gb* _Arg) {
        return _Arg;
    }

    internal static unsafe std.gt* PassTableValue(std.gt* _Arg) {
        return _Arg;
    }

    internal static unsafe std.ga* GetUnwrappedTableBucket(std.ga* _Ptr) {
        return _Ptr;
    }

    internal static unsafe std.ga* UnwrapTableBucketN(std.ga* _Src, long offset) {
        return _Src;
    }

    internal static unsafe void SeekTableBucketIterator(std.ga** _It, std.ga* _UIt) {
        *(long*)_It = (long)_UIt;
    }

    internal static unsafe std.ga* PassTableBucket(std.ga* _Arg) {
        return _Arg;
    }

    internal static unsafe void SwapProxy(std._Container_base0* self, std._Container_base0* other) {
    }

    /// <summary>
    /// The key of a facet in a selection: the id of the body (its m_tid0) in the high word and the
    /// facet's index in the low one. Index -1 gives the key of the whole body.
    /// </summary>
    internal static ulong SelectionKey(ulong tid, int facet) {
        // For tid 5 and facet 3 the key is 21474836483 (5 × 2^32 + 3). Facet -1 becomes 0xFFFFFFFF
        // in the low word, giving 25769803775, so in sorted order a body's whole-body key comes
        // after all of its facet keys. Bits of tid above the 32nd are shifted out.
        return (tid << 32) | (uint)facet;
    }

    /// <summary>
    /// The keys a selection holds, in its vector's order (sorted, each once). A selection with no
    /// native block holds none.
    /// </summary>
    internal static unsafe ulong[] SelectionKeys(OblaLio.PolyBodySelectionImpl* self) {
        // A null block pointer gives an empty array without any memory read, and the set
        // operations below rely on this when an operand is missing.
        if (self == null) {
            return new ulong[0];
        }
        // The first two 8-byte words of the block are the start and end of the key run.
        ulong* first = *(ulong**)self;
        ulong* last = *((ulong**)self + 1);
        // Subtracting one ulong pointer from another gives a count of elements, not bytes: words
        // 24 bytes apart give 3 keys.
        ulong[] keys = new ulong[last - first];
        for (long i = 0; i < keys.Length; i++) {
            keys[i] = first[i];
        }
        return keys;
    }

    /// <summary>
    /// Fills the selection's vector (first, last and end pointers, as the 24-byte block holds them)
    /// with the keys, in storage of its own; no keys leave all three pointers null.
    /// </summary>
    internal static unsafe OblaLio.PolyBodySelectionImpl* SetSelectionKeys(OblaLio.PolyBodySelectionImpl* self, ulong[] keys) {
        // Each call allocates new storage with @new. Whatever the three words held before is
        // overwritten without being freed, so a reused block must go through DestroyIndexVector
        // first.
        ulong* first = null;
        if (keys.Length != 0) {
            first = (ulong*)@new((ulong)keys.Length * 8ul);
            for (int i = 0; i < keys.Length; i++) {
                first[i] = keys[i];
            }
        }
        *(ulong**)self = first;
        *((ulong**)self + 1) = first + keys.Length;
        *((ulong**)self + 2) = first + keys.Length;
        // The end-of-storage word equals the last word, so capacity is exactly the key count.
        // DestroyIndexVector frees exactly that many bytes.
        return self;
    }

    /// <summary>
    /// Builds the selection of a body: the keys of the given facets, sorted and each once, or, with
    /// no indices, the key of the whole body.
    /// </summary>
    internal static unsafe OblaLio.PolyBodySelectionImpl* ConstructSelection(OblaLio.PolyBodySelectionImpl* self, ulong tid, int[] indices) {
        // A SortedSet drops duplicate facets and orders the keys. For example, indices {4, 2, 4}
        // give the two keys for facets 2 and 4.
        System.Collections.Generic.SortedSet<ulong> keys = new System.Collections.Generic.SortedSet<ulong>();
        // Only a null array selects the whole body. An empty non-null array adds no key and leaves
        // all three words null.
        if (indices == null) {
            keys.Add(SelectionKey(tid, -1));
        } else {
            foreach (int facet in indices) {
                keys.Add(SelectionKey(tid, facet));
            }
        }
        // Because SortedSet enumerates in ascending order, the array written into the block is
        // sorted.
        return SetSelectionKeys(self, System.Linq.Enumerable.ToArray(keys));
    }

    /// <summary>
    /// A new selection block holding the keys of the set operation on two selections: the union,
    /// the keys of the first not in the second, or the keys in both.
    /// </summary>
    internal static unsafe OblaLio.PolyBodySelectionImpl* UniteSelections(OblaLio.PolyBodySelectionImpl* first, OblaLio.PolyBodySelectionImpl* second) {
        // The first selection's keys seed the set and the second's are added. With {A, B} and {B,
        // C} the result is {A, B, C}. Neither input block is changed.
        System.Collections.Generic.SortedSet<ulong> keys = new System.Collections.Generic.SortedSet<ulong>(SelectionKeys(first));
        keys.UnionWith(SelectionKeys(second));
        return NewSelection(keys);
    }

    /// <summary>
    /// Removes the second selection's keys from the first's: {A, B} minus {B, C} leaves {A}. A null
    /// second operand removes nothing.
    /// </summary>
    internal static unsafe OblaLio.PolyBodySelectionImpl* SubtractSelections(OblaLio.PolyBodySelectionImpl* first, OblaLio.PolyBodySelectionImpl* second) {
        System.Collections.Generic.SortedSet<ulong> keys = new System.Collections.Generic.SortedSet<ulong>(SelectionKeys(first));
        keys.ExceptWith(SelectionKeys(second));
        return NewSelection(keys);
    }

    /// <summary>
    /// Keeps only keys found in both: {A, B} with {B, C} gives {B}. A null operand gives an empty
    /// result.
    /// </summary>
    internal static unsafe OblaLio.PolyBodySelectionImpl* IntersectSelections(OblaLio.PolyBodySelectionImpl* first, OblaLio.PolyBodySelectionImpl* second) {
        System.Collections.Generic.SortedSet<ulong> keys = new System.Collections.Generic.SortedSet<ulong>(SelectionKeys(first));
        keys.IntersectWith(SelectionKeys(second));
        return NewSelection(keys);
    }

    /// <summary>
    /// The new block is 24 bytes, three 8-byte words, and the caller owns both it and its key
    /// storage. DeleteSelection with bit 1 set releases both.
    /// </summary>
    internal static unsafe OblaLio.PolyBodySelectionImpl* NewSelection(System.Collections.Generic.SortedSet<ulong> keys) {
        OblaLio.PolyBodySelectionImpl* self = (OblaLio.PolyBodySelectionImpl*)@new(24ul);
        return SetSelectionKeys(self, System.Linq.Enumerable.ToArray(keys));
    }

    /// <summary>
    /// Frees the storage of the selection's index vector and leaves its three pointers null; the
    /// block itself stays for its owner to free.
    /// </summary>
    internal static unsafe void DestroyIndexVector(std.IndexVector* self) {
        ulong* first = *(ulong**)self;
        if (first != null) {
            // The size passed to delete is the byte gap from the first word to the end-of-storage
            // word, so 3 keys free 24 bytes. Because the words are nulled afterwards, a second
            // call skips the delete.
            delete(first, (ulong)((byte*)*((ulong**)self + 2) - (byte*)first));
        }
        *(ulong**)self = null;
        *((ulong**)self + 1) = null;
        *((ulong**)self + 2) = null;
    }

    /// <summary>
    /// Only the key vector is handed to bph; the 24-byte block itself is left for its owner.
    /// </summary>
    internal static unsafe void DestroySelection(OblaLio.PolyBodySelectionImpl* self) {
        bph((std.aa*)self);
    }

    /// <summary>
    /// The status is shown as a signed int and the message is read as a null-terminated byte
    /// string. A null msg becomes an empty string.
    /// </summary>
    internal static unsafe void ReportError(uint status, sbyte* msg) {
        OblaLio.Debug.WriteLine(string.Format("*** Polygonica error *** {0}:{1}", (int)status, new string(msg)));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool FillPointCloud(ulong* cloud, ulong* env, OblaLio.Geometry.Point3D[] pts) {
        return true;
    }

    internal static unsafe OblaLio.PolyBodySelectionImpl* InitSelection(OblaLio.PolyBodySelectionImpl* self, std.aa* indices) {
        dpf((std.aa*)self, indices);
        return self;
    }

    /// <summary>
    /// Bit 1 of flags decides whether the 24-byte block is freed after its vector. When it is, the
    /// returned pointer points at released memory and must not be used.
    /// </summary>
    internal static unsafe void* DeleteSelection(OblaLio.PolyBodySelectionImpl* self, uint flags) {
        bph((std.aa*)self);
        if ((flags & 1u) != 0u) {
            delete((void*)self, 24ul);
        }
        return (void*)self;
    }

    internal static unsafe std.io* U64VectorBegin(std.aa* self, std.io* result) {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe ulong* U64VectorFirstConst(std.aa* self) {
        return (ulong*)*(long*)self;
    }

    internal static unsafe void U64VectorEmplaceBack(std.aa* self, ulong* _Val) {
        cwi(self, _Val);
    }

    internal static unsafe std.aa* ForwardU64Vector(std.aa* _Arg) {
        return _Arg;
    }

    internal static unsafe std.lw* InitBackInserter(std.lw* self, std.aa* _Cont) {
        *(long*)self = (long)_Cont;
        return self;
    }

    /// <summary>
    /// All three sorted-range operations run the same way: each passes both sorted ranges and the
    /// back inserter to its worker (cwy, cxa, or cxb), along with a default comparator, and returns
    /// self.
    /// </summary>
    internal static unsafe std.lw* SortedRangeOperationA(std.lw* self, std.io _First1, std.io _Last1, std.io _First2, std.io _Last2, std.lw _Dest) {
        std.am less = default;
        cwy(self, _First1, _Last1, _First2, _Last2, _Dest, less);
        return self;
    }

    internal static unsafe std.lw* SortedRangeOperationB(std.lw* self, std.io _First1, std.io _Last1, std.io _First2, std.io _Last2, std.lw _Dest) {
        std.am less = default;
        cxa(self, _First1, _Last1, _First2, _Last2, _Dest, less);
        return self;
    }

    /// <summary>
    /// Behaves like MinOfU64: _Right is returned only when it is strictly smaller.
    /// </summary>
    internal static unsafe ulong* SmallerU64(ulong* _Left, ulong* _Right) {
        ulong* smaller;
        if (*_Right >= *_Left) {
            smaller = _Left;
        } else {
            smaller = _Right;
        }
        return smaller;
    }

    internal static unsafe std.lw* SortedRangeOperationC(std.lw* self, std.io _First1, std.io _Last1, std.io _First2, std.io _Last2, std.lw _Dest) {
        std.am less = default;
        cxb(self, _First1, _Last1, _First2, _Last2, _Dest, less);
        return self;
    }

    internal static unsafe std.cr* ForwardU64Pair(std.cr* _Val) {
        return _Val;
    }

    internal static unsafe void AssignU64Element(std.cs* allocator, ulong* _Ptr, ulong* value) {
        *_Ptr = *value;
    }

    internal static unsafe std.cs* PassU64Allocator(std.cs* _Arg) {
        return _Arg;
    }

    internal static unsafe std.lw* ConstructBackInserter(std.lw* self, std.aa* _Cont) {
        *(long*)self = (long)_Cont;
        return self;
    }

    internal static unsafe ulong* UnwrapU64ConstIterator(std.io* _It) {
        return (ulong*)*(long*)_It;
    }

    internal static unsafe std.aa* AddressOfU64Vector(std.aa* _Val) {
        return _Val;
    }

    /// <summary>
    /// Dereferencing and advancing the inserter both return the inserter itself, so every
    /// assignment through it reaches InsertThroughInserter.
    /// </summary>
    internal static unsafe std.lw* DereferenceInserter(std.lw* self) {
        return self;
    }

    internal static unsafe std.lw* AdvanceInserter(std.lw* self) {
        return self;
    }

    /// <summary>
    /// The inserter's only word is the target vector. Each value goes onto its end through bnx, so
    /// output keeps the order of the writes.
    /// </summary>
    internal static unsafe std.lw* InsertThroughInserter(std.lw* self, ulong* _Val) {
        bnx(*(std.aa**)self, _Val);
        return self;
    }

    internal static unsafe ulong* U64ConstIteratorPointer(std.io* self) {
        return (ulong*)*(long*)self;
    }

    internal static unsafe void VerifyU64ConstRange(std.io* _First, std.io* _Last) {
    }

    internal static unsafe std.lw* ForwardInserter(std.lw* _It) {
        return _It;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareU64Less(std.am* self, ulong* _Left, ulong* _Right) {
        return *_Left < *_Right;
    }

    /// <summary>
    /// GetTickCount counts milliseconds in 32 bits and wraps to 0 after about 49.7 days, so
    /// differences between readings should be taken in unsigned arithmetic.
    /// </summary>
    internal static uint TickCount() {
        return GetTickCount();
    }

    /// <summary>
    /// Throws one exception that carries both the failure that stopped the module from loading and
    /// the one raised while cleaning up after it.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException) {
        throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>
    /// The handler is added to the module uninitializer's list; RegisterUnloadEvents registers
    /// DomainUnload this way.
    /// </summary>
    internal static void RegisterModuleUninitializer(System.EventHandler handler) {
        b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Touches a constant through GC.KeepAlive and returns 0; the cookie is never read.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe int DoNothing(void* cookie) {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [System.Security.SecuritySafeCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInitializationNeeded() {
        int result;
        // Because && binds before ||, the result is true when cxw() holds and bhp is clear. It is
        // also true when cxx() holds, bhv is clear and native startup is still uninitialized.
        if (cxw() && !bhp || cxx() && !bhv && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized) {
            result = 1;
        } else {
            result = 0;
        }
        return (byte)result != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsNativeInitialized() {
        // Reports bhn as it stands; nothing in this class sets it.
        return bhn;
    }

    /// <summary>
    /// The Reset methods each put one start-up marker back to its starting value: 0, false or
    /// NotStarted.
    /// </summary>
    internal static void ResetInitialized() {
        initialized = 0;
    }

    internal static void ResetUninitialized() {
        uninitialized = 0;
    }

    internal static void ResetIsDefaultDomain() {
        isDefaultDomain = false;
    }

    internal static void ResetPerProcessProgress() {
        perProcessProgress = b.Progress.NotStarted;
    }

    internal static void ResetVtablesProgress() {
        vtablesProgress = b.Progress.NotStarted;
    }

    internal static void ResetPerAppDomainProgress() {
        perAppDomainProgress = b.Progress.NotStarted;
    }

    internal static void ResetNativeProgress() {
        nativeProgress = b.Progress.NotStarted;
    }

    /// <summary>
    /// The failure message is set before cya runs, so if cya throws, the load error names the
    /// default appdomain step.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe void InitializeDefaultAppDomain(b.LanguageSupport* self) {
        SetHandleString((mo*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        cya();
    }

    /// <summary>
    /// Like each start-up step, this replaces the handle's message first, so a failure while
    /// registering DomainUnload is reported as an unload-registration failure.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void RegisterUnloadEvents(b.LanguageSupport* self) {
        SetHandleString((mo*)self, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new System.EventHandler(DomainUnload));
    }

    /// <summary>
    /// Runs the exit callbacks, then clears bhp. Native shutdown through _cexit happens only when
    /// bhs was set, and it resets the startup state so that IsInitializationNeeded can report true
    /// again.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe int ExitDefaultDomain(void* cookie) {
        _exit_callback();
        bhp = false;
        if (bhs) {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            bhs = false;
        }
        bhv = false;
        return 0;
    }

    /// <summary>
    /// Unload work runs at most once. It needs initialized to be non-zero, and only the first
    /// caller sees 0 returned by the Exchange on uninitialized.
    /// </summary>
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    internal static void DomainUnload(object sender, System.EventArgs e) {
        if (initialized != 0 && System.Threading.Interlocked.Exchange(ref uninitialized, 1) == 0) {
            // The count is taken before the exit callbacks run, and cyr is called only by the
            // caller that brought bhq to 0.
            bool last = System.Threading.Interlocked.Decrement(ref bhq) == 0;
            RunAppExitCallbacks();
            if (last) {
                cyr();
            }
        }
    }

    /// <summary>
    /// Undoes the increment that InitializeLanguageSupport made to bhq. The last instance also
    /// calls cyr.
    /// </summary>
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void Cleanup(b.LanguageSupport* self, System.Exception innerException) {
        try {
            bool last = System.Threading.Interlocked.Decrement(ref bhq) == 0;
            RunAppExitCallbacks();
            if (last) {
                cyr();
            }
        } catch (System.Exception nested) {
            // An exception here is wrapped together with the original load failure, so neither is
            // lost.
            ThrowNestedModuleLoadException(innerException, nested);
        }
    }

    /// <summary>
    /// Gives the block a string handle that starts empty; the start-up steps later fill it with
    /// their failure messages.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe b.LanguageSupport* InitLanguageSupport(b.LanguageSupport* self) {
        AllocStringHandle((mo*)self);
        return self;
    }

    /// <summary>
    /// Frees the message handle and zeroes its word.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe void DestroyLanguageSupport(b.LanguageSupport* self) {
        FreeStringHandle((mo*)self);
    }

    /// <summary>
    /// The counter is incremented inside a finally block, which a thread abort can't interrupt part
    /// way. So bhq and registered stay in step, and Cleanup undoes the increment only when it
    /// really happened.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    internal static unsafe void InitializeLanguageSupport(b.LanguageSupport* self) {
        bool registered = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try {
            // This generic message stays in place unless a later step such as
            // InitializeDefaultAppDomain or RegisterUnloadEvents replaces it before failing.
            SetHandleString((mo*)self, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try {
            } finally {
                System.Threading.Interlocked.Increment(ref bhq);
                registered = true;
            }
            // cyo does the remaining start-up work. Any exception it throws is reported with
            // whatever message the handle holds at that moment.
            cyo(self);
        } catch (System.Exception exception) {
            // Without the increment there is nothing to undo. Once the increment has happened,
            // Cleanup runs before the load exception is thrown.
            if (registered) {
                Cleanup(self, exception);
            }
            ThrowModuleLoadException(GetHandleString((mo*)self), exception);
        }
    }

    /// <summary>
    /// The string is the current target of the GCHandle whose pointer form is in the first word of
    /// the block, following the same scheme as the array helpers.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe string GetHandleString(mo* self) {
        nint handlePointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        return (string)handle.Target;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe mo* SetHandleString(mo* self, string text) {
        nint handlePointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        handle.Target = text;
        return self;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeStringHandle(mo* self) {
        nint handlePointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        handle.Free();
        *(long*)self = 0L;
    }

    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe mo* AllocStringHandle(mo* self) {
        System.IntPtr handlePointer = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)self = (long)handlePointer.ToPointer();
        return self;
    }

    /// <summary>
    /// Rebuilds the GCHandle from its pointer and boxes it. While lockHandle is null it returns
    /// null.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe System.ValueType GetLockHandle() {
        if (lockHandle != null) {
            nint handlePointer = new System.IntPtr(lockHandle);
            return System.Runtime.InteropServices.GCHandle.FromIntPtr(handlePointer);
        }
        return null;
    }

    /// <summary>
    /// lockHandle is cleared before the new object goes to cze, so GetLockHandle returns null until
    /// something stores a new pointer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void SetLockHandle(object value) {
        lockHandle = null;
        cze(value);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsLockInitialized() {
        // The lock counts as initialized exactly when czf() returns non-null.
        int result;
        if (czf() == null) {
            result = 0;
        } else {
            result = 1;
        }
        return (byte)result != 0;
    }

    /// <summary>
    /// The first reference creates a new lock object and restarts the count at 0, so after that
    /// call the count is 1. Each later call only adds 1.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void AddLockReference() {
        if (!IsLockInitialized()) {
            SetLockHandle(new object());
            lockRefCount = 0;
        }
        lockRefCount = lockRefCount + 1;
    }

    /// <summary>
    /// Each call takes one reference off, and when the count reaches 0, czg runs. Calls must
    /// therefore match AddLockReference calls one for one.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void RemoveLockReference() {
        lockRefCount = lockRefCount - 1;
        if (lockRefCount == 0) {
            czg();
        }
    }

    /// <summary>
    /// Reports true only if a lock exists after the reference has been added.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool InitializeLock() {
        AddLockReference();
        return IsLockInitialized();
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void ReleaseLock() {
        RemoveLockReference();
    }

    /// <summary>
    /// Only the low 32 bits of the pointer value are used, as a metadata token resolved in this
    /// module. The function pointer of the method it names comes back.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken) {
        System.ModuleHandle module = GetThisModuleHandle();
        System.RuntimeMethodHandle method = module.ResolveMethodHandle((int)(long)(void*)methodToken);
        System.IntPtr pointer = method.GetFunctionPointer();
        return (delegate*<void*>)pointer.ToPointer();
    }
}
