/*
 * Gives TopologyMapping and MeshGrouping their unmanaged objects through
 * MiniCom.AnsCoCreateInstance. Each static constructor registers that class's own callback with
 * ExtensibleClassFactory, and the runtime calls it on every construction. The two classes share no
 * state.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
	[global::System.Runtime.InteropServices.Guid("33d723ad-8f0a-4947-a2b8-07c76348af17")]
	public class TopologyMapping : _TopologyMappingClass
	{
		static TopologyMapping()
		{
			// Done in the static constructor so it is in place before the runtime first asks for a
			// TopologyMapping's unmanaged object.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(TopologyMapping), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.HydraMesh
{
	[global::System.Runtime.InteropServices.Guid("2543140f-5dcf-4db8-a2d9-d3820f1fdf46")]
	public class MeshGrouping : _MeshGroupingClass
	{
		static MeshGrouping()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// The same call with MeshGrouping's type; zero replaces the aggr pointer.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MeshGrouping), (global::System.IntPtr)0);
		}
	}
}
