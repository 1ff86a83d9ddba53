/*
 * Low-level helpers for native container blocks, all working through raw pointers the caller
 * supplies and keeping no state of their own. Most members return the same address under a
 * different pointer type, so one block can be viewed as its allocator, its element array or its
 * node buffer. Nothing is checked, so each view depends on the block's actual layout. The
 * allocation functions turn an element count into a saturated byte count: zero gives null, fewer
 * than 4096 bytes go to @new, and anything larger goes to mtw. Several max-size functions return
 * those same count limits. Cursor helpers keep one address in a block's first 8 bytes and set,
 * copy, step or compare it, and the FreeOwnedBuffer family reads that first word and hands any
 * nonzero value to a type-specific release routine.
 */
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using NativeLayouts;
using System.Diagnostics.CodeAnalysis;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// The cast returns the same address typed as an AllocatorBase. No field is read and nothing is
	/// checked, so whatever a caller does through the result depends on the ContainerRef block
	/// starting with the layout that type expects.
	/// </summary>
	internal unsafe static AllocatorBase* AsUInt64Allocator(
			ContainerRef* a)
	{
		return (AllocatorBase*)a;
	}

	/// <summary>
	/// Same address and same target type as AsUInt64Allocator, so either helper yields an identical
	/// pointer.
	/// </summary>
	internal unsafe static AllocatorBase* AsUInt64AllocatorAlt(
			ContainerRef* a)
	{
		return (AllocatorBase*)a;
	}

	/// <summary>
	/// Same reinterpreting pattern for an IntAllocatorBase. A null input comes back as null,
	/// because a pointer cast never dereferences.
	/// </summary>
	internal unsafe static AllocatorBase* AsNodeAllocatorFromInt(
			IntAllocatorBase* a)
	{
		return (AllocatorBase*)a;
	}

	internal unsafe static AllocatorBase* AsNodeAllocatorFromIntAlt(
			IntAllocatorBase* a)
	{
		return (AllocatorBase*)a;
	}

	internal unsafe static void ReleaseRange(
			ContainerRef* a, ulong* _First, ulong* _Last)
	{
	}

	/// <summary>
	/// The result is always a itself, whatever _Al holds.
	/// </summary>
	internal unsafe static EdgeBuffer* SelfAllocator(
			EdgeBuffer* a, EdgeBuffer* _Al)
	{
		return a;
	}

	/// <summary>
	/// Reads the owner's first 8 bytes as an address-sized value. Zero means nothing is owned, so
	/// neb is skipped; any other value goes to neb as is. The later FreeOwnedBuffer variants follow
	/// the same read, test and forward steps, each with a different routine.
	/// </summary>
	internal unsafe static void FreeOwnedBuffer(OwnedBuffer* a)
	{
		// The word is read as a long and reinterpreted bit for bit as ulong, so a stored address
		// with the top bit set keeps its value instead of turning negative.
		ulong data = (ulong)(*(((long*)a)));
		if (data != 0)
		{
			neb(data);
		}
	}

	/// <summary>
	/// Dereferencing the result once yields the buffer's first 8-byte field as a LatticeEdge
	/// pointer. The Alt variant returns the identical address.
	/// </summary>
	internal unsafe static LatticeEdge** AsLatticeEdgePointers(LatticeEdgeBuffer* a)
	{
		return (LatticeEdge**)a;
	}

	internal unsafe static LatticeEdge** AsLatticeEdgePointersAlt(LatticeEdgeBuffer* a)
	{
		return (LatticeEdge**)a;
	}

	/// <summary>
	/// Views the same LatticeEdgeBuffer bytes as an allocator block instead of a pointer slot.
	/// AsEdgeBuffer below gives a third view of the same address.
	/// </summary>
	internal unsafe static Block24Item85* AsEdgeAllocator(LatticeEdgeBuffer* a)
	{
		return (Block24Item85*)a;
	}

	internal unsafe static EdgeBuffer* AsEdgeBuffer(LatticeEdgeBuffer* a)
	{
		return (EdgeBuffer*)a;
	}

	internal unsafe static LatticeVertex** AsLatticeVertexPointers(LatticeVertexBuffer* a)
	{
		return (LatticeVertex**)a;
	}

	/// <summary>
	/// Loads the address stored in the cursor's first 8 bytes and returns it as a double pointer.
	/// The cursor itself does not move.
	/// </summary>
	internal unsafe static double* DoubleFromCursor(DoubleCursor* a)
	{
		return (double*)(*(((long*)a)));
	}

	/// <summary>
	/// Overwrites the first 8 bytes of a with _Parg's address. _Pvector is never stored, so the
	/// resulting iterator holds only the element address. Returning a allows the call to be used
	/// inline.
	/// </summary>
	internal unsafe static Block8Item72* SetDoubleIterator(Block8Item72* a, double* _Parg, _Container_base0* _Pvector)
	{
		*(((long*)a)) = (long)_Parg;
		return a;
	}

	/// <summary>
	/// Same store as SetDoubleIterator, for int elements. IntFromCursor or IntBeginFromCursor on
	/// the same block later reads back exactly _Parg.
	/// </summary>
	internal unsafe static Block8Item74* SetIntIterator(Block8Item74* a, int* _Parg, _Container_base0* _Pvector)
	{
		*(((long*)a)) = (long)_Parg;
		return a;
	}

	/// <summary>
	/// Dereferencing the result once gives the allocator's first field as an EtElement** row
	/// pointer.
	/// </summary>
	internal unsafe static EtElement*** AsRowPointers(EtAllocator* a)
	{
		return (EtElement***)a;
	}

	internal unsafe static EtElement*** AsRowPointersAlt(EtAllocator* a)
	{
		return (EtElement***)a;
	}

	/// <summary>
	/// Views the same EtAllocator address as its allocator block. AsRowAllocatorAlt and
	/// AsRowNodeAllocator further down give further views of that address.
	/// </summary>
	internal unsafe static Block24Item127* AsRowAllocator(EtAllocator* a)
	{
		return (Block24Item127*)a;
	}

	internal unsafe static double** AsDoublePointers(DoubleAllocatorKl* a)
	{
		return (double**)a;
	}

	internal unsafe static double** AsDoublePointersAlt(DoubleAllocatorKl* a)
	{
		return (double**)a;
	}

	internal unsafe static Block24Item103* AsDoubleAllocator(DoubleAllocatorKl* a)
	{
		return (Block24Item103*)a;
	}

	/// <summary>
	/// 2305843009213693951 equals ulong.MaxValue / 8 rounded down, the same threshold
	/// AllocateDoubleBuffer tests before saturating. Any count up to it therefore has an
	/// 8-bytes-per-element size that fits in 64 bits.
	/// </summary>
	internal unsafe static ulong DoubleMaxSize(DoubleAllocatorKl* a)
	{
		return 2305843009213693951UL;
	}

	internal unsafe static float** AsFloatPointers(FloatAllocator2* a)
	{
		return (float**)a;
	}

	internal unsafe static float** AsFloatPointersAlt(FloatAllocator2* a)
	{
		return (float**)a;
	}

	internal unsafe static TriangleVertex** AsTriangleVertexPointers(TriangleVertexBuffer* a)
	{
		return (TriangleVertex**)a;
	}

	internal unsafe static Block24Item130* AsTriangleVertexAllocator(TriangleVertexHolder* a)
	{
		return (Block24Item130*)a;
	}

	internal unsafe static PointerAllocator* AsPointerAllocatorFromHolder(TriangleVertexHolder* a)
	{
		return (PointerAllocator*)a;
	}

	/// <summary>
	/// 768614336404564650 is ulong.MaxValue / 24 rounded down, matching the threshold in
	/// AllocatePointerBuffer. Multiplying it by 24 gives 18446744073709551600, the last multiple of
	/// 24 that fits in a ulong.
	/// </summary>
	internal unsafe static ulong PointerMaxSize(PointerAllocator* A_0)
	{
		return 768614336404564650UL;
	}

	internal unsafe static Block24Item111* AsTriangleEdgeAllocator(FreeHolder* a)
	{
		return (Block24Item111*)a;
	}

	internal unsafe static TriangleEdgeBuffer2* AsTriangleEdgeBuffer(FreeHolder* a)
	{
		return (TriangleEdgeBuffer2*)a;
	}

	internal unsafe static void ReleaseUIntRange(FreeHolder* a)
	{
	}

	internal unsafe static void ReleaseUIntRangeAlt(FreeHolder* a, IteratorAssignHolder* _First, IteratorAssignHolder* _Last)
	{
	}

	/// <summary>
	/// U1 marshalling passes the bool across a native boundary as a single byte. This function
	/// compares the two stored 8-byte addresses, not the values behind them, so two cursors at
	/// different locations that hold equal numbers still count as different.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool UIntCursorNotEqual(IteratorAssignHolder* a, IteratorAssignHolder* _Right)
	{
		return !(*((long*)a) == *((long*)_Right));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool UIntCursorEqual(IteratorAssignHolder* a, IteratorAssignHolder* _Right)
	{
		return *(((long*)a)) == *(((long*)_Right));
	}

	/// <summary>
	/// Adds 16 bytes to the address held in the cursor, so the int is read at a fixed offset inside
	/// whatever the cursor points at. For a stored address 0x1000 the result is 0x1010. The sum is
	/// on raw long values, so no element-size scaling applies.
	/// </summary>
	internal unsafe static int* UIntCursorPointer(IteratorAssignHolder* a)
	{
		return (int*)(*(((long*)a)) + (long)16);
	}

	/// <summary>
	/// Copies only the first word, so b ends up naming the same location as a.
	/// </summary>
	internal unsafe static IteratorAssignHolder* CopyUIntSource(IteratorNode* a, IteratorAssignHolder* b)
	{
		*(((long*)b)) = *(((long*)a));
		return b;
	}

	/// <summary>
	/// Stores the node address into a. _Plist is not kept.
	/// </summary>
	internal unsafe static NodeProxy* SetUIntNodeRef(NodeProxy* a, NodeLinkPointer* _Pnode, NodeListPointer* _Plist)
	{
		*(((long*)a)) = (long)_Pnode;
		return a;
	}

	/// <summary>
	/// Dereferencing the result yields the buffer's first field as a NodeLinkPointer*.
	/// AsNodeListPointer views the same bytes as a NodeListPointer instead.
	/// </summary>
	internal unsafe static NodeLinkPointer** AsNodeLinkPointers(NodeBuffer* a)
	{
		return (NodeLinkPointer**)a;
	}

	internal unsafe static NodeListPointer* AsNodeListPointer(NodeBuffer* a)
	{
		return (NodeListPointer*)a;
	}

	internal unsafe static NodeListPointer* AsNodeListPointerAlt(NodeBuffer* a)
	{
		return (NodeListPointer*)a;
	}

	internal unsafe static NodeAllocatorBase2* AsNodeAllocatorBase(NodeBuffer* a)
	{
		return (NodeAllocatorBase2*)a;
	}

	internal unsafe static Block24Item131* AsIntAllocatorAlt(IntAllocatorBase* a)
	{
		return (Block24Item131*)a;
	}

	internal unsafe static Block24Item131* AsIntAllocator(IntAllocatorBase* a)
	{
		return (Block24Item131*)a;
	}

	internal unsafe static float* AsFloatPointer(FloatCursor* a)
	{
		return (float*)a;
	}

	/// <summary>
	/// Compares the two pointed-to ints, not the pointers, and the table argument plays no part.
	/// Equal keys stored at different locations therefore report false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IntCursorNotEqual(HashTableBase* a, int* _Keyval1, int* _Keyval2)
	{
		return !(*_Keyval1 == *_Keyval2);
	}

	/// <summary>
	/// Scales _Pos by 4 bytes and adds the base address stored in a's first word, giving element
	/// _Pos of a uint array. For example, base 0x2000 and _Pos 3 give 0x200C. Nothing checks _Pos
	/// against the container's length.
	/// </summary>
	internal unsafe static uint* UIntOffsetPointer(DestroyTarget* a, ulong _Pos)
	{
		return (uint*)((long)_Pos * 4 + *(((long*)a)));
	}

	/// <summary>
	/// Copies a's base address into the cursor b. The cursor therefore starts at element 0, the
	/// same address UIntBegin returns.
	/// </summary>
	internal unsafe static Block8Item80* CopyUIntCursor(DestroyTarget* a, Block8Item80* b)
	{
		*(((long*)b)) = *(((long*)a));
		return b;
	}

	internal unsafe static uint* UIntBegin(DestroyTarget* a)
	{
		return (uint*)(*(((long*)a)));
	}

	/// <summary>
	/// Hands the whole target to nkp. FreeOwnedBufferD reaches the same routine with an address it
	/// reads from an owner.
	/// </summary>
	internal unsafe static void ReleaseUIntContainer(DestroyTarget* a)
	{
		nkp(a);
	}

	/// <summary>
	/// Rounds up to whole 32-bit words. C# binds + tighter than &gt;&gt;, so this is (_Count + 31)
	/// / 32: 0→0, 1→1, 32→1, 33→2. In an unchecked context, a count above ulong.MaxValue − 31 wraps
	/// and gives a small result; ulong.MaxValue itself gives 0.
	/// </summary>
	internal unsafe static ulong BitmapWordCount(ulong _Count)
	{
		return _Count + 31UL >> 5;
	}

	internal unsafe static Block24Item93* AsTriangleIndexAllocatorFromHolder(TriangleIndexContainer* a)
	{
		return (Block24Item93*)a;
	}

	internal unsafe static Block24Item93* AsTriangleIndexAllocator(TriangleIndexContainer* a)
	{
		return (Block24Item93*)a;
	}

	/// <summary>
	/// Same first-word store as the other Set*Iterator helpers, for TriangleEdgeStructWithIndex
	/// elements. The container argument is not kept.
	/// </summary>
	internal unsafe static Block8Item45* SetTriangleEdgeIterator(Block8Item45* a, TriangleEdgeStructWithIndex* _Parg, _Container_base0* _Pvector)
	{
		*(((long*)a)) = (long)_Parg;
		return a;
	}

	internal unsafe static void ReleaseTriangleEdgeContainer(EdgeWithIndexBuffer* a)
	{
	}

	internal unsafe static void ReleaseTriangleEdgeRange(EdgeWithIndexBuffer* a, TriangleEdgeStructWithIndex* _First, TriangleEdgeStructWithIndex* _Last)
	{
	}
	internal unsafe static Block24Item93* AsTriangleIndexAllocatorAlt(EdgeWithIndexBuffer* a)
	{
		return (Block24Item93*)a;
	}

	/// <summary>
	/// Views the edge buffer as a NodeAllocatorBase. ValueInitTriangleEdges applies the same cast
	/// before handing the allocator to nxk.
	/// </summary>
	internal unsafe static NodeAllocatorBase* AsTriangleEdgeAllocator2(EdgeWithIndexBuffer* a)
	{
		return (NodeAllocatorBase*)a;
	}
	internal unsafe static MeshVectorAllocator* AsMeshVectorAllocator(MeshVectorBuffer* a)
	{
		return (MeshVectorAllocator*)a;
	}

	internal unsafe static Block24Item88* AsVertexNodeAllocator(MeshVectorBuffer* a)
	{
		return (Block24Item88*)a;
	}

	internal unsafe static void ReleaseMeshVectorContainer(MeshVectorBuffer* a)
	{
	}

	internal unsafe static void ReleaseMeshVectorRange(MeshVectorBuffer* a, MeshVector* _First, MeshVector* _Last)
	{
	}

	internal unsafe static Block24Item127* AsRowAllocatorFromHolderAlt(NmHolder* a)
	{
		return (Block24Item127*)a;
	}

	internal unsafe static Block24Item127* AsRowAllocatorFromHolder(NmHolder* a)
	{
		return (Block24Item127*)a;
	}

	internal unsafe static ContainerRef** AsRowPointerBuffer(LatticeEdgeListContainer* a)
	{
		return (ContainerRef**)a;
	}

	internal unsafe static ContainerRef** AsRowPointerBufferAlt(LatticeEdgeListContainer* a)
	{
		return (ContainerRef**)a;
	}

	internal unsafe static Block24Item130* AsTriangleVertexAllocatorFromLattice(LatticeEdgeListContainer* a)
	{
		return (Block24Item130*)a;
	}

	internal unsafe static PointerAllocator* AsPointerAllocatorFromLattice(LatticeEdgeListContainer* a)
	{
		return (PointerAllocator*)a;
	}

	internal unsafe static void ReleaseLatticeEdgeList(LatticeEdgeListContainer* a)
	{
	}

	/// <summary>
	/// Forwards to npr with the container reinterpreted as its PointerAllocator. npr's return value
	/// is dropped here, whereas CopyLatticeEdgeRangeToPointer returns it.
	/// </summary>
	internal unsafe static void CopyLatticeEdgeRange(LatticeEdgeListContainer* a, ContainerRef* _First, ContainerRef* _Last, ContainerRef* _Dest)
	{
		npr(_First, _Last, _Dest, (PointerAllocator*)a);
	}

	/// <summary>
	/// Turns an element count into a byte count at 24 bytes per element, then picks an allocation
	/// path by size. A zero count returns null without calling either routine.
	/// </summary>
	internal unsafe static ContainerRef* AllocatePointerBuffer(PointerAllocator* a, ulong _Count)
	{
		// The product can wrap for huge counts; the check below replaces it, so an oversize
		// request asks for ulong.MaxValue bytes instead of a small wrapped amount. For example,
		// _Count 10 gives 240 bytes.
		ulong v1 = _Count * 24UL;
		// 768614336404564650 is the largest count whose 24-byte product still fits in a ulong. One
		// more element would wrap.
		if (_Count > 768614336404564650UL)
		{
			v1 = ulong.MaxValue;
		}

		void* v7;
		// Requests below 4096 bytes go to @new, such as 10 elements at 240 bytes. Requests of 4096
		// bytes and up go to mtw, such as 200 elements at 4800 bytes.
		if (v1 < 4096UL)
		{
			// Zero bytes yields null with no allocation, so callers receive null for an empty
			// buffer.
			v7 = v1 != 0UL ? @new(v1) : null;
		}
		else
		{
			v7 = mtw(v1);
		}

		return (ContainerRef*)v7;
	}

	internal unsafe static Block24Item131* AsIntAllocatorFromPointer(ContainerRef* a)
	{
		return (Block24Item131*)a;
	}

	internal unsafe static void ReleasePointerBuffer(ContainerRef* a)
	{
	}

	internal unsafe static void ReleasePointerRange(ContainerRef* a, ulong* _First, ulong* _Last)
	{
	}

	internal unsafe static ulong* AllocateUInt64Buffer(AllocatorBase* a, ulong _Count)
	{
		ulong v1 = _Count * 8UL;
		if (_Count > 2305843009213693951UL)
		{
			v1 = ulong.MaxValue;
		}

		void* v7;
		if (v1 < 4096UL)
		{
			v7 = v1 != 0UL ? @new(v1) : null;
		}
		else
		{
			v7 = mtw(v1);
		}

		return (ulong*)v7;
	}

	internal unsafe static Block24Item85* AsEdgeAllocatorFromHolder(EdgeNodeHolder* a)
	{
		return (Block24Item85*)a;
	}

	internal unsafe static Block24Item85* AsEdgeAllocatorFromNode(EdgeNodeHolder* a)
	{
		return (Block24Item85*)a;
	}

	internal unsafe static EdgeBuffer* AsEdgeBufferFromHolder(EdgeNodeHolder* a)
	{
		return (EdgeBuffer*)a;
	}

	internal unsafe static EdgeBuffer* AsEdgeBufferFromNode(EdgeNodeHolder* a)
	{
		return (EdgeBuffer*)a;
	}

	internal unsafe static Block24Item85* AsEdgeAllocatorFromLattice(LatticeEdgeBuffer* a)
	{
		return (Block24Item85*)a;
	}

	internal unsafe static EdgeBuffer* AsEdgeBufferFromLattice(LatticeEdgeBuffer* a)
	{
		return (EdgeBuffer*)a;
	}

	internal unsafe static void ReleaseLatticeEdgeContainer(LatticeEdgeBuffer* a)
	{
	}

	internal unsafe static void ReleaseLatticeEdgeRange(LatticeEdgeBuffer* a, LatticeEdge* _First, LatticeEdge* _Last)
	{
	}

	/// <summary>
	/// Same size logic as AllocateUInt64Buffer, 8 bytes per count, with the same raw block returned
	/// typed as LatticeEdge*. A zero count again returns null.
	/// </summary>
	internal unsafe static LatticeEdge* AllocateEdgeBuffer(EdgeBuffer* a, ulong _Count)
	{
		ulong v1 = _Count * 8UL;
		if (_Count > 2305843009213693951UL)
		{
			v1 = ulong.MaxValue;
		}

		void* v7;
		if (v1 < 4096UL)
		{
			v7 = v1 != 0UL ? @new(v1) : null;
		}
		else
		{
			v7 = mtw(v1);
		}

		return (LatticeEdge*)v7;
	}

	internal unsafe static Block24Item86* AsVertexBufferFromVertex(LatticeVertexBuffer* a)
	{
		return (Block24Item86*)a;
	}

	internal unsafe static TraitsHolder* AsVertexAllocator(LatticeVertexBuffer* a)
	{
		return (TraitsHolder*)a;
	}

	internal unsafe static void ReleaseVertexContainer(LatticeVertexBuffer* a)
	{
	}

	internal unsafe static void ReleaseVertexRange(LatticeVertexBuffer* a, LatticeVertex* _First, LatticeVertex* _Last)
	{
	}

	internal unsafe static Block24Item103* AsDoubleAllocatorFromHolderAlt(DoubleHolder* a)
	{
		return (Block24Item103*)a;
	}

	internal unsafe static Block24Item103* AsDoubleAllocatorFromHolder(DoubleHolder* a)
	{
		return (Block24Item103*)a;
	}

	internal unsafe static DoubleAllocator* AsDoubleBufferFromHolder(DoubleHolder* a)
	{
		return (DoubleAllocator*)a;
	}

	internal unsafe static DoubleAllocator* AsDoubleBufferFromHolderAlt(DoubleHolder* a)
	{
		return (DoubleAllocator*)a;
	}

	/// <summary>
	/// Same first-word store as the other setters, here for a double buffer. _Pvector is not
	/// stored.
	/// </summary>
	internal unsafe static Block8Item52* SetDoublePointerBuffer(Block8Item52* a, double* _Parg, _Container_base0* _Pvector)
	{
		*(((long*)a)) = (long)_Parg;
		return a;
	}

	internal unsafe static ulong DoubleContainerMaxSize(DoubleAllocator* A_0)
	{
		return 2305843009213693951UL;
	}

	/// <summary>
	/// Returns long.MaxValue widened to ulong, 9223372036854775807. Unlike the other limits, it is
	/// not derived from an element size.
	/// </summary>
	internal unsafe static ulong LongMaxSize(ProxyBase* a)
	{
		return 9223372036854775807UL;
	}

	internal unsafe static Block8Item54* SetIntCursor(Block8Item54* a, int* _Parg, _Container_base0* _Pvector)
	{
		*(((long*)a)) = (long)_Parg;
		return a;
	}

	internal unsafe static Block24Item127* AsRowAllocatorAlt(EtAllocator* a)
	{
		return (Block24Item127*)a;
	}

	internal unsafe static EtAllocatorNs* AsRowNodeAllocator(EtAllocator* a)
	{
		return (EtAllocatorNs*)a;
	}

	internal unsafe static void ReleaseRowContainer(EtAllocator* a)
	{
	}

	internal unsafe static void ReleaseRowRange(EtAllocator* a, EtElement** _First, EtElement** _Last)
	{
	}

	internal unsafe static Block24Item103* AsDoubleAllocatorAlt(DoubleAllocatorKl* a)
	{
		return (Block24Item103*)a;
	}

	internal unsafe static DoubleAllocator* AsDoubleBuffer(DoubleAllocatorKl* a)
	{
		return (DoubleAllocator*)a;
	}

	internal unsafe static DoubleAllocator* AsDoubleBufferAlt(DoubleAllocatorKl* a)
	{
		return (DoubleAllocator*)a;
	}

	internal unsafe static void ReleaseDoubleContainer(DoubleAllocatorKl* a)
	{
	}

	internal unsafe static void ReleaseDoubleRange(DoubleAllocatorKl* a, double* _First, double* _Last)
	{
	}

	/// <summary>
	/// Forwards to npt with the allocator viewed as a DoubleAllocator. Nothing is returned to the
	/// caller.
	/// </summary>
	internal unsafe static void CopyDoubleRange(DoubleAllocatorKl* a, double* _First, double* _Last, double* _Dest)
	{
		npt(_First, _Last, _Dest, (DoubleAllocator*)a);
	}

	internal unsafe static double* AllocateDoubleBuffer(DoubleAllocator* a, ulong _Count)
	{
		ulong v1 = _Count * 8UL;
		if (_Count > 2305843009213693951UL)
		{
			v1 = ulong.MaxValue;
		}

		void* v7;
		if (v1 < 4096UL)
		{
			v7 = v1 != 0UL ? @new(v1) : null;
		}
		else
		{
			v7 = mtw(v1);
		}

		return (double*)v7;
	}

	internal unsafe static Block24Item106* AsFloatPointerBuffer(FloatAllocator2* a)
	{
		return (Block24Item106*)a;
	}

	internal unsafe static Block24Item106* AsFloatPointerBufferAlt(FloatAllocator2* a)
	{
		return (Block24Item106*)a;
	}

	internal unsafe static FloatBuffer* AsFloatBuffer(FloatAllocator2* a)
	{
		return (FloatBuffer*)a;
	}

	internal unsafe static void ReleaseFloatContainer(FloatAllocator2* a)
	{
	}

	internal unsafe static void ReleaseFloatRange(FloatAllocator2* a, float* _First, float* _Last)
	{
	}

	internal unsafe static IteratorTag* AsTriangleEdgeNodeBuffer(TriangleEdgeBuffer* a)
	{
		return (IteratorTag*)a;
	}

	internal unsafe static void ReleaseTriangleEdgeHolder(TriangleEdgeBuffer* a)
	{
	}

	internal unsafe static void ReleaseTriangleEdgeHolderRange(TriangleEdgeBuffer* a, TriangleEdge* _First, TriangleEdge* _Last)
	{
	}

	internal unsafe static Block24Item95* AsTriangleVertexNodeBuffer(TriangleVertexBuffer* a)
	{
		return (Block24Item95*)a;
	}

	internal unsafe static SizeTag* AsTriangleVertexNodeAllocator(TriangleVertexBuffer* a)
	{
		return (SizeTag*)a;
	}

	internal unsafe static void ReleaseTriangleVertexNodeContainer(TriangleVertexBuffer* a)
	{
	}

	internal unsafe static void ReleaseTriangleVertexNodeRange(TriangleVertexBuffer* a, TriangleVertex* _First, TriangleVertex* _Last)
	{
	}

	internal unsafe static Block24Item130* AsTriangleVertexAllocatorFromHolder(TriangleVertexHolder* a)
	{
		return (Block24Item130*)a;
	}

	internal unsafe static PointerAllocator* AsPointerAllocatorFromTriangle(TriangleVertexHolder* a)
	{
		return (PointerAllocator*)a;
	}

	internal unsafe static Block24Item88* AsVertexNodeAllocatorFromHolder(VertexNodeHolder* a)
	{
		return (Block24Item88*)a;
	}

	internal unsafe static MeshVectorAllocator* AsMeshVectorAllocatorFromHolder(VertexNodeHolder* a)
	{
		return (MeshVectorAllocator*)a;
	}

	internal unsafe static Block24Item106* AsFloatPointerBufferFromHolder(FloatNodeHolder* a)
	{
		return (Block24Item106*)a;
	}

	internal unsafe static Block24Item106* AsFloatPointerBufferFromHolderAlt(FloatNodeHolder* a)
	{
		return (Block24Item106*)a;
	}

	internal unsafe static FloatBuffer* AsFloatBufferFromHolder(FloatNodeHolder* a)
	{
		return (FloatBuffer*)a;
	}

	internal unsafe static Block24Item111* AsUIntAllocatorFromHolder(TriangleVertexNodeHolder* a)
	{
		return (Block24Item111*)a;
	}

	internal unsafe static TriangleEdgeBuffer2* AsUIntAllocatorFromHolderAlt(TriangleVertexNodeHolder* a)
	{
		return (TriangleEdgeBuffer2*)a;
	}

	/// <summary>
	/// Returns the address of the _Pos-th 8-byte slot after the base held in a's first word; base
	/// 0x3000 and _Pos 2 give 0x3010. The result points at the slot itself, not at a value loaded
	/// from it.
	/// </summary>
	internal unsafe static IteratorAssignHolder* UIntSourceAt(FreeHolder* a, ulong _Pos)
	{
		return (IteratorAssignHolder*)((long)_Pos * 8 + *(((long*)a)));
	}

	internal unsafe static NodeListPointer* AsNodeListPointerFromHolder(NodeListHolder* a)
	{
		return (NodeListPointer*)a;
	}

	internal unsafe static NodeListPointer* AsNodeListPointerFromHolderAlt(NodeListHolder* a)
	{
		return (NodeListPointer*)a;
	}

	internal unsafe static NodeAllocatorBase2* AsNodeAllocatorFromHolder(NodeListHolder* a)
	{
		return (NodeAllocatorBase2*)a;
	}

	internal unsafe static IteratorAssignHolder* SetUIntNodeRefFromHolder(IteratorAssignHolder* a, NodeLinkPointer* _Pnode, NodeListPointer* _Plist)
	{
		*(((long*)a)) = (long)_Pnode;
		return a;
	}

	internal unsafe static IteratorNode* SetNodeRefFromHolder(IteratorNode* a, NodeLinkPointer* _Pnode, NodeListPointer* _Plist)
	{
		*(((long*)a)) = (long)_Pnode;
		return a;
	}

	internal unsafe static void ReleaseNodeListHolder(NodeBuffer* a, NodeLinkPointer* _Ptr)
	{
	}

	/// <summary>
	/// Writes _Where into b, not a; a is left unmodified.
	/// </summary>
	internal unsafe static NodeProxy* SetNodeRefAt(NodeBuffer* a, NodeProxy* b, NodeLinkPointer* _Where)
	{
		*(((long*)b)) = (long)_Where;
		return b;
	}

	/// <summary>
	/// Copies a's first word into b and returns b.
	/// </summary>
	internal unsafe static NodeRefBuffer* CopyNodeRefSource(NodeBuffer* a, NodeRefBuffer* b)
	{
		*(((long*)b)) = *(((long*)a));
		return b;
	}

	internal unsafe static float* AsFloatPointerFromIntHolder(HashTableBase* a)
	{
		return (float*)a;
	}

	internal unsafe static FloatAllocator* AsFloatAllocatorFromIntHolder(HashTableBase* a)
	{
		return (FloatAllocator*)a;
	}

	internal unsafe static FloatAllocatorBase* AsFloatAllocatorBaseFromIntHolder(HashTableBase* a)
	{
		return (FloatAllocatorBase*)a;
	}

	/// <summary>
	/// Moves the stored address by _Off uint elements of 4 bytes each. A negative _Off moves
	/// backward; _Off −2 subtracts 8 bytes. No range check is made.
	/// </summary>
	internal unsafe static Block8Item80* OffsetUIntCursor(Block8Item80* a, long _Off)
	{
		*(((long*)a)) = *(((long*)a)) + _Off * 4;
		return a;
	}

	internal unsafe static Block8Item80* SetUIntIterator(Block8Item80* a, uint* _Parg, _Container_base0* _Pvector)
	{
		*(((long*)a)) = (long)_Parg;
		return a;
	}

	internal unsafe static uint** AsUIntPointers(DestroyTarget* a)
	{
		return (uint**)a;
	}

	internal unsafe static uint** AsUIntPointersAlt(DestroyTarget* a)
	{
		return (uint**)a;
	}

	internal unsafe static Block24Item132* AsUIntPointerBuffer(DestroyTarget* a)
	{
		return (Block24Item132*)a;
	}

	internal unsafe static void ReleaseUIntPointerBuffer(DestroyTarget* a, uint* _First, uint* _Last)
	{
	}

	internal unsafe static void ReleaseUIntPointerRange(DestroyTarget* a, uint* _First, uint* _Last)
	{
	}

	/// <summary>
	/// 4611686018427387903 is ulong.MaxValue / 4 rounded down, consistent with the 4-byte stride
	/// that UIntOffsetPointer and OffsetUIntCursor use.
	/// </summary>
	internal unsafe static ulong UIntPointerMaxSize(DestroyTarget* a)
	{
		return 4611686018427387903UL;
	}

	internal unsafe static NodeAllocatorBase* AsTriangleEdgeAllocatorFromHolder(TriangleIndexContainer* a)
	{
		return (NodeAllocatorBase*)a;
	}

	internal unsafe static EtAllocatorNs* AsRowNodeAllocatorFromHolder(NmHolder* a)
	{
		return (EtAllocatorNs*)a;
	}

	/// <summary>
	/// Same forward to npr as CopyLatticeEdgeRange. The tag value has no influence on the call.
	/// </summary>
	internal unsafe static void CopyLatticeEdgeRangeWithTag(LatticeEdgeListContainer* a, ContainerRef* _First, ContainerRef* _Last, ContainerRef* _Dest, AllocTag __unnamed003)
	{
		npr(_First, _Last, _Dest, (PointerAllocator*)a);
	}

	internal unsafe static Block24Item86* AsVertexNodeBufferFromContainer(OdHolder* a)
	{
		return (Block24Item86*)a;
	}

	internal unsafe static TraitsHolder* AsVertexAllocatorFromContainer(OdHolder* a)
	{
		return (TraitsHolder*)a;
	}

	internal unsafe static Block24Item95* AsTriangleVertexNodeBufferFromHolder(TriangleVertexHolderAlt* a)
	{
		return (Block24Item95*)a;
	}

	internal unsafe static SizeTag* AsTriangleVertexNodeAllocatorFromHolder(TriangleVertexHolderAlt* a)
	{
		return (SizeTag*)a;
	}

	internal unsafe static IteratorTag* AsTriangleEdgeNodeBufferFromHolder(EdgeBufferView* a)
	{
		return (IteratorTag*)a;
	}

	/// <summary>
	/// Compares the ints behind the pointers, not the addresses. The allocator argument is not
	/// read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IntEqualTag(FloatAllocator* a, int* _Left, int* _Right)
	{
		return *_Left == *_Right;
	}

	internal unsafe static void CopyDoubleRangeWithTag(DoubleAllocatorKl* a, double* _First, double* _Last, double* _Dest, AllocTag __unnamed003)
	{
		npt(_First, _Last, _Dest, (DoubleAllocator*)a);
	}

	internal unsafe static IteratorAssignHolder** AsUIntCursorPointers(FreeHolder* a)
	{
		return (IteratorAssignHolder**)a;
	}

	internal unsafe static NodeRefBuffer* SetNodeRefFromTag(NodeRefBuffer* a, NodeLinkPointer* _Pnode, NodeListPointer* _Plist)
	{
		*(((long*)a)) = (long)_Pnode;
		return a;
	}

	internal unsafe static NodeLinkPointer* AllocateNodeLinkBuffer(NodeAllocatorBase2* a, ulong _Count)
	{
		ulong v1 = _Count * 24UL;
		if (_Count > 768614336404564650UL)
		{
			v1 = ulong.MaxValue;
		}

		void* v7;
		if (v1 < 4096UL)
		{
			v7 = v1 != 0UL ? @new(v1) : null;
		}
		else
		{
			v7 = mtw(v1);
		}

		return (NodeLinkPointer*)v7;
	}

	internal unsafe static FloatNodeBuffer* AsFloatNodeBuffer(FloatNodeContainer* a)
	{
		return (FloatNodeBuffer*)a;
	}

	internal unsafe static FloatNodeBuffer* AsFloatNodeBufferAlt(FloatNodeContainer* a)
	{
		return (FloatNodeBuffer*)a;
	}

	internal unsafe static FloatAllocatorBase* AsFloatNodeAllocator(FloatNodeContainer* a)
	{
		return (FloatAllocatorBase*)a;
	}

	internal unsafe static float* AsFloatPointerFromFloatHolder(FloatNodeBuffer* a)
	{
		return (float*)a;
	}

	internal unsafe static FloatAllocator* AsFloatAllocatorFromFloatHolder(FloatNodeBuffer* a)
	{
		return (FloatAllocator*)a;
	}

	internal unsafe static Block24Item132* AsUIntPointerBufferFromHolder(UIntHolder* a)
	{
		return (Block24Item132*)a;
	}

	/// <summary>
	/// Same 4-byte-stride step as OffsetUIntCursor, for a separate cursor type.
	/// </summary>
	internal unsafe static Block8Item60* OffsetUIntOffsetCursor(Block8Item60* a, long _Off)
	{
		*(((long*)a)) = *(((long*)a)) + _Off * 4;
		return a;
	}

	internal unsafe static Block8Item60* SetUIntOffsetIterator(Block8Item60* a, uint* _Parg, _Container_base0* _Pvector)
	{
		*(((long*)a)) = (long)_Parg;
		return a;
	}

	internal unsafe static ulong UIntMaxSizeTag(UIntAllocatorBase* A_0)
	{
		return 4611686018427387903UL;
	}

	internal unsafe static Block24Item132* AsUIntPointerBufferAlt(DestroyTarget* a)
	{
		return (Block24Item132*)a;
	}

	internal unsafe static UIntAllocatorBase* AsUIntNodeAllocator(DestroyTarget* a)
	{
		return (UIntAllocatorBase*)a;
	}

	internal unsafe static UIntAllocatorBase* AsUIntNodeAllocatorAlt(DestroyTarget* a)
	{
		return (UIntAllocatorBase*)a;
	}

	internal unsafe static Block24Item132* AsUIntPointerBufferFromOffset(UIntHolder* a)
	{
		return (Block24Item132*)a;
	}

	internal unsafe static void ReleaseUIntHolder(DestroyTarget* a)
	{
	}

	internal unsafe static UIntAllocatorBase* AsUIntAllocatorFromOffset(UIntHolder* a)
	{
		return (UIntAllocatorBase*)a;
	}

	internal unsafe static UIntAllocatorBase* AsUIntAllocatorFromOffsetAlt(UIntHolder* a)
	{
		return (UIntAllocatorBase*)a;
	}

	internal unsafe static void ReleaseUIntOffsetCursor(Block8Item60* a, long _Off)
	{
	}

	/// <summary>
	/// Swaps through a temporary, so passing the same pointer twice leaves the value unchanged.
	/// </summary>
	internal unsafe static void SwapInts(int* _Left, int* _Right)
	{
		int num = *_Left;
		*_Left = *_Right;
		*_Right = num;
	}

	/// <summary>
	/// Returns _Right only when its value is strictly smaller. Ties return _Left (2.0 against 2.0
	/// yields _Left), and so does any comparison involving NaN.
	/// </summary>
	internal unsafe static float* MinFloatPointer(float* _Left, float* _Right)
	{
		return (float)(*_Right) < (float)(*_Left) ? _Right : _Left;
	}

	/// <summary>
	/// Returns _Right only when _Left is strictly smaller; ties and NaN comparisons return _Left.
	/// For equal values, MinFloatPointer and MaxFloatPointer therefore both pick _Left.
	/// </summary>
	internal unsafe static float* MaxFloatPointer(float* _Left, float* _Right)
	{
		return (float)(*_Left) < (float)(*_Right) ? _Right : _Left;
	}

	/// <summary>
	/// Passes a default _Not_a_node_tag to nze along with the cursor, output block and value. It
	/// then returns b, the same output block given to nze.
	/// </summary>
	internal unsafe static NodeTagResult* BuildNodeTagResult(FloatCursor* a, NodeTagResult* b, int* _Val)
	{
		_Not_a_node_tag c = default(_Not_a_node_tag);
		nze(a, b, _Val, c);
		return b;
	}

	internal unsafe static int* IntFromCursor(Block8Item74* _It)
	{
		return (int*)(*(((long*)_It)));
	}

	/// <summary>
	/// The Identity* helpers return their argument unchanged, so null passes through as null.
	/// </summary>
	internal unsafe static ContainerRef* IdentityPointerBuffer(ContainerRef* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Block24Item93* IdentityTriangleIndex(Block24Item93* _Val)
	{
		return _Val;
	}

	internal unsafe static ContainerRef* IdentityPointerBufferAlt(ContainerRef* _Arg)
	{
		return _Arg;
	}

	internal unsafe static ContainerRef* IdentityPointer(ContainerRef* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Delegates to xzu with the destination and source. The allocator argument is not passed on.
	/// </summary>
	internal unsafe static void ConstructPointerBuffer(PointerAllocator* _0, ContainerRef* _Ptr, ContainerRef* a)
	{
		xzu(_Ptr, a);
	}

	internal unsafe static ulong* IdentityUInt64Pointer(ulong* _Arg)
	{
		return _Arg;
	}

	internal unsafe static ulong* IdentityUInt64PointerAlt(ulong* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Copies one 8-byte value from a into _Ptr. Nothing is allocated, and the allocator argument
	/// is not passed on.
	/// </summary>
	internal unsafe static void ConstructUInt64Buffer(AllocatorBase* _0, ulong* _Ptr, ulong* a)
	{
		*(((long*)_Ptr)) = *(((long*)a));
	}

	/// <summary>
	/// Forwards to nvk with the container viewed as its AllocatorBase and returns nvk's result
	/// unchanged.
	/// </summary>
	internal unsafe static ulong* CopyUInt64Range(ContainerRef* a, ulong* _First, ulong* _Last, ulong* _Dest)
	{
		return nvk(_First, _Last, _Dest, (AllocatorBase*)a);
	}

	internal unsafe static LatticeEdge* IdentityLatticeEdgePointer(LatticeEdge* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Forwards to nvo with the buffer viewed as an EdgeBuffer and returns its result.
	/// </summary>
	internal unsafe static LatticeEdge* CopyLatticeEdgeRangeFromAllocator(LatticeEdgeBuffer* a, LatticeEdge* _First, LatticeEdge* _Last, LatticeEdge* _Dest)
	{
		return nvo(_First, _Last, _Dest, (EdgeBuffer*)a);
	}

	internal unsafe static Block24Item103* IdentityDoubleAllocator(Block24Item103* _Val)
	{
		return _Val;
	}

	internal unsafe static double* IdentityDoublePointer(double* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static float* IdentityFloatPointer(float* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static Block24Item108* IdentityVectorHandle(Block24Item108* _Val)
	{
		return _Val;
	}

	internal unsafe static int* IdentityIntPointer2(int* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static TriangleEdge* IdentityTriangleEdgePointer(TriangleEdge* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static TriangleVertex* IdentityTriangleVertexPointer(TriangleVertex* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static TriangleFace* IdentityTriangleFacePointer(TriangleFace* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static MeshPosition* IdentityMeshPositionPointer(MeshPosition* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Hands the node to Module1.delete with a fixed size of 24 bytes, the same per-element stride
	/// AllocateNodeLinkBuffer multiplies by. FreeNodeBufferB makes the same call.
	/// </summary>
	internal unsafe static void FreeNodeBufferA(NodeAllocatorBase2* _Al, NodeLinkPointer* _Ptr)
	{
		void* data = unchecked((void*)_Ptr);
		ulong num = 24UL;
		Module1.delete((void*)data, 24UL);
	}

	internal unsafe static void FreeNodeBufferB(NodeAllocatorBase2* _Al, NodeLinkPointer* _Ptr)
	{
		void* data = unchecked((void*)_Ptr);
		ulong num = 24UL;
		Module1.delete((void*)data, 24UL);
	}

	internal unsafe static NodeListPointer* IdentityNodeListPointer(NodeListPointer* _Val)
	{
		return _Val;
	}

	internal unsafe static TriangleEdgeBuffer2* IdentityVectorAllocator(TriangleEdgeBuffer2* a, IntAllocator* A_0)
	{
		return a;
	}

	/// <summary>
	/// Writes the float at _Val2_2 into a's first 4 bytes and returns a. No other argument affects
	/// what is stored.
	/// </summary>
	internal unsafe static FloatNodeContainer* ConstructFloatNode(FloatNodeContainer* a, _One_then_variadic_args_t __unnamed000, FloatAllocatorBase* _Val1, _One_then_variadic_args_t* _Val2_0, FloatAllocator* _Val2_1, float* _Val2_2)
	{
		_One_then_variadic_args_t obj = *_Val2_0;
		*(((float*)a)) = *_Val2_2;
		return a;
	}

	internal unsafe static UIntAllocatorBase* IdentityNodeRefAllocator(UIntAllocatorBase* a, AllocatorHolder* A_0)
	{
		return a;
	}

	internal unsafe static void ReleaseUIntRangeWithAllocator(IteratorAssignHolder* _First, IteratorAssignHolder* _Last, TriangleEdgeBuffer2* _Al)
	{
	}

	internal unsafe static Block24Item132* IdentityPointerBufferUnused(Block24Item132* _Val)
	{
		return _Val;
	}

	internal unsafe static uint* IdentityUIntPointer(uint* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void ReleaseTriangleEdgeRangeWithAllocator(TriangleEdgeStructWithIndex* _First, TriangleEdgeStructWithIndex* _Last, NodeAllocatorBase* _Al)
	{
	}

	internal unsafe static void ReleaseMeshVectorRangeWithAllocator(MeshVector* _First, MeshVector* _Last, MeshVectorAllocator* _Al)
	{
	}

	/// <summary>
	/// Standalone form of the saturating size used by the 24-byte allocators. Counts up to
	/// 768614336404564650 return count × 24 (3 → 72); larger counts return ulong.MaxValue. The
	/// comparison is &gt;=, so the threshold itself still yields its exact product,
	/// 18446744073709551600.
	/// </summary>
	internal unsafe static ulong ByteCountFor24(ulong _Count)
	{
		ulong byteCount = _Count * 24UL;
		ulong result;
		if (768614336404564650UL >= _Count)
		{
			result = byteCount;
		}
		else
		{
			result = ulong.MaxValue;
		}

		return result;
	}

	internal unsafe static void ReleaseUInt64RangeWithAllocator(ulong* _First, ulong* _Last, AllocatorBase* _Al)
	{
	}

	/// <summary>
	/// Same calculation with 8-byte elements: 3 → 24. The limit 2305843009213693951 gives
	/// 18446744073709551608, and anything above it returns ulong.MaxValue.
	/// </summary>
	internal unsafe static ulong ByteCountFor8(ulong _Count)
	{
		ulong byteCount = _Count * 8UL;
		ulong result;
		if (2305843009213693951UL >= _Count)
		{
			result = byteCount;
		}
		else
		{
			result = ulong.MaxValue;
		}

		return result;
	}

	internal unsafe static void ReleaseLatticeEdgeRangeWithAllocator(LatticeEdge* _First, LatticeEdge* _Last, EdgeBuffer* _Al)
	{
	}

	internal unsafe static void ReleaseLatticeVertexRangeWithAllocator(LatticeVertex* _First, LatticeVertex* _Last, TraitsHolder* _Al)
	{
	}

	internal unsafe static void ReleaseRowRangeWithAllocator(EtElement** _First, EtElement** _Last, EtAllocatorNs* _Al)
	{
	}

	internal unsafe static void ReleaseDoubleRangeWithAllocator(double* _First, double* _Last, DoubleAllocator* _Al)
	{
	}

	internal unsafe static void ReleaseFloatRangeWithAllocator(float* _First, float* _Last, FloatBuffer* _Al)
	{
	}

	internal unsafe static void ReleaseTriangleEdgeRangeWithAllocatorAlt(TriangleEdge* _First, TriangleEdge* _Last, IteratorTag* _Al)
	{
	}

	internal unsafe static void ReleaseTriangleVertexRangeWithAllocator(TriangleVertex* _First, TriangleVertex* _Last, SizeTag* _Al)
	{
	}

	internal unsafe static NodeLinkPointer** IdentityNodeLinkPointer(NodeLinkPointer** _Val)
	{
		return _Val;
	}

	internal unsafe static void ConstructNodeLinkBuffer(NodeAllocatorBase2* _0, NodeLinkPointer** _Ptr, NodeLinkPointer** a)
	{
		*(((long*)_Ptr)) = *(((long*)a));
	}

	internal unsafe static NodeListPointer* IdentityNodeListPointerAlt(NodeListPointer* _Val)
	{
		return _Val;
	}

	internal unsafe static void ReleaseUIntRangeWithNodeAllocator(uint* _First, uint* _Last, UIntAllocatorBase* _Al)
	{
	}

	/// <summary>
	/// Dereferences both arguments to read the stored addresses, then divides their byte distance
	/// by 24. For 0x1000 and 0x1048 this gives 72 / 24 = 3. Signed division truncates toward zero
	/// if _Last lies below _First.
	/// </summary>
	internal unsafe static long PointerBufferCount(ContainerRef** _First, ContainerRef** _Last)
	{
		return (*((long*)_Last) - *((long*)_First)) / 24;
	}

	/// <summary>
	/// Subtraction binds tighter than &gt;&gt;, so the byte distance is shifted right by 3, one
	/// unit per 8-byte double; 0x1000 to 0x1040 gives 8. The shift on a long is arithmetic, so a
	/// negative distance rounds toward minus infinity, not toward zero.
	/// </summary>
	internal unsafe static long DoubleBufferCount(double** _First, double** _Last)
	{
		return *((long*)_Last) - *((long*)_First) >> 3;
	}

	/// <summary>
	/// Same read, zero test and forward as FreeOwnedBuffer, routed to nda. FreeOwnedBufferB, C and
	/// E below differ only in the routine called.
	/// </summary>
	internal unsafe static void FreeOwnedBufferA(OwnedBufferJ* a)
	{
		ulong data = (ulong)(*(((long*)a)));
		if (data != 0)
		{
			nda(data);
		}
	}

	internal unsafe static void FreeOwnedBufferB(OwnedBufferH* a)
	{
		ulong data = (ulong)(*(((long*)a)));
		if (data != 0)
		{
			nfb(data);
		}
	}

	internal unsafe static void FreeOwnedBufferC(OwnedBufferI* a)
	{
		ulong data = (ulong)(*(((long*)a)));
		if (data != 0)
		{
			nby(data);
		}
	}

	/// <summary>
	/// Unlike the neighbouring variants, this one casts the value to DestroyTarget* before calling
	/// nkp, the same routine ReleaseUIntContainer calls.
	/// </summary>
	internal unsafe static void FreeOwnedBufferD(OwnedBufferF* a)
	{
		ulong data = (ulong)(*(((long*)a)));
		if (data != 0)
		{
			nkp((DestroyTarget*)data);
		}
	}

	internal unsafe static void FreeOwnedBufferE(OwnedBufferG* a)
	{
		ulong data = (ulong)(*(((long*)a)));
		if (data != 0)
		{
			ncy(data);
		}
	}

	/// <summary>
	/// Hands the destination, the count and the buffer viewed as a NodeAllocatorBase to nxk, and
	/// returns nxk's result unchanged.
	/// </summary>
	internal unsafe static TriangleEdgeStructWithIndex* ValueInitTriangleEdges(EdgeWithIndexBuffer* a, TriangleEdgeStructWithIndex* _Dest, ulong _Count, _Value_init_tag __unnamed002)
	{
		return nxk(_Dest, _Count, (NodeAllocatorBase*)a);
	}

	/// <summary>
	/// Same forwarding for MeshVector elements through nxl, with the buffer viewed as a
	/// MeshVectorAllocator.
	/// </summary>
	internal unsafe static MeshVector* ValueInitMeshVectors(MeshVectorBuffer* a, MeshVector* _Dest, ulong _Count, _Value_init_tag __unnamed002)
	{
		return nxl(_Dest, _Count, (MeshVectorAllocator*)a);
	}

	internal unsafe static ContainerRef* CopyLatticeEdgeRangeToPointer(LatticeEdgeListContainer* a, ContainerRef* _First, ContainerRef* _Last, ContainerRef* _Dest)
	{
		return npr(_First, _Last, _Dest, (PointerAllocator*)a);
	}

	internal unsafe static PointerAllocator* IdentityPointerAllocator(PointerAllocator* a)
	{
		return a;
	}

	/// <summary>
	/// Calls nxm and drops its result. CopyUInt64RangeReturn makes the identical call but returns
	/// that result.
	/// </summary>
	internal unsafe static void CopyUInt64RangeWithAllocator(ContainerRef* a, ulong* _First, ulong* _Last, ulong* _Dest)
	{
		nxm(_First, _Last, _Dest, (AllocatorBase*)a);
	}

	internal unsafe static ulong* CopyUInt64RangeReturn(ContainerRef* a, ulong* _First, ulong* _Last, ulong* _Dest)
	{
		return nxm(_First, _Last, _Dest, (AllocatorBase*)a);
	}

	/// <summary>
	/// Returns ulong.MaxValue / 8 rounded down, the same constant UInt64MaxSize returns.
	/// </summary>
	internal unsafe static ulong PointerBufferMaxSize(ContainerRef* a)
	{
		return 2305843009213693951UL;
	}

	internal unsafe static AllocatorBase* IdentityUInt64Allocator(AllocatorBase* a)
	{
		return a;
	}

	internal unsafe static void FreeOwnedBufferF2(OwnedBufferA* a)
	{
		ulong data = (ulong)(*(((long*)a)));
		if (data != 0)
		{
			nef(data);
		}
	}

	internal unsafe static void ReleaseLatticeEdgeRangeWithTag(LatticeEdgeBuffer* a, LatticeEdge* _First, LatticeEdge* _Last)
	{
	}

	internal unsafe static void FreeOwnedBufferG2(OwnedBufferB* a)
	{
		ulong data = (ulong)(*(((long*)a)));
		if (data != 0)
		{
			neu(data);
		}
	}

	/// <summary>
	/// This variant, like FreeOwnedBufferI2 and J2, passes the word as void* rather than as ulong.
	/// The zero test still runs before the call.
	/// </summary>
	internal unsafe static void FreeOwnedBufferH2(OwnedBufferC* a)
	{
		ulong data = (ulong)(*(((long*)a)));
		if (data != 0)
		{
			nfe((void*)data);
		}
	}

	internal unsafe static void FreeOwnedBufferI2(OwnedBufferD* a)
	{
		ulong data = (ulong)(*(((long*)a)));
		if (data != 0)
		{
			nfc((void*)data);
		}
	}

	/// <summary>
	/// Performs the same first-word read as IntFromCursor.
	/// </summary>
	internal unsafe static int* IntBeginFromCursor(Block8Item74* a)
	{
		return (int*)(*(((long*)a)));
	}

	internal unsafe static void FreeOwnedBufferJ2(OwnedBufferE* a)
	{
		ulong data = (ulong)(*(((long*)a)));
		if (data != 0)
		{
			mpx((void*)data);
		}
	}

	internal unsafe static EtAllocatorNs* IdentityRowNodeAllocator(EtAllocatorNs* a)
	{
		return a;
	}

	/// <summary>
	/// b receives a's base address plus _Offset × 8, so _Offset 5 lands 40 bytes in. a is not
	/// modified.
	/// </summary>
	internal unsafe static Block8Item72* OffsetDoubleIterator(DoubleAllocatorKl* a, Block8Item72* b, ulong _Offset)
	{
		*(((long*)b)) = (long)_Offset * 8 + *(((long*)a));
		return b;
	}

	/// <summary>
	/// Forwards the destination, the count and the buffer viewed as an IteratorTag to nxu, and
	/// returns its result.
	/// </summary>
	internal unsafe static TriangleEdge* ValueInitTriangleEdgeRange(TriangleEdgeBuffer* a, TriangleEdge* _Dest, ulong _Count, _Value_init_tag __unnamed002)
	{
		return nxu(_Dest, _Count, (IteratorTag*)a);
	}

	internal unsafe static void ReleaseTriangleFaceRange(TriangleFaceBuffer* a, TriangleFace* _First, TriangleFace* _Last)
	{
	}

	internal unsafe static void ReleaseMeshPositionRange(EpHandle* a, MeshPosition* _First, MeshPosition* _Last)
	{
	}

	/// <summary>
	/// Forwards to nxx with the handle viewed as a MeshPositionAllocator, and returns its result.
	/// </summary>
	internal unsafe static MeshPosition* ValueInitMeshPositions(EpHandle* a, MeshPosition* _Dest, ulong _Count, _Value_init_tag __unnamed002)
	{
		return nxx(_Dest, _Count, (MeshPositionAllocator*)a);
	}

	/// <summary>
	/// Returns the 8-byte-element limit without reading the holder.
	/// </summary>
	internal unsafe static ulong ElementMaxSizeTag(FreeHolder* a)
	{
		return 2305843009213693951UL;
	}

	internal unsafe static ulong UInt64MaxSize(AllocatorBase* A_0)
	{
		return 2305843009213693951UL;
	}

	/// <summary>
	/// Like the other max-size helpers, this returns a constant and reads nothing. The value equals
	/// ulong.MaxValue divided by 12, rounded down.
	/// </summary>
	internal unsafe static ulong TriangleIndexMaxSize(EdgeWithIndexBuffer* a)
	{
		return 1537228672809129301UL;
	}
}
