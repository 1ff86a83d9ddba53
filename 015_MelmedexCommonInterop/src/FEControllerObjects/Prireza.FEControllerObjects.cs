/*
 * Declares three COM-imported classes that let managed code create and drive objects held in a COM
 * server: joint properties, sets of joint properties, and joint sections. Each class names its
 * coclass with a GUID and implements one interface. Every member is extern with InternalCall, so
 * the runtime forwards each call to the COM object and no managed code runs. A joint-properties
 * object holds scalar ints, NSM values indexed by section, and a reference to a joint-section
 * object, whose data is indexed by section and index or kept in arrays sized by Create_ methods.
 * The set class holds joint-properties objects, finds them by position or id, and copies contents
 * from another set.
 */
namespace Melmedex.Common.Interop.FEControllerObjects {
	/// <summary>
	/// With ComImport and the Guid below, `new` on this class asks COM to create the coclass with
	/// that CLSID. TypeLibType 2 is the FCanCreate flag. ClassInterface 0 is
	/// ClassInterfaceType.None, so no class interface is exposed and callers reach members through
	/// IFEJointProperties.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("334ab8f2-4de8-4194-a755-a62646241463")]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
	public class _FEJointPropertiesClass : IFEJointProperties {
		
		/// <summary>
		/// The property and both accessors carry dispatch id 1. IDispatch callers therefore reach
		/// read and write through one id, told apart by the invoke flags.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern int Id {
			// The accessor has no body. InternalCall makes the CLR supply the call, which goes to
			// the COM object, and the result comes back as a 4-byte signed integer.
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
			[global::System.Runtime.InteropServices.DispIdAttribute(1)]
			get;
			// Setters carry no MarshalAs. An int value already marshals as a 4-byte integer by
			// default.
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(1)]
			set;
		}
		
		/// <summary>
		/// NumCrossSections is a plain read/write int under dispatch id 2. The managed side does
		/// not compare it with the lSection values passed to get_NSM or set_NSM.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(2)]
		public virtual extern int NumCrossSections {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
			[global::System.Runtime.InteropServices.DispIdAttribute(2)]
			get;
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(2)]
			set;
		}
		
		/// <summary>
		/// NSM takes a section index, and C# cannot declare a named indexed property. It therefore
		/// appears as a get_/set_ method pair that shares dispatch id 3, which late-bound callers
		/// see as one indexed property. Any bounds handling for lSection happens in the COM object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		public virtual extern double get_NSM(int lSection);
		
		/// <summary>
		/// dNSM goes across as an 8-byte real. The setter returns nothing, so managed code gets no
		/// report of an out-of-range section except whatever error the COM call itself raises.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		public virtual extern void set_NSM(int lSection, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double dNSM);
		
		/// <summary>
		/// The other object goes across as a COM interface pointer. The bool return has no
		/// MarshalAs, so default COM interop marshaling for bool applies. There is no set_ partner,
		/// so dispatch id 4 is read-only.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		public virtual extern bool get_IsEqualTo([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IFEJointProperties pIFEJointProperties);
		
		/// <summary>
		/// SectionPropId is a separate int from JointSection below. Managed code does not keep the
		/// two consistent.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		public virtual extern int SectionPropId {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
			[global::System.Runtime.InteropServices.DispIdAttribute(5)]
			get;
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(5)]
			set;
		}
		
		/// <summary>
		/// JointSection holds an IFEJointSection reference under dispatch id 6. Reading it returns
		/// an interface pointer to a section object such as _FEJointSectionClass.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(6)]
		public virtual extern IFEJointSection JointSection {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.InteropServices.DispIdAttribute(6)]
			get;
			// The `param:` target applies the MarshalAs to the setter's implicit value parameter,
			// so the assigned section goes to COM as an interface pointer.
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(6)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			set;
		}
		
		/// <summary>
		/// MelmedexEtype is a plain read/write int under dispatch id 7.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(7)]
		public virtual extern int MelmedexEtype {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
			[global::System.Runtime.InteropServices.DispIdAttribute(7)]
			get;
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(7)]
			set;
		}
		
		/// <summary>
		/// OrigId is stored under its own dispatch id, 8, apart from Id (id 1). Assigning one does
		/// not touch the other on the managed side.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(8)]
		public virtual extern int OrigId {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
			[global::System.Runtime.InteropServices.DispIdAttribute(8)]
			get;
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(8)]
			set;
		}
	}
	
	/// <summary>
	/// This class uses the same ComImport pattern with its own CLSID and implements
	/// IFEJointPropertiesSet. Several members return another set, so calls such as get_AllEqualTo
	/// and Grouped can be chained, each result queried again with Count and get_Item.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("0ff2aa36-73b8-44e0-956c-4a9ea808f960")]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
	public class _FEJointPropertiesSetClass : IFEJointPropertiesSet {
		
		/// <summary>
		/// Takes a joint-properties interface pointer and returns a set interface pointer, so the
		/// result is itself a full set object. An empty result is whatever set the COM object
		/// returns; managed code does not substitute null.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IFEJointPropertiesSet get_AllEqualTo([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IFEJointProperties pIFEJointProperties);
		
		/// <summary>
		/// Count has only a getter. Content changes go through Add, Clear or CopyContentsFrom
		/// rather than through this property.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(2)]
		public virtual extern int Count {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
			[global::System.Runtime.InteropServices.DispIdAttribute(2)]
			get;
		}
		
		/// <summary>
		/// Grouped is read-only and yields another set interface under dispatch id 3. Each read is
		/// a separate COM call.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		public virtual extern IFEJointPropertiesSet Grouped {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			[global::System.Runtime.InteropServices.DispIdAttribute(3)]
			get;
		}
		
		/// <summary>
		/// get_IndexOf returns a position as an int, the kind of value get_Item accepts. The value
		/// for an object not in the set is decided by the COM object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		public virtual extern int get_IndexOf([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IFEJointProperties pIFEJointProperties);
		
		/// <summary>
		/// get_Item selects by position. Whether positions start at 0 or 1, and what happens past
		/// Count, are settled by the COM side, since lIndex is passed through unchecked.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IFEJointProperties get_Item([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int lIndex);
		
		/// <summary>
		/// get_ItemById selects by an object's id rather than its position. For example, an object
		/// whose Id is 7 may sit at any index, and asking get_Item(7) and get_ItemById(7) are
		/// different lookups.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(6)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IFEJointProperties get_ItemById([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int lId);
		
		/// <summary>
		/// Add takes the object as an interface pointer and returns nothing. Whether adding the
		/// same object twice leaves one or two entries is up to the COM object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(7)]
		public virtual extern void Add([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IFEJointProperties pIFEJointProperties);
		
		/// <summary>
		/// Clear takes no arguments. After it, Count is read again from the COM object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(8)]
		public virtual extern void Clear();
		
		/// <summary>
		/// GetJointPropertiesObj also takes an id, like get_ItemById, but sits under its own
		/// dispatch id 9 as a separate COM member.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(9)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern IFEJointProperties GetJointPropertiesObj([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int lId);
        /// <summary>
        /// MethodCodeType.Runtime with InternalCall marks the body as supplied by the runtime, as
        /// with the other members. The set and both unit-system ints go in by value. JointIn is
        /// passed by ref, so C# requires the caller to assign it before the call. JointOut is an
        /// out parameter the caller need not initialize and reads only after the call returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CopyContentsFrom([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEJointPropertiesSet pIFEJointPropertiesSet, [System.Runtime.InteropServices.In()] int lMasterUnitSystem, [System.Runtime.InteropServices.In()] int lUnitSystem, [System.Runtime.InteropServices.In()] ref int JointIn, [System.Runtime.InteropServices.Out()] out int JointOut);

	}
	
	/// <summary>
	/// This class uses the same ComImport pattern with its own CLSID and implements
	/// IFEJointSection. Most of its data is indexed, either by section and index or by a single
	/// index into arrays sized through Create_ methods.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("5c128f46-c9f3-43a8-be8b-9ea41227dd8c")]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
	public class _FEJointSectionClass : IFEJointSection {
		
		/// <summary>
		/// Id is the read/write int under dispatch id 1. It is the kind of value a joint-properties
		/// object's SectionPropId can hold, though nothing here links them.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern int Id {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
			[global::System.Runtime.InteropServices.DispIdAttribute(1)]
			get;
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(1)]
			set;
		}
		
		/// <summary>
		/// SectionType is an _eSectionJointProp enum marshaled as a 4-byte integer. Any int the COM
		/// object returns is cast to the enum even if no named member matches.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(2)]
		public virtual extern _eSectionJointProp SectionType {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
			[global::System.Runtime.InteropServices.DispIdAttribute(2)]
			get;
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(2)]
			set;
		}
		
		/// <summary>
		/// SectionData takes two indices, a section and a position within it, and returns a double.
		/// The get_/set_ pair shares dispatch id 3 so late-bound callers see one two-index
		/// property.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		public virtual extern double get_SectionData([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int lSection, int lIndex);
		
		/// <summary>
		/// dValue goes across as an 8-byte real. Both indices are passed through without checks
		/// against NumCrossSections.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		public virtual extern void set_SectionData([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int lSection, int lIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double dValue);
		
		/// <summary>
		/// NumCrossSections here is a separate value from the property of the same name on
		/// joint-properties objects. Each lives on its own COM object.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		public virtual extern int NumCrossSections {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)]
			[global::System.Runtime.InteropServices.DispIdAttribute(4)]
			get;
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(4)]
			set;
		}
		
		/// <summary>
		/// Lsys, Rdof, Fric, Stopped and Locked share one scheme. Each has a Create_ method taking
		/// a size and a get_/set_ pair indexed by lIndex that shares one dispatch id. Lsys and Rdof
		/// hold ints; Fric, Stopped and Locked hold doubles.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		public virtual extern int get_Lsys([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int lIndex);
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		public virtual extern void set_Lsys([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int lIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int val);
		
		/// <summary>
		/// Create_Lsys passes size as a 4-byte int. Managed code does not require this call before
		/// get_Lsys or set_Lsys, so call order is governed by the COM object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(6)]
		public virtual extern void Create_Lsys([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int size);
		
		/// <summary>
		/// The Rdof pair uses dispatch id 7, and both index and value are 4-byte ints.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(7)]
		public virtual extern int get_Rdof([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int lIndex);
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(7)]
		public virtual extern void set_Rdof([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int lIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int val);
		
		/// <summary>
		/// Create_Rdof takes the array size as a 4-byte int under dispatch id 8, separate from the
		/// accessors' id 7.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(8)]
		public virtual extern void Create_Rdof([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int size);
		
		/// <summary>
		/// The Fric pair returns and takes doubles marshaled as 8-byte reals under dispatch id 9,
		/// sized by Create_Fric.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(9)]
		public virtual extern double get_Fric([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int lIndex);
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(9)]
		public virtual extern void set_Fric([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int lIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double val);
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(10)]
		public virtual extern void Create_Fric([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int size);
		
		/// <summary>
		/// The Stopped pair returns and takes doubles under dispatch id 11, with size set through
		/// Create_Stopped (id 12).
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(11)]
		public virtual extern double get_Stopped([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int lIndex);
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(11)]
		public virtual extern void set_Stopped([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int lIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double val);
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(12)]
		public virtual extern void Create_Stopped([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int size);
		
		/// <summary>
		/// The Locked pair returns and takes doubles under dispatch id 13, with size set through
		/// Create_Locked (id 14).
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(13)]
		public virtual extern double get_Locked([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int lIndex);
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(13)]
		public virtual extern void set_Locked([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int lIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)] double val);
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(14)]
		public virtual extern void Create_Locked([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I4)] int size);
		
		/// <summary>
		/// Pitch is the only scalar double on the section object. It is read and written directly
		/// under dispatch id 15, with no index or Create_ call.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(15)]
		public virtual extern double Pitch {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.R8)]
			[global::System.Runtime.InteropServices.DispIdAttribute(15)]
			get;
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[global::System.Runtime.InteropServices.DispIdAttribute(15)]
			set;
		}
	}
}
