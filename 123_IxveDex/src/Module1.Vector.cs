using System;

/// <summary>
/// The std::vector instances of the mesh glue that Module1 calls by their native names: the face, edge, vertex
/// and position vectors (NativeLayouts.BlockC, BlockB, BlockD, BlockA: first, last and end of storage) with
/// elements of 36, 32, 40 and 12 bytes, and 043's vector of 2-byte elements. Their storage is a block of the process
/// heap, as @new gives.
/// </summary>
internal unsafe partial class Module1
{
    /// <summary>
    /// Frees the vector's storage and leaves it empty (its _Tidy).
    /// </summary>
    internal static void bjs(NativeLayouts.BlockC* vector) => TidyVector(vector);

    internal static void bjv(NativeLayouts.BlockB* vector) => TidyVector(vector);

    internal static void bjx(NativeLayouts.BlockD* vector) => TidyVector(vector);

    internal static void bka(NativeLayouts.BlockA* vector) => TidyVector(vector);

    /// <summary>
    /// Appends a copy of the element (push_back), growing the storage by half when it is full.
    /// </summary>
    internal static void ccb(NativeLayouts.BlockC* vector, TriangleFace* _Val) => PushBackElement(vector, _Val, 36UL);

    internal static void cch(NativeLayouts.BlockB* vector, TriangleEdge* _Val) => PushBackElement(vector, _Val, 32UL);

    internal static void cco(NativeLayouts.BlockD* vector, TriangleVertex* _Val) => PushBackElement(vector, _Val, 40UL);

    internal static void ccu(NativeLayouts.BlockA* vector, Position* _Val) => PushBackElement(vector, _Val, 12UL);

    /// <summary>
    /// Moves the elements of [_First, _Last) into the uninitialized storage at _Dest and returns the end of the
    /// moved range (_Uninitialized_move); the elements are plain data, so they are copied bytewise.
    /// </summary>
    internal static TriangleFace* cfw(TriangleFace* _First, TriangleFace* _Last, TriangleFace* _Dest, NativeLayouts.cm* allocator)
        => (TriangleFace*)MoveElements(_First, _Last, _Dest);

    internal static TriangleEdge* cfy(TriangleEdge* _First, TriangleEdge* _Last, TriangleEdge* _Dest, NativeLayouts.co* allocator)
        => (TriangleEdge*)MoveElements(_First, _Last, _Dest);

    internal static TriangleVertex* cga(TriangleVertex* _First, TriangleVertex* _Last, TriangleVertex* _Dest, NativeLayouts.cq* allocator)
        => (TriangleVertex*)MoveElements(_First, _Last, _Dest);

    internal static Position* cgc(Position* _First, Position* _Last, Position* _Dest, NativeLayouts.cs* allocator)
        => (Position*)MoveElements(_First, _Last, _Dest);

    /// <summary>
    /// The vector of 2-byte elements of the Direct3D 11 glue (043's std.ExceptionBlock: first, last and end of
    /// storage), by the names 043's Module11s.cs gives its _Tidy, emplace_back and _Uninitialized_move.
    /// </summary>
    internal static void TidyBlock(std.ExceptionBlock* block) => TidyVector(block);

    internal static void EmplaceBack(std.ExceptionBlock* block, short* _Val) => PushBackElement(block, _Val, 2UL);

    internal static short* UninitializedMove(short* _First, short* _Last, short* _Dest, std.ElementAllocator* allocator)
        => (short*)MoveElements(_First, _Last, _Dest);

    /// <summary>
    /// Takes a block of 4096 bytes or more (the allocator's large-block path); here it is a block of the process
    /// heap like the smaller ones, so every block is given back the same way.
    /// </summary>
    internal static void* chg(ulong bytes) => @new(bytes);

    static void TidyVector(void* vector)
    {
        long* words = (long*)vector;
        if (words[0] != 0L)
        {
            delete((void*)words[0], (ulong)(words[2] - words[0]));
        }

        words[0] = 0L;
        words[1] = 0L;
        words[2] = 0L;
    }

    static void PushBackElement(void* vector, void* value, ulong size)
    {
        long* words = (long*)vector;
        // The value may lie in the storage that is about to be replaced, so it is copied out first.
        byte* element = stackalloc byte[(int)size];
        Buffer.MemoryCopy(value, element, (long)size, (long)size);
        if (words[1] == words[2])
        {
            ulong count = (ulong)(words[1] - words[0]) / size;
            ulong capacity = count + Math.Max(count / 2UL, 1UL);
            ulong bytes = capacity * size;
            byte* storage = (byte*)(bytes >= 4096UL ? chg(bytes) : @new(bytes));
            if (count != 0UL)
            {
                Buffer.MemoryCopy((void*)words[0], storage, (long)bytes, (long)(count * size));
            }

            if (words[0] != 0L)
            {
                delete((void*)words[0], (ulong)(words[2] - words[0]));
            }

            words[0] = (long)storage;
            words[1] = (long)(storage + count * size);
            words[2] = (long)(storage + bytes);
        }

        Buffer.MemoryCopy(element, (void*)words[1], (long)size, (long)size);
        words[1] += (long)size;
    }

    static void* MoveElements(void* first, void* last, void* dest)
    {
        long bytes = (byte*)last - (byte*)first;
        if (bytes > 0L)
        {
            Buffer.MemoryCopy(first, dest, bytes, bytes);
        }

        return (byte*)dest + bytes;
    }
}
