/*
 * Connects twelve managed classes to native objects by way of ExtensibleClassFactory. Every class
 * follows one pattern: its static constructor registers a delegate over its private callback, the
 * runtime invokes that callback for each new instance, and the callback returns the pointer
 * AnsCoCreateInstance produces for the class's own type. The classes share no state. The only
 * order that matters is that a class's registration precede its first construction, which the
 * static constructor guarantees.
 */
namespace Melmedex.Common.Interop.ParameterManager
{
	/// <summary>
	/// The attribute fixes ContinuousItf's Type.GUID. Without it, the runtime would derive a GUID
	/// from the type name, so a rename would change it.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("8e2da714-2c7d-4720-8bfb-ccc4b7ceebf4")]
	public class ContinuousItf : _ContinuousItfClass
	{
		static ContinuousItf()
		{
			// Only a static constructor may make this call, and only once for ContinuousItf; the
			// type initializer meets both conditions because the runtime runs it once per type.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// Returns the IUnknown pointer of the native object backing the new ContinuousItf,
			// exactly as AnsCoCreateInstance produced it.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ContinuousItf), global::System.IntPtr.Zero);
		}

		public ContinuousItf()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("bf5eb699-331c-4ded-b3a9-b7912bf19d02")]
	public class ArrayBasedItf : _ArrayBasedItfClass
	{
		/// <summary>
		/// The first use of ArrayBasedItf, whether construction or any static access, runs this
		/// before anything else in the class.
		/// </summary>
		static ArrayBasedItf()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// Must stay typeof(ArrayBasedItf); passing a neighbouring class's type would request a
			// native object of that other type.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ArrayBasedItf), global::System.IntPtr.Zero);
		}

		public ArrayBasedItf()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("faa9dc52-4d62-4eb2-9574-083687f4fe70")]
	public class BooleanItf : _BooleanItfClass
	{
		static BooleanItf()
		{
			// An exception here would leave BooleanItf unusable, with a
			// TypeInitializationException on every later attempt to create it.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BooleanItf), global::System.IntPtr.Zero);
		}

		/// <summary>
		/// The empty body means a BooleanItf gets no managed setup beyond what its base class does.
		/// </summary>
		public BooleanItf()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("b93781a6-c833-4854-b966-779a3632ff8e")]
	public class UsabilityItf : _UsabilityItfClass
	{
		static UsabilityItf()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		/// <summary>
		/// aggr carries the new managed object's IUnknown from the runtime; the call below is made
		/// from the type and IntPtr.Zero.
		/// </summary>
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(UsabilityItf), global::System.IntPtr.Zero);
		}

		public UsabilityItf()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("13fe77f6-1c1e-48b5-81d9-8184bc71f9bc")]
	public class DistributionItf : _DistributionItfClass
	{
		static DistributionItf()
		{
			// The delegate is over a static method, so registering it ties no DistributionItf
			// instance to the factory.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DistributionItf), global::System.IntPtr.Zero);
		}

		public DistributionItf()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("dfb7743a-02a2-4a48-b059-e1eb683dc55d")]
	public class ContinuousOutputItf : _ContinuousOutputItfClass
	{
		static ContinuousOutputItf()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ContinuousOutputItf), global::System.IntPtr.Zero);
		}

		public ContinuousOutputItf()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("980b6aea-2202-4510-8aa5-e2b10118e491")]
	public class VectorOutputItf : _VectorOutputItfClass
	{
		static VectorOutputItf()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// Private, so the registered delegate is the only route by which this is called.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(VectorOutputItf), global::System.IntPtr.Zero);
		}

		public VectorOutputItf()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("8b354b1a-8851-498e-87a7-eb3fef4e0053")]
	public class DerivedOutputItf : _DerivedOutputItfClass
	{
		static DerivedOutputItf()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DerivedOutputItf), global::System.IntPtr.Zero);
		}

		public DerivedOutputItf()
		{ }
	}
	/// <summary>
	/// DistributionAttributeItf and DistributionAttributesItf below differ by one letter. Each has
	/// its own GUID, registration and typeof, and mixing them up in a copied block would request
	/// the wrong native type.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("56eb7447-c48e-4f64-8c62-53940bae30d7")]
	public class DistributionAttributeItf : _DistributionAttributeItfClass
	{
		static DistributionAttributeItf()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DistributionAttributeItf), global::System.IntPtr.Zero);
		}

		public DistributionAttributeItf()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("8c8175f3-8352-43c0-9f78-3f2b19ecfcb6")]
	public class DistributionAttributesItf : _DistributionAttributesItfClass
	{
		static DistributionAttributesItf()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// typeof(DistributionAttributesItf), the plural one, matches the enclosing class as
			// required.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DistributionAttributesItf), global::System.IntPtr.Zero);
		}

		public DistributionAttributesItf()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("1d875e20-39c1-4546-8cc5-7b50f830dc76")]
	public class ConfigurationManagerItf : _ConfigurationManagerItfClass
	{
		static ConfigurationManagerItf()
		{
			// This registration covers ConfigurationManagerItf only; no other class in the
			// namespace is served by it.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ConfigurationManagerItf), global::System.IntPtr.Zero);
		}

		public ConfigurationManagerItf()
		{ }
	}
	[global::System.Runtime.InteropServices.Guid("5d011c88-05b0-4cfe-92b1-1ba9715b9bfb")]
	public class DistributionManagerItf : _DistributionManagerItfClass
	{
		static DistributionManagerItf()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new global::System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static global::System.IntPtr ClassFactoryCreateObjectDelegate(global::System.IntPtr aggr)
		{
			// Nothing here catches an exception from AnsCoCreateInstance.
			return global::Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DistributionManagerItf), global::System.IntPtr.Zero);
		}

		public DistributionManagerItf()
		{ }
	}
}
