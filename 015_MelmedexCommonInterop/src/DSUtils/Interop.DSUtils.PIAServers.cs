/*
 * Gives DSUtilsVariableBuilder, DSUtilsTableBuilder, DSDependencyGraph,
 * CDSPointCloudSearchCalculator and WBTempDirectory one creation path. Each static constructor
 * registers the class's own callback with ExtensibleClassFactory, once and before the first
 * instance. On each construction the runtime calls the callback, which asks
 * MiniCom.AnsCoCreateInstance for an object of that type with zero as the second argument and
 * returns the pointer. The classes share nothing, so constructing one has no effect on the others.
 */
namespace Melmedex.Common.Interop.DSUtils
{
	[global::System.Runtime.InteropServices.Guid("ff60306c-b854-40a2-89d1-833e9b273045")]
	public class DSUtilsVariableBuilder : _DSUtilsVariableBuilderClass
	{
		/// <summary>
		/// Runs before the first DSUtilsVariableBuilder is made, which is the point at which the
		/// callback must already be registered.
		/// </summary>
		static DSUtilsVariableBuilder()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSUtilsVariableBuilder), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.DSUtils
{
	[global::System.Runtime.InteropServices.Guid("fa09e613-f084-4785-842f-83c24b60d3b9")]
	public class DSUtilsTableBuilder : _DSUtilsTableBuilderClass
	{
		static DSUtilsTableBuilder()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// Returns the result directly, so each new DSUtilsTableBuilder gets a separate
			// AnsCoCreateInstance call.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSUtilsTableBuilder), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.DSUtils
{
	[global::System.Runtime.InteropServices.Guid("4a8d308e-488d-4b38-8fb1-f9240851c782")]
	public class DSDependencyGraph : _DSDependencyGraphClass
	{
		static DSDependencyGraph()
		{
			// If two threads construct the first DSDependencyGraph at once, the runtime still runs
			// this registration only once.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSDependencyGraph), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.DSUtils
{
	[global::System.Runtime.InteropServices.Guid("c4ec3e99-016a-4c1b-bbaa-ea8a5df6c659")]
	public class CDSPointCloudSearchCalculator : _CDSPointCloudSearchCalculatorClass
	{
		static CDSPointCloudSearchCalculator()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// The aggr value is not used; zero is passed whatever the runtime supplies.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(CDSPointCloudSearchCalculator), (global::System.IntPtr)0);
		}
	}
}
namespace Melmedex.Common.Interop.DSUtils
{
	[global::System.Runtime.InteropServices.Guid("ee3ecdd1-5e20-4c36-b4d0-3f994751a83e")]
	public class WBTempDirectory : _WBTempDirectoryClass
	{
		static WBTempDirectory()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// As in the rest of the namespace, the typeof argument must name the enclosing class,
			// here WBTempDirectory.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBTempDirectory), (global::System.IntPtr)0);
		}
	}
}
