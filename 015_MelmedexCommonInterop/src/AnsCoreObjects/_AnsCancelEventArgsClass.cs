/*
 * Wraps a COM event-argument object whose single Cancel flag is read and set through calls that
 * the runtime forwards to the COM object created from the class Guid.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{


	/// <summary>
	/// _AnsCancelEventArgsClass
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("7c098ecd-9e0a-4b05-971d-61591762e1a3")]
	[ComImport]
	public class _AnsCancelEventArgsClass : IAnsCancelEventArgs
	{

		[DispId(1)]
		public virtual extern bool  Cancel
		{
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [DispId(1)]
			get;
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [DispId(1)]
			[param: In]
			set;
		}
	}
}
