/*
 * Declares managed views of native COM interfaces for geometric and topological entities (lines,
 * loops, oriented cells, orphan geometry, planes, shells, spheres) and typed collections of loops,
 * oriented cells and shells. Each interface is ComImport, so no managed code implements it. The
 * runtime finds it on a native object by its Guid and binds each member to a vtable slot fixed by
 * declaration order. Dual interfaces also answer late-bound calls by DispId, while IABrPlane and
 * IABrSphere are IUnknown-only. Navigation runs through properties, such as shell to faces or loop
 * to face and edges, while the orphan geometry store hands out uint ids that its other members
 * take back.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    /// <summary>
    /// The Guid must equal the native interface's IID, because casting a COM object to this type
    /// performs a QueryInterface for it; a mismatch fails with InvalidCastException.
    /// InterfaceIsDual means the vtable starts with the IUnknown and IDispatch methods, and the
    /// three getters below take the following slots in declaration order, so reordering them would
    /// call the wrong native function.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("95e67011-3452-4d27-9fca-31a1f02aef2d")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IABrLineAuto
    {

        /// <summary>
        /// Direction, StartPoint and EndPoint each come back as IAnsXYZ interface pointers rather
        /// than raw coordinate arrays, so late-bound clients can read them as well.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Direction
        {
            // InternalCall marks the accessor as having no managed body, so the call goes straight
            // to the native vtable slot. Because PreserveSig is not set, a failing HRESULT
            // surfaces as a COMException and the native out-value becomes the return value.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        [System.Runtime.InteropServices.DispId(2)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ StartPoint
        {
            // The DispId on the accessor repeats the one on the property so that late-bound and
            // early-bound calls name the same member; keep the two equal when editing.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// New members belong after EndPoint, not between existing ones, so the slots that DispIds
        /// 1 to 3 occupy stay where the native object expects them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ EndPoint
        {
            // UnmanagedType.Interface makes the marshaler wrap the returned pointer in a runtime
            // callable wrapper typed as IAnsXYZ; a null native pointer comes back as null.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Exposes one loop's edges in three forms (EdgeUses, Edges, OrientedEdges), along with Face,
    /// IsOuterLoop, Classification and DegenVertex, plus the single method ReOrderEdgesInLoop.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("0bb8d018-9445-4a1b-9862-a8c0b73be6cd")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IABrLoop
    {

        /// <summary>
        /// Each read of this property is a separate call into native code, so cache the returned
        /// IABrEdgeUseColl in a local when iterating it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        Melmedex.Common.Interop.MelmedexBRep.IABrEdgeUseColl EdgeUses
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Edges and EdgeUses have distinct collection types, IABrEdgeColl and IABrEdgeUseColl, so
        /// their elements cannot be swapped for one another at the type level.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        Melmedex.Common.Interop.MelmedexBRep.IABrEdgeColl Edges
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Face links the loop to an IABrFace, the reverse direction of the shell-to-faces
        /// navigation in IABrShell.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        Melmedex.Common.Interop.MelmedexBRep.IABrFace Face
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// IsOuterLoop is typed int, not bool, and no boolean marshaling is applied, so callers
        /// test it against zero.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        int IsOuterLoop
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            get;
        }

        /// <summary>
        /// The enum crosses as its underlying integer with no validation, so a native value that
        /// has no named eABrFrameClass member still arrives unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        Melmedex.Common.Interop.MelmedexBRepTypes.eABrFrameClass Classification
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            get;
        }

        /// <summary>
        /// A null native pointer maps to null here, so check the result before using it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        Melmedex.Common.Interop.MelmedexBRep.IABrVertex DegenVertex
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Each element is an IABrOrientedCell that pairs a Cell typed only as object with a uint
        /// Sense, so callers must cast Cell to the interface they expect.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        Melmedex.Common.Interop.MelmedexBRep.IABrOrientedCellColl OrientedEdges
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The result is a raw System.IntPtr with no MarshalAs applied, so it arrives unconverted
        /// and callers must interpret it themselves.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        System.IntPtr ReOrderEdgesInLoop();
    }

    /// <summary>
    /// Inherits IEnumerable so foreach works; Count, the indexer and GetEnumerator map to the
    /// native collection's DispIds 1, 0 and -4.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("17f7e7c5-d9d2-4cce-89ca-4bdbc3ab4ce9")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IABrLoopColl : System.Collections.IEnumerable
    {

        /// <summary>
        /// Count is unsigned, so a countdown written as Count - 1 on an empty collection wraps to
        /// uint.MaxValue instead of -1.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        uint Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
        }

        /// <summary>
        /// DispId 0 is DISPID_VALUE, which makes this the default member for late-bound clients.
        /// The uint index cannot be negative, and the native implementation decides the valid
        /// range, so check indexes against Count.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        Melmedex.Common.Interop.MelmedexBRep.IABrLoop this[[System.Runtime.InteropServices.In()] uint lNum]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The native side returns an IEnumVARIANT, and
        /// EnumeratorToEnumVariantMarshaler wraps it as a System.Collections.IEnumerator, which is
        /// what lets foreach walk the loops. The new modifier hides IEnumerable.GetEnumerator,
        /// which has the same signature, so that this declaration, with its marshaling, is the one
        /// bound to the vtable slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Pairs a cell with a Sense value. It is the only interface here with setters, so callers can
    /// fill one in and pass it to IABrOrientedCellColl.AddCell.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("2ec24faf-e7f9-4100-81a5-f17fef07449e")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IABrOrientedCell
    {

        /// <summary>
        /// Marshaled as IDispatch, so any automation object can be stored here. The getter returns
        /// an object that callers cast to the interface they need; the cast fails with
        /// InvalidCastException if the native object does not support that interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        object Cell
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            // The In attribute marks the value as input only, so nothing is copied back to the
            // caller after the set.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Sense is a plain uint with no enum naming its values, so the marshaler passes any value
        /// through unchecked in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        uint Sense
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }

    /// <summary>
    /// Has the same Count, indexer and enumerator shape as IABrLoopColl, plus AddCell, which makes
    /// it the only collection type here with a member that changes its contents.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("7d5f9fd5-e751-46d3-9a13-b0ecf63a90a0")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IABrOrientedCellColl : System.Collections.IEnumerable
    {

        [System.Runtime.InteropServices.DispId(1)]
        uint Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
        }

        /// <summary>
        /// The indexer returns IABrOrientedCell directly, so items need no cast, although the Cell
        /// inside each item still does.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        Melmedex.Common.Interop.MelmedexBRep.IABrOrientedCell this[[System.Runtime.InteropServices.In()] uint lNum]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Through this custom marshaler, foreach yields each item as object, so cast it to
        /// IABrOrientedCell; the indexer avoids that cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// AddCell passes the cell as an interface pointer, and any rejection by the native side
        /// comes back as a COMException. The gap between DispId 0 and 11 affects only late binding;
        /// the vtable slot still follows declaration order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        void AddCell([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexBRep.IABrOrientedCell piCell);
    }

    /// <summary>
    /// Manages points, curves and surfaces by uint id. Create methods return a new id, Get methods
    /// turn an id into an interface, ReCreate methods redefine the geometry behind an existing id,
    /// Copy methods return an id for a duplicate, and the Orphan…Ids methods list ids.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("bb56e8e6-c7a4-4484-a686-4977db2ad4b2")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IABrOrphanGeometry
    {

        /// <summary>
        /// EditorBrowsableState.Never hides Load from IntelliSense in other assemblies but leaves
        /// it callable. It still occupies a vtable slot, so deleting it from the declaration would
        /// shift every later member onto the wrong native function.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Load();

        /// <summary>
        /// Like Load, Save takes no argument, so the native object alone decides what is read or
        /// written.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Save();

        /// <summary>
        /// Clear takes no id, unlike DeleteOrphanGeometry and ClearGeometricData, which each act on
        /// a single id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();

        /// <summary>
        /// The point's values arrive in one IAnsDoubleColl. The returned uint is the handle that
        /// GetPoint, ReCreatePoint and CopyPoint take back.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint CreatePoint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDoubles);

        /// <summary>
        /// Besides the cType tag, the curve definition travels as two interface pointers, pInts and
        /// pDoubles, which are handed to native code as they are; this declaration imposes no
        /// layout or length on them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint CreateCurve([System.Runtime.InteropServices.In()] Melmedex.Common.Interop.MelmedexBRepTypes.eABrCurveType cType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pInts, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDoubles);

        /// <summary>
        /// Mirrors CreateCurve with eABrSurfaceType. Curve, surface and point ids are all plain
        /// uint, so nothing at the type level stops a curve id from being passed to GetSurface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint CreateSurface([System.Runtime.InteropServices.In()] Melmedex.Common.Interop.MelmedexBRepTypes.eABrSurfaceType sType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pInts, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDoubles);

        /// <summary>
        /// Returns the point as IAnsXYZ, the same type that IABrLineAuto, IABrPlaneAuto and
        /// IABrSphereAuto use for coordinates.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ GetPoint([System.Runtime.InteropServices.In()] uint pointId);

        /// <summary>
        /// Accepts ids produced by CreateCurve or CopyCurve and returns the geometry as an
        /// IABrCurve wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.MelmedexBRep.IABrCurve GetCurve([System.Runtime.InteropServices.In()] uint curveId);

        /// <summary>
        /// Surface counterpart of GetCurve, taking ids from CreateSurface or CopySurface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.MelmedexBRep.IABrSurface GetSurface([System.Runtime.InteropServices.In()] uint surfaceId);

        /// <summary>
        /// Takes the same cType, pInts and pDoubles as CreateCurve, plus an existing curveId, and
        /// returns no new id, so the id passed in stays the handle for the redefined curve.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReCreateCurve([System.Runtime.InteropServices.In()] uint curveId, [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.MelmedexBRepTypes.eABrCurveType cType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pInts, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDoubles);

        /// <summary>
        /// Surface counterpart of ReCreateCurve; ReCreateSurface2 takes the same arguments and adds
        /// an error out parameter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReCreateSurface([System.Runtime.InteropServices.In()] uint surfaceId, [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.MelmedexBRepTypes.eABrSurfaceType sType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pInts, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDoubles);

        /// <summary>
        /// Points take only a double collection, with no type tag or int collection, unlike curves
        /// and surfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReCreatePoint([System.Runtime.InteropServices.In()] uint pointId, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDoubles);

        /// <summary>
        /// Returns the ids as an IAnsUINTColl; the next three methods return separate lists for
        /// points, curves and surfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl OrphanGeometryIds();

        [System.Runtime.InteropServices.DispId(31)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl OrphanPointIds();

        [System.Runtime.InteropServices.DispId(32)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl OrphanCurveIds();

        /// <summary>
        /// Each list comes back from a single native call, so read it into a local rather than
        /// calling again for every element.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl OrphanSurfaceIds();

        /// <summary>
        /// Returns a signed int per id. Nothing in this declaration maps its values to points,
        /// curves or surfaces, so use OrphanGeometryType when a typed answer is needed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(41)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int OrphanGeometryDimension([System.Runtime.InteropServices.In()] uint geomId);

        /// <summary>
        /// The kind comes back as eABrTopoType, passed as its underlying integer without
        /// validation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(42)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType OrphanGeometryType([System.Runtime.InteropServices.In()] uint geomId);

        /// <summary>
        /// primitiveId is the same kind of uint that the Create and Copy methods return.
        /// </summary>
        [System.Runtime.InteropServices.DispId(43)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DeleteOrphanGeometry([System.Runtime.InteropServices.In()] uint primitiveId);

        [System.Runtime.InteropServices.DispId(44)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearGeometricData([System.Runtime.InteropServices.In()] uint geomId);

        /// <summary>
        /// Adds an out eABrGeometryCreationError to ReCreateSurface's arguments. Optional and
        /// DefaultParameterValue, set to kABrGeometry_NoError, describe the parameter to COM and
        /// late-bound callers, but C# callers must still pass an out variable. Because PreserveSig
        /// is off, a failing HRESULT still throws COMException, so the out value is read only after
        /// a call that returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(46)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReCreateSurface2([System.Runtime.InteropServices.In()] uint surfaceId, [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.MelmedexBRepTypes.eABrSurfaceType sType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pInts, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDoubles, [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(Melmedex.Common.Interop.MelmedexBRepTypes.eABrGeometryCreationError.kABrGeometry_NoError)] out Melmedex.Common.Interop.MelmedexBRepTypes.eABrGeometryCreationError eABrError);

        /// <summary>
        /// Returns a uint by the same pattern as CreatePoint, so the result is used like any point
        /// id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(51)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint CopyPoint([System.Runtime.InteropServices.In()] uint sourcePrimitiveId);

        [System.Runtime.InteropServices.DispId(52)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint CopyCurve([System.Runtime.InteropServices.In()] uint sourcePrimitiveId);

        /// <summary>
        /// CopyCurve and CopySurface follow the same source-id-in, new-id-out pattern for their
        /// geometry kinds.
        /// </summary>
        [System.Runtime.InteropServices.DispId(53)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint CopySurface([System.Runtime.InteropServices.In()] uint sourcePrimitiveId);
    }

    /// <summary>
    /// InterfaceIsIUnknown means there is no IDispatch: the vtable holds IUnknown's three methods
    /// followed by GetPlaneData and GetPlaneData2, in that order. The members carry no DispIds, so
    /// late-bound clients cannot reach them; IABrPlaneAuto is the dual interface with Root and
    /// Normal.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("bc80f0d6-3ca2-4d9b-97ab-fa3dd87a09d4")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrPlane
    {

        /// <summary>
        /// Fills two caller-allocated arrays. SizeConst = 3 tells the marshaler that each holds
        /// three doubles, so pass non-null arrays of length 3. Because double is blittable, the
        /// arrays are pinned and native code writes into them directly. For example, with root =
        /// new double[3] and normal = new double[3], root[0..2] and normal[0..2] hold the results
        /// after the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetPlaneData([System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] pRootPoint, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] pNormalVector);

        /// <summary>
        /// Same pattern with four arrays of three doubles: an origin and the X, Y and Z axes, each
        /// allocated by the caller as new double[3].
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetPlaneData2([System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] pOrigin, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] XAxis, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] YAxis, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] ZAxis);
    }

    /// <summary>
    /// Dual interface, so unlike IABrPlane its members are reachable both through the vtable and by
    /// DispId.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("7b9f39b8-e18b-4348-85a7-8ee648a60ddc")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IABrPlaneAuto
    {

        /// <summary>
        /// Root and Normal return IAnsXYZ objects, so the caller allocates no arrays, at the cost
        /// of one COM call per property read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Root
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        [System.Runtime.InteropServices.DispId(2)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Normal
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// A shell links down to faces, edges and oriented faces and up to its IABrSurfaceBody, and it
    /// reports IsClosed, IsVoid and Volume.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("d923dd57-92fe-4173-9dc5-a528f84cd998")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IABrShell
    {

        [System.Runtime.InteropServices.DispId(1)]
        Melmedex.Common.Interop.MelmedexBRep.IABrFaceColl Faces
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        [System.Runtime.InteropServices.DispId(2)]
        Melmedex.Common.Interop.MelmedexBRep.IABrEdgeColl Edges
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Body returns the IABrSurfaceBody wrapper; a null native pointer becomes null.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        Melmedex.Common.Interop.MelmedexBRep.IABrSurfaceBody Body
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Follows the same int-for-flag convention as IABrLoop.IsOuterLoop, so test it for
        /// nonzero; IsVoid below works the same way.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        int IsClosed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            get;
        }

        [System.Runtime.InteropServices.DispId(5)]
        int IsVoid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            get;
        }

        /// <summary>
        /// Volume is returned as a plain double through the vtable on every read; nothing on the
        /// managed side caches it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        double Volume
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            get;
        }

        /// <summary>
        /// Use returns an IABrFaceUse, a different type from the IABrOrientedCell entries in
        /// OrientedFaces.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        Melmedex.Common.Interop.MelmedexBRep.IABrFaceUse Use
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// OrientedFaces shares the IABrOrientedCellColl type with IABrLoop.OrientedEdges, so the
        /// collection type alone does not tell faces from edges; the property it came from does.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        Melmedex.Common.Interop.MelmedexBRep.IABrOrientedCellColl OrientedFaces
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Same shape as IABrLoopColl, with IABrShell items, and it has no mutating member.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("2eba5d93-f7e8-47a4-8afe-224d0e266bb3")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IABrShellColl : System.Collections.IEnumerable
    {

        [System.Runtime.InteropServices.DispId(1)]
        uint Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
        }

        /// <summary>
        /// The uint index works as in IABrLoopColl: DispId 0 makes it the default member, and Count
        /// bounds the valid indexes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        Melmedex.Common.Interop.MelmedexBRep.IABrShell this[[System.Runtime.InteropServices.In()] uint lNum]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// IUnknown-only like IABrPlane, with GetSphereData as its single slot after IUnknown's
    /// methods.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("ab6c00f3-93e8-4155-a577-72cd42762e84")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrSphere
    {

        /// <summary>
        /// pCenterPoint must be a caller-allocated double[3], and pRadius is a plain out double
        /// written by native code. For example, after sphere.GetSphereData(c, out r) with c = new
        /// double[3], c[0..2] holds the center and r holds the radius.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetSphereData([System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] pCenterPoint, out double pRadius);
    }

    /// <summary>
    /// Dual counterpart of IABrSphere, exposing Center as an IAnsXYZ object and Radius as a double.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("2fe5b7a2-1fd7-4f93-af85-3ae6b2c05937")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IABrSphereAuto
    {

        [System.Runtime.InteropServices.DispId(1)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Center
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Radius is read through its own COM call, separate from Center, so the two come from two
        /// round trips rather than one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        double Radius
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
        }
    }
}
