using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Melmedex.Common.Interop.AnsCoreObjects;
/// <summary>
/// Declarations for MBD Solver Add-In
/// </summary>
namespace Melmedex.Common.Interop.MBDSolverAddIn
{
	/// <summary>
	/// COM interface for PointSource.
	/// </summary>
	[Guid("d1c7ec78-7c56-43d0-ba48-e4d8bfa87fc5")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IMBDPointSource
	{
		/// <summary>
		/// Get/Set the point source ID.
		/// </summary>
		[DispId(1)]
		uint Id
		{
			// Get and set share DispId 1, so late-bound callers reach both through one dispatch
			// member. In this ComImport interface, declaration order fixes the vtable slot of each
			// accessor, so members must not be reordered or removed.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(1)] get;
			// The setter must stay right after its getter in the same member, because the native
			// vtable expects the get and put slots next to each other.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(1)][param: In] set;
		}

		/// <summary>
		/// Get/Set the point source type.
		/// </summary>
		[DispId(2)]
		int Type
		{
			// Type is passed as a plain int, so any value crosses the boundary unchecked on the
			// managed side.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(2)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(2)][param: In] set;
		}

		/// <summary>
		/// Get/Set the point source component.
		/// </summary>
		[DispId(3)]
		int Component
		{
			// Component is a raw int; its meaning depends on the native side, and no range is
			// enforced here.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(3)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(3)][param: In] set;
		}

		/// <summary>
		/// Get/Set the point source reference body id.
		/// </summary>
		[DispId(4)]
		uint ReferenceBodyId
		{
			// ReferenceBodyId is unsigned, so a negative managed value cannot be passed without an
			// explicit cast.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(4)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(4)][param: In] set;
		}

		/// <summary>
		/// Get/Set the point source function.
		/// </summary>
		[DispId(5)]
		string FuncExp
		{
			// The BStr marshalling makes the runtime allocate and free the COM string on each
			// call. A null managed string crosses as a null BSTR.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.BStr)] get;
			// The value is copied into a new BSTR for the call, so later changes to the managed
			// string do not reach the native object.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(5)][param: In, MarshalAs(UnmanagedType.BStr)] set;
		}

		/// <summary>
		/// Get/Set the start time of the point source.
		/// </summary>
		[DispId(6)]
		double StartTime
		{
			// StartTime and EndTime are separate setters, and nothing here makes StartTime come
			// before EndTime.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(6)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(6)][param: In] set;
		}

		/// <summary>
		/// Get/Set the end time of the point source.
		/// </summary>
		[DispId(7)]
		double EndTime
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(7)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(7)][param: In] set;
		}

		/// <summary>
		/// Get/Set the number of load steps.
		/// </summary>
		[DispId(8)]
		int NoTimeValues
		{
			// NoTimeValues is a count kept apart from the arrays passed to the Get/Set value
			// methods. Those methods take their own nValues argument, so callers keep the two in
			// step.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(8)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(8)][param: In] set;
		}

		/// <summary>
		/// Get the independent values.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(9)]
		void GetIndependentValues([In] int nValues, out IntPtr dArray);

		/// <summary>
		/// Set the independent values.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(10)]
		void SetIndependentValues([In] int nValues, [In] IntPtr dArray);

		/// <summary>
		/// Get the dependent values.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(11)]
		void GetDependentValues([In] int nValues, out IntPtr dArray);

