/*
 * Owns one block of HGlobal memory that holds a copy of a managed array. It picks the per-element
 * marshalling for T once, at construction, and reads the block back into a fresh managed array on
 * each conversion to T[]. The public constructors all lead into the private one, which sizes the
 * block as element size times Length and fills it; Dispose or the finalizer frees it. Callers pass
 * the instance where an IntPtr is expected and convert it to T[] after native code has written
 * into it.
 */
namespace DraveVia
{
	using System;
	using System.Runtime.InteropServices;

	internal class DisposableUnmanagedArray<T> : IDisposable
	{
		private bool disposed;

		internal DisposableUnmanagedArray()
			: this(null, 0, null)
		{}

		/// <summary>
		/// Allocates a block of length default-valued elements, such as zeros for int, so native
		/// code can fill it as an output buffer.
		/// </summary>
		internal DisposableUnmanagedArray(int length, ITranslator translator = null)
			: this(new T[length], length, translator)
		{}

		internal DisposableUnmanagedArray(T[] managedArray, ITranslator translator = null)
			: this(managedArray, managedArray != null ? managedArray.Length : 0, translator)
		{}

		/// <summary>
		/// A null array with length 0, from the parameterless constructor, skips allocation and
		/// leaves the pointer zero.
		/// </summary>
		private DisposableUnmanagedArray(T[] managedArray, int requestedLength, ITranslator translator)
		{
			if ((managedArray != null) && (requestedLength != managedArray.Length))
			{
				throw new InternalRALTARIOException();
			}

			this.Length = requestedLength;
			this.TypeSpecific = this.CreateTypeSpecificOperations(translator);

			if ((managedArray != null) || (requestedLength > 0))
			{
				// Example: T of double and Length 3 gives 8 * 3 = 24 bytes.
				this.UnmanagedArrayPointer = Marshal.AllocHGlobal(this.TypeSpecific.SizeOf * this.Length);
				var actualMangedArray = managedArray ?? new T[requestedLength];
				this.TypeSpecific.CopyToUnmanagedArray(this.UnmanagedArrayPointer, actualMangedArray);
			}
			else
			{
				this.UnmanagedArrayPointer = IntPtr.Zero;
			}
		}

		public static implicit operator IntPtr(DisposableUnmanagedArray<T> array)
		{
			return array.UnmanagedArrayPointer;
		}

		/// <summary>
		/// Each conversion reads a new array from native memory, so native writes made since then
		/// show up; a zero pointer gives null.
		/// </summary>
		public static implicit operator T[](DisposableUnmanagedArray<T> array)
		{
			return array.TypeSpecific.ManagedArrayFrom(array.UnmanagedArrayPointer, array.Length);
		}

		internal int Length
		{
			get;
			private set;
		}

		private ITypeSpecificOperations TypeSpecific
		{
			get;
			set;
		}

		private IntPtr UnmanagedArrayPointer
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

			// Runs on both the Dispose and the finalizer paths, because the block is the only
			// resource held; the flag stops a second free.
			Marshal.FreeHGlobal(this.UnmanagedArrayPointer);
			this.disposed = true;
		}

		#region IDisposable

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion IDisposable

		~DisposableUnmanagedArray()
		{
			this.Dispose(false);
		}

		/// <summary>
		/// Checks run in order and the first match wins, so an int-based enum never reaches the
		/// later type checks. Reference types other than object throw NotSupportedException.
		/// </summary>
		private ITypeSpecificOperations CreateTypeSpecificOperations(ITranslator translator)
		{
			if (typeof(T) == typeof(object))
			{
				// T of object needs a non-null translator, since every element passes through it
				// and is stored as a pointer-sized handle.
				return new ObjectTypeOperations(translator);
			}

			if (typeof(T).IsEnum && (Enum.GetUnderlyingType(typeof(T)) == typeof(int)))
			{
				return new IntTypeOperations();
			}

			if (typeof(T) == typeof(double))
			{
				return new DoubleTypeOperations();
			}

			if (typeof(T) == typeof(int))
			{
				return new IntTypeOperations();
			}

			// Any other struct, such as long or a marshalable record, is copied element by element
			// in its marshalled layout.
			if (typeof(T).IsValueType)
			{
				return new ValueTypeOperations();
			}

			throw new NotSupportedException();
		}

