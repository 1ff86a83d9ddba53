/*
 * Turns arrays of native handles into managed objects and back through an ITranslator, element by
 * element in index order, and bulk-copies doubles into native memory; a null array yields null
 * rather than an empty one.
 */
namespace DraveVia
{
	using System;
	using System.Runtime.InteropServices;

	internal class Converters
	{
		internal static object[] ObjectArrayFromIntPtrs(ref IntPtr[] ptrs, ITranslator translator)
		{
			if (ptrs == null)
			{
				return null;
			}

			var objs = new object[ptrs.Length];

			for (uint i = 0; i < ptrs.Length; i++)
			{
				objs[i] = translator.ObjectOf(ptrs[i]);
			}

			return objs;
		}

		internal static IntPtr[] IntPtrArrayFromObjects(ref object[] objs, ITranslator translator)
		{
			if (objs == null)
			{
				return null;
			}

			var ptrs = new IntPtr[objs.Length];

			for (uint i = 0; i < objs.Length; i++)
			{
				ptrs[i] = translator.PointerOf(objs[i]);
			}

			return ptrs;
		}

		internal static void SetIntPtrArrayFromDoubleArray(IntPtr unmanagedArray, double[] managedArray)
		{
			if ((managedArray == null) || (managedArray.Length == 0))
			{
				return;
			}

			// Copies Length doubles of 8 bytes each, so the block must hold at least that many; a
			// null or empty array leaves the block untouched.
			Marshal.Copy(managedArray, 0, unmanagedArray, managedArray.Length);
		}
	}
}
