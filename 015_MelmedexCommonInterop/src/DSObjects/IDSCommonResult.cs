/*
 * Declares the managed view of a COM result interface, so .NET code can call a native result
 * object through an IUnknown-based vtable. Each member takes one vtable slot in the order it is
 * declared, so inserting, removing or reordering members shifts every later slot and sends calls
 * to the wrong native method. The runtime supplies every body; no member carries managed code.
 * Apart from getIdentifier and the property getter, values come back through ref or out parameters
 * rather than return values. Because ComImport interfaces do not preserve signatures by default, a
 * failing HRESULT surfaces as an exception instead of a status code.
 */
namespace Melmedex.Common.Interop.DSObjects
{
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The managed footprint of the COM interface 'IDSCommonResult'
  /// </summary>
  [Guid("B13936AA-4729-4CA8-8845-3E134CAAEC97")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComImport()]
  public interface IDSCommonResult
  {
    //
    // interface methods
    //

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getCoordinateSystemSelection(ref uint CSSystemSelectionID);

    /// <summary>
    /// The enum crosses as a 32-bit integer, so its members must keep the numeric values the native
    /// side uses. With In and Out, the caller's current value is sent and the parameter is then
    /// overwritten with whatever the native side writes back.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getShellFaceEnum([MarshalAs(UnmanagedType.I4)] [In, Out] ref DSObjectTypes.DSShellFaceEnum pShellFace);

    /// <summary>
    /// Both bounds are passed by value and nothing comes back, so this call only pushes a pair into
    /// the native object and cannot report the stored range.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void addMinMaxVal([MarshalAs(UnmanagedType.R8)] [In] double min, [MarshalAs(UnmanagedType.R8)] [In] double max);

    /// <summary>
    /// This setter and the three after it (time, substep, load step) each pass one value by value,
    /// and none has a getter in this interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setIterationNumber([MarshalAs(UnmanagedType.I4)] [In] int _value);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setTime([MarshalAs(UnmanagedType.R8)] [In] double _value);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setSubstep([MarshalAs(UnmanagedType.I4)] [In] int _value);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setLoadStep([MarshalAs(UnmanagedType.I4)] [In] int _value);

    /// <summary>
    /// The caller must assign the variable before the call because C# requires it for ref, even
    /// though the value of interest is the one written back.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getDisplayTime([MarshalAs(UnmanagedType.R8)] [In, Out] ref double _value);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setDisplayTime([MarshalAs(UnmanagedType.R8)] [In] double _value);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getFrequency([MarshalAs(UnmanagedType.R8)] [In, Out] ref double frequency);

    /// <summary>
    /// This is one of the few members with a real return value: the marshaller turns the returned
    /// BSTR into a managed string and frees the native copy.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string getIdentifier();

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setMinResultPrototypeID([MarshalAs(UnmanagedType.U4)] [In] uint minResultPrototypeID);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setMaxResultPrototypeID([MarshalAs(UnmanagedType.U4)] [In] uint maxResultPrototypeID);

    /// <summary>
    /// There is no MarshalAs here, so the bool uses the default COM interop marshaling,
    /// VARIANT_BOOL, unlike the parameters that state a type explicitly.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getCalculateTimeHistory(ref bool pVal);

    /// <summary>
    /// This getter and the setter after it form a pair over the same driver style, and both move
    /// the enum as a 32-bit integer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getSetDriver([MarshalAs(UnmanagedType.I4)] [In, Out] ref DSObjectTypes.DSSetDriverStyle pVal);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setSetDriver([MarshalAs(UnmanagedType.I4)] [In] DSObjectTypes.DSSetDriverStyle newVal);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getSetNumber([MarshalAs(UnmanagedType.U4)] [In, Out] ref uint pVal);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setSetNumber([MarshalAs(UnmanagedType.U4)] [In] uint newVal);

    /// <summary>
    /// Takes no arguments and returns nothing, so its effect can only be seen through later calls
    /// to the getters.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void updatePostResultAsNeeded();

