/*
 * Three managed subclasses of COM classes each register, from their static constructor, a callback
 * through which MiniCom.AnsCoCreateInstance creates the unmanaged base object whenever an instance
 * of that class is built.
 */
using System;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.MelmedexBRep
{
	[Guid("B7142A5D-B068-44CE-A09D-EE1027FAD754")]
	public class DUMMYANSYSBRep : _DUMMYANSYSBRepClass
	{
		static DUMMYANSYSBRep()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(DUMMYANSYSBRep), IntPtr.Zero);
		}
	}

	[Guid("9B64F7D9-0FB3-4AA3-B820-29D1BD3ACE5B")]
	public class DSNurbsCurve2d : _DSNurbsCurve2dClass
	{
		static DSNurbsCurve2d()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The callback ignores aggr and returns whatever MiniCom.AnsCoCreateInstance gives for
			// typeof(DSNurbsCurve2d); the runtime uses that pointer as the COM base of the
			// instance.
			return MiniCom.AnsCoCreateInstance(typeof(DSNurbsCurve2d), IntPtr.Zero);
		}
	}

	[Guid("482A32CB-E70D-4C50-9E25-DAF1552D2CF9")]
	public class DSEllipseCurve2d : _DSEllipseCurve2dClass
	{
		static DSEllipseCurve2d()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(DSEllipseCurve2d), IntPtr.Zero);
		}
	}
}
