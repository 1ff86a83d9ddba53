/*
 * Declares a runtime-callable wrapper for a COM coclass, so managed code can create the component
 * with new and drive it through IDSMeshConnectionAuto. ComImport together with the Guid attribute
 * makes the runtime use that GUID as the CLSID when it constructs the unmanaged object.
 * ClassInterfaceType.None means no extra class interface is generated, so callers reach the
 * members through the implemented interface. Every member is an extern InternalCall stub with no
 * managed body, so each property access or method call is forwarded by the runtime to the
 * unmanaged object. Strings cross as BSTRs and object results as IDispatch pointers or VARIANTs,
 * as each member marks; any state or required call order is kept by the component itself.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// FCanCreate records in the type library that the coclass can be instantiated, which matches
	/// creating it directly with new.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("c473aecf-3502-420f-9cca-dde7cadad98e")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _DSMeshConnectionAutoClass : IDSMeshConnectionAuto
	{
		/// <summary>
		/// DispId numbers identify each member for late-bound IDispatch callers, and a property's
		/// getter and setter share one number. The numbers need not follow declaration order: 15
		/// and 16 appear here before 13 and 14.
		/// </summary>
		[DispId(1)]
		public virtual extern string Name
		{
			// BStr marshaling turns the returned BSTR into a managed string, and the setter's [In]
			// value is passed in as a BSTR with nothing copied back.
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		[DispId(2)]
		public virtual extern int ID
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(3)]
		public virtual extern int Class
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The result arrives as an IDispatch pointer typed as object, so callers must cast it to a
		/// known interface or use late binding to reach its members.
		/// </summary>
		[DispId(4)]
		public virtual extern object Parent
		{
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(5)]
		public virtual extern object Children
		{
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The result is typed as the eObjectState enum. A number the enum does not name still
		/// comes back as that raw value cast to the enum, so a switch over it needs a default
		/// branch.
		/// </summary>
		[DispId(7)]
		public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(10)]
		public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
		{
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(11)]
		public virtual extern int MasterComponentSelection
		{
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(12)]
		public virtual extern int SlaveComponentSelection
		{
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(15)]
		public virtual extern string MasterName
		{
			[DispId(15)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(16)]
		public virtual extern string SlaveName
		{
			[DispId(16)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// This property has only a setter, so reading it from C# does not compile. The assigned
		/// object is handed to the component as an IDispatch pointer.
		/// </summary>
		[DispId(13)]
		public virtual extern object MasterGeometry
		{
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			[param: In]
			set;
		}

		[DispId(14)]
		public virtual extern object SlaveGeometry
		{
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			[param: In]
			set;
		}

		[DispId(17)]
		public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSAutoOrMan Mode
		{
			[DispId(17)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(17)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// The double is passed by value. Any range check on the tolerance is made by the
		/// component, and a rejected value surfaces as an exception raised from the failing
		/// HRESULT.
		/// </summary>
		[DispId(19)]
		public virtual extern double ToleranceValue
		{
			[DispId(19)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(19)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(18)]
		public virtual extern bool Suppressed
		{
			[DispId(18)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(18)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void FlipMasterSlaveGeometries();

		[DispId(21)]
		public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSScopingType MasterGeometryType
		{
			[DispId(21)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(22)]
		public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSScopingType SlaveGeometryType
		{
			[DispId(22)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Struct marshaling returns a VARIANT converted to a managed object. Its runtime type
		/// depends on what the component stores in the VARIANT, so callers should check it before
		/// casting.
		/// </summary>
		[DispId(23)]
		public virtual extern object Prototypes
		{
			[DispId(23)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(24)]
		public virtual extern int NumMaster
		{
			[DispId(24)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(25)]
		public virtual extern int NumSlave
		{
			[DispId(25)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// This value is exposed as a raw uint rather than as the DSScopingType enum used by
		/// MasterGeometryType.
		/// </summary>
		[DispId(29)]
		public virtual extern uint MasterGeometryScopeType
		{
			[DispId(29)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(30)]
		public virtual extern uint SlaveGeometryScopeType
		{
			[DispId(30)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(31)]
		public virtual extern bool SuppressedForSolve
		{
			[DispId(31)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(26)]
		public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactToleranceType ToleranceType
		{
			[DispId(26)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(26)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(27)]
		public virtual extern int DetectionTolerance
		{
			[DispId(27)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(27)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(28)]
		public virtual extern double ThicknessScaleFactor
		{
			[DispId(28)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(28)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(50)]
		public virtual extern object Comments
		{
			[DispId(50)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(51)]
		public virtual extern object Figures
		{
			[DispId(51)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(52)]
		public virtual extern object Images
		{
			[DispId(52)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Each call returns the newly produced object as IDispatch; callers cast it or bind late
		/// to use it.
		/// </summary>
		[DispId(53)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object AddComment();

		[DispId(54)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object AddFigure();

		[DispId(55)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object AddImage();

		/// <summary>
		/// The index is passed by value. How an out-of-range index is handled is decided by the
		/// component, and a failing HRESULT is turned into a managed exception by the runtime.
		/// </summary>
		[DispId(56)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern string GetUnsuppressedPartFaceTopoPair([In] int index);

		[DispId(57)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern string GetUnsuppressedPartEdgeTopoPair([In] int index);

		/// <summary>
		/// Both identifiers are passed in by value as uint and nothing is returned, so a failure
		/// can only surface as an exception.
		/// </summary>
		[DispId(58)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddToMasterGeometry([In] uint partID, [In] uint topoID);

		[DispId(59)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddToSlaveGeometry([In] uint partID, [In] uint topoID);

		/// <summary>
		/// Like Prototypes, the result is a VARIANT converted to object, so its concrete type must
		/// be tested before use.
		/// </summary>
		[DispId(41)]
		public virtual extern object MeshConnectionsShareMaster
		{
			[DispId(41)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// This method takes no arguments and returns nothing, so any result it produces stays
		/// inside the component.
		/// </summary>
		[DispId(60)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SearchMeshConnectionsWithCommonMaster();

		[DispId(61)]
		public virtual extern object ObjectsShareGeometriesList
		{
			[DispId(61)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(62)]
		public virtual extern int SnapBoundary
		{
			[DispId(62)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(62)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(63)]
		public virtual extern int SnapDefinedBy
		{
			[DispId(63)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(63)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(64)]
		public virtual extern double SnapTolerance
		{
			[DispId(64)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(64)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(65)]
		public virtual extern double SnapESizeFactor
		{
			[DispId(65)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(65)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// get_Tag and set_Tag share DispId 10006 because they are the two halves of one indexed
		/// COM property. They are written as methods because C# cannot declare a named property
		/// that takes an argument.
		/// </summary>
		[DispId(10006)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern string get_Tag([In] uint index);

		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

		/// <summary>
		/// The tag string is passed in as a BSTR. How duplicates or empty strings are treated is
		/// left to the component.
		/// </summary>
		[DispId(10003)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[DispId(10004)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

		/// <summary>
		/// This method is likewise a property getter that takes an argument, and it shares the tag
		/// family's DispId range. The COM boolean result is marshaled to a managed bool.
		/// </summary>
		[DispId(10005)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

		[DispId(10002)]
		public virtual extern uint TagCount
		{
			[DispId(10002)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The subset number selects what the component returns. The result is a VARIANT converted
		/// to object, handled the same way as Prototypes.
		/// </summary>
		[DispId(66)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object get_PrototypesForSubset([In] int subset);

		/// <summary>
		/// The progress argument is marshaled as an IAnsProgress interface pointer, so a managed
		/// implementation is exposed to the component through a COM-callable wrapper and may be
		/// called back while the method runs.
		/// </summary>
		[DispId(67)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GenerateMeshConnection([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);

		[DispId(68)]
		public virtual extern int MeshConnectionType
		{
			[DispId(68)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(68)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// This property is read-only; like the other bool members, it comes back from the COM
		/// boolean as a managed bool.
		/// </summary>
		[DispId(69)]
		public virtual extern bool ConnectionMessageProperty
		{
			[DispId(69)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(70)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DisplayMeshConnectionControlMessages();

		[DispId(71)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool CanFlipMasterSlaveGeometries();

		/// <summary>
		/// The int is passed in and out by value with no enum type, so the meaning of each number
		/// is defined only by the component.
		/// </summary>
		[DispId(72)]
		public virtual extern int ContactRegion
		{
			[DispId(72)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(72)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
	}
}
