/*
 * Declares managed views of COM interfaces for an object model of forces, general descriptive
 * data, a key-to-body map, geometric entity ids, imported stresses and joint properties, so that
 * .NET code can call objects that live on the COM side. Each interface is marked ComImport with a
 * fixed IID and as dual, so its members are reached either by vtable slot or through IDispatch by
 * DispId. In the vtable, the members follow the IUnknown and IDispatch slots in the order they are
 * declared here. The collection interfaces hand out and accept the item interfaces declared beside
 * them, and most offer lookups both by position and by id. Strings cross as BSTRs and object
 * arguments as interface pointers, as the MarshalAs attributes state.
 */
namespace Melmedex.Common.Interop.FEControllerObjects {
	using System.Runtime.InteropServices;
	
	
	/// <summary>
	///Forces collection.
	///</summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("62a5a1c2-e631-441b-96a3-73b1003552e1")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IFEForces {
		/// <summary>
		/// Count and every member below are bound by vtable slot in the order written, so adding,
		/// removing or reordering any member, or swapping a getter and setter, shifts every later
		/// slot and sends early-bound calls to a different native method; the DispId numbers only
		/// govern late-bound IDispatch calls.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		int Count {
			// The accessor repeats the property's DispId, so early-bound and IDispatch callers see
			// the same id 1 for Count.
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Positional lookup declared as a plain method rather than an indexer, so C# callers write
		/// get_Item(i); the COM object decides the valid index range, and a failing HRESULT
		/// surfaces in .NET as an exception rather than a null result.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IFEForce get_Item([System.Runtime.InteropServices.In()] int lIndex);
		
		/// <summary>
		/// Takes an id where get_Item takes a position; both are int and both return IFEForce, so
		/// passing an index here by mistake still compiles.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IFEForce get_ItemById([System.Runtime.InteropServices.In()] int lId);
		
