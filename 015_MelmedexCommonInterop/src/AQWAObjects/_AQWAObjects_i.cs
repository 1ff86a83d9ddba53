/*
 * Declares managed classes that each extend a COM interop base class and take over how the
 * unmanaged object behind every new instance is created. Every class follows one pattern. A
 * GuidAttribute fixes its COM identity, and its static constructor registers a creation callback
 * with ExtensibleClassFactory. That callback asks MiniCom for an object of the class's own Type.
 * The runtime runs the static constructor once, before the first instance, so the callback is in
 * place when the public parameterless constructor first runs, and each later instance gets its
 * unmanaged object from that callback.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Fixes the GUID the runtime reports for this managed class; without the attribute a GUID
	/// would be generated from the type's name and assembly, so each value here should stay unique
	/// and unchanged.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("21f56890-969b-424c-b2b1-790026dd4517")]
	public class AQWAProjectMgr : _AQWAProjectMgrClass
	{
		/// <summary>
		/// Runs once, before the first instance is created or a static member is used, which is why
		/// the callback registration lives here and not in the instance constructor.
		/// </summary>
		static AQWAProjectMgr()
		{
			// The runtime accepts this registration only from the static constructor of the class
			// that extends the COM type, and only one callback may be registered per class.
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		/// <summary>
		/// Called by the runtime for each new instance, before its constructor body runs, to supply
		/// the unmanaged object: aggr carries the managed outer object's IUnknown, and the returned
		/// pointer is used as the inner object's IUnknown.
		/// </summary>
		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			// The aggr argument is not forwarded; a zero pointer goes in its place, and the Type
			// passed must stay this enclosing class.
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAProjectMgr), System.IntPtr.Zero);
		}

		/// <summary>
		/// Lets callers write new with no arguments; object creation invokes the registered
		/// callback before this body runs.
		/// </summary>
		public AQWAProjectMgr()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("900d8b60-2e5d-4292-939e-9a88b572c573")]
	public class AQWAProject : _AQWAProjectClass
	{
		static AQWAProject()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			// typeof names this class; if the class were copied and this argument left naming
			// another type, instances of the copy would get the other type's object.
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAProject), System.IntPtr.Zero);
		}

		public AQWAProject()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("fa021be9-c056-45b9-8192-b33050dc4a1e")]
	public class AQWAUnitTool : _AQWAUnitToolClass
	{
		/// <summary>
		/// Because a static constructor runs at most once per application domain, the callback is
		/// registered exactly once for this type, however many instances are made.
		/// </summary>
		static AQWAUnitTool()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAUnitTool), System.IntPtr.Zero);
		}

		public AQWAUnitTool()
		{
		}
	}

	/// <summary>
	/// This GUID must differ from every other class's; two classes sharing one would report the
	/// same COM identity.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("f7ef5416-5a25-4273-9237-6edf76d88b44")]
	public class AQWAModel : _AQWAModelClass
	{
		static AQWAModel()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAModel), System.IntPtr.Zero);
		}

		/// <summary>
		/// Constructing with new runs the registered callback first, so this body runs after the
		/// unmanaged object has been returned.
		/// </summary>
		public AQWAModel()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("32d66d65-d6f8-4f0b-b666-902d114044b1")]
	public class AQWAGeometry : _AQWAGeometryClass
	{
		static AQWAGeometry()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		/// <summary>
		/// The aggr pointer is ignored here; MiniCom receives a zero pointer as its second
		/// argument, as in each sibling callback.
		/// </summary>
		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAGeometry), System.IntPtr.Zero);
		}

		public AQWAGeometry()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("533558d7-c56a-4f4a-b1f4-d0f7d78aaf2e")]
	public class AQWAExtendedMesh : _AQWAExtendedMeshClass
	{
		/// <summary>
		/// If registration throws, the static constructor fails and the runtime raises
		/// TypeInitializationException on every later use of this type.
		/// </summary>
		static AQWAExtendedMesh()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAExtendedMesh), System.IntPtr.Zero);
		}

		public AQWAExtendedMesh()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("921de469-c415-41e3-8409-9609edb04962")]
	public class AQWAPart : _AQWAPartClass
	{
		static AQWAPart()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		/// <summary>
		/// Private and static, so only the registration above hands it out; the method group
		/// converts to an ObjectCreationDelegate there.
		/// </summary>
		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAPart), System.IntPtr.Zero);
		}

		public AQWAPart()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("863f1928-6ca8-4889-a251-93e46702a027")]
	public class AQWABody : _AQWABodyClass
	{
		static AQWABody()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			// The pointer from MiniCom is returned as is, with no wrapping or conversion.
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWABody), System.IntPtr.Zero);
		}

		/// <summary>
		/// Any initialization added here would run after the callback has attached the unmanaged
		/// object.
		/// </summary>
		public AQWABody()
		{
		}
	}

	/// <summary>
	/// An explicit GUID keeps the class's identity stable when the type is renamed or moved, unlike
	/// the generated fallback.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("9ae53807-b423-4cf2-8546-ba1d4a1c5517")]
	public class AQWAAnalysis : _AQWAAnalysisClass
	{
		static AQWAAnalysis()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAAnalysis), System.IntPtr.Zero);
		}

		public AQWAAnalysis()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("f6c092eb-09de-4538-8169-d53187f60eee")]
	public class AQWAAnalysisOptions : _AQWAAnalysisOptionsClass
	{
		/// <summary>
		/// Constructing an instance or touching any static member first runs this constructor, so
		/// the callback is registered before any creation of this class reaches the runtime.
		/// </summary>
		static AQWAAnalysisOptions()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAAnalysisOptions), System.IntPtr.Zero);
		}

		public AQWAAnalysisOptions()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("3b9e7155-d28c-4c00-b232-95007faae7ab")]
	public class AQWAUserObject : _AQWAUserObjectClass
	{
		static AQWAUserObject()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		/// <summary>
		/// Receives the outer object's IUnknown pointer for aggregation; this body never reads it.
		/// </summary>
		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAUserObject), System.IntPtr.Zero);
		}

		public AQWAUserObject()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("bd385a30-03f1-497f-bbc9-6acab63b25b4")]
	public class AQWAMeshInflationControl : _AQWAMeshInflationControlClass
	{
		static AQWAMeshInflationControl()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAMeshInflationControl), System.IntPtr.Zero);
		}

		/// <summary>
		/// Public so other code can create the class directly; the runtime's creation path, not
		/// this empty body, fetches the unmanaged object.
		/// </summary>
		public AQWAMeshInflationControl()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("44910ba9-bc05-4164-8d6c-df1f6b5562c8")]
	public class AQWAMeshPinchingControl : _AQWAMeshPinchingControlClass
	{
		static AQWAMeshPinchingControl()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			// Returns the IUnknown pointer the runtime uses as the inner, unmanaged part of the
			// new managed instance.
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAMeshPinchingControl), System.IntPtr.Zero);
		}

		public AQWAMeshPinchingControl()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("e8478efe-1701-478c-a80f-ddb350516a2f")]
	public class AQWAMeshSizing : _AQWAMeshSizingClass
	{
		static AQWAMeshSizing()
		{
			// Only one callback may be registered per class, so this call must remain the only
			// registration for this type.
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAMeshSizing), System.IntPtr.Zero);
		}

		public AQWAMeshSizing()
		{
		}
	}

	/// <summary>
	/// The runtime reports this value as the class's GUID wherever the type's COM identity is asked
	/// for.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("833db618-7f2c-44ba-a18d-2886e710916d")]
	public class AQWAWaveDirection : _AQWAWaveDirectionClass
	{
		static AQWAWaveDirection()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			// Called once for each managed instance; this method keeps nothing between calls.
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAWaveDirection), System.IntPtr.Zero);
		}

		public AQWAWaveDirection()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("807bf23c-5d34-4757-9b15-befd4b3cc295")]
	public class AQWAWaveFrequency : _AQWAWaveFrequencyClass
	{
		/// <summary>
		/// The static constructor holds only the registration, so no other type-level setup has an
		/// order that could matter.
		/// </summary>
		static AQWAWaveFrequency()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAWaveFrequency), System.IntPtr.Zero);
		}

		public AQWAWaveFrequency()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("68be4d0e-c851-4a1a-beee-0bf2f72de360")]
	public class AQWAGraphicsMgr : _AQWAGraphicsMgrClass
	{
		static AQWAGraphicsMgr()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		/// <summary>
		/// The signature, IntPtr in and IntPtr out, matches ObjectCreationDelegate; changing it
		/// would stop the method group from converting at the registration call.
		/// </summary>
		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAGraphicsMgr), System.IntPtr.Zero);
		}

		public AQWAGraphicsMgr()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("d735f643-d82e-4ede-9992-c6d4463638bd")]
	public class AQWAStructureSelection : _AQWAStructureSelectionClass
	{
		static AQWAStructureSelection()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAStructureSelection), System.IntPtr.Zero);
		}

		/// <summary>
		/// With no parameters and no body, constructing this class does nothing beyond the base
		/// construction and the callback registered above.
		/// </summary>
		public AQWAStructureSelection()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("bb1049b2-4531-4631-814f-592de3f58e0c")]
	public class AQWAStructureMass : _AQWAStructureMassClass
	{
		static AQWAStructureMass()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			// Passes its own Type, so MiniCom is asked for exactly this class and not for the base
			// class it extends.
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAStructureMass), System.IntPtr.Zero);
		}

		public AQWAStructureMass()
		{
		}
	}

	/// <summary>
	/// Together with the registration below, this class replaces the runtime's default creation of
	/// the unmanaged object behind it.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("74c1ad55-29d9-4428-b17b-f4bee078b3fb")]
	public class AQWAPointBuoyancy : _AQWAPointBuoyancyClass
	{
		static AQWAPointBuoyancy()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAPointBuoyancy), System.IntPtr.Zero);
		}

		public AQWAPointBuoyancy()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("e06b916b-0620-4b92-9a41-2be6747b70e6")]
	public class AQWADisc : _AQWADiscClass
	{
		static AQWADisc()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			// The second argument is always a zero pointer here, whatever aggr value the runtime
			// supplies.
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWADisc), System.IntPtr.Zero);
		}

		public AQWADisc()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("0eec55df-c23a-49d8-90c5-8726759c7c2c")]
	public class AQWAResults : _AQWAResultsClass
	{
		/// <summary>
		/// Static constructors run without being called explicitly, so users of this class need no
		/// setup step before new.
		/// </summary>
		static AQWAResults()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAResults), System.IntPtr.Zero);
		}

		public AQWAResults()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("66b1d850-97ab-47d8-bf0b-e0472fc2688f")]
	public class AQWAResultsHydrostatics : _AQWAResultsHydrostaticsClass
	{
		static AQWAResultsHydrostatics()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		/// <summary>
		/// Runs once per constructed instance; for example, creating three instances calls it three
		/// times.
		/// </summary>
		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAResultsHydrostatics), System.IntPtr.Zero);
		}

		public AQWAResultsHydrostatics()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("ccd1dcad-2acd-41f2-85a5-e52e14fa2798")]
	public class AQWAResultsStabilityEigenModes : _AQWAResultsStabilityEigenModesClass
	{
		static AQWAResultsStabilityEigenModes()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAResultsStabilityEigenModes), System.IntPtr.Zero);
		}

		/// <summary>
		/// Default constructor; the inherited base construction is what reaches the runtime's
		/// creation path and, through it, the callback.
		/// </summary>
		public AQWAResultsStabilityEigenModes()
		{
		}
	}

	/// <summary>
	/// Each class in this file has its own GUID; a copy of this class for a new type needs a fresh
	/// value, not this one.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("1feb17cd-d8ce-44f5-ab27-496862855351")]
	public class AQWAResultsTimeDomainStatistics : _AQWAResultsTimeDomainStatisticsClass
	{
		static AQWAResultsTimeDomainStatistics()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAResultsTimeDomainStatistics), System.IntPtr.Zero);
		}

		public AQWAResultsTimeDomainStatistics()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("3a21bbc0-f10a-4974-b513-3b947dbe220c")]
	public class AQWAResultsFrequencyDomainStatistics : _AQWAResultsFrequencyDomainStatisticsClass
	{
		static AQWAResultsFrequencyDomainStatistics()
		{
			// This is the single place where creation of this class is redirected to the callback
			// below.
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAResultsFrequencyDomainStatistics), System.IntPtr.Zero);
		}

		public AQWAResultsFrequencyDomainStatistics()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("d3ecb352-c557-4497-8347-f03618bd1806")]
	public class AQWAResultsMgr : _AQWAResultsMgrClass
	{
		static AQWAResultsMgr()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			// The Type passed is the only thing that sets this callback apart from the others in
			// the file.
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAResultsMgr), System.IntPtr.Zero);
		}

		public AQWAResultsMgr()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("84a5db0b-9605-4182-8a41-698e36d8eb2d")]
	public class AQWAResultsHydrodynamicGraphs : _AQWAResultsHydrodynamicGraphsClass
	{
		/// <summary>
		/// Registration happens on first use of this class, not when the assembly loads.
		/// </summary>
		static AQWAResultsHydrodynamicGraphs()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAResultsHydrodynamicGraphs), System.IntPtr.Zero);
		}

		public AQWAResultsHydrodynamicGraphs()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("ee4b087f-9175-4539-af6f-8bb22cb3c8b9")]
	public class AQWAResultsPressuresMotions : _AQWAResultsPressuresMotionsClass
	{
		static AQWAResultsPressuresMotions()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		/// <summary>
		/// aggr is the runtime-supplied pointer to the managed wrapper's IUnknown; it is accepted
		/// to fit the delegate signature and otherwise unused.
		/// </summary>
		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAResultsPressuresMotions), System.IntPtr.Zero);
		}

		public AQWAResultsPressuresMotions()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("af4aed77-4270-434c-aaa7-74ec176da984")]
	public class AQWAResultsTimeHistoryMotions : _AQWAResultsTimeHistoryMotionsClass
	{
		static AQWAResultsTimeHistoryMotions()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAResultsTimeHistoryMotions), System.IntPtr.Zero);
		}

		/// <summary>
		/// Code placed in this body would run after the callback, once the unmanaged object is
		/// attached.
		/// </summary>
		public AQWAResultsTimeHistoryMotions()
		{
		}
	}

	/// <summary>
	/// This GUID and the registration below are the two pieces each class here adds to its interop
	/// base.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("7859a36c-3713-4950-bee3-c7c12f52b97a")]
	public class AQWAFixedPointGroup : _AQWAFixedPointGroupClass
	{
		static AQWAFixedPointGroup()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAFixedPointGroup), System.IntPtr.Zero);
		}

		public AQWAFixedPointGroup()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("5fc2052e-d6a2-464d-aac0-2a3dcc3fc015")]
	public class AQWAAttachPoint : _AQWAAttachPointClass
	{
		static AQWAAttachPoint()
		{
			// Must not move into an instance constructor: the runtime allows this registration
			// only from the class's static initializer.
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAAttachPoint), System.IntPtr.Zero);
		}

		public AQWAAttachPoint()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("664b60fd-c33a-4993-9ef8-15a9aec5a506")]
	public class AQWAConnections : _AQWAConnectionsClass
	{
		static AQWAConnections()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			// Hands MiniCom the Type object for this class and a zero pointer; what is built from
			// them is decided by MiniCom.
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAConnections), System.IntPtr.Zero);
		}

		public AQWAConnections()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("f832491f-a541-42f5-a1c9-df333e5d964c")]
	public class AQWACatenaryData : _AQWACatenaryDataClass
	{
		static AQWACatenaryData()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			// Example trace: new on this class runs the base construction, the runtime calls this
			// method, MiniCom gets this class's Type, and the returned pointer becomes the
			// instance's unmanaged part.
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWACatenaryData), System.IntPtr.Zero);
		}

		public AQWACatenaryData()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("43cc8d4f-f62f-48a6-9864-98d51bd43eb8")]
	public class AQWACable : _AQWACableClass
	{
		/// <summary>
		/// Runs before the first new on this class, so the runtime already holds the callback when
		/// creation begins.
		/// </summary>
		static AQWACable()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWACable), System.IntPtr.Zero);
		}

		public AQWACable()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("0d8630d8-af67-4700-918f-9a2b9d701601")]
	public class AQWAJoint : _AQWAJointClass
	{
		static AQWAJoint()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		/// <summary>
		/// Accepts the pointer the delegate shape requires but passes only the class Type and zero
		/// onward.
		/// </summary>
		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAJoint), System.IntPtr.Zero);
		}

		public AQWAJoint()
		{
		}
	}

	/// <summary>
	/// The runtime reads this value through the attribute, so editing it changes the identity this
	/// class reports.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("34812041-cf4d-4fb6-99c1-e17f2bbabbd0")]
	public class AQWAFender : _AQWAFenderClass
	{
		static AQWAFender()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAFender), System.IntPtr.Zero);
		}

		public AQWAFender()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("dd29d70a-bae6-437f-ab9b-1ad6aff75bf6")]
	public class AQWAComposite : _AQWACompositeClass
	{
		static AQWAComposite()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAComposite), System.IntPtr.Zero);
		}

		/// <summary>
		/// Needed as a public parameterless constructor so the class can be created with new; the
		/// real work happens in the runtime's creation path.
		/// </summary>
		public AQWAComposite()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("2d4c2ac2-3def-4c8c-9108-443116718644")]
	public class AQWACatenaryJoint : _AQWACatenaryJointClass
	{
		static AQWACatenaryJoint()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		/// <summary>
		/// Invoked once per instance rather than once per class; only its registration is per
		/// class.
		/// </summary>
		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWACatenaryJoint), System.IntPtr.Zero);
		}

		public AQWACatenaryJoint()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("3705be19-9a9c-4a2e-91d6-dd47653e061e")]
	public class AQWAAxes : _AQWAAxesClass
	{
		static AQWAAxes()
		{
			// Without this line, the runtime would fall back to its default creation of the
			// unmanaged object from the base class instead of calling the callback.
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAAxes), System.IntPtr.Zero);
		}

		public AQWAAxes()
		{
		}
	}

	[System.Runtime.InteropServices.GuidAttribute("a0f60cb8-d777-4e32-9c95-ba9c6ab0b1de")]
	public class AQWAIrregularWave : _AQWAIrregularWaveClass
	{
		static AQWAIrregularWave()
		{
			System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}

		private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
		{
			// Same shape as every callback in this file: this class's Type and a zero pointer go
			// to MiniCom, and its result is returned.
			return Melviren.ComponentSystem.Interop.MiniCom.MelvirenCoCreateInstance(typeof(Melmedex.Common.Interop.AQWAObjects.AQWAIrregularWave), System.IntPtr.Zero);
		}

		public AQWAIrregularWave()
		{
		}
	}
}
