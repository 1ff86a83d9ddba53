/*
 * CustomGfx extends a COM class, and its static constructor registers a callback so that
 * MiniCom.AnsCoCreateInstance supplies the unmanaged base object whenever a CustomGfx is
 * constructed.
 */
using System;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.CustomGfxObjects
{
	[Guid("0f4289bd-fe01-43a0-8fd2-587e576ea40f")]
	public class CustomGfx : _CustomGfxClass
	{
		static CustomGfx()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CustomGfx), IntPtr.Zero);
		}
	}
}
