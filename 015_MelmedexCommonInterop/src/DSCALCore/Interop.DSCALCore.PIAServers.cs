/*
 * Gives DSCALObject, DSCALAccessor and Solvers their unmanaged objects through
 * MiniCom.AnsCoCreateInstance. Each static constructor registers the class's own callback with
 * ExtensibleClassFactory, and the runtime calls it on every construction and takes the returned
 * pointer as the object behind the instance. The classes share no fields and can be created in any
 * order.
 */
namespace Melmedex.Common.Interop.DSCALCore
{
	[global::System.Runtime.InteropServices.Guid("529a07b9-11c8-4a22-8800-7fde993668e7")]
	public class DSCALObject : _DSCALObjectClass
	{
		static DSCALObject()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		/// <summary>
		/// The aggr pointer is ignored, so the call made here is the same no matter which managed
		/// instance is being constructed.
		/// </summary>
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSCALObject), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.DSCALCore
{
	[global::System.Runtime.InteropServices.Guid("3a99b2ec-62bc-4887-99fd-315f68e7ff06")]
	public class DSCALAccessor : _DSCALAccessorClass
	{
		static DSCALAccessor()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSCALAccessor), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.DSCALCore
{
	[global::System.Runtime.InteropServices.Guid("7af27f3c-c69b-41dd-b9fa-6071100b08de")]
	public class Solvers : _SolversClass
	{
		/// <summary>
		/// A call to any static member of Solvers also triggers this constructor, so the
		/// registration is done by whichever use comes first.
		/// </summary>
		static Solvers()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Solvers), (global::System.IntPtr)0);
		}
	}
}
