/*
 * Sets up seven classes, MeshService through OutProcClient, so that constructing one gets its
 * unmanaged object from MiniCom.AnsCoCreateInstance. Each class's static constructor registers a
 * static callback with ExtensibleClassFactory before any instance exists. After that, the runtime
 * calls the callback for every construction and keeps the returned pointer as the object behind
 * the instance. The callbacks take no state from their classes and pass only the type and a zero
 * pointer, so the classes can be created in any order.
 */
namespace Melmedex.Common.Interop.DSMesher
{
	/// <summary>
	/// The attribute fixes Type.GUID for MeshService; changing it gives the class a different
	/// identity.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("87d2d23a-2524-49ac-87a2-f9b05a185b3e")]
	public class MeshService : _MeshServiceClass
	{
		/// <summary>
		/// The static constructor runs once for each class, so MeshService and every other class
		/// here register separately.
		/// </summary>
		static MeshService()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// The IntPtr goes back to the runtime untouched; any error handling is left to
			// AnsCoCreateInstance.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MeshService), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.DSMesher
{
	[global::System.Runtime.InteropServices.Guid("31ed0f03-c164-428c-a0ff-8071de87fb4d")]
	public class DSAnsAdaptive : _DSAnsAdaptiveClass
	{
		static DSAnsAdaptive()
		{
			// Only DSAnsAdaptive's own static constructor installs this callback; no other class
			// here registers it.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSAnsAdaptive), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.DSMesher
{
	[global::System.Runtime.InteropServices.Guid("8b5e2754-49be-492a-ac22-6f16205de65d")]
	public class DSAnsQMorph : _DSAnsQMorphClass
	{
		static DSAnsQMorph()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// typeof(DSAnsQMorph) must match the enclosing class; passing another class's type
			// would make the wrong request.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSAnsQMorph), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.DSMesher
{
	[global::System.Runtime.InteropServices.Guid("a7034cd7-359d-4870-9c49-d9247b5a3cb8")]
	public class DSAnsMeshVols : _DSAnsMeshVolsClass
	{
		static DSAnsMeshVols()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// This factory differs from its neighbours only in the type it passes.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSAnsMeshVols), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.DSMesher
{
	[global::System.Runtime.InteropServices.Guid("0005e25a-1396-47c3-a0da-ab1b02bc8ab6")]
	public class CMeshProgress : _CMeshProgressClass
	{
		static CMeshProgress()
		{
			// The delegate wraps a static method, so registering it keeps no CMeshProgress
			// instance alive.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CMeshProgress), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.DSMesher
{
	[global::System.Runtime.InteropServices.Guid("21d4f6b9-4171-40e5-bbc4-5415bb59d2bd")]
	public class DSAnsGeomPack : _DSAnsGeomPackClass
	{
		static DSAnsGeomPack()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// The second argument is zero here, as in every factory in this namespace.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSAnsGeomPack), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.DSMesher
{
	[global::System.Runtime.InteropServices.Guid("a5573f72-8f3a-4382-ba4c-75944383dd5e")]
	public class OutProcClient : _OutProcClientClass
	{
		static OutProcClient()
		{
			// OutProcClient registers its callback in the same way as the six classes above, with
			// no dependency on them.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(OutProcClient), (global::System.IntPtr)0);
		}
	}
}
