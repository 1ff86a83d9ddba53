/*
 * Wraps a COM class: the static constructor registers a creation callback, so the underlying
 * object is created through MiniCom.AnsCoCreateInstance.
 */
using System;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	[Guid("8ab7d643-2494-4025-8e89-f17917f570da")]
	public class DSScopeAuto : _DSScopeAutoClass
	{
		/// <summary>
		/// Runs before the first instance is constructed, so the callback is already registered
		/// when that instance's object is requested.
		/// </summary>
		static DSScopeAuto()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof (DSScopeAuto), IntPtr.Zero);
		}

		public DSScopeAuto()
		{
		}
	}
}
