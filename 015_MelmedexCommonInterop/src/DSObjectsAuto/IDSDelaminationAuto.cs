/*
 * Declares the managed view of a COM object with settings for a delamination: identity and
 * parent/child links, tags, material, geometry and component references, time stepping, tolerance
 * and crack-growth values, and attached comments, figures and images. No member has a managed
 * body, so every call goes through a runtime-created COM wrapper to the native object. Because the
 * interface is dual, early-bound callers reach a member by its vtable position, which follows
 * declaration order, and late-bound callers reach it through IDispatch by its DispId, so both the
 * order and the numbers must match the native type.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// ComImport with this Guid makes a cast of a COM wrapper to this type call QueryInterface for
	/// this IID, and a cast to a Guid the object does not support throws InvalidCastException;
	/// InterfaceIsDual places the first member right after the seven IUnknown and IDispatch slots.
	/// </summary>
	[ComImport]
	[Guid("7A476245-2BE2-4684-9D17-2D18C0F7986E")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSDelaminationAuto
	{
		/// <summary>
		/// Get and set share DispId 1 because IDispatch tells a property read from a write by its
		/// invoke flags, not by separate numbers; the string crosses as a BSTR in both directions.
		/// </summary>
		[DispId(1)]
		string Name
		{
			// InternalCall means the runtime forwards the call to the COM object, and a failing
			// HRESULT comes back to the caller as an exception rather than a return value.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			// [In] passes the BSTR into the native object only, so nothing is copied back into the
			// caller's string.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// ID and Class have only getters, so they cannot be assigned through this interface.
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
		/// Parent comes back as an IDispatch pointer typed as object, so callers must cast it to a
		/// known interface or use late binding before they can use it; Children works the same way.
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

		/// <summary>
		/// Enum values cross as their underlying integer with no translation, so the managed enum's
		/// members must keep the native numbering.
		/// </summary>
		[DispId(7)]
		Melmedex.Common.Interop.DSObjectTypes.eObjectState State
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
		}

		/// <summary>
		/// get_Tag and set_Tag share DispId 10006 as the read and write halves of one indexed
		/// property, declared as two methods because C# cannot declare a named indexed property;
		/// both take an unsigned index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Tag([In] uint index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10003)]
		void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10004)]
		void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

		/// <summary>
		/// A bool return on a COM interop method marshals by default as VARIANT_BOOL, where true is
		/// -1, and the runtime turns it into a managed bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10005)]
		bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

		/// <summary>
		/// TagCount is unsigned like the index of get_Tag and set_Tag, so neither a count nor an
		/// index can be negative on this side.
		/// </summary>
		[DispId(10002)]
		uint TagCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10002)]
			get;
		}

		[DispId(11)]
		Melmedex.Common.Interop.DSObjectTypes.DSDelaminationType DelaminationType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			[param: In]
			set;
		}

		[DispId(12)]
		Melmedex.Common.Interop.DSObjectTypes.DSDelaminationMethod DelaminationMethod
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			[param: In]
			set;
		}

		[DispId(13)]
		Melmedex.Common.Interop.DSObjectTypes.DSDelaminationFailureCriteriaOption FailureCriteriaOption
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[param: In]
			set;
		}

		[DispId(14)]
		double FailureCriteriaCriticalRate
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			[param: In]
			set;
		}

		/// <summary>
		/// MaterialId sits between DispIds 14 and 15 in declaration order, so its vtable slot comes
		/// from this position and its late-bound number from the attribute; moving the declaration
		/// changes early-bound calls even though DispId 37 stays the same.
		/// </summary>
		[DispId(37)]
		int MaterialId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(37)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(37)]
			[param: In]
			set;
		}

		[DispId(15)]
		string MaterialName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(34)]
		Melmedex.Common.Interop.DSObjectTypes.DSDelaminationGenerationMethod GenerationMethod
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(34)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(34)]
			[param: In]
			set;
		}

		[DispId(16)]
		Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16)]
			[param: In]
			set;
		}

		/// <summary>
		/// SourceGeometry and TargetGeometry have only setters, so a geometry object can be handed
		/// to the native object as IDispatch but never read back through this interface; the value
		/// must be marshalable as IDispatch.
		/// </summary>
		[DispId(17)]
		object SourceGeometry
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(17)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(18)]
		object TargetGeometry
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(18)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(19)]
		int SourceComponentId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(19)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(19)]
			[param: In]
			set;
		}

		[DispId(20)]
		int TargetComponentId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			[param: In]
			set;
		}

		[DispId(21)]
		int ContactRegionId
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
		int InitialCrackId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			[param: In]
			set;
		}

		[DispId(23)]
		Melmedex.Common.Interop.DSObjectTypes.DSAutoTimeSteppingType AutoTimeStepping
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
		/// The three time-step values are independent doubles, and no ordering among initial,
		/// minimum and maximum is checked on the managed side.
		/// </summary>
		[DispId(24)]
		double InitialTimeStep
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(24)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(24)]
			[param: In]
			set;
		}

		[DispId(25)]
		double MinimumTimeStep
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(25)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(25)]
			[param: In]
			set;
		}

		[DispId(26)]
		double MaximumTimeStep
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(26)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(26)]
			[param: In]
			set;
		}

		[DispId(27)]
		Melmedex.Common.Interop.DSObjectTypes.DSToleranceType ToleranceType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(27)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(27)]
			[param: In]
			set;
		}

		[DispId(45)]
		double DistanceTolerance
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(45)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(45)]
			[param: In]
			set;
		}

		[DispId(48)]
		Melmedex.Common.Interop.DSObjectTypes.DSCrackGrowthOption CrackGrowthOption
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(48)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(48)]
			[param: In]
			set;
		}

		[DispId(49)]
		Melmedex.Common.Interop.DSObjectTypes.DSCrackGrowthMethodology CrackGrowthMethodology
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(49)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(49)]
			[param: In]
			set;
		}

		/// <summary>
		/// MaxIncrementType and MinIncrementType share one enum, and each is paired with the double
		/// declared right after it, even though DispIds 54 and 55 do not follow on from 50 and 51.
		/// </summary>
		[DispId(50)]
		Melmedex.Common.Interop.DSObjectTypes.DSCrackGrowthIncrementType MaxIncrementType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(50)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(50)]
			[param: In]
			set;
		}

		[DispId(54)]
		double MaxIncrementValue
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(54)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(54)]
			[param: In]
			set;
		}

		[DispId(51)]
		Melmedex.Common.Interop.DSObjectTypes.DSCrackGrowthIncrementType MinIncrementType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(51)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(51)]
			[param: In]
			set;
		}

		[DispId(55)]
		double MinIncrementValue
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(55)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(55)]
			[param: In]
			set;
		}

		[DispId(52)]
		double StressToLoadRatio
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(52)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(52)]
			[param: In]
			set;
		}

		[DispId(53)]
		int NumberOfCycles
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(53)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(53)]
			[param: In]
			set;
		}

		[DispId(56)]
		Melmedex.Common.Interop.DSObjectTypes.DSCrackGrowthLaw CrackGrowthLaw
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(56)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(56)]
			[param: In]
			set;
		}

		[DispId(57)]
		Melmedex.Common.Interop.DSObjectTypes.DSCrackGrowthStopCriteriaType StopCriteriaType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(57)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(57)]
			[param: In]
			set;
		}

		[DispId(58)]
		double StopCriteriaValue
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(58)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(58)]
			[param: In]
			set;
		}

		/// <summary>
		/// These three methods each take a 32-bit int named dispid and return an int or a BSTR, and
		/// the marshaler converts the returned BSTR into a managed string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		int get_UnitTypeByDispid([In] int dispid);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_UnitStringByDispid([In] int dispid);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ParamNameByDispid([In] int dispid);

		[DispId(35)]
		int MatchControlId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(35)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(35)]
			[param: In]
			set;
		}

		/// <summary>
		/// Suppressed marshals as VARIANT_BOOL in both directions, like get_IsTagInUse.
		/// </summary>
		[DispId(36)]
		bool Suppressed
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(36)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(36)]
			[param: In]
			set;
		}

		/// <summary>
		/// AddComment, AddFigure and AddImage take no arguments and return an IDispatch pointer as
		/// object, and the Comments, Figures and Images properties also come back untyped, so
		/// callers need a cast or late binding for each.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(38)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddComment();

		[DispId(39)]
		object Comments
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(39)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(40)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddFigure();

		[DispId(41)]
		object Figures
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(41)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(42)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddImage();

		[DispId(43)]
		object Images
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(43)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(44)]
		string EDAMaterialTransferId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(44)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(46)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddCommandEditor();

		/// <summary>
		/// PregeneratedInterface holds the last vtable slot, so a member appended after it leaves
		/// every existing slot where it is, while a member inserted earlier shifts all the slots
		/// that follow.
		/// </summary>
		[DispId(47)]
		string PregeneratedInterface
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(47)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(47)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
}
