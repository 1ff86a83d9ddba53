/*
 * Wraps four COM classes so managed code can create them and call their members. Each class
 * carries ComImport and a Guid, so new on it asks COM to create the object with that class id, and
 * every extern member is forwarded to that object rather than run in managed code. One class
 * exposes event arguments through two interfaces. One exposes delegate objects alongside Fire_
 * methods. Two carry name, id and value data for attributes and created parameters. No field or
 * managed state exists here: strings cross as BSTRs, object values as VARIANTs and interface
 * results as COM interface pointers.
 */
namespace Melmedex.Common.Interop.AQWAApplet {
	using System.Runtime.InteropServices;
	
	
	/// <summary>
	/// Creatable COM coclass for event arguments. TypeLibType 2 is TypeLibTypeFlags.FCanCreate, and
	/// ClassInterfaceType.None means no class interface is generated, so COM clients reach the
	/// members only through IAQWAEventArgs and IAQWAEventArgsIUO. If the class id is not
	/// registered, new throws a COMException instead of returning an object.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.GuidAttribute("9DED919C-9DC0-456F-B75A-EE51C935426A")]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class _AQWAEventArgsClass : IAQWAEventArgs, IAQWAEventArgsIUO {
		
		/// <summary>
		/// Mode, Analyzer, KeyCode, Shift and CutCopyPaste declare only a get accessor, so managed
		/// code can read them through this class but never set them.
		/// </summary>
		public virtual extern int Mode {
			get;
		}
		
		public virtual extern int Analyzer {
			get;
		}
		
		/// <summary>
		/// KeyCode and Shift are 16-bit shorts, unlike the int members around them. Comparing them
		/// with int constants widens them implicitly, but storing an int into either needs a cast.
		/// </summary>
		public virtual extern short KeyCode {
			get;
		}
		
		public virtual extern short Shift {
			get;
		}
		
		public virtual extern int CutCopyPaste {
			get;
		}
		
		/// <summary>
		/// The BStr return marshaling turns the COM BSTR into a managed string, and a null BSTR
		/// arrives as null, so callers should not assume a non-null string.
		/// </summary>
		public virtual extern string Property {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}
		
