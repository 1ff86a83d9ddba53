/*
 * Makes eight classes, DSCompositeDataProvider through GeometryTessellationHelpers, get their
 * unmanaged objects in the same way. Each static constructor registers a static callback with
 * ExtensibleClassFactory; this runs once per class, before its first instance. On each
 * construction the runtime calls the callback, which passes the class's own type and a zero
 * pointer to MiniCom.AnsCoCreateInstance, and the returned IntPtr becomes the object the managed
 * instance stands on. Nothing is shared between the classes, and none has to be created before
 * another.
 */
namespace Melmedex.Common.Interop.DSGfx
{
	/// <summary>
	/// This GUID is separate from the GUIDs of the other classes in this namespace, so each type
	/// keeps its own identity.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("effe666d-10bb-4f43-85b0-41b13713e435")]
	public class DSCompositeDataProvider : _DSCompositeDataProviderClass
	{
		/// <summary>
		/// Registering in the static constructor means the callback is installed by the first use
		/// of the type, whatever that use is.
		/// </summary>
		static DSCompositeDataProvider()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		/// <summary>
		/// The signature has to match ObjectCreationDelegate: one IntPtr in, one IntPtr out.
		/// </summary>
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSCompositeDataProvider), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.DSGfx
{
	[global::System.Runtime.InteropServices.Guid("13fdcef3-6fe3-4c9e-921b-4e411528a460")]
	public class DSGfxModelView : _DSGfxModelViewClass
	{
		static DSGfxModelView()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// The type argument decides which object is requested, and it is the only value that
			// differs between these factories.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSGfxModelView), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.DSGfx
{
	[global::System.Runtime.InteropServices.Guid("56262023-d259-45cf-85cd-67b52700e9c3")]
	public class DSGfxVariableData : _DSGfxVariableDataClass
	{
		static DSGfxVariableData()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSGfxVariableData), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.DSGfx
{
	/// <summary>
	/// DSGfxService repeats the same three steps as the classes before it: a static constructor, a
	/// registration, and a forwarding call.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("6a736860-c06b-425e-bd3f-6a68528859c3")]
	public class DSGfxService : _DSGfxServiceClass
	{
		static DSGfxService()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSGfxService), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.DSGfx
{
	[global::System.Runtime.InteropServices.Guid("e3225d5b-24c7-475f-934a-61c46695acd9")]
	public class StlFileReader : _StlFileReaderClass
	{
		static StlFileReader()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		/// <summary>
		/// Called for every new StlFileReader, not just the first, because the static constructor
		/// registers the callback once and the runtime reuses it.
		/// </summary>
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(StlFileReader), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.DSGfx
{
	[global::System.Runtime.InteropServices.Guid("4eba9032-a7dc-4ebe-93b3-12660048a473")]
	public class DSGeometryData : _DSGeometryDataClass
	{
		static DSGeometryData()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// Zero is passed whatever aggr holds, so the unmanaged object is requested without the
			// managed instance's pointer.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSGeometryData), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.DSGfx
{
	[global::System.Runtime.InteropServices.Guid("a80b50e1-057b-40ab-82e0-d9aee640658f")]
	public class CLegendWrapper : _CLegendWrapperClass
	{
		static CLegendWrapper()
		{
			// If this line were removed, ExtensibleClassFactory would have no callback for
			// CLegendWrapper, and the factory below would never be reached.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CLegendWrapper), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.DSGfx
{
	[global::System.Runtime.InteropServices.Guid("43d16796-3605-4f11-8385-90cc4217db9f")]
	public class GeometryTessellationHelpers : _GeometryTessellationHelpersClass
	{
		static GeometryTessellationHelpers()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// A new class added to this namespace needs its own copy of this method with its own
			// type in the typeof argument.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(GeometryTessellationHelpers), (global::System.IntPtr)0);
		}
	}
}
