/*
 * DSGStreamItf wraps its COM class the same way: a callback registered once from the static
 * constructor asks MiniCom.AnsCoCreateInstance for the unmanaged base object of each new instance.
 */
using System;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.DSGStream
{
	[Guid("A396807B-BFD2-4014-99A4-A401FD8527B6")]
	public class DSGStreamItf : _DSGStreamItfClass
	{
		static DSGStreamItf()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(DSGStreamItf), IntPtr.Zero);
		}
	}
}
