using System.Runtime.InteropServices;
using System.Text;
using StringBase = std.WideStringVal;
using StringContainer = std.WideString;

internal partial class Module1
{
	/// <summary>
	/// A wide string's value keeps its chars inline (8 chars with the terminating zero) until its
	/// capacity, the ulong at offset 24, reaches 8; from then on its first eight bytes hold the heap
	/// pointer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsLargeBuffer(StringBase* i)
	{
		return *(ulong*)((byte*)i + 24) >= 8UL;
	}

	/// <summary>
	/// Constructs the string value: the inline buffer, the size (offset 16) and the capacity
	/// (offset 24) all zero.
	/// </summary>
	internal unsafe static StringBase* InitializeStringBase(StringBase* i)
	{
		*(long*)i = 0L;
		*(long*)((byte*)i + 8) = 0L;
		*(ulong*)((byte*)i + 16) = 0UL;
		*(ulong*)((byte*)i + 24) = 0UL;
		return i;
	}

	/// <summary>
	/// Assigns _Count chars from _Ptr, then a terminating zero. When they fit in the capacity they go
	/// into the buffer the string has; else a buffer of the count rounded up to 8 chars less one
	/// (the allocator's granule) plus the zero is taken, the chars copied, and a heap buffer the
	/// string held is given back.
	/// </summary>
	internal unsafe static StringContainer* AssignFromString(StringContainer* i, char* _Ptr, ulong _Count)
	{
		StringBase* value = Module1.GetOwnerBase(i);
		ulong* size = (ulong*)((byte*)value + 16);
		ulong* capacity = (ulong*)((byte*)value + 24);
		if (_Count <= *capacity)
		{
			char* buffer = Module1.GetBufferPointer(value);
			*size = _Count;
			Module1.MoveChars(buffer, _Ptr, _Count);
			buffer[_Count] = '\0';
			return i;
		}
		ulong newCapacity = _Count | 7UL;
		char* newBuffer = Module1.AllocateCharArray(Module1.GetAllocator(i), newCapacity + 1UL);
		Module1.CopyChars(newBuffer, _Ptr, _Count);
		newBuffer[_Count] = '\0';
		if (Module1.IsLargeBuffer(value))
		{
			Module1.DeallocateChars(Module1.GetAllocator(i), Module1.GetBufferPointer(value), *capacity + 1UL);
		}
		*(char**)value = newBuffer;
		*size = _Count;
		*capacity = newCapacity;
		return i;
	}

	/// <summary>
	/// Gives back a block that AllocateBlock took: both of its paths (the large-block allocator and
	/// plain new) take process heap memory here, so the block goes back through delete.
	/// </summary>
	internal unsafe static void DeallocateBlock(void* _Ptr, ulong _Bytes)
	{
		Module1.delete(_Ptr, _Bytes);
	}

	/// <summary>
	/// The name in the given code page (0: the system's ANSI code page), zero-terminated, in a new
	/// native block. Chars the code page lacks become its replacement char.
	/// </summary>
	internal unsafe static sbyte* GetMultiByteName(string name, uint codePage)
	{
		byte[] bytes = Encoding.GetEncoding((int)codePage).GetBytes(name);
		sbyte* result = (sbyte*)Module1.@new((ulong)bytes.Length + 1UL);
		Marshal.Copy(bytes, 0, (System.IntPtr)result, bytes.Length);
		result[bytes.Length] = 0;
		return result;
	}

	/// <summary>
	/// The path as a char path in the ANSI code page. A path with a char that code page cannot give
	/// back unchanged gives null, unless lossy asks for the converted path all the same.
	/// </summary>
	internal unsafe static sbyte* GetCharPath(string name, [MarshalAs(UnmanagedType.U1)] bool lossy)
	{
		Encoding encoding = Encoding.GetEncoding(0);
		if (!lossy && encoding.GetString(encoding.GetBytes(name)) != name)
		{
			return null;
		}
		return Module1.GetMultiByteName(name, 0U);
	}
}
