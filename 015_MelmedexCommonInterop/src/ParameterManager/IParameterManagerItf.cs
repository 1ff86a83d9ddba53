/*
 * Declares the managed view of the native COM dual interface at the root of the parameter model.
 * It hands out the collection of parameter sets, the templates, a set of all parameters, and
 * floating sets looked up by ID. It exposes persistence through Save, Resume and Dump, each taking
 * a file path, and reports dirty, data and UI state. Events follow one shape: each Fire method
 * takes no arguments and has a same-named On property returning an IAnsDelegate. All calls go
 * through the runtime's COM wrapper, with strings as BSTR and objects as interface pointers.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.AnsJournaling;
using Melmedex.Common.Interop.AnsXML;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsDynamicObject;

namespace Melmedex.Common.Interop.ParameterManager
{
	#region Interface IParameterManagerItf

	/// <summary>
	/// I parameter mgr SDK interface.
	/// </summary>
	[ComImport()]
	[Guid("2A988B8B-8038-4F77-AF83-4B5C83EF5A28")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IParameterManagerItf
	{

		#region Methods
		#region get_ParameterSets

		/// <summary>
		/// Vtable slots follow declaration order, not DispId, so members must stay in this order
		/// even where DispIds jump. For example, OnUpdate and OnRefresh at 1000 and 1001 sit
		/// between 6 and 7.
		/// </summary>
		[DispId(1)]
		IParameterSetsItf ParameterSets{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(1)]
			get;
		}

		#endregion // Method/Property: ParameterSets
		#region get_ParameterTemplates

		[DispId(2)]
		IParameterTemplatesItf ParameterTemplates{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(2)]
			get;
		}

		#endregion // Method/Property: ParameterTemplates
		#region get_AllParameters

		[DispId(3)]
		IParameterSetItf AllParameters{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(3)]
			get;
		}

		#endregion // Method/Property: AllParameters
		#region Dump

		/// <summary>
		/// Dump, Save and Resume each take a single BSTR path and return nothing, so a failing
		/// native HRESULT reaches .NET as an exception.
		/// </summary>
		[DispId(4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Dump([In][MarshalAs(UnmanagedType.BStr)] string bsFileName);

		#endregion // Method/Property: Dump
		#region FireUpdateEvent

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(5)]
		void FireUpdateEvent();

		#endregion // Method/Property: FireUpdateEvent
		#region FireRefreshEvent

		[DispId(6)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void FireRefreshEvent();

		#endregion // Method/Property: FireRefreshEvent
		#region get_OnUpdate

		/// <summary>
		/// The On properties are get-only, so the delegate object can be read but not replaced from
		/// .NET.
		/// </summary>
		[DispId(1000)]
		IAnsDelegate OnUpdate{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(1000)]
			get;
		}

		#endregion // Method/Property: OnUpdate
		#region get_OnRefresh

		[DispId(1001)]
		IAnsDelegate OnRefresh{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(1001)]
			get;
		}

		#endregion // Method/Property: OnRefresh
		#region Save

		[DispId(7)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Save([In][MarshalAs(UnmanagedType.BStr)] string bsFilePath);

		#endregion // Method/Property: Save
		#region Resume

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(8)]
		void Resume([In][MarshalAs(UnmanagedType.BStr)] string bsFilePath);

		#endregion // Method/Property: Resume
		#region get_DBIsDirty

		/// <summary>
		/// DBIsDirty is read-only here and marshals as VARIANT_BOOL, the default for bool in COM
		/// interface members.
		/// </summary>
		[DispId(9)]
		bool DBIsDirty{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(9)]
			get;
		}

		#endregion // Method/Property: DBIsDirty
		#region FloatingParameterSet

		/// <summary>
		/// C# has no named properties that take arguments, so this indexed getter is declared as a
		/// plain method. It takes the set ID as a BSTR and returns the set's interface pointer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(10)]
		IParameterSetItf get_FloatingParameterSet([In][MarshalAs(UnmanagedType.BStr)] string bsID);

		#endregion // Method/Property: FloatingParameterSet
		#region get_UIActive
		#region set_UIActive

		/// <summary>
		/// UIActive is a 32-bit int in both directions, not a bool, so it can carry values other
		/// than 0 and 1, and callers must treat it as an integer.
		/// </summary>
		[DispId(11)]
		int UIActive{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			[param: In]
			set;
		}

		#endregion // get_UIActive / set_UIActive
		#endregion // Method/Property: UIActive
		#region FireCLoseEvent

		/// <summary>
		/// FireCloseEvent pairs with OnClose at DispId 13, in the same Fire and On shape as the
		/// update, refresh and run events.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[DispId(12)]
		void FireCloseEvent();

		#endregion // Method/Property: FireCLoseEvent
		#region get_OnClose

		[DispId(13)]
		IAnsDelegate OnClose{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(13)]
			get;
		}

		#endregion // Method/Property: OnClose
		#region get_ActiveFileName

		/// <summary>
		/// ActiveFileName and ContainsParameterData are get-only, so this state can be read but not
		/// set from .NET.
		/// </summary>
		[DispId(14)]
		string ActiveFileName{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(14)]
			get;
		}

		#endregion // Method/Property: ActiveFileName
		#region get_ContainsParameterData

		[DispId(15)]
		bool ContainsParameterData{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[DispId(15)]
			get;
		}

		#endregion // Method/Property: ContainsParameterData
		#region FireRunStartedEvent

		[DispId(16)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void FireRunStartedEvent();

		#endregion // Method/Property: FireRunStartedEvent
		#region get_OnRunStarted

		[DispId(17)]
		IAnsDelegate OnRunStarted{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(17)]
			get;
		}

		#endregion // Method/Property: OnRunStarted
		#region FireRunFinishedEvent

		[DispId(18)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void FireRunFinishedEvent();

		#endregion // Method/Property: FireRunFinishedEvent
		#region get_OnRunFinished

		[DispId(19)]
		IAnsDelegate OnRunFinished{ 
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(19)]
			get;
		}

		#endregion // Method/Property: OnRunFinished
		#region DeleteDuplicateParameter

		/// <summary>
		/// DeleteDuplicateParameter takes one parameter ID as a BSTR and returns nothing, so the
		/// only sign of failure is an exception raised from the native HRESULT.
		/// </summary>
		[DispId(20)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void DeleteDuplicateParameter([In][MarshalAs(UnmanagedType.BStr)] string bsParamId);

		#endregion // Method/Property: DeleteDuplicateParameter
		#endregion // Methods
	} // End of Interface IParameterManagerItf

	#endregion

}// End of namespace
