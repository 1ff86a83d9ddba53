/*
 * Ties three managed classes to native objects. Each static constructor registers a private
 * creation callback with ExtensibleClassFactory, and the runtime then calls that callback when an
 * instance is constructed, instead of activating the object by its class ID. The callback asks
 * AnsCoCreateInstance for an object of the class's own type and hands the pointer straight back to
 * the runtime.
 */
namespace Melmedex.Common.Interop.GraphicsDataModel
{
	[global::System.Runtime.InteropServices.Guid("2b406b15-6d43-4b33-b8ef-6dc274cd21a0")]
	public class DSCameraItf : _DSCameraItfClass
	{
		static DSCameraItf()
		{
			// Runs once, before the first instance exists. The factory accepts only one
			// registration per class, and only from a static constructor, so this call cannot move
			// elsewhere.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSCameraItf), global::System.IntPtr.Zero);
		}

		public DSCameraItf()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("142021c1-dc9d-4e40-8503-d2e84d78e519")]
	public class SceneGraphGroupNode : _SceneGraphGroupNodeClass
	{
		static SceneGraphGroupNode()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(SceneGraphGroupNode), global::System.IntPtr.Zero);
		}

		public SceneGraphGroupNode()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("908b5362-256d-48e3-af98-5b7c5d700d78")]
	public class SceneGraphTransformNode : _SceneGraphTransformNodeClass
	{
		static SceneGraphTransformNode()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// The typeof must name the enclosing class. A copied block left pointing at another
			// type would hand AnsCoCreateInstance the wrong type.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(SceneGraphTransformNode), global::System.IntPtr.Zero);
		}

		public SceneGraphTransformNode()
		{ }
	}
}
