/*
 * Seven managed subclasses of COM classes each arrange for MiniCom.AnsCoCreateInstance to build
 * their unmanaged base object. The runtime fixes the order: the static constructor runs first and
 * registers the callback with ExtensibleClassFactory. Only after that can constructing an instance
 * call the callback. Each class keeps to its own callback and passes its own type, and the
 * aggregating pointer handed to the callback is not used.
 */
using System;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
	[Guid("2B406B15-6D43-4B33-B8EF-6DC274CD21A0")]
	public class DSCameraItf : _DSCameraItfClass
	{
		/// <summary>
		/// This must stay a static constructor, because ExtensibleClassFactory accepts the
		/// registration only from the class constructor and not from an instance constructor or any
		/// other method.
		/// </summary>
		static DSCameraItf()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// typeof(DSCameraItf) matches the enclosing class, and the returned pointer becomes
			// the COM base object of the instance being constructed.
			return MiniCom.AnsCoCreateInstance(typeof(DSCameraItf), IntPtr.Zero);
		}
	}

	[Guid("142021C1-DC9D-4E40-8503-D2E84D78E519")]
	public class SceneGraphGroupNode : _SceneGraphGroupNodeClass
	{
		static SceneGraphGroupNode()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(SceneGraphGroupNode), IntPtr.Zero);
		}
	}

	[Guid("908B5362-256D-48E3-AF98-5B7C5D700D78")]
	public class SceneGraphTransformNode : _SceneGraphTransformNodeClass
	{
		static SceneGraphTransformNode()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(SceneGraphTransformNode), IntPtr.Zero);
		}
	}

	/// <summary>
	/// The lowercase Guid text is equivalent to the uppercase form used by the neighbouring
	/// classes, since Guid parsing ignores case.
	/// </summary>
	[Guid("2d489dbb-c076-41a6-9daa-fee13ae74907")]
	public class SceneGraphPointCloudNode : _SceneGraphPointCloudNodeClass
	{
		static SceneGraphPointCloudNode()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(SceneGraphPointCloudNode), IntPtr.Zero);
		}
	}

	[Guid("CCA6F1BD-083C-4A11-B2ED-D820E0AF5394")]
	public class SceneGraphLineTessellationNode : _SceneGraphLineTessellationNodeClass
	{
		static SceneGraphLineTessellationNode()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(SceneGraphLineTessellationNode), IntPtr.Zero);
		}
	}

	[Guid("404DB08C-6554-4B58-AD05-6CDD60DF28F1")]
	public class SceneGraphTriTessellationNode : _SceneGraphTriTessellationNodeClass
	{
		static SceneGraphTriTessellationNode()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(SceneGraphTriTessellationNode), IntPtr.Zero);
		}
	}

	/// <summary>
	/// Like the others, SceneGraphStreamHelper declares no instance constructor, so instances come
	/// from the implicit parameterless one, and that construction is what triggers the callback.
	/// </summary>
	[Guid("32F3742C-53AD-42A8-85FE-6109E7B6380D")]
	public class SceneGraphStreamHelper : _SceneGraphStreamHelperClass
	{
		static SceneGraphStreamHelper()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(SceneGraphStreamHelper), IntPtr.Zero);
		}
	}
}
