/*
 * Hooks CIMaterial's construction so that the runtime obtains the unmanaged object from
 * MiniCom.AnsCoCreateInstance, passing typeof(CIMaterial) and zero, through a callback registered
 * once in the static constructor.
 */
namespace Melmedex.Common.Interop.CIMaterialProcessing
{
	[global::System.Runtime.InteropServices.Guid("a1b51aba-f903-47a4-9844-2ce208284c7c")]
	public class CIMaterial : _CIMaterialClass
	{
		static CIMaterial()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CIMaterial), (global::System.IntPtr)0);
		}
	}
}
