/*
 * Wires four classes, MeshingStateEngine, FileManager, MeshingState and SelectiveMeshingDriver, to
 * one creation path. Each class's static constructor registers a static callback with
 * ExtensibleClassFactory, and the runtime then calls it for every new instance. The callback asks
 * MiniCom.AnsCoCreateInstance for an object of its own type, with zero as the second argument, and
 * returns that pointer. No class here reads or writes state held by another.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	[global::System.Runtime.InteropServices.Guid("e4f47854-6d3a-4221-baa9-d121c2e89639")]
	public class MeshingStateEngine : _MeshingStateEngineClass
	{
		/// <summary>
		/// The registration must happen here rather than in an instance constructor, because the
		/// runtime asks for the unmanaged object while the instance is being built.
		/// </summary>
		static MeshingStateEngine()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MeshingStateEngine), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	[global::System.Runtime.InteropServices.Guid("a47b0b64-1c17-4d5b-9615-22ddcae3a628")]
	public class FileManager : _FileManagerClass
	{
		static FileManager()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// The type passed is FileManager itself, so a FileManager construction never goes
			// through another class's factory.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FileManager), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	[global::System.Runtime.InteropServices.Guid("b10e9e0c-2e3a-4cca-8c33-2d76d4f72ca9")]
	public class MeshingState : _MeshingStateClass
	{
		static MeshingState()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MeshingState), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	[global::System.Runtime.InteropServices.Guid("43fd2913-84ab-4656-a1d7-82cf940affc5")]
	public class SelectiveMeshingDriver : _SelectiveMeshingDriverClass
	{
		static SelectiveMeshingDriver()
		{
			// The delegate is made once and kept by the factory, so the callback is not registered
			// again on each construction.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(SelectiveMeshingDriver), (global::System.IntPtr)0);
		}
	}
}
