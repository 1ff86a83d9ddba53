/*
 * Gives each of a set of COM-backed object types a managed subclass whose unmanaged object is
 * produced by MiniCom.AnsCoCreateInstance, in place of the runtime activating the base coclass
 * itself. Every class follows one pattern: a GuidAttribute identifies it, its static constructor
 * registers a creation callback with ExtensibleClassFactory, and that callback passes the class's
 * own Type plus IntPtr.Zero to AnsCoCreateInstance and returns the resulting pointer. The runtime
 * runs a static constructor before the first instance is built, so the callback is in place
 * whenever one of these classes is constructed with new. The classes share no state with one
 * another.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
	using System;
	using System.Runtime.InteropServices;
	using System.Diagnostics.CodeAnalysis;
	using Ans.ComponentSystem.Interop;
	
	#pragma warning disable 108
	
	/// <summary>
	/// Type.GUID on this class returns this value, and that Type is what the callback below hands
	/// to AnsCoCreateInstance.
	/// </summary>
	[GuidAttribute("4b8e28e7-36ed-4d78-9017-d002fee55e03")]
	public class CAECircularSolidBeamSection : _CAECircularSolidBeamSectionClass
	{
		/// <summary>
		/// Runs once, on first use of the type and before any instance exists; the runtime accepts
		/// this registration only from a static constructor of a class extending a COM-imported
		/// type, and only once per class.
		/// </summary>
		static CAECircularSolidBeamSection()
		{
			// After this call, constructing the class makes the runtime invoke the delegate to
			// obtain the unmanaged object, instead of creating it through the base class's normal
			// COM activation.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		/// <summary>
		/// aggr is the IUnknown of the managed object under construction, offered so the unmanaged
		/// object can aggregate it; this method does not forward it.
		/// </summary>
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The returned pointer becomes the unmanaged object behind the new managed instance;
			// typeof names this very class, so a copied block must have its typeof changed to
			// match.
			return MiniCom.AnsCoCreateInstance(typeof(CAECircularSolidBeamSection), IntPtr.Zero);
		}
	}
	
	/// <summary>
	/// Same pattern as the class above; only the GUID, the base class and the typeof target differ.
	/// </summary>
	[GuidAttribute("3e0640e8-abe1-4492-a895-069a16b60e45")]
	public class CAETubeBeamSection : _CAETubeBeamSectionClass
	{
		static CAETubeBeamSection()
		{
			// Each class registers its own callback in its own static constructor; no registration
			// is shared between these classes.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// IntPtr.Zero is passed again, so aggr plays no part in creating this object either.
			return MiniCom.AnsCoCreateInstance(typeof(CAETubeBeamSection), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("5cab81bc-72c0-4726-a6d7-8c2161a30e9e")]
	public class CAEChannelBeamSection : _CAEChannelBeamSectionClass
	{
		static CAEChannelBeamSection()
		{
			// Registration happens on first use of CAEChannelBeamSection, before its first
			// instance is built.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The typeof target matches the enclosing class, as it does in every block in this
			// file.
			return MiniCom.AnsCoCreateInstance(typeof(CAEChannelBeamSection), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("9140e7ef-80e9-4a14-aaff-2607ad54317c")]
	public class CAEZBeamSection : _CAEZBeamSectionClass
	{
		static CAEZBeamSection()
		{
			// Binds creation of CAEZBeamSection objects to the private delegate below.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The delegate is private, so the runtime reaches it only through the registration
			// made above.
			return MiniCom.AnsCoCreateInstance(typeof(CAEZBeamSection), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("f7fd4b9a-63ad-4b0d-b63c-f2a7e1123c05")]
	public class CAELBeamSection : _CAELBeamSectionClass
	{
		static CAELBeamSection()
		{
			// Same one-time registration, scoped to CAELBeamSection.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// Returns whatever pointer AnsCoCreateInstance yields for CAELBeamSection, with no
			// check before handing it to the runtime.
			return MiniCom.AnsCoCreateInstance(typeof(CAELBeamSection), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("eda6ab37-9650-400e-99a9-661eb6b5633d")]
	public class CAEIBeamSection : _CAEIBeamSectionClass
	{
		static CAEIBeamSection()
		{
			// Registered once per process for CAEIBeamSection, when its static constructor runs.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// aggr is accepted only to fit the ObjectCreationDelegate signature.
			return MiniCom.AnsCoCreateInstance(typeof(CAEIBeamSection), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("78f8f113-be6b-458b-9014-e64ddb704cb1")]
	public class CAETBeamSection : _CAETBeamSectionClass
	{
		static CAETBeamSection()
		{
			// CAETBeamSection follows the same creation path as the other beam section classes.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The result goes straight back to the runtime as this object's unmanaged pointer.
			return MiniCom.AnsCoCreateInstance(typeof(CAETBeamSection), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("74ed6d5c-6695-45c1-82ca-3da4daaef94b")]
	public class CAEHatsBeamSection : _CAEHatsBeamSectionClass
	{
		static CAEHatsBeamSection()
		{
			// Registration for CAEHatsBeamSection; it is in place before the first instance
			// exists.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEHatsBeamSection), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("634b318f-6fca-40fd-ba57-6e27c18ddb2e")]
	public class CAEHollowRectangleBeamSection : _CAEHollowRectangleBeamSectionClass
	{
		static CAEHollowRectangleBeamSection()
		{
			// Ties construction of CAEHollowRectangleBeamSection to AnsCoCreateInstance.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// typeof here must stay in step with the class name if the class is renamed.
			return MiniCom.AnsCoCreateInstance(typeof(CAEHollowRectangleBeamSection), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("64104abc-0b69-4b4d-8d4c-079c69b3dfe8")]
	public class CAEArbitraryBeamSection : _CAEArbitraryBeamSectionClass
	{
		static CAEArbitraryBeamSection()
		{
			// Last of the beam section classes; the same callback wiring applies.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// Only the Type identifies which object AnsCoCreateInstance makes here.
			return MiniCom.AnsCoCreateInstance(typeof(CAEArbitraryBeamSection), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("27c7ff66-ad0d-4725-8129-c43dbd12c911")]
	public class CAEContactRep : _CAEContactRepClass
	{
		static CAEContactRep()
		{
			// Contact classes reuse the beam section pattern unchanged, starting with
			// CAEContactRep.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// IntPtr.Zero is the second argument here as everywhere in this file.
			return MiniCom.AnsCoCreateInstance(typeof(CAEContactRep), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("e14424c7-0e8f-4e03-89c2-6f8049ed3339")]
	public class CAEProgramControlledContact : _CAEProgramControlledContactClass
	{
		static CAEProgramControlledContact()
		{
			// One-time registration for CAEProgramControlledContact.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEProgramControlledContact), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("164cdc07-ef80-4d85-830d-fb7cbeb8c596")]
	public class CAEPurePenaltyContact : _CAEPurePenaltyContactClass
	{
		static CAEPurePenaltyContact()
		{
			// CAEPurePenaltyContact registers its callback the same way.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEPurePenaltyContact), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("7d9120c6-ec14-4897-94e2-329aea5d9a7f")]
	public class CAEAugmentedLagrangeContact : _CAEAugmentedLagrangeContactClass
	{
		static CAEAugmentedLagrangeContact()
		{
			// Registration runs before the first CAEAugmentedLagrangeContact is constructed.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEAugmentedLagrangeContact), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("181c060e-79ab-4c4e-af45-5d73031a6d6b")]
	public class CAENormalLagrangeContact : _CAENormalLagrangeContactClass
	{
		static CAENormalLagrangeContact()
		{
			// CAENormalLagrangeContact uses its own registration, separate from the other contact
			// classes.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAENormalLagrangeContact), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("6b54604b-7ca3-4383-b31e-44da8ad4c10c")]
	public class CAEPinball : _CAEPinballClass
	{
		static CAEPinball()
		{
			// Ties CAEPinball construction to the delegate below.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The returned pointer is handed straight back without inspection.
			return MiniCom.AnsCoCreateInstance(typeof(CAEPinball), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("c21cbc11-6ca5-4ed6-876f-3ed0e2c3143d")]
	public class CAENamedSelectionRep : _CAENamedSelectionRepClass
	{
		static CAENamedSelectionRep()
		{
			// CAENamedSelectionRep follows the same registration step.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAENamedSelectionRep), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("3926fd30-40ee-42d7-9a8f-9b696fde9a50")]
	public class CAEPostRep : _CAEPostRepClass
	{
		static CAEPostRep()
		{
			// Registration for CAEPostRep happens on first use of the type.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEPostRep), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("ec132a5d-df07-4218-8151-ffa9723375c5")]
	public class CAECoefficientMatrix : _CAECoefficientMatrixClass
	{
		static CAECoefficientMatrix()
		{
			// CAECoefficientMatrix gets its unmanaged object through the same callback path.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAECoefficientMatrix), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("04c2875b-f4ed-419f-8365-6bf0ce1be65e")]
	public class CAECommandsRep : _CAECommandsRepClass
	{
		static CAECommandsRep()
		{
			// Same one-time registration, scoped to CAECommandsRep.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAECommandsRep), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("9198671c-2bcf-4676-8590-647aa14d82ec")]
	public class CAESymmetryRegionRep : _CAESymmetryRegionRepClass
	{
		static CAESymmetryRegionRep()
		{
			// CAESymmetryRegionRep registers its own callback, separate from CAESymmetryGroupRep
			// below.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAESymmetryRegionRep), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("2a39cd3f-7f59-4cea-827f-d56aae4b0638")]
	public class CAESymmetryGroupRep : _CAESymmetryGroupRepClass
	{
		static CAESymmetryGroupRep()
		{
			// Registered independently of the symmetry region class above, though the code is
			// identical.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAESymmetryGroupRep), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("69d82aa6-ecc3-4f05-a667-f8695f9a44ee")]
	public class CAEGeneralAxisymmetricRep : _CAEGeneralAxisymmetricRepClass
	{
		static CAEGeneralAxisymmetricRep()
		{
			// CAEGeneralAxisymmetricRep uses the same creation path.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEGeneralAxisymmetricRep), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("7c2e1b9a-4c4f-4d3e-bcf3-1a41a7f3374f")]
	public class CAEExternalLoadRep : _CAEExternalLoadRepClass
	{
		static CAEExternalLoadRep()
		{
			// Registration for CAEExternalLoadRep, run once before its first instance.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEExternalLoadRep), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("92bef8d9-23dd-40ad-bc17-5eef46f6a560")]
	public class CAEExternalThicknessRep : _CAEExternalThicknessRepClass
	{
		static CAEExternalThicknessRep()
		{
			// CAEExternalThicknessRep wires up creation the same way.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEExternalThicknessRep), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("ab5cb15b-7f52-4270-952f-5f3ee6e4ea50")]
	public class CAESymmetryPeriodicRep : _CAESymmetryPeriodicRepClass
	{
		static CAESymmetryPeriodicRep()
		{
			// One-time registration for CAESymmetryPeriodicRep.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAESymmetryPeriodicRep), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("3dc582c6-0a06-4973-b647-2c61df2a159c")]
	public class CAEInitialConditionsRep : _CAEInitialConditionsRepClass
	{
		static CAEInitialConditionsRep()
		{
			// CAEInitialConditionsRep registers here, apart from the velocity and drop height
			// classes below.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEInitialConditionsRep), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("70067d24-8d65-4c79-ac92-9cfb1940fe44")]
	public class CAEInitialVelocityRep : _CAEInitialVelocityRepClass
	{
		static CAEInitialVelocityRep()
		{
			// Same registration, scoped to CAEInitialVelocityRep.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEInitialVelocityRep), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("91ff2894-bcc6-4642-8f44-a5afc36580a7")]
	public class CAEDropHeightRep : _CAEDropHeightRepClass
	{
		static CAEDropHeightRep()
		{
			// CAEDropHeightRep uses its own callback registration.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEDropHeightRep), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("04a9c762-ae52-4866-a909-1e67f0f4092e")]
	public class CAEPrestressConditionRep : _CAEPrestressConditionRepClass
	{
		static CAEPrestressConditionRep()
		{
			// Creation of CAEPrestressConditionRep is routed through AnsCoCreateInstance from here
			// on.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEPrestressConditionRep), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("5893edd3-4bd1-4d0a-9219-095ab7644df4")]
	public class CAECouplingConditionRep : _CAECouplingConditionRepClass
	{
		static CAECouplingConditionRep()
		{
			// Registration for CAECouplingConditionRep, on first use of the type.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAECouplingConditionRep), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("da538a99-fbc8-499e-908b-674b3354d158")]
	public class CAENodalRotationRep : _CAENodalRotationRepClass
	{
		static CAENodalRotationRep()
		{
			// CAENodalRotationRep follows the same one-time registration.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAENodalRotationRep), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("127002c8-669c-4fa2-bbba-2809252b6da2")]
	public class CAEReferenceDataRep : _CAEReferenceDataRepClass
	{
		static CAEReferenceDataRep()
		{
			// CAEReferenceDataRep registers its own creation callback.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEReferenceDataRep), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("2cd2df0d-5212-4b16-a82e-f1d20f106039")]
	public class CAEFatigueResultInput : _CAEFatigueResultInputClass
	{
		static CAEFatigueResultInput()
		{
			// Each fatigue class, beginning with CAEFatigueResultInput, has its own registration.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEFatigueResultInput), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("7fd7777d-9ded-4beb-ad4b-708331089b6f")]
	public class CAEFatigueToolInput : _CAEFatigueToolInputClass
	{
		static CAEFatigueToolInput()
		{
			// Same registration, scoped to CAEFatigueToolInput.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEFatigueToolInput), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("a7191b77-79f7-421f-8755-3928c114ef93")]
	public class CAEFatigueTool : _CAEFatigueToolClass
	{
		static CAEFatigueTool()
		{
			// CAEFatigueTool registers independently of CAEFatigueToolInput above.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEFatigueTool), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("d44871d0-b6ec-42a2-b1db-0b39726ff21b")]
	public class CAEFatigueRep : _CAEFatigueRepClass
	{
		static CAEFatigueRep()
		{
			// One-time registration for CAEFatigueRep.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEFatigueRep), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("615f7779-6a66-49c1-b221-139ea84cf43f")]
	public class CAEMessage : _CAEMessageClass
	{
		static CAEMessage()
		{
			// CAEMessage objects are created through the same callback path.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEMessage), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("20da9b73-dc01-40fb-8def-54a3302d75f6")]
	public class CAEProcessControls : _CAEProcessControlsClass
	{
		static CAEProcessControls()
		{
			// Registration for CAEProcessControls, run before its first instance is built.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEProcessControls), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("60a31266-d45d-41b1-b528-a4949b13285d")]
	public class CAEResultChart : _CAEResultChartClass
	{
		static CAEResultChart()
		{
			// CAEResultChart registers its own creation callback.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEResultChart), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("09edc996-3525-4762-bd88-1f442d5b3a3a")]
	public class CAEPointMass : _CAEPointMassClass
	{
		static CAEPointMass()
		{
			// Same one-time registration, scoped to CAEPointMass.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEPointMass), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("e8a038b5-d171-4846-898c-23bdf901ae96")]
	public class CAERSLoad : _CAERSLoadClass
	{
		static CAERSLoad()
		{
			// CAERSLoad wires up creation the same way as the classes above.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAERSLoad), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("44736899-58e3-4a06-ad95-5033673ed76c")]
	public class CAEFluidSolidInterface : _CAEFluidSolidInterfaceClass
	{
		static CAEFluidSolidInterface()
		{
			// Registration for CAEFluidSolidInterface on first use of the type.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CAEFluidSolidInterface), IntPtr.Zero);
		}
	}
	
	[GuidAttribute("0aae7fe6-5712-451c-83fc-26b794906c45")]
	public class CAEResultTracker : _CAEResultTrackerClass
	{
		static CAEResultTracker()
		{
			// CAEResultTracker completes the set with the same registration step.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// As in every class here, the enclosing class's Type and IntPtr.Zero are the only
			// inputs to AnsCoCreateInstance.
			return MiniCom.AnsCoCreateInstance(typeof(CAEResultTracker), IntPtr.Zero);
		}
	}
}