		/// <summary>
		/// Filename, StringArg and HashID are the read-write string properties. The setter marshals
		/// the managed string one way into a BSTR for the COM object, and In means nothing is
		/// copied back after the call.
		/// </summary>
		public virtual extern string Filename {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		public virtual extern string Key {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}
		
		public virtual extern string StringArg {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		/// <summary>
		/// DoubleArg is read-only while IntegerArg and StringArg can be written, so a caller can
		/// write text or an integer into this args object but not a double.
		/// </summary>
		public virtual extern double DoubleArg {
			get;
		}
		
		public virtual extern int IntegerArg {
			get;
			// An int is blittable, so this setter needs no MarshalAs; In only states that the
			// value flows into the COM call.
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		public virtual extern string HashID {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		/// <summary>
		/// Explicit implementations of IAQWAEventArgsIUO. A call made through a reference typed as
		/// that interface lands here, while calls through the class or through IAQWAEventArgs use
		/// the public members above. Both sets are extern and forward to the same COM object, so a
		/// change to one property's marshaling needs repeating in both places to keep the two paths
		/// alike.
		/// </summary>
		extern int IAQWAEventArgsIUO.Mode {
			get;
		}
		
		extern int IAQWAEventArgsIUO.Analyzer {
			get;
		}
		
		extern short IAQWAEventArgsIUO.KeyCode {
			get;
		}
		
		extern short IAQWAEventArgsIUO.Shift {
			get;
		}
		
		extern int IAQWAEventArgsIUO.CutCopyPaste {
			get;
		}
		
		extern string IAQWAEventArgsIUO.Property {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}
		
		extern string IAQWAEventArgsIUO.Filename {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		extern string IAQWAEventArgsIUO.Key {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}
		
		extern string IAQWAEventArgsIUO.StringArg {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		extern double IAQWAEventArgsIUO.DoubleArg {
			get;
		}
		
		extern int IAQWAEventArgsIUO.IntegerArg {
			get;
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		extern string IAQWAEventArgsIUO.HashID {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
	}

	/// <summary>
	/// Creatable COM coclass exposing event delegates. Eleven read-only properties each return an
	/// IAnsDelegate, and eleven Fire_ methods take their data as in-only arguments. All are extern,
	/// so nothing is stored or dispatched in managed code.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.GuidAttribute("4649ACB9-C681-47AC-B253-171EEA3DCD59")]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class _AQWAEventsClass : IAQWAEvents {
		
		/// <summary>
		/// Marshaled as an interface pointer, so the result is a runtime-callable wrapper around
		/// the COM object. It is null if the getter returns a null pointer.
		/// </summary>
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnRaiseProjectWindow {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnStateChange {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSaveProject {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnProgress {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnProgression {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMessage {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCloseAqwawb {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnReleaseAcle {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDuplicate {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnExportGeometry {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}
		
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnUserFile {
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
		}
		
		/// <summary>
		/// This method takes no arguments. It is one of three parameterless Fire_ methods, with
		/// Fire_OnCloseAqwawb and Fire_OnAcleReleaseRequest, that carry no data across.
		/// </summary>
		public virtual extern void Fire_OnRaiseProjectWindow();
		
		/// <summary>
		/// Passes two ints by value and the hash as a BSTR, all marked In, so nothing written on
		/// the COM side comes back to the caller.
		/// </summary>
		public virtual extern void Fire_OnStateChange([System.Runtime.InteropServices.InAttribute()] int stateValue, [System.Runtime.InteropServices.InAttribute()] int type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string hash);
		
		/// <summary>
		/// saveAs is an int, not a bool, so whatever integer the caller gives is passed through
		/// unchanged.
		/// </summary>
		public virtual extern void Fire_OnSaveProject([System.Runtime.InteropServices.InAttribute()] int saveAs);
		
		public virtual extern void Fire_OnProgress([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Title);
		
		/// <summary>
		/// The only Fire_ method with a double. percentage is passed as an 8-byte value with no
		/// range check here, alongside the main and sub titles as BSTRs.
		/// </summary>
		public virtual extern void Fire_OnProgression([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TitleMain, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TitleSub, [System.Runtime.InteropServices.InAttribute()] double percentage);
		
		/// <summary>
		/// mtype is passed as a raw int and is not typed by any enum declared here.
		/// </summary>
		public virtual extern void Fire_OnMessage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Message, [System.Runtime.InteropServices.InAttribute()] int mtype);
		
		public virtual extern void Fire_OnCloseAqwawb();
		
		public virtual extern void Fire_OnAcleReleaseRequest();
		
		public virtual extern void Fire_OnDuplicate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string hash);
		
		/// <summary>
		/// Fire_OnExportGeometry and Fire_OnUserFile have the same signature, a single BSTR file
		/// name, so swapping the two calls would still compile.
		/// </summary>
		public virtual extern void Fire_OnExportGeometry([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
		
		public virtual extern void Fire_OnUserFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
	}

	/// <summary>
	/// Creatable COM coclass with three read-write properties. Unlike the two classes above, it
	/// puts DispIdAttribute on each property and accessor, so late-bound IDispatch callers reach
	/// Name, ParamId and Value by ids 1, 2 and 3.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.GuidAttribute("BB9D5E1B-743A-4AF6-8790-2B8DB2A4ED0A")]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class _AnsAQWAAttributeEventArgsClass : IAnsAQWAAttributeEventArgs {
		
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern string Name {
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		public virtual extern string ParamId {
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		/// <summary>
		/// UnmanagedType.Struct marshals object as a VARIANT. On set, a managed int, double, string
		/// or null is converted to the matching VARIANT type, and the getter converts the VARIANT
		/// back to a boxed value.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		public virtual extern object Value {
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
	}

	/// <summary>
	/// Creatable COM coclass for parameter creation data, with thirteen read-write properties
	/// numbered by DispId 1 to 13 in declaration order. Strings are BSTRs, Value is a VARIANT,
	/// Access and Type are ints, and MaxVal and MinVal are doubles.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.GuidAttribute("7243C678-D359-41C9-9FB4-DD4259A647DC")]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class _AnsAQWACreateParameterEventArgsClass : IAnsAQWACreateParameterEventArgs {
		
		/// <summary>
		/// Name and ParamId use DispIds 1 and 2, as in the attribute args class. The two classes
		/// have different Guids and interfaces, so an id only identifies a member within its own
		/// class.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern string Name {
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		public virtual extern string ParamId {
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		public virtual extern string FolderDSId {
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		/// <summary>
		/// Access and Type are plain ints with no enum declared for them here, so any int value is
		/// passed through to the COM object.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		public virtual extern int Access {
			[System.Runtime.InteropServices.DispIdAttribute(4)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(4)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		public virtual extern int Type {
			[System.Runtime.InteropServices.DispIdAttribute(5)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(5)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		/// <summary>
		/// Value sits at DispId 6 here but at 3 in the attribute args class, so late-bound code
		/// must look it up per class rather than reuse the id.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(6)]
		public virtual extern object Value {
			[System.Runtime.InteropServices.DispIdAttribute(6)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(6)]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(7)]
		public virtual extern string UnitString {
			[System.Runtime.InteropServices.DispIdAttribute(7)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(7)]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(8)]
		public virtual extern string QuantityName {
			[System.Runtime.InteropServices.DispIdAttribute(8)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(8)]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(9)]
		public virtual extern string Expression {
			[System.Runtime.InteropServices.DispIdAttribute(9)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(9)]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(10)]
		public virtual extern string ExpressionID {
			[System.Runtime.InteropServices.DispIdAttribute(10)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(10)]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(11)]
		public virtual extern string UnitSystemName {
			[System.Runtime.InteropServices.DispIdAttribute(11)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(11)]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		/// <summary>
		/// MaxVal and MinVal are plain doubles passed to the COM object as given; this wrapper
		/// checks neither bound against the other.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(12)]
		public virtual extern double MaxVal {
			[System.Runtime.InteropServices.DispIdAttribute(12)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(12)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(13)]
		public virtual extern double MinVal {
			[System.Runtime.InteropServices.DispIdAttribute(13)]
			get;
			[System.Runtime.InteropServices.DispIdAttribute(13)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
	}
}
