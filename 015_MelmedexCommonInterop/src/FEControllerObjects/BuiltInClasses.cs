/*
 * Gives a set of managed types, spread over five namespaces, a fixed GUID and their own creation
 * path for the unmanaged object behind each instance. Each type's static constructor runs before
 * its first instance is built and registers a private static callback with ExtensibleClassFactory.
 * When the runtime later needs the unmanaged object for a new instance, it calls that callback
 * instead of its default activation. The callback ignores the aggregator pointer it receives and
 * returns whatever MiniCom.AnsCoCreateInstance gives for the type, with zero as the second
 * argument. The types share no state, and every block repeats the same pattern with its own type
 * name and GUID.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// Sets the GUID that Type.GUID reports for this class, so the runtime does not derive one from
	/// the type's name. Each block in this file uses a different value, so a copied block needs a
	/// new one.
	/// </summary>
	[System.Runtime.InteropServices.Guid("d529898e-42bc-4cf5-9d28-56abe4c7a1a3")]
	public class FEBarProperties : _FEBarPropertiesClass
	{
		/// <summary>
		/// Runs once per type, before the first instance is created or any static member is used.
		/// That timing puts the callback in place before the first FEBarProperties construction
		/// reaches the runtime's activation step.
		/// </summary>
		static FEBarProperties()
		{
			// ExtensibleClassFactory accepts a registration only from inside the type's static
			// constructor, and only once per type, so this call cannot move to an instance
			// constructor or a helper method. If it throws, the failure surfaces as
			// TypeInitializationException, and every later use of the type in the application
			// domain throws again rather than retrying.
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		/// <summary>
		/// Matches ObjectCreationDelegate, which takes and returns native pointers. Because nint is
		/// the same type as System.IntPtr, the method group converts directly. Being private and
		/// static, it is reached only through the registration above.
		/// </summary>
		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			// The result is the pointer the runtime takes as the new instance's unmanaged object.
			// The aggregator pointer in aggr is not passed on, and zero goes in its place.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEBarProperties), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// Same pattern as FEBarProperties. Only the typeof argument and this GUID differ, and both
	/// must change together when a block is copied for another type.
	/// </summary>
	[System.Runtime.InteropServices.Guid("59d4005c-13d4-4c49-bad8-bae86632a50e")]
	public class FEBeamProperties : _FEBeamPropertiesClass
	{
		static FEBeamProperties()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			// typeof(FEBeamProperties) names the same class whose static constructor registered
			// this callback, which keeps callback and type paired one to one.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEBeamProperties), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[System.Runtime.InteropServices.Guid("e650aa3a-468c-46e3-b344-73dd47eeeb77")]
	public class FEBeamSection : _FEBeamSectionClass
	{
		/// <summary>
		/// A static constructor takes no parameters and cannot be called directly. The registration
		/// therefore happens implicitly on first use of FEBeamSection, not when the assembly loads.
		/// </summary>
		static FEBeamSection()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEBeamSection), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[System.Runtime.InteropServices.Guid("019fdf57-9e2d-4469-a375-e86cd11ebf7f")]
	public class FEContactProperties : _FEContactPropertiesClass
	{
		static FEContactProperties()
		{
			// A new delegate object is built for this registration. The factory has to keep it in
			// order to call it for each later FEContactProperties construction.
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEContactProperties), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[System.Runtime.InteropServices.Guid("38a35678-74c6-4c1d-953a-b1801b14d319")]
	public class FEMassProperties : _FEMassPropertiesClass
	{
		/// <summary>
		/// Static constructors run under the runtime's type-initialization lock. Two threads
		/// creating the first FEMassProperties at the same moment still register the callback only
		/// once.
		/// </summary>
		static FEMassProperties()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			// Called for every new FEMassProperties instance, not once per type, so each
			// construction goes back to AnsCoCreateInstance.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEMassProperties), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[System.Runtime.InteropServices.Guid("9c8e7277-503c-4e25-9214-aab8098531d3")]
	public class FERodProperties : _FERodPropertiesClass
	{
		static FERodProperties()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		/// <summary>
		/// The aggr parameter is never read, so whatever the runtime passes as the aggregator has
		/// no effect on the returned pointer.
		/// </summary>
		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FERodProperties), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[System.Runtime.InteropServices.Guid("36afeaac-964a-4d94-bbfe-7d089a8248c0")]
	public class FESimulationStep : _FESimulationStepClass
	{
		/// <summary>
		/// Writing typeof(FESimulationStep) elsewhere does not run this constructor. Only creating
		/// an instance or touching a static member does.
		/// </summary>
		static FESimulationStep()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		/// <summary>
		/// Because this callback is private, nothing outside FESimulationStep can call it directly.
		/// The runtime reaches it only through the delegate registered above.
		/// </summary>
		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FESimulationStep), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// GuidAttribute expects the hyphenated form without braces, which every value in this file
	/// follows.
	/// </summary>
	[System.Runtime.InteropServices.Guid("9308b843-e014-46cf-af40-d42aae1e3f1c")]
	public class FESpotWeldProperties : _FESpotWeldPropertiesClass
	{
		static FESpotWeldProperties()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		/// <summary>
		/// Returns the helper's pointer unchanged. No check or wrapping happens between
		/// AnsCoCreateInstance and the runtime.
		/// </summary>
		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FESpotWeldProperties), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[System.Runtime.InteropServices.Guid("b8b1b02a-7cce-4370-a469-c35efbcff0ac")]
	public class FESpringProperties : _FESpringPropertiesClass
	{
		/// <summary>
		/// Reflection-based creation, such as Activator.CreateInstance, also triggers this static
		/// constructor first, so it too goes through the registered callback.
		/// </summary>
		static FESpringProperties()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FESpringProperties), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// The GUID belongs to FEABAQUSElementType alone. FESTLElementType below has its own value and
	/// its own registration.
	/// </summary>
	[System.Runtime.InteropServices.Guid("74ab7abc-11f3-40cb-836e-ee06e84933c3")]
	public class FEABAQUSElementType : _FEABAQUSElementTypeClass
	{
		static FEABAQUSElementType()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEABAQUSElementType), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[System.Runtime.InteropServices.Guid("f11ca9cc-2279-4171-bda0-826ee34a1ff5")]
	public class FESTLElementType : _FESTLElementTypeClass
	{
		static FESTLElementType()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		/// <summary>
		/// Uses typeof(FESTLElementType), not the base class, so the helper receives the derived
		/// type being constructed.
		/// </summary>
		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FESTLElementType), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// FEBendProperties and FEBendPropertiesSet are separate types with separate GUIDs. Creating
	/// one does not run the other's static constructor.
	/// </summary>
	[System.Runtime.InteropServices.Guid("e7501ecc-e29e-4cd4-8f25-c7a087309eea")]
	public class FEBendProperties : _FEBendPropertiesClass
	{
		static FEBendProperties()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEBendProperties), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[System.Runtime.InteropServices.Guid("b6b6c90c-4455-4fa3-84db-99f889753313")]
	public class FEBendPropertiesSet : _FEBendPropertiesSetClass
	{
		static FEBendPropertiesSet()
		{
			// Registers only for FEBendPropertiesSet. The callback registered by FEBendProperties
			// is never used for instances of this class.
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEBendPropertiesSet), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// FEJointProperties and FEJointSection follow the same independent pattern. Each needs its own
	/// first use before its callback is in place.
	/// </summary>
	[System.Runtime.InteropServices.Guid("334ab8f2-4de8-4194-a755-a62646241463")]
	public class FEJointProperties : _FEJointPropertiesClass
	{
		static FEJointProperties()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEJointProperties), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[System.Runtime.InteropServices.Guid("5c128f46-c9f3-43a8-be8b-9ea41227dd8c")]
	public class FEJointSection : _FEJointSectionClass
	{
		static FEJointSection()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		/// <summary>
		/// The zero second argument is fixed at compile time and does not depend on the instance or
		/// the aggregator being created.
		/// </summary>
		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEJointSection), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// FEResults and FEResult below differ by one letter, and each typeof must name its own class.
	/// Swapping them would pair each GUID's type with the other class's callback.
	/// </summary>
	[System.Runtime.InteropServices.Guid("c7893ecc-5653-4fc9-9743-7692ca93ade1")]
	public class FEResults : _FEResultsClass
	{
		static FEResults()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEResults), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[System.Runtime.InteropServices.Guid("c72edb8f-db41-487b-9fde-efbc7505de32")]
	public class FEResult : _FEResultClass
	{
		static FEResult()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		/// <summary>
		/// Same signature as the other callbacks. The aggr value the runtime supplies for FEResult
		/// is dropped here as well.
		/// </summary>
		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEResult), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// FETables and FETable are likewise distinct registrations with distinct GUIDs.
	/// </summary>
	[System.Runtime.InteropServices.Guid("fad60ede-0c01-4009-9b95-9def2c1413ee")]
	public class FETables : _FETablesClass
	{
		static FETables()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FETables), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[System.Runtime.InteropServices.Guid("c60a7069-019a-41e2-a20e-1befe3e14a58")]
	public class FETable : _FETableClass
	{
		static FETable()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			// typeof(FETable), not typeof(FETables), is what this class hands to the helper.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FETable), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// FEPlots and FEPlot pair up the same way as the results and tables types above. Each
	/// registers only itself.
	/// </summary>
	[System.Runtime.InteropServices.Guid("eb930972-3cfe-4443-ae45-63662b1c5029")]
	public class FEPlots : _FEPlotsClass
	{
		static FEPlots()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEPlots), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[System.Runtime.InteropServices.Guid("e5efee71-bb06-4b7d-a3b1-210c1189eda3")]
	public class FEPlot : _FEPlotClass
	{
		static FEPlot()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			// Each FEPlot construction triggers one call here, after the static constructor has
			// already run once.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEPlot), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// FETimeHistory is the singular type, and FETimeHistories below is the plural one. Their GUIDs
	/// and typeof arguments must not be exchanged.
	/// </summary>
	[System.Runtime.InteropServices.Guid("6f2f402e-86ee-4ebd-b35b-ea1afa0b6405")]
	public class FETimeHistory : _FETimeHistoryClass
	{
		static FETimeHistory()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FETimeHistory), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[System.Runtime.InteropServices.Guid("f6dc9487-1480-4152-8685-074c56197804")]
	public class FETimeHistories : _FETimeHistoriesClass
	{
		static FETimeHistories()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			// Returns the pointer for FETimeHistories, matching the class that registered this
			// callback.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FETimeHistories), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[System.Runtime.InteropServices.Guid("ca664211-780e-4e02-8fa7-44e6ba5b36de")]
	public class FEServices : _FEServicesClass
	{
		/// <summary>
		/// Until this static constructor has run, no callback exists for FEServices. The first
		/// construction is what installs it before the runtime needs it.
		/// </summary>
		static FEServices()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEServices), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// EDMaterialHelper sits in the FEControllerObjects namespace despite its different prefix. Its
	/// registration works exactly like the FE types around it.
	/// </summary>
	[System.Runtime.InteropServices.Guid("d357aa99-e1c6-4cef-aa40-e87f6c8ca931")]
	public class EDMaterialHelper : _EDMaterialHelperClass
	{
		static EDMaterialHelper()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(EDMaterialHelper), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[System.Runtime.InteropServices.Guid("788054d8-0b0c-4295-b3ee-36073cf3a9d2")]
	public class FEControllerPluginSettings : _FEControllerPluginSettingsClass
	{
		/// <summary>
		/// The registration is tied to FEControllerPluginSettings alone, and a derived class of it
		/// would need its own static constructor to register differently.
		/// </summary>
		static FEControllerPluginSettings()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEControllerPluginSettings), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[System.Runtime.InteropServices.Guid("f3999409-4850-437c-82ff-52c97978e3ac")]
	public class FECInputMeshImportInfo : _FECInputMeshImportInfoClass
	{
		static FECInputMeshImportInfo()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			// Passes FECInputMeshImportInfo, the class spelled with the extra C, so the typeof
			// argument must keep that exact name.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FECInputMeshImportInfo), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[System.Runtime.InteropServices.Guid("648cdf33-8548-4bf2-9c8c-8d3d123db7d9")]
	public class FEConverter : _FEConverterClass
	{
		static FEConverter()
		{
			// As with every block here, this line must stay inside the static constructor. Moving
			// it into an instance constructor would run it on every construction, and the factory
			// rejects that.
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEConverter), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[System.Runtime.InteropServices.Guid("b9558895-9e47-4667-a085-2680c6a969fb")]
	public class FEErrorHelper : _FEErrorHelperClass
	{
		static FEErrorHelper()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			// The helper's return value goes straight back to the runtime for FEErrorHelper, so
			// any failure reported by AnsCoCreateInstance reaches the construction of the
			// instance.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEErrorHelper), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// FEProgressArg and FEStatusArg below are separate types, each with its own GUID and callback.
	/// </summary>
	[System.Runtime.InteropServices.Guid("3b8858ef-2ab4-434d-9f47-c622e3e35a83")]
	public class FEProgressArg : _FEProgressArgClass
	{
		static FEProgressArg()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEProgressArg), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[System.Runtime.InteropServices.Guid("60dbd401-5dc6-4e75-b19e-c134b5287a22")]
	public class FEStatusArg : _FEStatusArgClass
	{
		static FEStatusArg()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			// Last block of the FEControllerObjects namespace. It returns the helper's pointer for
			// FEStatusArg unchanged.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FEStatusArg), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.DesignAssessmentAssembly
{
	/// <summary>
	/// The short names Controller and Helper are resolved inside
	/// Melmedex.Common.Interop.DesignAssessmentAssembly, so typeof(Controller) here binds to this
	/// class through ordinary name lookup.
	/// </summary>
	[System.Runtime.InteropServices.Guid("732cea3e-ab44-3d07-8e48-20c1949a74df")]
	public class Controller : _ControllerClass
	{
		static Controller()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Controller), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.DesignAssessmentAssembly
{
	[System.Runtime.InteropServices.Guid("67103ccd-f84a-30a1-9ed1-bc93adde36f7")]
	public class Helper : _HelperClass
	{
		static Helper()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			// typeof(Helper) resolves to this class, not to any other Helper type, because the
			// enclosing namespace is searched first.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(Helper), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.ActivePIMgrClient
{
	[System.Runtime.InteropServices.Guid("1faa6cb0-b0c9-47c2-91c8-5ceee2596a77")]
	public class ActivePIMgrObject : _ActivePIMgrObjectClass
	{
		static ActivePIMgrObject()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ActivePIMgrObject), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.ActivePIMgrClient
{
	/// <summary>
	/// This class shares its name with its enclosing namespace. Inside the namespace,
	/// ActivePIMgrClient resolves to this class. In the parent namespace Melmedex.Common.Interop,
	/// the same name resolves to the namespace, so outside code needs the full name.
	/// </summary>
	[System.Runtime.InteropServices.Guid("b89d76b0-0f47-427d-ad4d-96a8e1c11695")]
	public class ActivePIMgrClient : _ActivePIMgrClientClass
	{
		static ActivePIMgrClient()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			// Because the simple name is looked up from inside the namespace, this typeof still
			// names the class and not the namespace of the same name.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ActivePIMgrClient), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.ActivePIMgrClient
{
	/// <summary>
	/// ActivePlugInServer and ActiveDirectPlugInServer below differ only by the word Direct, and
	/// each keeps its own GUID and typeof argument.
	/// </summary>
	[System.Runtime.InteropServices.Guid("b671c90d-f28b-4a98-bd4d-8cbbcce87dea")]
	public class ActivePlugInServer : _ActivePlugInServerClass
	{
		static ActivePlugInServer()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ActivePlugInServer), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.ActivePIMgrClient
{
	/// <summary>
	/// The Direct variants in this namespace mirror the non-Direct ones. Each has a distinct GUID
	/// and an independent registration.
	/// </summary>
	[System.Runtime.InteropServices.Guid("1816bfe9-197a-48bb-971c-5196aed4a6ac")]
	public class ActiveDirectPIMgrObject : _ActiveDirectPIMgrObjectClass
	{
		static ActiveDirectPIMgrObject()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ActiveDirectPIMgrObject), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.ActivePIMgrClient
{
	[System.Runtime.InteropServices.Guid("5562bca0-80df-4c4c-8f9e-81455c8fef3b")]
	public class ActiveDirectPIMgrClient : _ActiveDirectPIMgrClientClass
	{
		static ActiveDirectPIMgrClient()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			// Returns the pointer for ActiveDirectPIMgrClient, the Direct counterpart of
			// ActivePIMgrClient above.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ActiveDirectPIMgrClient), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.ActivePIMgrClient
{
	[System.Runtime.InteropServices.Guid("b62096ad-32b6-4508-be15-553dff4e0cdc")]
	public class ActiveDirectPlugInServer : _ActiveDirectPlugInServerClass
	{
		static ActiveDirectPlugInServer()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ActiveDirectPlugInServer), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.MeshingController
{
	/// <summary>
	/// In the MeshingController namespace, each of the classes registers its own callback on first
	/// use, exactly as in the other namespaces.
	/// </summary>
	[System.Runtime.InteropServices.Guid("e22c57b7-6e2d-4458-9f19-90f5d3099564")]
	public class MeshingDriver : _MeshingDriverClass
	{
		static MeshingDriver()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MeshingDriver), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.MeshingController
{
	[System.Runtime.InteropServices.Guid("ed0520d5-e114-40ba-a3b5-1fa2053d237f")]
	public class ProgressHandler : _ProgressHandlerClass
	{
		static ProgressHandler()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			// Each ProgressHandler construction goes through this callback, with the aggregator
			// dropped and zero passed instead.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ProgressHandler), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.MeshingController
{
	[System.Runtime.InteropServices.Guid("f40e151f-bb64-4e00-9f2b-5947dadb6864")]
	public class MeshDefaultAttributes : _MeshDefaultAttributesClass
	{
		static MeshDefaultAttributes()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			// Supplies the unmanaged object for every MeshDefaultAttributes instance created after
			// the static constructor has registered this callback.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(MeshDefaultAttributes), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// In the WBConfigMgr namespace, each type gets its own GUID and its own creation callback.
	/// </summary>
	[System.Runtime.InteropServices.Guid("a436a9af-15ae-4669-8055-d066cf7474bb")]
	public class WBConfigurationMgr : _WBConfigurationMgrClass
	{
		static WBConfigurationMgr()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBConfigurationMgr), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.WBConfigMgr
{
	[System.Runtime.InteropServices.Guid("a77fdd62-3b07-4a5a-824f-1a292b1fcddb")]
	public class WBConfiguration : _WBConfigurationClass
	{
		static WBConfiguration()
		{
			// As in every block, registering from the static constructor guarantees the callback
			// exists before the first WBConfiguration construction asks for one.
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBConfiguration), System.IntPtr.Zero);
		}
	}
}

namespace Melmedex.Common.Interop.WBConfigMgr
{
	[System.Runtime.InteropServices.Guid("17ec9a4a-3705-4f51-9969-88775457a104")]
	public class WBConfigurationComponent : _WBConfigurationComponentClass
	{
		static WBConfigurationComponent()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static nint ClassFactoryCreateObjectDelegate(nint aggr)
		{
			// The final block follows the same pattern, returning the pointer that
			// AnsCoCreateInstance produces for WBConfigurationComponent.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(WBConfigurationComponent), System.IntPtr.Zero);
		}
	}
}
