/*
 * Declares the managed view of an unmanaged COM result object, extending IDSCommonResult with
 * getters and setters for result time, load step, set numbering, cyclic symmetry, phase, min and
 * max values, legend position and scoping. Calls go through the object's IUnknown-based vtable, so
 * each member's position in declaration order is its slot, and reordering or inserting members
 * changes which native function runs. PreserveSig is not applied, so the runtime checks each
 * method's native HRESULT and raises a failure as a COMException. A non-void managed return stands
 * for the native trailing out-value.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.idlDSLibrary;
using Melmedex.Common.Interop.WBAPIDataStructure;
using Melmedex.Common.Interop.WBUnitTypes;
using Microsoft.Win32;

namespace Melmedex.Common.Interop.DSObjects {
  /// <summary>
  /// The GUID is the interface ID passed to QueryInterface when a COM object is cast to this type,
  /// so it must match the native definition exactly; casting an object that does not implement it
  /// throws InvalidCastException.
  /// </summary>
  [Guid("ecc1d195-22d4-475a-ac5a-cf130eb9d9b4")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComImport]
  public interface IDSCustomResult : IDSCommonResult {
    void getCoordinateSystemSelection(ref uint CSSystemSelectionID);

    void getShellFaceEnum(ref DSShellFaceEnum pShellFace);

    void addMinMaxVal(double min, double max);

    void setIterationNumber(int _value);

    void setTime(double _value);

    void setSubstep(int _value);

    void setLoadStep(int _value);

    void getDisplayTime(ref double _value);

    void setDisplayTime(double _value);

    void getFrequency(ref double frequency);

    /// <summary>
    /// The returned BSTR is converted to a managed string, and the marshaler releases its native
    /// buffer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string getIdentifier();

    void setMinResultPrototypeID(uint minResultPrototypeID);

    void setMaxResultPrototypeID(uint maxResultPrototypeID);

    /// <summary>
    /// Without MarshalAs, a bool in a COM interface marshals as a 2-byte VARIANT_BOOL, unlike the
    /// members marked UnmanagedType.Bool, which use a 4-byte BOOL.
    /// </summary>
    void getCalculateTimeHistory(ref bool pVal);

    void getSetDriver(ref DSSetDriverStyle pVal);

    void setSetDriver(DSSetDriverStyle newVal);

    void getSetNumber(ref uint pVal);

    void setSetNumber(uint newVal);

    void updatePostResultAsNeeded();

    /// <summary>
    /// As a ref BSTR, the current string is sent in and the callee's replacement is copied back
    /// into the caller's variable.
    /// </summary>
    void getName([MarshalAs(UnmanagedType.BStr)] ref string ps);

    void getScopedType(
      ref DSScopingType type,
      ref int iNumItemsScoped);

    void getLayer(ref int iLayer);

    void getGeometryDefineBy(ref DSGeometryDefineByType pDefineBy);

    void getPathSelection(ref uint PathSelectionID);

    void getGraphTypeSelection(ref DSResultGraphType eGraphType);

    /// <summary>
    /// The property's get and set each take one vtable slot, get before set, at this point in the
    /// order.
    /// </summary>
    int AdjustedLegendToMinMax { [return: MarshalAs(UnmanagedType.I4)] get; [param: In] set; }

    void SetAdjustedLegendMinMaxPos(ref double pPos);

    void GetAdjustedLegendMinMaxPos(ref double pPos);

    void IsAdjustedLegendMinMaxPosSet(ref int iSet);

    void getAverage(ref double avg);

    void setAverage(double avg);

    void getFlow(ref double flow);

    void setFlow(double flow);

    void setActualFrequency(double _value);

    void getActualFrequency(ref double _value);

    void setActualStability(double _value);

    void getActualStability(ref double _value);

    void setActualModalDampingRatio(double _value);

    void getActualModalDampingRatio(ref double _value);

    void setActualLogarithmicDecrement(double _value);

    void getActualLogarithmicDecrement(ref double _value);

    void setMin(double min);

    void getMin(ref double min);

    void setMax(double max);

    void getMax(ref double max);

    void setCrackID(int crackID);

    void getCrackID(ref int crackID);

    /// <summary>
    /// With out and Out no value is sent in and the callee writes a 4-byte int, the same as for
    /// isOnGeneralAxisymmetric, which omits the attributes.
    /// </summary>
    void isOnSheetGeometry([MarshalAs(UnmanagedType.I4), Out] out int pVal);

    void isOnLayeredSection([MarshalAs(UnmanagedType.I4), Out] out int pVal);

    void isOnGeneralAxisymmetric(out int pVal);

    /// <summary>
    /// The sbyte flag crosses as a single signed byte, and the two lists go as COM interface
    /// pointers, so the callee works on the caller's wrapper objects rather than on copies.
    /// </summary>
    void getObjectDataScoping(
      sbyte bAllBodiesIfNoScoping,
      [MarshalAs(UnmanagedType.BStr)] string bsType,
      [MarshalAs(UnmanagedType.BStr)] string bsComp,
      [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pRefList,
      [MarshalAs(UnmanagedType.Interface)] IDSListWrapper protoRefList);

    /// <summary>
    /// The pointer is passed through unmarshaled, so the caller must supply and interpret the
    /// memory it refers to; EditorBrowsable Never only hides the member from IntelliSense.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getPlyData(sbyte bFillBodyIds, ref int pNPlyPieces, IntPtr ppPlyPieces);

    void isCyclicActive(ref bool pFlag);

    void getCyclicMode(ref uint _value);

    void setCyclicMode(uint _value);

    void getCyclicHarmonicIndex(ref uint _value);

    void setCyclicHarmonicIndex(uint _value);

    void getCyclicPhaseAngle(ref double phaseAngle);

    void setCyclicPhaseAngle(double phaseAngle);

    void getSolutionCombinationDriver(ref DSSolutionCombinationDriverStyle pVal);

    void setSolutionCombinationDriver(DSSolutionCombinationDriverStyle newVal);

    void setLayer(int newVal);

    void getPliesId(ref int pVal);

    void setPliesId(int newVal);

    void getSubScopeDefineBy(ref DSSubScopingDefineByType pVal);

    void setSubScopeDefineBy(DSSubScopingDefineByType newVal);

    void getIsOnEulerianVirtual(ref bool pvbIsOnEulerianVirtual);

    [return: MarshalAs(UnmanagedType.BStr)]
    string getExpression();

    void putExpression([In, MarshalAs(UnmanagedType.BStr)] string s);

    WBUnitCategoryType getOutputUnitType();

    /// <summary>
    /// The new modifier hides the inherited clear, and redeclaring it here gives it a slot in this
    /// interface's own vtable at this position.
    /// </summary>
    new void clear();

    void buildAffectedList();

    void getPhaseAngle(ref double phaseAngle);

    void setPhaseAngle(double phaseAngle);

    void getPhaseIncrement(ref double phaseIncrement);

    [return: MarshalAs(UnmanagedType.BStr)]
    string getType();

    [return: MarshalAs(UnmanagedType.BStr)]
    string getComponent();

    /// <summary>
    /// Returns a 4-byte BOOL converted to a managed bool, where any nonzero value reads as true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Bool)]
    bool hasResults();

    void addMinMaxOverTime(
      double minOfmin,
      double maxOfmin,
      double minOfmax,
      double maxOfmax);

    [return: MarshalAs(UnmanagedType.Bool)]
    bool isResultValidForMinMaxOverTime();

    void addMinMaxOverPhase(
      double minoverphase,
      double phaseformin,
      double maxoverphase,
      double phaseformax);

    void GetCyclicNumberOfSectorsFromMesh(ref int _value);

    void createCyclicSetNumber(ref uint _value);

    void isCyclicHarmonicIndexValid(ref bool pFlag);

    void isCyclicModeValid(ref bool pFlag);

    void getCyclicPhaseHistory(ref uint _value);

    void setCyclicPhaseHistory(uint _value);

    void getCyclicNumberOfSectors(ref uint _value);

    void setCyclicNumberOfSectors(uint _value);

    void isSuppressed(ref sbyte pbIsSuppressed);

    void setCSForMigratePre15(uint locationCS);

    void isExternalObjectBased(ref bool isExt);

    void updateCoreResultTypeForSpectral();

    void getAmplitude(ref bool pFlag);

    void setAmplitude(bool pFlag);

    /// <summary>
    /// The int return is the native out-value; the HRESULT is checked separately by the runtime.
    /// </summary>
    int getCyclicSectorDisplayRangeBegin();

    void setCyclicSectorDisplayRangeBegin([In] int iVal);

    void GetAffectedList(IDSListWrapper affectedList);
  }
}
