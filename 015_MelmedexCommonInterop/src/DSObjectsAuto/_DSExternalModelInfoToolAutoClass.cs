/*
 * Declares a creatable COM class whose members read and change a name, link to parent and child
 * objects, manage string tags, report node, element and body totals, list processed and
 * unprocessed commands, and hand out comment, figure and image objects. No member has a managed
 * body. Each extern member marked InternalCall is forwarded by the runtime to the COM object
 * behind the instance, and its DispId fixes the slot that late-bound callers use. Strings cross as
 * BSTRs, and sub-objects come back as IDispatch references typed as object. Count properties pair
 * with the indexed getters by type: the uint TagCount with get_Tag's uint index, and the int
 * NumberBodies with the int indx of the body getters.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// Because of ComImport, constructing this class with new asks COM for the class registered
	/// under this GUID rather than building a managed object, so construction throws a COMException
	/// when that class is not registered. With ClassInterfaceType.None no class interface is
	/// exposed, and callers reach the members through IDSExternalModelInfoToolAuto. FCanCreate
	/// marks the class as one that clients may instantiate.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("5b93feca-6e63-4b15-927c-892f246fc179")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	public class _DSExternalModelInfoToolAutoClass : IDSExternalModelInfoToolAuto
	{
		/// <summary>
		/// The getter and setter share DispId 1, so a late-bound caller sees one read-write
		/// property. The value is marshaled as a BSTR both ways, and the In attribute keeps the
		/// setter's argument one-directional.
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
		
		/// <summary>
		/// Only a getter is declared here and for ID, so assigning either one from C# does not
		/// compile.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		public virtual extern int Class
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			get;
		}
		
		/// <summary>
		/// Parent and Children arrive as IDispatch pointers typed as object. A caller must cast
		/// them to a known interface or go through dynamic before using their members, and the
		/// compiler checks neither route.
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
		/// The eObjectState value is returned directly and marshaled as the enum's underlying
		/// integer.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(7)]
		public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(7)]
			get;
		}
		
		/// <summary>
		/// Here Comments uses DispId 11 and AddComment uses 10, while the mesh class gives the same
		/// names 13 and 14. Dispatch ids therefore belong to each class and must not be copied
		/// between them.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(11)]
		public virtual extern object Comments
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(11)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		/// <summary>
		/// The new object comes back as IDispatch. Any failing HRESULT from the COM side surfaces
		/// in managed code as an exception rather than as a return value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(10)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object AddComment();
		
		/// <summary>
		/// get_Tag and set_Tag share DispId 10006, which makes them the read and write halves of a
		/// single indexed Tag member. The index is a uint, the same type as TagCount, so a signed
		/// value must be converted before the call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(10006)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string get_Tag([System.Runtime.InteropServices.In()] uint index);
		
		/// <summary>
		/// The setter takes the index first and the new BSTR value second, the usual ordering for a
		/// parameterized property put.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(10006)]
		public virtual extern void set_Tag([System.Runtime.InteropServices.In()] uint index, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
		
		/// <summary>
		/// AddTag takes the tag text rather than an index. Whether a duplicate is accepted or
		/// rejected is decided by the COM object, and a rejection reaches the caller as an
		/// exception.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(10003)]
		public virtual extern void AddTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
		
		/// <summary>
		/// RemoveTag identifies the tag by its text, not its position, so removal can change which
		/// tag a given get_Tag index returns.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(10004)]
		public virtual extern void RemoveTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
		
		/// <summary>
		/// This is a method-form getter keyed by tag text instead of an index. Its bool return uses
		/// the runtime's default COM boolean marshaling because no MarshalAs is given.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(10005)]
		public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
		
		/// <summary>
		/// TagCount is read-only and unsigned, matching the index type of get_Tag and set_Tag.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10002)]
		public virtual extern uint TagCount
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(10002)]
			get;
		}
		
		/// <summary>
		/// TotalNumNodes, TotalNumElements and NumberBodies are read-only int totals with no
		/// setter.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(12)]
		public virtual extern int TotalNumNodes
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(12)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(13)]
		public virtual extern int TotalNumElements
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(13)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(14)]
		public virtual extern int NumberBodies
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(14)]
			get;
		}
		
		/// <summary>
		/// The four per-body getters, DispIds 15 through 18, take the same int indx. One index
		/// value therefore selects the name, node count, element count and type of a single body.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(15)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string get_BodyName([System.Runtime.InteropServices.In()] int indx);
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(16)]
		public virtual extern int get_BodyNodes([System.Runtime.InteropServices.In()] int indx);
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(17)]
		public virtual extern int get_BodyElements([System.Runtime.InteropServices.In()] int indx);
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(18)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string get_BodyType([System.Runtime.InteropServices.In()] int indx);
		
		/// <summary>
		/// The processed and unprocessed totals are separate read-only properties, DispIds 19 and
		/// 20, each a plain int without an index.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(19)]
		public virtual extern int NumberProcessedCommands
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(19)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(20)]
		public virtual extern int NumberUnprocessedCommands
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(20)]
			get;
		}
		
		/// <summary>
		/// get_ProcessedCommands and get_UnprocessedCommands return one command string per int
		/// indx, marshaled as BSTR.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(21)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string get_ProcessedCommands([System.Runtime.InteropServices.In()] int indx);
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(22)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string get_UnprocessedCommands([System.Runtime.InteropServices.In()] int indx);
		
		/// <summary>
		/// Unlike NumberProcessedCommands, this getter takes an index, so it yields a value per
		/// index rather than the overall total. The unprocessed variant below follows the same
		/// shape.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(23)]
		public virtual extern int get_ProcessedCommandCount([System.Runtime.InteropServices.In()] int indx);
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(24)]
		public virtual extern int get_UnprocessedCommandCount([System.Runtime.InteropServices.In()] int indx);
		
		/// <summary>
		/// The figure collection is returned as an untyped IDispatch object, like Comments and
		/// Images.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(25)]
		public virtual extern object Figures
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(25)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		/// <summary>
		/// AddFigure takes no arguments and returns the created object as IDispatch. The same
		/// pattern holds for AddImage and AddComment.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(26)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object AddFigure();
		
		[System.Runtime.InteropServices.DispIdAttribute(27)]
		public virtual extern object Images
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(27)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(28)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object AddImage();
		
		/// <summary>
		/// get_ModelType takes an int index like the body getters and returns a BSTR. No property
		/// in this class is tied to this index by name.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(29)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string get_ModelType([System.Runtime.InteropServices.In()] int indx);
	}
}