    /// <summary>
    /// The string is passed in as a BSTR and replaced by the one the native side returns, so the
    /// caller's variable may point to a new string after the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getName([MarshalAs(UnmanagedType.BStr)] [In, Out] ref string ps);

    /// <summary>
    /// One call returns two values, the scoping kind and a count of scoped items, both through
    /// in/out integers.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getScopedType([MarshalAs(UnmanagedType.I4)] [In, Out] ref DSObjectTypes.DSScopingType type,
                       [MarshalAs(UnmanagedType.I4)] [In, Out] ref int iNumItemsScoped);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getLayer([MarshalAs(UnmanagedType.I4)] [In, Out] ref int iLayer);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getGeometryDefineBy([MarshalAs(UnmanagedType.I4)] [In, Out] ref DSObjectTypes.DSGeometryDefineByType pDefineBy);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getPathSelection([MarshalAs(UnmanagedType.U4)] [In, Out] ref uint PathSelectionID);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getGraphTypeSelection([MarshalAs(UnmanagedType.I4)] [In, Out] ref DSObjectTypes.DSResultGraphType eGraphType);

    /// <summary>
    /// The getter and the setter each take their own vtable slot, getter first, at the position
    /// where the property is declared among the methods.
    /// </summary>
    int AdjustedLegendToMinMax
    {
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.I4)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      [param: In]
      [param: MarshalAs(UnmanagedType.I4)]
      set;
    }

    /// <summary>
    /// Despite the name, the position travels by reference with In and Out, so the native side can
    /// also write a value back into the caller's variable.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void SetAdjustedLegendMinMaxPos([MarshalAs(UnmanagedType.R8)] [In, Out] ref double pPos);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void GetAdjustedLegendMinMaxPos([MarshalAs(UnmanagedType.R8)] [In, Out] ref double pPos);

    /// <summary>
    /// The answer arrives as a 32-bit integer rather than a bool, so callers test it against zero
    /// themselves.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void IsAdjustedLegendMinMaxPosSet([MarshalAs(UnmanagedType.I4)] [In, Out] ref int iSet);

    /// <summary>
    /// From here on, most values come as a getter paired with a setter that passes the same type by
    /// value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getAverage([MarshalAs(UnmanagedType.R8)] [In, Out] ref double avg);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setAverage([MarshalAs(UnmanagedType.R8)] [In] double avg);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getFlow([MarshalAs(UnmanagedType.R8)] [In, Out] ref double flow);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setFlow([MarshalAs(UnmanagedType.R8)] [In] double flow);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setActualFrequency([MarshalAs(UnmanagedType.R8)] [In] double _value);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getActualFrequency([MarshalAs(UnmanagedType.R8)] [In, Out] ref double _value);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setActualStability([MarshalAs(UnmanagedType.R8)] [In] double _value);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getActualStability([MarshalAs(UnmanagedType.R8)] [In, Out] ref double _value);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setActualModalDampingRatio([MarshalAs(UnmanagedType.R8)] [In] double _value);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getActualModalDampingRatio([MarshalAs(UnmanagedType.R8)] [In, Out] ref double _value);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setActualLogarithmicDecrement([MarshalAs(UnmanagedType.R8)] [In] double _value);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getActualLogarithmicDecrement([MarshalAs(UnmanagedType.R8)] [In, Out] ref double _value);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setMin([MarshalAs(UnmanagedType.R8)] [In] double min);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getMin([MarshalAs(UnmanagedType.R8)] [In, Out] ref double min);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setMax([MarshalAs(UnmanagedType.R8)] [In] double max);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getMax([MarshalAs(UnmanagedType.R8)] [In, Out] ref double max);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setCrackID([MarshalAs(UnmanagedType.I4)] [In] int crackID);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getCrackID([MarshalAs(UnmanagedType.I4)] [In, Out] ref int crackID);

    /// <summary>
    /// An out parameter sends no starting value, so the caller need not initialize it; the three
    /// isOn methods all report through an integer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void isOnSheetGeometry([MarshalAs(UnmanagedType.I4)] out int pVal);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void isOnLayeredSection([MarshalAs(UnmanagedType.I4)] out int pVal);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void isOnGeneralAxisymmetric([MarshalAs(UnmanagedType.I4)] out int pVal);

    /// <summary>
    /// The flag crosses as a single signed byte and the two strings as BSTR copies made for the
    /// call. The lists travel as interface pointers, and since the method returns void, any output
    /// can only arrive through them.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getObjectDataScoping([MarshalAs(UnmanagedType.I1)] [In] sbyte bAllBodiesIfNoScoping,
                              [MarshalAs(UnmanagedType.BStr)] [In] string bsType,
                              [MarshalAs(UnmanagedType.BStr)] [In] string bsComp,
                              [MarshalAs(UnmanagedType.Interface)] [In] idlDSLibrary.IDSListWrapper pRefList,
                              [MarshalAs(UnmanagedType.Interface)] [In] idlDSLibrary.IDSListWrapper protoRefList);

    /// <summary>
    /// The last argument is a raw pointer passed through unchanged, so the caller is responsible
    /// for the memory it points to and its layout. EditorBrowsable Never hides this member from
    /// IntelliSense but does not stop calls to it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void getPlyData([MarshalAs(UnmanagedType.I1)] [In] sbyte bFillBodyIds,
                    [MarshalAs(UnmanagedType.I4)] [In, Out] ref int pNPlyPieces,
                    [In] IntPtr ppPlyPieces);

    /// <summary>
    /// Like getCalculateTimeHistory, this bool has no MarshalAs and so uses the default
    /// VARIANT_BOOL marshaling.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void isCyclicActive(ref bool pFlag);

    /// <summary>
    /// The cyclic mode and harmonic index are unsigned 32-bit values, each with a getter and a
    /// setter.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getCyclicMode([MarshalAs(UnmanagedType.U4)] [In, Out] ref uint _value);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setCyclicMode([MarshalAs(UnmanagedType.U4)] [In] uint _value);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getCyclicHarmonicIndex([MarshalAs(UnmanagedType.U4)] [In, Out] ref uint _value);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setCyclicHarmonicIndex([MarshalAs(UnmanagedType.U4)] [In] uint _value);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getCyclicPhaseAngle([MarshalAs(UnmanagedType.R8)] [In, Out] ref double phaseAngle);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setCyclicPhaseAngle([MarshalAs(UnmanagedType.R8)] [In] double phaseAngle);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getSolutionCombinationDriver([MarshalAs(UnmanagedType.I4)] [In, Out] ref DSObjectTypes.DSSolutionCombinationDriverStyle pVal);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setSolutionCombinationDriver([MarshalAs(UnmanagedType.I4)] [In] DSObjectTypes.DSSolutionCombinationDriverStyle newVal);

    /// <summary>
    /// This setter is declared far from getLayer, so the two sit in separate vtable slots and must
    /// each stay where they are.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setLayer([MarshalAs(UnmanagedType.I4)] [In] int newVal);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getPliesId([MarshalAs(UnmanagedType.I4)] [In, Out] ref int pVal);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setPliesId([MarshalAs(UnmanagedType.I4)] [In] int newVal);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getSubScopeDefineBy([MarshalAs(UnmanagedType.I4)] [In, Out] ref DSObjectTypes.DSSubScopingDefineByType pVal);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setSubScopeDefineBy([MarshalAs(UnmanagedType.I4)] [In] DSObjectTypes.DSSubScopingDefineByType newVal);

    /// <summary>
    /// The last slot of the interface; as with the other bare bools, the default VARIANT_BOOL
    /// marshaling applies.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getIsOnEulerianVirtual(ref bool pvbIsOnEulerianVirtual);
  }
}
