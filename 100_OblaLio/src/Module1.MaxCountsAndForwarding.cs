/*
 * Supplies the fixed element-count limits, typed allocation, release and conversion helpers that
 * the native-style mesh, lattice and KD-tree containers elsewhere in Module1 call. Each Allocate
 * method checks the count against its own limit and multiplies by a fixed element size. It then
 * routes the request by byte size: 4096 bytes or more go to mtw, smaller non-zero sizes go to
 * @new, and zero yields null. The Delete, Destroy and Release methods pair with these allocations.
 * They pass the same byte size to delete, or hand a stored pointer to a destroy routine once it is
 * known to be non-zero. Most other members reinterpret one layout pointer as another, or read and
 * write the 8-byte pointer word stored at the start of a layout. None of the methods keep state of
 * their own; each works only on the memory it is handed.
 */
using OblaLio.Geometry;
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Returns a constant and never reads the buffer. It equals the limit that AllocateMeshVectors
	/// checks before multiplying by 12, so callers that compare against it stay within what that
	/// allocator accepts.
	/// </summary>
	internal unsafe static ulong GetMaxCountKm(NativeLayouts.MeshVectorBuffer* a)
	{
		return (ulong)1537228672809129301L;
	}

	/// <summary>
	/// Passes the range and destination straight to nxm, with the container pointer reinterpreted
	/// as an AllocatorBase; the tag argument is accepted only to match the call shape and is not
	/// used.
	/// </summary>
	internal unsafe static void CopyUlongRange(NativeLayouts.ContainerRef* a, ulong* _First, ulong* _Last, ulong* _Dest, NativeLayouts.AllocTag _Unnamed3)
	{
		nxm(_First, _Last, _Dest, (NativeLayouts.AllocatorBase*)a);
	}

	/// <summary>
	/// Like every GetMaxCount method here, the argument is ignored and the result is a compile-time
	/// constant, so it does not change with the buffer's contents.
	/// </summary>
	internal unsafe static ulong GetMaxCountLa(NativeLayouts.LatticeEdgeBuffer* a)
	{
		return (ulong)2305843009213693951L;
	}

	internal unsafe static ulong GetMaxCountLb(NativeLayouts.LatticeVertexBuffer* a)
	{
		return 1152921504606846975uL;
	}

	internal unsafe static ulong GetMaxCountLv(NativeLayouts.FloatAllocator2* a)
	{
		return 4611686018427387903uL;
	}

	/// <summary>
	/// The returned constant is the same limit that AllocateTriangleEdges and
	/// ClampTriangleEdgeCount use for 32-byte triangle edges.
	/// </summary>
	internal unsafe static ulong GetMaxCountEr(NativeLayouts.TriangleEdgeBuffer* a)
	{
		return (ulong)576460752303423487L;
	}

	/// <summary>
	/// Matches the limit used by AllocateTriangleVertices and ClampTriangleVertexCount for 40-byte
	/// vertices; GetMaxCountGv returns the same value.
	/// </summary>
	internal unsafe static ulong GetMaxCountEq(NativeLayouts.TriangleVertexBuffer* a)
	{
		return (ulong)461168601842738790L;
	}

	/// <summary>
	/// Returns the same constant as GetMaxCountGc, so the face buffer and face allocator report one
	/// shared limit.
	/// </summary>
	internal unsafe static ulong GetMaxCountEs(NativeLayouts.TriangleFaceBuffer* a)
	{
		return 512409557603043100uL;
	}

	internal unsafe static ulong GetMaxCountEp(NativeLayouts.EpHandle* a)
	{
		return (ulong)1537228672809129301L;
	}

	internal unsafe static ulong GetMaxCountLm(NativeLayouts.MeshVectorAllocator* _Unnamed000)
	{
		return (ulong)1537228672809129301L;
	}

	internal unsafe static ulong GetMaxCountLx(NativeLayouts.FloatBuffer* _Unnamed000)
	{
		return 4611686018427387903uL;
	}

	internal unsafe static ulong GetMaxCountMv(NativeLayouts.TriangleEdgeBuffer2* _Unnamed000)
	{
		return (ulong)2305843009213693951L;
	}

	/// <summary>
	/// Pure pointer reinterpretation: no check, offset or copy is applied, so the FreeHolder must
	/// really start with the TriangleEdgeBuffer2 layout.
	/// </summary>
	internal unsafe static NativeLayouts.TriangleEdgeBuffer2* CastToMv(NativeLayouts.FreeHolder* A_0)
	{
		return (NativeLayouts.TriangleEdgeBuffer2*)A_0;
	}

	internal unsafe static NativeLayouts.IteratorAssignHolder* AllocateMvArray(NativeLayouts.TriangleEdgeBuffer2* a, ulong _Count)
	{
		void* @async;
		// The limit is the largest count whose product with 8 still fits in a ulong, so the
		// multiplication below cannot wrap.
		if (2305843009213693951L >= _Count)
		{
			ulong byteCount = _Count * 8uL;
			// The 4096-byte boundary is inclusive. Exactly 512 slots, or 4096 bytes, take the mtw
			// path.
			@async = ((byteCount >= 4096) ? mtw(byteCount) : ((byteCount != 0) ? @new(byteCount) : null));
		}
		else
		{
			// Counts above the limit skip the multiplication entirely and pass ulong.MaxValue to
			// mtw instead of a wrapped size.
			@async = mtw(ulong.MaxValue);
		}
		return (NativeLayouts.IteratorAssignHolder*)@async;
	}

	/// <summary>
	/// Same scheme as AllocateMvArray with 4-byte elements. The limit times 4 is the largest
	/// multiple of 4 that fits in a ulong, and 1024 uints is the first count that reaches the mtw
	/// path.
	/// </summary>
	internal unsafe static uint* AllocateUintArray(NativeLayouts.UIntAllocatorBase* a, ulong _Count)
	{
		void* @async;
		if (4611686018427387903uL >= _Count)
		{
			ulong byteCount = _Count * 4;
			@async = ((byteCount >= 4096) ? mtw(byteCount) : ((byteCount != 0) ? @new(byteCount) : null));
		}
		else
		{
			@async = mtw(ulong.MaxValue);
		}
		return (uint*)@async;
	}

	/// <summary>
	/// Returns the same constant that AllocateTriangleEdgeStructs checks, which is the
	/// 12-byte-element limit.
	/// </summary>
	internal unsafe static ulong GetMaxCountLl(NativeLayouts.NodeAllocatorBase* _Unnamed000)
	{
		return (ulong)1537228672809129301L;
	}

	internal unsafe static NativeLayouts.NodeAllocatorBase* CastToLl(NativeLayouts.EdgeWithIndexBuffer* A_0)
	{
		return (NativeLayouts.NodeAllocatorBase*)A_0;
	}

	internal unsafe static TriangleEdgeStructWithIndex* AllocateTriangleEdgeStructs(NativeLayouts.NodeAllocatorBase* a, ulong _Count)
	{
		void* @async;
		if (1537228672809129301L >= _Count)
		{
			ulong byteCount = _Count * 12uL;
			@async = ((byteCount >= 4096) ? mtw(byteCount) : ((byteCount != 0) ? @new(byteCount) : null));
		}
		else
		{
			@async = mtw(ulong.MaxValue);
		}
		return (TriangleEdgeStructWithIndex*)@async;
	}

	/// <summary>
	/// Reinterprets the mesh-vector buffer as its allocator so AllocateMeshVectors can be called on
	/// it; no adjustment is made.
	/// </summary>
	internal unsafe static NativeLayouts.MeshVectorAllocator* CastToLm(NativeLayouts.MeshVectorBuffer* A_0)
	{
		return (NativeLayouts.MeshVectorAllocator*)A_0;
	}

	/// <summary>
	/// Uses the same 12-byte element size and limit as AllocateTriangleEdgeStructs, so both record
	/// types share one size rule.
	/// </summary>
	internal unsafe static MeshVector* AllocateMeshVectors(NativeLayouts.MeshVectorAllocator* a, ulong _Count)
	{
		void* @async;
		if (1537228672809129301L >= _Count)
		{
			ulong byteCount = _Count * 12uL;
			@async = ((byteCount >= 4096) ? mtw(byteCount) : ((byteCount != 0) ? @new(byteCount) : null));
		}
		else
		{
			@async = mtw(ulong.MaxValue);
		}
		return (MeshVector*)@async;
	}

	internal unsafe static ulong GetMaxCountLq(NativeLayouts.EdgeBuffer* _Unnamed000)
	{
		return (ulong)2305843009213693951L;
	}

	internal unsafe static ulong GetMaxCountLr(NativeLayouts.TraitsHolder* _Unnamed000)
	{
		return 1152921504606846975uL;
	}

	internal unsafe static NativeLayouts.TraitsHolder* CastToLr(NativeLayouts.LatticeVertexBuffer* A_0)
	{
		return (NativeLayouts.TraitsHolder*)A_0;
	}

	internal unsafe static LatticeVertex* AllocateLatticeVertices(NativeLayouts.TraitsHolder* a, ulong _Count)
	{
		void* @async;
		if (1152921504606846975uL >= _Count)
		{
			ulong byteCount = _Count * 16;
			@async = ((byteCount >= 4096) ? mtw(byteCount) : ((byteCount != 0) ? @new(byteCount) : null));
		}
		else
		{
			@async = mtw(ulong.MaxValue);
		}
		return (LatticeVertex*)@async;
	}

	/// <summary>
	/// The face allocator's limit is a fixed constant and agrees with GetMaxCountEs.
	/// </summary>
	internal unsafe static ulong GetMaxCountGc(NativeLayouts.TriangleFaceAllocator* _Unnamed000)
	{
		return 512409557603043100uL;
	}

	internal unsafe static ulong GetMaxCountGv(NativeLayouts.SizeTag* _Unnamed000)
	{
		return (ulong)461168601842738790L;
	}

	internal unsafe static ulong GetMaxCountGt(NativeLayouts.IteratorTag* _Unnamed000)
	{
		return (ulong)576460752303423487L;
	}

	internal unsafe static NativeLayouts.FloatBuffer* CastToLx(NativeLayouts.FloatAllocator2* A_0)
	{
		return (NativeLayouts.FloatBuffer*)A_0;
	}

	/// <summary>
	/// Float arrays follow the 4-byte rule of AllocateUintArray, including its limit and its
	/// 1024-element mtw threshold.
	/// </summary>
	internal unsafe static float* AllocateFloats(NativeLayouts.FloatBuffer* a, ulong _Count)
	{
		void* @async;
		if (4611686018427387903uL >= _Count)
		{
			ulong byteCount = _Count * 4;
			@async = ((byteCount >= 4096) ? mtw(byteCount) : ((byteCount != 0) ? @new(byteCount) : null));
		}
		else
		{
			@async = mtw(ulong.MaxValue);
		}
		return (float*)@async;
	}

	/// <summary>
	/// Reinterprets the triangle-edge buffer as the IteratorTag layout that AllocateTriangleEdges
	/// and the edge helpers take.
	/// </summary>
	internal unsafe static NativeLayouts.IteratorTag* CastToGt(NativeLayouts.TriangleEdgeBuffer* A_0)
	{
		return (NativeLayouts.IteratorTag*)A_0;
	}

	internal unsafe static TriangleEdge* AllocateTriangleEdges(NativeLayouts.IteratorTag* a, ulong _Count)
	{
		void* @async;
		if (576460752303423487L >= _Count)
		{
			ulong byteCount = _Count * 32;
			@async = ((byteCount >= 4096) ? mtw(byteCount) : ((byteCount != 0) ? @new(byteCount) : null));
		}
		else
		{
			@async = mtw(ulong.MaxValue);
		}
		return (TriangleEdge*)@async;
	}

	internal unsafe static NativeLayouts.SizeTag* CastToGv(NativeLayouts.TriangleVertexBuffer* A_0)
	{
		return (NativeLayouts.SizeTag*)A_0;
	}

	internal unsafe static TriangleVertex* AllocateTriangleVertices(NativeLayouts.SizeTag* a, ulong _Count)
	{
		void* @async;
		if (461168601842738790L >= _Count)
		{
			ulong byteCount = _Count * 40;
			@async = ((byteCount >= 4096) ? mtw(byteCount) : ((byteCount != 0) ? @new(byteCount) : null));
		}
		else
		{
			@async = mtw(ulong.MaxValue);
		}
		return (TriangleVertex*)@async;
	}

	internal unsafe static ulong GetMaxCountGi(NativeLayouts.MeshPositionAllocator* _Unnamed000)
	{
		return (ulong)1537228672809129301L;
	}

	/// <summary>
	/// This group of CastTo methods only change the pointer's static type. Each one relies on the
	/// source holder sharing its leading layout with the target allocator.
	/// </summary>
	internal unsafe static NativeLayouts.MeshVectorAllocator* CastToLmFromNw(NativeLayouts.VertexNodeHolder* A_0)
	{
		return (NativeLayouts.MeshVectorAllocator*)A_0;
	}

	internal unsafe static NativeLayouts.FloatBuffer* CastToLxFromNx(NativeLayouts.FloatNodeHolder* A_0)
	{
		return (NativeLayouts.FloatBuffer*)A_0;
	}

	internal unsafe static NativeLayouts.TriangleEdgeBuffer2* CastToMvFromNy(NativeLayouts.TriangleVertexNodeHolder* A_0)
	{
		return (NativeLayouts.TriangleEdgeBuffer2*)A_0;
	}

	internal unsafe static NativeLayouts.NodeAllocatorBase* CastToLlFromNh(NativeLayouts.TriangleIndexContainer* A_0)
	{
		return (NativeLayouts.NodeAllocatorBase*)A_0;
	}

	internal unsafe static NativeLayouts.TraitsHolder* CastToLrFromOd(NativeLayouts.OdHolder* A_0)
	{
		return (NativeLayouts.TraitsHolder*)A_0;
	}

	internal unsafe static NativeLayouts.SizeTag* CastToGvFromHc(NativeLayouts.TriangleVertexHolderAlt* A_0)
	{
		return (NativeLayouts.SizeTag*)A_0;
	}

	internal unsafe static NativeLayouts.IteratorTag* CastToGtFromHd(NativeLayouts.EdgeBufferView* A_0)
	{
		return (NativeLayouts.IteratorTag*)A_0;
	}

	internal unsafe static int* ForwardIntPtr(int* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reads the 8-byte word at the iterator's address and returns it as the element pointer, so
	/// the iterator must hold a pointer as its first field; DerefTriangleEdgeStructPtr does the
	/// same.
	/// </summary>
	internal unsafe static TriangleEdgeStructWithIndex* DerefTriangleEdgeStructIter(NativeLayouts.Block8Item65* _It)
	{
		return (TriangleEdgeStructWithIndex*)(*(ulong*)_It);
	}

	/// <summary>
	/// nze fills the result node b, and b is returned so the call can be used inline in an
	/// expression.
	/// </summary>
	internal unsafe static NativeLayouts.NodeTagResult* ForwardNodeHandle(NativeLayouts.FloatCursor* a, NativeLayouts.NodeTagResult* b, int* _Val, NativeLayouts._Not_a_node_tag _Pnode)
	{
		nze(a, b, _Val, _Pnode);
		return b;
	}

	/// <summary>
	/// Takes a range and does nothing with it. The Skip and NoOp methods here all have empty
	/// bodies, so calling them has no effect on memory.
	/// </summary>
	internal unsafe static void SkipRangeKq(NativeLayouts.Block8Item74* _First, NativeLayouts.Block8Item74* _Last)
	{
	}

	/// <summary>
	/// Stores the address of _Val into the first 8 bytes of a; CompareKxValues later reads that
	/// same word back as the sort object.
	/// </summary>
	internal unsafe static NativeLayouts.kx* StoreClosestPointSortValue(NativeLayouts.kx* a, OblaLio.MySortClassForClosestPoint* _Val)
	{
		*(ulong*)a = (ulong)((long)_Val);
		return a;
	}

	internal unsafe static NativeLayouts.NodeAllocatorBase* ForwardLlPtr(NativeLayouts.NodeAllocatorBase* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeLayouts.MeshVectorAllocator* ForwardLmPtr(NativeLayouts.MeshVectorAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeLayouts.AllocatorBase* ForwardMcPtr(NativeLayouts.AllocatorBase* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Subtracts the two pointers stored at the given addresses and shifts right by 3, giving an
	/// element count for 8-byte elements. For example, addresses 0x1000 and 0x1028 are 40 bytes
	/// apart, which gives 5. The arithmetic shift keeps the result negative if _Last lies before
	/// _First.
	/// </summary>
	internal unsafe static long CountUlongRange(ulong** _First, ulong** _Last)
	{
		return (*(long*)_Last - *(long*)_First) >> 3;
	}

	internal unsafe static NativeLayouts.EdgeBuffer* ForwardLqPtr(NativeLayouts.EdgeBuffer* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Divides the byte distance by 8 in the same way as CountUlongRange. The count is in 8-byte
	/// units, as the shift fixes it, whatever the size of LatticeEdge itself.
	/// </summary>
	internal unsafe static long CountLatticeEdgeRange(LatticeEdge** _First, LatticeEdge** _Last)
	{
		return (*(long*)_Last - *(long*)_First) >> 3;
	}

	internal unsafe static NativeLayouts.EdgeBuffer* ForwardLqPtrAlt(NativeLayouts.EdgeBuffer* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeLayouts.TraitsHolder* ForwardLrPtr(NativeLayouts.TraitsHolder* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void SkipDoubleRange(double** _First, double** _Last)
	{
	}

	internal unsafe static double* ForwardDoublePtr(double* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static NativeLayouts.DoubleAllocator* ForwardLuPtr(NativeLayouts.DoubleAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeLayouts.FloatBuffer* ForwardLxPtr(NativeLayouts.FloatBuffer* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeLayouts.IntAllocator* ForwardGfPtr(NativeLayouts.IntAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeLayouts.IteratorTag* ForwardGtPtr(NativeLayouts.IteratorTag* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeLayouts.SizeTag* ForwardGvPtr(NativeLayouts.SizeTag* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeLayouts.TriangleFaceAllocator* ForwardGcPtr(NativeLayouts.TriangleFaceAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeLayouts.MeshPositionAllocator* ForwardGiPtr(NativeLayouts.MeshPositionAllocator* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Both Skip methods accept an allocator and a pointer and perform no action, so nothing is
	/// destroyed or cleared through them.
	/// </summary>
	internal unsafe static void SkipMwPtrRange(NativeLayouts.NodeAllocatorBase2* _Unnamed000, NativeLayouts.NodeLinkPointer** _Ptr)
	{
	}

	internal unsafe static int* ForwardIntVal(int* _Val)
	{
		return _Val;
	}

	internal unsafe static void SkipIntPtr(NativeLayouts.NodeAllocatorBase2* _Unnamed000, int* _Ptr)
	{
	}

	internal unsafe static NativeLayouts.FloatAllocatorBase* ForwardGlPtr(NativeLayouts.FloatAllocatorBase* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeLayouts._One_then_variadic_args_t* ForwardOneThenVariadicArgs(NativeLayouts._One_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeLayouts.FloatAllocator* ForwardKtPtr(NativeLayouts.FloatAllocator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static float* ForwardFloatPtr(float* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies one float from _Args into the start of the node buffer and returns the buffer; the
	/// tag and allocator arguments are not read.
	/// </summary>
	internal unsafe static NativeLayouts.FloatNodeBuffer* AssignFloatValue(NativeLayouts.FloatNodeBuffer* a, NativeLayouts._One_then_variadic_args_t _Unnamed000, NativeLayouts.FloatAllocator* _Val1, float* _Args)
	{
		*(float*)a = *_Args;
		return a;
	}

	internal unsafe static NativeLayouts.TriangleEdgeBuffer2* ForwardMvPtr(NativeLayouts.TriangleEdgeBuffer2* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeLayouts.NodeAllocatorBase2* ForwardMyPtr(NativeLayouts.NodeAllocatorBase2* a, NativeLayouts.IntAllocator* _Unnamed000)
	{
		return a;
	}

	internal unsafe static NativeLayouts.UIntAllocatorBase* ForwardNgPtr(NativeLayouts.UIntAllocatorBase* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Runs ndq on the element but does not free its storage; DeleteLcElement is the variant that
	/// can also release the 24 bytes.
	/// </summary>
	internal unsafe static void DestroyLcElement(NativeLayouts.PointerAllocator* _Unnamed000, NativeLayouts.ContainerRef* _Ptr)
	{
		ndq(_Ptr);
	}

	internal unsafe static LatticeVertex* ForwardLatticeVertexPtr(LatticeVertex* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void SkipLatticeVertexPtr(NativeLayouts.TraitsHolder* _Unnamed000, LatticeVertex* _Ptr)
	{
	}

	internal unsafe static TriangleEdge* ForwardTriangleEdgePtr(TriangleEdge* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void SkipTriangleEdgePtr(NativeLayouts.IteratorTag* _Unnamed000, TriangleEdge* _Ptr)
	{
	}

	internal unsafe static TriangleVertex* ForwardTriangleVertexPtr(TriangleVertex* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void SkipTriangleVertexPtr(NativeLayouts.SizeTag* _Unnamed000, TriangleVertex* _Ptr)
	{
	}

	internal unsafe static NativeLayouts.NodeLinkPointer** ForwardMwPtrPtr(NativeLayouts.NodeLinkPointer** _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeLayouts.ContainerRef* ForwardLcPtr(NativeLayouts.ContainerRef* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// The count argument is ignored and the source pointer comes back unchanged; the other
	/// ...Source methods follow the same pattern.
	/// </summary>
	internal unsafe static NativeLayouts.ContainerRef* ForwardLcSource(NativeLayouts.ContainerRef* _Src, long _Unnamed001)
	{
		return _Src;
	}

	/// <summary>
	/// Writes the raw address _UIt into the iterator slot; the Assign...Iterator methods for
	/// double, ulong, LatticeEdge and IteratorAssignHolder do the same store.
	/// </summary>
	internal unsafe static void AssignLcIterator(NativeLayouts.ContainerRef** _It, NativeLayouts.ContainerRef* _UIt)
	{
		*(ulong*)_It = (ulong)((long)_UIt);
	}

	internal unsafe static double* ForwardDoublePtrAlt(double* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static double* ForwardDoubleSource(double* _Src, long _Unnamed001)
	{
		return _Src;
	}

	internal unsafe static void AssignDoubleIterator(double** _It, double* _UIt)
	{
		*(ulong*)_It = (ulong)((long)_UIt);
	}

	internal unsafe static NativeLayouts.AllocatorBase* ForwardMcPtrAlt(NativeLayouts.AllocatorBase* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns the byte size for _Count 16-byte lattice edges, or ulong.MaxValue when the count
	/// exceeds the limit. For example, 3 edges give 48 bytes.
	/// </summary>
	internal unsafe static ulong ClampLatticeEdgeCount(ulong _Count)
	{
		// The product is computed before the range check, so for oversized counts it wraps
		// silently. That wrapped value is never returned because the else branch replaces it.
		ulong byteCount = _Count * 16;
		ulong result;
		if (1152921504606846975uL >= _Count)
		{
			result = byteCount;
		}
		else
		{
			result = ulong.MaxValue;
		}
		return result;
	}

	internal unsafe static ulong ClampTriangleEdgeCount(ulong _Count)
	{
		// Uses the same pattern with 32-byte edges. For example, 10 edges give 320 bytes, and any
		// count above the limit gives ulong.MaxValue.
		ulong byteCount = _Count * 32;
		ulong result;
		if (576460752303423487L >= _Count)
		{
			result = byteCount;
		}
		else
		{
			result = ulong.MaxValue;
		}
		return result;
	}

	internal unsafe static ulong ClampTriangleVertexCount(ulong _Count)
	{
		// Uses the same pattern with 40-byte vertices. For example, 5 vertices give 200 bytes.
		ulong byteCount = _Count * 40;
		ulong result;
		if (461168601842738790L >= _Count)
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
	/// Always runs ndq on the element first. Its storage is released only when bit 0 of the flags
	/// is set, and the pointer is returned either way, so callers must not use it after a call with
	/// that bit set.
	/// </summary>
	internal unsafe static void* DeleteLcElement(NativeLayouts.ContainerRef* a, uint _Unnamed001)
	{
		ndq(a);
		if ((_Unnamed001 & 1u) != 0)
		{
			// The 24-byte size handed to delete must match the size the element was allocated
			// with.
			delete(a, 24uL);
		}
		return a;
	}

	/// <summary>
	/// No cleanup routine runs for LatticeVertex; only bit 0 of the flags decides whether its 16
	/// bytes are freed.
	/// </summary>
	internal unsafe static void* DeleteLatticeVertex(LatticeVertex* a, uint _Unnamed001)
	{
		if ((_Unnamed001 & 1u) != 0)
		{
			delete(a, 16uL);
		}
		return a;
	}

	/// <summary>
	/// Frees 32 bytes when bit 0 is set, matching the element size used by AllocateTriangleEdges.
	/// </summary>
	internal unsafe static void* DeleteTriangleEdge(TriangleEdge* a, uint _Unnamed001)
	{
		if ((_Unnamed001 & 1u) != 0)
		{
			delete(a, 32uL);
		}
		return a;
	}

	/// <summary>
	/// Frees 40 bytes when bit 0 is set, matching AllocateTriangleVertices.
	/// </summary>
	internal unsafe static void* DeleteTriangleVertex(TriangleVertex* a, uint _Unnamed001)
	{
		if ((_Unnamed001 & 1u) != 0)
		{
			delete(a, 40uL);
		}
		return a;
	}

	internal unsafe static void NoOpPh(NativeLayouts.ph* a)
	{
	}

	internal unsafe static TriangleEdgeStructWithIndex* DerefTriangleEdgeStructPtr(NativeLayouts.Block8Item65* a)
	{
		return (TriangleEdgeStructWithIndex*)(*(ulong*)a);
	}

	/// <summary>
	/// Passes the range and destination to oak with the buffer cast to its EdgeBuffer allocator;
	/// SortLatticeEdgesWithTag makes the identical call and differs only by the unused tag.
	/// </summary>
	internal unsafe static void SortLatticeEdges(NativeLayouts.LatticeEdgeBuffer* a, LatticeEdge* _First, LatticeEdge* _Last, LatticeEdge* _Dest)
	{
		oak(_First, _Last, _Dest, (NativeLayouts.EdgeBuffer*)a);
	}

	internal unsafe static void NoOpDoubleRange(NativeLayouts.DoubleAllocatorKl* a, double* _First, double* _Last)
	{
	}

	/// <summary>
	/// Delegates to npt, while CopyDoubleRangeAlt uses oda with the same arguments. Both return the
	/// helper's result, which is the only difference from the void forwarders.
	/// </summary>
	internal unsafe static double* CopyDoubleRange2(NativeLayouts.DoubleAllocatorKl* a, double* _First, double* _Last, double* _Dest)
	{
		return npt(_First, _Last, _Dest, (NativeLayouts.DoubleAllocator*)a);
	}

	/// <summary>
	/// Faces and mesh positions follow the same forwarding as lattice edges, through oal and oam
	/// respectively; the WithTag versions discard the tag.
	/// </summary>
	internal unsafe static void SortTriangleFaces(NativeLayouts.TriangleFaceBuffer* a, TriangleFace* _First, TriangleFace* _Last, TriangleFace* _Dest)
	{
		oal(_First, _Last, _Dest, (NativeLayouts.TriangleFaceAllocator*)a);
	}

	internal unsafe static void SortMeshPositions(NativeLayouts.EpHandle* a, MeshPosition* _First, MeshPosition* _Last, MeshPosition* _Dest)
	{
		oam(_First, _Last, _Dest, (NativeLayouts.MeshPositionAllocator*)a);
	}

	internal unsafe static void SortLatticeEdgesWithTag(NativeLayouts.LatticeEdgeBuffer* a, LatticeEdge* _First, LatticeEdge* _Last, LatticeEdge* _Dest, NativeLayouts.AllocTag _Unnamed3)
	{
		oak(_First, _Last, _Dest, (NativeLayouts.EdgeBuffer*)a);
	}

	internal unsafe static void SortTriangleFacesWithTag(NativeLayouts.TriangleFaceBuffer* a, TriangleFace* _First, TriangleFace* _Last, TriangleFace* _Dest, NativeLayouts.AllocTag _Unnamed3)
	{
		oal(_First, _Last, _Dest, (NativeLayouts.TriangleFaceAllocator*)a);
	}

	internal unsafe static void SortMeshPositionsWithTag(NativeLayouts.EpHandle* a, MeshPosition* _First, MeshPosition* _Last, MeshPosition* _Dest, NativeLayouts.AllocTag _Unnamed3)
	{
		oam(_First, _Last, _Dest, (NativeLayouts.MeshPositionAllocator*)a);
	}

	internal unsafe static void NoOpKoRange(NativeLayouts.Block8Item65* _First, NativeLayouts.Block8Item65* _Last)
	{
	}

	internal static NativeLayouts.kw ForwardKw(NativeLayouts.kw _Val)
	{
		return _Val;
	}

	internal unsafe static int* ForwardIntPtrAlt(int* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeLayouts._Not_a_node_tag* ForwardNotANodeTagPtr(NativeLayouts._Not_a_node_tag* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reads the 8-byte word stored in a by StoreClosestPointSortValue, uses it as the sort object,
	/// and hands it the two dereferenced ints for mxs to compare. The bool is marshalled as a
	/// single byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CompareKxValues(NativeLayouts.kx* a, int* b, int* c)
	{
		return mxs((OblaLio.MySortClassForClosestPoint*)(*(ulong*)a), *b, *c);
	}

	internal unsafe static ulong* ForwardUlongPtr(ulong* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static ulong* ForwardUlongSource(ulong* _Src, long _Unnamed001)
	{
		return _Src;
	}

	internal unsafe static void AssignUlongIterator(ulong** _It, ulong* _UIt)
	{
		*(ulong*)_It = (ulong)((long)_UIt);
	}

	internal unsafe static LatticeEdge* ForwardLatticeEdgePtr(LatticeEdge* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static LatticeEdge* ForwardLatticeEdgeSource(LatticeEdge* _Src, long _Unnamed001)
	{
		return _Src;
	}

	internal unsafe static void AssignLatticeEdgeIterator(LatticeEdge** _It, LatticeEdge* _UIt)
	{
		*(ulong*)_It = (ulong)((long)_UIt);
	}

	internal unsafe static double* CopyDoubleRangeAlt(NativeLayouts.DoubleAllocatorKl* a, double* _First, double* _Last, double* _Dest)
	{
		return oda(_First, _Last, _Dest, (NativeLayouts.DoubleAllocator*)a);
	}

	internal unsafe static void NoOpPm(NativeLayouts.pm* a)
	{
	}

	internal unsafe static void NoOpPn(NativeLayouts.pn* a)
	{
	}

	internal unsafe static void NoOpPo(NativeLayouts.po* a)
	{
	}

	internal unsafe static void NoOpPp(NativeLayouts.pp* a)
	{
	}

	internal unsafe static void NoOpPq(NativeLayouts.pq* a)
	{
	}

	internal unsafe static void NoOpPr(NativeLayouts.pr* a)
	{
	}

	internal unsafe static void NoOpPs(NativeLayouts.Block24Item09* a)
	{
	}

	internal unsafe static void NoOpPu(NativeLayouts.pu* a)
	{
	}

	/// <summary>
	/// Clears the first 8 bytes of the holder to zero and returns the holder, so the call can be
	/// chained.
	/// </summary>
	internal unsafe static NativeLayouts.IteratorAssignHolder* ZeroKuPtr(NativeLayouts.IteratorAssignHolder* a)
	{
		*(ulong*)a = 0uL;
		return a;
	}

	internal unsafe static void NoOpNodeTag(NativeLayouts.FloatCursor* a, NativeLayouts._Not_a_node_tag _Unnamed1)
	{
	}

	/// <summary>
	/// Reads the float stored at the very start of the cursor; CastToFloatFromLe exposes that same
	/// address as a float pointer.
	/// </summary>
	internal unsafe static float ReadFloatFromLe(NativeLayouts.FloatCursor* a)
	{
		return *(float*)a;
	}

	internal unsafe static float* CastToFloatFromLe(NativeLayouts.FloatCursor* A_0)
	{
		return (float*)A_0;
	}

	internal unsafe static float* CastToFloatFromLz(NativeLayouts.HashTableBase* A_0)
	{
		return (float*)A_0;
	}

	internal unsafe static NativeLayouts.IteratorAssignHolder** CastToKuPtrPtr(NativeLayouts.FreeHolder* A_0)
	{
		return (NativeLayouts.IteratorAssignHolder**)A_0;
	}

	/// <summary>
	/// Forwards the range to odz with the holder reinterpreted as TriangleEdgeBuffer2;
	/// SortKuRangeWithTag is the same call plus an ignored tag.
	/// </summary>
	internal unsafe static void SortKuRange(NativeLayouts.FreeHolder* a, NativeLayouts.IteratorAssignHolder* _First, NativeLayouts.IteratorAssignHolder* _Last, NativeLayouts.IteratorAssignHolder* _Dest)
	{
		odz(_First, _Last, _Dest, (NativeLayouts.TriangleEdgeBuffer2*)a);
	}

	internal unsafe static float* CastToFloatFromOf(NativeLayouts.FloatNodeBuffer* A_0)
	{
		return (float*)A_0;
	}

	internal unsafe static NativeLayouts.Block24Item111* CastToMu(NativeLayouts.FreeHolder* A_0)
	{
		return (NativeLayouts.Block24Item111*)A_0;
	}

	internal unsafe static void SortKuRangeWithTag(NativeLayouts.FreeHolder* a, NativeLayouts.IteratorAssignHolder* _First, NativeLayouts.IteratorAssignHolder* _Last, NativeLayouts.IteratorAssignHolder* _Dest, NativeLayouts.AllocTag _Unnamed3)
	{
		odz(_First, _Last, _Dest, (NativeLayouts.TriangleEdgeBuffer2*)a);
	}

	internal unsafe static NativeLayouts.Block24Item111* CastToMuFromNy(NativeLayouts.TriangleVertexNodeHolder* A_0)
	{
		return (NativeLayouts.Block24Item111*)A_0;
	}

	internal unsafe static LatticeEdge* ForwardLatticeEdgePtrAlt(LatticeEdge* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static int* ForwardIntPtrB(int* _Arg)
	{
		return _Arg;
	}

	internal unsafe static int* ForwardIntPtrC(int* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Swaps through a temporary. If both pointers are the same address the value is left
	/// unchanged.
	/// </summary>
	internal unsafe static void SwapInts2(int* _Left, int* _Right)
	{
		int num = *_Left;
		*_Left = *_Right;
		*_Right = num;
	}

	internal unsafe static LatticeEdge* ForwardLatticeEdgeArg(LatticeEdge* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Gives the element count of a double range from the stored addresses. 64 bytes apart gives 8
	/// doubles.
	/// </summary>
	internal unsafe static long CountDoubleRange(double** _First, double** _Last)
	{
		return (*(long*)_Last - *(long*)_First) >> 3;
	}

	internal unsafe static LatticeEdge* ForwardLatticeEdgeArgAlt(LatticeEdge* _Arg)
	{
		return _Arg;
	}

	internal unsafe static TriangleFace* ForwardTriangleFacePtr(TriangleFace* _Arg)
	{
		return _Arg;
	}

	internal unsafe static MeshPosition* ForwardMeshPositionPtr(MeshPosition* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Uses the same 8-byte-unit count as the other Count methods, applied to IteratorAssignHolder
	/// pointer slots.
	/// </summary>
	internal unsafe static long CountKuRange(NativeLayouts.IteratorAssignHolder** _First, NativeLayouts.IteratorAssignHolder** _Last)
	{
		return (*(long*)_Last - *(long*)_First) >> 3;
	}

	internal unsafe static NativeLayouts.IteratorAssignHolder* ForwardKuPtr(NativeLayouts.IteratorAssignHolder* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static uint* ForwardUintPtr(uint* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static TriangleEdgeStructWithIndex* ForwardTriangleEdgeStructPtr(TriangleEdgeStructWithIndex* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static MeshVector* ForwardMeshVectorPtr(MeshVector* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static TriangleEdgeStructWithIndex* ForwardTriangleEdgeStructArg(TriangleEdgeStructWithIndex* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeLayouts.IteratorNode* ForwardKpPtr(NativeLayouts.IteratorNode* _Arg)
	{
		return _Arg;
	}

	internal unsafe static bool* ForwardBoolPtr(bool* _Arg)
	{
		return _Arg;
	}

	internal unsafe static int** ForwardIntPtrPtr(int** _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeLayouts.IteratorAssignHolder* ForwardKuArg(NativeLayouts.IteratorAssignHolder* _Arg)
	{
		return _Arg;
	}

	internal unsafe static uint* ForwardUintArg(uint* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies one uint from _Other into _Ptr; the allocator argument is only there to fit the call
	/// shape. AssignIntValue below behaves the same for ints.
	/// </summary>
	internal unsafe static void AssignUintValue(NativeLayouts.UIntAllocatorBase* _Unnamed000, uint* _Ptr, uint* _Other)
	{
		*_Ptr = *_Other;
	}

	/// <summary>
	/// Cleanup is delegated to mwf, and DestroyTriangleFace delegates to mvv; neither frees the
	/// element's storage.
	/// </summary>
	internal unsafe static void DestroyTriangleVertex(NativeLayouts.SizeTag* _Unnamed000, TriangleVertex* _Ptr)
	{
		mwf(_Ptr);
	}

	internal unsafe static void DestroyTriangleFace(NativeLayouts.TriangleFaceAllocator* _Unnamed000, TriangleFace* _Ptr)
	{
		mvv(_Ptr);
	}

	internal unsafe static LatticeEdge* ForwardLatticeEdgePtrB(LatticeEdge* _Arg)
	{
		return _Arg;
	}

	internal unsafe static TriangleFace* ForwardTriangleFaceArg(TriangleFace* _Arg)
	{
		return _Arg;
	}

	internal unsafe static MeshPosition* ForwardMeshPositionArg(MeshPosition* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeLayouts.IteratorAssignHolder* ForwardKuPtrAlt(NativeLayouts.IteratorAssignHolder* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static NativeLayouts.IteratorAssignHolder* ForwardKuSource(NativeLayouts.IteratorAssignHolder* _Src, long _Unnamed001)
	{
		return _Src;
	}

	internal unsafe static NativeLayouts.IteratorAssignHolder* ForwardKuArgAlt(NativeLayouts.IteratorAssignHolder* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void AssignKuIterator(NativeLayouts.IteratorAssignHolder** _It, NativeLayouts.IteratorAssignHolder* _UIt)
	{
		*(ulong*)_It = (ulong)((long)_UIt);
	}

	internal unsafe static ulong GetMaxCountLh(NativeLayouts.NodeBuffer* a)
	{
		return (ulong)768614336404564650L;
	}

	internal unsafe static ulong GetMaxCountMy(NativeLayouts.NodeAllocatorBase2* _Unnamed000)
	{
		return (ulong)768614336404564650L;
	}

	internal unsafe static NativeLayouts.NodeAllocatorBase2* CastToMyFromLh(NativeLayouts.NodeBuffer* A_0)
	{
		return (NativeLayouts.NodeAllocatorBase2*)A_0;
	}

	internal unsafe static NativeLayouts.NodeAllocatorBase2* CastToMyFromNz(NativeLayouts.NodeListHolder* A_0)
	{
		return (NativeLayouts.NodeAllocatorBase2*)A_0;
	}

	internal unsafe static TriangleEdgeStructWithIndex** ForwardTriangleEdgeStructPtrPtr(TriangleEdgeStructWithIndex** _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeLayouts.IteratorAssignHolder* ForwardKuArgB(NativeLayouts.IteratorAssignHolder* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void AssignIntValue(NativeLayouts.NodeAllocatorBase2* _Unnamed000, int* _Ptr, int* _Other)
	{
		*_Ptr = *_Other;
	}

	/// <summary>
	/// Copies the 8-byte pointer held at _Other into _Ptr, without touching the pointed-to node.
	/// </summary>
	internal unsafe static void AssignMwPtr(NativeLayouts.NodeAllocatorBase2* _Unnamed000, NativeLayouts.NodeLinkPointer** _Ptr, NativeLayouts.NodeLinkPointer** _Other)
	{
		*(ulong*)_Ptr = *(ulong*)_Other;
	}

	/// <summary>
	/// Reads the old pointer before storing the new one, so the caller gets back the prior value.
	/// Swapping the two steps would return the new value instead. Passing the same slot for both
	/// arguments leaves it unchanged.
	/// </summary>
	internal unsafe static NativeLayouts.NodeLinkPointer* ExchangeMwPtr(NativeLayouts.NodeLinkPointer** _Val, void** _New_val)
	{
		void* outputArg = (void*)(*(ulong*)_Val);
		*(ulong*)_Val = (ulong)((long)(*_New_val));
		return (NativeLayouts.NodeLinkPointer*)outputArg;
	}

	internal unsafe static NativeLayouts.NodeLinkPointer** ForwardMwPtrPtrAlt(NativeLayouts.NodeLinkPointer** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Widens the float to double, takes the absolute value and narrows it back. Every float is
	/// exactly representable as a double, so no precision is lost. fabs below is the same operation
	/// under another name.
	/// </summary>
	internal static float fabsf(float _X)
	{
		return (float)System.Math.Abs((double)_X);
	}

	internal static float fabs(float _Xx)
	{
		return (float)System.Math.Abs((double)_Xx);
	}

	/// <summary>
	/// Only forwards to floorf, so its rounding behaviour is whatever floorf provides.
	/// </summary>
	internal static float floor(float _Xx)
	{
		return floorf(_Xx);
	}

	/// <summary>
	/// Maps each internal lattice type to its public spine type by testing one case after another.
	/// Any value not listed, including ones added later to LatticeTypeInternal, falls through to
	/// invalid.
	/// </summary>
	internal static LatticeAPI.Spine.Type ConvertToSpineType(LatticeTypeInternal type)
	{
		// This starting value is the result for every unmatched type, so adding an enum member
		// without a branch here yields invalid.
		LatticeAPI.Spine.Type result = LatticeAPI.Spine.Type.invalid;
		if (type != LatticeTypeInternal.Line)
		{
			if (type != LatticeTypeInternal.Sphere)
			{
				if (type != LatticeTypeInternal.MobiusStrip)
				{
					if (type != LatticeTypeInternal.Plane)
					{
						if (type != LatticeTypeInternal.Mesh)
						{
							if (type != LatticeTypeInternal.Cylinder)
							{
								if (type != LatticeTypeInternal.Torus)
								{
									if (type != LatticeTypeInternal.KLEIN)
									{
										if (type != LatticeTypeInternal.CYLINDER_S_CLOSED)
										{
											if (type != LatticeTypeInternal.CYLINDER_S_OPEN)
											{
												if (type != LatticeTypeInternal.CUBOID_EDGE_BASED)
												{
													if (type == LatticeTypeInternal.CUBOID_VERTEX_BASED)
													{
														result = LatticeAPI.Spine.Type.CuboidVertexBased;
													}
													else if (type == LatticeTypeInternal.Custom)
													{
														result = LatticeAPI.Spine.Type.Custom;
													}
												}
												else
												{
													result = LatticeAPI.Spine.Type.CuboidEdgeBased;
												}
											}
											else
											{
												result = LatticeAPI.Spine.Type.CylinderSOpen;
											}
										}
										else
										{
											result = LatticeAPI.Spine.Type.CylinderSClosed;
										}
									}
									else
									{
										result = LatticeAPI.Spine.Type.Klein;
									}
								}
								else
								{
									result = LatticeAPI.Spine.Type.Torus;
								}
							}
							else
							{
								result = LatticeAPI.Spine.Type.Cylinder;
							}
						}
						else
						{
							// Mesh is the one case whose public name differs: it maps to
							// RectangularPlane.
							result = LatticeAPI.Spine.Type.RectangularPlane;
						}
					}
					else
					{
						result = LatticeAPI.Spine.Type.Plane;
					}
				}
				else
				{
					result = LatticeAPI.Spine.Type.MobiusStrip;
				}
			}
			else
			{
				result = LatticeAPI.Spine.Type.Sphere;
			}
		}
		else
		{
			result = LatticeAPI.Spine.Type.Line;
		}
		return result;
	}

	/// <summary>
	/// Returns the element pointer stored in the box's first 8 bytes without checking it for null.
	/// </summary>
	internal unsafe static NativeLayouts.RcElement* DerefRcPtr(NativeLayouts.RcAllocatorBox* a)
	{
		return (NativeLayouts.RcElement*)(*(ulong*)a);
	}

	internal unsafe static void ReleaseRb(NativeLayouts.RcAllocatorBox* a)
	{
		ome(a);
	}

	/// <summary>
	/// Runs omj only when the stored pointer is non-zero. The handle is passed as an SbHandle view
	/// alongside the RandomPointDistribution it holds. The slot itself is not cleared here.
	/// </summary>
	internal unsafe static void ReleaseRdPtr(NativeLayouts.RdHandle* a)
	{
		long num = *(long*)a;
		if (num != 0)
		{
			omj((NativeLayouts.SbHandle*)a, (RandomPointDistribution*)num);
		}
	}

	/// <summary>
	/// Destroys the held KDTree through ooj, passing 1 as the flag, but only when the slot is
	/// non-zero; DestroyKdTree does the same check when handed the pointer directly.
	/// </summary>
	internal unsafe static void ReleaseRePtr(NativeLayouts.ReHandle* a)
	{
		long num = *(long*)a;
		if (num != 0)
		{
			ooj((KDTree*)num, 1u);
		}
	}

	internal unsafe static void ReleaseRf(NativeLayouts.RfMover* a)
	{
		omn(a);
	}

	internal unsafe static void ReleaseRg(NativeLayouts.SsStAdapter* a)
	{
		omo(a);
	}

	/// <summary>
	/// Hands a non-zero node pointer to DestroyKdTreeNode, which checks for null again before
	/// running oon and freeing 56 bytes.
	/// </summary>
	internal unsafe static void ReleaseRhPtr(NativeLayouts.RhHandle* a)
	{
		long num = *(long*)a;
		if (num != 0)
		{
			DestroyKdTreeNode((NativeLayouts.SfHandle*)a, (KDTree.Node*)num);
		}
	}

	internal unsafe static void ReleaseRi(NativeLayouts.AabbAllocatorBox* a)
	{
		oms(a);
	}

	internal unsafe static void ReleaseRj(NativeLayouts.QxAllocatorBox* a)
	{
		omt(a);
	}

	/// <summary>
	/// Compares the two stored node addresses, not the node contents.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EqualsQyPtr(NativeLayouts.QyNode* a, NativeLayouts.QyNode* _Right)
	{
		return *(ulong*)a == *(ulong*)_Right;
	}

	/// <summary>
	/// The value begins 16 bytes past the node address held in a. GetQyDataPtrAlt computes the
	/// identical address.
	/// </summary>
	internal unsafe static NativeLayouts.RkValue* GetQyDataPtr(NativeLayouts.QyNode* a)
	{
		return (NativeLayouts.RkValue*)(*(ulong*)a + 16uL);
	}

	internal unsafe static void ReleaseRl(NativeLayouts.TaListBox* a)
	{
		DestroyRl(a);
	}

	internal unsafe static NativeLayouts.QwNode* InitQwFromKeyval(NativeLayouts.RaNode* a, NativeLayouts.QwNode* b, int* _Keyval)
	{
		omx(a, b, _Keyval);
		return b;
	}

	/// <summary>
	/// Computes base + _Pos * 8 from the pointer stored in the box, with no bounds check. For
	/// example, _Pos 3 gives base + 24.
	/// </summary>
	internal unsafe static connectorNative** IndexConnectorNativePtrPtr(NativeLayouts.RoAllocatorBox* a, ulong _Pos)
	{
		return (connectorNative**)(*(ulong*)a + _Pos * 8);
	}

	/// <summary>
	/// Copies the box's base pointer into the output iterator and returns it, so the iterator
	/// starts at element 0.
	/// </summary>
	internal unsafe static NativeLayouts.Block8Item71* CopyRmToQn(NativeLayouts.RoAllocatorBox* a, NativeLayouts.Block8Item71* _Unnamed001)
	{
		*(ulong*)_Unnamed001 = *(ulong*)a;
		return _Unnamed001;
	}

	internal unsafe static void ReleaseRm(NativeLayouts.RoAllocatorBox* a)
	{
		ond(a);
	}

	internal unsafe static NativeLayouts.ConnectorAllocator* ForwardRoPtr(NativeLayouts.ConnectorAllocator* a)
	{
		return a;
	}

	/// <summary>
	/// Uses a 16-byte stride, so _Pos 3 lands at base + 48. There is no bounds check.
	/// </summary>
	internal unsafe static connectorNative* IndexConnectorNativePtr(NativeLayouts.RqAllocatorBox* a, ulong _Pos)
	{
		return (connectorNative*)(*(ulong*)a + _Pos * 16);
	}

	internal unsafe static void ReleaseRp(NativeLayouts.RqAllocatorBox* a)
	{
		onf(a);
	}

	internal unsafe static NativeLayouts.ConnectorValueAllocator* ForwardRqPtr(NativeLayouts.ConnectorValueAllocator* a)
	{
		return a;
	}

	internal unsafe static LatticeAPI.Mesh* GetMeshFromRr(NativeLayouts.MeshPointerBox* a)
	{
		return (LatticeAPI.Mesh*)(*(ulong*)a);
	}

	/// <summary>
	/// wfw runs only on a non-zero Mesh pointer, and ReleaseRsModel applies the same rule to Model
	/// with wfv.
	/// </summary>
	internal unsafe static void ReleaseRrMesh(NativeLayouts.MeshPointerBox* a)
	{
		long num = *(long*)a;
		if (num != 0)
		{
			wfw((LatticeAPI.Mesh*)num);
		}
	}

	internal unsafe static LatticeAPI.Model* GetModelFromRs(NativeLayouts.ModelPointerSlot* a)
	{
		return (LatticeAPI.Model*)(*(ulong*)a);
	}

	internal unsafe static void ReleaseRsModel(NativeLayouts.ModelPointerSlot* a)
	{
		long num = *(long*)a;
		if (num != 0)
		{
			wfv((LatticeAPI.Model*)num);
		}
	}

	/// <summary>
	/// These Index methods all read the base pointer from the first 8 bytes of the holder and add
	/// _Pos times the element size: 8 for ulong and double, 4 for int. None of them check the
	/// position.
	/// </summary>
	internal unsafe static ulong* IndexUlongPtr(NativeLayouts.ContainerRef* a, ulong _Pos)
	{
		return (ulong*)(*(ulong*)a + _Pos * 8);
	}

	internal unsafe static ulong* DerefLcPtr(NativeLayouts.ContainerRef* a)
	{
		return (ulong*)(*(ulong*)a);
	}

	internal unsafe static LatticeEdge* DerefLaPtr(NativeLayouts.LatticeEdgeBuffer* a)
	{
		return (LatticeEdge*)(*(ulong*)a);
	}

	/// <summary>
	/// The Assign methods from here on forward to their own helpers (oku, ole, olg, oll, olv) with
	/// no extra work.
	/// </summary>
	internal unsafe static void AssignEtIterator(NativeLayouts.EtAllocator* a, NativeLayouts.EtElement** _Val)
	{
		oku(a, _Val);
	}

	internal unsafe static double* IndexDoublePtr(NativeLayouts.DoubleAllocatorKl* a, ulong _Pos)
	{
		return (double*)(*(ulong*)a + _Pos * 8);
	}

	internal unsafe static void AssignLvFloat(NativeLayouts.FloatAllocator2* a, float* _Val)
	{
		ole(a, _Val);
	}

	internal unsafe static void AssignLvFloatAlt(NativeLayouts.FloatAllocator2* a, float* _Val)
	{
		olg(a, _Val);
	}

	internal unsafe static int* IndexIntPtr(NativeLayouts.EtElement* a, ulong _Pos)
	{
		return (int*)(*(ulong*)a + _Pos * 4);
	}

	internal unsafe static void AssignEtInt(NativeLayouts.EtElement* a, int* _Val)
	{
		oll(a, _Val);
	}

	internal unsafe static TriangleFace* DerefEsPtr(NativeLayouts.TriangleFaceBuffer* a)
	{
		return (TriangleFace*)(*(ulong*)a);
	}

	internal unsafe static MeshPosition* DerefEpPtr(NativeLayouts.EpHandle* a)
	{
		return (MeshPosition*)(*(ulong*)a);
	}

	internal unsafe static void AssignEpPosition(NativeLayouts.EpHandle* a, MeshPosition* _Val)
	{
		olv(a, _Val);
	}

	internal unsafe static NativeLayouts.RkValue* ForwardRkPtr(NativeLayouts.RkValue* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Returns a and ignores _Al entirely.
	/// </summary>
	internal unsafe static NativeLayouts.RcAllocator* ForwardRxPair(NativeLayouts.RcAllocator* a, NativeLayouts.RcAllocator* _Al)
	{
		return a;
	}

	/// <summary>
	/// Reads the stored box pointer and passes it to ome only if it is non-zero, whereas ReleaseRb
	/// passes the box itself to ome unconditionally.
	/// </summary>
	internal unsafe static void ReleaseRyPtr(NativeLayouts.ry* a)
	{
		ulong num = *(ulong*)a;
		if (num != 0)
		{
			ome((NativeLayouts.RcAllocatorBox*)num);
		}
	}

	internal unsafe static NativeLayouts.RcElement** CastToRcPtrPtr(NativeLayouts.RcAllocatorBox* a)
	{
		return (NativeLayouts.RcElement**)a;
	}

	internal unsafe static NativeLayouts.RcElement** CastToRcPtrPtrAlt(NativeLayouts.RcAllocatorBox* a)
	{
		return (NativeLayouts.RcElement**)a;
	}

	internal unsafe static NativeLayouts.Block24Item120* CastToRz(NativeLayouts.RcAllocatorBox* a)
	{
		return (NativeLayouts.Block24Item120*)a;
	}

	internal unsafe static NativeLayouts.RcAllocator* CastToRx(NativeLayouts.RcAllocatorBox* a)
	{
		return (NativeLayouts.RcAllocator*)a;
	}

	internal unsafe static NativeLayouts.SbHandle* CastToSb(NativeLayouts.Block8Item18* a)
	{
		return (NativeLayouts.SbHandle*)a;
	}

	internal unsafe static RandomPointDistribution* DerefRandomPointDistribution(NativeLayouts.RdHandle* a)
	{
		return (RandomPointDistribution*)(*(ulong*)a);
	}

	internal unsafe static NativeLayouts.SdHandle* CastToSd(NativeLayouts.Block8Item13* a)
	{
		return (NativeLayouts.SdHandle*)a;
	}

	internal unsafe static KDTree* DerefKdTree(NativeLayouts.ReHandle* a)
	{
		return (KDTree*)(*(ulong*)a);
	}

	/// <summary>
	/// The null check lets callers pass an empty slot; the handle argument a is not used.
	/// </summary>
	internal unsafe static void DestroyKdTree(NativeLayouts.SdHandle* a, KDTree* _Ptr)
	{
		if (_Ptr != null)
		{
			ooj(_Ptr, 1u);
		}
	}

	internal unsafe static NativeLayouts.SfHandle* CastToSf(NativeLayouts.Block8Item14* a)
	{
		return (NativeLayouts.SfHandle*)a;
	}

	internal unsafe static KDTree.Node* DerefKdTreeNode(NativeLayouts.RhHandle* a)
	{
		return (KDTree.Node*)(*(ulong*)a);
	}

	/// <summary>
	/// oon runs before delete because it needs the node while it is still allocated. The 56-byte
	/// size passed to delete must match the node's allocation.
	/// </summary>
	internal unsafe static void DestroyKdTreeNode(NativeLayouts.SfHandle* a, KDTree.Node* _Ptr)
	{
		if (_Ptr != null)
		{
			oon(_Ptr);
			delete(_Ptr, 56uL);
		}
	}

	internal unsafe static NativeLayouts.RkValue* GetQyDataPtrAlt(NativeLayouts.QyNode* a)
	{
		return (NativeLayouts.RkValue*)(*(ulong*)a + 16uL);
	}

	/// <summary>
	/// oug receives the head pointer stored in the box while it is still valid, and that head's 24
	/// bytes are freed only afterwards. Reversing the two calls would hand oug freed memory.
	/// </summary>
	internal unsafe static void DestroyRl(NativeLayouts.TaListBox* a)
	{
		oug((NativeLayouts.TaAllocator*)a, *(ulong*)a);
		delete((void*)(*(ulong*)a), 24uL);
	}

	/// <summary>
	/// Copies the list's head pointer into the QwNode and returns it.
	/// </summary>
	internal unsafe static NativeLayouts.QwNode* CopyRlToQw(NativeLayouts.TaListBox* a, NativeLayouts.QwNode* b)
	{
		*(ulong*)b = *(ulong*)a;
		return b;
	}

	/// <summary>
	/// Stores _Parg as the iterator's position; _Pvector is accepted but never read.
	/// </summary>
	internal unsafe static NativeLayouts.Block8Item71* InitQnFromParg(NativeLayouts.Block8Item71* a, connectorNative** _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(ulong*)a = (ulong)((long)_Parg);
		return a;
	}

	/// <summary>
	/// These final casts only relabel the box pointer so its leading pointer field can be reached
	/// through a different static type.
	/// </summary>
	internal unsafe static connectorNative*** CastToConnectorNativeTriplePtr(NativeLayouts.RoAllocatorBox* a)
	{
		return (connectorNative***)a;
	}

	internal unsafe static NativeLayouts.Block24Item101* CastToSh(NativeLayouts.RoAllocatorBox* a)
	{
		return (NativeLayouts.Block24Item101*)a;
	}

	internal unsafe static connectorNative** CastToConnectorNativePtrPtr(NativeLayouts.RqAllocatorBox* a)
	{
		return (connectorNative**)a;
	}

	internal unsafe static LatticeAPI.Mesh** CastToMeshPtrPtr(NativeLayouts.Block8Item15* a)
	{
		return (LatticeAPI.Mesh**)a;
	}
}
