/*
 * Gives eight managed classes, AAPWBAddinObj through JScriptReturnWrapper, one shared way of
 * getting their unmanaged object. Each class's static constructor registers a static callback with
 * ExtensibleClassFactory, so the registration is in place before the first instance exists. After
 * that, the runtime calls the callback on every construction and uses the IntPtr it returns as the
 * unmanaged object behind the new managed instance. The callback passes its own type and a zero
 * pointer to MiniCom.AnsCoCreateInstance and returns that result unchanged. The classes share no
 * state and can be constructed in any order.
 */
namespace Melmedex.Common.Interop.AAPWBAddin
{
	/// <summary>
	/// The Guid attribute fixes this class's Type.GUID, so the identity does not come from the
	/// value the runtime would otherwise generate from the type.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("ffbf8d16-1e1f-4fb1-8a13-a106493ee70a")]
	public class AAPWBAddinObj : _AAPWBAddinObjClass
	{
		/// <summary>
		/// A static constructor runs once, before the first instance is created or a static member
		/// is used, so the callback is registered before any AAPWBAddinObj is constructed.
		/// </summary>
		static AAPWBAddinObj()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		/// <summary>
		/// The runtime calls this on each construction and passes the new managed object's pointer
		/// as aggr; that pointer is not forwarded.
		/// </summary>
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// (IntPtr)0 is the same value as IntPtr.Zero and is the second argument for every
			// class in this file.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AAPWBAddinObj), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.AAPWBAddin
{
	[global::System.Runtime.InteropServices.Guid("3953a47a-9750-4cc9-b127-180036bc0ad7")]
	public class AAPCustomLoad : _AAPCustomLoadClass
	{
		/// <summary>
		/// A registration belongs to the class whose static constructor makes it, so each class
		/// here repeats the call instead of relying on AAPWBAddinObj's.
		/// </summary>
		static AAPCustomLoad()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// If this pattern is copied to a new class, the typeof argument must be changed to
			// name that class, as it names AAPCustomLoad here.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AAPCustomLoad), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.AAPWBAddin
{
	[global::System.Runtime.InteropServices.Guid("9089dde6-dfbf-49dc-8691-52d4fe7a67e4")]
	public class AAPCustomResult : _AAPCustomResultClass
	{
		static AAPCustomResult()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		/// <summary>
		/// Static, so the delegate built from it has no target instance and needs no object state
		/// when the runtime invokes it.
		/// </summary>
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AAPCustomResult), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.AAPWBAddin
{
	[global::System.Runtime.InteropServices.Guid("49f627df-3e16-4b3b-bd85-8442886a653a")]
	public class SolverProxy : _SolverProxyClass
	{
		static SolverProxy()
		{
			// ExtensibleClassFactory takes one callback per class, and this is the only one
			// SolverProxy registers.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(SolverProxy), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.AAPWBAddin
{
	[global::System.Runtime.InteropServices.Guid("d8e2b69b-e734-4a71-b879-a989303c0d9e")]
	public class AAPSolver : _AAPSolverClass
	{
		static AAPSolver()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AAPSolver), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.AAPWBAddin
{
	[global::System.Runtime.InteropServices.Guid("7e7bac5e-d175-4b3f-86f3-9fbbf1998860")]
	public class AGFeature : _AGFeatureClass
	{
		static AGFeature()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AGFeature), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.AAPWBAddin
{
	[global::System.Runtime.InteropServices.Guid("75e6df7e-4c12-4522-b5ef-249f52298c05")]
	public class AAPAnalysisSettings : _AAPAnalysisSettingsClass
	{
		static AAPAnalysisSettings()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AAPAnalysisSettings), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.AAPWBAddin
{
	[global::System.Runtime.InteropServices.Guid("38d4bc92-21a7-40ca-97db-3b5cf024cb71")]
	public class JScriptReturnWrapper : _JScriptReturnWrapperClass
	{
		static JScriptReturnWrapper()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// JScriptReturnWrapper follows the same path as the classes above and does not depend
			// on any of them being created first.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(JScriptReturnWrapper), (global::System.IntPtr)0);
		}
	}
}
