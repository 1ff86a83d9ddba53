/*
 * Wraps a COM stream object that adds mode, compression type, a compression thread count and a
 * self-test to a set of stream methods shaped like COM IStream. Every member is an extern call
 * forwarded to the one COM object created from the class Guid. Settings such as Mode and
 * CompressionType therefore live on the same object that the reads and writes act on.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{


	/// <summary>
	/// _MimeLixressedStreamClass
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("07135121-3bed-4230-a7ad-6f2b965bf495")]
	[ComImport]
	public class _MimeLixressedStreamClass : IMimeLixressedStream,
														ComDefinedInterfacesLib.IAnsStream,
														ComDefinedInterfacesLib.IAnsSequentialStream
	{

		[DispId(1)]
		public virtual extern eMimeLixressedStreamMode  Mode
		{
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [DispId(1)]
			get;
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [DispId(1)]
			[param: In]
			set;
		}

		[DispId(2)]
		public virtual extern eMimeLixressionType  CompressionType
		{
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [DispId(2)]
			get;
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [DispId(2)]
			[param: In]
			set;
		}

		/// <summary>
		/// EditorBrowsable Never hides Attach from editor completion lists, but it stays public and
		/// callable.
		/// </summary>
		[DispId(3)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void Attach();

		/// <summary>
		/// Takes a buffer size in the same unsigned width as the stream byte counts and returns a
		/// signed int from the COM object.
		/// </summary>
		[DispId(4)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_SelfTest([In] uint  lBuffSize);

		[DispId(5)]
		public virtual extern uint NumCompressionThreads
		{
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [DispId(5)]
			get;
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [DispId(5)]
			[param: In]
			set;
		}

    /// <summary>
    /// These stream methods carry no DispId, unlike the members above. Following the IStream
    /// convention, cb is the number of bytes asked for and pcbRead the number actually read.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Read(out byte  pv, uint  cb, out uint  pcbRead);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Write(out byte  pv, uint  cb, out uint  pcbWritten);

    /// <summary>
    /// dlibMove is a signed offset from the origin chosen by dwOrigin. plibNewPosition returns the
    /// resulting position measured from the start of the stream.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Seek(long  dlibMove, long  dwOrigin, out ulong  plibNewPosition);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetSize(ulong  libNewSize);

    /// <summary>
    /// Copies up to cb bytes to pstm and reports separately how many bytes were read here and how
    /// many were written to the target.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void CopyTo([MarshalAs (UnmanagedType.Interface)] ComDefinedInterfacesLib.IAnsStream  pstm, ulong  cb, out ulong  pcbRead, out ulong  pcbWritten);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Commit(long  grfCommitFlags);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Revert();

    /// <summary>
    /// A region is named by its start offset and length, and an unlock matches its lock by offset,
    /// length and dwLockType.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void LockRegion(ulong  libOffset, ulong  cb, long  dwLockType);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void UnlockRegion(ulong  libOffset, ulong  cb, long  dwLockType);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Stat(out Ans.ComponentSystem.Interop.ANSSTATSTG  statStg, [In] uint  grfStatFlag);

    /// <summary>
    /// Following IStream, the clone returned in ppstm has its own seek pointer over the same bytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Clone([MarshalAs (UnmanagedType.Interface)] out ComDefinedInterfacesLib.IAnsStream  ppstm);
      }
}
