/*
 * Attaches fifteen managed classes to native objects through ExtensibleClassFactory, with one
 * registration per class. Each static constructor runs once, before the class's first instance,
 * and registers a delegate over the private callback. The runtime then calls that callback as each
 * instance is built, and the callback returns what AnsCoCreateInstance yields for the class's own
 * type. Nothing is shared between the classes, so each can be changed on its own, as long as its
 * typeof, GUID and registration stay consistent with one another.
 */
namespace Melmedex.Common.Interop.WBGraphUtility
{
	/// <summary>
	/// Type.GUID for WBGraph reports this fixed value, and each class in this file carries a
	/// distinct one.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("f113a120-c83c-47b5-847c-179b339c42b7")]
	public class WBGraph : _WBGraphClass
	{
		static WBGraph()
		{
			// The runtime runs this once for WBGraph even under concurrent first use, which
			// matters because a second registration for the same class is refused.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// The pointer returned is the IUnknown of the native object the runtime attaches to
			// the new WBGraph.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGraph), global::System.IntPtr.Zero);
		}

		public WBGraph()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("a3239125-3668-4c5f-88b3-3958dd19f30c")]
	public class WBGAxis : _WBGAxisClass
	{
		static WBGAxis()
		{
			// Constructing WBGAxis or any static access to it triggers this registration, so it is
			// in place before the runtime needs the callback.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGAxis), global::System.IntPtr.Zero);
		}

		public WBGAxis()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("5c2a17a2-1ea1-4f95-9783-381063fdc1b4")]
	public class WBGLegend : _WBGLegendClass
	{
		static WBGLegend()
		{
			// If this registration throws, WBGLegend can no longer be initialised, and each later
			// use raises TypeInitializationException.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGLegend), global::System.IntPtr.Zero);
		}

		/// <summary>
		/// The runtime, not this empty body, obtains the native object for a new WBGLegend.
		/// </summary>
		public WBGLegend()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("3ddc5cc9-ec6c-43bf-b677-64c3099031b1")]
	public class WBGDataAttribute : _WBGDataAttributeClass
	{
		static WBGDataAttribute()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// aggr carries the new managed object's IUnknown from the runtime; the request below
			// depends only on the type.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGDataAttribute), global::System.IntPtr.Zero);
		}

		public WBGDataAttribute()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("018efd4d-4258-4b7f-aad0-277184146f70")]
	public class WBGNumList : _WBGNumListClass
	{
		static WBGNumList()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// WBGNumList must stay the typeof argument, since a mismatched type would ask
			// AnsCoCreateInstance for a different class's object.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGNumList), global::System.IntPtr.Zero);
		}

		public WBGNumList()
		{ }
	}
	/// <summary>
	/// WBDataset and WBDatasets below differ by one letter, and each has its own GUID and callback,
	/// so keep their typeof arguments apart when editing.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("fdba1b8d-aa71-4e5f-8464-941210651863")]
	public class WBDataset : _WBDatasetClass
	{
		static WBDataset()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBDataset), global::System.IntPtr.Zero);
		}

		public WBDataset()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("eb56a9ca-0878-4cde-aa6d-54f811d98916")]
	public class WBDatasets : _WBDatasetsClass
	{
		static WBDatasets()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// The plural WBDatasets is passed here, matching its enclosing class.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBDatasets), global::System.IntPtr.Zero);
		}

		public WBDatasets()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("fd000104-63e4-48aa-b0a4-d812fed7460d")]
	public class WBGRadar : _WBGRadarClass
	{
		static WBGRadar()
		{
			// The delegate wraps a static method, so the factory's registration references no
			// WBGRadar instance.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGRadar), global::System.IntPtr.Zero);
		}

		public WBGRadar()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("49f1d041-013e-4b0a-bb41-52752b7543d4")]
	public class WBGDiagram : _WBGDiagramClass
	{
		static WBGDiagram()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// Private, so this callback is reached only through the delegate registered for
			// WBGDiagram.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGDiagram), global::System.IntPtr.Zero);
		}

		public WBGDiagram()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("b61e61e5-a0a3-437f-9248-6359247bf19b")]
	public class WBGSequencer : _WBGSequencerClass
	{
		static WBGSequencer()
		{
			// This registration is specific to WBGSequencer; the static constructors of the other
			// classes do not cover it.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGSequencer), global::System.IntPtr.Zero);
		}

		public WBGSequencer()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("0926582e-6993-4b05-be36-5a9f94997abb")]
	public class WBGMarkers : _WBGMarkersClass
	{
		static WBGMarkers()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGMarkers), global::System.IntPtr.Zero);
		}

		public WBGMarkers()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("5d6699a8-2cbe-4797-9189-241c1d93d70e")]
	public class WBGBeamSection : _WBGBeamSectionClass
	{
		static WBGBeamSection()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGBeamSection), global::System.IntPtr.Zero);
		}

		public WBGBeamSection()
		{ }
	}
	/// <summary>
	/// The GUID is fixed by the attribute. Without it, Type.GUID would follow the type name and
	/// change on a rename.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("267df215-f934-4685-88ea-0ddd1904074e")]
	public class WBGTransformValuesTest : _WBGTransformValuesTestClass
	{
		static WBGTransformValuesTest()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// Nothing in this method handles an exception from AnsCoCreateInstance.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGTransformValuesTest), global::System.IntPtr.Zero);
		}

		public WBGTransformValuesTest()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("865ee4a4-e59b-422c-8f7b-f3cd05b94102")]
	public class WBGParallelCoord : _WBGParallelCoordClass
	{
		static WBGParallelCoord()
		{
			// WBGParallelCoord and WBGMultiAxis register separately, each when that class is first
			// used.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGParallelCoord), global::System.IntPtr.Zero);
		}

		public WBGParallelCoord()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("b6d617bd-8902-4ab5-ba9d-a45eb0285f29")]
	public class WBGMultiAxis : _WBGMultiAxisClass
	{
		static WBGMultiAxis()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// typeof(WBGMultiAxis) keeps the request tied to this class and not to its neighbour
			// above.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBGMultiAxis), global::System.IntPtr.Zero);
		}

		public WBGMultiAxis()
		{ }
	}
}
