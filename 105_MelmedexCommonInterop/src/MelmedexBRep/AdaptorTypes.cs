/*
 * Binds fifteen managed classes to native objects through the runtime's extensible class factory.
 * Each static constructor hands ExtensibleClassFactory a delegate over the class's private
 * callback. From then on, every construction of that class makes the runtime call the callback,
 * which asks AnsCoCreateInstance for an object of the class's own type, always with IntPtr.Zero as
 * the second argument, and returns the resulting pointer unchanged. No state is shared between the
 * classes: each owns one registration, made once per class before its first instance.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
	/// <summary>
	/// GUID of the managed BRep wrapper type. The namespace and class share the name MelmedexBRep,
	/// so inside this namespace the bare name refers to the class.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("5da291b7-d221-473d-95eb-395c637c3f9a")]
	public class MelmedexBRep : _MelmedexBRepClass
	{
		/// <summary>
		/// The type initializer runs at most once and the runtime serialises it across threads, so
		/// the single registration the factory allows is never attempted twice.
		/// </summary>
		static MelmedexBRep()
		{
			// Every MelmedexBRep instance created in managed code gets its native object from the
			// callback below.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		/// <summary>
		/// The returned pointer is the IUnknown of the unmanaged object behind the new instance, as
		/// the ObjectCreationDelegate contract expects.
		/// </summary>
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// typeof(MelmedexBRep) resolves to this class, not the namespace of the same name.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexBRep), global::System.IntPtr.Zero);
		}

		/// <summary>
		/// Callers just use new, and the empty body adds nothing of its own; the native object
		/// comes from the registered callback.
		/// </summary>
		public MelmedexBRep()
		{ }
	}
	/// <summary>
	/// With this attribute, Type.GUID reports this fixed value rather than one the runtime would
	/// generate from the type's name.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("f249539f-61b3-43ab-ac35-5014f7b97401")]
	public class MelmedexNurbsCurveData : _MelmedexNurbsCurveDataClass
	{
		static MelmedexNurbsCurveData()
		{
			// If this registration throws, the type initializer fails, and every later use of
			// MelmedexNurbsCurveData raises TypeInitializationException for the rest of the
			// application domain.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// The type passed here must be the enclosing class. Copying this block for a new class
			// without changing the typeof would hand AnsCoCreateInstance the wrong type.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexNurbsCurveData), global::System.IntPtr.Zero);
		}

		public MelmedexNurbsCurveData()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("62a3f5e2-1b4b-42c9-9922-af62148eacde")]
	public class MelmedexNurbsSurfaceData : _MelmedexNurbsSurfaceDataClass
	{
		static MelmedexNurbsSurfaceData()
		{
			// The factory accepts RegisterObjectCreationCallback only from the static constructor
			// of the class being extended, which is why it sits here and not in the instance
			// constructor.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// This method adds no logic of its own; the result of AnsCoCreateInstance is the
			// return value.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexNurbsSurfaceData), global::System.IntPtr.Zero);
		}

		public MelmedexNurbsSurfaceData()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("7e03b32a-9af4-4476-aa3b-7846a68a6cb4")]
	public class OrphanGeometry : _OrphanGeometryClass
	{
		static OrphanGeometry()
		{
			// The delegate wraps a static method, so the registration holds no OrphanGeometry
			// instance, and every construction of the class goes through the same callback.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// Being private, this is reached only by the runtime through the delegate registered
			// above.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(OrphanGeometry), global::System.IntPtr.Zero);
		}

		public OrphanGeometry()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("d99e2ed0-cfc2-4309-9c7a-da647c10ebc9")]
	public class MelmedexBRepCache : _MelmedexBRepCacheClass
	{
		/// <summary>
		/// Constructing MelmedexBRepCache or touching any static member triggers this initializer,
		/// so the callback is in place before the first native object is requested.
		/// </summary>
		static MelmedexBRepCache()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexBRepCache), global::System.IntPtr.Zero);
		}

		public MelmedexBRepCache()
		{ }
	}
	/// <summary>
	/// Without this attribute, a rename of BRepVT would change its GUID, because Type.GUID would
	/// then follow the type name.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("db753f9d-efdd-412e-95e7-a7523a624650")]
	public class BRepVT : _BRepVTClass
	{
		static BRepVT()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// typeof(BRepVT) yields the same Type object on every call, so every construction
			// sends AnsCoCreateInstance an identical request.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BRepVT), global::System.IntPtr.Zero);
		}

		public BRepVT()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("1ac7f955-98d5-4c0e-9f72-1d0f570f152d")]
	public class MelmedexBodyColl : _MelmedexBodyCollClass
	{
		static MelmedexBodyColl()
		{
			// Registration is per class. This one covers MelmedexBodyColl only, which is why the
			// face, edge and vertex collection classes below each repeat it.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// aggr is the runtime's pointer to the new managed object's IUnknown; the request
			// below is built from the type alone.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexBodyColl), global::System.IntPtr.Zero);
		}

		public MelmedexBodyColl()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("98a8c677-d213-4a53-bb11-da52fc529480")]
	public class MelmedexFaceColl : _MelmedexFaceCollClass
	{
		static MelmedexFaceColl()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// The IntPtr returned is handed back to the runtime as the unmanaged part of the new
			// MelmedexFaceColl.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexFaceColl), global::System.IntPtr.Zero);
		}

		public MelmedexFaceColl()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("7a94423e-56c5-4b88-943c-0c3ae51cbe47")]
	public class MelmedexEdgeColl : _MelmedexEdgeCollClass
	{
		static MelmedexEdgeColl()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexEdgeColl), global::System.IntPtr.Zero);
		}

		public MelmedexEdgeColl()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("7a35a14b-24a5-42d3-a837-8dbbb9432440")]
	public class MelmedexVertexColl : _MelmedexVertexCollClass
	{
		static MelmedexVertexColl()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MelmedexVertexColl), global::System.IntPtr.Zero);
		}

		public MelmedexVertexColl()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("0205e9fd-7f48-4fee-a446-5e4ede72266e")]
	public class TopoCellColl : _TopoCellCollClass
	{
		static TopoCellColl()
		{
			// Type initializers run independently: this registration happens only when
			// TopoCellColl itself is first used, not when any other class in this namespace is.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(TopoCellColl), global::System.IntPtr.Zero);
		}

		public TopoCellColl()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("af2b3d80-a15d-4476-8b22-f2af6680ba4d")]
	public class OrientedCellColl : _OrientedCellCollClass
	{
		static OrientedCellColl()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(OrientedCellColl), global::System.IntPtr.Zero);
		}

		public OrientedCellColl()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("aa64d3b8-ddcf-46c3-b9f5-9825c416b4c7")]
	public class DUMMYANSYSBRep : _DUMMYANSYSBRepClass
	{
		static DUMMYANSYSBRep()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// Only the type argument differs from the neighbouring classes, and it must match the
			// enclosing class for the matching native type to be requested.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DUMMYANSYSBRep), global::System.IntPtr.Zero);
		}

		public DUMMYANSYSBRep()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("65b527c3-8c1c-4979-900f-bcab4ef88a90")]
	public class DSNurbsCurve2d : _DSNurbsCurve2dClass
	{
		static DSNurbsCurve2d()
		{
			// A second registration for DSNurbsCurve2d, for example from a helper method, would be
			// refused, since the factory allows one callback per class.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSNurbsCurve2d), global::System.IntPtr.Zero);
		}

		public DSNurbsCurve2d()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("2fb58807-af57-43af-9003-e9a2e05ba184")]
	public class DSEllipseCurve2d : _DSEllipseCurve2dClass
	{
		static DSEllipseCurve2d()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// An exception thrown by AnsCoCreateInstance is not handled in this method.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSEllipseCurve2d), global::System.IntPtr.Zero);
		}

		public DSEllipseCurve2d()
		{ }
	}
}
