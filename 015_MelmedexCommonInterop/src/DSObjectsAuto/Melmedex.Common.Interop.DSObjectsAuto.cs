/*
 * Declares a managed binding to a dual COM interface, so .NET code can read and write the
 * properties of one object that the COM server exposes and can reach its related collections.
 * Early-bound calls go through vtable slots in the order the members are declared. The DispId on
 * each member is the number that late-bound IDispatch callers use for the same member. Values
 * cross the boundary as BSTRs, VARIANTs, IDispatch pointers, VARIANT_BOOLs or plain numbers, and
 * the managed side holds no state of its own.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// ComImport with this Guid makes a cast to the interface perform QueryInterface for that IID,
	/// and the cast throws InvalidCastException if the object refuses it. Because the interface is
	/// dual, declaration order must match the server's vtable exactly. That is why the DispIds run
	/// out of sequence, with 24 placed between 10 and 11, and why reordering or inserting members
	/// breaks every slot that follows.
	/// </summary>
	[ComImport]
	[Guid("23101870-a1f1-450f-8cf7-c442dcd26d70")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSAccelerationAuto
	{
		/// <summary>
		/// None of the members uses PreserveSig, so a failing HRESULT from any call is turned into
		/// a managed exception, usually a COMException, instead of being returned.
		/// </summary>
		[DispId(1)]
		string Name
		{
			// The marshaller converts the returned BSTR into a managed string and frees the native
			// copy.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			// For the call, the marshaller allocates a BSTR from the managed string and frees it
			// afterwards; a null string is passed as a null BSTR.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// ID and Class declare only getters, so they cannot be assigned through this interface.
		/// </summary>
		[DispId(2)]
		int ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}

		[DispId(3)]
		int Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}

		/// <summary>
		/// The returned IDispatch pointer arrives wrapped in a runtime callable wrapper typed as
		/// object. Callers cast it to a known interface or use late binding to work with it.
		/// </summary>
		[DispId(4)]
		object Parent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(5)]
		object Children
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(10)]
		string GeometrySelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// An enum crosses as its underlying integer and the marshaller does not check its range,
		/// so any value cast to DSTimeType is passed to the server unchanged.
		/// </summary>
		[DispId(24)]
		DSTimeType TimeType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(24)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(24)]
			[param: In]
			set;
		}

		[DispId(11)]
		DefineByType DefineBy
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			[param: In]
			set;
		}

		[DispId(25)]
		int CoordinateSystemSelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(25)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(25)]
			[param: In]
			set;
		}

		/// <summary>
		/// UnmanagedType.Struct means VARIANT. Assigning 9.81 sends VT_R8, a string sends VT_BSTR,
		/// and null sends VT_EMPTY. The getter returns whatever variant type the server fills in,
		/// so callers should test the runtime type before they unbox it.
		/// </summary>
		[DispId(12)]
		object ComponentX
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(13)]
		object ComponentY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(14)]
		object ComponentZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(15)]
		object Magnitude
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// The three Function properties use the same VARIANT marshalling as the components, so
		/// their values take whatever type the caller or the server supplies.
		/// </summary>
		[DispId(37)]
		object FunctionUnitSystem
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(37)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(37)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(39)]
		object FunctionAngleMeasure
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(39)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(39)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(40)]
		object FunctionAngularVelocityMeasure
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(40)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(40)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// Each Add method returns the server's new object as an IDispatch wrapper typed as object,
		/// which the caller must cast before use.
		/// </summary>
		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddComment();

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddFigure();

		[DispId(17)]
		object Comments
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(17)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(19)]
		object Figures
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(19)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(6)]
		object Parameters
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// State is read-only here and crosses as the integer value of eObjectState.
		/// </summary>
		[DispId(7)]
		eObjectState State
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
		}

		/// <summary>
		/// Direction declares only a setter, so its value cannot be read back through this
		/// interface. The argument must be an object the marshaller can expose as IDispatch.
		/// </summary>
		[DispId(20)]
		object Direction
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// In a COM interface, bool marshals by default as VARIANT_BOOL, so true crosses as -1 and
		/// false as 0.
		/// </summary>
		[DispId(21)]
		bool Suppressed
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(21)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(21)]
			[param: In]
			set;
		}

		[DispId(22)]
		bool IsGravity
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			[param: In]
			set;
		}

		[DispId(42)]
		bool IsBaseExcitation
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(42)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(42)]
			[param: In]
			set;
		}

		[DispId(46)]
		bool IsAbsoluteResult
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(46)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(46)]
			[param: In]
			set;
		}

		[DispId(43)]
		int BoundaryConditionSelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(43)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(43)]
			[param: In]
			set;
		}

		[DispId(44)]
		NormalOrientationType BaseExcitationDirection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(44)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(44)]
			[param: In]
			set;
		}

		[DispId(45)]
		double PhaseAngle
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(45)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(45)]
			[param: In]
			set;
		}

		[DispId(23)]
		GravityOrientationType GravityOrientation
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			[param: In]
			set;
		}

		/// <summary>
		/// Unlike PhaseAngle with DispId 45, which is a plain double, this member carries a VARIANT
		/// and therefore accepts non-double values as well.
		/// </summary>
		[DispId(47)]
		object PhaseAngleNew
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(47)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(47)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(48)]
		object MagnitudeImag
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(48)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(48)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// The count is a uint while the sequence accessors take an int index. A loop bounded by
		/// this count has to convert it, and a count above int.MaxValue does not fit.
		/// </summary>
		[DispId(26)]
		uint NumSequenceEntries
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(26)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(26)]
			[param: In]
			set;
		}

		/// <summary>
		/// Indexed properties appear as get_ and set_ method pairs that share one DispId, here 27.
		/// Late-bound callers see a single parameterised property, while C# calls the methods
		/// directly, as in set_SequenceComponentX(2, 0.5).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		double get_SequenceComponentX([In] int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		void set_SequenceComponentX([In] int index, [In] double newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		double get_SequenceComponentY([In] int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		void set_SequenceComponentY([In] int index, [In] double newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		double get_SequenceComponentZ([In] int index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		void set_SequenceComponentZ([In] int index, [In] double newVal);

		[DispId(8)]
		object ParameterSet
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// LoadVariation declares only a getter, which takes a component position and returns an
		/// IDispatch wrapper.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object get_LoadVariation([In] int ComponentPosition);

		[DispId(31)]
		object Images
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(31)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(32)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddImage();

		[DispId(33)]
		double DomainLowerLimit
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(33)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(33)]
			[param: In]
			set;
		}

		[DispId(34)]
		double DomainUpperLimit
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(34)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(34)]
			[param: In]
			set;
		}

		/// <summary>
		/// This method, get_UnitStringByDispid and get_ParamNameByDispid each take the DispId of
		/// another member as their argument, for example 15, the number Magnitude carries.
		/// </summary>
		[DispId(35)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int get_UnitTypeByDispid([In] int dispid);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_UnitStringByDispid([In] int dispid);

		/// <summary>
		/// These three members carry no DispId attribute. Their position in the declaration alone
		/// fixes the vtable slot they bind to.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool get_ActiveAtLoadStep([In] uint stepNumber);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_ActiveAtLoadStep([In] uint stepNumber, [In] bool bActive);

		[MethodImpl(MethodImplOptions.InternalCall)]
		int get_DataViewType([In] int iAnsBCLVType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(38)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ParamNameByDispid([In] int dispid);

		[DispId(41)]
		int FunctionNumberOfSegments
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(41)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(41)]
			[param: In]
			set;
		}

		/// <summary>
		/// get_Tag and set_Tag share DispId 10006 and form one indexed property with a uint index,
		/// the same type as TagCount.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Tag([In] uint index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

		/// <summary>
		/// The tag operations pass strings as BSTRs, which are allocated for the call and freed
		/// after it returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10003)]
		void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10004)]
		void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10005)]
		bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

		[DispId(10002)]
		uint TagCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10002)]
			get;
		}

		/// <summary>
		/// The value is sent as a VARIANT whose type follows the managed argument, so passing 9.81
		/// sends VT_R8 and passing an int sends VT_I4.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(49)]
		void SetPropertyByStep([In] int step, [In][MarshalAs(UnmanagedType.BStr)] string propertyName, [In][MarshalAs(UnmanagedType.Struct)] object newVal);

		/// <summary>
		/// The final member occupies the last vtable slot, so any new member must be added after it
		/// to keep the existing slots unchanged.
		/// </summary>
		[DispId(50)]
		int TabularDataIndependentVariable
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(50)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(50)]
			[param: In]
			set;
		}
	}
}
