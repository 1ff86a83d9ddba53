/*
 * Declares managed views of native COM interfaces for a topology model of faces, loops, edges,
 * vertices, shells and bodies, along with enumerators, a geometry evaluator, an evaluator adaptor
 * that takes native pointers, and face and faceted-curve helpers. None of these types holds state
 * of its own; every call goes through the runtime to the native object behind the interface.
 * Because no member sets PreserveSig, a failing HRESULT from any method or getter surfaces as a
 * .NET exception, and the runtime hides success codes from the caller. Callers navigate the model
 * by following returned interfaces, for example from a face to its collections, shells, bodies and
 * surface. The runtime binds each member to a vtable slot by declaration order, so the order of
 * members in every interface must match the native layout.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

/// <summary>
/// Enumerator over topology cells in the standard COM enumerator shape: Next hands out cells from a
/// cursor, Skip and Reset move that cursor, and Clone copies it. Because the interface is
/// IUnknown-based, the runtime binds calls only by vtable slot, so the DispId values below play no
/// part. The four methods must stay in this order after the three IUnknown slots.
/// </summary>
[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.Guid("ff0aefdd-d91d-41c6-9a4b-9070d47a696f")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IABrEnumTopoCells
{
    /// <summary>
    /// piCell receives a single interface pointer, so one cell comes back per call. The runtime
    /// consumes the HRESULT. Under the standard enumerator contract a short fetch returns S_FALSE,
    /// which is a success code, so no exception marks the end. pcFetched is therefore the only end
    /// signal, and a walk stops when it comes back 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(1)]
    void Next([System.Runtime.InteropServices.In()] uint ulNum, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrTopoCell piCell, out uint pcFetched);
    
    /// <summary>
    /// Skip moves the cursor forward by ulNum without returning the skipped cells. Skipping past
    /// the end is a success code under the standard contract, so the caller sees no exception and
    /// the next Next simply fetches nothing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(2)]
    void Skip([System.Runtime.InteropServices.In()] uint ulNum);
    
    /// <summary>
    /// Reset returns the cursor to the start, so the same enumerator can be walked again after Next
    /// has run out, without requesting a new one.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(3)]
    void Reset();
    
    /// <summary>
    /// Clone yields a second enumerator at the current position. A caller can look ahead or walk
    /// twice with it without moving this enumerator's cursor, and the clone is a separate COM
    /// object with its own cursor.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(4)]
    void Clone([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrEnumTopoCells ppiEnumCells);
}

/// <summary>
/// Vertex enumerator with the same shape and rules as the cell enumerator: one vertex per Next, the
/// end detected through pcFetched, and the slot order fixed by declaration because the interface is
/// IUnknown-based.
/// </summary>
[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.Guid("8d21d498-bdad-40d4-81c1-200dbe8a70c5")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IABrEnumVertices
{
    /// <summary>
    /// As with cells, piNext holds one interface pointer. A loop calls Next with ulNum of 1 and
    /// stops when pcFetched comes back 0, because a short fetch does not throw.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(1)]
    void Next([System.Runtime.InteropServices.In()] uint ulNum, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrVertex piNext, out uint pcFetched);
    
    /// <summary>
    /// Skip advances past ulNum vertices without returning them. Running past the end raises no
    /// exception, so a following Next reports 0 fetched.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(2)]
    void Skip([System.Runtime.InteropServices.In()] uint ulNum);
    
    /// <summary>
    /// Reset rewinds to the first vertex, so the enumerator can be walked again from the beginning.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(3)]
    void Reset();
    
    /// <summary>
    /// Clone returns an independent enumerator at the current position. Advancing pEnum leaves this
    /// enumerator's cursor where it was.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(4)]
    void Clone([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrEnumVertices pEnum);
}

/// <summary>
/// Evaluator over parametric geometry. Position maps a two-element st array to a three-element
/// point, and Normal maps it to a three-element vector. Project takes a point, Length takes two
/// scalars, Range fills two corners, Tessellation hands out raw buffers, and MassProp returns one
/// volume. Output arrays are passed to the native side and written in place, so the caller
/// allocates each one with at least its SizeConst length. The interface is IUnknown-based, so
/// DispIds do not matter: Range is still the fifth method slot although its DispId skips 5.
/// </summary>
[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.Guid("04525aab-062f-4068-bff7-af867ab99543")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IABrEvaluator
{
    // 'Position'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(1)]
    void Position([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=2)] double[] st, [System.Runtime.InteropServices.Out(), 
                                                                                                                                                               System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] dPnt);
    
    // 'Normal'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(2)]
    void Normal([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=2)] double[] st, [System.Runtime.InteropServices.Out(), 
                                                                                                                                                                System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] dNormal);
    
    // 'Project'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(3)]
    void Project([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] dPnt, [System.Runtime.InteropServices.In(), 
                                                                                                                                                                  System.Runtime.InteropServices.Out(), 
                                                                                                                                                                  System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=2)] double[] st, 
                 [System.Runtime.InteropServices.Out(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] dSurfPnt);
    
    // 'Length'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(4)]
    void Length([System.Runtime.InteropServices.In()] double s1, [System.Runtime.InteropServices.In()] double s2, out double dLen);
    
    // 'Range'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(6)]
    void Range([System.Runtime.InteropServices.Out(), 
                System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] dBoxMin, 
               [System.Runtime.InteropServices.Out(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] dBoxMax);
    
    // 'Tessellation'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(7)]
    void Tessellation(out int piIndexArraySize, out System.IntPtr piIndexArray, out int piPointsSize, 
                      out System.IntPtr pdPoints, out System.IntPtr pdNormals);
    
    // 'MassProp'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(8)]
    void MassProp(out double dVol);
}

/// <summary>
/// Extends the evaluator with setters that take a data pointer and seven function pointers, one
/// named after each evaluator operation and in the same order. COM interop does not lay out
/// inherited members, so the seven evaluator methods are redeclared with new ahead of the setters.
/// This gives IUnknown slots 0 to 2, Position through MassProp slots 3 to 9, and SetDataPtr through
/// SetMassPropFuncPtr slots 10 to 17. Dropping or reordering a redeclared member would shift every
/// setter onto the wrong native slot.
/// </summary>
[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.Guid("cb407bee-dfe6-4678-b949-94a3ab276ecc")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IABrEvaluatorAdaptor : Melmedex.Common.Interop.MelmedexBRep.IABrEvaluator
{
    
    /// <summary>
    /// Position is redeclared here to hold slot 3. st supplies the two parameters, and dPnt must
    /// have room for the three values the native side writes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(1)]
    new void Position([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=2)] double[] st, [System.Runtime.InteropServices.Out(), 
                                                                                                                                                                   System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] dPnt);
    
    /// <summary>
    /// Normal holds slot 4 and takes the same two-element st as Position. Its three-element dNormal
    /// is filled in place.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(2)]
    new void Normal([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=2)] double[] st, [System.Runtime.InteropServices.Out(), 
                                                                                                                                                                    System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] dNormal);
    
    /// <summary>
    /// st is marked both In and Out: the caller's two values are passed in, and the native side's
    /// values come back in the same array. dSurfPnt is marked Out only, so its prior contents have
    /// no meaning for the call. Project holds slot 5.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(3)]
    new void Project([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] dPnt, 
                     [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=2)] double[] st, [System.Runtime.InteropServices.Out(), 
                                                                                                                                                                                                                                      System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] dSurfPnt);
    
    /// <summary>
    /// Length holds slot 6. s1 and s2 go in by value and dLen comes back through the out parameter,
    /// so there are no arrays to size.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(4)]
    new void Length([System.Runtime.InteropServices.In()] double s1, [System.Runtime.InteropServices.In()] double s2, out double dLen);
    
    /// <summary>
    /// Range sits at slot 7 even though its DispId is 6 and no DispId 5 exists, because only
    /// declaration position counts on this interface. Both corners are written into
    /// caller-allocated arrays of at least three elements.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(6)]
    new void Range([System.Runtime.InteropServices.Out(), 
                    System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] dBoxMin, [System.Runtime.InteropServices.Out(), 
                                                                                                                                                      System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] dBoxMax);
    
    /// <summary>
    /// Tessellation returns raw unmanaged addresses typed as IntPtr, not managed arrays. The caller
    /// reads the data through those addresses, for example with Marshal.Copy, using
    /// piIndexArraySize for piIndexArray and piPointsSize for the point data. pdNormals comes with
    /// no count of its own; only these two sizes are returned. This method holds slot 8.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(7)]
    new void Tessellation(out int piIndexArraySize, out System.IntPtr piIndexArray, out int piPointsSize, 
                          out System.IntPtr pdPoints, out System.IntPtr pdNormals);
    
    /// <summary>
    /// MassProp is the last redeclared member, at slot 9. The setters that follow start at slot 10,
    /// so no member may be inserted between them.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(8)]
    new void MassProp(out double dVol);
    
    /// <summary>
    /// Because the parameter is ref int, the native side receives the address of the caller's int
    /// rather than its value. The variable must stay valid for the call. DispId 1001 plays no part
    /// in binding on this IUnknown interface.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(1001)]
    void SetDataPtr([System.Runtime.InteropServices.In()] ref int dataPtr);
    
    /// <summary>
    /// SetPositionFuncPtr is at slot 11 and is named after Position, the first evaluator method. It
    /// takes the address of the caller's int in the same way as SetDataPtr.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(1002)]
    void SetPositionFuncPtr([System.Runtime.InteropServices.In()] ref int funcPtr);
    
    /// <summary>
    /// SetNormalFuncPtr holds slot 12 and is named after Normal, evaluator slot 4. The setters keep
    /// the evaluator's method order, each one eight slots after its namesake.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(1003)]
    void SetNormalFuncPtr([System.Runtime.InteropServices.In()] ref int funcPtr);
    
    /// <summary>
    /// SetProjectFuncPtr holds slot 13, eight past Project at slot 5. It keeps the pairing by
    /// position.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(1004)]
    void SetProjectFuncPtr([System.Runtime.InteropServices.In()] ref int funcPtr);
    
    /// <summary>
    /// SetLengthFuncPtr holds slot 14, eight past Length at slot 6.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(1005)]
    void SetLengthFuncPtr([System.Runtime.InteropServices.In()] ref int funcPtr);
    
    /// <summary>
    /// SetRangeFuncPtr holds slot 15. It follows the evaluator's declaration order, not its
    /// DispIds, which is why the missing DispId 5 leaves no gap here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(1006)]
    void SetRangeFuncPtr([System.Runtime.InteropServices.In()] ref int funcPtr);
    
    /// <summary>
    /// SetTessellationFuncPtr holds slot 16, eight past Tessellation at slot 8.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(1007)]
    void SetTessellationFuncPtr([System.Runtime.InteropServices.In()] ref int funcPtr);
    
    /// <summary>
    /// SetMassPropFuncPtr holds slot 17, the final slot. A new setter added before it would move it
    /// and every native call that relies on its position.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(1008)]
    void SetMassPropFuncPtr([System.Runtime.InteropServices.In()] ref int funcPtr);
}

/// <summary>
/// A face exposed as a dual interface, so it can be called through its vtable or late-bound through
/// IDispatch by DispId. Its getters lead to loops, edges, vertices, shells, bodies and face uses,
/// and to geometry through Surface, RangeBox, Area and Centroid. The vtable follows declaration
/// order after IDispatch's seven slots, while late-bound callers go by DispId. Neither the position
/// nor the number of any member can change safely, including MomentsOfInertia, which keeps DispId
/// 22 between 41 and 42.
/// </summary>
[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.Guid("df74efd7-bb23-42be-8a72-f0008dfcf610")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IABrFace
{
    // 'get_Id'
    [System.Runtime.InteropServices.DispId(1)]
    uint Id
    {
        // Id returns an unsigned 32-bit value. Like every getter here, it throws on a failing
        // HRESULT rather than returning a default.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        get;
    }
    
    // 'get_Loops'
    [System.Runtime.InteropServices.DispId(2)]
    Melmedex.Common.Interop.MelmedexBRep.IABrLoopColl Loops
    {
        // Loops returns a collection interface rather than a .NET array, so it is walked through
        // that interface's own members.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    // 'get_Edges'
    [System.Runtime.InteropServices.DispId(3)]
    Melmedex.Common.Interop.MelmedexBRep.IABrEdgeColl Edges
    {
        // Edges returns its own collection interface, so edges can be reached directly without
        // going through Loops.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    // 'get_Vertices'
    [System.Runtime.InteropServices.DispId(4)]
    Melmedex.Common.Interop.MelmedexBRep.IABrVertexColl Vertices
    {
        // Vertices returns an IABrVertexColl, the same type that get_HardPoints returns.
        // get_HardPoints is declared as a method with two int arguments because C# cannot express
        // a named property that takes parameters.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    // 'get_Shell'
    [System.Runtime.InteropServices.DispId(5)]
    Melmedex.Common.Interop.MelmedexBRep.IABrShell Shell
    {
        // Shell returns a single IABrShell, while Shells, further down, returns an IABrShellColl.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    // 'get_Body'
    [System.Runtime.InteropServices.DispId(6)]
    Melmedex.Common.Interop.MelmedexBRep.IABrSurfaceBody Body
    {
        // Body returns a single IABrSurfaceBody, while Bodies returns an IABrSurfaceBodyColl.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    // 'get_IsParamReversed'
    [System.Runtime.InteropServices.DispId(7)]
    int IsParamReversed
    {
        // IsParamReversed comes back as a raw int, as does HasTessellation, so callers test the
        // value themselves. Only IsEqual applies bool marshalling, which maps any nonzero native
        // BOOL to true.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        get;
    }
    
    // 'get_SurfaceType'
    [System.Runtime.InteropServices.DispId(8)]
    Melmedex.Common.Interop.MelmedexBRepTypes.eABrSurfaceType SurfaceType
    {
        // The enum crosses the boundary as its underlying integer, so a native value with no
        // matching member still arrives as an unnamed enum value instead of failing.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        get;
    }
    
    // 'get_Surface'
    [System.Runtime.InteropServices.DispId(9)]
    Melmedex.Common.Interop.MelmedexBRep.IABrSurface Surface
    {
        // Surface returns the face's IABrSurface interface; the kind is reported separately by
        // SurfaceType.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    // 'get_RangeBox'
    [System.Runtime.InteropServices.DispId(10)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsBoundingBox RangeBox
    {
        // RangeBox returns an IAnsBoundingBox from the core-objects interop namespace rather than
        // arrays, unlike the evaluator's Range.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    // 'ExportAsBody'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(31)]
    void ExportAsBody([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piExp);
    
    // 'get_Bodies'
    [System.Runtime.InteropServices.DispId(32)]
    Melmedex.Common.Interop.MelmedexBRep.IABrSurfaceBodyColl Bodies
    {
        // Bodies returns a collection. ExportAsBody, just above, accepts any COM object, because
        // its parameter is marshalled as plain IUnknown.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(32)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    // 'get_HardPoints'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(33)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Melmedex.Common.Interop.MelmedexBRep.IABrVertexColl get_HardPoints([System.Runtime.InteropServices.In()] int iType1, [System.Runtime.InteropServices.In()] int iType2);
    
    // 'get_Area'
    [System.Runtime.InteropServices.DispId(34)]
    double Area
    {
        // Area returns a scalar double directly, with no out parameter to handle.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(34)]
        get;
    }
    
    // 'get_Shells'
    [System.Runtime.InteropServices.DispId(35)]
    Melmedex.Common.Interop.MelmedexBRep.IABrShellColl Shells
    {
        // Shells returns the collection counterpart of the single Shell getter.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(35)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    // 'get_FaceUses'
    [System.Runtime.InteropServices.DispId(36)]
    Melmedex.Common.Interop.MelmedexBRep.IABrFaceUseColl FaceUses
    {
        // FaceUses returns an IABrFaceUseColl. Each of its items exposes Face, Shell, Next and
        // IsOpposedToFace.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(36)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    // 'get_Centroid'
    [System.Runtime.InteropServices.DispId(41)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Centroid
    {
        // Centroid returns an IAnsXYZ object, not a three-element array as the evaluator methods
        // use.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(41)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    // 'get_MomentsOfInertia'
    [System.Runtime.InteropServices.DispId(22)]
    object MomentsOfInertia
    {
        // The result is marshalled as IDispatch and typed object, so callers late-bind to it or
        // cast it to a known interface. GetNumberOfFacetNodes below returns a uint.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        get;
    }
    
    // 'HasTessellation'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(42)]
    int HasTessellation();
    
    // 'IsEqual'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(43)]
    bool IsEqual([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexBRep.IABrFace piOther, [System.Runtime.InteropServices.In()] double dTolerance);
    
    // 'GetNumberOfFacetNodes'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(44)]
    uint GetNumberOfFacetNodes();
}

/// <summary>
/// A face collection that can be both filled and read. AddFace adds through the native object,
/// Count and the indexer read it back, and IEnumerable lets foreach walk it. The indexer's DispId 0
/// is DISPID_VALUE, making it the default member for late-bound callers, and GetEnumerator's DispId
/// -4 is DISPID_NEWENUM, which IDispatch clients use to start enumeration.
/// </summary>
[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.Guid("99650014-0abc-4dc1-97f6-6f6c006f30cd")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IABrFaceColl : System.Collections.IEnumerable
{
    
    // 'get_Count'
    [System.Runtime.InteropServices.DispId(1)]
    uint Count
    {
        // Count is unsigned. Subtracting 1 from a Count of 0 wraps to 4294967295 instead of going
        // negative, so a countdown loop written as i >= 0 on a uint never ends.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        get;
    }

    // 'AddFace'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(2)]
    void AddFace([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexBRep.IABrFace piFace);

    // 'get_Item'
    [System.Runtime.InteropServices.DispId(0)]
    Melmedex.Common.Interop.MelmedexBRep.IABrFace this[[System.Runtime.InteropServices.In()] uint lNum]
    {
        // This getter backs the C# indexer, so faces[i] becomes a vtable call with i passed as an
        // unsigned 32-bit value.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    /// <summary>
    /// The native side returns IEnumVARIANT, and EnumeratorToEnumVariantMarshaler wraps it as an
    /// IEnumerator so foreach works. Items arrive as object and are cast to IABrFace by the loop
    /// variable's type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(-4)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4." +
        "0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    System.Collections.IEnumerator GetEnumerator();
}

/// <summary>
/// One use of a face: it exposes the face, a shell, another use through Next, and an int reporting
/// opposition to the face. The interface is dual, so DispIds 1, 2, 3 and 6 serve late binding,
/// while vtable slots follow declaration order.
/// </summary>
[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.Guid("e02827f0-6a13-46da-9cc5-bd44430ac9f2")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IABrFaceUse
{
    // 'get_Face'
    [System.Runtime.InteropServices.DispId(1)]
    Melmedex.Common.Interop.MelmedexBRep.IABrFace Face
    {
        // Face returns the IABrFace this use refers to, the way back from a use to its face.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    // 'get_Shell'
    [System.Runtime.InteropServices.DispId(2)]
    Melmedex.Common.Interop.MelmedexBRep.IABrShell Shell
    {
        // Shell returns the IABrShell associated with this use.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    // 'get_Next'
    [System.Runtime.InteropServices.DispId(3)]
    Melmedex.Common.Interop.MelmedexBRep.IABrFaceUse Next
    {
        // Next returns another IABrFaceUse, so uses can be followed one after another without
        // going through IABrFaceUseColl.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    // 'get_IsOpposedToFace'
    [System.Runtime.InteropServices.DispId(6)]
    int IsOpposedToFace
    {
        // IsOpposedToFace is a raw int with DispId 6. The numbers 4 and 5 are not declared, which
        // does not affect its vtable slot.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        get;
    }
}

/// <summary>
/// A read-only counterpart of IABrFaceColl. It declares no add method, only Count, a default
/// indexer and an enumerator, so a face-use collection can be read but not extended through this
/// interface.
/// </summary>
[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.Guid("5a3d5d31-73a4-4e37-8224-5b101d59247a")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IABrFaceUseColl : System.Collections.IEnumerable
{
    
    // 'get_Count'
    [System.Runtime.InteropServices.DispId(1)]
    uint Count
    {
        // Count is unsigned here too, so comparisons and arithmetic against it should use uint to
        // avoid wraparound at 0.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        get;
    }

    // 'get_Item'
    [System.Runtime.InteropServices.DispId(0)]
    Melmedex.Common.Interop.MelmedexBRep.IABrFaceUse this[[System.Runtime.InteropServices.In()] uint lNum]
    {
        // The indexer takes a uint and, with DispId 0, is the default member for late-bound
        // callers.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
    
    /// <summary>
    /// The same enumerator marshalling as the face collection: foreach receives IABrFaceUse items
    /// as object through the wrapped IEnumVARIANT.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(-4)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4." +
        "0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    System.Collections.IEnumerator GetEnumerator();
}

/// <summary>
/// Face helpers bound only by vtable slot, since this interface is IUnknown-based and declares no
/// DispIds. The centroid method returns a single out double, and the axis search reports success
/// through the int pbPointFound alongside ppdPointOnAxis. GetNeighboringFaces returns a
/// topology-cell collection. Its considerVertices parameter defaults to 1 in C#; the default is
/// written into each calling site, so callers that omit it pass 1 as an ordinary argument.
/// </summary>
[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.Guid("b2a7f7d6-6ce1-4c9f-b06d-5fdec82e4c63")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IABrFaceUtility
{
    // 'CalculateCentroidPointForThisFaceCellBaseOnTesselation'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void CalculateCentroidPointForThisFaceCellBaseOnTesselation(out double pdCentroid);
    
    // 'FindPointOnAxisCloseToCentroidOfThisFaceCell'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void FindPointOnAxisCloseToCentroidOfThisFaceCell(out int pbPointFound, out double ppdPointOnAxis);
    
    // 'GetNeighboringFaces'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void GetNeighboringFaces([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrTopoCellColl faceColl, [System.Runtime.InteropServices.In()] int considerVertices=1);
}

/// <summary>
/// Faceted-curve access in two steps: GetFacetedCurveInfo reports numVertices and numTopoIds, and
/// GetFacetedCurveData takes those counts back as inputs, so Info comes first. Data also returns
/// pNumTopoIds. SetProjectToUnderlyingGeometry and GetProjectToUnderlyingGeometry write and read an
/// int flag on the same object. The interface is IUnknown-based, so the four methods bind by order
/// alone.
/// </summary>
[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.Guid("399109e0-27d1-47c6-8ce2-65103fda1ed7")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IABrFacetedCurve
{
    // 'GetFacetedCurveInfo'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void GetFacetedCurveInfo(out int numVertices, out int numTopoIds);
    
    // 'GetFacetedCurveData'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void GetFacetedCurveData([System.Runtime.InteropServices.In()] int numVertices, [System.Runtime.InteropServices.In()] int numTopoIds, out double pVertices, out double pTangents, out uint pTopoIds, out int pNumTopoIds);
    
    // 'SetProjectToUnderlyingGeometry'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void SetProjectToUnderlyingGeometry([System.Runtime.InteropServices.In()] int bVal);
    
    // 'GetProjectToUnderlyingGeometry'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void GetProjectToUnderlyingGeometry(out int pbVal);
}

/// <summary>
/// Dual-interface view of a faceted curve for both vtable and late-bound callers. It exposes the
/// two counts as unsigned properties and evaluates a point at a scalar parameter.
/// </summary>
[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.Guid("8a05325d-6c24-4bee-8973-22afba6d85e3")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IABrFacetedCurveAuto
{
    // 'get_NumberOfVertices'
    [System.Runtime.InteropServices.DispId(1)]
    uint NumberOfVertices
    {
        // NumberOfVertices returns a uint, while the IUnknown faceted-curve interface reports the
        // same kind of count as an int.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        get;
    }
    
    // 'get_NumberOfTopoIds'
    [System.Runtime.InteropServices.DispId(2)]
    uint NumberOfTopoIds
    {
        // NumberOfTopoIds is likewise unsigned. Evaluate, below, takes one double parameter and
        // returns an IAnsXYZ object rather than filling an array.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        get;
    }
    
    // 'Evaluate'
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(3)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Evaluate([System.Runtime.InteropServices.In()] double dParamVal);
}