		private class ValueTypeOperations : ITypeSpecificOperations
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
						// Offsets step by the marshalled size; for a 12-byte struct, element 2
						// starts at byte 24.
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
						// false tells StructureToPtr not to release anything already at the
						// destination first, which fits freshly allocated memory.
						Marshal.StructureToPtr(managedArray[i], unmanagedArray, false);
						unmanagedArray = IntPtr.Add(unmanagedArray, this.SizeOf);
					}
				}
			}
			#endregion ITypeSpecificOperations
		}

		/// <summary>
		/// Bulk copy for double, with each element boxed through object to or from
		/// double.
		/// </summary>
		private class DoubleTypeOperations : ITypeSpecificOperations
		{
			#region ITypeSpecificOperations

			public int SizeOf
			{
				get { return Marshal.SizeOf(typeof(double)); }
			}

			public T[] ManagedArrayFrom(IntPtr unmanagedArray, int length)
			{
				if (unmanagedArray != IntPtr.Zero)
				{
					var managedDoubleArray = new double[length];

					Marshal.Copy(unmanagedArray, managedDoubleArray, 0, length);
					return Array.ConvertAll<double, T>(managedDoubleArray, value => (T)(object)value);
				}

				return null;
			}

			public void CopyToUnmanagedArray(IntPtr unmanagedArray, T[] managedArray)
			{
				if (managedArray != null)
				{
					Marshal.Copy(Array.ConvertAll<T, double>(managedArray, v => (double)(object)v), 0, unmanagedArray, managedArray.Length);
				}
			}

			#endregion ITypeSpecificOperations
		}

		/// <summary>
		/// Bulk copy for int and int-based enums, with each element boxed through
		/// object to or from int.
		/// </summary>
		private class IntTypeOperations : ITypeSpecificOperations
		{
			#region ITypeSpecificOperations

			public int SizeOf
			{
				get { return Marshal.SizeOf(typeof(int)); }
			}

			public T[] ManagedArrayFrom(IntPtr unmanagedArray, int length)
			{
				if (unmanagedArray != IntPtr.Zero)
				{
					var managedIntArray = new int[length];

					Marshal.Copy(unmanagedArray, managedIntArray, 0, length);
					// The unbox through object also works for int-based enums, since the runtime
					// lets a boxed int unbox to such an enum and back; this is why enums share
					// this class.
					return Array.ConvertAll<int, T>(managedIntArray, value => (T)(object)value);
				}

				return null;
			}

			public void CopyToUnmanagedArray(IntPtr unmanagedArray, T[] managedArray)
			{
				if (managedArray != null)
				{
					Marshal.Copy(Array.ConvertAll<T, int>(managedArray, v => (int)(object)v), 0, unmanagedArray, managedArray.Length);
				}
			}

			#endregion ITypeSpecificOperations
		}

		private class ObjectTypeOperations : ITypeSpecificOperations
		{
			public ObjectTypeOperations(ITranslator translator)
			{
				this.Translator = translator;
			}

			#region ITypeSpecificOperations

			public int SizeOf
			{
				// Elements are handles, so the size is 4 or 8 bytes depending on process bitness.
				get { return Marshal.SizeOf(typeof(IntPtr)); }
			}

			public T[] ManagedArrayFrom(IntPtr unmanagedArray, int length)
			{
				if (unmanagedArray != IntPtr.Zero)
				{
					var managedIntPtrArray = new IntPtr[length];

					Marshal.Copy(unmanagedArray, managedIntPtrArray, 0, length);
					return Array.ConvertAll<IntPtr, T>(managedIntPtrArray, value => (T)this.Translator.ObjectOf(value));
				}

				return null;
			}

			public void CopyToUnmanagedArray(IntPtr unmanagedArray, T[] managedArray)
			{
				if (managedArray != null)
				{
					Marshal.Copy(Array.ConvertAll<T, IntPtr>(managedArray, v => this.Translator.PointerOf(v)), 0, unmanagedArray, managedArray.Length);
				}
			}

			#endregion ITypeSpecificOperations

			private ITranslator Translator
			{
				get;
				set;
			}
		}

		#region ITypeSpecificOperations
		/// <summary>
		/// Hides the per-type copy strategy so the outer class only deals with allocation, length
		/// and lifetime.
		/// </summary>
		private interface ITypeSpecificOperations
		{
			int SizeOf { get; }

			T[] ManagedArrayFrom(IntPtr unmangedArray, int size);

			void CopyToUnmanagedArray(IntPtr unmanagedArray, T[] managedArray);
		}
		#endregion ITypeSpecificOperations
	}
}
