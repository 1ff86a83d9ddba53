/*
 * Registers a creation callback in AgDSEngine's static constructor; the runtime calls it for each
 * new AgDSEngine and uses the pointer that MiniCom.AnsCoCreateInstance returns for this type.
 */
namespace Melmedex.Common.Interop.AGDSEngine
{
	[global::System.Runtime.InteropServices.Guid("0a2a0af1-fc54-4fb2-8fa4-69e35b62824c")]
	public class AgDSEngine : _AgDSEngineClass
	{
		static AgDSEngine()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AgDSEngine), (global::System.IntPtr)0);
		}
	}
}
