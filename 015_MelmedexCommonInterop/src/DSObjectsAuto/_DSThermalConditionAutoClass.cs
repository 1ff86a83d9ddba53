/*
 * Declares a managed class that stands for a COM coclass; constructing it with new asks the
 * runtime to activate the COM object registered under the class GUID. Every member is an extern
 * InternalCall declaration, so calls go straight to the COM object, and the DispId on each member
 * gives the dispatch identifier used for late-bound calls. Scalar properties read and write one
 * value, properties marked IDispatch hand back COM objects typed as object, and paired get_/set_
 * methods expose values that take an index or a key argument.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System;
	using Melmedex.Common.Interop.DSObjectTypes;
	
	
	/// <summary>
	/// The value 2 is TypeLibTypeFlags.FCanCreate, which marks the coclass as creatable.
	/// ClassInterfaceType.None means no class interface is generated, so callers reach these
	/// members through IDSThermalConditionAuto.
	/// </summary>
	[TypeLibType(2)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("81FCC092-9378-4C15-813A-4D9EB9F37F2C")]
	[ComImport()]
	public class _DSThermalConditionAutoClass : IDSThermalConditionAuto
	{
		
		/// <summary>
		/// Each accessor repeats the property's DispId so both directions use the same dispatch
		/// identifier. BStr marshaling converts between the COM BSTR and a .NET string on each
		/// call.
		/// </summary>
		[DispId(1)]
		public virtual extern string Name
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
			[DispId(1)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.BStr)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>
		/// This property and Class have a getter only, so managed code can read them but not assign
		/// them.
		/// </summary>
		[DispId(2)]
		public virtual extern int ID
		{
			[DispId(2)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(3)]
		public virtual extern int Class
		{
			[DispId(3)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Members marshaled as IDispatch return a runtime wrapper typed as object. The caller must
		/// cast it to a known interface or call it late-bound before using its members.
		/// </summary>
		[DispId(4)]
		public virtual extern object Parent
		{
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(5)]
		public virtual extern object Children
		{
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// The state is returned as the eObjectState enumeration from DSObjectTypes rather than as
		/// a raw integer.
		/// </summary>
		[DispId(7)]
		public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
		{
			[DispId(7)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// This setter and the other scalar setters below mark their value [In], so it is passed to
		/// COM only and nothing is copied back.
		/// </summary>
		[DispId(10)]
		public virtual extern DSThermalConditionType ThermalConditionType
		{
			
			[DispId(10)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
			[DispId(10)]
			[param: In()]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			set;
		}
		
		[DispId(11)]
		public virtual extern double UniformTemperature
		{
			
			[DispId(11)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
			[DispId(11)]
			[param: In()]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			set;
		}
		
		[DispId(12)]
		public virtual extern uint ThermalEnvironment
		{
			
			[DispId(12)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
			[DispId(12)]
			[param: In()]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			set;
		}
		
		[DispId(13)]
		public virtual extern double ThermalEnvironmentTime
		{
			
			[DispId(13)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
			[DispId(13)]
			[param: In()]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			set;
		}
		
		[DispId(20)]
		public virtual extern bool Suppressed
		{
			
			[DispId(20)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
			[DispId(20)]
			[param: In()]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			set;
		}
		
		[DispId(21)]
		public virtual extern object Comments
		{
			[DispId(21)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(22)]
		public virtual extern object Figures
		{
			[DispId(22)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// This getter-only count is read here, while AddSequenceEntry and DeleteSequenceEntry are
		/// the members that take an int for the sequence.
		/// </summary>
		[DispId(30)]
		public virtual extern uint NumSequenceEntries
		{
			[DispId(30)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(8)]
		public virtual extern object ParameterSet
		{
			[DispId(8)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// The int argument is passed in only, and the method returns nothing to managed code.
		/// </summary>
		[DispId(52)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void AddSequenceEntry([In()] int newVal);
		
		/// <summary>
		/// AddComment, AddFigure and AddImage return the new item as an IDispatch wrapper typed as
		/// object, which the caller must cast before use.
		/// </summary>
		[DispId(51)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern object AddComment();
		
		[DispId(50)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern object AddFigure();
		
		[DispId(23)]
		public virtual extern object Images
		{
			[DispId(23)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(53)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern object AddImage();
		
		/// <summary>
		/// The dispid argument is a dispatch identifier such as those declared in this class, and
		/// the unit type comes back as a plain int.
		/// </summary>
		[DispId(36)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern int get_UnitTypeByDispid([In()] int dispid);
		
		[DispId(37)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern string get_UnitStringByDispid([In()] int dispid);
		
		[DispId(54)]
		public virtual extern object ThermalConditionData
		{
			[DispId(54)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(55)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void DeleteSequenceEntry([In()] int newVal);
		
		/// <summary>
		/// The get_ and set_ pairs that follow each share one DispId, so each pair acts as a single
		/// indexed property over the COM object. Like the other indexed members, this get_ method
		/// returns the value for the index passed in.
		/// </summary>
		[DispId(38)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern DSThermalConditionType get_ThermalConditionTypeByIndex([In()] int iIndexVal);
		
		/// <summary>
		/// This setter takes the index first and the new value second.
		/// </summary>
		[DispId(38)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void set_ThermalConditionTypeByIndex([In()] int iIndexVal, [In()] DSThermalConditionType newVal);
		
		[DispId(39)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern double get_UniformTemperatureByIndex([In()] int iIndexVal);
		
		[DispId(39)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void set_UniformTemperatureByIndex([In()] int iIndexVal, [In()] double newVal);
		
		[DispId(40)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern uint get_ThermalEnvironmentByIndex([In()] int iIndexVal);
		
		[DispId(40)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void set_ThermalEnvironmentByIndex([In()] int iIndexVal, [In()] uint newVal);
		
		[DispId(41)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern double get_ThermalEnvironmentTimeByIndex([In()] int iIndexVal);
		
		[DispId(41)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void set_ThermalEnvironmentTimeByIndex([In()] int iIndexVal, [In()] double newVal);
		
		/// <summary>
		/// The parameter name comes back as a BStr, so it is returned as a .NET string, in the same
		/// way as get_UnitStringByDispid.
		/// </summary>
		[DispId(42)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern string get_ParamNameByDispid([In()] int dispid);
		
		/// <summary>
		/// The tag members use DispIds in the 10002 to 10006 range, and get_Tag and set_Tag share
		/// 10006 as one indexed property. Unlike the by-index members above, these take a uint
		/// index.
		/// </summary>
		[DispId(10006)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern string get_Tag([In()] uint index);
		
		[DispId(10006)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
		
		/// <summary>
		/// AddTag, RemoveTag and get_IsTagInUse take the tag text itself rather than an index,
		/// marshaled in as a BStr.
		/// </summary>
		[DispId(10003)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
		
		[DispId(10004)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
		
		[DispId(10005)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
		
		/// <summary>
		/// The count is returned as a uint, the same type as the index that get_Tag and set_Tag
		/// take.
		/// </summary>
		[DispId(10002)]
		public virtual extern uint TagCount
		{
			[DispId(10002)]
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
