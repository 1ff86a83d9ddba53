/*
 * Registers a callback in AnsStorageAPI's static constructor so that each new AnsStorageAPI gets
 * its unmanaged object from MiniCom.AnsCoCreateInstance, called with this type and a zero pointer.
 */
namespace Melmedex.Common.Interop.AnsStorage
{
	[global::System.Runtime.InteropServices.Guid("945ff932-c711-416c-bc5c-8ab94ce0a10f")]
	public class AnsStorageAPI : _AnsStorageAPIClass
	{
		static AnsStorageAPI()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsStorageAPI), (global::System.IntPtr)0);
		}
	}
}
