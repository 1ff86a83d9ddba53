/*
 * Gives .NET code a typed view of a COM dual interface for solution settings, so managed callers
 * can read and change values held by a COM object. A caller casts an existing COM object to this
 * interface, and the runtime routes each call through that object's interface pointer. Every
 * member carries a dispatch ID. Indexed values such as manual step resets, result sets and tags
 * appear as paired get_/set_ methods that share one dispatch ID, with matching count properties
 * and add/delete methods beside them.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// The Guid is the interface ID that the runtime asks for when a COM object is cast to this
	/// type, so changing it makes the cast fail. Because the interface is dual and early-bound
	/// calls use the vtable, the declaration order of members fixes their slot order, and moving or
	/// inserting a member shifts every later slot.
	/// </summary>
	[ComImport]
	[Guid("b6ed8c2a-fd15-4213-b1c4-d06fb026ec80")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSSolutionSettingsAuto
	{
		
		/// <summary>
		/// The getter and setter share dispatch ID 1, which is how COM pairs a property get and put
		/// under one ID; the BStr attributes convert between a .NET string and a COM BSTR in each
		/// direction.
		/// </summary>
		[DispId(1)]
		string Name
		{
			
			// InternalCall marks the accessor as having no managed body; the runtime supplies the
			// call into the COM object behind the interface.
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(1)]
			
			[return:MarshalAs(UnmanagedType.BStr)]
			get;
			
			// The [In] value is passed one way, to the COM object only.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			
			[param:In]
			[param:MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// ID and Class declare only a getter, so each occupies one vtable slot and cannot be
		/// assigned from managed code.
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
		/// Marshaling as IDispatch returns a late-bound COM object typed as object; callers must
		/// cast it to a known interface or call it dynamically, and the same holds for Children,
		/// Parameters and Comments.
		/// </summary>
		[DispId(4)]
		object Parent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(4)]
			
			[return:MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		
		[DispId(5)]
		object Children
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(5)]
			
			[return:MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		
		[DispId(6)]
		object Parameters
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(6)]
			
			[return:MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		
		/// <summary>
		/// The enum is marshaled as its underlying integer value.
		/// </summary>
		[DispId(7)]
		Melmedex.Common.Interop.DSObjectTypes.eObjectState State
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(7)]
			
			get;
		}
		
		[DispId(10)]
		object Comments
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(10)]
			
			[return:MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		
		/// <summary>
		/// Enum-typed settings such as this one take their values from types in DSObjectTypes, and
		/// the setter passes the raw underlying value across.
		/// </summary>
		[DispId(40)]
		Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType PhysicsType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(40)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(40)]
			[param:In]
			set;
		}
		
		[DispId(41)]
		Melmedex.Common.Interop.DSObjectTypes.DSSimulationType AnalysisType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(41)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(41)]
			[param:In]
			set;
		}
		
		[DispId(11)]
		double TransientEndTime
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(11)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			[param:In]
			set;
		}
		
		[DispId(12)]
		Melmedex.Common.Interop.DSObjectTypes.DSNonlinearFormulationType NonLinearFormulation
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(12)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			[param:In]
			set;
		}
		
		[DispId(13)]
		double ReformulationTolerance
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(13)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[param:In]
			set;
		}
		
		[DispId(14)]
		Melmedex.Common.Interop.DSObjectTypes.DSAutoTimeSteppingType UseAutoTimeStepping
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(14)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			[param:In]
			set;
		}
		
		[DispId(15)]
		Melmedex.Common.Interop.DSObjectTypes.DSTimeStepDefineByType TimeStepDefineby
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(15)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			[param:In]
			set;
		}
		
		/// <summary>
		/// These counts and step settings use uint, the unsigned 32-bit form, so managed code
		/// cannot pass a negative value.
		/// </summary>
		[DispId(16)]
		uint InitialSteps
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(16)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16)]
			[param:In]
			set;
		}
		
		[DispId(17)]
		uint MinimumSteps
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(17)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(17)]
			[param:In]
			set;
		}
		
		[DispId(18)]
		uint MaximumSteps
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(18)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(18)]
			[param:In]
			set;
		}
		
		[DispId(19)]
		uint NumberOfSteps
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(19)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(19)]
			[param:In]
			set;
		}
		
		[DispId(20)]
		double InitialTimeStep
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(20)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			[param:In]
			set;
		}
		
		[DispId(21)]
		double MinimumTimeStep
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(21)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(21)]
			[param:In]
			set;
		}
		
		[DispId(22)]
		double MaximumTimeStep
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(22)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			[param:In]
			set;
		}
		
		[DispId(23)]
		double TimeStep
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(23)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			[param:In]
			set;
		}
		
		[DispId(24)]
		uint NumManualStepResets
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(24)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(24)]
			[param:In]
			set;
		}
		
		/// <summary>
		/// C# cannot declare a parameterized property with a name on an interface, so this one is
		/// split into get_ and set_ methods that share dispatch ID 25. The index is an int while
		/// NumManualStepResets is a uint, so callers that loop over the count need a cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(25)]
		double get_ManualStepReset([In, ]int index);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		
		void set_ManualStepReset([In, ]int index, [In, ]double newVal);
		
		[DispId(26)]
		uint NumResultSets
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(26)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(26)]
			[param:In]
			set;
		}
		
		/// <summary>
		/// UnmanagedType.Struct marshals the return as a COM VARIANT, so the runtime type of the
		/// returned object depends on the VARIANT type that the COM side stores.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(27)]
		
		[return:MarshalAs(UnmanagedType.Struct)]
		object get_ResultSet([In, ]int index);
		
		/// <summary>
		/// The object argument is converted to a VARIANT, so a boxed .NET double travels as a
		/// double VARIANT and other types travel as their own VARIANT kinds.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		
		void set_ResultSet([In, ]int index, [In, MarshalAs(UnmanagedType.Struct)]object newVal);
		
		[DispId(28)]
		Melmedex.Common.Interop.DSObjectTypes.DSResultSetsType ResultSetsCriteria
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(28)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(28)]
			[param:In]
			set;
		}
		
		[DispId(29)]
		int AutomaticStepResetCriteria
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(29)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(29)]
			[param:In]
			set;
		}
		
		/// <summary>
		/// Returns the new item as a late-bound IDispatch object rather than a typed interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(60)]
		
		[return:MarshalAs(UnmanagedType.IDispatch)]
		object AddComment();
		
		/// <summary>
		/// In COM interop a bool return and a bool argument marshal as VARIANT_BOOL by default.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(61)]
		
		bool IsTransientSettingsLoadItemActive([In, ]uint ulID);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(62)]
		
		void ChangeTransientSettingsLoadItemActive([In, ]bool vbIsActive, [In, ]uint ulID);
		
		/// <summary>
		/// This count is read-only, and its element accessor get_AutoStepReset has its own dispatch
		/// ID and no setter.
		/// </summary>
		[DispId(30)]
		uint NumAutoStepResets
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(30)]
			
			get;
		}
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		
		double get_AutoStepReset([In, ]int index);
		
		[DispId(32)]
		bool HTMLPageChartLegendVisible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(32)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(32)]
			[param:In]
			set;
		}
		
		[DispId(33)]
		bool HTMLPageDeltaTLegendVisible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(33)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(33)]
			[param:In]
			set;
		}
		
		[DispId(34)]
		bool HTMLPageTabularDataVisible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(34)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(34)]
			[param:In]
			set;
		}
		
		[DispId(35)]
		bool HTMLPageCurveTypeColVisible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(35)]
			
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(35)]
			[param:In]
			set;
		}
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(63)]
		
		bool IsTransientSettingsLoadItemVisible([In, ]uint ulID);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(64)]
		
		void ChangeTransientSettingsLoadItemVisible([In, ]bool vbIsVisible, [In, ]uint ulID);
		
		[DispId(36)]
		uint NumValidStepResets
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(36)]
			
			get;
		}
		
		/// <summary>
		/// The value and its reset type are fetched through separate dispatch IDs, 37 and 38, with
		/// the same int index form.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(37)]
		
		double get_ValidStepReset([In, ]int index);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(38)]
		
		Melmedex.Common.Interop.DSObjectTypes.DSSolutionSettingsResetType get_ValidStepResetType([In, ]int index);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(65)]
		
		void DeleteAllManualResets();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(66)]
		
		void DeleteManualReset([In, ]double resetValToRemove);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(67)]
		
		void AddManualReset([In, ]double resetValToAdd);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(68)]
		
		void DeleteManualResetsInRange([In, ]double beginVal, [In, ]double endVal);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(69)]
		
		void UnlockData();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(70)]
		
		bool IsTransientSettings2ndLoadItemActive([In, ]uint ulID);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(71)]
		
		void ChangeTransientSettings2ndLoadItemActive([In, ]bool vbIsActive, [In, ]uint ulID);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(72)]
		
		bool IsTransientSettings2ndLoadItemVisible([In, ]uint ulID);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(73)]
		
		void ChangeTransientSettings2ndLoadItemVisible([In, ]bool vbIsVisible, [In, ]uint ulID);
		
		/// <summary>
		/// Dispatch IDs do not follow declaration order: ParameterSet has ID 8 yet sits here. Its
		/// vtable slot comes from this position and its late-bound ID comes from the attribute, so
		/// both must stay as they are.
		/// </summary>
		[DispId(8)]
		object ParameterSet
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(8)]
			
			[return:MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(74)]
		
		void DetermineAutoResetPoints();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(75)]
		
		void DeleteAllResultSets();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(76)]
		
		void DeleteResultSet([In, ]double resultSetValToRemove);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(77)]
		
		void AddResultSet([In, ]double resultSetValToAdd);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(78)]
		
		void DeleteResultSetsInRange([In, ]double beginVal, [In, ]double endVal);
		
		[DispId(39)]
		object Figures
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(39)]
			
			[return:MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(79)]
		
		[return:MarshalAs(UnmanagedType.IDispatch)]
		object AddFigure();
		
		[DispId(80)]
		object Images
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(80)]
			
			[return:MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(81)]
		
		[return:MarshalAs(UnmanagedType.IDispatch)]
		object AddImage();
		
		/// <summary>
		/// Unlike the other indexed accessors, the tag index is a uint. get_Tag and set_Tag share
		/// dispatch ID 10006.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(10006)]
		
		[return:MarshalAs(UnmanagedType.BStr)]
		string get_Tag([In, ]uint index);
		
		/// <summary>
		/// The value parameter carries its own BStr attribute, so the string is converted to a BSTR
		/// before the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		
		[DispId(10006)]
		
		void set_Tag([In, ]uint index, [In, ]
	[MarshalAs(UnmanagedType.BStr)]
	string newVal);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10003)]
		
		void AddTag([In, MarshalAs(UnmanagedType.BStr)]string newVal);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10004)]
		
		void RemoveTag([In, MarshalAs(UnmanagedType.BStr)]string tagToRemove);
		
		/// <summary>
		/// Declared as a get_ method with a string argument, so it works as a parameterized
		/// read-only property and returns a VARIANT_BOOL marshaled to bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10005)]
		
		bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)]string tagToCheck);
		
		/// <summary>
		/// TagCount is unsigned to match the uint index that get_Tag and set_Tag take.
		/// </summary>
		[DispId(10002)]
		uint TagCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			
			[DispId(10002)]
			
			get;
		}
	}
}
