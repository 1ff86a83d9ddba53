/*
 * Holds a native array of clash flags, handed out as a raw pointer by ClashArray and freed with
 * DeleteArray on Dispose. The thickness-class fields and length are kept alongside it.
 */
using System;
using System.Runtime.InteropServices;

namespace OblaLio
{
	
	class MultiThreadedBoxClashingClass : IDisposable
	{
		private ThicknessClass thicknessClassPtr1;
		private ThicknessClass thicknessClassPtr2;
		unsafe private bool* clashArray;
		private int length;
		 private unsafe void Release()
        {
            Module1.DeleteArray((void*)clashArray); 
        }
		private unsafe void Destroy()
		{
			Module1.DeleteArray((void*)clashArray);
		}

        /// <summary>
        /// The pointer is valid only until Dispose.
        /// </summary>
        public unsafe bool* ClashArray()
		{
			return clashArray;
		}

		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Module1.DeleteArray((void*)clashArray);
			}
			else
			{
				Destroy();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
