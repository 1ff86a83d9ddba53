/*
 * Lets .NET code call a native COM object through a runtime callable wrapper, to read and write
 * its numeric values, flags, enumerations, identifiers and lists. Each member forwards to a native
 * vtable slot, and the interface holds no managed state, so every value lives in the native object
 * and persists between calls only there. Getters hand data back through ref or out parameters,
 * except getIdentifier and getCyclicSectorDisplayRangeBegin, which return it directly. Setters
 * take values by value, and members that deal in lists take IDSListWrapper objects the caller
 * supplies. A failing HRESULT from any call surfaces as a managed exception, and the order of
 * declarations fixes which native slot each name reaches.
 */
namespace Melmedex.Common.Interop.DSObjects {
  using System;
  using System.Runtime.InteropServices;
  
  
  /// <summary>
  /// The interface derives from IUnknown with no IDispatch entries, so callers reach it only
  /// through early-bound vtable calls. The GUID is the interface ID the runtime requests through
  /// QueryInterface when a COM object is cast to IDSResult. If the object does not answer for that
  /// ID, the cast throws InvalidCastException. ComImport means no managed class here implements the
  /// type; it only describes an interface that already exists natively.
  /// </summary>
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.GuidAttribute("e56b5cf8-bee8-4665-8c10-5e6a6f40354b")]
  [System.Runtime.InteropServices.ComImport()]
  public interface IDSResult : Melmedex.Common.Interop.DSObjects.IDSCommonResult {
    
    /// <summary>
    /// Returns a uint selection id through ref, so C# requires the variable to be assigned before
    /// the call. The matching setter, setCoordinateSystemSelection, is declared much further down
    /// and takes the same id by value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getCoordinateSystemSelection(ref uint CSSystemSelectionID);
    
    /// <summary>
    /// The DSShellFaceEnum value crosses as its underlying integer. A native number that matches no
    /// declared member still arrives as that number, so a switch on the result needs a default
    /// branch.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getShellFaceEnum(ref Melmedex.Common.Interop.DSObjectTypes.DSShellFaceEnum pShellFace);
    
    /// <summary>
    /// Both bounds are passed by value, and nothing on the managed side checks that min does not
    /// exceed max. A call with min = 5 and max = 2 reaches the native side unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void addMinMaxVal(double min, double max);
    
    /// <summary>
    /// The parameter is a signed 32-bit int, so values from -2147483648 to 2147483647 pass
    /// unchanged. No getter for the iteration number is declared in this interface.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setIterationNumber(int _value);
    
    /// <summary>
    /// Pairs with getTime further down. A round trip is setTime(2.5) followed by getTime(ref t),
    /// after which t holds whatever the native object reports; no managed cache sits in between.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setTime(double _value);
    
    /// <summary>
    /// Counterpart of getSubstep. Both use a signed int, so negative numbers can be expressed, and
    /// the declaration does not filter them out.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setSubstep(int _value);
    
    /// <summary>
    /// Counterpart of getLoadStep, which appears near the end of the interface. The distance
    /// between the two matters only for slot order, not for how they are used together.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setLoadStep(int _value);
    
    /// <summary>
    /// Display time has its own get/set pair, separate from getTime and setTime, and nothing in the
    /// interface ties one pair to the other.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getDisplayTime(ref double _value);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setDisplayTime(double _value);
    
    /// <summary>
    /// This is a getter only, with no setFrequency. The actual-frequency values further down have
    /// both a setter and a getter.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getFrequency(ref double frequency);
    
    /// <summary>
    /// Unlike most getters, this one returns its value directly. The native out/retval BSTR becomes
    /// the string return value and the HRESULT is hidden from the caller. A failing HRESULT throws,
    /// and a null BSTR comes back as a null string.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string getIdentifier();
    
    /// <summary>
    /// The minimum and maximum prototype ids are write-only here. Both are uint, so 0 through
    /// 4294967295 can be passed, and neither has a getter in this interface.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setMinResultPrototypeID(uint minResultPrototypeID);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setMaxResultPrototypeID(uint maxResultPrototypeID);
    
    /// <summary>
    /// The flag is declared as bool, so it relies on the default interop Boolean marshaling for COM
    /// calls. Many other flags in this interface are declared as int or sbyte and keep those native
    /// widths instead.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getCalculateTimeHistory(ref bool pVal);
    
    /// <summary>
    /// The setter below accepts any value of the DSSetDriverStyle type, including a cast number
    /// such as (DSSetDriverStyle)999 that names no member. No validation happens before the native
    /// call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getSetDriver(ref Melmedex.Common.Interop.DSObjectTypes.DSSetDriverStyle pVal);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setSetDriver(Melmedex.Common.Interop.DSObjectTypes.DSSetDriverStyle newVal);
    
    /// <summary>
    /// The set number is unsigned, so calling code that holds it as an int needs an explicit cast.
    /// An unchecked cast turns -1 into 4294967295.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getSetNumber(ref uint pVal);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setSetNumber(uint newVal);
    
    /// <summary>
    /// Takes no arguments and returns nothing besides the HRESULT. Its effect can be seen only in
    /// values read later through the getters, or as an exception.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void updatePostResultAsNeeded();
    
    /// <summary>
    /// The name travels both ways as a BSTR. C# needs the variable assigned first, and null is
    /// allowed. After the call, the variable holds the string the native side put in its place.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getName([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string ps);
    
    /// <summary>
    /// One call reports two values, the scoping type enum and the count in iNumItemsScoped. Both
    /// are ref, so both must be initialized before the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getScopedType(ref Melmedex.Common.Interop.DSObjectTypes.DSScopingType type, ref int iNumItemsScoped);
    
    /// <summary>
    /// Read side of the layer number. Its setter, setLayer, is declared much later, and both use a
    /// signed int.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getLayer(ref int iLayer);
    
    /// <summary>
    /// The define-by value is read-only in this interface; no setGeometryDefineBy is declared.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getGeometryDefineBy(ref Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType pDefineBy);
    
    /// <summary>
    /// The path selection is read as a uint id, and no setter for it is declared here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getPathSelection(ref uint PathSelectionID);
    
    /// <summary>
    /// The graph type comes back as a DSResultGraphType through ref, and no setter is declared
    /// beside it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getGraphTypeSelection(ref Melmedex.Common.Interop.DSObjectTypes.DSResultGraphType eGraphType);
    
    /// <summary>
    /// Declared as a COM property, so it takes two slots: the get accessor first, then the set
    /// accessor. The value is an int, not a bool, and the declaration does not reject values other
    /// than 0 and 1.
    /// </summary>
    int AdjustedLegendToMinMax {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      // [param: In] marks the setter's value as input only. For an int passed by value this
      // changes nothing about how it is copied.
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: In()]
      set;
    }
    
    /// <summary>
    /// Unlike the other setters, this one takes its double by ref. The argument must therefore be a
    /// variable rather than a literal, and any change the native side makes to it is copied back.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void SetAdjustedLegendMinMaxPos(ref double pPos);
    
    /// <summary>
    /// Reads the same position that the by-ref setter above writes, through a ref double.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void GetAdjustedLegendMinMaxPos(ref double pPos);
    
    /// <summary>
    /// Reports its status as an int rather than a bool. Together with the property and the two
    /// members above, it makes up the full group of AdjustedLegend members.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void IsAdjustedLegendMinMaxPosSet(ref int iSet);
    
    /// <summary>
    /// The average is a plain double get/set pair. Calling the getter does not depend on the setter
    /// having been called first, as far as the declaration shows.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getAverage(ref double avg);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setAverage(double avg);
    
    /// <summary>
    /// Flow is a double get/set pair, laid out the same way as the average pair above it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getFlow(ref double flow);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setFlow(double flow);
    
    /// <summary>
    /// In the actual-value pairs, the setter is declared before the getter, the reverse of most
    /// pairs above. Slot order follows declaration order, so this order must match the native
    /// layout; it is not a style choice.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setActualFrequency(double _value);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getActualFrequency(ref double _value);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setActualStability(double _value);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getActualStability(ref double _value);
    
    /// <summary>
    /// The modal damping ratio is another setter-then-getter double pair. Swapping the two
    /// declarations would swap which native slot each name calls.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setActualModalDampingRatio(double _value);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getActualModalDampingRatio(ref double _value);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setActualLogarithmicDecrement(double _value);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getActualLogarithmicDecrement(ref double _value);
    
    /// <summary>
    /// getMin and getMax here are separate slots from getMin_1 and getMax_1 further down. Which one
    /// a caller reaches depends only on the name used, so the binding does not treat them as
    /// interchangeable aliases.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setMin(double min);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getMin(ref double min);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setMax(double max);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getMax(ref double max);
    
    /// <summary>
    /// Holds a single crack id as an int. getCrackIds near the end returns a shared integer array
    /// instead of one value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setCrackID(int crackID);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getCrackID(ref int crackID);
    
    /// <summary>
    /// Uses out rather than ref, so the variable need not be assigned before the call. C# treats it
    /// as assigned afterwards. The same holds for the two isOn members that follow.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isOnSheetGeometry(out int pVal);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isOnLayeredSection(out int pVal);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isOnGeneralAxisymmetric(out int pVal);
    
    /// <summary>
    /// Passes one sbyte, two BSTR strings and two list wrappers, all by value. Each string is
    /// copied into a new BSTR for the call, and a null string goes across as a null BSTR. The
    /// wrappers cannot be replaced by the callee, so the caller must create both before calling.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getObjectDataScoping(sbyte bAllBodiesIfNoScoping, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsComp, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pRefList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper protoRefList);
    
    /// <summary>
    /// EditorBrowsable(Never) hides this method from IntelliSense. ppPlyPieces is a raw IntPtr, so
    /// the marshaler copies only the address. The layout of the memory it points to, and who frees
    /// it, are outside what this declaration describes. pNPlyPieces carries a count alongside it by
    /// ref.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    void getPlyData(sbyte bFillBodyIds, ref int pNPlyPieces, System.IntPtr ppPlyPieces);
    
    /// <summary>
    /// The cyclic-active check reports through a ref bool. The cyclic members that follow use uint
    /// and double instead.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isCyclicActive(ref bool pFlag);
    
    /// <summary>
    /// Cyclic mode and cyclic harmonic index are both uint get/set pairs. Further down there are
    /// bool checks named for each of them.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getCyclicMode(ref uint _value);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setCyclicMode(uint _value);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getCyclicHarmonicIndex(ref uint _value);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setCyclicHarmonicIndex(uint _value);
    
    /// <summary>
    /// The cyclic phase angle is a double pair that is distinct from getPhaseAngle and
    /// setPhaseAngle further down. Writing one pair does not, by this declaration, affect the
    /// other.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getCyclicPhaseAngle(ref double phaseAngle);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setCyclicPhaseAngle(double phaseAngle);
    
    /// <summary>
    /// The solution combination driver is an enum get/set pair typed
    /// DSSolutionCombinationDriverStyle. Like the other enums here, it crosses as its integer
    /// value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getSolutionCombinationDriver(ref Melmedex.Common.Interop.DSObjectTypes.DSSolutionCombinationDriverStyle pVal);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setSolutionCombinationDriver(Melmedex.Common.Interop.DSObjectTypes.DSSolutionCombinationDriverStyle newVal);
    
    /// <summary>
    /// Setter for the value read by getLayer. It is placed here rather than next to its getter
    /// because each name's position sets its slot.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setLayer(int newVal);
    
    /// <summary>
    /// The plies id is a signed int pair, separate from the list that getScopedPlyIds fills.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getPliesId(ref int pVal);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setPliesId(int newVal);
    
    /// <summary>
    /// The sub-scope define-by setting is an enum get/set pair typed DSSubScopingDefineByType.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getSubScopeDefineBy(ref Melmedex.Common.Interop.DSObjectTypes.DSSubScopingDefineByType pVal);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setSubScopeDefineBy(Melmedex.Common.Interop.DSObjectTypes.DSSubScopingDefineByType newVal);
    
    /// <summary>
    /// Reports the Eulerian-virtual state through a ref bool, so the caller must initialize it, for
    /// example to false, before the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getIsOnEulerianVirtual(ref bool pvbIsOnEulerianVirtual);
    
    /// <summary>
    /// The result type is an enum pair. getStringIDForType further down takes a DSResultType as an
    /// argument, so it can be asked about any type, not only the one returned here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getResultType(ref Melmedex.Common.Interop.DSObjectTypes.DSResultType type);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setResultType(Melmedex.Common.Interop.DSObjectTypes.DSResultType type);
    
    /// <summary>
    /// Reports a uint, not a Guid, so whatever identifier it carries fits in 32 bits.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getParentType(ref uint pulClsid);
    
    /// <summary>
    /// These have their own slots, distinct from getMin and getMax above; the _1 suffix is part of
    /// the name the caller must use.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getMin_1(ref double min);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getMax_1(ref double max);
    
    /// <summary>
    /// The validity flag is taken as an int. With no getter here, the value can be written but not
    /// read back through this interface.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setMinValidity(int bIsValid);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setMaxValidity(int bIsValid);
    
    /// <summary>
    /// The scalar control value is a double get/set pair.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getScalarControlValue(ref double controlValue);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setScalarControlValue(double controlValue);
    
    /// <summary>
    /// The global value is a double get/set pair, separate from the scalar control value above.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getGlobalValue(ref double _value);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setGlobalValue(double _value);
    
    /// <summary>
    /// The converged state is read as a ref int and written with markVolumeConverged, which takes
    /// an int by value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isVolumeConverged(ref int piFlag);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void markVolumeConverged(int iFlag);
    
    /// <summary>
    /// dsidList is passed by value, so the native side can only work with the list object the
    /// caller supplies. returnZeroIfNoScoped is a single signed byte in the range -128 to 127, not
    /// a bool. C# does not convert true to sbyte, so pass (sbyte)1 or (sbyte)0 explicitly.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getScopedPrototypeList([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper dsidList, sbyte returnZeroIfNoScoped);
    
    /// <summary>
    /// Takes one caller-created list wrapper by value, and returns nothing through the parameter
    /// itself.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getScopedSurfaceList([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper topoList);
    
    /// <summary>
    /// Neither remove call takes arguments, and the interface states no order relative to the add
    /// methods. Calling one when nothing has been added is passed to the native side as is.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void removeLastResultVal();
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void removeAllResultVals();
    
    /// <summary>
    /// Takes no input and produces no output other than the HRESULT.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void updatePlot();
    
    /// <summary>
    /// Reports two values at once, a state enum and a uint error code, both by ref. Initialize both
    /// before the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getDefinedState(ref Melmedex.Common.Interop.DSObjectTypes.eObjectState pVal, ref uint error);
    
    /// <summary>
    /// Both solved checks report through ref int. Because they are separate slots, reading both
    /// takes two native calls.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void IsSolved(ref int bIsSolved);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void IsSolvedAndUpToDate(ref int bOk);
    
    /// <summary>
    /// Normal orientation and shear orientation each have an enum get/set pair of their own types,
    /// NormalOrientationType and ShearOrientationType.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getNormalOrientation(ref Melmedex.Common.Interop.DSObjectTypes.NormalOrientationType pNormalOrientation);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setNormalOrientation(Melmedex.Common.Interop.DSObjectTypes.NormalOrientationType normalOrientation);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getShearOrientation(ref Melmedex.Common.Interop.DSObjectTypes.ShearOrientationType pShearOrientation);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setShearOrientation(Melmedex.Common.Interop.DSObjectTypes.ShearOrientationType shearOrientation);
    
    /// <summary>
    /// Node and element counts are passed together as two ints by value. Their order matters, and
    /// the compiler cannot catch a swap because both share one type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void addNumNodesElements(int nNodes, int nElements);
    
    /// <summary>
    /// Each location is a double[] marshaled as a pointer to its first element. SizeConst = 3 tells
    /// the marshaler to treat it as three doubles, 24 bytes. A location such as {1.0, 2.0, 0.5}
    /// fits exactly, so arrays should have at least three elements.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void addMinMaxLocation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] minLoc, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] maxLoc);
    
    /// <summary>
    /// The phase angle has a get/set pair. The phase increment that follows is a getter only.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getPhaseAngle(ref double phaseAngle);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setPhaseAngle(double phaseAngle);
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getPhaseIncrement(ref double phaseIncrement);
    
    /// <summary>
    /// Setter for the id read by getCoordinateSystemSelection. It takes the uint by value, so a
    /// literal can be passed.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setCoordinateSystemSelection(uint CSSystemSelectionID);
    
    /// <summary>
    /// The type to look up is given by value, and the string comes back through a ref BSTR that
    /// must be assigned before the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getStringIDForType(Melmedex.Common.Interop.DSObjectTypes.DSResultType resType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string bsType);

    /// <summary>
    /// The biaxiality type is held as a plain int pair, not an enum, so no named values constrain
    /// it at compile time.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getBiaxialityType(ref int _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setBiaxialityType(int _value);

    /// <summary>
    /// Takes no arguments. Whatever it records stays on the native side and is not returned through
    /// this call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void takeResultSettingsShapshot();

    /// <summary>
    /// Getters for the values written by setTime and setSubstep near the top of the interface.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getTime(ref double _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getSubstep(ref int _value);

    /// <summary>
    /// The relativeIdList wrapper is supplied by the caller and passed by value, the same pattern
    /// as the other list members.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getScopedContactList([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper relativeIdList);

    /// <summary>
    /// [In] on constraintId only makes the direction explicit. Side is an out parameter, so it
    /// needs no prior value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getScopingSide([In()] uint constraintId, out Melmedex.Common.Interop.DSObjectTypes.DSContactSideScoping Side);

    /// <summary>
    /// The flag comes back as one signed byte through out. Compare it with 0 rather than treating
    /// it as a bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getUseParentScoping(out sbyte UseParentScoping);

    /// <summary>
    /// Getter for the value written by setLoadStep.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getLoadStep(ref int _value);

    /// <summary>
    /// The convergence criterion and convergence value are write-only here, each a double passed by
    /// value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setConvergenceCriterion(double _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setConvergenceValue(double _value);

    /// <summary>
    /// The sequence number is read as a uint, and no setter is declared.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getSequenceNumber(ref uint iSeqNum);

    /// <summary>
    /// The graphics-toggle check reports through a ref bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void canToggleGraphics(ref bool pVal);

    /// <summary>
    /// The parameter names min and max on these two getters have no effect on marshaling; only
    /// position and type matter to the binding.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getFMAG(ref double min);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getTorque(ref double max);

    /// <summary>
    /// Takes three caller-created list wrappers by value: times, minimum history and maximum
    /// history. Keep them in that order at the call site, because all three share one type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getSequenceMinMaxHistories([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper times, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper minHist, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper maxHist);

    /// <summary>
    /// Each of the is...Result checks from here down reports one bool through ref, and each costs a
    /// separate native call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isStructuralResult(ref bool pFlag);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isThermalResult(ref bool pFlag);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isShapeResult(ref bool pFlag);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isModalResult(ref bool pFlag);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isHarmonicResult(ref bool pFlag);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isEmagResult(ref bool pFlag);

    /// <summary>
    /// The result scale factor is a double get/set pair.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getResultScaleFactor(ref double dVal);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setResultScaleFactor(double dVal);

    /// <summary>
    /// The rigid-body and animation-data checks each report one bool through ref.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isRigidBodyResult(ref bool pFlag);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void hasDataForAnimation(ref bool pFlag);

    /// <summary>
    /// Takes two doubles by value, sum first and then torq. A swap at the call site compiles
    /// without complaint.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void addSumTorqVal(double sum, double torq);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isElectricResult(ref bool pFlag);

    /// <summary>
    /// The minimum and maximum over time are read separately through two ref doubles.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getMinOverTime(ref double min);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getMaxOverTime(ref double max);

    /// <summary>
    /// Takes four doubles in a fixed order: minOfmin, maxOfmin, minOfmax, maxOfmax. Swapping two
    /// arguments at a call site is not caught, because all four share one type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void addMinMaxOverTime(double minOfmin, double maxOfmin, double minOfmax, double maxOfmax);

    /// <summary>
    /// The linearized flag is a bool pair. Unlike the ref getter, the setter passes its bool by
    /// value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getLinearizedResultFlag(ref bool vbLinResultFlag);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setLinearizedResultFlag(bool vbLinResultFlag);

    /// <summary>
    /// The linearized subtype, 2D behavior and through-thickness bending stress are enum get/set
    /// pairs, each with its own enum type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getLinearizedSubtype(ref Melmedex.Common.Interop.DSObjectTypes.DSLinearizedSubtype eSubtype);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setLinearizedSubtype(Melmedex.Common.Interop.DSObjectTypes.DSLinearizedSubtype eSubtype);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getLinearized2DBehavior(ref Melmedex.Common.Interop.DSObjectTypes.DSLinearized2DBehavior e2DBehavior);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setLinearized2DBehavior(Melmedex.Common.Interop.DSObjectTypes.DSLinearized2DBehavior e2DBehavior);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getThroughThicknessBendingStress(ref Melmedex.Common.Interop.DSObjectTypes.DSThroughThicknessBendingStress eBendingStress);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setThroughThicknessBendingStress(Melmedex.Common.Interop.DSObjectTypes.DSThroughThicknessBendingStress eBendingStress);

    /// <summary>
    /// From here through the total-stress members, each value is a double get/set pair. The values
    /// are membrane; bending at two positions; membrane-plus-bending, peak and total at three
    /// positions each, for twelve values and twenty-four members.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getMembraneStress(ref double dMembraneStress);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setMembraneStress(double dMembraneStress);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getBendingStressInside(ref double dBendingStressInside);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setBendingStressInside(double dBendingStressInside);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getBendingStressOutside(ref double dBendingStressOutside);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setBendingStressOutside(double dBendingStressOutside);

    /// <summary>
    /// The inside, center and outside positions are separate slots. Reading all three takes three
    /// calls, with no combined getter.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getMembraneBendingStressInside(ref double dMembBendStressInside);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setMembraneBendingStressInside(double dMembBendStressInside);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getMembraneBendingStressCenter(ref double dMembBendStressCenter);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setMembraneBendingStressCenter(double dMembBendStressCenter);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getMembraneBendingStressOutside(ref double dMembBendStressOutside);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setMembraneBendingStressOutside(double dMembBendStressOutside);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getPeakStressInside(ref double dPeakStressInside);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setPeakStressInside(double dPeakStressInside);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getPeakStressCenter(ref double dPeakStressCenter);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setPeakStressCenter(double dPeakStressCenter);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getPeakStressOutside(ref double dPeakStressOutside);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setPeakStressOutside(double dPeakStressOutside);

    /// <summary>
    /// The total-stress pairs close the group of stress values. Each getter needs an initialized
    /// ref double.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getTotalStressInside(ref double dTotalStressInside);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setTotalStressInside(double dTotalStressInside);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getTotalStressCenter(ref double dTotalStressCenter);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setTotalStressCenter(double dTotalStressCenter);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getTotalStressOutside(ref double dTotalStressOutside);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setTotalStressOutside(double dTotalStressOutside);

    /// <summary>
    /// Reports through a ref bool whether the min/max-over-time members apply, as named. The
    /// declaration itself enforces nothing between them.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isResultValidForMinMaxOverTime(ref bool pFlag);

    /// <summary>
    /// Interleaves values and phases: min, its phase, max, its phase. addMinMaxOverTime differs,
    /// because all four of its arguments are values.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void addMinMaxOverPhase(double minoverphase, double phaseformin, double maxoverphase, double phaseformax);

    /// <summary>
    /// Reports a sector count as a signed int, while getCyclicNumberOfSectors uses uint. Converting
    /// between them needs a cast, and an unchecked cast of -2 to uint gives 4294967294.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void GetCyclicNumberOfSectorsFromMesh(ref int _value);

    /// <summary>
    /// Produces a set number through ref uint; the caller's variable must be assigned before the
    /// call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void createCyclicSetNumber(ref uint _value);

    /// <summary>
    /// The two validity checks report through ref bool and take no argument naming the value they
    /// check.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isCyclicHarmonicIndexValid(ref bool pFlag);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isCyclicModeValid(ref bool pFlag);

    /// <summary>
    /// The cyclic phase history is a uint get/set pair.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getCyclicPhaseHistory(ref uint _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setCyclicPhaseHistory(uint _value);

    /// <summary>
    /// The sector count is a uint get/set pair. It is distinct from
    /// GetCyclicNumberOfSectorsFromMesh above, which has no setter.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getCyclicNumberOfSectors(ref uint _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setCyclicNumberOfSectors(uint _value);

    /// <summary>
    /// Returns an int directly; the HRESULT is hidden and a failure throws. Its setter marks the
    /// int [In], which only states the direction.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    int getCyclicSectorDisplayRangeBegin();

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setCyclicSectorDisplayRangeBegin([In()] int iVal);

    /// <summary>
    /// The shear-moment check is a bool, the clean call takes no arguments, and the orientation is
    /// an enum pair.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isShearMomentDiagram(ref bool pFlag);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void cleanShearMomentDiagramData();

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getShearMomentDiagramOrientation(ref Melmedex.Common.Interop.DSObjectTypes.ShearMomentDiagramOrientationType pShearMomentDiagramOrientation);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setShearMomentDiagramOrientation(Melmedex.Common.Interop.DSObjectTypes.ShearMomentDiagramOrientationType ShearMomentDiagramOrientation);

    /// <summary>
    /// The suppressed state is reported as one signed byte through ref, not as a bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isSuppressed(ref sbyte pbIsSuppressed);

    /// <summary>
    /// The averaging type is read as a plain int, and no setter is declared here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getResultAveragingType(ref int resultAveragingType);

    /// <summary>
    /// Takes a single uint by value, and no getter is declared here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setCSForMigratePre15(uint locationCS);

    /// <summary>
    /// The damped frequency is a setter-then-getter double pair, like the other actual values.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setActualFrequencyDamped(double _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getActualFrequencyDamped(ref double _value);

    /// <summary>
    /// The setter's parameter is named pFlag but is passed by value; only the getter uses ref.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getAmplitude(ref bool pFlag);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setAmplitude(bool pFlag);

    /// <summary>
    /// The two show-critical getters each report one bool through ref, and neither has a setter
    /// here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getShowCriticalFailureMode(ref bool pShowMode);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getShowCriticalLayer(ref bool pShowMode);

    /// <summary>
    /// Reads one double through ref, and no setter is declared here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getTextVisualizationValue(ref double pVal);

    /// <summary>
    /// The caller supplies the idlist wrapper by value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getScopedPlyIds([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper idlist);

    /// <summary>
    /// Takes no arguments and returns only the HRESULT.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void updateCalculatedData();

    /// <summary>
    /// The acoustic and plot-tracker checks each report one bool through ref.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isAcousticResult(ref bool pFlag);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isPlotTrackerResult(ref bool pFlag);

    /// <summary>
    /// Defines four angles in two ranges, phi start and end and theta start and end, each a double
    /// get/set pair. The interface does not check that a start lies below its end, so setting start
    /// 90 and end 30 reaches the native side unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getSphericalCSStartingAnglePhi(ref double _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setSphericalCSStartingAnglePhi(double _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getSphericalCSEndingAnglePhi(ref double _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setSphericalCSEndingAnglePhi(double _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getSphericalCSStartingAngleTheta(ref double _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setSphericalCSStartingAngleTheta(double _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getSphericalCSEndingAngleTheta(ref double _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setSphericalCSEndingAngleTheta(double _value);

    /// <summary>
    /// The Y-axis extrusion angle is a single double get/set pair.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getYAxisExtrusionAngle(ref double _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setYAxisExtrusionAngle(double _value);

    /// <summary>
    /// The spatial radiation angles repeat the phi and theta layout of the spherical ones. They are
    /// separate slots, so setting one group leaves the other group's members uncalled.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getSpatialRadiationStartingAnglePhi(ref double _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setSpatialRadiationStartingAnglePhi(double _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getSpatialRadiationEndingAnglePhi(ref double _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setSpatialRadiationEndingAnglePhi(double _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getSpatialRadiationStartingAngleTheta(ref double _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setSpatialRadiationStartingAngleTheta(double _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getSpatialRadiationEndingAngleTheta(ref double _value);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void setSpatialRadiationEndingAngleTheta(double _value);

    /// <summary>
    /// The far-field and plot-tracker-paused checks each report one bool through ref.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isFarFieldAcousticResult(ref bool pFlag);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isPlotTrackerPaused(ref bool pFlag);

    /// <summary>
    /// The definition method comes back as an enum through ref, with no setter.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getMicDefinitionMethodType(ref Melmedex.Common.Interop.DSObjectTypes.DSMicDefinitionMethodType _value);

    /// <summary>
    /// Takes a uint coordinate-system id and two three-element double arrays. Both arrays are
    /// declared the same way, with no Out attribute, so the declaration alone does not mark which
    /// array the native side writes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void transformLocationInGlobal(uint coordSysId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] dLocInLoc, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] dTransformedLoc);

    /// <summary>
    /// The array reference is passed by ref, so the native side can hand back a different interface
    /// pointer, and the caller's variable then refers to a new wrapper. The signature allows a null
    /// to go in.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void getCrackIds([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppCrackIds);

    /// <summary>
    /// Takes one caller-created list wrapper by value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void GetAffectedList([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper affectedList);

    /// <summary>
    /// Takes no arguments and produces no output other than the HRESULT.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void updateDPFCycStateAfterResume();

    /// <summary>
    /// The special-structural and general checks each report one bool through ref.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isSpecialStructuralResult(ref bool pFlag);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isGeneralResult(ref bool pFlag);

    /// <summary>
    /// The path comes back through a ref BSTR. Assign the variable first, even to null.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void GetResultFilePathForTopoResults([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string filePath);

    /// <summary>
    /// Modal and static are two separate queries rather than one enum. A caller checking both makes
    /// two native calls, and the interface does not guarantee that exactly one of them is true.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isFeederModalForTopoResult(ref bool isModal);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void isFeederStaticForTopoResult(ref bool isStatic);
  }
}
