/*
 * Wraps a COM class so managed code can create it with new and drive it through
 * IDSCompositeFailureToolAuto. No member has a managed body: each is extern with InternalCall, so
 * the runtime forwards every call to the COM object and marshals arguments as the attributes
 * direct. Strings cross as BSTRs, and object-valued members hand back IDispatch pointers wrapped
 * as runtime callable wrappers, which callers use to reach child collections and newly added
 * items. Every member carries a DispId so late-bound callers can reach it by number, and the
 * wrapper keeps no state of its own on the managed side.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.DSObjects;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// The Guid is the CLSID that COM activates when this class is constructed; if that class is
	/// not registered, construction throws a COMException. TypeLibType(2) is the FCanCreate flag,
	/// and ClassInterfaceType.None means no class interface is generated, so callers go through the
	/// implemented interface.
	/// </summary>
	[ComImport()]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("41b57fd3-fc6f-41ff-a033-f4398238b0d4")]
	[TypeLibType(2)]
	public class _DSCompositeFailureToolAutoClass : IDSCompositeFailureToolAuto
	{
		/// <summary>
		/// The getter and setter share DispId 1 because they are the get and put halves of a single
		/// COM property.
		/// </summary>
		[DispId(1)]
		public virtual extern string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(1)]
			set;
		}

		/// <summary>
		/// ID and Class have getters only, so the COM object alone decides their values.
		/// </summary>
		[DispId(2)]
		public virtual extern int ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}

		[DispId(3)]
		public virtual extern int Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}

		/// <summary>
		/// Parent, Children and Parameters return IDispatch objects typed as object, so callers
		/// must cast them to a known interface or use late binding.
		/// </summary>
		[DispId(4)]
		public virtual extern object Parent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(4)]
			get;
		}

		[DispId(5)]
		public virtual extern object Children
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(5)]
			get;
		}

		[DispId(6)]
		public virtual extern object Parameters
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(6)]
			get;
		}

		/// <summary>
		/// The runtime converts the COM value straight into eObjectState, so an unlisted value
		/// still arrives as an unnamed enum number.
		/// </summary>
		[DispId(7)]
		public virtual extern eObjectState State
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
		}

		[DispId(8)]
		public virtual extern object ParameterSet
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(8)]
			get;
		}

		/// <summary>
		/// C# cannot declare a named property that takes an index, so the indexed Tag property
		/// appears as paired get_Tag and set_Tag methods sharing DispId 10006. Because the index is
		/// uint, a negative index cannot be passed.
		/// </summary>
		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_Tag([In()] uint index);

		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);

		/// <summary>
		/// AddTag, RemoveTag and get_IsTagInUse address tags by their string value, while get_Tag
		/// and set_Tag address them by position.
		/// </summary>
		[DispId(10003)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);

		[DispId(10004)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

		/// <summary>
		/// Although it is named like a getter, this has its own DispId and takes the tag to look up
		/// as an argument.
		/// </summary>
		[DispId(10005)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

		/// <summary>
		/// TagCount is read-only; the tag list changes only through AddTag, RemoveTag and set_Tag.
		/// </summary>
		[DispId(10002)]
		public virtual extern uint TagCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10002)]
			get;
		}

		[DispId(11)]
		public virtual extern int Type
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			set;
		}

		[DispId(20)]
		public virtual extern object Images
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(20)]
			get;
		}

		/// <summary>
		/// AddImage, AddComment and AddFigure take no arguments and return the new item as an
		/// IDispatch object for the caller to fill in.
		/// </summary>
		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddImage();

		[DispId(13)]
		public virtual extern object Comments
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(13)]
			get;
		}

		[DispId(14)]
		public virtual extern object Figures
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(14)]
			get;
		}

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddComment();

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddFigure();

		/// <summary>
		/// None of these methods uses PreserveSig, so a failing HRESULT from the COM object reaches
		/// the caller as an exception rather than a return code.
		/// </summary>
		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PromoteCompositeFailureCriteria();

		/// <summary>
		/// AddResult, AddSamplingPointResult, AddResultChart and AddResultTable all take a
		/// selection manager passed as IDispatch plus uint type codes; the wrapper does no
		/// checking, so any range checks happen inside the COM object.
		/// </summary>
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddResult([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In()] uint resType);

		[DispId(107)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddSamplingPointResult([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In()] uint resType);

		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddResultChart([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In()] uint resType, [In()] int responseType);

		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddResultTable([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In()] uint resTableType);

		/// <summary>
		/// Unlike the other Add methods, this returns an int and receives its input as a collection
		/// object, not a selection manager.
		/// </summary>
		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int AddGroupedScopedACPResults([In()] uint iResultType, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pIAnsUINTColl);

		/// <summary>
		/// DefinedBy is read and written as the DSRemoteApplicationType enum, with get and put
		/// sharing DispId 22.
		/// </summary>
		[DispId(22)]
		public virtual extern DSRemoteApplicationType DefinedBy
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			set;
		}

		/// <summary>
		/// This selection is a plain uint with both get and put, and the wrapper adds no managed
		/// meaning to its value.
		/// </summary>
		[DispId(23)]
		public virtual extern uint CompositeFailureCriteriaSelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			set;
		}

		/// <summary>
		/// The getters with DispIds 51 through 63 are read-only booleans, each a separate COM
		/// property reached by its own DispId.
		/// </summary>
		[DispId(51)]
		public virtual extern bool MaxStrainActive
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(51)]
			get;
		}

		[DispId(52)]
		public virtual extern bool MaxStressActive
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(52)]
			get;
		}

		[DispId(53)]
		public virtual extern bool TsaiWuActive
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(53)]
			get;
		}

		[DispId(54)]
		public virtual extern bool TsaiHillActive
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(54)]
			get;
		}

		[DispId(55)]
		public virtual extern bool HoffmanActive
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(55)]
			get;
		}

		[DispId(56)]
		public virtual extern bool HashinActive
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(56)]
			get;
		}

		[DispId(57)]
		public virtual extern bool PuckActive
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(57)]
			get;
		}

		[DispId(58)]
		public virtual extern bool LaRCActive
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(58)]
			get;
		}

		[DispId(59)]
		public virtual extern bool CuntzeActive
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(59)]
			get;
		}

		[DispId(60)]
		public virtual extern bool WrinklingActive
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(60)]
			get;
		}

		[DispId(61)]
		public virtual extern bool CoreFailureActive
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(61)]
			get;
		}

		[DispId(62)]
		public virtual extern bool VonMisesActive
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(62)]
			get;
		}

		[DispId(63)]
		public virtual extern bool CrimpingActive
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(63)]
			get;
		}

		/// <summary>
		/// get_NumCriteriaItems takes only idCriteria, while the item name, active flag and value
		/// members below take an (idCriteria, idProperty) pair.
		/// </summary>
		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern uint get_NumCriteriaItems([In()] uint idCriteria);

		[DispId(103)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_CriteriaItemName([In()] uint idCriteria, [In()] uint idProperty);

		/// <summary>
		/// get_CriteriaItemActive and set_CriteriaItemActive share DispId 102 as the get and put
		/// halves of one property indexed by two arguments.
		/// </summary>
		[DispId(102)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_CriteriaItemActive([In()] uint idCriteria, [In()] uint idProperty);

		[DispId(102)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_CriteriaItemActive([In()] uint idCriteria, [In()] uint idProperty, [In()] bool vbActive);

		/// <summary>
		/// The value accessors share DispId 104 in the same way and pass the value as a double.
		/// </summary>
		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern double get_CriteriaItemValue([In()] uint idCriteria, [In()] uint idProperty);

		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_CriteriaItemValue([In()] uint idCriteria, [In()] uint idProperty, [In()] double dValue);

		/// <summary>
		/// Takes just the criterion id, so it acts on a whole criterion, not on a single item.
		/// </summary>
		[DispId(105)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResetCriterionToDefault([In()] uint idCriteria);

		/// <summary>
		/// AuxInfo is a free-form BSTR property, with get and put sharing DispId 106.
		/// </summary>
		[DispId(106)]
		public virtual extern string AuxInfo
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(106)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(106)]
			set;
		}
	}
}
