/*
 * Eleven managed classes each wrap a COM object. Each static constructor hands
 * ExtensibleClassFactory a callback, and when an instance is later constructed the runtime calls
 * it to get the unmanaged IUnknown that the managed object will wrap. Every callback asks
 * MiniCom.MelvirenCoCreateInstance for an object of its own class and passes IntPtr.Zero rather
 * than the aggr pointer it receives. The registration sits in the static constructor, and the
 * language runs that before the first instance is created, so the callback is in place by the time
 * construction needs it.
 */
using System;
using System.Runtime.InteropServices;
using Melviren.ComponentSystem.Interop;

namespace Melviren.StructuredStorage
{
	/// <summary>
	/// The Guid attribute sets the class identifier COM associates with this type, and each class
	/// in the file carries a different one.
	/// </summary>
	[Guid("e9620042-e548-4a9d-8cfa-b44b78a77dec")]
	public class StreamOnHDF5 : _StreamOnHDF5Class
	{
		/// <summary>
		/// RegisterObjectCreationCallback has to be called from the static constructor of the
		/// registering class, so this call cannot move to an instance constructor or a helper
		/// method.
		/// </summary>
		static StreamOnHDF5()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		/// <summary>
		/// aggr is the pointer the factory passes in; it is not forwarded, so
		/// MelvirenCoCreateInstance always receives IntPtr.Zero as its second argument.
		/// </summary>
		static private IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// Returns the unknown pointer from MiniCom.MelvirenCoCreateInstance unchanged; any
			// failure there reaches the factory unchanged.
			return MiniCom.MelvirenCoCreateInstance(typeof(StreamOnHDF5), IntPtr.Zero);
		}
	}
	/// <summary>
	/// This class follows the StreamOnHDF5 pattern and differs only in its Guid and in the type
	/// handed to MelvirenCoCreateInstance, so adding a class by copying a block means changing
	/// both.
	/// </summary>
	[Guid("d777c68c-d309-4c5f-a974-6d14e567570f")]
	public class StorageOnHDF5 : _StorageOnHDF5Class
	{
		static StorageOnHDF5()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		static private IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.MelvirenCoCreateInstance(typeof(StorageOnHDF5), IntPtr.Zero);
		}
	}
	[Guid("abdf84ab-533e-49ec-bf2e-f09c194d0f7c")]
	public class StorageAPIOnHDF5 : _StorageAPIOnHDF5Class
	{
		static StorageAPIOnHDF5()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		static private IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.MelvirenCoCreateInstance(typeof(StorageAPIOnHDF5), IntPtr.Zero);
		}
	}
	[Guid("dfb2bc85-c6c8-46a1-9977-0a31159449d0")]
	public class StgFileCppImpl : _StgFileCppImplClass
	{
		static StgFileCppImpl()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		static private IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.MelvirenCoCreateInstance(typeof(StgFileCppImpl), IntPtr.Zero);
		}
	}
	[Guid("da6b15e6-cf20-4386-ae99-3e81075c8b7c")]
	public class StgGroupCppImpl : _StgGroupCppImplClass
	{
		static StgGroupCppImpl()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		static private IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.MelvirenCoCreateInstance(typeof(StgGroupCppImpl), IntPtr.Zero);
		}
	}
	[Guid("39de3a22-f710-4b70-9a4f-d365f6e97ba8")]
	public class StgDatasetCppImpl : _StgDatasetCppImplClass
	{
		static StgDatasetCppImpl()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		static private IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.MelvirenCoCreateInstance(typeof(StgDatasetCppImpl), IntPtr.Zero);
		}
	}
	[Guid("4f006f95-9def-42b9-b58b-ce5102906e2b")]
	public class StgDatatypeCppImpl : _StgDatatypeCppImplClass
	{
		static StgDatatypeCppImpl()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		static private IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.MelvirenCoCreateInstance(typeof(StgDatatypeCppImpl), IntPtr.Zero);
		}
	}
	[Guid("314fe38d-1637-462f-acb4-08bdee08b5aa")]
	public class StgAttrCppImpl : _StgAttrCppImplClass
	{
		static StgAttrCppImpl()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		static private IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.MelvirenCoCreateInstance(typeof(StgAttrCppImpl), IntPtr.Zero);
		}
	}
	[Guid("abd73f08-7454-48c2-a0f8-6ad884fe9c20")]
	public class StgGroupListCppImpl : _StgGroupListCppImplClass
	{
		static StgGroupListCppImpl()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		static private IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.MelvirenCoCreateInstance(typeof(StgGroupListCppImpl), IntPtr.Zero);
		}
	}
	[Guid("2daba21c-3461-465e-93dd-c24ab19d9057")]
	public class StgDatasetListCppImpl : _StgDatasetListCppImplClass
	{
		static StgDatasetListCppImpl()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		static private IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.MelvirenCoCreateInstance(typeof(StgDatasetListCppImpl), IntPtr.Zero);
		}
	}
	[Guid("d954efbd-42c4-416d-832f-72924f811656")]
	public class StgAttributeListCppImpl : _StgAttributeListCppImplClass
	{
		static StgAttributeListCppImpl()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		static private IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// As in the other ten callbacks, the type passed is the enclosing class, and the
			// second argument is IntPtr.Zero regardless of aggr.
			return MiniCom.MelvirenCoCreateInstance(typeof(StgAttributeListCppImpl), IntPtr.Zero);
		}
	}
}
