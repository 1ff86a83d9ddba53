internal partial class Module1 {
    /// <summary>
    /// Only the first 8 bytes of each iterator, the stored node pointer, are compared; nothing else
    /// in the iterator is consulted, so two iterators on the same node are never unequal here.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(std.ctn* self, std.ctn* _Right) {
        return (byte)((byte)(*(long*)self == *(long*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Yields an iterator at the same node as self: the container is first read from self through
    /// acyg, then the node pointer is copied, and the container is attached to result with abxr;
    /// result is returned so the call can be chained.
    /// </summary>
    internal static unsafe std.ctn* ConvertIterator(std.csg* self, std.ctn* result) {
        std.ctg* container = (std.ctg*)acyg((std._Iterator_base0*)self);
            *(long*)result = *(long*)self;
            abxr((std._Iterator_base0*)result, (void*)container);
            return result;
    }

    /// <summary>
    /// Reads the head node pointer held in the list's first 8 bytes and returns the address 8 bytes
    /// into that head. HeadNextLink uses offset 0 and HeadValueSlot offset 16, so a head at byte h
    /// gives h, h + 8 and h + 16.
    /// </summary>
    internal static unsafe std.cti** HeadPrevLink(std.ctg* self) {
            return (std.cti**)(*(long*)self + 8L);
    }

    /// <summary>
    /// The ints are not compared here: acqa decides equality using the traits object that aeqi
    /// returns for self.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool KeysEqual(std.ctd* self, int* _Left, int* _Right) {
            return acqa(aeqi((std.ctl*)self), _Left, _Right);
    }

    /// <summary>
    /// The body is empty, so calling this leaves the iterators over [_First, _Last) as they were.
    /// </summary>
    internal static unsafe void OrphanRange(std.aey* self, std.aei* _First, std.aei* _Last) {
    }

    /// <summary>
    /// self supplies only the allocator (through aeqm); aern constructs _Count elements from _Dest
    /// onward, and its return value is passed back unchanged. The tag argument is used only to
    /// select this overload.
    /// </summary>
    internal static unsafe std.aei* UninitializedFill(std.aey* self, std.aei* _Dest, ulong _Count, std._Value_init_tag tag) {
            std.afa* allocator = aeqm((std.ahw*)self);
            return aern(_Dest, _Count, allocator);
    }

    /// <summary>
    /// Each element takes 16 bytes: the first-element pointer is read from the slot aeqg returns
    /// and _Pos * 16 is added, so _Pos 3 gives first + 48. _Pos must be below the element count,
    /// because no bound is checked.
    /// </summary>
    internal static unsafe std.aei* ElementAt(std.aey* self, ulong _Pos) {
            std.aei** first = (std.aei**)aeqg((std.ahw*)self);
            return (std.aei*)((long)(_Pos * 16ul) + *(long*)first);
    }

    internal static unsafe void CopyAssign(std.ts* self, std.ts* _Right) {
        // Self-assignment guard: when self equals the pointer aerp returns for _Right, nothing is
        // assigned.
        if((nint)self != (nint)aerp(_Right)) {
            std.vy* allocator = acoe((std.vx*)_Right);
            // The allocator from _Right is applied to self's allocator through aerq before xpf
            // copies the contents, so the copy runs after the allocator is replaced.
            aerq(acoe((std.vx*)self), allocator);
            xpf(self, _Right);
        }
    }

    /// <summary>
    /// Forwards to xox with the caller's pointer; no copy of the value is made at this level.
    /// </summary>
    internal static unsafe void PushBack(std.ts* self, int* _Val) {
            xox(self, _Val);
    }

    /// <summary>
    /// Like IteratorNotEqual for the same type, only the 8-byte node pointer is compared, so the
    /// two always give opposite results.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorEqual(std.ctn* self, std.ctn* _Right) {
            return (byte)(*(long*)self == *(long*)_Right ? 1 : 0) != 0;
    }

    internal static unsafe std.afa* GetAllocatorConst(std.aey* self) {
            return alrw((std.ahw*)self);
    }

    /// <summary>
    /// Only the parts that acnm returns for each side are passed to acse for exchange; this method
    /// itself does not touch the elements.
    /// </summary>
    internal static unsafe void SwapProxyAndIterators(std.ts* self, std.ts* _Right) {
        std.vb* rightProxy = acnm((std.vx*)_Right);
        acse((std._Container_base0*)acnm((std.vx*)self), (std._Container_base0*)rightProxy);
    }

    /// <summary>
    /// self contributes only its allocator; aesi moves [_First, _Last) into raw storage at _Dest
    /// and its result is returned as is.
    /// </summary>
    internal static unsafe std.aei* UninitializedMove(std.aey* self, std.aei* _First, std.aei* _Last, std.aei* _Dest) {
            std.afa* allocator = aeqm((std.ahw*)self);
            return aesi(_First, _Last, _Dest, allocator);
    }

    internal static unsafe std.vi* GetTraitsConst(std.ctd* self) {
        return alrt((std.ctl*)self);
    }

    /// <summary>
    /// The owning container is worked out before the search; xoh supplies the node pointer, which
    /// is stored as the position and then attached to that owner. No comparison with End is made
    /// here, so a missing key yields whatever position xoh returns.
    /// </summary>
    internal static unsafe std.ctf* Find(std.ctd* self, std.ctf* result, int* _Keyval) {
        std.ctg* owner = aesj(aeqj(aeqh((std.ctl*)self)));
        *(long*)result = (long)xoh(self, _Keyval);
        abxr((std._Iterator_base0*)result, (void*)owner);
        return result;
    }

    /// <summary>
    /// The position stored is the head node that the list holds, not an element node, which is what
    /// lets a loop from Begin stop here.
    /// </summary>
    internal static unsafe std.ctf* End(std.ctd* self, std.ctf* result) {
        std.ctg* list = aeqj(aeqh((std.ctl*)self));
        std.ctg* owner = aesj(list);
        *(long*)result = *(long*)list;
        abxr((std._Iterator_base0*)result, (void*)owner);
        return result;
    }

    /// <summary>
    /// This form and the one below taking a gg tag have the same body; the tag is ignored and aesk
    /// does the moving with self's allocator.
    /// </summary>
    internal static unsafe void MoveIfNoexcept(std.aey* self, std.aei* _First, std.aei* _Last, std.aei* _Dest) {
            aesk(_First, _Last, _Dest, aeqm((std.ahw*)self));
    }

    /// <summary>
    /// Reinterprets the iterator's first 8 bytes as the int pointer it holds.
    /// </summary>
    internal static unsafe int* GetPointer(std.atm* self) {
            return (int*)*(long*)self;
    }

    internal static unsafe int* GetPointer(std.aoc* self) {
            return (int*)*(long*)self;
    }

    /// <summary>
    /// Copies [_First, _Last) into uninitialized storage at _Dest with self's allocator via acqq;
    /// the pointer acqq returns is passed back.
    /// </summary>
    internal static unsafe int* UninitializedCopy(std.ts* self, int* _First, int* _Last, int* _Dest) {
        std.vy* allocator = acoe((std.vx*)self);
        return acqq(_First, _Last, _Dest, allocator);
    }

    /// <summary>
    /// Only the 8-byte position is overwritten with aerv's result; the iterator's container
    /// attachment is left as it was.
    /// </summary>
    internal static unsafe void SeekTo(std.adv* self, double* _It) {
            *(long*)self = (long)aerv(_It);
    }

    /// <summary>
    /// Stores _Pnode as the position and then attaches _Plist; the same two steps in this order
    /// appear in every two-argument InitIterator below.
    /// </summary>
    internal static unsafe std.ctf* InitIterator(std.ctf* self, std.cti* _Pnode, std.ctg* _Plist) {
            *(long*)self = (long)_Pnode;
            abxr((std._Iterator_base0*)self, (void*)_Plist);
            return self;
    }

    internal static unsafe void MoveIfNoexcept(std.aey* self, std.aei* _First, std.aei* _Last, std.aei* _Dest, std.gg tag) {
            aesk(_First, _Last, _Dest, aeqm((std.ahw*)self));
    }

    /// <summary>
    /// The head node read from the list's first 8 bytes is passed to xqu as the position argument,
    /// together with the allocator part from aeqk and the value forwarded through aeri.
    /// </summary>
    internal static unsafe std.cti* EmplaceNode(std.ctd* self, std.ctb* value) {
            std.ctg* list = aeqj(aeqh((std.ctl*)self));
            return xqu(aeqk(aeqh((std.ctl*)self)), (std.cti*)*(long*)list, aeri(value));
    }

    /// <summary>
    /// Stepping is done by xqo on the ctn view of the same memory; self is returned so the call
    /// works as a pre-increment.
    /// </summary>
    internal static unsafe std.ctf* Increment(std.ctf* self) {
            xqo((std.ctn*)self);
            return self;
    }

    /// <summary>
    /// Two loads give the first element: the list's first 8 bytes point to the head node, and the
    /// head's first 8 bytes (its next link) point to the element after it.
    /// </summary>
    internal static unsafe std.ctf* Begin(std.ctd* self, std.ctf* result) {
        std.ctg* list = aeqj(aeqh((std.ctl*)self));
            std.ctg* owner;
        std.cti** head = (std.cti**)*(long*)list;
        owner = aesj(list);
        *(long*)result = *(long*)head;
        abxr((std._Iterator_base0*)result, (void*)owner);
        return result;
    }

    internal static unsafe std.csg* Increment(std.csg* self) {
            xqo((std.ctn*)self);
            return self;
    }

    /// <summary>
    /// No offset is added: the head node pointer itself is returned as the address of the head's
    /// first link.
    /// </summary>
    internal static unsafe std.cti** HeadNextLink(std.ctg* self) {
            return (std.cti**)*(long*)self;
    }

    /// <summary>
    /// Piecewise form: the tag, the key arguments and the value arguments are each forwarded
    /// (through abxg, adhq and abxi) to xrk, with the list's head node as the position.
    /// </summary>
    internal static unsafe std.cti* EmplaceNode(std.ctd* self, std.piecewise_construct_t* tag, std.akb* keyArgs, std.gu* valueArgs) {
            std.ctg* list = aeqj(aeqh((std.ctl*)self));
            return xrk(aeqk(aeqh((std.ctl*)self)), (std.cti*)*(long*)list, abxg(tag), adhq(keyArgs), abxi(valueArgs));
    }

    /// <summary>
    /// Steps back through xom on the ctn view of self and returns self.
    /// </summary>
    internal static unsafe std.csg* Decrement(std.csg* self) {
            xom((std.ctn*)self);
            return self;
    }

    /// <summary>
    /// A default iterator holds a null position and no container is attached; two such iterators
    /// compare equal under IteratorEqual.
    /// </summary>
    internal static unsafe std.csg* InitIterator(std.csg* self) {
            *(long*)self = 0L;
            return self;
    }

    /// <summary>
    /// Address 16 bytes into the head node, the third 8-byte field after the two links.
    /// </summary>
    internal static unsafe std.cti** HeadValueSlot(std.ctg* self) {
            return (std.cti**)(*(long*)self + 16L);
    }

    /// <summary>
    /// The count comes from aesr applied to the list object that alrs and alrv reach from self;
    /// nothing is counted here.
    /// </summary>
    internal static unsafe ulong Size(std.ctd* self) {
            return aesr(alrv(alrs((std.ctl*)self)));
    }

    internal static unsafe std.ctn* InitIterator(std.ctn* self) {
            *(long*)self = 0L;
            return self;
    }

    internal static unsafe std.cth* GetListConst(std.ctd* self) {
            return alrv(alrs((std.ctl*)self));
    }

    /// <summary>
    /// Returns _Node unchanged; self and tag are not read.
    /// </summary>
    internal static unsafe std.cti* PassNode(std.ctd* self, std.cti* _Node, std.ctc* tag) {
            return _Node;
    }

    /// <summary>
    /// The gg tag only picks this overload; all of the move work is done by xrp.
    /// </summary>
    internal static unsafe void MoveAssign(std.aey* self, std.aey* _Right, std.gg tag) {
            xrp(self, _Right);
    }

    /// <summary>
    /// Floats are 4 bytes apart, so _Pos 5 gives first + 20. As with the other ElementAt helpers,
    /// the caller must keep _Pos below the size.
    /// </summary>
    internal static unsafe float* ElementAt(std.cub* self, ulong _Pos) {
        float** first = (float**)aesz((std.cue*)self);
            return (float*)((long)(_Pos * 4ul) + *(long*)first);
    }

    /// <summary>
    /// aetf is applied to the value before xsc appends it, which distinguishes this from PushBack,
    /// where xtj gets the pointer directly.
    /// </summary>
    internal static unsafe void PushBackMove(std.cub* self, float* _Val) {
        xsc(self, aetf(_Val));
    }

    internal static unsafe void Destroy(std.cub* self) {
            xsp(self);
    }

    /// <summary>
    /// Returns the slot that alrx gives, while GetFirstSlotConst below uses aesz; callers should
    /// use whichever accessor the surrounding code already pairs with it.
    /// </summary>
    internal static unsafe float** GetFirstSlot(std.cub* self) {
            return (float**)alrx((std.cue*)self);
    }

    internal static unsafe float** GetFirstSlotConst(std.cub* self) {
            return (float**)aesz((std.cue*)self);
    }

    internal static unsafe std.cuc* GetData(std.cub* self) {
            return aesz((std.cue*)self);
    }

    internal static unsafe std.cud* GetAllocator(std.cub* self) {
            return aeta((std.cue*)self);
    }

    /// <summary>
    /// Empty body; iterators over the range are not changed.
    /// </summary>
    internal static unsafe void OrphanRange(std.cub* self, float* _First, float* _Last) {
    }

    internal static unsafe std.cuc* GetDataConst(std.cub* self) {
            return alrx((std.cue*)self);
    }

    internal static unsafe std.cud* GetAllocatorConst(std.cub* self) {
            return alry((std.cue*)self);
    }

    /// <summary>
    /// The data object from aesz is handed to abqf as a container base, so everything attached to
    /// that object is processed at once.
    /// </summary>
    internal static unsafe void OrphanAll(std.cub* self) {
        abqf((std._Container_base0*)aesz((std.cue*)self));
    }

    /// <summary>
    /// Destroys [_First, _Last) in place using the allocator from aeta; the storage itself is not
    /// released here.
    /// </summary>
    internal static unsafe void DestroyRange(std.cub* self, float* _First, float* _Last) {
            aetj(_First, _Last, aeta((std.cue*)self));
    }

    internal static unsafe void MoveIfNoexcept(std.cub* self, float* _First, float* _Last, float* _Dest) {
            aetk(_First, _Last, _Dest, aeta((std.cue*)self));
    }

    internal static unsafe void MoveIfNoexcept(std.cub* self, float* _First, float* _Last, float* _Dest, std.gg tag) {
            aetk(_First, _Last, _Dest, aeta((std.cue*)self));
    }

    /// <summary>
    /// Runs the destructor through aewf first, then frees the 8-byte object only when bit 0 of
    /// flags is set: flags 1 or 3 free it, 0 or 2 leave the memory to the caller. self is returned
    /// in both cases.
    /// </summary>
    internal static unsafe void* DeletingDestroy(MeshPointDist2Df* self, uint flags) {
            aewf(self);
            if ((byte)((flags & (uint)1) != (uint)0 ? 1 : 0) != 0) {
                delete((void*)self, 8ul);
            }
            return (void*)self;
    }

    /// <summary>
    /// Moves [_First, _Last) into raw storage at _Dest with the allocator from aeta and returns
    /// aetk's result.
    /// </summary>
    internal static unsafe float* UninitializedMove(std.cub* self, float* _First, float* _Last, float* _Dest) {
            std.cud* allocator = aeta((std.cue*)self);
            return aetk(_First, _Last, _Dest, allocator);
    }

    /// <summary>
    /// Dereferences the first-element slot, so the result is the element pointer itself rather than
    /// the address of the slot.
    /// </summary>
    internal static unsafe float* GetFirst(std.cub* self) {
            return (float*)*(long*)alrx((std.cue*)self);
    }

    internal static unsafe float* GetFirstConst(std.cub* self) {
            return (float*)*(long*)aesz((std.cue*)self);
    }

    internal static unsafe void PushBack(std.cub* self, float* _Val) {
            xtj(self, _Val);
    }

    /// <summary>
    /// Returns _Right only when *_Left is strictly smaller: for 2 and 5 it returns _Right, for 3
    /// and 3 it returns _Left, and when either value is NaN the comparison is false and _Left is
    /// returned.
    /// </summary>
    internal static unsafe float* Max(float* _Left, float* _Right) {
            if((double)(*_Left) < (double)(*_Right)) {
                return _Right;
            }
            return _Left;
    }

    /// <summary>
    /// Identity: the pointer is already a raw address.
    /// </summary>
    internal static unsafe float* ToAddress(float* _Ptr) {
            return _Ptr;
    }

    /// <summary>
    /// Empty body: the wrapper never frees the float buffer it was given.
    /// </summary>
    internal static unsafe void Destroy(cul* self) {
    }

    /// <summary>
    /// Keeps only the pointer in its first 8 bytes; the points stay owned by the caller and must
    /// outlive this object.
    /// </summary>
    internal static unsafe cul* Construct(cul* self, float* points) {
            *(long*)self = (long)points;
            return self;
    }

    /// <summary>
    /// Frees the 32-byte block through advb only when _Dealloc is true; with false nothing happens
    /// here.
    /// </summary>
    internal static unsafe void DeleteThis(std.cum* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Dealloc) {
        if(_Dealloc) {
            advb((void*)self, 32ul);
        }
    }

    internal static unsafe std.ctv* InitIterator(std.ctv* self) {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Value-initialization form: aetu fills _Count floats from _Dest with the allocator from aeta,
    /// as opposed to the form below that copies a given value.
    /// </summary>
    internal static unsafe float* UninitializedFill(std.cub* self, float* _Dest, ulong _Count, std._Value_init_tag tag) {
            std.cud* allocator = aeta((std.cue*)self);
            return aetu(_Dest, _Count, allocator);
    }

    /// <summary>
    /// Same 4-byte stride as ElementAt for this type, but the first-element slot comes from alrx.
    /// </summary>
    internal static unsafe float* ElementAtConst(std.cub* self, ulong _Pos) {
            float** first = (float**)alrx((std.cue*)self);
            return (float*)((long)(_Pos * 4ul) + *(long*)first);
    }

    /// <summary>
    /// The owner is taken from aetv on the data object, and the position is the pointer in its
    /// first-element slot.
    /// </summary>
    internal static unsafe std.ctv* Begin(std.cub* self, std.ctv* result) {
            std.cuc* data = aesz((std.cue*)self);
            std._Container_base0* owner;
        float** first = (float**)aesz((std.cue*)self);
        owner = (std._Container_base0*)aetv(data);
            *(long*)result = *(long*)first;
            abxr((std._Iterator_base0*)result, (void*)owner);
            return result;
    }

    internal static unsafe void CopyAssign(std.cub* self, std.cub* _Right) {
        // When self equals the pointer aetw returns for _Right, assignment is skipped entirely.
        if((nint)self != (nint)aetw(_Right)) {
            std.cud* allocator = aeta((std.cue*)_Right);
            // The allocator is assigned through aetx before xut copies the elements.
            aetx(aeta((std.cue*)self), allocator);
            xut(self, _Right);
        }
    }

    /// <summary>
    /// Order matters: aety sets up the storage and allocator from _Al first, and only then does xvc
    /// fill it with _Count copies of *_Val.
    /// </summary>
    internal static unsafe std.cub* Construct(std.cub* self, ulong _Count, float* _Val, std.cud* _Al) {
        std._One_then_variadic_args_t tag;
            aety((std.cue*)self, tag, _Al);
            xvc(self, _Count, _Val);
            return self;
    }

    /// <summary>
    /// i is multiplied by a long, so the offset is computed in 64 bits; i 3 gives base + 12 and a
    /// negative i addresses memory before base.
    /// </summary>
    internal static unsafe float* GetAt(cui* self, int i) {
            return (float*)(i * 4L + *(long*)self);
    }

    internal static unsafe std.cuo* InitIterator(std.cuo* self) {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe std.ctv* InitIterator(std.ctv* self, float* _Parg, std._Container_base0* _Pvector) {
            *(long*)self = (long)_Parg;
            abxr((std._Iterator_base0*)self, (void*)_Pvector);
            return self;
    }

    internal static unsafe std.cuo* InitIterator(std.cuo* self, float* _Parg, std._Container_base0* _Pvector) {
            *(long*)self = (long)_Parg;
            abxr((std._Iterator_base0*)self, (void*)_Pvector);
            return self;
    }

    /// <summary>
    /// Passes the data objects from aesz on both sides to acse; elements are not moved here.
    /// </summary>
    internal static unsafe void SwapProxyAndIterators(std.cub* self, std.cub* _Right) {
        std.cuc* rightData = aesz((std.cue*)_Right);
        acse((std._Container_base0*)aesz((std.cue*)self), (std._Container_base0*)rightData);
    }

    /// <summary>
    /// Returns true for any argument without reading it.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AlwaysTrue(ab.__l25.ctx* _Arg) {
            return true;
    }

    /// <summary>
    /// A default-valued ze tag is passed to xxo, which does the construction from [_First, _Last).
    /// </summary>
    internal static unsafe std.ctv* Construct(std.ctv* self, std.ctv _First, std.ctv _Last) {
            std.ze tag;
            xxo(self, _First, _Last, tag);
            return self;
    }

    /// <summary>
    /// The cuq object is handled as a cuw for destruction through xvs.
    /// </summary>
    internal static unsafe void Destroy(std.cuq* self) {
            xvs((std.cuw*)self);
    }

    /// <summary>
    /// Compares only the 8-byte position pointers.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(std.cus* self, std.cus* _Right) {
            return (byte)((byte)(*(long*)self == *(long*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    internal static unsafe std.cut* GetPointer(std.cus* self) {
            return (std.cut*)*(long*)self;
    }

    internal static unsafe void DeleteThis(std.cuu* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Dealloc) {
        if(_Dealloc) {
            advb((void*)self, 32ul);
        }
    }

    /// <summary>
    /// The element value sits 32 bytes into the node; that address goes through aeub before it is
    /// returned.
    /// </summary>
    internal static unsafe std.cuv* Dereference(std.ctw* self) {
            return aeub((std.cuv*)(*(long*)self + 32L));
    }

    /// <summary>
    /// Elements are 8 bytes apart; _Pos 4 gives first + 32.
    /// </summary>
    internal static unsafe std.cut* ElementAt(std.cux* self, ulong _Pos) {
        std.cut** first = (std.cut**)alrz((std.cvi*)self);
            return (std.cut*)((long)(_Pos * 8ul) + *(long*)first);
    }

    /// <summary>
    /// The owner is taken from aeuq on the data object, and the position is the current
    /// first-element pointer.
    /// </summary>
    internal static unsafe std.cus* Begin(std.cux* self, std.cus* result) {
            std.cvg* data = aeud((std.cvi*)self);
            std._Container_base0* owner;
        std.cut** first = (std.cut**)aeud((std.cvi*)self);
        owner = (std._Container_base0*)aeuq(data);
            *(long*)result = *(long*)first;
            abxr((std._Iterator_base0*)result, (void*)owner);
            return result;
    }

    internal static unsafe void Destroy(std.cux* self) {
            xwz(self);
    }

    /// <summary>
    /// Subtraction binds tighter than the shift, so the byte difference is divided by 4: positions
    /// 40 bytes apart give 10, and the result is negative when self lies before _Right.
    /// </summary>
    internal static unsafe long Difference(std.ctv* self, std.cuo* _Right) {
            return *(long*)self - *(long*)_Right >> 2;
    }

    internal static unsafe void Reserve(std.cub* self, ulong _Newcapacity) {
        // Requests above the value xss returns go to xso first; xxb is then called with the new
        // capacity.
        if(_Newcapacity > xss(self)) {
            xso();
        }

            xxb(self, _Newcapacity);
    }

    /// <summary>
    /// Copy form: each of the _Count slots from _Dest gets a copy of *_Val via aeus.
    /// </summary>
    internal static unsafe float* UninitializedFill(std.cub* self, float* _Dest, ulong _Count, float* _Val) {
            std.cud* allocator = aeta((std.cue*)self);
            return aeus(_Dest, _Count, _Val, allocator);
    }

    /// <summary>
    /// Elements are 16 bytes apart, computed in 64 bits; i 2 gives base + 32.
    /// </summary>
    internal static unsafe cui* GetAt(cuz* self, int i) {
            return (cui*)(i * 16L + *(long*)self);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorEqual(std.cus* self, std.cus* _Right) {
            return (byte)(*(long*)self == *(long*)_Right ? 1 : 0) != 0;
    }

    internal static unsafe std.cus* Increment(std.cus* self) {
            *(long*)self = *(long*)self + 8L;
            return self;
    }

    internal static unsafe std.cus* InitIterator(std.cus* self, std.cut* _Parg, std._Container_base0* _Pvector) {
            *(long*)self = (long)_Parg;
            abxr((std._Iterator_base0*)self, (void*)_Pvector);
            return self;
    }

    /// <summary>
    /// Same 32-byte value offset as the ctw form, but the address goes through aeuc.
    /// </summary>
    internal static unsafe std.cuv* Dereference(std.cvb* self) {
            return aeuc((std.cuv*)(*(long*)self + 32L));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorEqual(std.ctw* self, std.ctw* _Right) {
            return (byte)(*(long*)self == *(long*)_Right ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns the address 32 bytes into the node without calling anything.
    /// </summary>
    internal static unsafe std.cuv* ValuePointer(std.ctw* self) {
            return (std.cuv*)(*(long*)self + 32L);
    }

    internal static unsafe std.cvc* GetListData(std.cuw* self) {
            return aeug(aeue((std.cvj*)self));
    }

    internal static unsafe std.cvd* GetList(std.cuw* self) {
            return aeuh(aeue((std.cvj*)self));
    }

    internal static unsafe std.vi* GetTraits(std.cuw* self) {
        return aeuf((std.cvj*)self);
    }

    /// <summary>
    /// xxv writes the pair of iterators into result; the same pointer is returned.
    /// </summary>
    internal static unsafe std.cvf* EqualRange(std.cuw* self, std.cvf* result, int* _Keyval) {
            xxv(self, result, _Keyval);
            return result;
    }

    /// <summary>
    /// Owner comes from aeut on the list, while the cvb form of Find uses aevt; the node position
    /// is the one xxw returns for the key.
    /// </summary>
    internal static unsafe std.ctw* Find(std.cuw* self, std.ctw* result, int* _Keyval) {
        std.cvc* owner = aeut(alsc(alsa((std.cvj*)self)));
        *(long*)result = (long)xxw(self, _Keyval);
        abxr((std._Iterator_base0*)result, (void*)owner);
        return result;
    }

    /// <summary>
    /// The stored position is the list's head node, the sentinel that Begin's walk ends at.
    /// </summary>
    internal static unsafe std.ctw* End(std.cuw* self, std.ctw* result) {
        std.cvc* list = alsc(alsa((std.cvj*)self));
        std.cvc* owner = aeut(list);
        *(long*)result = *(long*)list;
        abxr((std._Iterator_base0*)result, (void*)owner);
        return result;
    }

    internal static unsafe std.cut** GetFirstSlot(std.cux* self) {
            return (std.cut**)aeud((std.cvi*)self);
    }

    internal static unsafe std.cut** GetFirstSlotConst(std.cux* self) {
            return (std.cut**)alrz((std.cvi*)self);
    }

    internal static unsafe std.cvg* GetData(std.cux* self) {
            return aeud((std.cvi*)self);
    }

    internal static unsafe std.cvg* GetDataConst(std.cux* self) {
            return alrz((std.cvi*)self);
    }

    /// <summary>
    /// Same arithmetic as the ctv form: byte difference shifted right by 2, so 12 bytes gives 3.
    /// </summary>
    internal static unsafe long Difference(std.cuo* self, std.cuo* _Right) {
            return *(long*)self - *(long*)_Right >> 2;
    }

    /// <summary>
    /// Empty body: iterators passed here are accepted without any comparison.
    /// </summary>
    internal static unsafe void CheckCompatible(std.cus* self, std.cus* _Right) {
    }

    internal static unsafe std.cuv* ValuePointer(std.cvb* self) {
            return (std.cuv*)(*(long*)self + 32L);
    }

    internal static unsafe std.ctw* InitIterator(std.ctw* self, std.cve* _Pnode, std.cvc* _Plist) {
            *(long*)self = (long)_Pnode;
            abxr((std._Iterator_base0*)self, (void*)_Plist);
            return self;
    }

    internal static unsafe std.cvc* GetListDataConst(std.cuw* self) {
            return alsc(alsa((std.cvj*)self));
    }

    /// <summary>
    /// The key is taken to sit at offset 0 of the value, so the value pointer is returned as an int
    /// pointer; self is not read.
    /// </summary>
    internal static unsafe int* GetKey(std.cuw* self, std.cuv* _Val) {
            return (int*)_Val;
    }

    internal static unsafe std.cvl* GetAllocator(std.cux* self) {
            return aeuj((std.cvi*)self);
    }

    internal static unsafe void OrphanAll(std.cux* self) {
        abqf((std._Container_base0*)alrz((std.cvi*)self));
    }

    internal static unsafe void DestroyRange(std.cux* self, std.cut* _First, std.cut* _Last) {
            aeuw(_First, _Last, aeuj((std.cvi*)self));
    }

    internal static unsafe void CheckCompatible(std.cuo* self, std.cuo* _Right) {
    }

    internal static unsafe std.cvm* InitIterator(std.cvm* self, std.cve* _Pnode, std.cvc* _Plist) {
            *(long*)self = (long)_Pnode;
            abxr((std._Iterator_base0*)self, (void*)_Plist);
            return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AlwaysTrue(ad.__l2.cug* _Arg) {
            return true;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AlwaysTrue(ab.__l25.ctx* argument, std.nd tag) {
            return true;
    }

    /// <summary>
    /// xys fills result with the pair for _Keyval and result is returned.
    /// </summary>
    internal static unsafe std.cvn* EqualRange(std.cuq* self, std.cvn* result, int* _Keyval) {
            xys(self, result, _Keyval);
            return result;
    }

    internal static unsafe int* GetKey(std.cuv* _Val) {
            return (int*)_Val;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(std.cvm* self, std.cvm* _Right) {
            return (byte)((byte)(*(long*)self == *(long*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// The container is read from self through acyg, then the position is copied and that container
    /// attached to result.
    /// </summary>
    internal static unsafe std.cvm* ConvertIterator(std.ctw* self, std.cvm* result) {
            std.cvc* container = (std.cvc*)acyg((std._Iterator_base0*)self);
            *(long*)result = *(long*)self;
            abxr((std._Iterator_base0*)result, (void*)container);
            return result;
    }

    /// <summary>
    /// Head node plus 8 bytes, the same layout as the ctg helpers above.
    /// </summary>
    internal static unsafe std.cve** HeadPrevLink(std.cvc* self) {
            return (std.cve**)(*(long*)self + 8L);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool KeysEqual(std.cuw* self, int* _Left, int* _Right) {
            // Equality is decided by acqa with the traits object from aeuf.
            return acqa(aeuf((std.cvj*)self), _Left, _Right);
    }

    internal static unsafe void OrphanRange(std.cux* self, std.cut* _First, std.cut* _Last) {
    }

    /// <summary>
    /// Value-initializes _Count 8-byte elements from _Dest with the allocator from aeuj.
    /// </summary>
    internal static unsafe std.cut* UninitializedFill(std.cux* self, std.cut* _Dest, ulong _Count, std._Value_init_tag tag) {
            std.cvl* allocator = aeuj((std.cvi*)self);
            return aevj(_Dest, _Count, allocator);
    }
    /// <summary>
    /// Reads the first-element slot through aeud and adds _Pos * 8.
    /// </summary>
    internal static unsafe std.cut* ElementAtConst(std.cux* self, ulong _Pos) {
            std.cut** first = (std.cut**)aeud((std.cvi*)self);
            return (std.cut*)((long)(_Pos * 8ul) + *(long*)first);
    }

    internal static unsafe float* GetPointer(std.ctv* self) {
            return (float*)*(long*)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorEqual(std.cvm* self, std.cvm* _Right) {
            return (byte)(*(long*)self == *(long*)_Right ? 1 : 0) != 0;
    }

    internal static unsafe std.cvl* GetAllocatorConst(std.cux* self) {
            return alse((std.cvi*)self);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AlwaysTrue(ad.__l2.cug* argument, std.nd tag) {
            return true;
    }

    /// <summary>
    /// Moves [_First, _Last) into raw storage at _Dest with self's allocator and returns aevs's
    /// result.
    /// </summary>
    internal static unsafe std.cut* UninitializedMove(std.cux* self, std.cut* _First, std.cut* _Last, std.cut* _Dest) {
            std.cvl* allocator = aeuj((std.cvi*)self);
            return aevs(_First, _Last, _Dest, allocator);
    }

    internal static unsafe std.vi* GetTraitsConst(std.cuw* self) {
            return alsb((std.cvj*)self);
    }

    /// <summary>
    /// Same steps as the ctw form of Find, but the owner comes from aevt.
    /// </summary>
    internal static unsafe std.cvb* Find(std.cuw* self, std.cvb* result, int* _Keyval) {
        std.cvc* owner = aevt(aeug(aeue((std.cvj*)self)));
        *(long*)result = (long)xxw(self, _Keyval);
        abxr((std._Iterator_base0*)result, (void*)owner);
        return result;
    }

    internal static unsafe std.cvb* End(std.cuw* self, std.cvb* result) {
        std.cvc* list = aeug(aeue((std.cvj*)self));
        std.cvc* owner = aevt(list);
        *(long*)result = *(long*)list;
        abxr((std._Iterator_base0*)result, (void*)owner);
        return result;
    }

    internal static unsafe void MoveIfNoexcept(std.cux* self, std.cut* _First, std.cut* _Last, std.cut* _Dest) {
            aevu(_First, _Last, _Dest, aeuj((std.cvi*)self));
    }

    /// <summary>
    /// Replaces only the position with aevm's result; the attached container is left as it was.
    /// </summary>
    internal static unsafe void SeekTo(std.cuo* self, float* _It) {
            *(long*)self = (long)aevm(_It);
    }

    internal static unsafe std.cvb* InitIterator(std.cvb* self, std.cve* _Pnode, std.cvc* _Plist) {
            *(long*)self = (long)_Pnode;
            abxr((std._Iterator_base0*)self, (void*)_Plist);
            return self;
    }

    /// <summary>
    /// Same body as the form without the tag; the gg tag is ignored.
    /// </summary>
    internal static unsafe void MoveIfNoexcept(std.cux* self, std.cut* _First, std.cut* _Last, std.cut* _Dest, std.gg tag) {
            aevu(_First, _Last, _Dest, aeuj((std.cvi*)self));
    }

    /// <summary>
    /// The head node read from the list is passed to xzq as the position argument, with the
    /// allocator part from aeuh and the value forwarded through aeve.
    /// </summary>
    internal static unsafe std.cve* EmplaceNode(std.cuw* self, std.cur* value) {
            std.cvc* list = aeug(aeue((std.cvj*)self));
            return xzq(aeuh(aeue((std.cvj*)self)), (std.cve*)*(long*)list, aeve(value));
    }

    internal static unsafe std.cvb* Increment(std.cvb* self) {
            xzo((std.cvm*)self);
            return self;
    }

    /// <summary>
    /// The head is read from the list, then the head's next link gives the first element; an empty
    /// list leaves this equal to End.
    /// </summary>
    internal static unsafe std.cvb* Begin(std.cuw* self, std.cvb* result) {
        std.cvc* list = aeug(aeue((std.cvj*)self));
            std.cvc* owner;
        std.cve** head = (std.cve**)*(long*)list;
        owner = aevt(list);
        *(long*)result = *(long*)head;
        abxr((std._Iterator_base0*)result, (void*)owner);
        return result;
    }

    internal static unsafe std.ctw* Increment(std.ctw* self) {
            xzo((std.cvm*)self);
            return self;
    }

    internal static unsafe std.cve** HeadNextLink(std.cvc* self) {
            return (std.cve**)*(long*)self;
    }

    /// <summary>
    /// The three argument groups go through abxg, adhq and abxi to yad, with the head node as the
    /// position.
    /// </summary>
    internal static unsafe std.cve* EmplaceNode(std.cuw* self, std.piecewise_construct_t* tag, std.akb* keyArgs, std.gu* valueArgs) {
            std.cvc* list = aeug(aeue((std.cvj*)self));
            return yad(aeuh(aeue((std.cvj*)self)), (std.cve*)*(long*)list, abxg(tag), adhq(keyArgs), abxi(valueArgs));
    }

    /// <summary>
    /// Steps back through xyb on the cvm view of self and returns self.
    /// </summary>
    internal static unsafe std.ctw* Decrement(std.ctw* self) {
            xyb((std.cvm*)self);
            return self;
    }

    internal static unsafe std.ctw* InitIterator(std.ctw* self) {
            *(long*)self = 0L;
            return self;
    }

    internal static unsafe std.cve** HeadValueSlot(std.cvc* self) {
            return (std.cve**)(*(long*)self + 16L);
    }

    /// <summary>
    /// Counted by aewb on the list object reached through alsa and alsd.
    /// </summary>
    internal static unsafe ulong Size(std.cuw* self) {
            return aewb(alsd(alsa((std.cvj*)self)));
    }

    internal static unsafe std.cvm* InitIterator(std.cvm* self) {
            *(long*)self = 0L;
            return self;
    }

    internal static unsafe std.cvd* GetListConst(std.cuw* self) {
            return alsd(alsa((std.cvj*)self));
    }

    internal static unsafe std.cve* PassNode(std.cuw* self, std.cve* _Node, std.cuv* tag) {
            return _Node;
    }

    /// <summary>
    /// All of the move work is done by yaf; the tag only picks this overload.
    /// </summary>
    internal static unsafe void MoveAssign(std.cux* self, std.cux* _Right, std.gg tag) {
            yaf(self, _Right);
    }

    /// <summary>
    /// The destructor runs first; the 16-byte block is freed only when bit 0 of flags is set, and
    /// self is returned either way.
    /// </summary>
    internal static unsafe void* DeletingDestroy(std.aej* self, uint flags) {
            aewi((std.afd*)self);
            if ((byte)((flags & (uint)1) != (uint)0 ? 1 : 0) != 0) {
                delete((void*)self, 16ul);
            }
            return (void*)self;
    }

    /// <summary>
    /// Same destructor call as DeletingDestroy, but the memory is never freed.
    /// </summary>
    internal static unsafe void Destroy(std.aej* self) {
            aewi((std.afd*)self);
    }

    /// <summary>
    /// self is treated as a cxm and constructed by yct from progressMessages.
    /// </summary>
    internal static unsafe void Construct(FacetToCAD* self, std.cxm* progressMessages) {
            yct((std.cxm*)self, progressMessages);
    }

    internal static unsafe void Destroy(std.cxn* self) {
            yck((std.cxz*)self);
    }

  /// <summary>
  /// Passes the step number and the native message pointer unchanged to the shared progress
  /// instance and returns its integer answer to native code.
  /// </summary>
  internal static unsafe int Notify(int step, sbyte* message) {
    return OblaLio.ACISWrapperProgress.Instance.Progress(step, message);
  }

  /// <summary>
  /// Forwards all five arguments unchanged to the shared VB wrapper instance; its bool result is
  /// marshalled as a single byte.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool VBNotify(void* firstArg, int firstArgLength, void* secondArg, int secondArgLength, int vbNumber) {
    return OblaLio.ACISVBWrapper.Instance.VBShow(firstArg, firstArgLength, secondArg, secondArgLength, vbNumber);
  }

  internal static unsafe void MarshalString(System.String s, std.ft* os) {
    sbyte* chars;
        // StringToHGlobalAnsi allocates an unmanaged ANSI copy of s, which must be released with
        // FreeHGlobal after use.
        System.IntPtr hglobal = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(s);
    chars = (sbyte *) hglobal.ToPointer();

    // afbj receives the temporary ANSI buffer; the buffer is freed right after this call, so afbj
    // must not keep the pointer.
    afbj(os, chars);

        nint buffer = new System.IntPtr((void*) chars);
    // Releases the buffer that StringToHGlobalAnsi allocated above.
    System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
  }

    internal static unsafe void Destroy(std.cxo* self) {
            yby((std.cxx*)self);
    }

    /// <summary>
    /// Elements are 8 bytes apart; _Pos 2 gives first + 16.
    /// </summary>
    internal static unsafe ulong* ElementAt(std.bkw* self, ulong _Pos) {
        ulong** first = (ulong**)adod((std.bnj*)self);
            return (ulong*)((long)(_Pos * 8ul) + *(long*)first);
    }

    internal static unsafe ulong* GetFirst(std.bkw* self) {
            return (ulong*)*(long*)adod((std.bnj*)self);
    }

    internal static unsafe void Destroy(std.cxs* self) {
            ycz(self);
    }

    internal static unsafe void Destroy(std.cxt* self) {
            yda(self);
    }

    /// <summary>
    /// Elements are 32 bytes apart; _Pos 3 gives first + 96.
    /// </summary>
    internal static unsafe std.ft* ElementAt(std.ty* self, ulong _Pos) {
        std.ft** first = (std.ft**)acno((std.vz*)self);
            return (std.ft*)((long)(_Pos * 32ul) + *(long*)first);
    }

    /// <summary>
    /// Each slot holds one 8-byte pointer; _Pos 5 gives first + 40.
    /// </summary>
    internal static unsafe void** ElementAt(std.cxu* self, ulong _Pos) {
        void*** first = (void***)also((std.cyv*)self);
            return (void**)((long)(_Pos * 8ul) + *(long*)first);
    }

    internal static unsafe void** GetFirst(std.cxu* self) {
            return (void**)*(long*)also((std.cyv*)self);
    }

    internal static unsafe void Destroy(std.cxu* self) {
            ydf(self);
    }

    /// <summary>
    /// aext sets up the storage and allocator from _Al before yfv writes _Count copies of *_Val.
    /// </summary>
    internal static unsafe std.cxu* Construct(std.cxu* self, ulong _Count, void** _Val, std.cxv* _Al) {
        std._One_then_variadic_args_t tag;
            aext((std.cyv*)self, tag, _Al);
            yfv(self, _Count, _Val);
            return self;
    }

  /// <summary>
  /// Turns the 8 bytes stored in self back into a GCHandle and returns its target cast to
  /// IFacetBody; valid only between Construct and Free.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static unsafe OblaLio.Modeler.IFacetBody GetTarget(cxw* self) {
        System.IntPtr handle;
        System.Runtime.InteropServices.GCHandle gcHandle;
        handle = new System.IntPtr(*(long*)self);
        gcHandle = (System.Runtime.InteropServices.GCHandle) handle;
        return (OblaLio.Modeler.IFacetBody) gcHandle.Target;
  }

  /// <summary>
  /// Frees the handle and then zeroes the stored value, so the slot no longer holds the freed
  /// handle.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [System.Security.SecurityCritical]
  internal static unsafe void Free(cxw* self) {
        System.IntPtr handle = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle) handle;
    gcHandle.Free();
    *(long*)self = 0L;
  }

  /// <summary>
  /// GCHandle.Alloc with the default type keeps body alive and reachable while native code holds
  /// only the handle value; Free must be called to release it.
  /// </summary>
  internal static unsafe cxw* Construct(cxw* self, OblaLio.Modeler.IFacetBody body) {
        System.IntPtr handle = (System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc((object) body);
    *(long*)self = (long)handle.ToPointer();
    return self;
  }

    /// <summary>
    /// The array holds 8-byte entries; _Pos 2 gives first + 16.
    /// </summary>
    internal static unsafe TriangleEdgeStruct* ElementAt(std.cxp* self, ulong _Pos) {
        TriangleEdgeStruct** first = (TriangleEdgeStruct**)alsq((std.cyw*)self);
            return (TriangleEdgeStruct*)((long)(_Pos * 8ul) + *(long*)first);
    }

    /// <summary>
    /// The position stored is the list's head node itself, with the owner from aexu.
    /// </summary>
    internal static unsafe std.aix* End(std.cxx* self, std.aix* result) {
        std.age* list = alsh(alsg((std.cyn*)self));
        std.age* owner = aexu(list);
            *(long*)result = *(long*)list;
            abxr((std._Iterator_base0*)result, (void*)owner);
            return result;
    }

    /// <summary>
    /// Follows the list's head pointer and then the head's next link to reach the first element.
    /// </summary>
    internal static unsafe std.aix* Begin(std.cxx* self, std.aix* result) {
            std.age* list = alsh(alsg((std.cyn*)self));
            std.age* owner;
        std.ajd** head = (std.ajd**)*(long*)list;
        owner = aexu(list);
        *(long*)result = *(long*)head;
        abxr((std._Iterator_base0*)result, (void*)owner);
        return result;
    }

    /// <summary>
    /// Elements are 24 bytes apart; _Pos 2 gives first + 48.
    /// </summary>
    internal static unsafe std.ts* ElementAt(std.aoa* self, ulong _Pos) {
        std.ts** first = (std.ts**)aews((std.atn*)self);
            return (std.ts*)((long)(_Pos * 24ul) + *(long*)first);
    }

    internal static unsafe void Destroy(std.aoa* self) {
            ydo(self);
    }
}
