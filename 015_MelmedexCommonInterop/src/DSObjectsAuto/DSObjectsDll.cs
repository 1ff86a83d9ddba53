/*
 * Declares .NET views of two dual COM interfaces, one for a composite sampling point result and
 * one for condensed geometry, so managed code can call the native objects through runtime callable
 * wrappers. Because both use ComImport with InterfaceIsDual, the runtime maps each declared
 * member, in declaration order, to a vtable slot after the seven IUnknown and IDispatch slots,
 * while the DispId values serve IDispatch callers. Both interfaces share a leading block of name,
 * identity, parent/child, state and tag members, and then add type-specific members. The wrappers
 * keep no managed state; every call goes straight to the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.DSObjectsAuto { 
	
	#region RCW Declarations
	
	/// <summary>
	/// The Guid must equal the native interface IID or the cast from the wrapper fails. Member
	/// order fixes vtable slots: with IUnknown's three and IDispatch's four slots first, the Name
	/// getter sits at 0-based slot 7, its setter at 8 and the ID getter at 9, so inserting,
	/// removing or reordering any member shifts every later call onto the wrong native function.
	/// </summary>
	[ComImport, Guid("f872f851-0d0e-4d87-8b6b-43e61e3e13cc"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSCompositeSamplingPointResultAuto 
	{
		/// <summary>
		/// BStr marshaling converts between the native length-prefixed string and a .NET string in
		/// both directions; the getter is declared before the setter, and that order is part of the
		/// slot layout.
		/// </summary>
		[DispId(1)]
		string Name
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In] [param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		[DispId(2)]
		int ID
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(3)]
		int Class
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Parent, Children and the collection properties below come back as plain objects
		/// marshaled from IDispatch, so callers must cast them to a known interface or use late
		/// binding to reach their members.
		/// </summary>
		[DispId(4)]
		object Parent
		{
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(5)]
		object Children
		{
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Read-only: only a getter slot exists, so assigning State does not compile.
		/// </summary>
		[DispId(7)]
		DSObjectTypes.eObjectState State
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// C# cannot declare named indexed properties, so the indexed Tag property is spelled as
		/// explicit get_Tag and set_Tag methods; both share DispId 10006 as the two halves of one
		/// IDispatch property. The index is unsigned, so negative values cannot be passed.
		/// </summary>
		[DispId(10006)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string get_Tag([In] uint index);
		
		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);
		
		/// <summary>
		/// AddTag, RemoveTag and get_IsTagInUse pass the tag text as a BStr marked In, so the
		/// native side receives a copy and nothing flows back through the argument.
		/// </summary>
		[DispId(10003)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);
		
		[DispId(10004)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
		
		[DispId(10005)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
		
		/// <summary>
		/// TagCount is unsigned and read-only; it pairs with the uint index taken by get_Tag and
		/// set_Tag.
		/// </summary>
		[DispId(10002)]
		uint TagCount
		{
			[DispId(10002)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// The Add methods return the newly created native child as an IDispatch-marshaled object;
		/// these methods are declared in a different order from their DispIds, and the vtable
		/// follows declaration order, not DispId.
		/// </summary>
		[DispId(16)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object AddComment();
		
		[DispId(15)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object AddFigure();
		
		[DispId(18)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object AddImage();
		
		[DispId(17)]
		object Images
		{
			[DispId(17)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(13)]
		object Comments
		{
			[DispId(13)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(14)]
		object Figures
		{
			[DispId(14)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(11)]
		DSObjectTypes.DSCompositeSamplingPointResultType CompositeSamplingPointResultType
		{
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// The three location and three direction components are separate double properties, each
		/// with its own getter and setter slots, so a point or vector is read or written as three
		/// calls.
		/// </summary>
		[DispId(23)]
		double LocationX
		{
			[DispId(23)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(23)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		
		[DispId(24)]
		double LocationY
		{
			[DispId(24)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(24)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		
		[DispId(25)]
		double LocationZ
		{
			[DispId(25)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(25)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		
		[DispId(26)]
		double DirectionX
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
		double DirectionY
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
		double DirectionZ
		{
			[DispId(28)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(28)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		
		[DispId(29)]
		bool InvertDirection
		{
			[DispId(29)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(29)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		
		/// <summary>
		/// Write-only: only a setter is declared, and the value is marshaled as IDispatch, so the
		/// object passed must expose IDispatch.
		/// </summary>
		[DispId(36)]
		object GeometrySelection
		{
			[DispId(36)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In] [param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}
		
		/// <summary>
		/// Time, LoadStep, Substep and IterationNumber are read-only; IterationNumber is declared
		/// as double although the step counters are int.
		/// </summary>
		[DispId(30)]
		double Time
		{
			[DispId(30)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(31)]
		int LoadStep
		{
			[DispId(31)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(32)]
		int Substep
		{
			[DispId(32)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(33)]
		double IterationNumber
		{
			[DispId(33)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// These two methods, the following property and the two dataset getters carry no DispId,
		/// so IDispatch callers have no declared id for them; calls made through this interface
		/// still go through their vtable slots.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool get_IsWorksheetPropertyInUse([In] int index);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_IsWorksheetPropertyInUse([In] int index, [In] bool newVal);
		
		/// <summary>
		/// The name is kept exactly as declared; its getter and setter occupy two vtable slots, so
		/// it cannot be dropped without shifting every later member.
		/// </summary>
		int dummyFunctionForDataSetGetFromWrkSht
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		
		/// <summary>
		/// The result comes back as a typed interface pointer rather than IDispatch, so it can be
		/// used directly as IAnsDoubleColl without a cast; setID is passed as a BStr.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		AnsCoreObjects.IAnsDoubleColl get_resultDataset([In, MarshalAs(UnmanagedType.BStr)] string setID);
		
		/// <summary>
		/// Takes a second enum argument that chooses which string data set to return, and returns a
		/// typed IAnsBSTRColl.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		AnsCoreObjects.IAnsBSTRColl get_stringResultDataset([In, MarshalAs(UnmanagedType.BStr)] string setID, [In] compositeSamplingPointStringDataSetType setType);
		
		
		[DispId(12)]
		bool Suppressed
		{
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		
		/// <summary>
		/// SetDriver and SetNumber both have getters and setters; SetNumber is unsigned.
		/// </summary>
		[DispId(39)]
		DSObjectTypes.DSSetDriverStyle SetDriver
		{
			[DispId(39)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(39)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		
		[DispId(40)]
		uint SetNumber
		{
			[DispId(40)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(40)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		
		[DispId(41)]
		double TransientDisplayTime
		{
			[DispId(41)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(41)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		
		/// <summary>
		/// These three lookups take a DispId number as an int and return the unit type, unit string
		/// or parameter name for the member with that id.
		/// </summary>
		[DispId(42)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int get_UnitTypeByDispid([In] int dispid);
		
		[DispId(43)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string get_UnitStringByDispid([In] int dispid);
		
		[DispId(44)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string get_ParamNameByDispid([In] int dispid);
		
		/// <summary>
		/// ValidCoordinates is read-only; it is declared next to the location members' getters but
		/// kept separate from them.
		/// </summary>
		[DispId(45)]
		bool ValidCoordinates
		{
			[DispId(45)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(35)]
		double CoreScaleFactor
		{
			[DispId(35)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(35)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		
	}
	/// <summary>
	/// Same rules as the previous interface: the Guid must match the native IID, and declaration
	/// order fixes vtable slots, so the shared leading block must keep exactly this member order.
	/// </summary>
	[ComImport, Guid("f4dbdfbe-7441-4dd4-a165-59ad58e77a4c"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSCondensedGeometryAuto 
	{
		
		[DispId(1)]
		string Name
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In] [param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		[DispId(2)]
		int ID
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(3)]
		int Class
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(4)]
		object Parent
		{
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(5)]
		object Children
		{
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(7)]
		DSObjectTypes.eObjectState State
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(10006)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string get_Tag([In] uint index);
		
		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);
		
		[DispId(10003)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);
		
		[DispId(10004)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
		
		[DispId(10005)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
		
		[DispId(10002)]
		uint TagCount
		{
			[DispId(10002)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Takes a selection object marshaled as IDispatch and returns the new condensed part as an
		/// IDispatch-marshaled object.
		/// </summary>
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object AddCondensedPart([In] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
		
		/// <summary>
		/// Generation and update take a typed IAnsProgress pointer, while
		/// AutoCondensedPartDetection below takes its progress argument as a plain IDispatch
		/// object, so the two kinds of caller pass differently typed progress objects.
		/// </summary>
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GenerateCondensedGeometry([In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress pProgress);
		
		[DispId(12)]
		string SolverFilesDirectory
		{
			[DispId(12)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In] [param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		[DispId(13)]
		bool TransparencyEnabled
		{
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		
		/// <summary>
		/// The part is named by an unsigned id, not by an object reference, so the caller needs the
		/// id of an existing condensed part.
		/// </summary>
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddCondensedPartToGenerationQueue([In] uint CondensedPartId);
		
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AutoCondensedPartDetection([In] [MarshalAs(UnmanagedType.IDispatch)] object pProgress);
		
		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateModelCondensedGeometry([In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress pProgress);
		
		[DispId(17)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object AddCondensedPartInfoTool();
		
		[DispId(18)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object AddComment();
		
		[DispId(19)]
		object Comments
		{
			[DispId(19)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(20)]
		object Images
		{
			[DispId(20)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(21)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object AddImage();
		
		[DispId(22)]
		object Figures
		{
			[DispId(22)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(23)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object AddFigure();
		
		/// <summary>
		/// Declared last with DispId 24, so a new member added after it takes the next vtable slot
		/// without moving any existing one.
		/// </summary>
		[DispId(24)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object AddImportedCondensedPart();
		
	}
	
	#endregion
}
