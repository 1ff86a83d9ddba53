/*
 * Sets up AgPSEngine, AGVirtualEngine and AGClusters so that constructing any of them gets its
 * unmanaged object from MiniCom.AnsCoCreateInstance. Each static constructor registers that
 * class's own callback with ExtensibleClassFactory before its first instance exists, and the
 * runtime invokes the callback once per new instance. The three classes share no state, and no
 * creation order is needed.
 */
namespace Melmedex.Common.Interop.AGPSEngine
{
	[global::System.Runtime.InteropServices.Guid("58c4785a-6ce2-43e4-a39f-199fbe2fd7b6")]
	public class AgPSEngine : _AgPSEngineClass
	{
		static AgPSEngine()
		{
			// Even if several threads create the first instance at once, the runtime runs the
			// static constructor only once, so this registration happens a single time.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AgPSEngine), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.AGPSEngine
{
	[global::System.Runtime.InteropServices.Guid("d0059e6f-db63-4c0b-9c03-9fd7b87f185b")]
	public class AGVirtualEngine : _AGVirtualEngineClass
	{
		static AGVirtualEngine()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// The pointer is returned as AnsCoCreateInstance gives it; nothing here checks or
			// changes it.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AGVirtualEngine), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.AGPSEngine
{
	[global::System.Runtime.InteropServices.Guid("23008850-2f97-416c-953c-62f4ee156074")]
	public class AGClusters : _AGClustersClass
	{
		/// <summary>
		/// Each class sits in its own namespace block, but all three are in
		/// Melmedex.Common.Interop.AGPSEngine.
		/// </summary>
		static AGClusters()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AGClusters), (global::System.IntPtr)0);
		}
	}
}
