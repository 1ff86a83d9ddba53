/*
 * Provides the low-level helpers behind the buffer layouts in NativeLayouts. These cover element
 * lookup by base address and fixed stride, sized allocation that saturates instead of wrapping,
 * and teardown that tidies a buffer before optionally freeing the block at its address. Most
 * buffers are read through their first eight bytes, which hold the address of element zero. The
 * at-index helpers add position times element size to that address, and the count helpers divide
 * an address difference by the same size. Allocation sends requests of 4096 bytes or more to
 * AllocateAligned, smaller nonzero ones to @new, and returns null for zero. Many methods only
 * reinterpret an address as another layout or return an argument unchanged, and the last group
 * maps MeshInfillType values to surface indices, VDB surface types and lattice spine types.
 */
using System;
using System.Runtime.InteropServices;

using NativeLayouts;

internal unsafe partial class Module1
{

    /// <summary>
    /// Returns long.MaxValue, 9223372036854775807.
    /// </summary>
    internal static long MaxLongValue()
    {
        return 9223372036854775807;
    }

    internal static void DestroyExceptionPtr(NativeLayouts.exception_ptr* self)
    {
        __ExceptionPtrDestroy(self);
    }

    /// <summary>
    /// Hands both pointers to __ExceptionPtrCopy, then returns self so the call can be used as an
    /// assignment expression.
    /// </summary>
    internal static NativeLayouts.exception_ptr* CopyExceptionPtr(NativeLayouts.exception_ptr* self, NativeLayouts.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy(self, _Rhs);
        return self;
    }

    internal static ulong PassThroughCount(ulong _Count)
    {
        return _Count;
    }

    internal static void ResetContainerBase(NativeLayouts._Container_base0* self)
    {
    }

    internal static void InitContainerBase(NativeLayouts._Container_base0* self, NativeLayouts._Fake_allocator* allocator)
    {
    }

    /// <summary>
    /// The other argument is never read; self's first eight bytes are set to zero and self is
    /// returned.
    /// </summary>
    internal static NativeLayouts._Container_base12* AssignContainerBase(NativeLayouts._Container_base12* self, NativeLayouts._Container_base12* other)
    {
        *(long*)self = unchecked((long)0);
        return self;
    }

    /// <summary>
    /// The iterator's first eight bytes receive the parent's first eight bytes, so the iterator
    /// holds whatever the container holds in that slot.
    /// </summary>
    internal static void CopyIteratorFromContainer(NativeLayouts._Iterator_base12* self, NativeLayouts._Container_base12* _Parent)
    {

        // A null parent clears the iterator.
        if (_Parent != null)
        {
            *(long*)self = *(long*)_Parent;
        }
        else
        {
            *(long*)self = 0L;
        }
    }

    internal static NativeLayouts._Fake_proxy_ptr_impl* InitFakeProxy(NativeLayouts._Fake_proxy_ptr_impl* self, NativeLayouts._Fake_allocator* allocator, NativeLayouts._Container_base0* container)
    {
        return self;
    }

    internal static void ResetFakeProxy(NativeLayouts._Fake_proxy_ptr_impl* self)
    {
    }

