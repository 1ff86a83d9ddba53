/*
 * Declares a COM interface, reached through IUnknown, onto a native probe result object. Managed
 * code reads the probe's type, location, direction, coordinate systems, scoping IDs and frequency
 * settings, and writes computed values back: single values, per-time-point histories, minimum and
 * maximum series, response PSD data, and the time, step, substep and iteration the values refer
 * to. Calls bind by declaration order to native vtable slots, so members cannot be reordered. Bulk
 * data moves as a count plus a ref to the first double, and the marshaler never checks those
 * counts against buffer sizes.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using Melmedex.Common.Interop.AnsSharedArrays;
    using Melmedex.Common.Interop.DSObjectTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("48670e8e-fb77-4eea-9d0a-89c8da4d42a9"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSProbeResult
    {
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getProbeResultType(ref DSProbeResultType pType);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getOrientationCoordinateSystem(ref uint CSSystemSelectionID);
        
        
        /// <summary>
        /// A ref double passes the address of one double and no length. Passing ref to the first
        /// element of an array hands over the array's storage, and numValues is the only size the
        /// native side receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setResultValues(int numValues, ref double resultVals);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getLocation(ref double dLocation);
        
        
        /// <summary>
        /// No lengths accompany the result and time buffers; the two counts are the only size
        /// information the native side gets for either of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setMultiStepResultValues(int numValuesPerTimePoint, int numSets, ref double resultVals, ref double timeVals);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getDirection(ref double directionVals);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getProbeType(ref DSProbeType probeType);
        
        
        /// <summary>
        /// Min and max travel with the solve failure flag in a single call, so a failed solve is
        /// reported together with whatever bounds are passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setMinMaxResultValues([In] bool bSolveFailed, [In] double minVal, [In] double maxVal);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setMultiStepMinMaxResultValues([In] int numTimePoints, [In] ref double resultMinVals, [In] ref double resultMaxVals, [In] ref double timeVals);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getDSIdForScopingInfo(ref uint idVal);
        
        
        /// <summary>
        /// The interface is not PreserveSig, so the native HRESULT is checked and turned into an
        /// exception, and the declared double comes from the native method's trailing retval
        /// pointer; the other value-returning members work the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double getTransientDisplayTime();
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint getSequenceNumber();
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double getCentroidForMoment();
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ResultRelativityType getResultRelativity();
        
        /// <summary>
        /// One call carries a whole response PSD set: the frequency and result buffers, which are
        /// addresses of first elements with iNumPoints as the only length given, plus the node,
        /// distance, RMS, RMS percentage and expected frequency values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setResponsePSDResultValues(bool bSolveFailed, int iNumPoints, ref double dFrequencies, ref double dResultVals, int iNodeID, double dDistance, double dRMSValue, double dRMSPercentage, double dExpFreqValue);

        
        /// <summary>
        /// numValues sits beside resultVals, and numTimePoints beside the history and time buffers;
        /// no other lengths are passed for the three buffers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setAllResultValues(int numValues, ref double resultVals, int numTimePoints, ref double timeHistoryResultVals, ref double timeVals);

        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setAllMinMaxResultValues(bool bSolveFailed, double minVal, double maxVal, int numTimePoints, ref double resultMinVals, ref double resultMaxVals, ref double timeVals);
                
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getDSIdForRemotePoint(ref uint idVal);

        /// <summary>
        /// These setters record which time, load step, substep and iteration a result belongs to;
        /// updatePostResultAsNeeded takes no input, so anything it uses must already be stored on
        /// the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setTime(double _value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setLoadStep(int _value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setSubstep(int _value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setIterationNumber(int _value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void updatePostResultAsNeeded();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getDSIdForBeamConnection(ref uint idVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetGlobalCoordinateSystemForMigrate(uint CSSystemSelectionID);
        
        /// <summary>
        /// This isSuppressed slot is fixed by its position in this interface, not by its name
        /// matching the suppression members of other interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void isSuppressed(ref sbyte pbIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setSurfaceArea(double _value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getPathSelection(ref uint PathSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getPhaseAngle(ref double phaseAngle);
                                
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getFrequency(ref double frequency);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getLocationCoordinateSystem(ref uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setLocationCoordinateSystem(uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setOrientationCoordinateSystem(uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setLocationCSForMigratePre15(uint locationCS);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setDSIdForScoping(uint newId);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setLocationSelectionMethod(DSLocationDefinitionMethod newLocationSelectionMethod);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getResponsePSDToolID(ref uint responsePSDToolID);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getSelFreqRangeType(ref DSProbeSelFreqRangeType eSelFreqRangeType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getSelFreqRangeMin(ref double dSelFreqRangeMin);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getSelFreqRangeMax(ref double dSelFreqRangeMax);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getCrackID(ref int crackID);
    }
}
