/*
 * Declares a COM interface through which managed code reads solver analysis settings, one value
 * per call, from a native add-in object, and hands that object a multiplatform stream through its
 * save and resume methods. A caller gets it by casting a runtime callable wrapper to this type,
 * which makes the runtime query the native object for this interface's GUID. Each call is
 * dispatched to the native vtable slot given by its declaration position. Each getter returns its
 * single value through an out parameter. The managed side keeps no state and caches nothing.
 */
namespace Melmedex.Common.Interop.AutodynSolverAddIn {
    using System.Runtime.InteropServices;
    
    
	/// <summary>
	/// The GUID is the interface ID passed to QueryInterface, so it must match the native
	/// definition exactly or the cast to this type throws InvalidCastException. With
	/// InterfaceIsIUnknown the first three vtable slots are QueryInterface, AddRef and Release, and
	/// save lands in the fourth. ComImport means the runtime supplies no body and forwards every
	/// call to the native object.
	/// </summary>
	[global::System.Runtime.InteropServices.GuidAttribute("c17e9211-7faa-46a5-bd8d-61dc395065bb")]
	[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[global::System.Runtime.InteropServices.ComImport]
	public interface IAnalysisSettingsAddIn 
	{
		/// <summary>
		/// InternalCall on a body-less ComImport method lets the runtime route the call straight to
		/// the COM slot. PreserveSig is not set, so the native method returns an HRESULT, and a
		/// failing HRESULT is raised as an exception instead of being returned. The stream goes
		/// across as an interface pointer in one direction only. The caller keeps its own
		/// reference, and under COM rules the callee must AddRef it to hold it past the call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void save([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pMPStream);
        
		/// <summary>
		/// Same stream type and marshaling as save. Nothing in this declaration links a resume call
		/// to an earlier save, so any required order is enforced, if at all, by the native object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void resume([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pMPStream);
        
		/// <summary>
		/// An out int is marshaled as a pointer to a 4-byte integer the native side writes into.
		/// For example, int t; settings.getTerminateAt(out t); leaves t holding the native value,
		/// or throws before t is used if the HRESULT fails.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getTerminateAt(out int terminateAt);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getTerminateAtCycle(out int terminateAtCycle);
        
		/// <summary>
		/// Doubles are marshaled as 8-byte pointers, so each out type must match the native
		/// parameter width exactly. An int declared where the native code writes a double would
		/// read only half the value and leave the rest unread.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getTerminateAtTime(out double terminateAtTime);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getTerminateAtEnergyError(out double terminateAtEnergyError);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getReferenceEnergyCycle(out int refEnergyCycle);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getInitialTimeStep(out double initTimeStep);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getMinimumTimeStep(out double minTimeStep);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getMaximumTimeStep(out double maxTimeStep);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getTimeStepSafetyFactor(out double timeStepSafetyFactor);
        
		/// <summary>
		/// This getter returns an int while the neighbouring scaling values differ:
		/// getMaxElementScaling is int and getMaxPartScaling is double. Keep each declared type as
		/// it is, because changing one silently misreads memory rather than failing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getAutomaticMassScaling(out int massScaling);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getMinCFLTime(out double minCFL);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getMaxElementScaling(out int maxElementScaling);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getMaxPartScaling(out double maxPartScaling);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getFrequency(out int frequency);
        
		/// <summary>
		/// Each call queries the native object afresh. Nothing is cached on the managed side, so
		/// the value reflects whatever the native object holds at the moment of the call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getCurrentCycle(out int currentCycle);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getMaximumEnergyError(out double mexEnergyError);
        
		/// <summary>
		/// The returned int is an opaque code defined by the native side. This interface gives it
		/// no meaning, so interpret it only against the native definitions.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getSolverUnits(out int units);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getSublayers(out int iSublayers);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getShearCorrectionFactor(out double setting);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getBCWWarpCorrection(out int setting);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getThicknessUpdate(out int setting);
        
		/// <summary>
		/// Method names play no part in COM binding, because only the slot position counts.
		/// Renaming a method affects managed callers but not the native call, while moving a
		/// declaration shifts every later slot and calls the wrong native method.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getInteriaUpdate(out int setting);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getBeamSolutionType(out int setting);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getBeamTimeSafteyFactor(out double setting);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getHexIntegrationType(out int setting);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getTetPressureIntegration(out int setting);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getDensityUpdate(out int densityUpdate);
        
		/// <summary>
		/// The SPH getters from here on follow the same pattern of one value per call. Their order
		/// must stay aligned with the native vtable like every other member.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getSPHMinTimeStep(out double sphMinTimestep);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getSPHMinDensityFactor(out double sphMinDensityFactor);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getSPHMaxDensityFactor(out double sphMaxDensityFactor);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getSPHDensityCutoffControl(out int setting);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getMinVelocity(out double minVelocity);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getMaxVelocity(out double maxVelocity);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getRadiusCutoff(out double radiusCutoff);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getMinimumStrainRateCutoff(out double minimumStrainRateCutoff);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getEulerTrack(out int eulerTrack);
        
		/// <summary>
		/// Parameter names such as linearAV, reused by getLinearViscositySPH below, are not
		/// marshaled. Only the position and type of the out argument matter to the call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getLinearArtificialViscosity(out double linearAV);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getQuadraticArtificialViscosity(out double quadraticAV);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getLinearViscosityInExpansion(out int linearVIE);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getArtificialViscosityForShells(out int artificialVFS);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getLinearViscositySPH(out double linearAV);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getQuadraticViscositySPH(out double quadraticAV);
        
		/// <summary>
		/// getHourglassDamping returns an int, while the V1 and V2 getters that follow return
		/// doubles, so each needs its own local of the matching type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getHourglassDamping(out int hourglassDamping);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getHourglassDampingV1(out double hourglassDampingV1);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getHourglassDampingV2(out double hourglassDampingV2);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getStaticDamping(out double staticDamping);
        
		/// <summary>
		/// From here on, five groups follow the same shape: output, restart, probe, energy summary
		/// and exedit. Each group has Type, Cycle, Time and Freq getters, where Time is a double
		/// and the other three are ints, so code reading one group can be copied for another by
		/// changing only the method names.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getOutputType(out int outputType);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getOutputCycle(out int outputCycle);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getOutputTime(out double outputTime);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getOutputFreq(out int freq);
        
		/// <summary>
		/// The restart group repeats the int, int, double, int layout of the output group above.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getRestartType(out int restartType);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getRestartCycle(out int restartCycle);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getRestartTime(out double restartTime);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getRestartFreq(out int freq);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getProbeType(out int probeType);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getProbeCycle(out int probeCycle);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getProbeTime(out double probeTime);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getProbeFreq(out int freq);
        
		/// <summary>
		/// The energy summary group repeats the same four-getter layout as the groups before it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getEnergySummaryType(out int energySummaryType);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getEnergySummaryCycle(out int energySummaryCycle);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getEnergySummaryTime(out double energySummaryTime);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getEnergySummaryFreq(out int freq);
        
		/// <summary>
		/// The exedit group is the last of the five repeated groups and keeps the same types in the
		/// same order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getExeditType(out int exeditType);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getExeditCycle(out int exeditCycle);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getExeditTime(out double exeditTime);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getExeditFreq(out int freq);
        
		/// <summary>
		/// Erosion settings pair int values named eYN with double limits or times. The int codes
		/// are defined by the native side and are not interpreted here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getErosionOnGeometricStrain(out int eYN);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getErosionGeometricStrainLimit(out double dLimit);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getErosionOnMaterialFailure(out int eYN);
        
		/// <summary>
		/// This getter and the one after it form a pair: an int setting and a double time, declared
		/// in that order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getErosionOnMimimumElementTimestep(out int eYN);
        
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getErosionMimimumElementTimestep(out double dTime);
        
		/// <summary>
		/// This is the final vtable slot. New native methods can be mirrored only by appending
		/// declarations after this one, in native order, so that every earlier slot keeps its
		/// position.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void getErosionRetainInertia(out int eYN);

}
}
