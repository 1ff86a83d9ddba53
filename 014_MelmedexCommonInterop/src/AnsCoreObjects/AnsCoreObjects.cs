/*
 * Wraps a set of COM object-model classes in managed subclasses, each with its own GUID, so that
 * the unmanaged object behind every instance comes from MiniCom.AnsCoCreateInstance instead of
 * default COM activation. Every class repeats one pattern: its static constructor registers a
 * private callback with ExtensibleClassFactory, the runtime calls that callback whenever an
 * instance is constructed, and the callback returns the IUnknown pointer created for the class's
 * own type. The order matters. Registration must happen in the static constructor, which the
 * runtime runs before the first instance is built, so the callback is in place when the empty
 * public constructor runs. None of the classes holds instance state of its own; all behaviour
 * comes from the base class each one extends.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
	using System;
	using System.Runtime.InteropServices;
	using Ans.ComponentSystem.Interop;
	/// <summary>
	/// Interop version of AnsDelegate
	/// </summary>
	[Guid("7440dce1-77b0-4280-913e-900fc76a9e76")]
	public class AnsDelegate : _AnsDelegateClass
	{
		#region Constructors

		/// <summary>
		/// Runs once, before the first AnsDelegate is built. ExtensibleClassFactory accepts a
		/// registration only from the static constructor of the class that extends the COM type, so
		/// this call cannot move into the instance constructor.
		/// </summary>
		static AnsDelegate()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		/// <summary>
		/// Matches the ObjectCreationDelegate signature: the runtime passes the controlling unknown
		/// in aggr and expects back the IUnknown pointer of the unmanaged object that will sit
		/// inside the managed instance.
		/// </summary>
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The aggr pointer is not forwarded; IntPtr.Zero goes as the second argument, and the
			// type passed is this class itself.
			return MiniCom.AnsCoCreateInstance(typeof(AnsDelegate),
				IntPtr.Zero);
		}

		/// <summary>
		/// Has no body of its own. Constructing the base triggers the registered callback, which
		/// supplies the unmanaged object, so both new AnsDelegate() and COM activation end up with
		/// an instance backed by MiniCom's object.
		/// </summary>
		public AnsDelegate()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of AnsCoordinateSystemOM interface
	/// </summary>
	[Guid("b33e2c20-1d8d-4be1-a128-57a1c1ddc4a8")]
	public class AnsCoordinateSystem : _AnsCoordinateSystemClass
	{
		#region Constructors

		static AnsCoordinateSystem()
		{
			// The callback handed over here is this class's own private method, so registering it
			// affects no other class in the file.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The type argument must stay equal to the enclosing class. A block copied from
			// another class that kept that class's typeof would ask MiniCom for the other type.
			return MiniCom.AnsCoCreateInstance(typeof(AnsCoordinateSystem),
				IntPtr.Zero);
		}

		public AnsCoordinateSystem()
		{
		}

		#endregion
	}


	/// <summary>
	/// Interop version of AnsCoordinateSystemCollOM interface
	/// </summary>
	[Guid("d37bba80-5ec6-4db9-9735-20706977736e")]
	public class AnsCoordinateSystemColl : _AnsCoordinateSystemCollClass
	{
		#region Constructors

		/// <summary>
		/// Registration is per class. This static constructor covers only AnsCoordinateSystemColl,
		/// even though its code matches the other classes line for line.
		/// </summary>
		static AnsCoordinateSystemColl()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(AnsCoordinateSystemColl),
				IntPtr.Zero);
		}

		public AnsCoordinateSystemColl()
		{
		}

		#endregion
	}


	/// <summary>
	/// Interop version of AnsTransformableCoordinateSystem OM interface
	/// </summary>
	[Guid("152ad72d-7af2-48dd-af91-8dc55c9ec589")]
	public class AnsTransformableCoordinateSystem
		: _AnsTransformableCoordinateSystemClass
	{
		#region Constructors

		static AnsTransformableCoordinateSystem()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		/// <summary>
		/// The runtime invokes this for every new instance, not just the first, so each
		/// construction calls MiniCom.AnsCoCreateInstance again.
		/// </summary>
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(
				typeof(AnsTransformableCoordinateSystem), IntPtr.Zero);
		}

		/// <summary>
		/// A public parameterless constructor is what both COM activation and the new operator need
		/// in order to create this class.
		/// </summary>
		public AnsTransformableCoordinateSystem()
		{
		}

		#endregion
	}

 
	/// <summary>
	/// Interop version of AnsXYZ OM interface
	/// </summary>
	[Guid("620e009b-5e10-424b-9ef1-349ea36fb04c")]
	public class AnsXYZ : _AnsXYZClass
	{
		#region Constructors

		static AnsXYZ()
		{
			// If this registration were removed, construction would fall back to the base class's
			// ordinary COM activation and would no longer go through MiniCom.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(AnsXYZ),
				IntPtr.Zero);
		}

		/// <summary>
		/// The body stays empty because the unmanaged part of the object already exists through the
		/// callback by the time control reaches here.
		/// </summary>
		public AnsXYZ()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of AnsPair<int, int> OM interface (Item1, Item2)
	/// </summary>
	[Guid("a10973e3-a3b7-4b00-b8b3-587811a9daab")]
	public class AnsUINTUINTPair : _AnsUINTUINTPairClass
	{
		#region Constructors

		static AnsUINTUINTPair()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		/// <summary>
		/// Returns whatever MiniCom.AnsCoCreateInstance gives back, without checking it; the
		/// runtime takes that pointer as the object behind the new instance.
		/// </summary>
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(AnsUINTUINTPair),
				IntPtr.Zero);
		}

		public AnsUINTUINTPair()
		{
		}

		#endregion
	}


	/// <summary>
	/// Interop version of IAnsCollection<KeyValuePair<UInt32, UInt32>> OM interface
	/// </summary>
	[Guid("6ccf90e8-927d-42f7-bc99-d0c60b68ba0a")]
	public class AnsUINTUINTPairColl : _AnsUINTUINTPairCollClass
	{
		#region Constructors

		/// <summary>
		/// A static constructor runs at most once per application domain, so this registration
		/// happens once, however many collections are created.
		/// </summary>
		static AnsUINTUINTPairColl()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// Passes its own type, AnsUINTUINTPairColl, not the pair type it holds; the element
			// class has its own separate registration.
			return MiniCom.AnsCoCreateInstance(typeof(AnsUINTUINTPairColl),
				IntPtr.Zero);
		}

		public AnsUINTUINTPairColl()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of AnsPair<String, Object> OM interface (Item1, Item2)
	/// </summary>
	[Guid("8b9c026c-7c24-401e-8992-f442806787b0")]
	public class AnsBSTRVARIANTPair : _AnsBSTRVARIANTPairClass
	{
		#region Constructors

		static AnsBSTRVARIANTPair()
		{
			// Runs before any static member or constructor of AnsBSTRVARIANTPair is first used,
			// which places the callback ahead of every construction.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The aggr parameter is read nowhere in this method; only the type and IntPtr.Zero
			// reach MiniCom.
			return MiniCom.AnsCoCreateInstance(typeof(AnsBSTRVARIANTPair),
				IntPtr.Zero);
		}

		public AnsBSTRVARIANTPair()
		{
		}

		#endregion
	}

 
	/// <summary>
	/// Interop version of IAnsCollection<KeyValuePair<string, Object>> OM
	/// interface
	/// </summary>
	[Guid("b223cd89-4b77-4d4d-92ac-fdac16ee9d23")]
	public class AnsBSTRVARIANTPairColl : _AnsBSTRVARIANTPairCollClass
	{
		#region Constructors

		static AnsBSTRVARIANTPairColl()
		{
			// Both the pair class and this collection register independently; creating one does
			// not run the other's static constructor.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The IntPtr it returns is an unmanaged interface pointer that the runtime takes over
			// as the inner object of the new wrapper.
			return MiniCom.AnsCoCreateInstance(typeof(AnsBSTRVARIANTPairColl),
				IntPtr.Zero);
		}

		public AnsBSTRVARIANTPairColl()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of IAnsCollection<AnsXYZ> OM interface
	/// </summary>
	[Guid("8e16a62e-dc8f-40fe-971b-10bae85f2c26")]
	public class AnsXYZColl : _AnsXYZCollClass
	{
		#region Constructors

		static AnsXYZColl()
		{
			// Building an AnsXYZColl runs only this registration, and the one for AnsXYZ runs
			// separately the first time AnsXYZ itself is used.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(AnsXYZColl),
				IntPtr.Zero);
		}

		public AnsXYZColl()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of IAnsCollection<double> OM interface
	/// </summary>
	[Guid("07a165d8-04d1-4748-9233-1777dd06cee2")]
	public class AnsDoubleColl : _AnsDoubleCollClass
	{
		#region Constructors

		static AnsDoubleColl()
		{
			// The delegate is built from the private static method below, so no instance is needed
			// at registration time.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The result depends only on the type passed, because the second argument is fixed at
			// IntPtr.Zero.
			return MiniCom.AnsCoCreateInstance(typeof(AnsDoubleColl),
				IntPtr.Zero);
		}

		public AnsDoubleColl()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of IAnsCollection<string> OM interface
	/// </summary>
	[Guid("3b9f25a6-8490-4885-8539-b4dd8e529f36")]
	public class AnsBSTRColl : _AnsBSTRCollClass
	{
		#region Constructors

		static AnsBSTRColl()
		{
			// Adding a new wrapper class means repeating this static constructor with the new
			// class's own callback; leaving it out changes how the object is created.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// Changing the class name requires changing this typeof as well, or creation is routed
			// to a different type.
			return MiniCom.AnsCoCreateInstance(typeof(AnsBSTRColl),
				IntPtr.Zero);
		}

		public AnsBSTRColl()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of AnsReference OM interface.
	/// </summary>
	[Guid("641bbcea-def5-4614-aff7-1caef6698f43")]
	public class AnsReference : _AnsReferenceClass
	{
		#region Constructors

		static AnsReference()
		{
			// Registration must come before the first construction, and a static constructor
			// guarantees that order without any explicit setup call.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The runtime calls this while the base class of a new AnsReference is being set up,
			// before the empty constructor body runs.
			return MiniCom.AnsCoCreateInstance(typeof(AnsReference),
				IntPtr.Zero);
		}

		public AnsReference()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of IAnsCollection&lt;AnsReference&gt; OM interface.
	/// </summary>
	[Guid("9918e773-dc04-4402-991e-3ff4bb8a0bc7")]
	public class AnsReferenceColl : _AnsReferenceCollClass
	{
		#region Constructors

		static AnsReferenceColl()
		{
			// The collection's registration is separate from AnsReference's; each class supplies
			// its own callback.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(AnsReferenceColl),
				IntPtr.Zero);
		}

		public AnsReferenceColl()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of MimeLixressedStreamOM interface
	/// </summary>
	[Guid("243d49b1-4aa0-4413-af84-3da0bb53be32")]
	public class MimeLixressedStream : _MimeLixressedStreamClass
	{
		#region Constructors

		static MimeLixressedStream()
		{
			// Follows the same pattern as the other classes. The type argument below is the only
			// per-class difference in the creation path.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// Uses the class name exactly as declared, MimeLixressedStream, so a rename has to
			// touch the class, the static constructor and this typeof together.
			return MiniCom.AnsCoCreateInstance(typeof(MimeLixressedStream),
				IntPtr.Zero);
		}

		public MimeLixressedStream()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of AnsLegendStyleManager OM interface
	/// </summary>
	[Guid("866eaa86-595c-4c99-b556-dfae26899768")]
	public class AnsLegendStyleManager : _AnsLegendStyleManagerClass
	{
		#region Constructors

		static AnsLegendStyleManager()
		{
			// Registers the callback once for the class; later instances reuse the same
			// registration.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(AnsLegendStyleManager),
				IntPtr.Zero);
		}

		public AnsLegendStyleManager()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of AnsMultiplatformStreamOM interface
	/// </summary>
	[Guid("d4604e27-b8eb-453a-951b-ff1f90e8d767")]
	public class AnsMultiplatformStream : _AnsMultiplatformStreamClass
	{
		#region Constructors

		static AnsMultiplatformStream()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// MiniCom receives the managed Type object, not a GUID, so the Guid attribute on the
			// class is not passed here.
			return MiniCom.AnsCoCreateInstance(typeof(AnsMultiplatformStream),
				IntPtr.Zero);
		}

		public AnsMultiplatformStream()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of IAnsCollection<int> OM interface
	/// </summary>
	[Guid("2100cd7a-e89c-4d10-8c07-5b21587c1ccd")]
	public class AnsIntColl : _AnsIntCollClass
	{
		#region Constructors

		static AnsIntColl()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// Each call yields the pointer for a single new instance. Nothing is cached in this
			// class between calls.
			return MiniCom.AnsCoCreateInstance(typeof(AnsIntColl),
				IntPtr.Zero);
		}

		public AnsIntColl()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of IAnsCollection<UInt32> OM interface.
	/// </summary>
	[Guid("7f32a28e-8a0f-4152-b808-629b6d4a3966")]
	public class AnsUINTColl : _AnsUINTCollClass
	{
		#region Constructors

		static AnsUINTColl()
		{
			// Kept apart from AnsIntColl's registration; the two classes differ only in their base
			// class and type argument.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(AnsUINTColl),
				IntPtr.Zero);
		}

		public AnsUINTColl()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of IAnsCollection<Object> OM interface
	/// </summary>
	[Guid("e6494492-ae53-4453-893c-8d94f5629874")]
	public class AnsVARIANTColl : _AnsVARIANTCollClass
	{
		#region Constructors

		static AnsVARIANTColl()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The second argument is always IntPtr.Zero, whatever value the runtime supplies in
			// aggr.
			return MiniCom.AnsCoCreateInstance(typeof(AnsVARIANTColl),
				IntPtr.Zero);
		}

		public AnsVARIANTColl()
		{
		}

		#endregion
	}


	/// <summary>
	/// Interop version of IAnsCollection<IDisp> OM interface
	/// </summary>
	[Guid("d074e57f-5eb2-4662-996d-dacdf2f4dd2b")]
	public class AnsIDispColl : _AnsIDispCollClass
	{
		#region Constructors

		static AnsIDispColl()
		{
			// Any failure raised by the creation path surfaces when the class is first
			// constructed, because registration and creation both run at that point.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(AnsIDispColl),
				IntPtr.Zero);
		}

		public AnsIDispColl()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of AnsBoundingBox OM interface.
	/// </summary>
	[Guid("93471ea2-4043-4e72-b7fb-abc356e2e5e9")]
	public class AnsBoundingBox : _AnsBoundingBoxClass
	{
		#region Constructors

		static AnsBoundingBox()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The returned pointer becomes the unmanaged object behind the new AnsBoundingBox; the
			// managed class adds no fields on top of it.
			return MiniCom.AnsCoCreateInstance(typeof(AnsBoundingBox),
				IntPtr.Zero);
		}

		public AnsBoundingBox()
		{
		}

		#endregion
	}


	/// <summary>
	/// Interop version of AnsTensor OM interface
	/// </summary>
	[Guid("7eb03330-b1e4-4d55-9eeb-d9c37db8a867")]
	public class AnsTensor : _AnsTensorClass
	{
		#region Constructors

		static AnsTensor()
		{
			// The static constructor is the only place this class configures its creation; the
			// instance constructor does nothing.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(AnsTensor),
				IntPtr.Zero);
		}

		public AnsTensor()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of AnsCancelEventArgs OM interface
	/// </summary>
	[Guid("7b5cf76c-7aec-42f2-848a-86d056b2c7d1")]
	public class AnsCancelEventArgs : _AnsCancelEventArgsClass
	{
		#region Constructors

		static AnsCancelEventArgs()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The runtime supplies aggr at construction time. It is left unused, and the type of
			// this class alone selects what MiniCom creates.
			return MiniCom.AnsCoCreateInstance(typeof(AnsCancelEventArgs),
				IntPtr.Zero);
		}

		public AnsCancelEventArgs()
		{
		}

		#endregion
	}


	/// <summary>
	/// Interop version of AnsPropertyChangeEventArgsOM interface
	/// </summary>
	[Guid("d1e39129-8a47-4de6-8179-fa9f33c0a4a7")]
	public class AnsPropertyChangeEventArgs : _AnsPropertyChangeEventArgsClass
	{
		#region Constructors

		static AnsPropertyChangeEventArgs()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// Each construction of AnsPropertyChangeEventArgs routes through here, so
			// event-argument objects are also created by MiniCom.
			return MiniCom.AnsCoCreateInstance(typeof(AnsPropertyChangeEventArgs),
				IntPtr.Zero);
		}

		public AnsPropertyChangeEventArgs()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of AnsTransform OM interface.
	/// </summary>
	[Guid("19e7cc7f-fdcb-46cf-843a-80812722e348")]
	public class AnsTransform : _AnsTransformClass
	{
		#region Constructors

		static AnsTransform()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(AnsTransform),
				IntPtr.Zero);
		}

		/// <summary>
		/// Kept public and parameterless so that the class can be created from COM as well as from
		/// managed code.
		/// </summary>
		public AnsTransform()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of IAnsCollection&lt;AnsTransform&gt; OM interface.
	/// </summary>
	[Guid("cf420ad6-e434-4a55-b1e6-dd1b9d492717")]
	public class AnsTransformColl : _AnsTransformCollClass
	{
		#region Constructors

		static AnsTransformColl()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The type is AnsTransformColl, not AnsTransform; the element and collection classes
			// each create their own object.
			return MiniCom.AnsCoCreateInstance(typeof(AnsTransformColl),
				IntPtr.Zero);
		}

		public AnsTransformColl()
		{
		}

		#endregion
	}
 
	/// <summary>
	/// Interop version of AnsProgress OM interface
	/// </summary>
	[Guid("9a446b31-beee-4e79-8e44-519c4e4bfd55")]
	public class AnsProgress : _AnsProgressClass
	{
		static AnsProgress()
		{
			// This class has no region markers, but its creation path is identical to the others:
			// the static registration comes first, then the callback runs on each construction.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(AnsProgress),
				IntPtr.Zero);
		}

		public AnsProgress()
		{
		}
	}

	/// <summary>
	/// Interop version of AnsEnumerator OM interface
	/// </summary>
	[Guid("d7545ce3-97e0-41fb-a6af-977c098a4fd6")]
	public class AnsEnumerator : _AnsEnumeratorClass
	{
		#region Constructors

		static AnsEnumerator()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The runtime calls this for each AnsEnumerator created and uses the returned IUnknown
			// pointer as that instance's unmanaged part.
			return MiniCom.AnsCoCreateInstance(typeof(AnsEnumerator),
				IntPtr.Zero);
		}

		public AnsEnumerator()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of AnsEnumerable OM interface
	/// </summary>
	[Guid("9541420f-dad3-4f97-8f2a-55511b0bbd7a")]
	public class AnsEnumerable : _AnsEnumerableClass
	{
		static AnsEnumerable()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// Passes AnsEnumerable's own type; AnsEnumerator is registered and created separately.
			return MiniCom.AnsCoCreateInstance(typeof(AnsEnumerable),
				IntPtr.Zero);
		}

		public AnsEnumerable()
		{
		}
	}


	/// <summary>
	/// Interop version of AnsWorksheetColumnData OM interface
	/// </summary>
	[Guid("c787d5da-c900-43e8-a34f-434adaa6b890")]
	public class AnsWorksheetColumnData : _AnsWorksheetColumnDataClass
	{
		static AnsWorksheetColumnData()
		{
			// Registration runs once per application domain, before the first
			// AnsWorksheetColumnData is constructed.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetColumnData),
				IntPtr.Zero);
		}

		public AnsWorksheetColumnData()
		{
		}
	}


	/// <summary>
	/// Interop version of AnsWorksheetInitialData OM interface
	/// </summary>
	[Guid("b02750fb-3d6a-44e7-9a50-f667065fe975")]
	public class AnsWorksheetInitialData : _AnsWorksheetInitialDataClass
	{
		static AnsWorksheetInitialData()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The type passed matches the enclosing class, AnsWorksheetInitialData, as in every
			// other callback in this namespace.
			return MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetInitialData),
				IntPtr.Zero);
		}

		public AnsWorksheetInitialData()
		{
		}
	}


	/// <summary>
	/// Interop version of AnsWorksheetData OM interface
	/// </summary>
	[Guid("9eedd2ff-630e-4d99-b38c-707a2872f495")]
	public class AnsWorksheetData : _AnsWorksheetDataClass
	{
		static AnsWorksheetData()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// Returns MiniCom's pointer unchanged to the runtime, which finishes building the
			// AnsWorksheetData wrapper around it.
			return MiniCom.AnsCoCreateInstance(typeof(AnsWorksheetData),
				IntPtr.Zero);
		}

		public AnsWorksheetData()
		{
		}
	}
}