    internal static void CopyByte(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    /// <summary>
    /// other is not read; self is returned unchanged.
    /// </summary>
    internal static NativeLayouts.PointerCopyHolder* AssignPointerCopyHolder(NativeLayouts.PointerCopyHolder* self, NativeLayouts.PointerCopyHolder* other)
    {
        return self;
    }

    /// <summary>
    /// The first eight bytes of self hold the address of element zero, and the result adds _Pos
    /// times 4, the size of an int. With base 1000 and _Pos 3 the result is 1012. Callers must keep
    /// _Pos within the buffer, because the code compares it with no size.
    /// </summary>
    internal static int* IntBufferAt(NativeLayouts.EtElement* self, ulong _Pos)
    {
        return unchecked((int*)((long)(_Pos * 4) + *(long*)self));
    }

    /// <summary>
    /// Delegates to EmplaceIntBack, passing the int by pointer rather than by value.
    /// </summary>
    internal static void AddIntBuffer(NativeLayouts.EtElement* self, int* _Val)
    {
        EmplaceIntBack(self, _Val);
    }

    internal static void ReleaseIntBuffer(NativeLayouts.EtElement* self)
    {
        TidyIntBuffer(self);
    }

    /// <summary>
    /// Uses the same base-plus-stride lookup with 32 bytes per TriangleEdge, so _Pos 2 lands 64
    /// bytes past the base.
    /// </summary>
    internal static TriangleEdge* TriangleEdgeAt(NativeLayouts.TriangleEdgeBuffer* self, ulong _Pos)
    {
        return unchecked((TriangleEdge*)((long)(_Pos * 32) + *(long*)self));
    }

    /// <summary>
    /// Uses 36 bytes per TriangleFace, so _Pos 3 with base 1000 gives 1108. This stride must match
    /// AllocateFaces, CountFaces and CappedFaceByteCount, which all use 36.
    /// </summary>
    internal static TriangleFace* TriangleFaceAt(NativeLayouts.TriangleFaceBuffer* self, ulong _Pos)
    {
        return unchecked((TriangleFace*)((long)(_Pos * 36) + *(long*)self));
    }

    internal static void ReleaseTriangleFaceBuffer(NativeLayouts.TriangleFaceBuffer* self)
    {
        TidyTriangleFaceBuffer(self);
    }

    /// <summary>
    /// Uses 12 bytes per MeshPosition, the same stride as AllocatePositions, CountPositions and
    /// MeshPositionAtAlt.
    /// </summary>
    internal static MeshPosition* MeshPositionAt(NativeLayouts.EpHandle* self, ulong _Pos)
    {
        return unchecked((MeshPosition*)((long)(_Pos * 12) + *(long*)self));
    }

    internal static void ReleaseMeshPositionBuffer(NativeLayouts.EpHandle* self)
    {
        TidyMeshPositionBuffer(self);
    }

    internal static void ResetContainerLink(NativeLayouts.ContainerLinkBase* self)
    {
    }

    internal static void ResetByteVector(NativeLayouts.ByteVectorBase* self)
    {
    }

    internal static NativeLayouts.TriangleFaceAllocator* AssignFaceAllocator(NativeLayouts.TriangleFaceAllocator* self, NativeLayouts.TriangleFaceAllocator* _Al)
    {
        return self;
    }

    /// <summary>
    /// Reads the holder's first eight bytes as an address and tidies the TriangleFaceBuffer found
    /// there. A zero address means nothing is held, and the call does nothing. The holder's own
    /// block is not freed here.
    /// </summary>
    internal static void ReleaseByteBlock(NativeLayouts.ByteBlockHolder* self)
    {
        ulong block = (ulong)*(long*)self;
        if (block != unchecked((ulong)0))
        {
            TidyTriangleFaceBuffer((TriangleFaceBuffer*)block);
        }
    }

    /// <summary>
    /// Reinterprets the buffer as a pointer to its first field, so dereferencing it yields the
    /// address of element zero. No data is read or moved.
    /// </summary>
    internal static int** AsIntPointerPointer(NativeLayouts.EtElement* self)
    {
        return (int**)self;
    }

    internal static int** AsIntPointerPointerAlt(NativeLayouts.EtElement* self)
    {
        return (int**)self;
    }

    /// <summary>
    /// Returns the same address viewed as Block24Item108. The buffer and this view share memory, so
    /// writes through one are seen through the other.
    /// </summary>
    internal static NativeLayouts.Block24Item108* IntBufferAsIterator(NativeLayouts.EtElement* self)
    {
        return (Block24Item108*)self;
    }

    internal static NativeLayouts.IntAllocator* IntBufferAsAllocator(NativeLayouts.EtElement* self)
    {
        return (IntAllocator*)self;
    }

    /// <summary>
    /// The body is empty, so any range passed in is left as it is.
    /// </summary>
    internal static void ResetIntRange(NativeLayouts.EtElement* self, int* _First, int* _Last)
    {
    }

    internal static TriangleEdge** EdgeBufferPointerCast(NativeLayouts.TriangleEdgeBuffer* self)
    {
        return (TriangleEdge**)self;
    }

    internal static TriangleEdge** EdgeBufferPointerCastAlt(NativeLayouts.TriangleEdgeBuffer* self)
    {
        return (TriangleEdge**)self;
    }

    internal static TriangleFace** FaceBufferPointerCast(NativeLayouts.TriangleFaceBuffer* self)
    {
        return (TriangleFace**)self;
    }

    internal static TriangleFace** FaceBufferPointerCastAlt(NativeLayouts.TriangleFaceBuffer* self)
    {
        return (TriangleFace**)self;
    }

    internal static NativeLayouts.Block24Item94* FaceBufferAsIterator(NativeLayouts.TriangleFaceBuffer* self)
    {
        return (Block24Item94*)self;
    }

    internal static NativeLayouts.TriangleFaceAllocator* FaceBufferAsAllocator(NativeLayouts.TriangleFaceBuffer* self)
    {
        return (TriangleFaceAllocator*)self;
    }

    internal static NativeLayouts.MeshPositionAllocator* AssignPositionAllocator(NativeLayouts.MeshPositionAllocator* self, NativeLayouts.MeshPositionAllocator* _Al)
    {
        return self;
    }

    /// <summary>
    /// Follows the same pattern as ReleaseByteBlock with an EpHandle target. Zero means the holder
    /// is empty; otherwise TidyMeshPositionBuffer runs on the held address.
    /// </summary>
    internal static void ReleasePositionBlock(NativeLayouts.PositionBlockHolder* self)
    {
        ulong block = (ulong)*(long*)self;
        if (block != unchecked((ulong)0))
        {
            TidyMeshPositionBuffer((EpHandle*)block);
        }
    }

    internal static MeshPosition** MeshPositionPointerCast(NativeLayouts.EpHandle* self)
    {
        return (MeshPosition**)self;
    }

    internal static MeshPosition** MeshPositionPointerCastAlt(NativeLayouts.EpHandle* self)
    {
        return (MeshPosition**)self;
    }

    internal static NativeLayouts.Block24Item87* PositionBufferAsIterator(NativeLayouts.EpHandle* self)
    {
        return (Block24Item87*)self;
    }

    internal static NativeLayouts.MeshPositionAllocator* PositionBufferAsAllocator(NativeLayouts.EpHandle* self)
    {
        return (MeshPositionAllocator*)self;
    }

    internal static void ResetByteVectorStorage(NativeLayouts.ByteVectorBase._Bxty* self)
    {
    }

    internal static NativeLayouts.ByteAllocator* AssignByteAllocator(NativeLayouts.ByteAllocator* self, NativeLayouts.ByteAllocator* _Al)
    {
        return self;
    }

    /// <summary>
    /// The BufferStateBase address is returned as a ByteVectorBase, and both views start at the
    /// same byte.
    /// </summary>
    internal static NativeLayouts.ByteVectorBase* BufferStateAsByteVector(NativeLayouts.BufferStateBase* self)
    {
        return (ByteVectorBase*)self;
    }

    internal static NativeLayouts.ByteVectorBase* BufferStateAsByteVectorAlt(NativeLayouts.BufferStateBase* self)
    {
        return (ByteVectorBase*)self;
    }

    internal static NativeLayouts.ByteAllocator* BufferStateAsByteAllocator(NativeLayouts.BufferStateBase* self)
    {
        return (ByteAllocator*)self;
    }

    internal static NativeLayouts.ByteAllocator* BufferStateAsByteAllocatorAlt(NativeLayouts.BufferStateBase* self)
    {
        return (ByteAllocator*)self;
    }

    internal static void ResetBufferState(NativeLayouts.BufferStateBase* self)
    {
    }

    /// <summary>
    /// Returns long.MaxValue widened to ulong, not ulong.MaxValue, so the reported limit is
    /// 9223372036854775807.
    /// </summary>
    internal static ulong BufferStateMaxSize(NativeLayouts.BufferStateBase* self)
    {
        return 9223372036854775807;
    }

    /// <summary>
    /// Compares the pointed-to values and returns the pointer, not the value, and _Left wins a tie.
    /// Left 5 and right 5 give _Left; left 3 and right 7 give _Right.
    /// </summary>
    internal static ulong* MaxUlongPointer(ulong* _Left, ulong* _Right)
    {
        return _Left[0] >= _Right[0] ? _Left : _Right;
    }

    internal static sbyte* AllocateByteBlock(NativeLayouts.ByteAllocator* self, ulong _Count)
    {
        void* block = _Count >= unchecked((ulong)4096) ? AllocateAligned(_Count) : _Count != unchecked((ulong)0) ? @new(_Count) : unchecked((void*)0);
        return unchecked((sbyte*)block);
    }

    internal static NativeLayouts.Block24Item94* FaceBufferViewAsIterator(NativeLayouts.FaceBufferView* self)
    {
        return (Block24Item94*)self;
    }

    internal static NativeLayouts.TriangleFaceAllocator* FaceBufferViewAsAllocator(NativeLayouts.FaceBufferView* self)
    {
        return (TriangleFaceAllocator*)self;
    }

    internal static NativeLayouts.Block24Item108* IntBufferViewAsIterator(NativeLayouts.IntBufferView* self)
    {
        return (Block24Item108*)self;
    }

    internal static NativeLayouts.IntAllocator* IntBufferViewAsAllocator(NativeLayouts.IntBufferView* self)
    {
        return (IntAllocator*)self;
    }

    internal static NativeLayouts.Block24Item108* IntBufferAsIteratorAlt(NativeLayouts.EtElement* self)
    {
        return (Block24Item108*)self;
    }

    internal static void ResetIntBuffer(NativeLayouts.EtElement* self)
    {
    }

    internal static void ResetIntBufferRange(NativeLayouts.EtElement* self, int* _First, int* _Last)
    {
    }

    internal static NativeLayouts.Block24Item91* EdgeBufferAsAllocator(NativeLayouts.TriangleEdgeBuffer* self)
    {
        return (Block24Item91*)self;
    }

    internal static NativeLayouts.Block24Item91* EdgeBufferAsAllocatorAlt(NativeLayouts.TriangleEdgeBuffer* self)
    {
        return (Block24Item91*)self;
    }

    internal static NativeLayouts.Block24Item94* FaceBufferAsIteratorAlt(NativeLayouts.TriangleFaceBuffer* self)
    {
        return (Block24Item94*)self;
    }

    internal static NativeLayouts.TriangleFaceAllocator* FaceBufferAsAllocatorAlt(NativeLayouts.TriangleFaceBuffer* self)
    {
        return (TriangleFaceAllocator*)self;
    }

    internal static void ResetFaceBuffer(NativeLayouts.TriangleFaceBuffer* self)
    {
    }

    internal static void ResetFaceBufferRange(NativeLayouts.TriangleFaceBuffer* self, TriangleFace* _First, TriangleFace* _Last)
    {
    }

    /// <summary>
    /// Face counts are scaled by 36 bytes. 512409557603043100 is the largest count whose product
    /// with 36 fits in a ulong, giving 18446744073709551600. Any larger count would wrap, so bytes
    /// is forced to ulong.MaxValue, and that size is passed on to AllocateAligned.
    /// </summary>
    internal static TriangleFace* AllocateFaces(NativeLayouts.TriangleFaceAllocator* self, ulong _Count)
    {
        ulong bytes = unchecked(_Count * 36);
        void* block;
        if (_Count > unchecked((ulong)512409557603043100))
        {
            bytes = 18446744073709551615;
        }
        // 113 faces need 4068 bytes and go to @new; 114 faces need 4104 bytes and go to
        // AllocateAligned.
        if (bytes >= 4096)
        {
            block = AllocateAligned(bytes);
        }
        else
        {
            // A zero count gives zero bytes and returns null without allocating.
            block = bytes != unchecked((ulong)0) ? @new(bytes) : unchecked((void*)0);
        }
        return (TriangleFace*)block;
    }

    internal static NativeLayouts.Block24Item87* PositionBufferViewAsAllocator(NativeLayouts.PositionBufferView* self)
    {
        return (Block24Item87*)self;
    }

    internal static NativeLayouts.MeshPositionAllocator* PositionBufferViewAsIterator(NativeLayouts.PositionBufferView* self)
    {
        return (MeshPositionAllocator*)self;
    }

    internal static NativeLayouts.Block24Item87* MeshPositionAsAllocatorAlt(NativeLayouts.EpHandle* self)
    {
        return (Block24Item87*)self;
    }

    internal static NativeLayouts.MeshPositionAllocator* MeshPositionAsIteratorAlt(NativeLayouts.EpHandle* self)
    {
        return (MeshPositionAllocator*)self;
    }

    internal static void ResetMeshPositionBuffer(NativeLayouts.EpHandle* self)
    {
    }

    internal static void ResetMeshPositionRange(NativeLayouts.EpHandle* self, MeshPosition* _First, MeshPosition* _Last)
    {
    }

    /// <summary>
    /// Uses the same scheme with 12 bytes per position. 1537228672809129301 times 12 is
    /// 18446744073709551612, the largest multiple of 12 within a ulong, so larger counts saturate
    /// to ulong.MaxValue.
    /// </summary>
    internal static MeshPosition* AllocatePositions(NativeLayouts.MeshPositionAllocator* self, ulong _Count)
    {
        ulong bytes = unchecked(_Count * 12);
        void* block;
        if (_Count > unchecked((ulong)1537228672809129301))
        {
            bytes = 18446744073709551615;
        }
        // 341 positions take 4092 bytes and use @new; 342 positions take 4104 bytes and use
        // AllocateAligned.
        if (bytes >= 4096)
        {
            block = AllocateAligned(bytes);
        }
        else
        {
            block = bytes != unchecked((ulong)0) ? @new(bytes) : unchecked((void*)0);
        }
        return (MeshPosition*)block;
    }

    internal static NativeLayouts.ByteVectorBase* ContainerLinkAsByteVector(NativeLayouts.ContainerLinkBase* self)
    {
        return (ByteVectorBase*)self;
    }

    internal static NativeLayouts.ByteVectorBase* ContainerLinkAsByteVectorAlt(NativeLayouts.ContainerLinkBase* self)
    {
        return (ByteVectorBase*)self;
    }

    internal static NativeLayouts.ByteAllocator* ContainerLinkAsByteAllocator(NativeLayouts.ContainerLinkBase* self)
    {
        return (ByteAllocator*)self;
    }

    internal static NativeLayouts.ByteAllocator* ContainerLinkAsByteAllocatorAlt(NativeLayouts.ContainerLinkBase* self)
    {
        return (ByteAllocator*)self;
    }

    /// <summary>
    /// Reports ulong.MaxValue, so the limit is one element per byte of the address range.
    /// </summary>
    internal static ulong ByteAllocatorMaxSize(NativeLayouts.ByteAllocator* allocator)
    {
        return 18446744073709551615;
    }

    internal static NativeLayouts.Block24Item94* FaceBufferViewAsIteratorAlt(NativeLayouts.FaceBufferView* self)
    {
        return (Block24Item94*)self;
    }

    internal static NativeLayouts.TriangleFaceAllocator* FaceBufferViewAsAllocatorAlt(NativeLayouts.FaceBufferView* self)
    {
        return (TriangleFaceAllocator*)self;
    }

    internal static NativeLayouts.Block24Item91* EdgeBufferViewAsAllocator(NativeLayouts.EdgeBufferView* self)
    {
        return (Block24Item91*)self;
    }

    internal static NativeLayouts.Block24Item91* EdgeBufferViewAsAllocatorAlt(NativeLayouts.EdgeBufferView* self)
    {
        return (Block24Item91*)self;
    }

    internal static NativeLayouts.Block24Item108* IntBufferViewAsIteratorAlt(NativeLayouts.IntBufferView* self)
    {
        return (Block24Item108*)self;
    }

    internal static NativeLayouts.Block24Item87* PositionBufferViewAsAllocatorAlt(NativeLayouts.PositionBufferView* self)
    {
        return (Block24Item87*)self;
    }

    internal static NativeLayouts.MeshPositionAllocator* PositionBufferViewAsIteratorAlt(NativeLayouts.PositionBufferView* self)
    {
        return (MeshPositionAllocator*)self;
    }

    /// <summary>
    /// Returns _Left whenever the values are equal, as MaxUlongPointer does, so both helpers prefer
    /// the left operand on ties. Left 4 and right 4 give _Left; left 9 and right 2 give _Right.
    /// </summary>
    internal static ulong* MinUlongPointer(ulong* _Left, ulong* _Right)
    {
        return _Right[0] >= _Left[0] ? _Left : _Right;
    }

    internal static int* PassThroughIntPointer(int* _Arg)
    {
        return _Arg;
    }

    internal static int* IdentityIntPointer(int* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// The allocator argument is not read; the int is copied from value into the slot.
    /// </summary>
    internal static void AssignIntThroughPointer(NativeLayouts.IntAllocator* allocator, int* _Ptr, int* value)
    {
        *_Ptr = *value;
    }

    /// <summary>
    /// self is reinterpreted as the face allocator, and the range from _First up to _Last goes to
    /// UninitializedMoveFaces with _Dest. The returned pointer is that call's result.
    /// </summary>
    internal static TriangleFace* CopyFaces(NativeLayouts.TriangleFaceBuffer* self, TriangleFace* _First, TriangleFace* _Last, TriangleFace* _Dest)
    {
        return UninitializedMoveFaces(_First, _Last, _Dest, (NativeLayouts.TriangleFaceAllocator*)self);
    }

    /// <summary>
    /// Uses the same delegation for positions, with self viewed as a MeshPositionAllocator.
    /// </summary>
    internal static MeshPosition* CopyPositions(NativeLayouts.EpHandle* self, MeshPosition* _First, MeshPosition* _Last, MeshPosition* _Dest)
    {
        return UninitializedMovePositions(_First, _Last, _Dest, (NativeLayouts.MeshPositionAllocator*)self);
    }

    internal static sbyte* PassThroughBytePointer(sbyte* _Ptr)
    {
        return _Ptr;
    }

    internal static sbyte** PassThroughBytePointerPointer(sbyte** _Val)
    {
        return _Val;
    }

    internal static void ResetByteAllocatorPointer(NativeLayouts.ByteAllocator* allocator, sbyte** _Ptr)
    {
    }

    internal static void CopyBytePointer(NativeLayouts.ByteAllocator* allocator, sbyte** _Ptr, sbyte** value)
    {
        *_Ptr = *value;
    }

    internal static void* AllocateRawBytes(ulong _Bytes)
    {
        return _Bytes >= unchecked((ulong)4096) ? AllocateAligned(_Bytes) : _Bytes != unchecked((ulong)0) ? @new(_Bytes) : unchecked((void*)0);
    }

    /// <summary>
    /// The body is empty, so calling it on any range changes nothing.
    /// </summary>
    internal static void DeallocateInts(int* _First, int* _Last, NativeLayouts.IntAllocator* _Al)
    {
    }

    internal static void DeallocateFaces(TriangleFace* _First, TriangleFace* _Last, NativeLayouts.TriangleFaceAllocator* _Al)
    {
    }

    /// <summary>
    /// Computes the byte size for a face count without allocating. 10 faces give 360, and any count
    /// above 512409557603043100 gives ulong.MaxValue, the same saturation as AllocateFaces.
    /// </summary>
    internal static ulong CappedFaceByteCount(ulong _Count)
    {
        ulong bytes = unchecked(_Count * 36);
        return unchecked(_Count <= unchecked((ulong)512409557603043100) ? bytes : 18446744073709551615);
    }

    internal static void DeallocatePositions(MeshPosition* _First, MeshPosition* _Last, NativeLayouts.MeshPositionAllocator* _Al)
    {
    }

    /// <summary>
    /// 10 positions give 120 bytes, and counts above 1537228672809129301 give ulong.MaxValue.
    /// </summary>
    internal static ulong CappedPositionByteCount(ulong _Count)
    {
        ulong bytes = unchecked(_Count * 12);
        return unchecked(_Count <= unchecked((ulong)1537228672809129301) ? bytes : 18446744073709551615);
    }

    /// <summary>
    /// Discards the end pointer that UninitializedMoveInts returns, unlike CopyIntsToDestReturn.
    /// </summary>
    internal static void CopyIntsToDest(NativeLayouts.EtElement* self, int* _First, int* _Last, int* _Dest)
    {
        UninitializedMoveInts(_First, _Last, _Dest, (IntAllocator*)self);
    }

    internal static int* CopyIntsToDestReturn(NativeLayouts.EtElement* self, int* _First, int* _Last, int* _Dest)
    {
        return UninitializedMoveInts(_First, _Last, _Dest, (IntAllocator*)self);
    }

    /// <summary>
    /// 4611686018427387903 is ulong.MaxValue divided by 4, the int size, rounded down. It equals
    /// the count threshold in AllocateInts.
    /// </summary>
    internal static ulong IntBufferMaxSize(NativeLayouts.EtElement* self)
    {
        return 4611686018427387903;
    }

    internal static int* AllocateInts(NativeLayouts.IntAllocator* self, ulong _Count)
    {
        ulong bytes = unchecked(_Count * 4);
        void* block;
        // Counts past ulong.MaxValue / 4 would wrap when multiplied by 4, so bytes saturates to
        // ulong.MaxValue.
        if (_Count > unchecked((ulong)4611686018427387903))
        {
            bytes = 18446744073709551615;
        }
        if (bytes >= 4096)
        {
            block = AllocateAligned(bytes);
        }
        else
        {
            block = bytes != unchecked((ulong)0) ? @new(bytes) : unchecked((void*)0);
        }
        return (int*)block;
    }

    internal static NativeLayouts.IntAllocator* IdentityIntAllocator(NativeLayouts.IntAllocator* self)
    {
        return self;
    }

    internal static ulong IntAllocatorMaxSize(NativeLayouts.IntAllocator* allocator)
    {
        return 4611686018427387903;
    }

    internal static NativeLayouts.IntAllocator* IntBufferAsAllocatorAlt(NativeLayouts.EtElement* self)
    {
        return (IntAllocator*)self;
    }

    /// <summary>
    /// The tag parameter does not influence the call, so the behavior matches CopyIntsToDest.
    /// </summary>
    internal static void CopyIntsWithPolicy(NativeLayouts.EtElement* self, int* _First, int* _Last, int* _Dest, AllocTag tag)
    {
        UninitializedMoveInts(_First, _Last, _Dest, (IntAllocator*)self);
    }

    internal static ByteVectorBase._Bxty* IdentityByteStorage(NativeLayouts.ByteVectorBase._Bxty* self)
    {
        return self;
    }

    internal static NativeLayouts.IntAllocator* IntBufferViewAsAllocatorAlt(NativeLayouts.IntBufferView* self)
    {
        return (IntAllocator*)self;
    }

    internal static NativeLayouts.TriangleFaceAllocator* IdentityFaceAllocator(NativeLayouts.TriangleFaceAllocator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Both arguments point at slots that hold addresses. The slots are read, and the byte distance
    /// is divided by 36, so slots holding 1000 and 1108 give 3. Division truncates, so a distance
    /// that is not a multiple of 36 rounds toward zero.
    /// </summary>
    internal static long CountFaces(TriangleFace** _First, TriangleFace** _Last)
    {
        return (*(long*)_Last - *(long*)_First) / 36;
    }

    internal static MeshPositionAllocator* IdentityPositionAllocator(NativeLayouts.MeshPositionAllocator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Uses the same scheme with 12-byte positions, so a 120-byte span gives 10.
    /// </summary>
    internal static long CountPositions(MeshPosition** _First, MeshPosition** _Last)
    {
        return (*(long*)_Last - *(long*)_First) / 12;
    }

    internal static NativeLayouts.ByteAllocator* IdentityByteAllocator(NativeLayouts.ByteAllocator* _Arg)
    {
        return _Arg;
    }

    internal static sbyte** IdentityBytePointer(sbyte** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Shifting right by 2 divides the byte distance by 4, the int size, so a 40-byte span gives
    /// 10.
    /// </summary>
    internal static long CountInts(int** _First, int** _Last)
    {
        return (*(long*)_Last - *(long*)_First) >> 2;
    }

    /// <summary>
    /// 10 ints give 40 bytes, and counts above 4611686018427387903 give ulong.MaxValue.
    /// </summary>
    internal static ulong CappedIntByteCount(ulong _Count)
    {
        ulong bytes = unchecked(_Count * 4);
        return unchecked(_Count <= unchecked((ulong)4611686018427387903) ? bytes : 18446744073709551615);
    }

    internal static void ResetTraitsA(NativeLayouts.ContainerTraitsA* self)
    {
    }

    internal static void ResetTraitsB(NativeLayouts.ContainerTraitsB* self)
    {
    }

    internal static TriangleFace* IdentityFacePointer(TriangleFace* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// offset is not applied, so the source pointer comes back unchanged.
    /// </summary>
    internal static TriangleFace* OffsetFacePointer(TriangleFace* _Src, long offset)
    {
        return _Src;
    }

    /// <summary>
    /// Writes the address into the slot as a long-sized store, overwriting the value the slot held.
    /// </summary>
    internal static void AssignFacePointer(TriangleFace** _It, TriangleFace* _UIt)
    {
        *(long*)_It = (long)_UIt;
    }

    internal static MeshPosition* IdentityPositionPointer(MeshPosition* _Ptr)
    {
        return _Ptr;
    }

    internal static MeshPosition* OffsetPositionPointer(MeshPosition* _Src, long offset)
    {
        return _Src;
    }

    internal static void AssignPositionPointer(MeshPosition** _It, MeshPosition* _UIt)
    {
        *(long*)_It = (long)_UIt;
    }

    internal static int* IdentityIntPointerB(int* _Ptr)
    {
        return _Ptr;
    }

    internal static int* OffsetIntPointer(int* _Src, long offset)
    {
        return _Src;
    }

    internal static void AssignIntPointer(int** _It, int* _UIt)
    {
        *(long*)_It = (long)_UIt;
    }

    internal static TriangleFace* IdentityFacePointerB(TriangleFace* _Ptr)
    {
        return _Ptr;
    }

    internal static MeshPosition* IdentityPositionPointerB(MeshPosition* _Ptr)
    {
        return _Ptr;
    }

    internal static TriangleFace* IdentityFaceArg(TriangleFace* _Arg)
    {
        return _Arg;
    }

    internal static MeshPosition* IdentityPositionArg(MeshPosition* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns float.MaxValue, 3.4028235E+38.
    /// </summary>
    internal static float FloatMaxValue()
    {
        return 3.4028235E+38f;
    }

    internal static ulong PassThroughLength(ulong _Len)
    {
        return _Len;
    }

    internal static void NoOpContainerBase(NativeLayouts._Container_base0* self, NativeLayouts._Container_base0* other)
    {
    }

    internal static void NoOpIteratorBase(NativeLayouts._Iterator_base0* self, void* container)
    {
    }

    /// <summary>
    /// Returns a null container pointer whatever self is.
    /// </summary>
    internal static NativeLayouts._Container_base0* NullContainerBase(NativeLayouts._Iterator_base0* self)
    {
        return unchecked((NativeLayouts._Container_base0*)0);
    }

    /// <summary>
    /// Gives the exponent of the next power of two at or above _Value. 5 gives HighestBitIndex(4) +
    /// 1 = 3, meaning 8. 8 gives HighestBitIndex(7) + 1 = 3, meaning 8 itself. 0 wraps to
    /// ulong.MaxValue before the call and yields 64.
    /// </summary>
    internal static uint NextPowerOfTwoBits(ulong _Value)
    {
        return unchecked(HighestBitIndex(_Value - 1) + 1);
    }

    internal static uint HighestBitIndex(ulong _Value)
    {
        // The index of the highest set bit: 4 gives 2, ulong.MaxValue gives 63. 0 has none and
        // gives uint.MaxValue, so NextPowerOfTwoBits(1) is 0, meaning 1.
        uint index = uint.MaxValue;
        // Each shift drops one bit, so the loop runs once per bit up to and including the highest
        // set one. Starting from uint.MaxValue makes the first pass produce 0.
        for (; _Value != 0; _Value >>= 1)
            index = unchecked(index + 1);
        return index;
    }

    internal static void ResetTriangleEdge(TriangleEdge* self)
    {
    }

    /// <summary>
    /// Reads the first four bytes of the edge as an int.
    /// </summary>
    internal static int ReadTriangleEdgeInt(TriangleEdge* self)
    {
        return *(int*)self;
    }

    internal static void ResetTriangleVertex(TriangleVertex* self)
    {
    }

    /// <summary>
    /// The buffer is tidied first, so its element storage is released while self is still valid.
    /// Only then, if bit 0 of flags is set, are the 24 bytes at self freed: flags 0 destroys in
    /// place, and flags 1 also frees. The address is returned either way, and after a freeing call
    /// it must not be dereferenced.
    /// </summary>
    internal static void* DeleteMeshPositionBuffer(NativeLayouts.EpHandle* self, uint flags)
    {
        TidyMeshPositionBuffer(self);
        if ((flags & 1u) != 0u)
        {
            delete(unchecked(self), 24);
        }

        return self;
    }

    /// <summary>
    /// Runs the same tidy-then-optionally-free sequence for a TriangleVertexBuffer, with a 24-byte
    /// block.
    /// </summary>
    internal static void* DeleteTriangleVertexBuffer(NativeLayouts.TriangleVertexBuffer* self, uint flags)
    {
        TidyTriangleVertexBuffer(self);
        if ((flags & 1u) != 0u)
        {
            delete(unchecked(self), 24);
        }

        return self;
    }

    internal static void* DeleteTriangleEdgeBuffer(NativeLayouts.TriangleEdgeBuffer* self, uint flags)
    {
        TidyTriangleEdgeBuffer(self);
        if ((flags & 1u) != 0u)
        {
            delete(unchecked(self), 24);
        }

        return self;
    }

    internal static void* DeleteTriangleFaceBuffer(NativeLayouts.TriangleFaceBuffer* self, uint flags)
    {
        TidyTriangleFaceBuffer(self);
        if ((flags & 1u) != 0u)
        {
            delete(unchecked(self), 24);
        }

        return self;
    }

    internal static void ResetLatticeVertex(LatticeVertex* self)
    {
    }

    internal static void* DeleteLatticeVertexBuffer(NativeLayouts.LatticeVertexBuffer* self, uint flags)
    {
        TidyLatticeVertexBuffer(self);
        if ((flags & 1u) != 0u)
        {
            delete(unchecked(self), 24);
        }

        return self;
    }

    internal static void* DeleteLatticeEdgeBuffer(NativeLayouts.LatticeEdgeBuffer* self, uint flags)
    {
        TidyLatticeEdgeBuffer(self);
        if ((flags & 1u) != 0u)
        {
            delete(unchecked(self), 24);
        }

        return self;
    }

    /// <summary>
    /// Follows the same order for the int buffer, tidying its elements before the optional 24-byte
    /// free.
    /// </summary>
    internal static void* DeleteIntBuffer(NativeLayouts.EtElement* self, uint flags)
    {
        TidyIntBuffer(self);
        if ((flags & 1u) != 0u)
        {
            delete(unchecked(self), 24);
        }

        return self;
    }

    internal static void* DeleteDoubleBuffer(NativeLayouts.DoubleAllocatorKl* self, uint flags)
    {
        TidyDoubleBuffer(self);
        if ((flags & 1u) != 0u)
        {
            delete(unchecked(self), 24);
        }

        return self;
    }

    internal static void* DeletePointerBuffer(NativeLayouts.EtAllocator* self, uint flags)
    {
        TidyPointerBuffer(self);
        if ((flags & 1u) != 0u)
        {
            delete(unchecked(self), 24);
        }

        return self;
    }

    /// <summary>
    /// Member teardown comes first, and then bit 0 of flags decides whether the 144-byte object
    /// itself is freed.
    /// </summary>
    internal static void* DeleteConnectedMesh(ConnectedMeshInternal* self, uint flags)
    {
        DestroyConnectedMeshMembers(self);
        if ((flags & 1u) != 0u)
        {
            delete(unchecked(self), 144);
        }

        return self;
    }

    /// <summary>
    /// Follows the same sequence with a 96-byte object.
    /// </summary>
    internal static void* DeleteConnectedLattice(ConnectedLatticeInternal* self, uint flags)
    {
        DestroyConnectedLatticeMembers(self);
        if ((flags & 1u) != 0u)
        {
            delete(unchecked(self), 96);
        }

        return self;
    }

    /// <summary>
    /// Maps the five surface infill types to indices 0 to 4, and every other type, including each
    /// lattice type, keeps the initial -1. The order is gyroid, schwarzP, schwarzD, lidinoid,
    /// neovius, so schwarzP is 1 and schwarzD is 2.
    /// </summary>
    internal static int ToSurfaceIndex(OblaLio.UserInterface.MeshInfillType type)
    {
        int index = unchecked(-1);
        if (OblaLio.UserInterface.MeshInfillType.gyroid == type)
        {
            index = 0;
        }
        else
        {
            if (OblaLio.UserInterface.MeshInfillType.schwarzP == type)
            {
                index = 1;
            }
            else
            {
                if (OblaLio.UserInterface.MeshInfillType.schwarzD == type)
                {
                    index = 2;
                }
                else
                {
                    if (OblaLio.UserInterface.MeshInfillType.lidinoid == type)
                    {
                        index = 3;
                    }
                    else
                    {
                        index = (OblaLio.UserInterface.MeshInfillType.neovius == type) ? 4 : index;
                    }
                }
            }
        }

        return index;
    }

    /// <summary>
    /// Any type other than the five surfaces, including the lattice types, maps to
    /// SurfaceType.OTHER. The branches compare by value, so their order here does not have to
    /// follow the index order in ToSurfaceIndex.
    /// </summary>
    internal static VDBUtilsAPI.SurfaceType ToVdbSurfaceType(OblaLio.UserInterface.MeshInfillType type)
    {
        if (OblaLio.UserInterface.MeshInfillType.gyroid == type)
        {
            return VDBUtilsAPI.SurfaceType.GYROID;
        }
        else if (OblaLio.UserInterface.MeshInfillType.schwarzD == type)
        {
            return VDBUtilsAPI.SurfaceType.SCHWARZ_D;
        }
        else if (OblaLio.UserInterface.MeshInfillType.schwarzP == type)
        {
            return VDBUtilsAPI.SurfaceType.SCHWARZ_P;
        }
        else if (OblaLio.UserInterface.MeshInfillType.neovius == type)
        {
            return VDBUtilsAPI.SurfaceType.NEOVIUS;
        }
        else return ((OblaLio.UserInterface.MeshInfillType.lidinoid == type) ? VDBUtilsAPI.SurfaceType.LIDINOID : VDBUtilsAPI.SurfaceType.OTHER);
    }

    /// <summary>
    /// Starts at OTHER and keeps it when no branch matches, so surface types map to OTHER. Some
    /// names differ between the two enums: regularCubeWithSideCenters maps to
    /// REGULAR_CUBE_WITH_FACE_DIAGONALS, and regularDiamond maps to
    /// REGULAR_LLMOCTAHEDRON_WITH_CONNECTED_VERTICES. Renaming either side needs this table
    /// checked.
    /// </summary>
    internal static LatticeAPI.Spine.Type ToLatticeSpineType(OblaLio.UserInterface.MeshInfillType type)
    {
        LatticeAPI.Spine.Type spine = LatticeAPI.Spine.Type.OTHER;
        if (type == OblaLio.UserInterface.MeshInfillType.regularCube)
            spine = LatticeAPI.Spine.Type.REGULAR_CUBE;
        else if (type == OblaLio.UserInterface.MeshInfillType.regularCubeWithCenter)
            spine = LatticeAPI.Spine.Type.REGULAR_CUBE_WITH_CENTER;
        else if (type == OblaLio.UserInterface.MeshInfillType.regularCubeWithSideCenters)
            spine = LatticeAPI.Spine.Type.REGULAR_CUBE_WITH_FACE_DIAGONALS;
        else if (type == OblaLio.UserInterface.MeshInfillType.regularCubeWithBottomCenter)
            spine = LatticeAPI.Spine.Type.REGULAR_CUBE_WITH_BOTTOM_CENTER;
        else if (type == OblaLio.UserInterface.MeshInfillType.regularCubeWithBottomCenterWithoutVerticals)
            spine = LatticeAPI.Spine.Type.REGULAR_CUBE_WITH_BOTTOM_CENTER_WITHOUT_VERTICALS;
        else if (type == OblaLio.UserInterface.MeshInfillType.regularCubeWithDiagonals)
            spine = LatticeAPI.Spine.Type.REGULAR_CUBE_WITH_DIAGONALS;
        else if (type == OblaLio.UserInterface.MeshInfillType.regularDoublePyramidAndFaceDiagonals)
            spine = LatticeAPI.Spine.Type.REGULAR_LLMOCTAHEDRON_WITH_FACE_DIAGONALS;
        else if (type == OblaLio.UserInterface.MeshInfillType.regularDoublePyramidAndVerticalFaceDiagonals)
            spine = LatticeAPI.Spine.Type.REGULAR_LLMOCTAHEDRON_WITH_VERTICAL_FACE_DIAGONALS;
        else if (type == OblaLio.UserInterface.MeshInfillType.regularDoublePyramidAndVerticalFaceDiagonalsAndCross)
            spine = LatticeAPI.Spine.Type.REGULAR_LLMOCTAHEDRON_WITH_VERTICAL_FACE_DIAGONALS_AND_CROSSES;
        else if (type == OblaLio.UserInterface.MeshInfillType.regularDoublePyramid)
            spine = LatticeAPI.Spine.Type.REGULAR_LLMOCTAHEDRON;
        else if (type == OblaLio.UserInterface.MeshInfillType.regularDiamond)
            spine = LatticeAPI.Spine.Type.REGULAR_LLMOCTAHEDRON_WITH_CONNECTED_VERTICES;
        else if (type == OblaLio.UserInterface.MeshInfillType.regularDoublePyramidWithCross)
            spine = LatticeAPI.Spine.Type.REGULAR_LLMOCTAHEDRON_WITH_CROSSES;
        else if (type == OblaLio.UserInterface.MeshInfillType.tet)
            spine = LatticeAPI.Spine.Type.TETRAHEDRON;

        return spine;
    }

    internal static void ReleaseFreeHolder(NativeLayouts.FreeHolder* self)
    {
        DestroyFreeHolder(self);
    }

    /// <summary>
    /// Iterators compare by their first eight bytes, the node address they hold. The U1 marshalling
    /// makes the bool a one-byte value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IteratorNotEquals(NativeLayouts.IteratorNode* self, NativeLayouts.IteratorNode* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IteratorEquals(NativeLayouts.IteratorNode* self, NativeLayouts.IteratorNode* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Adds 16 bytes to the node address held by the iterator, and the result is read as the
    /// address of the node's int value.
    /// </summary>
    internal static int* NodeValueAddress(NativeLayouts.IteratorNode* self)
    {
        return (int*)(*(long*)self + 16);
    }

    /// <summary>
    /// Delegates to DestroyNodeBuffer, which frees the nodes and then the head block.
    /// </summary>
    internal static void ResetNodeBuffer(NativeLayouts.NodeBuffer* self)
    {
        DestroyNodeBuffer(self);
    }

    /// <summary>
    /// Returns result, the caller-supplied output slot that InsertNodeHashCore fills, so the call
    /// can be chained.
    /// </summary>
    internal static NativeLayouts.IteratorNode* InsertNodeHash(NativeLayouts.FloatCursor* self, NativeLayouts.IteratorNode* result, int* _Keyval)
    {
        InsertNodeHashCore(self, result, _Keyval);
        return result;
    }

    /// <summary>
    /// Uses 12 bytes per TriangleEdgeStructWithIndex, so _Pos 4 is 48 bytes past the base.
    /// </summary>
    internal static TriangleEdgeStructWithIndex* EdgeWithIndexAt(NativeLayouts.EdgeWithIndexBuffer* self, ulong _Pos)
    {
        return unchecked((TriangleEdgeStructWithIndex*)((long)(_Pos * 12) + *(long*)self));
    }

    /// <summary>
    /// Copies the buffer's base address into result and returns result.
    /// </summary>
    internal static NativeLayouts.Block8Item65* CopyEdgeWithIndexHolder(NativeLayouts.EdgeWithIndexBuffer* self, NativeLayouts.Block8Item65* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static void ReleaseEdgeWithIndexBuffer(NativeLayouts.EdgeWithIndexBuffer* self)
    {
        TidyEdgeWithIndexBuffer(self);
    }

    internal static NativeLayouts.NodeAllocatorBase* IdentityNodeAllocatorBase(NativeLayouts.NodeAllocatorBase* self)
    {
        return self;
    }

    internal static MeshVector* MeshVectorAt(NativeLayouts.MeshVectorBuffer* self, ulong _Pos)
    {
        return unchecked((MeshVector*)((long)(_Pos * 12) + *(long*)self));
    }

    internal static void ReleaseMeshVectorBuffer(NativeLayouts.MeshVectorBuffer* self)
    {
        TidyMeshVectorBuffer(self);
    }

    internal static NativeLayouts.MeshVectorAllocator* IdentityNodeAllocatorHolder(NativeLayouts.MeshVectorAllocator* self)
    {
        return self;
    }

    internal static void AddSetItem(NativeLayouts.LatticeEdgeListContainer* self, NativeLayouts.ContainerRef* _Val)
    {
        EmplaceSetItem(self, _Val);
    }

    internal static void ReleaseSetAllocator(NativeLayouts.LatticeEdgeListContainer* self)
    {
        TidySetAllocator(self);
    }

    internal static void AddUlongItem(NativeLayouts.ContainerRef* self, ulong* _Val)
    {
        EmplaceUlongItem(self, _Val);
    }

    internal static void ReleaseUlongBuffer(NativeLayouts.ContainerRef* self)
    {
        TidyUlongBuffer(self);
    }

    /// <summary>
    /// Uses 8 bytes per LatticeEdge, and LatticeEdgeBase returns the same address as _Pos 0.
    /// </summary>
    internal static LatticeEdge* LatticeEdgeAt(NativeLayouts.LatticeEdgeBuffer* self, ulong _Pos)
    {
        return unchecked((LatticeEdge*)((long)(_Pos * 8) + *(long*)self));
    }

    internal static LatticeEdge* LatticeEdgeBase(NativeLayouts.LatticeEdgeBuffer* self)
    {
        return (LatticeEdge*)*(long*)self;
    }

    internal static void ReleaseLatticeEdgeBuffer(NativeLayouts.LatticeEdgeBuffer* self)
    {
        TidyLatticeEdgeBuffer(self);
    }

    internal static NativeLayouts.EdgeBuffer* IdentityValueHolder(NativeLayouts.EdgeBuffer* self)
    {
        return self;
    }

    /// <summary>
    /// Uses 16 bytes per LatticeVertex, so _Pos 5 is 80 bytes past the base.
    /// </summary>
    internal static LatticeVertex* LatticeVertexAt(NativeLayouts.LatticeVertexBuffer* self, ulong _Pos)
    {
        return unchecked((LatticeVertex*)((long)(_Pos * 16) + *(long*)self));
    }

    internal static void ReleaseLatticeVertexBuffer(NativeLayouts.LatticeVertexBuffer* self)
    {
        TidyLatticeVertexBuffer(self);
    }

    internal static NativeLayouts.TraitsHolder* IdentityTraitsHolder(NativeLayouts.TraitsHolder* self)
    {
        return self;
    }

    /// <summary>
    /// Hands the same address to DestroyDeleteTarget viewed as a DestroyTarget, with no offset
    /// applied.
    /// </summary>
    internal static void ReleaseProxyBase(NativeLayouts.ProxyBase* self)
    {
        DestroyDeleteTarget((NativeLayouts.DestroyTarget*)self);
    }

    internal static NativeLayouts.AllocatorHolder* IdentityAllocatorHolder(NativeLayouts.AllocatorHolder* self)
    {
        return self;
    }

    /// <summary>
    /// Each element is an 8-byte pointer, and the result is the address of the slot, not of the
    /// EtElement it points to.
    /// </summary>
    internal static NativeLayouts.EtElement** PointerBufferAt(NativeLayouts.EtAllocator* self, ulong _Pos)
    {
        return unchecked((NativeLayouts.EtElement**)((long)(_Pos * 8) + *(long*)self));
    }

    internal static void ReleasePointerBuffer(NativeLayouts.EtAllocator* self)
    {
        TidyPointerBuffer(self);
    }

    /// <summary>
    /// Uses 8 bytes per double; DoubleBase gives the same address as _Pos 0.
    /// </summary>
    internal static double* DoubleAt(NativeLayouts.DoubleAllocatorKl* self, ulong _Pos)
    {
        return unchecked((double*)((long)(_Pos * 8) + *(long*)self));
    }

    internal static double* DoubleBase(NativeLayouts.DoubleAllocatorKl* self)
    {
        return (double*)*(long*)self;
    }

    internal static void ReleaseDoubleBuffer(NativeLayouts.DoubleAllocatorKl* self)
    {
        TidyDoubleBuffer(self);
    }

    internal static NativeLayouts.DoubleAllocator* IdentityHashHolder(NativeLayouts.DoubleAllocator* self)
    {
        return self;
    }

    /// <summary>
    /// Uses 4 bytes per float; FloatBase gives the same address as _Pos 0.
    /// </summary>
    internal static float* FloatAt(NativeLayouts.FloatAllocator2* self, ulong _Pos)
    {
        return unchecked((float*)((long)(_Pos * 4) + *(long*)self));
    }

    internal static float* FloatBase(NativeLayouts.FloatAllocator2* self)
    {
        return (float*)*(long*)self;
    }

    internal static void ReleaseFloatBuffer(NativeLayouts.FloatAllocator2* self)
    {
        TidyFloatBuffer(self);
    }

    internal static NativeLayouts.FloatBuffer* IdentityProxyHolder(NativeLayouts.FloatBuffer* self)
    {
        return self;
    }

    /// <summary>
    /// Copies the int buffer's base address into result, so the iterator starts at element zero.
    /// </summary>
    internal static NativeLayouts.Block8Item74* CopyIntBufferIterator(NativeLayouts.EtElement* self, NativeLayouts.Block8Item74* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static int* IntBufferBase(NativeLayouts.EtElement* self)
    {
        return (int*)*(long*)self;
    }

    internal static TriangleEdge* TriangleEdgeBase(NativeLayouts.TriangleEdgeBuffer* self)
    {
        return (TriangleEdge*)*(long*)self;
    }

    internal static void ReleaseTriangleEdgeBuffer(NativeLayouts.TriangleEdgeBuffer* self)
    {
        TidyTriangleEdgeBuffer(self);
    }

    internal static NativeLayouts.IteratorTag* IdentityIteratorTag(NativeLayouts.IteratorTag* self)
    {
        return self;
    }

    /// <summary>
    /// Uses 40 bytes per TriangleVertex, so _Pos 2 is 80 bytes past the base.
    /// </summary>
    internal static TriangleVertex* TriangleVertexAt(NativeLayouts.TriangleVertexBuffer* self, ulong _Pos)
    {
        return unchecked((TriangleVertex*)((long)(_Pos * 40) + *(long*)self));
    }

    internal static TriangleVertex* TriangleVertexBase(NativeLayouts.TriangleVertexBuffer* self)
    {
        return (TriangleVertex*)*(long*)self;
    }

    internal static void ReleaseTriangleVertexBuffer(NativeLayouts.TriangleVertexBuffer* self)
    {
        TidyTriangleVertexBuffer(self);
    }

    internal static NativeLayouts.SizeTag* IdentitySizeTag(NativeLayouts.SizeTag* self)
    {
        return self;
    }

    /// <summary>
    /// i is an int, widened with its sign before scaling, so a negative i yields an address before
    /// the base: -1 gives the base minus 4.
    /// </summary>
    internal static int* IntPointerAt(IntPointerView* self, int i)
    {
        return unchecked((int*)((long)i * 4 + *(long*)self));
    }

    internal static TriangleFace* TriangleFaceBase(NativeLayouts.TriangleFaceBuffer* self)
    {
        return (TriangleFace*)*(long*)self;
    }

    internal static NativeLayouts.TriangleFaceAllocator* IdentityFaceAllocatorB(NativeLayouts.TriangleFaceAllocator* self)
    {
        return self;
    }

    internal static MeshPosition* MeshPositionAtAlt(NativeLayouts.EpHandle* self, ulong _Pos)
    {
        return unchecked((MeshPosition*)((long)(_Pos * 12) + *(long*)self));
    }

    internal static MeshPosition* MeshPositionBase(NativeLayouts.EpHandle* self)
    {
        return (MeshPosition*)*(long*)self;
    }

    internal static NativeLayouts.MeshPositionAllocator* IdentityPositionAllocatorB(NativeLayouts.MeshPositionAllocator* self)
    {
        return self;
    }

    /// <summary>
    /// FreeNodes gets the head address first, and then the 24-byte head block is deleted, because
    /// deleting first would pass FreeNodes a freed block. The head is read from the buffer's first
    /// eight bytes twice, so it must not change between the two calls.
    /// </summary>
    internal static void DestroyNodeBuffer(NativeLayouts.NodeBuffer* self)
    {
        FreeNodes((NativeLayouts.NodeAllocatorBase2*)self, *(long*)self);
        delete((void*)*(long*)self, 24);
    }

    /// <summary>
    /// Copies the node address held by _It into the holder's single field and returns the holder.
    /// </summary>
    internal static NativeLayouts.IteratorAssignHolder* AssignIteratorHolder(NativeLayouts.IteratorAssignHolder* self, NativeLayouts.IteratorNode* _It)
    {
        *(long*)self = *(long*)_It;
        return self;
    }

    internal static NativeLayouts.NodeProxy* CopyNodeBuffer(NativeLayouts.NodeBuffer* self, NativeLayouts.NodeProxy* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static int* IdentityIntPointerC(int* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Stores 0 as a float in the first four bytes of the table. The hasher and key-equality
    /// arguments are not stored.
    /// </summary>
    internal static NativeLayouts.HashTableBase* InitHashTable(NativeLayouts.HashTableBase* self, FloatAllocatorBase _Hasharg, FloatAllocator _Keyeqarg)
    {
        *(float*)self = 0f;
        return self;
    }

    internal static NativeLayouts.AllocatorBase* AssignAllocatorBase(NativeLayouts.AllocatorBase* self, NativeLayouts.AllocatorBase* _Al)
    {
        return self;
    }

    /// <summary>
    /// A zero address means no action; otherwise TidyUlongBuffer runs on the ContainerRef at that
    /// address.
    /// </summary>
    internal static void ReleaseByteHolder(NativeLayouts.ByteHolderB* self)
    {
        ulong block = (ulong)*(long*)self;
        if (block != unchecked((ulong)0))
        {
            TidyUlongBuffer((ContainerRef*)block);
        }
    }

    internal static uint* UintBase(NativeLayouts.Block16Item38* self)
    {
        return (uint*)*(long*)self;
    }

    internal static void DestroyDeleteProxy(NativeLayouts.Block32Item39* self)
    {
        DestroyDeleteTarget((NativeLayouts.DestroyTarget*)self);
    }

    /// <summary>
    /// Stores the element address as the holder's single eight-byte field. _Pvector is not read.
    /// </summary>
    internal static NativeLayouts.Block8Item65* InitNodeIndexHolder(NativeLayouts.Block8Item65* self, TriangleEdgeStructWithIndex* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static TriangleEdgeStructWithIndex** EdgeWithIndexPointerCast(NativeLayouts.EdgeWithIndexBuffer* self)
    {
        return (TriangleEdgeStructWithIndex**)self;
    }

    internal static TriangleEdgeStructWithIndex** EdgeWithIndexPointerCastAlt(NativeLayouts.EdgeWithIndexBuffer* self)
    {
        return (TriangleEdgeStructWithIndex**)self;
    }

    internal static NativeLayouts.Block24Item93* EdgeWithIndexAsIterator(NativeLayouts.EdgeWithIndexBuffer* self)
    {
        return (NativeLayouts.Block24Item93*)self;
    }

    internal static MeshVector** MeshVectorPointerCast(NativeLayouts.MeshVectorBuffer* self)
    {
        return (MeshVector**)self;
    }

    internal static NativeLayouts.Block24Item130* SetAsIterator(NativeLayouts.LatticeEdgeListContainer* self)
    {
        return (NativeLayouts.Block24Item130*)self;
    }

    internal static NativeLayouts.PointerAllocator* SetAsAllocator(NativeLayouts.LatticeEdgeListContainer* self)
    {
        return (NativeLayouts.PointerAllocator*)self;
    }

    internal static void ResetSetRange(NativeLayouts.LatticeEdgeListContainer* self, NativeLayouts.ContainerRef* _First, NativeLayouts.ContainerRef* _Last)
    {
    }

    /// <summary>
    /// 768614336404564650 is ulong.MaxValue divided by 24 and rounded down; times 24 it gives
    /// 18446744073709551600.
    /// </summary>
    internal static ulong SetMaxSize(NativeLayouts.LatticeEdgeListContainer* self)
    {
        return 768614336404564650;
    }

    /// <summary>
    /// Views the ContainerRef's first field as the address of its ulong elements.
    /// </summary>
    internal static ulong** UlongPointerCast(NativeLayouts.ContainerRef* self)
    {
        return (ulong**)self;
    }

    internal static ulong** UlongPointerCastAlt(NativeLayouts.ContainerRef* self)
    {
        return (ulong**)self;
    }

    internal static NativeLayouts.Block24Item131* UlongAsMapIterator(NativeLayouts.ContainerRef* self)
    {
        return (NativeLayouts.Block24Item131*)self;
    }
}