		/// <summary>
		/// Set is a read-write int whose getter and setter share DispId 4; in IDispatch the pair is
		/// told apart by the property-get and property-put invoke flags, not by separate ids.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		int Set {
			[System.Runtime.InteropServices.DispIdAttribute(4)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(4)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>
		/// The force crosses as an IFEForce interface pointer, so the argument must be a COM object
		/// or a managed object the runtime can expose through that interface.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEForce pIFEForce);
		
		/// <summary>
		/// Returns nothing, so callers learn the new size only by reading Count afterwards.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(6)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Clear();
		
		/// <summary>
		/// Same id-based lookup as get_ItemById, but the result comes back through an out
		/// parameter; the Out attribute means no value flows in, so the variable need not be
		/// initialised.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(7)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetForceObj([System.Runtime.InteropServices.In()] int lId, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IFEForce ppIFEForce);
		
		/// <summary>
		/// Remove takes a position and RemoveById takes an id, mirroring the pair get_Item and
		/// get_ItemById.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(8)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Remove([System.Runtime.InteropServices.In()] int lIndex);
		
		[System.Runtime.InteropServices.DispIdAttribute(9)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void RemoveById([System.Runtime.InteropServices.In()] int lId);
		
		/// <summary>
		/// Takes the source collection plus two unit-system codes as plain ints passed by value, so
		/// callers must supply codes that the COM side recognises.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void CopyContentsFrom([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEForces pIFEForces, [System.Runtime.InteropServices.In()] int lMasterUnitSystem, [System.Runtime.InteropServices.In()] int lUnitSystem);
	}

	/// <summary>
	/// Descriptive text properties whose strings marshal as BSTRs. None of its members carries a
	/// DispId, so unlike the other interfaces here no dispatch ids are fixed on the managed side.
	/// Early-bound calls still go by vtable slot in declaration order, with each getter before its
	/// setter.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("8339baf9-baf2-4b46-b179-b9a4fa84d70f")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IFEGeneralData {
		string Author { 
			// The return and MethodImpl attributes may be listed in either order, as in Subject
			// below; for slot layout only the get-before-set order of the accessors matters.
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			// The setter takes an in-only BSTR, and a null string crosses as a null BSTR.
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		string Subject { 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		string PreparedFor { 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>
		/// Date is read-only: no setter is declared, so get_DateFor takes the slot directly after
		/// this getter.
		/// </summary>
		string Date { 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}
		
		/// <summary>
		/// The _eDateInfo value crosses as its underlying integer and the result comes back as a
		/// BSTR; because this is a method rather than a property, callers write get_DateFor(value).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string get_DateFor(_eDateInfo eDateInfo);
		
		/// <summary>
		/// OnModified hands back an IDispatch pointer typed only as object, so callers reach its
		/// members late-bound, for example through dynamic, or by casting to an interface it
		/// implements.
		/// </summary>
		object OnModified { 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
	}

	/// <summary>
	/// Maps integer keys to int values, with FindBody and FindBodyId resolving a key. Bodies has
	/// only a setter, so a body collection can be handed to the map but not read back through this
	/// interface.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("4c6b55e3-670d-4a5b-b53f-70e4a0843913")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IFEGeomToBodyMap {
		/// <summary>
		/// Read-write int id on DispId 1, its getter before its setter.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		int Id { 
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>
		/// Write-only property: the setter takes an IFEBodies interface pointer, and no getter slot
		/// exists.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		IFEBodies Bodies { 
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>
		/// Insert pairs a key with an int map value, while Delete takes only the key, so an entry
		/// is addressed by its key alone.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Insert([System.Runtime.InteropServices.In()] int key, [System.Runtime.InteropServices.In()] int map);
		
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Delete([System.Runtime.InteropServices.In()] int key);
		
		/// <summary>
		/// FindBody returns an interface pointer and FindBodyId returns an int for the same key, so
		/// a caller that needs only the id avoids marshaling a body object.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IFEBody FindBody([System.Runtime.InteropServices.In()] int key);
		
		[System.Runtime.InteropServices.DispIdAttribute(6)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int FindBodyId([System.Runtime.InteropServices.In()] int lKey);
	}

	/// <summary>
	/// Three read-write ids on DispIds 1 to 3. Id and ProtoId are signed 32-bit, while TopoId is
	/// unsigned.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("1b104165-f3ff-448e-ae8f-31ffeb33895c")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IFEGeometricEntityData {
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		int Id { 
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		int ProtoId { 
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>
		/// TopoId is a uint, so a value such as 3000000000 reads correctly only as uint; cast to
		/// int it becomes -1294967296.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		uint TopoId { 
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
	}

	/// <summary>
	/// Collection of IFEGeometricEntityData with Count, positional get_Item, Add, Clear, lookup by
	/// id and get_IndexOf. For an item in the collection, get_IndexOf gives back the position that
	/// get_Item accepts, and the COM object sets the value returned for an item it does not hold.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("53df43dd-2c45-4118-96ea-468a7c1e990a")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IFEGeometricEntityDataCollection {
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		int Count {
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// The position argument here is named lNum, while the id lookup below takes a separate
		/// int.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IFEGeometricEntityData get_Item([System.Runtime.InteropServices.In()] int lNum);
		
		/// <summary>
		/// The parameter is named pThk, but its declared type is IFEGeometricEntityData, so any
		/// item of that interface is accepted.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEGeometricEntityData pThk);
		
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Clear();
		
		/// <summary>
		/// The _BIDL_NAME_0000 name is only the C# parameter name; callers pass the id by position.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IFEGeometricEntityData get_ItemById([System.Runtime.InteropServices.In()] int _BIDL_NAME_0000);
		
		/// <summary>
		/// Takes an item as an interface pointer and returns its int position.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(6)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int get_IndexOf([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEGeometricEntityData _BIDL_NAME_0000);
	}

	/// <summary>
	/// Stress values addressed by a pair of ulong indices, pointId and thickId. The add call stores
	/// six stress components plus t and eps for one pair. The getters read back a parametric
	/// coordinate, a tensor value or eps for a pair. setIntegrationType and the two count
	/// properties sit beside these.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("4fca3ba4-b993-4d28-b014-070496e4eac6")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IFEImportedStress {
		
		/// <summary>
		/// The six stress components come as separate doubles in the order xx, yy, zz, xy, yz, zx,
		/// then t, then eps; every argument is a double, so swapping two of them still compiles,
		/// and callers must follow this declared order.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void AddStressAtIntegrationPointAndInPlaneLocation([System.Runtime.InteropServices.In()] ulong pointId, [System.Runtime.InteropServices.In()] ulong ThickId, [System.Runtime.InteropServices.In()] double sxx, [System.Runtime.InteropServices.In()] double syy, [System.Runtime.InteropServices.In()] double szz, [System.Runtime.InteropServices.In()] double sxy, [System.Runtime.InteropServices.In()] double syz, [System.Runtime.InteropServices.In()] double szx, [System.Runtime.InteropServices.In()] double t, [System.Runtime.InteropServices.In()] double eps);
		
		/// <summary>
		/// Read-only int counts on DispIds 2 and 3, each with only a getter slot.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		int NumberOfIntegrationPoints { 
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		int NumberOfThroughThicknessIntegrationPoints { 
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		get;
		}
		
		/// <summary>
		/// Both arguments are C# long, which is 64-bit; the @ makes nint read as a parameter name
		/// rather than the contextual keyword for native-sized integers.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void setIntegrationType([System.Runtime.InteropServices.In()] long @nint, [System.Runtime.InteropServices.In()] long nthick);
		
		/// <summary>
		/// Takes the same pointId and thickId pair as the add call and returns the coordinate
		/// directly as a double.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		double get_ShellParametricCoordinateAtIntegrationPointAndInPlaneLocation([System.Runtime.InteropServices.In()] ulong PointId, [System.Runtime.InteropServices.In()] ulong ThickId);
		
		/// <summary>
		/// The value comes back through one out double; C# out already marks the parameter
		/// out-only, so leaving off the Out attribute that eps has below changes nothing.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(6)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getTensorAtIntegrationPointAndInPlaneLocation([System.Runtime.InteropServices.In()] ulong pointId, [System.Runtime.InteropServices.In()] ulong thickId, out double tensor);
		
		/// <summary>
		/// Reads back the eps for one pointId and thickId pair through an out double.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(7)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getEquivalentPlasticStrainAtIntegrationPointAndInPlaneLocation([System.Runtime.InteropServices.In()] ulong pointId, [System.Runtime.InteropServices.In()] ulong thickId, [System.Runtime.InteropServices.Out()] out double eps);
	}

	/// <summary>
	/// Keyed collection of IFEImportedStress: Add takes an explicit id with the stress object, and
	/// get_ItemById, GetStressObj and RemoveById all address an item by id, with no positional
	/// get_Item. Count and TensorsCount are separate read-only ints.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("074e03ed-c99b-43b2-9594-6ec5e258e5d2")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IFEImportedStresses {
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		int Count {
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// get_ItemById on DispId 2 and GetStressObj on DispId 5 both take an id and return the
		/// stress as an interface pointer.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IFEImportedStress get_ItemById([System.Runtime.InteropServices.In()] int lId);
		
		/// <summary>
		/// The id is passed in as its own argument, separate from the stress object.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Add([System.Runtime.InteropServices.In()] int lId, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEImportedStress pIFEImportedStress);
		
		/// <summary>
		/// Clear takes no arguments and returns nothing.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Clear();
		
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IFEImportedStress GetStressObj([System.Runtime.InteropServices.In()] int lId);
		
		/// <summary>
		/// Removal is by id, the same key used by Add and the lookups.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(6)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void RemoveById([System.Runtime.InteropServices.In()] int lId);
		
		/// <summary>
		/// Passes one int by reference, so the COM side receives the address of the caller's
		/// variable; the In attribute sets in-direction marshaling for it.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(7)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getElementIds([System.Runtime.InteropServices.In()] ref int ppElementIds);
		
		/// <summary>
		/// TensorsCount is a read-only int on DispId 8, separate from Count on DispId 1.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(8)]
		int TensorsCount { 
			[System.Runtime.InteropServices.DispIdAttribute(8)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
	}

	/// <summary>
	/// Read-write ids and counts, a joint section object, and a per-section NSM value. NSM appears
	/// as the methods get_NSM and set_NSM indexed by section, because a C# interface can only
	/// declare an indexer as a parameterised property. Both methods carry DispId 3, matching one
	/// IDispatch property whose get and put are told apart by invoke flags.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("dd8bf844-2271-4684-b390-810a8d47839e")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IFEJointProperties {
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		int Id { 
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>
		/// NumCrossSections is a read-write int on DispId 2.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		int NumCrossSections { 
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>
		/// lSection has no In attribute, unlike dNSM on the setter, but by-value ints marshal
		/// in-only by default, so both behave the same.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		double get_NSM(int lSection);
		
		/// <summary>
		/// The section index comes first and the new value second, the same order IDispatch uses
		/// for an indexed property put.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void set_NSM(int lSection, [System.Runtime.InteropServices.In()] double dNSM);
		
		/// <summary>
		/// The bool result marshals by default as a VARIANT_BOOL on COM interop methods; the
		/// argument is another IFEJointProperties passed as an interface pointer.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool get_IsEqualTo([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEJointProperties pIFEJointProperties);
		
		/// <summary>
		/// SectionPropId is a read-write int on DispId 5.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		int SectionPropId { 
			[System.Runtime.InteropServices.DispIdAttribute(5)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(5)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>
		/// JointSection is read and written as an IFEJointSection interface pointer on DispId 6.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(6)]
		IFEJointSection JointSection { 
			[System.Runtime.InteropServices.DispIdAttribute(6)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(6)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>
		/// MelmedexEtype on DispId 7 and OrigId on DispId 8 are plain read-write ints.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(7)]
		int MelmedexEtype { 
			[System.Runtime.InteropServices.DispIdAttribute(7)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(7)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(8)]
		int OrigId { 
			[System.Runtime.InteropServices.DispIdAttribute(8)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(8)]
			[param: System.Runtime.InteropServices.In()]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
	}

	/// <summary>
	/// Set of IFEJointProperties with Count, lookups by position and by id, get_IndexOf, Add, Clear
	/// and a copy routine. get_AllEqualTo and Grouped each return an IFEJointPropertiesSet.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("bc65400a-936e-4bc5-9db0-26f5ae26131b")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IFEJointPropertiesSet {
		/// <summary>
		/// Takes one IFEJointProperties to compare against, the same argument shape as
		/// IFEJointProperties.get_IsEqualTo, and returns a set.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IFEJointPropertiesSet get_AllEqualTo([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEJointProperties pIFEJointProperties);
		
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		int Count {
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Grouped is read-only and hands back another set as an interface pointer.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		IFEJointPropertiesSet Grouped { 
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}
		
		/// <summary>
		/// For an item in the set, get_IndexOf returns the position that get_Item accepts.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int get_IndexOf([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEJointProperties pIFEJointProperties);
		
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IFEJointProperties get_Item([System.Runtime.InteropServices.In()] int lIndex);
		
		/// <summary>
		/// get_ItemById on DispId 6 and GetJointPropertiesObj on DispId 9 both take an id and
		/// return one IFEJointProperties.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(6)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IFEJointProperties get_ItemById([System.Runtime.InteropServices.In()] int lId);
		
		/// <summary>
		/// The item crosses as an interface pointer, as in the other Add methods here.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(7)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEJointProperties pIFEJointProperties);
		
		[System.Runtime.InteropServices.DispIdAttribute(8)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Clear();
		
		[System.Runtime.InteropServices.DispIdAttribute(9)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		IFEJointProperties GetJointPropertiesObj([System.Runtime.InteropServices.In()] int lId);
		
		/// <summary>
		/// Takes the source set, two unit-system ints, a by-ref JointIn and an out JointOut.
		/// JointOut need not be initialised before the call. JointIn must be a variable the caller
		/// owns, since ref passes its address.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void CopyContentsFrom([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEJointPropertiesSet pIFEJointPropertiesSet, [System.Runtime.InteropServices.In()] int lMasterUnitSystem, [System.Runtime.InteropServices.In()] int lUnitSystem, [System.Runtime.InteropServices.In()] ref int JointIn, [System.Runtime.InteropServices.Out()] out int JointOut);
	}
}
