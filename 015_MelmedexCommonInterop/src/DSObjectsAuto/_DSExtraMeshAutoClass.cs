/*
 * Declares a creatable COM class whose members hold a name, parent and child links, tags,
 * comments, figures and images, plus settings for mesh type, geometry definition, selections,
 * cyclic sector values, suppression and source file. It also exposes actions that clean, generate
 * or import content. Every member is extern with InternalCall, so the runtime forwards each call
 * to the COM object, and each DispId fixes the late-bound slot. The settings and the actions are
 * independent calls: no order is enforced here, so any requirement, such as setting a selection
 * before Generate, is checked only by the COM object. Read-only members such as Nodes, Elements
 * and HasValidGeoSelection report state back to the caller.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	using Melmedex.Common.Interop.DSObjectTypes;
	
	/// <summary>
	/// With ComImport, new on this class asks COM for the class registered under this GUID, and
	/// construction throws a COMException if that class is not registered. ClassInterfaceType.None
	/// means the members are reached through IDSExtraMeshAuto, and FCanCreate marks the class as
	/// one that clients may instantiate.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("8da819a4-8b11-4df4-b2e5-8f9367e690bf")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	public class _DSExtraMeshAutoClass : IDSExtraMeshAuto
	{
		/// <summary>
		/// Getter and setter share DispId 1 and marshal the name as a BSTR, matching the Name
		/// member of the external model info class.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern string Name
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		public virtual extern int ID
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		public virtual extern int Class
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			get;
		}
		
		/// <summary>
		/// Parent and Children are returned as IDispatch typed as object, so a caller must cast
		/// them or use dynamic before calling into them.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		public virtual extern object Parent
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(4)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		public virtual extern object Children
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(5)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		/// <summary>
		/// The state is returned as the eObjectState enum and marshaled as its underlying integer.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(7)]
		public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(7)]
			get;
		}
		
		/// <summary>
		/// get_Tag and set_Tag share DispId 10006, forming the two halves of one indexed Tag
		/// member. The uint index matches TagCount's type. These tag ids, 10002 to 10006, are the
		/// same in the external model info class.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(10006)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string get_Tag([System.Runtime.InteropServices.In()] uint index);
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(10006)]
		public virtual extern void set_Tag([System.Runtime.InteropServices.In()] uint index, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
		
		/// <summary>
		/// AddTag and RemoveTag take the tag text. Duplicate or missing tags are handled by the COM
		/// object, and a failure shows up as an exception.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(10003)]
		public virtual extern void AddTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(10004)]
		public virtual extern void RemoveTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
		
		/// <summary>
		/// Checks a tag by its text rather than its position. The bool return uses the runtime's
		/// default COM boolean marshaling.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(10005)]
		public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
		
		[System.Runtime.InteropServices.DispIdAttribute(10002)]
		public virtual extern uint TagCount
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(10002)]
			get;
		}
		
		/// <summary>
		/// Images has DispId 11 and AddImage has 12 in this class, while the external model info
		/// class uses 27 and 28. Late-bound code must take the ids from the class it actually
		/// calls.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(11)]
		public virtual extern object Images
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(11)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(12)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object AddImage();
		
		/// <summary>
		/// Comments and AddComment use 13 and 14 here, unlike 11 and 10 in the external model info
		/// class.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(13)]
		public virtual extern object Comments
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(13)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(14)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object AddComment();
		
		/// <summary>
		/// Figures and AddFigure use DispIds 15 and 16, and both return untyped IDispatch objects.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(15)]
		public virtual extern object Figures
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(15)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(16)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object AddFigure();
		
		/// <summary>
		/// Suppressed is a read-write bool with no MarshalAs, so the runtime's default COM boolean
		/// marshaling applies in both directions.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(17)]
		public virtual extern bool Suppressed
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(17)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(17)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		/// <summary>
		/// SourceFile is a read-write path string marshaled as BSTR. Nothing here checks that the
		/// file exists; the COM object decides what to do with the value.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(18)]
		public virtual extern string SourceFile
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(18)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(18)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// ConfigurationId is read-only and unsigned, so callers cannot assign it through this
		/// class.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(19)]
		public virtual extern uint ConfigurationId
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(19)]
			get;
		}
		
		/// <summary>
		/// Clean and Generate take no arguments and return nothing. Any failure during either one
		/// is reported only as an exception raised from a failing HRESULT.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(20)]
		public virtual extern void Clean();
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(21)]
		public virtual extern void Generate();
		
		/// <summary>
		/// ExtraMeshType and GeometryDefineBy accept their enums in the setter without any managed
		/// check. Because C# allows casting any integer to an enum type, out-of-range values reach
		/// the COM object as they are.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(22)]
		public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSExtraMeshType ExtraMeshType
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(22)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(22)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(23)]
		public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(23)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(23)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		/// <summary>
		/// Only a setter is declared, so C# code cannot read the selection back. A caller that
		/// needs the value later must keep its own reference to the IDispatch object it passed in.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(24)]
		public virtual extern object GeometrySelection
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(24)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			set;
		}
		
		/// <summary>
		/// ComponentSelection is a read-write int. It is passed through unchanged, so its meaning
		/// and valid range are set by the COM object.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(25)]
		public virtual extern int ComponentSelection
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(25)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(25)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		/// <summary>
		/// CyclicNumSectors and CyclicStartingSector are plain read-write ints with no managed
		/// validation. Zero or negative values go straight to the COM object, which may reject them
		/// with an exception.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(26)]
		public virtual extern int CyclicNumSectors
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(26)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(26)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(27)]
		public virtual extern int CyclicStartingSector
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(27)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(27)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}
		
		/// <summary>
		/// Nodes and Elements are read-only counts. When their values change relative to Clean or
		/// Generate is decided by the COM object, not by this class.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(28)]
		public virtual extern int Nodes
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(28)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(29)]
		public virtual extern int Elements
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(29)]
			get;
		}
		
		/// <summary>
		/// Both the piSelectMgr argument and the returned component are typed as object and
		/// marshaled as IDispatch, so the compiler cannot check that a suitable object is passed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(30)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object AddComponent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr);
		
		/// <summary>
		/// The parameterless import takes no selection. The indexed overload below narrows the
		/// import to specific entries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(31)]
		public virtual extern void ImportSolverComponentsFromResultFile();
		
		/// <summary>
		/// The index collection is marshaled as a direct IAnsIntColl interface pointer
		/// (UnmanagedType.Interface) rather than as IDispatch, so the argument must be an
		/// IAnsIntColl instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(32)]
		public virtual extern void ImportSolverComponentsFromResultFileByIndices([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piIndicesColl);
		
		/// <summary>
		/// Takes an IAnsProgress instead of nothing, unlike Generate. A managed implementation is
		/// exposed to COM through a COM-callable wrapper, so the COM side can call its methods
		/// while the operation runs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(33)]
		public virtual extern void GenerateWithProgress([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress pProgress);
		
		/// <summary>
		/// HasValidGeoSelection is a read-only bool using the runtime's default COM boolean
		/// marshaling.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(34)]
		public virtual extern bool HasValidGeoSelection
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(34)]
			get;
		}
		
		/// <summary>
		/// FEBodyGroupId is a read-only unsigned id with no setter in this class.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(35)]
		public virtual extern uint FEBodyGroupId
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(35)]
			get;
		}
	}
}
