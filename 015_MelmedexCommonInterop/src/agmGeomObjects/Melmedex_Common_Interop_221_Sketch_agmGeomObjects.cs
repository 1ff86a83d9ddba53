/*
 * Declares two COM interfaces through which managed code reaches native sketch-geometry objects.
 * The first reads and writes preference values: tolerances, integer switches, colours, grid, font
 * and facet settings. The second covers a topology object that reports its type, colour and
 * tombstone value, and draws selection and highlight output into a caller-supplied
 * IDSGStream3DItf. Both are ComImport interfaces based on IUnknown, so each call is dispatched
 * through the native object's vtable slot by slot in declaration order. IDSGStream3DItf and
 * DS_Color come from the imported DSGStream namespace.
 */
using Melmedex.Common.Interop.DSGStream;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.agmGeomObjects
{
    /// <summary>
    /// The Guid must equal the native interface ID, or the cast to this interface fails with an
    /// InvalidCastException when QueryInterface returns no interface. InterfaceIsIUnknown means
    /// there is no IDispatch slot, so vtable slots start right after the three IUnknown methods.
    /// </summary>
    [ComImport]
    [Guid("d8f80ebc-be10-4e09-aec0-87cba7bc582f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAGMGE_Preferences
    {
        /// <summary>
        /// The interop layer supplies every method body. Methods are bound by position rather than
        /// name, so reordering, inserting or removing a member shifts every later slot and makes
        /// calls land on the wrong native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsConstraintSelfOn(out int self);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsDynamicSnapOn(out int snap);
        /// <summary>
        /// Both tolerances are [In, Out] ref, so the caller's current values are marshalled in and
        /// may come back overwritten. Initialize them before the call instead of relying on out
        /// semantics.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getConstraintTols([In, Out] ref double tol_lin, [In, Out] ref double tol_ang);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getConstraintLooseTols([In, Out] ref double tol_lin, [In, Out] ref double tol_ang);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getConstraintTightTols([In, Out] ref double tol_lin, [In, Out] ref double tol_ang);
        /// <summary>
        /// The flag is returned through an in/out int, unlike the out int used by
        /// IsConstraintSelfOn and IsDynamicSnapOn, so the caller must pass an assigned variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HaveStream3d([In, Out] ref int have);
        /// <summary>
        /// Takes no argument and returns nothing, so any effect is visible only through the later
        /// fillet radius and chamfer length getters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setRadius_and_Chamfer();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFilletRadius(out double radius);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFilletRadius([In] double radius);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetChamferLength(out double length);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetChamferLength([In] double length);
        /// <summary>
        /// The integer switches here and below have no value range stated in the signatures, so
        /// callers should pass back values read from the matching getter, not invent them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetRectAutoFilletSwitch(out int filletSwitch);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRectAutoFilletSwitch([In] int filletSwitch);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetRect3PtAutoFilletSwitch(out int filletSwitch);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRect3PtAutoFilletSwitch([In] int filletSwitch);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSplineFlexibilitySwitch(out int flexibility);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSplineFlexibilitySwitch([In] int flexibility);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSplineSolveModeSwitch(out int solveMode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSplineSolveModeSwitch([In] int solveMode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetIgnoreAxisSwitch(out int axisSwitch);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetIgnoreAxisSwitch([In] int axisSwitch);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSplitMode(out int mode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSplitMode([In] int mode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSplitSegments(out int segments);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSplitSegments([In] int segments);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDimAnimateCycles(out int cycles);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDimAnimateCycles([In] int cycles);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDimAnimateMinFactor(out double minFactor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDimAnimateMinFactor([In] double minFactor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDimAnimateMaxFactor(out double maxFactor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDimAnimateMaxFactor([In] double maxFactor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPasteScaleFactor(out double scaleFactor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPasteScaleFactor([In] double scaleFactor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPasteAngle(out double angle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPasteAngle([In] double angle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFixEnds(out int endSwitch);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFixEnds([In] int endSwitch);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSymmetryMode(out int endSwitch);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSymmetryMode([In] int endSwitch);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetEqualDistMode(out int distMode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetEqualDistMode([In] int distMode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPolygonSides(out int sides);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPolygonSides([In] int sides);
        /// <summary>
        /// The getter takes the tolerance by ref while its setter takes it by value. Pass an
        /// initialized double, since its prior value crosses into native code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Get3dPointCoincidentTol([In, Out] ref double tol);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set3dPointCoincidentTol([In] double tol);
        /// <summary>
        /// Of the facet-related setters that follow, only setFacetSliderPos has a matching getter,
        /// GetFacetSliderPos.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setModelRollmarkManagement([In] int pos);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setModelFacetSliderPos([In] int pos);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setFacetSliderPos([In] int pos);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFacetSliderPos([In, Out] ref int pos);
        /// <summary>
        /// InitFacetSliderPos and setFacetSliderPos share a signature but occupy separate vtable
        /// slots, so swapping their declaration order would swap which native routine each name
        /// reaches.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitFacetSliderPos([In] int pos);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setModelFacetQuality([In] int modelFacetQuality);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetModelFacetQuality([In, Out] ref int modelFacetQuality);
        /// <summary>
        /// IsApplyToGlobal, IsGridOn and IsSnapToGrid return their state through ref int, each
        /// paired with a setter taking a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsApplyToGlobal([In, Out] ref int gl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void applyToGlobal([In] int gl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsGridOn([In, Out] ref int gl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setGridOnOff([In] int gl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsSnapToGrid([In, Out] ref int gl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSnapToGrid([In] int gl);
        /// <summary>
        /// The transparency getter uses ref while setTransparent, declared later, takes a value.
        /// The setter's position after the grid colour methods fixes its slot, so it must stay
        /// there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetTransparent([In, Out] ref double t);
        /// <summary>
        /// Colours travel as three separate doubles in red, green, blue order rather than as an
        /// array, unlike IAGMGE_Topo.getColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMajorGridColor([In, Out] ref double r, [In, Out] ref double g, [In, Out] ref double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMajorGridColor([In] double r, [In] double g, [In] double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMinorGridColor([In, Out] ref double r, [In, Out] ref double g, [In, Out] ref double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMinorGridColor([In] double r, [In] double g, [In] double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setTransparent([In] double t);
        /// <summary>
        /// Seven values cross in one call: three colour doubles followed by four ints, all [In,
        /// Out]. Argument order must match SetFontData exactly, since values move by position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFontData([In, Out] ref double r, [In, Out] ref double g, [In, Out] ref double b, [In, Out] ref int size, [In, Out] ref int height, [In, Out] ref int achwidth, [In, Out] ref int maxchwidth);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFontData([In] double r, [In] double g, [In] double b, [In] int size, [In] int height, [In] int achwidth, [In] int maxchwidth);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetBackGroundColor([In, Out] ref double r, [In, Out] ref double g, [In, Out] ref double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBackGroundColor([In] double r, [In] double g, [In] double b);
        /// <summary>
        /// From here, several colour getters use out parameters, so unassigned locals are fine.
        /// GetSelectedGeomColor and GetUnderConstrainedColor still use ref and need assigned
        /// variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFullyConstrainedGeomColor(out double r, out double g, out double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFullyConstrainedGeomColor([In] double r, [In] double g, [In] double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDimensionColor(out double r, out double g, out double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDimensionColor([In] double r, [In] double g, [In] double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFixedFrosenGeomColor(out double r, out double g, out double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFixedFrosenGeomColor([In] double r, [In] double g, [In] double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetConstructionLinesColor(out double r, out double g, out double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetConstructionLinesColor([In] double r, [In] double g, [In] double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetGeom3dColor(out double r, out double g, out double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetGeom3dColor([In] double r, [In] double g, [In] double b);
        /// <summary>
        /// An exception to the surrounding out-based getters: the three components are ref and must
        /// be initialized before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSelectedGeomColor([In, Out] ref double r, [In, Out] ref double g, [In, Out] ref double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSelectedGeomColor([In] double r, [In] double g, [In] double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetHilightColor(out double r, out double g, out double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetHilightColor([In] double r, [In] double g, [In] double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetUnderConstrainedColor([In, Out] ref double r, [In, Out] ref double g, [In, Out] ref double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetUnderConstrainedColor([In] double r, [In] double g, [In] double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetOverConstrainedColor(out double r, out double g, out double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetOverConstrainedColor([In] double r, [In] double g, [In] double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetInconsistentGeomColor(out double r, out double g, out double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetInconsistentGeomColor([In] double r, [In] double g, [In] double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetUnknownStatusGeomColor(out double r, out double g, out double b);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetUnknownStatusGeomColor([In] double r, [In] double g, [In] double b);
        /// <summary>
        /// This getter and Get2dIntersectTolIUO have no matching setters in this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetZeroLengthTolIUO(out double t);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Get2dIntersectTolIUO(out double t);
        /// <summary>
        /// The toggles take no argument. To learn the state after a call, query IsConstraintSelfOn
        /// or IsDynamicSnapOn, or use setConstraintSelf and setDynamicSnap to force a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void toggleConstraintSelf();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void toggleDynamicSnap();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetWireDisplayMode(out int disp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetWireDisplayMode([In] int disp);
        /// <summary>
        /// Has no matching getter, unlike SetWireDisplayMode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSketchVisibility([In] int disp);
        /// <summary>
        /// Explicit setter for the same flag toggleConstraintSelf flips, taking an int where the
        /// toggle takes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setConstraintSelf([In] int flag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setDynamicSnap([In] int flag);
    }

    /// <summary>
    /// A separate IID and IUnknown base, so this interface is obtained by its own QueryInterface,
    /// independent of IAGMGE_Preferences.
    /// </summary>
    [ComImport]
    [Guid("0450ea36-e36c-49e8-8603-7395f1eda4be")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAGMGE_Topo
    {
        /// <summary>
        /// The topology kind comes back as an enum declared in agmTypes, marshalled as its
        /// underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTopoType(out agmTypes.ansTopoType objType);
        /// <summary>
        /// The caller allocates the array, and the native side writes into it. SizeConst declares
        /// three doubles, so pass an array of at least that length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getColor(
                [MarshalAs(UnmanagedType.LPArray, SizeConst = 3), Out]
                double[] color);
        /// <summary>
        /// Takes a three-element array, the same shape getColor fills, so a value read with
        /// getColor can be passed straight back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setColor([MarshalAs(UnmanagedType.LPArray, SizeConst = 3), In]  double[] color);
        /// <summary>
        /// Each drawing and selection call receives the 3D stream as a COM interface argument. The
        /// caller supplies a live stream on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void select([MarshalAs(UnmanagedType.Interface), In] IDSGStream3DItf pStream3d);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void postSelect([MarshalAs(UnmanagedType.Interface), In] IDSGStream3DItf pStream3d);
        /// <summary>
        /// selectVertex and displaySelectVertex take fVertex, while postselectVertex and
        /// highlightAsVertex take index. The signatures alone do not show whether these are the
        /// same kind of value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void selectVertex([MarshalAs(UnmanagedType.Interface), In] IDSGStream3DItf pStream3d, [In] int fVertex);
        /// <summary>
        /// The casing differs from postSelect, but only slot position matters for the call, so the
        /// name can be changed without breaking binding while the order cannot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void postselectVertex([MarshalAs(UnmanagedType.Interface), In] IDSGStream3DItf pStream3d, [In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void highlight([MarshalAs(UnmanagedType.Interface), In] IDSGStream3DItf pStream3d);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void highlightAsVertex([MarshalAs(UnmanagedType.Interface), In] IDSGStream3DItf pStream3d, [In] int index);
        /// <summary>
        /// Both display methods take a drawStyle enum from agmTypes after the stream, and the
        /// vertex variant places the vertex argument between them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void displaySelect([MarshalAs(UnmanagedType.Interface), In] IDSGStream3DItf pStream3d, [In] agmTypes.drawStyle dstyle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void displaySelectVertex([MarshalAs(UnmanagedType.Interface), In] IDSGStream3DItf pStream3d, [In] int fVertex, [In] agmTypes.drawStyle dstyle);
        /// <summary>
        /// Reports the value through an out int, so no initial value is needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetTombstoneValue(out int tomb);
        /// <summary>
        /// DS_Color is passed by value as declared in DSGStream, so its managed layout must match
        /// the native structure field for field.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPostSelectionColor([In] DS_Color clr);
        /// <summary>
        /// The only member with a non-void return. Under default HRESULT handling the native
        /// method's final out parameter becomes this return value, and a failing HRESULT surfaces
        /// as an exception instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        DS_Color GetPostSelectionColor();
    }
}
