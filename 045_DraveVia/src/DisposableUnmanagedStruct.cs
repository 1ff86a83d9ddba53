/*
 * Copies one struct into an HGlobal block of its marshalled size so native code can take it by
 * pointer, and reads it back into a new T on each conversion to T. The parameterless constructor
 * leaves the pointer zero and allocates nothing.
 */
namespace DraveVia
{
	using System;
	using System.Runtime.InteropServices;

	internal class DisposableUnmanagedStruct<T> : IDisposable where T : struct
	{
		private bool disposed;

		internal DisposableUnmanagedStruct()
		{
			this.UnmanagedStructPointer = IntPtr.Zero;
		}

		internal DisposableUnmanagedStruct(T managedStruct)
		{
			var structSize = Marshal.SizeOf(typeof(T));

			this.UnmanagedStructPointer = Marshal.AllocHGlobal(structSize);
			Marshal.StructureToPtr(managedStruct, this.UnmanagedStructPointer, false);
		}

		public static implicit operator IntPtr(DisposableUnmanagedStruct<T> unmanagedStruct)
		{
			return unmanagedStruct.UnmanagedStructPointer;
		}

		public static implicit operator T(DisposableUnmanagedStruct<T> unmanagedStruct)
		{
			// The instance is passed through the IntPtr conversion above, so this read needs the
			// block to still be allocated.
			return (T)Marshal.PtrToStructure(unmanagedStruct, typeof(T));
		}

		private IntPtr UnmanagedStructPointer
		{
			get;
			set;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (this.disposed)
			{
				return;
			}

			if (this.UnmanagedStructPointer != IntPtr.Zero)
			{
				// DestroyStructure frees memory the marshaller allocated for fields such as
				// strings, and must run before FreeHGlobal because it reads those fields from the
				// block.
				Marshal.DestroyStructure(this.UnmanagedStructPointer, typeof(T));
			}

			Marshal.FreeHGlobal(this.UnmanagedStructPointer);
			this.disposed = true;
		}

		#region IDisposable

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion IDisposable

		~DisposableUnmanagedStruct()
		{
			this.Dispose(false);
		}

		/// <summary>
		/// Steps through consecutive marshalled copies of T in native memory, one SizeOf apart, in
		/// either direction; a zero pointer reads as null and a null array writes nothing.
		/// </summary>
		private class ValueTypeOperations
		{
			#region ITypeSpecificOperations

			public int SizeOf
			{
				get { return Marshal.SizeOf(typeof(T)); }
			}

			public T[] ManagedArrayFrom(IntPtr unmanagedArray, int length)
			{
				if (unmanagedArray != IntPtr.Zero)
				{
					var managedArray = new T[length];

					for (int i = 0; i < length; i++)
					{
						managedArray[i] = (T)Marshal.PtrToStructure(unmanagedArray, typeof(T));
						unmanagedArray = IntPtr.Add(unmanagedArray, this.SizeOf);
					}

					return managedArray;
				}

				return null;
			}

			public void CopyToUnmanagedArray(IntPtr unmanagedArray, T[] managedArray)
			{
				if (managedArray != null)
				{
					int length = managedArray.Length;

					for (int i = 0; i < length; i++)
					{
						Marshal.StructureToPtr(managedArray[i], unmanagedArray, false);
						unmanagedArray = IntPtr.Add(unmanagedArray, this.SizeOf);
					}
				}
			}
			#endregion ITypeSpecificOperations
		}
	}
}
