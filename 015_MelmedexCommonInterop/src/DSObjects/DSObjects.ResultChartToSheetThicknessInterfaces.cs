using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.idlDSLibrary;
using Melmedex.Common.Interop.WBUnitTypes;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// COM binding to a native result-chart object, early-bound through IUnknown. Method order here
    /// is the vtable order: inserting, removing or reordering members shifts every later slot and
    /// makes calls land on the wrong native method. Each method returns void, so a failing HRESULT
    /// surfaces as a COMException instead of a return value.
    /// </summary>
    [ComImport, Guid("b0953d08-4bfa-4da9-b151-ae2939d835f0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSResultChart
    {

        //
        //     Returns the type of result. (Deformation, Position, etc.)
        //
        // Parameters:
        //   pVal:
        //     Type of result. (DSResultType.RESULT_TYPE_DEFORMATION, etc.)
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getResultChartType(ref DSResultType type);
        //
        //     Sets the type of result. (Deformation, Position, etc.)
        //
        // Parameters:
        //   newVal:
        //     Type of result. (DSResultType.RESULT_TYPE_DEFORMATION, etc.)
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setResultChartType(DSResultType type);
        //
        //     Returns the ClassID (GUID) of this objects COM parent.
        //
        // Parameters:
        //   pVal:
        //     The GUID of the parent that derives from this object.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getParentType(ref uint pulClsid);
        //
        //     Returns the X-Value based on the index.
        //
        // Parameters:
        //   index:
        //     The index as an unsigned integer.
        //
        //   pVal:
        //     Location based on the given index.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getXVal(int index, ref double pVal);
        //
        //     Returns the Y-Value based on the index.
        //
        // Parameters:
        //   index:
        //     The index as an unsigned integer.
        //
        //   pVal:
        //     Location based on the given index.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getYVal(int index, ref double pVal);
        //
        //     Returns the Y-Imaginary-Value based on the index.
        //
        // Parameters:
        //   index:
        //     The index as an unsigned integer.
        //
        //   pVal:
        //     Location based on the given index.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getYValImg(int index, ref double pVal);
        //
        //     Returns the Y2-Value based on the index.
        //
        // Parameters:
        //   index:
        //     The index as an unsigned integer.
        //
        //   pVal:
        //     Location based on the given index.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getY2Val(int index, ref double pVal);
        //
        //     Returns the Z-Value based on the X and Y index.
        //
        // Parameters:
        //   xindex:
        //     The X index as an int.
        //
        //   yindex:
        //     The Y index as an int.
        //
        //   pVal:
        //     Value based on the given indices.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getZVal(int xindex, int yindex, ref double pVal);
        //
        //     Returns the number of X value.
        //
        // Parameters:
        //   pVal:
        //     Value.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumX(ref int pVal);
        //
        //     Returns the number of Y value.
        //
        // Parameters:
        //   pVal:
        //     Value.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumY(ref int pVal);
        //
        //     Returns the number of Z value.
        //
        // Parameters:
        //   pVal:
        //     Value.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumZ(ref int pVal);
        //
        //     Returns the minimum X value.
        //
        // Parameters:
        //   pVal:
        //     Value.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMinX(ref double pVal);
        //
        //     Returns the maximum X value.
        //
        // Parameters:
        //   pVal:
        //     Value.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMaxX(ref double pVal);
        //
        //     Returns the minimum Y value.
        //
        // Parameters:
        //   pVal:
        //     Value.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMinY(ref double pVal);
        //
        //     Returns the maximum Y value.
        //
        // Parameters:
        //   pVal:
        //     Value.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMaxY(ref double pVal);
        //
        //     Returns the minimum Z value.
        //
        // Parameters:
        //   pVal:
        //     Value.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMinZ(ref double pVal);
        //
        //     Returns the maximum Z value.
        //
        // Parameters:
        //   pVal:
        //     Value.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMaxZ(ref double pVal);
        //
        //     Returns the chart line type.
        //
        // Parameters:
        //   pVal:
        //     Type.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getChartType(ref DSResultChartGraphType type);
        //
        //     Fills the given list with the scoped prototypes.
        //
        // Parameters:
        //   dsidList:
        //     List, filled for the caller.
        //
        //   returnZeroIfNoScoped:
        //     Whether to return zero if nothing is scoped.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getScopedPrototypeList([MarshalAs(UnmanagedType.Interface)] IDSListWrapper dsidList, sbyte returnZeroIfNoScoped);
        //
        //     Returns the value used to scale the vectors displayed for XY/ZX charts.
        //
        // Parameters:
        //   pVal:
        //     Value.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getScalarControlValue(ref double icontrol);
        //
        //     Set the control value for XY/ZX charts.
        //
        // Parameters:
        //   newVal:
        //     New value.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setScalarControlValue(double icontrol);
        //
        //     Sets whether the chart has results or not.
        //
        // Parameters:
        //   newVal:
        //     True for the chart has results, false if not.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setHasResults(sbyte bFlag);
        //
        //     Returns whether the chart has results or not.
        //
        // Parameters:
        //   pVal:
        //     True for the chart has results, false if not.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getHasResults(ref sbyte bFlag);

        /// <summary>
        /// Reports the object's definition state together with an error code in one call. Both
        /// arguments are ref, so the caller must pass initialized variables; on a failing HRESULT
        /// the exception is raised and neither value should be relied on.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDefinedState(ref eObjectState pVal, ref uint error);

        //
        //     Returns whether the DataMiner model instance is up to date.
        //
        // Parameters:
        //   pVal:
        //     True for the DataMiner model instance is up to date, false if not.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsSolved(ref int bIsSolved);
        //
        //     Returns whether the DataMiner model instance is up to date.
        //
        // Parameters:
        //   pVal:
        //     True for the DataMiner model instance is up to date, false if not.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsSolvedAndUpToDate(ref int bOk);
        //
        //     Returns the associated DataMiner table type. (Sensitivity, Suggestion, etc.)
        //
        // Parameters:
        //   pVal:
        //     Associated table type. (DSResultContainer.RESULT_CONT_SENSITIVITY, etc.)
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSensitivityFor(ref DSResultType type);
        //
        //     Returns the minimum value applicable to DataMiner.
        //
        // Parameters:
        //   pVal:
        //     Minimum value.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getLowerVariation(ref int pVal);
        //
        //     Returns the maximum value applicable to DataMiner.
        //
        // Parameters:
        //   pVal:
        //     Maximum value.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUpperVariation(ref int pVal);
        //
        //     Returns the number of fill points applicable to DataMiner.
        //
        // Parameters:
        //   pVal:
        //     Number of fill points.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumFillPoints(ref int pVal);
        //
        //     Returns the list of scoped entities.
        //
        // Parameters:
        //   pVal:
        //     List, returned to the caller.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getScopedSurfaceList([MarshalAs(UnmanagedType.Interface)] IDSListWrapper topoList);

        /// <summary>
        /// The axis selections come back as unsigned identifiers, not as objects. A caller has to
        /// resolve them through whatever registry issued them, and the uint type keeps values above
        /// int.MaxValue from turning negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getXAxisSelection(ref uint pVal);
        /// <summary>
        /// Counterpart of the X-axis selection getter above; the same unsigned identifier rule
        /// applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getYAxisSelection(ref uint pVal);
        /// <summary>
        /// The BStr marshaling makes the runtime free the native string after copying it into a
        /// managed string. The caller's incoming value is replaced, so passing null is acceptable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getXAxisUniqueID([MarshalAs(UnmanagedType.BStr)] ref string pVal);
        /// <summary>
        /// Same string ownership rule as the X-axis unique identifier getter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getYAxisUniqueID([MarshalAs(UnmanagedType.BStr)] ref string pVal);
        /// <summary>
        /// Frequency bounds are plain doubles with no unit argument, unlike getLocation, which
        /// takes an explicit unit system. The unit is therefore whatever the native object stores.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMinFrequency(ref double pVal);
        /// <summary>
        /// Upper bound paired with getMinFrequency; the same unit caveat applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMaxFrequency(ref double pVal);

        /// <summary>
        /// These three getters expose how the chart's source result is oriented. They are read-only
        /// in this binding, so nothing here can change them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDeformationType(ref DSDeformationHeatFluxType pVal);
        /// <summary>
        /// Returns a NormalOrientationType enum value; its numeric width has to match the native
        /// enum for the ref to marshal correctly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNormalOrientation(ref NormalOrientationType pVal);
        /// <summary>
        /// Returns a ShearOrientationType enum value; the same rule applies as for the normal
        /// orientation getter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getShearOrientation(ref ShearOrientationType pVal);

        // Actions
        //
        //     Clears all of the results. Used for rebuilding charts. (Not applicable to charts
        //     attached to sensitivities and suggestions.)
        [MethodImpl(MethodImplOptions.InternalCall)]
        void clearResultData();
        //
        //     Used to add results to the chart.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void addResults(int numVals, ref double XVal, ref double YVal, ref double YValImg, ref double Y2Val);
        //
        //     Used to add histogram results to the chart.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void addHistogramResults(double xMin, double xMax, double yMin, double yMax, int numX, int numY, ref double ZVal);


        /// <summary>
        /// Multiple-node handling can be set and read back. The pair must keep this set-then-get
        /// slot order to match the native vtable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMultipleNodeType(DSMultipleNodeType pVal);
        /// <summary>
        /// Read side of setMultipleNodeType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMultipleNodeType(ref DSMultipleNodeType pVal);


        /// <summary>
        /// Returns the kind of scoping, not the scoped items themselves. Use getScopedPrototypeList
        /// or getScopedSurfaceList to get the list contents.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getScopedType(ref DSScopingType type);


        
        /// <summary>
        /// The response type is a raw int with no enum. The value is passed through unchecked, so
        /// the set of valid values is defined only by the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setResponseType(int lVal);


        
        /// <summary>
        /// Reads back the raw int stored by setResponseType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getResponseType(ref int lVal);


        
        /// <summary>
        /// The contact region is addressed by an unsigned id, the same identifier style used for
        /// component and coordinate system selections.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setContactRegionID(uint lVal);


        
        /// <summary>
        /// Read side of setContactRegionID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getContactRegionID(ref uint lVal);

        /// <summary>
        /// ref double passes the address of a single element, so the caller must pass the first
        /// element of a contiguous buffer holding at least numVals values, for example ref arr[0].
        /// A lone local variable with numVals above 1 makes native code read past it. addResults
        /// and addHistogramResults follow the same pattern: addResults needs numVals elements
        /// behind each of its four refs, and addHistogramResults needs numX * numY values behind
        /// ZVal. For example, numX 10 and numY 20 require 200 doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setZVals(int numVals, ref double ZVal);

        /// <summary>
        /// The index is a signed int, like getXVal and the other indexed getters. Range checking,
        /// if any, happens on the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTimeVal(int index, ref double pVal);

        /// <summary>
        /// The boolean travels as sbyte, a one-byte native flag, rather than as bool; zero means
        /// false. Any nonzero value should be treated as true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isResultOnFile(ref sbyte bFlag);

        /// <summary>
        /// Unlike the other getters, the location is converted into the unit system passed in. The
        /// same object can therefore return different numbers depending on unitType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getLocation(WBUnitSystemType unitType, ref double pX, ref double pY, ref double pZ);

        // This is internal/very specialized function only for result objects
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MigrateDataTo130();

        // Campbell Diagram
        // Monitor the current Mode Number and Ukey as Rotational Velocity gets changed.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCampbellWhirlUKeyData(int iNumMode, ref int iCampbellWhirl, ref int iCampbellUKey);
        //
        //     Sets the Number of Rotational Velocity for Campbell Diagram.
        //
        // Parameters:
        //   iNumRotVel:
        //     Number of Rotational Velocity for Campbell Diagram.

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCampbellWhirlDataNumRotVel(int iNumRotVel);
        //
        //     Sets a Array of values for Damped Freq. and Stability of Campbell Diagram.
        //
        // Parameters:
        //   dCampbellFreq:
        //     Damp freq(The array of freq. on y-component of Motion Data Table)for Campbell Diagram.
        //   dCampbellStab:
        //     Stability(The array of stability on z-component of Motion Data Table) for Campbell
        //     Diagram.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCampbellFreqStabData(ref double dCampbellFreq, ref double dCampbellStab);
        //
        //     1. Sets a Array of values for Y-Axis Whirl, Fwd or BW) of Campbell Diagram.
        //     2. Updates the Campbell chart data for Y-Axis and removes a solution condition
        //     when Modal Damping factor is zero for a Mode.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setupCampbellChartData(sbyte bEvaluateStabilityKEYsinOldWay);
        // Scoping can refers to components
        // if results are sourced from MOR design point
        //

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        /// <summary>
        /// Component selection is read and written by unsigned id. Setting an id the native side
        /// does not recognise raises a COMException if the native call fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getComponentSelection(ref uint ComponentSelectionID);
        /// <summary>
        /// Write side of getComponentSelection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setComponentSelection(uint ComponentSelectionID);
        /// <summary>
        /// Takes no arguments; it rebuilds the label from the object's current state, so call it
        /// after changing the state the label depends on.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void updateDefaultLabel();

        // Coordinate system link
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCoordinateSystemSelection(ref uint CSSystemSelectionID);

        // Coordinate system link
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCoordinateSystemSelection(uint CSSystemSelectionID);
    }


    /// <summary>
    /// COM binding to a native result table. The same vtable-order rule applies: member order must
    /// match the native interface exactly.
    /// </summary>
    [ComImport, Guid("52b529f2-845d-4b90-bb56-757e3d081489"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSResultTable
    {

        //
        //     Returns the associated DataMiner table Type. (Sensitivity, Suggestion, etc.)
        //
        // Parameters:
        //   pVal:
        //     DataMiner table type. (DSResultContainer.RESULT_CONT_SENSITIVITY, etc.)
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTableType(ref DSResultTableType pType);

        // Actions
        [MethodImpl(MethodImplOptions.InternalCall)]
        void scanParameters();

        // Coordinate system link
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCoordinateSystemSelection(ref uint CSSystemSelectionID);


        // Generic Dtbd access APIs

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getValueByConductorIds(int conductorID1, int conductorID2, ref double pVal);
    }


    /// <summary>
    /// COM binding to a native rotational load. The vector methods marshal arrays of three doubles,
    /// so callers must supply arrays with Length of at least 3. SizeConst only fixes how many
    /// elements are marshaled and does not allocate anything.
    /// </summary>
    [ComImport, Guid("13d9603a-3727-4bcc-9fb0-7b197e2e1634"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSRotation
    {
        //
        //     Returns the rotation and origin vectors.
        //
        // Parameters:
        //   rot:
        //     Rotation vector.
        //
        //   origin:
        //     Origin vector.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getVectors([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] rot, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] origin);
        //
        //     Sets the rotation and origin vectors.
        //
        // Parameters:
        //   rot:
        //     Rotation vector.
        //
        //   origin:
        //     Origin vector.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setVectors([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] rot, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] origin);
        //
        //     Sets whether this object is suppressed or not.
        //
        // Parameters:
        //   bIsSuppressed:
        //     Suppression state.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSuppressedState(sbyte bIsSuppressed);
        //
        //     Returns whether this object is suppressed or not.
        //
        // Parameters:
        //   pbIsSuppressed:
        //     Suppression state.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        //
        //     Returns how the rotation is defined by the user.
        //
        // Parameters:
        //   pDefineBy:
        //     How the rotation is defined. (
        //     Melmedex.Common.Interop.DSObjectTypes.DefineByType.DEFINEBY_COORDINATES, etc.)
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDefineBy(ref DefineByType pDefineBy);
        //
        //     Sets how the rotation is defined by the user.
        //
        // Parameters:
        //   defineBy:
        //     How the rotation is defined. (
        //     Melmedex.Common.Interop.DSObjectTypes.DefineByType.DEFINEBY_COORDINATES, etc.)
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setDefineBy(DefineByType defineBy);

        /// <summary>
        /// Same state-and-error pair as IDSResultChart.getDefinedState, but it sits at a different
        /// vtable slot in this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDefinedState(ref eObjectState pVal, ref uint error);

        // Actions

        // User for result dlg and API

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getVectorsForDisplay([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] rot, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] origin);

        /// <summary>
        /// Returns a display string built by native code. Ownership of the BStr passes to the
        /// runtime, which frees it after the copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAngularVelocityString([MarshalAs(UnmanagedType.BStr)] ref string pVal);

        // Coordinate system link
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCoordinateSystemSelection(ref uint CSSystemSelectionID);

        // Coordinate system link
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCoordinateSystemSelection(uint CSSystemSelectionID);

        // Axisymmetric
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setVectors2DAxissymetric();

        /// <summary>
        /// Intended to be called on an object produced by cloning, to adjust its data for the
        /// axisymmetric case.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FixDataForAxisymmetricAfterClone();

        // Actions
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumSequenceEntries(ref uint pulVal);

        /// <summary>
        /// Simulation and sequence types are enum out-values through ref. The caller's initial
        /// value is overwritten.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSimulationType(ref DSSimulationType pSimType);

        /// <summary>
        /// Returns the sequence kind as an enum value, passed the same way as the simulation type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSequenceType(ref DSSimulationSequenceType pSeqType);

        /// <summary>
        /// Returns a late-bound IDispatch object as object. The caller owns the runtime callable
        /// wrapper and may release it with Marshal.ReleaseComObject when finished.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAnsBC([MarshalAs(UnmanagedType.IDispatch)] ref object pAnsBC);

        /// <summary>
        /// Both CAD system ids are raw ints. The method takes the old and new values, so the caller
        /// must know the previous system before switching.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void updateBasedOnCADSystem(int iOldSystem, int iNewSystem);

        /// <summary>
        /// Geometry define-by is separate from getDefineBy, which reports how the rotation itself
        /// is defined.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGeometryDefineBy(ref DSGeometryDefineByType eGeomDefineBy);
        /// <summary>
        /// Component selection id for the rotation; this interface has no setter for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getComponentSelection(ref uint compSelId);
        /// <summary>
        /// Migration action with no arguments and no result; any failure is reported only as a
        /// COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void migrateFunctionToRemoveAttachment();
        /// <summary>
        /// The rotation type is a raw unsigned value with no enum, so its meaning is fixed only by
        /// the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getRotationType(ref uint pVal);
        // update Load Data Type
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAllowLoadDataSendByConstant(ref bool pVal);

        /// <summary>
        /// Pairs with getAllowLoadDataSendByConstant above, which uses a plain bool rather than the
        /// sbyte flags seen elsewhere. That bool marshals as a 4-byte Win32 BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void updateAnsBCForConstantLoad();

        /// <summary>
        /// Location and direction are passed as native double collections rather than fixed arrays,
        /// so their lengths are not enforced by marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setRotationAxis([MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pLocation, [MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pDirection);
    }

    /// <summary>
    /// Holds a single scalar value together with a point. The out parameters mean callers need no
    /// initialization, unlike the ref getters elsewhere.
    /// </summary>
    [ComImport, Guid("356119d5-8f9c-4487-8b78-cb4fdea42515"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSScalarAndLocation
    {
        /// <summary>
        /// Out parameter: the native side always writes it on success.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getValue(out double val);
        /// <summary>
        /// [In] marks a by-value double; it has no effect beyond documenting the direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setValue([In] double val);
        /// <summary>
        /// The coordinates come back with no unit argument, unlike IDSResultChart.getLocation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getLocation(out double x, out double y, out double z);
        /// <summary>
        /// Write side of getLocation; it takes the same unitless coordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setLocation([In] double x, [In] double y, [In] double z);
    }

    /// <summary>
    /// Same getValue and setValue layout as IDSScalarAndLocation but with its own GUID. The two
    /// interfaces are not interchangeable through casting.
    /// </summary>
    [ComImport, Guid("06f284a3-6071-4167-ac2d-d311028644c4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSScalarValue
    {
        /// <summary>
        /// Out parameter, written by the native side on success.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getValue(out double val);
        /// <summary>
        /// Sets the stored scalar value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setValue([In] double val);
    }

    /// <summary>
    /// COM binding to a result defined by a script. getName returns the string directly as BStr
    /// instead of through a ref parameter.
    /// </summary>
    [ComImport, Guid("a1e03be7-1226-4666-879b-822597d43e9e"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSScriptDefinedResult
    {

        //
        //     Returns the name of the object.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getName();

        /// <summary>
        /// Suppression flag as a one-byte sbyte, where zero means not suppressed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);

        // Hack for custom result
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSelectedRow([In] int rowIdx);
    }

    /// <summary>
    /// COM binding to a folder of script-defined results. It exposes only the name and suppression
    /// state.
    /// </summary>
    [ComImport, Guid("2cf95054-90a2-40eb-b670-00b10152ea50"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSScriptResultFolder
    {
        //
        //     Returns the name of the object.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getName();
        //
        //     Returns whether this object is suppressed or not.
        //
        // Parameters:
        //   pbIsSuppressed:
        //     Suppression state.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
    }

    /// <summary>
    /// COM binding to a native section assignment. The list getters fill the wrapper the caller
    /// passes in, so the caller must create the wrapper first. The returned interface pointers are
    /// wrapped by the runtime and may be null where the native side has none.
    /// </summary>
    [ComImport, Guid("5c16cf3a-4443-4443-b8c3-4112af8a9981"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSSectionAssignment
    {
        //
        //     Returns the element ids associated with this section assignment.
        //
        // Parameters:
        //   pVal:
        //     List member.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getElementIds([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pRefList);
        //
        //     Returns the element references associated with this siection assignment.
        //
        // Parameters:
        //   pVal:
        //     List member.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getElementRefs([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pRefList);
        //
        //     Returns the body reference identifiers associated with this section assignment.
        //
        // Parameters:
        //   pVal:
        //     List member.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBodyRefIds([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pRefList);
        //
        //     Returns the sub section assignment references associated with this section assignment.
        //
        // Parameters:
        //   pVal:
        //     List member.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsIDispColl getSubSectionAssignments();
        //
        //     Returns an instance of cross section data associated with this section assignment
        //     (this will be nothing for shells).
        //
        // Parameters:
        //   pVal:
        //     List member.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDSCrossSectionAssignment getCrossSectionAssignment();
        //
        //     Returns an instance of cross sheet thickness data associated with this section
        //     assignment.
        //
        // Parameters:
        //   pVal:
        //     List member.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDSSheetThickness getSheetThicknessAssignment();
    }

    /// <summary>
    /// A single call fills eight caller-supplied list wrappers and one enum. The argument order
    /// must match the native signature exactly, because every wrapper has the same type and the
    /// compiler cannot catch a swap.
    /// </summary>
    [ComImport, Guid("0e7caa9b-8196-4e21-bff7-a5d398d6fba1"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSSequenceValues
    {
        //
        //     Gets the sequence values.
        //
        // Parameters:
        //   pComponentX:
        //     Gets X sequence list.
        //
        //   pComponentY:
        //     Gets Y sequence list.
        //
        //   pComponentZ:
        //     Gets Z sequence list.
        //
        //   pSequenceBoltLoadDefineByList:
        //     Gets the initial define by list.
        //
        //   pSequenceVectorMaskList:
        //     Gets the sequence vector mask list.
        //
        //   pLoadSequenceType:
        //     Gets the sequence values type.
        //
        //   pRotationX:
        //     Gets X sequence list of start and end rotational speeds.
        //
        //   pRotationY:
        //     Gets Y sequence list of start and end rotational speeds.
        //
        //   pRotationZ:
        //     Gets Z sequence list of start and end rotational speeds.
        //
        //   pDefineByList:
        //     Gets the present define by list (the one defined by the UI).
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSequenceTable([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pComponentX, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pComponentY, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pComponentZ, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSequenceBoltLoadDefineByList, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSequenceVectorMaskList, ref DSLoadSequenceType pLoadSequenceType, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pRotationX, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pRotationY, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pRotationZ, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pDefineByList);
    }

    /// <summary>
    /// COM binding to a native sheet thickness. getShellOffsetData returns a type string and a
    /// number together, so which of them is meaningful depends on the string.
    /// </summary>
    [ComImport, Guid("1a871c96-9d16-47d9-b0af-8127f24d32df"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSSheetThickness
    {
        //
        //     Returns the shell offset type.
        //
        // Parameters:
        //   pType:
        //     Offset Type. (DSShellOffsetType.DS_SHELL_OFFSET_TOP, etc.)
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getShellOffsetType(ref DSShellOffsetType shellOffsetType);
        //
        //     Returns the shell offset data.
        //
        // Parameters:
        //   pbsType:
        //     Type of object returned.
        //
        //   pdUserValue:
        //     User value returned (a selection or real number, etc).
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getShellOffsetData([MarshalAs(UnmanagedType.BStr)] ref string bsType, ref double pdUserValue);
        //
        //     Returns the sheet thickness.
        //
        // Parameters:
        //   pVal:
        //     Sheet thickness.
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getThickness(ref double pVal);
    }

}
