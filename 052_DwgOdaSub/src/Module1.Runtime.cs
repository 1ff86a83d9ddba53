namespace DwgOdaSub
{
	/// <summary>
	/// The C++ runtime pieces the glue calls: operator new and delete, which are the C++ runtime's stand-in
	/// (stubs/std Module1.Runtime.cs, compiled in: the process heap); the aligned large-block allocator (egk, for
	/// 4096 bytes or more), here from the same heap as new; and the std stream buffer and container members the glue
	/// reaches (no native std code is here: a put or get moves no character, a cleanup has nothing to free).
	/// </summary>
	internal unsafe partial class Module1
	{
		internal static void* @new(ulong size)
		{
			return global::Module1.@new(size);
		}

		internal static void delete(void* p, ulong size)
		{
			global::Module1.delete(p, size);
		}

		/// <summary>A large block (4096 bytes or more) of the C runtime's allocator, which aligns it; here as @new.</summary>
		internal static void* egk(ulong size)
		{
			return @new(size);
		}

		/// <summary>The stream buffer's put of _Count characters (eec): none is written.</summary>
		internal static long fvj(std.cc* self, char* _Ptr, long _Count)
		{
			return 0;
		}

		/// <summary>The stream buffer's get of up to _Count characters (eed): none is read.</summary>
		internal static long fvh(std.cc* self, char* _Ptr, long _Count)
		{
			return 0;
		}

		/// <summary>The container's shared cleanup (fbq): it holds nothing here.</summary>
		internal static void fcc(std.jr* self)
		{
		}
	}
}