		/// <summary>
		/// Set the dependent values
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(12)]
		void SetDependentValues([In] int nValues, [In] IntPtr dArray);

		/// <summary>
		/// Get the point source location.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(13)]
		void GetLocation([In, Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dVal);

		/// <summary>
		/// Set the point source location
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(14)]
		void SetLocation([In] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dVal);

		/// <summary>
		/// Get the point source origin.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(15)]
		void GetOrigin([In, Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dVal);

		/// <summary>
		/// Set the point source origin.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(16)]
		void SetOrigin([In] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dVal);

		/// <summary>
		/// Get/Set the point source coordinate ID.
		/// </summary>
		[DispId(17)]
		uint CoordinateSystemId
		{
			// This is DispId 17, declared after the origin methods, and the vtable follows
			// declaration order rather than DispId order.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(17)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(17)][param: In] set;
		}

		/// <summary>
		/// Get the point source rotation in global frame.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(18)]
		void GetRotation([In, Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 9)] double[] dVal);

		/// <summary>
		/// Set the point source rotation in global frame
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(19)]
		void SetRotation([In] [MarshalAs(UnmanagedType.LPArray, SizeConst = 9)] double[] dVal);

		/// <summary>
		/// Get/Set the point source load step.
		/// </summary>
		[DispId(20)]
		int LoadStep
		{
			// LoadStep is a separate int from NoTimeValues; the two are read and written
			// independently.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(20)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(20)][param: In] set;
		}

		/// <summary>
		/// Get/Set the value of CheckTabData.
		/// </summary>
		[DispId(21)]
		sbyte CheckTabData
		{
			// This flag is marshalled as a one-byte signed value, not as VARIANT_BOOL. Callers
			// should pass 0 or 1 rather than a managed bool.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(21)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(21)][param: In] set;
		}

		/// <summary>
		/// Get/Set the value if the coordinate sytem is global.
		/// </summary>
		[DispId(22)]
		sbyte IsGlobal
		{
			// IsGlobal uses the same one-byte flag convention as CheckTabData.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(22)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(22)][param: In] set;
		}

		/// <summary>
		/// Get/Set the value of IsLastPeriod.
		/// </summary>
		[DispId(23)]
		sbyte IsLastPeriod
		{
			// This is a one-byte flag; a managed bool cannot be assigned without conversion.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(23)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(23)][param: In] set;
		}

		/// <summary>
		/// Get/Set the value if the point source uses degrees.
		/// </summary>
		[DispId(24)]
		sbyte CheckUseDegrees
		{
			// This is a one-byte flag. It is stored apart from the rotation and amplitude arrays,
			// and nothing here converts their values.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(24)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(24)][param: In] set;
		}

		/// <summary>
		/// Get/Set the point source scale.
		/// </summary>
		[DispId(25)]
		double Scale
		{
			// Scale is a plain double with no range check on the managed side; zero and negative
			// values pass through.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(25)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(25)][param: In] set;
		}

		/// <summary>
		/// Get/Set the point source load function.
		/// </summary>
		[DispId(26)]
		IMBDLoadFunction LoadFunction
		{
			// The getter hands back a runtime callable wrapper. Each wrapper holds a COM reference
			// until it is released or finalized.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(26)][return: MarshalAs(UnmanagedType.Interface)] get;
			// Assigning passes the interface pointer to the native object. A null managed
			// reference crosses as a null pointer.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(26)][param: In, MarshalAs(UnmanagedType.Interface)] set;
		}

		/// <summary>
		/// Get/Set the point source dimension
		/// </summary>
		[DispId(27)]
		int Dimension
		{
			// Dimension is an int with no managed-side validation.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(27)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(27)][param: In] set;
		}

		/// <summary>
		/// Get the component function of the point source.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(28)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMBDLoadFunction GetComponentFunction([In] int index);

		/// <summary>
		/// Set the component function of point source.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(29)]
		void SetComponentFunction([In] int index, [In, MarshalAs(UnmanagedType.Interface)] IMBDLoadFunction pLoadFunction);

		/// <summary>
		/// Get the amplitude of a post point source.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(30)]
		void GetAmplitude([In, Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dVal);

		/// <summary>
		/// Set the amplitude of a post point source.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(31)]
		void SetAmplitude([In] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dVal);

		/// <summary>
		/// Get/Set the point source follower load.
		/// </summary>
		[DispId(32)]
		sbyte FollowerLoad
		{
			// FollowerLoad uses the same one-byte flag convention as the other sbyte properties.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(32)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(32)][param: In] set;
		}

		/// <summary>
		/// Get/Set the point source name.
		/// </summary>
		[DispId(33)]
		string Name
		{
			// Name is marshalled as a BStr like FuncExp, with a fresh native string for each call.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(33)][return: MarshalAs(UnmanagedType.BStr)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(33)][param: In, MarshalAs(UnmanagedType.BStr)] set;
		}
	};

	/// <summary>
	/// COM interface for MBDProgress.
	/// </summary>
	[Guid("5a9a03a1-3a12-472c-b032-8af5bc7f7dc1")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IMBDProgress
	{
		/// <summary>
		/// Get/Set Progress Arguments.
		/// </summary>
		[DispId(1)]
		IMBDProgressArgs ProgressArgs
		{
			// ProgressArgs is exchanged as a full interface pointer, so the arguments object can
			// be shared with the solver rather than copied.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.Interface)] get;
			// The setter stores an IMBDProgressArgs reference on the native side, which keeps that
			// COM object alive while it is held there.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.Interface)] set;
		}

		/// <summary>
		/// Get/Set Progress Delegate.
		/// </summary>
		[DispId(2)]
		object ProgressDelegate
		{
			// The delegate is typed as object and marshalled as IUnknown, so only its COM identity
			// crosses. The getter returns a wrapper, not the original managed delegate type.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(2)][return: MarshalAs(UnmanagedType.IUnknown)] get;
			// Passing a managed object here gives the native side a COM callable wrapper. The
			// managed object stays reachable while the native side holds the reference.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(2)][param: In, MarshalAs(UnmanagedType.IUnknown)] set;
		}

		/// <summary>
		/// Get/Set the end time.
		/// </summary>
		[DispId(3)]
		double EndTime
		{
			// This EndTime belongs to the progress object and is separate from the one on
			// IMBDProgressArgs; setting one does not update the other.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(3)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(3)][param: In] set;
		}
	};

	/// <summary>
	/// COM interface for MBDProgressArgs.
	/// </summary>
	[Guid("362f1e42-c066-48bd-99cb-a57903fb553b")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IMBDProgressArgs
	{
		/// <summary>
		/// Get/Set the Progress.
		/// </summary>
		[DispId(1)]
		double Progress
		{
			// Progress is a plain double with no managed-side bounds.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(1)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(1)][param: In] set;
		}

		/// <summary>
		/// Get/Set the Solver.
		/// </summary>
		[DispId(2)]
		IMBDSolver Solver
		{
			// The solver reference crosses as an interface pointer, so the args object and the
			// caller share the same solver instance.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(2)][return: MarshalAs(UnmanagedType.Interface)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(2)][param: In, MarshalAs(UnmanagedType.Interface)] set;
		}

		/// <summary>
		/// Get/Set the end time.
		/// </summary>
		[DispId(3)]
		double EndTime
		{
			// EndTime is kept alongside Progress so a handler can relate the two without reaching
			// back to the solver.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(3)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(3)][param: In] set;
		}

		/// <summary>
		/// Get if simulation is interrupted.
		/// </summary>
		[DispId(4)]
		bool IsInterrupted
		{
			// Read-only: there is no setter slot, so interruption can only be changed on the
			// native side. A bool on a COM interface marshals as VARIANT_BOOL by default.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(4)] get;
		}
	};

	/// <summary>
	/// COM interface for MBDResultReader.
	/// </summary>
	[Guid("65297942-0c13-4b69-a6e3-ac615b3161f0")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IMBDResultReader
	{
		/// <summary>
		/// This method opens the result file for reading (based on the specified permissions) 
		/// This method needs to be called from external thread
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void FileOpen([In, MarshalAs(UnmanagedType.BStr)] string bsFullFilePath, [In] MBDPermissions filePerm = MBDPermissions.eRead);

		/// <summary>
		/// This method opens the result file for reading (based on the specified permissions) 
		/// This method needs to be called from client thread
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void FileOpenFromClient([In, MarshalAs(UnmanagedType.BStr)] string bsFullFilePath, [In] MBDPermissions fPrm = MBDPermissions.eRead);

		/// <summary>
		/// This method opens the result file for reading (based on the specified permissions) 
		/// This method needs to be called from server thread
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void FileOpenFromServer([In, MarshalAs(UnmanagedType.BStr)] string bsFullFilePath, [In] MBDPermissions fPerm = MBDPermissions.eRead);

		/// <summary>
		/// get body xyz transformation information no time or transformation specified.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
		void GetBodyTransform([In] uint iBodyId, [In, Out] ref uint iNTrans, [Out] IntPtr data);

		/// <summary>
		/// Get the number of time steps.
		/// </summary>
		int TimeStepCount
		{
			// This interface derives from IUnknown only, so none of its members has a DispId.
			// Binding is purely by vtable slot, and declaration order must match the native layout
			// exactly.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
		}

		/// <summary>
		/// get entity count
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int get_EntityCount([In] MBDEntityType eMBDEntityType);

		/// <summary>
		/// get entity
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int get_Entity([In] int index, [In] MBDEntityType eMBDEntityType);

		/// <summary>
		/// get result image binary data for body/point source probes
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
		void GetEntityResult([In] int entityId, [In] MBDResultType eResultType, [Out] IntPtr data, [In, Out] ref int width, [In, Out] ref int height);

		/// <summary>
		/// get result image binary data for body probes
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
		void GetBodyProbeResult([In] int entityId, [In] MBDResultType eResultType, [In] ref double XYZ, [In] int icomp, [Out] IntPtr data, [In, Out] ref int width, [In, Out] ref int height);

		/// <summary>
		/// set the entity results list
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void set_EntityResultList([In] ref MBDResultType entList, [In] int listLength);

		/// <summary>
		/// set time/frame range for which results need to be read
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetCurrentTimeRange([In] double dStartTime, [In] double dEndTime, [In] double dTimeTolerance);

		/// <summary>
		/// get solver unit system
		/// </summary>
		int SolverUnitSystem
		{
			// The unit system comes back as a raw int with no enum mapping here.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
		}

		/// <summary>
		/// get the increments for joints/dofs at given time. 
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetJointsIncrementAtGivenTime([In] double dTime, [MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl ppJointIds, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppJointDofs, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppJointIncrements);

		/// <summary>
		/// it returns result file version number
		/// </summary>
		int ResultFileVersion
		{
			// The version is a read-only int in the last vtable slot of this interface. New
			// members must go after it to keep existing slots stable.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get;
		}
	};

	/// <summary>
	/// COM interface for SimplorerPin.
	/// </summary>
	[Guid("c0145e04-1cd7-4649-902d-a302677dde25")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IMBDSimplorerPin
	{
		/// <summary>
		/// Get/Set ID
		/// </summary>
		[DispId(1)]
		uint Id
		{
			// Pin Id is unsigned, like the point source Id, and shares DispId 1 between get and
			// set.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(1)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(1)][param: In] set;
		}

		/// <summary>
		/// Get/Set Name
		/// </summary>
		[DispId(2)]
		string Name
		{
			// Pin names are marshalled as BStr, with a copy on each get and set.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(2)][return: MarshalAs(UnmanagedType.BStr)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(2)][param: In, MarshalAs(UnmanagedType.BStr)] set;
		}

		/// <summary>
		/// Get/Set Dof
		/// </summary>
		[DispId(3)]
		int Dof
		{
			// Dof is a plain int with no managed-side range check.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(3)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(3)][param: In] set;
		}

		/// <summary>
		/// Get/Set Mode
		/// </summary>
		[DispId(4)]
		MBDSimplorerPinMode Mode
		{
			// Mode is an enum, marshalled as its underlying integer. Values outside the declared
			// members still cross unchecked.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(4)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(4)][param: In] set;
		}

		/// <summary>
		/// Get/Set JointId
		/// </summary>
		[DispId(5)]
		uint JointId
		{
			// JointId is unsigned like the other entity ids on these interfaces.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(5)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(5)][param: In] set;
		}

		/// <summary>
		/// Get/Set PinType
		/// </summary>
		[DispId(6)]
		MBDSimplorerPinType PinType
		{
			// PinType is also marshalled as its underlying integer, so a cast from an undefined
			// value is not rejected here.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(6)] get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(6)][param: In] set;
		}

		/// <summary>
		/// Get/Set AqwaCosimulation
		/// </summary>
		[DispId(7)]
		bool AqwaCosimulation
		{
			// Unlike the sbyte flags on IMBDPointSource, this is a managed bool, so it crosses as
			// VARIANT_BOOL by default. The two flag styles are not interchangeable.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(7)] get;
			// The setter takes the same VARIANT_BOOL form, so any true managed value becomes the
			// COM true value.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(7)][param: In] set;
		}
	};
}
