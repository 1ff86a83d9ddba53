/*
 * Registers a callback in DSSelectObject's static constructor so that every new DSSelectObject
 * gets its unmanaged object from MiniCom.AnsCoCreateInstance, called with this type and zero.
 */
namespace Melmedex.Common.Interop.DSSelection
{
	[global::System.Runtime.InteropServices.Guid("1896ce77-ccac-4c21-b04c-7ed1e9760237")]
	public class DSSelectObject : _DSSelectObjectClass
	{
		static DSSelectObject()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSSelectObject), (global::System.IntPtr)0);
		}
	}
}
