/*
 * Declares the managed side of a command-line translator: a long list of extern entry points into
 * native code, plus managed helpers for mapping results, sizing and allocating strings, starting
 * and tearing down the module, and resolving assemblies. main attaches ResolveAssembly to assembly
 * resolution and then passes the arguments to ProcessCommandLine, and native conversion calls
 * report back through result records that ConvertInteropResult turns into translator exit codes.
 * Module startup goes through Initialize, which increments a shared module count before
 * InitializeCore and undoes it through Cleanup if that throws, while DomainUnload performs the
 * matching teardown once per domain. A GC handle kept in a native-layout slot holds the message
 * reported if loading fails, and a reference-counted lock object is created on the first
 * AddLockRef and destroyed when the count returns to zero. TRACE is defined so that the
 * Trace.WriteLine diagnostics in ResolveAssembly are compiled in.
 */
#define TRACE

internal partial class Module1 {
    /// <summary>
    /// DomainUnload sets this to 1 with Interlocked.Exchange so its teardown runs at most once.
    /// FixedAddressValueType keeps this static and the ones below at a single address for the app
    /// domain's lifetime, so a pointer to one stays valid while the domain is alive.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]

    internal static int domainUnloaded;

    /// <summary>
    /// Progress marker of type b.Progress; ResetNativeProgress returns it to NotStarted.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]

    internal static b.Progress nativeProgress;

    /// <summary>
    /// Progress marker for per-domain work; ResetPerAppDomainProgress returns it to NotStarted.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]

    internal static b.Progress perAppDomainProgress;

    /// <summary>
    /// DomainUnload does nothing while this is 0, so teardown only happens once something has set
    /// it nonzero; ResetModuleInitialized clears it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]

    internal static int moduleInitialized;

    /// <summary>
    /// Per-process flag; ResetInitializedPerProcess returns it to false.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]

    internal static bool initializedPerProcess;

    /// <summary>
    /// Progress marker; ResetVtablesProgress returns it to NotStarted.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]

    internal static b.Progress vtablesProgress;

    /// <summary>
    /// Progress marker for per-process work; ResetPerProcessProgress returns it to NotStarted.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]

    internal static b.Progress perProcessProgress;

    /// <summary>
    /// Raw GCHandle value for the shared lock object, or null when no lock has been set.
    /// GetLockHandle turns it back into a GCHandle, and InitializeLock clears it before SetLock
    /// runs.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]

    internal static unsafe void* lockHandle;

    /// <summary>
    /// Counts AddLockRef calls not yet balanced by ReleaseLockRef; ReleaseLockRef calls DestroyLock
    /// when it brings the count to exactly 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]

    internal static int lockRefCount;

    /// <summary>
    /// Every extern below is marked MethodImplOptions.Unmanaged, so its body lives in native code,
    /// and SuppressUnmanagedCodeSecurity skips the security stack walk on each call. Arguments are
    /// raw pointers passed through as they are; only the parameters and returns that carry
    /// MarshalAs are converted.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe spa_unlock_state GetUnlockState(spa_unlock_result* p0);

    /// <summary>
    /// Takes the same result pointer type that GetUnlockState reads.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyUnlockResult(spa_unlock_result* p0);

    /// <summary>
    /// Takes result storage and a narrow, null-terminated byte string and returns a pointer of the
    /// result type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe spa_unlock_result* spa_unlock_products(spa_unlock_result* p0, sbyte* p1);

    /// <summary>
    /// Receives a byte size together with the pointer. PreserveSig keeps the native signature
    /// exactly as declared, with no return-value rewriting.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]

    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteArraySized(void* p0, ulong p1);

    /// <summary>
    /// ConvertInteropResult reads this integer to choose an exit code.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetResultCode(SPAIResult* p0);

    /// <summary>
    /// Returns a pointer to narrow characters owned by the native side; the caller receives only
    /// the address.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetResultMessage(SPAIResult* p0);

    /// <summary>
    /// Reads from a locale record laid out as NativeLayouts._Locinfo and writes into caller storage
    /// passed as the second argument, which it also returns.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _Cvtvec* GetCvtvec(NativeLayouts._Locinfo* p0, _Cvtvec* p1);

    /// <summary>
    /// Returns a pointer to 16-bit characters taken from the same locale record.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ushort* GetWideDays(NativeLayouts._Locinfo* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ushort* GetWideMonths(NativeLayouts._Locinfo* p0);

    /// <summary>
    /// Takes a narrow string pointer to release.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeNarrowString(sbyte* p0);

    /// <summary>
    /// Returns the node's identifier as a plain int, with no success flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetNodeId(SPAIopVisuNode* p0);

    /// <summary>
    /// Getters that return SPAIopWString* take caller-provided string storage as the second
    /// argument and return that same pointer, so the caller decides where the string lives.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopWString* GetPmiName(SPAIopVisuPMI* p0, SPAIopWString* p1);

    /// <summary>
    /// Two-argument form that builds a string in the first argument from the second; the
    /// one-argument overload further down builds an empty string.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopWString* ConstructWString(SPAIopWString* p0, SPAIopWString* p1);

    /// <summary>
    /// Getters marked MarshalAs U1 return a one-byte native bool and write their value through the
    /// trailing pointer argument or arguments.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetFontPitch(SPAIopVisuFont* p0, SPAIopVisuFontPitch* p1);

    /// <summary>
    /// Array getters return an int and set the caller's pointer through the double pointer, so the
    /// caller reads the array directly from the native side.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetPointsIndices(SPAIopVisuPoints* p0, int** p1);

    /// <summary>
    /// Same shape as the index getter, but the array is floats, read through the returned pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetPointsCoordinates(SPAIopVisuPoints* p0, float** p1);

    /// <summary>
    /// Alpha getters fill a single ushort through one pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetPointsAlpha(SPAIopVisuPoints* p0, ushort* p1);

    /// <summary>
    /// Color getters fill three ushort channels through three separate pointers, in the order
    /// given.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetPointsColor(SPAIopVisuPoints* p0, ushort* p1, ushort* p2, ushort* p3);

    /// <summary>
    /// Takes the element pointer that CurrentPoints builds.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyPoints(SPAIopVisuPoints* p0);

    /// <summary>
    /// Builds the element at the iterator's position into the second argument and returns that
    /// pointer, the same storage convention the other Current methods use.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuPoints* CurrentPoints(SPAIopVisuPointsIter* p0, SPAIopVisuPoints* p1);

    /// <summary>
    /// Like the other index getters, but also writes a line type through its third argument.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetEdgeIndices(SPAIopVisuEdge* p0, int** p1, SPAIopVisuLineType* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetEdgeCoordinates(SPAIopVisuEdge* p0, float** p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetEdgeAlpha(SPAIopVisuEdge* p0, ushort* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetEdgeColor(SPAIopVisuEdge* p0, ushort* p1, ushort* p2, ushort* p3);

    /// <summary>
    /// Writes the edge identifier into caller-provided string storage and reports success as a
    /// one-byte bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetEdgeId(SPAIopVisuEdge* p0, SPAIopWString* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyEdge(SPAIopVisuEdge* p0);

    /// <summary>
    /// Builds the current edge into the caller's storage and returns it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuEdge* CurrentEdge(SPAIopVisuEdgeIter* p0, SPAIopVisuEdge* p1);

    /// <summary>
    /// Fills caller string storage and also writes three floats through separate pointers,
    /// returning the string pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopWString* GetTextString(SPAIopVisuText* p0, SPAIopWString* p1, float* p2, float* p3, float* p4);

    /// <summary>
    /// Writes into caller-provided font storage, which ConstructFont can prepare beforehand.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetTextFont(SPAIopVisuText* p0, SPAIopVisuFont* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetTextAlpha(SPAIopVisuText* p0, ushort* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetTextColor(SPAIopVisuText* p0, ushort* p1, ushort* p2, ushort* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyText(SPAIopVisuText* p0);

    /// <summary>
    /// Builds the current text element into the second argument.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuText* CurrentText(SPAIopVisuTextIter* p0, SPAIopVisuText* p1);

    /// <summary>
    /// Iterator advance calls return an int rather than a bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TextIterNext(SPAIopVisuTextIter* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyTextIter(SPAIopVisuTextIter* p0);

    /// <summary>
    /// Builds an iterator over the PMI's texts into the caller's storage and returns it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuTextIter* GetPmiTexts(SPAIopVisuPMI* p0, SPAIopVisuTextIter* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuEdgeIter* GetPmiEdges(SPAIopVisuPMI* p0, SPAIopVisuEdgeIter* p1);

    /// <summary>
    /// Writes the PMI identifier into caller string storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetPmiId(SPAIopVisuPMI* p0, SPAIopWString* p1);

    /// <summary>
    /// Advances a points iterator; the int return follows the other Next calls.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PointsIterNext(SPAIopVisuPointsIter* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyPointsIter(SPAIopVisuPointsIter* p0);

    /// <summary>
    /// Builds an iterator over a point set's points into caller storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuPointsIter* GetPointSetPoints(SPAIopVisuPointSet* p0, SPAIopVisuPointsIter* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetPointSetId(SPAIopVisuPointSet* p0, SPAIopWString* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetPointSetName(SPAIopVisuPointSet* p0, SPAIopWString* p1);

    /// <summary>
    /// Wires expose their edges through the same edge iterator type that PMIs and meshes use.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuEdgeIter* GetWireEdges(SPAIopVisuWire* p0, SPAIopVisuEdgeIter* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetWireId(SPAIopVisuWire* p0, SPAIopWString* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetWireName(SPAIopVisuWire* p0, SPAIopWString* p1);

    /// <summary>
    /// Polygon index arrays use the same count-plus-double-pointer shape as points and edges.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetPolygonIndices(SPAIopVisuPolygon* p0, int** p1);

    /// <summary>
    /// Writes the polygon type enum through the pointer and returns a one-byte success flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetPolygonType(SPAIopVisuPolygon* p0, SPAIopVisuPolygonType* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyPolygon(SPAIopVisuPolygon* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuPolygon* CurrentPolygon(SPAIopVisuPolygonIter* p0, SPAIopVisuPolygon* p1);

    /// <summary>
    /// Polygon and view iterators have a validity check besides Next.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool PolygonIterIsValid(SPAIopVisuPolygonIter* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PolygonIterNext(SPAIopVisuPolygonIter* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyPolygonIter(SPAIopVisuPolygonIter* p0);

    /// <summary>
    /// Faces expose polygons through a dedicated polygon iterator.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuPolygonIter* GetFacePolygons(SPAIopVisuFace* p0, SPAIopVisuPolygonIter* p1);

    /// <summary>
    /// Face coordinates and normals are float arrays returned through the double pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFaceCoordinates(SPAIopVisuFace* p0, float** p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFaceNormals(SPAIopVisuFace* p0, float** p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetFaceAlpha(SPAIopVisuFace* p0, ushort* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetFaceColor(SPAIopVisuFace* p0, ushort* p1, ushort* p2, ushort* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetFaceId(SPAIopVisuFace* p0, SPAIopWString* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetFaceName(SPAIopVisuFace* p0, SPAIopWString* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyFace(SPAIopVisuFace* p0);

    /// <summary>
    /// Builds the current face into caller storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuFace* CurrentFace(SPAIopVisuFaceIter* p0, SPAIopVisuFace* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int EdgeIterNext(SPAIopVisuEdgeIter* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int FaceIterNext(SPAIopVisuFaceIter* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyEdgeIter(SPAIopVisuEdgeIter* p0);

    /// <summary>
    /// Meshes expose both an edge iterator and a face iterator.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuEdgeIter* GetMeshEdges(SPAIopVisuMesh* p0, SPAIopVisuEdgeIter* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyFaceIter(SPAIopVisuFaceIter* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuFaceIter* GetMeshFaces(SPAIopVisuMesh* p0, SPAIopVisuFaceIter* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetMeshId(SPAIopVisuMesh* p0, SPAIopWString* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetMeshName(SPAIopVisuMesh* p0, SPAIopWString* p1);

    /// <summary>
    /// Writes the size as a float through the pointer and returns a one-byte success flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetFontSize(SPAIopVisuFont* p0, float* p1);

    /// <summary>
    /// Writes the font name into caller string storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopWString* GetFontName(SPAIopVisuFont* p0, SPAIopWString* p1);

    /// <summary>
    /// Fills caller font storage from the attributes and returns a one-byte success flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetAttributesFont(SPAIopVisuAttributes* p0, SPAIopVisuFont* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyFont(SPAIopVisuFont* p0);

    /// <summary>
    /// Prepares font storage in place and returns the same pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuFont* ConstructFont(SPAIopVisuFont* p0);

    /// <summary>
    /// Attribute alpha and color use the same single-channel and three-channel shapes as the
    /// geometry getters.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetAttributesAlpha(SPAIopVisuAttributes* p0, ushort* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetAttributesColor(SPAIopVisuAttributes* p0, ushort* p1, ushort* p2, ushort* p3);

    /// <summary>
    /// Maps the nested node-type enum to a narrow C string; only a pointer comes back.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* NodeTypeToString(SPAIopVisuNode.SPAIopVisuNodeType p0);

    /// <summary>
    /// ProcessAttributes takes a value of this enum type alongside the attributes pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuNode.SPAIopVisuNodeType GetNodeType(SPAIopVisuNode* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyPmi(SPAIopVisuPMI* p0);

    /// <summary>
    /// Node getters for PMI, point set, wire, mesh and attributes all build the sub-object into the
    /// second argument and return it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuPMI* GetNodePmi(SPAIopVisuNode* p0, SPAIopVisuPMI* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyPointSet(SPAIopVisuPointSet* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuPointSet* GetNodePointSet(SPAIopVisuNode* p0, SPAIopVisuPointSet* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyWire(SPAIopVisuWire* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuWire* GetNodeWire(SPAIopVisuNode* p0, SPAIopVisuWire* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyMesh(SPAIopVisuMesh* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuMesh* GetNodeMesh(SPAIopVisuNode* p0, SPAIopVisuMesh* p1);

    /// <summary>
    /// Checks for attributes without building them; a one-byte bool crosses the boundary.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool HasNodeAttributes(SPAIopVisuNode* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyAttributes(SPAIopVisuAttributes* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuAttributes* GetNodeAttributes(SPAIopVisuNode* p0, SPAIopVisuAttributes* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyNode(SPAIopVisuNode* p0);

    /// <summary>
    /// Builds the node at the iterator position into caller storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuNode* CurrentNode(SPAIopVisuNodeIter* p0, SPAIopVisuNode* p1);

    /// <summary>
    /// Writes three floats through separate pointers and returns a one-byte success flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetCameraPosition(SPAIopVisuCamera* p0, float* p1, float* p2, float* p3);

    /// <summary>
    /// Focal length and view angle come back as plain floats with no success flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe float GetCameraFocal(SPAIopVisuCamera* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe float GetCameraViewAngle(SPAIopVisuCamera* p0);

    /// <summary>
    /// Maps the camera-type enum to a narrow C string.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* CameraTypeToString(SPAIopVisuCamera.SPAIopVisuCameraType p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuCamera.SPAIopVisuCameraType GetCameraType(SPAIopVisuCamera* p0);

    /// <summary>
    /// Builds the identifier at the cursor of an ID iterator into caller string storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopWString* CurrentId(SPAIopVisuIDIter* p0, SPAIopWString* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int IdIterNext(SPAIopVisuIDIter* p0);

    /// <summary>
    /// Captures expose both node identifiers and view identifiers through the same ID iterator
    /// type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuIDIter* GetCaptureNodeIds(SPAIopVisuCapture* p0, SPAIopVisuIDIter* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuIDIter* GetCaptureViewIds(SPAIopVisuCapture* p0, SPAIopVisuIDIter* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyCamera(SPAIopVisuCamera* p0);

    /// <summary>
    /// Builds the capture's camera into caller storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuCamera* GetCaptureCamera(SPAIopVisuCapture* p0, SPAIopVisuCamera* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetCaptureDirection(SPAIopVisuCapture* p0, float* p1, float* p2, float* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopWString* GetCaptureName(SPAIopVisuCapture* p0, SPAIopWString* p1);

    /// <summary>
    /// Visible and active flags are written through a managed bool*; a C# bool is one byte,
    /// matching the one-byte bool used on return.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetCaptureVisible(SPAIopVisuCapture* p0, bool* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetCaptureActive(SPAIopVisuCapture* p0, bool* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetCaptureId(SPAIopVisuCapture* p0, SPAIopWString* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopWString* GetCaptureLabel(SPAIopVisuCapture* p0, SPAIopWString* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyCapture(SPAIopVisuCapture* p0);

    /// <summary>
    /// Builds the current capture into caller storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuCapture* CurrentCapture(SPAIopVisuCaptureIter* p0, SPAIopVisuCapture* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CaptureIterNext(SPAIopVisuCaptureIter* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyIdIter(SPAIopVisuIDIter* p0);

    /// <summary>
    /// Views also expose an ID iterator.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuIDIter* GetViewIds(SPAIopVisuView* p0, SPAIopVisuIDIter* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetViewDirection(SPAIopVisuView* p0, float* p1, float* p2, float* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetViewVisible(SPAIopVisuView* p0, bool* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetViewId(SPAIopVisuView* p0, SPAIopWString* p1);

    /// <summary>
    /// One-argument form that prepares empty string storage in place.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopWString* ConstructWString(SPAIopWString* p0);

    /// <summary>
    /// Sets a 16-bit char pointer through the second argument; the two-byte width matches the two
    /// bytes per character used by AllocateWideChars.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GetWStringChars(SPAIopWString* p0, char** p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyWString(SPAIopWString* p0);

    /// <summary>
    /// Writes the view name into caller string storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopWString* GetViewName(SPAIopVisuView* p0, SPAIopWString* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyView(SPAIopVisuView* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuView* CurrentView(SPAIopVisuViewIter* p0, SPAIopVisuView* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ViewIterNext(SPAIopVisuViewIter* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyNodeIter(SPAIopVisuNodeIter* p0);

    /// <summary>
    /// Copy forms of the iterators take two iterator pointers and return one of them.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuNodeIter* CopyNodeIter(SPAIopVisuNodeIter* p0, SPAIopVisuNodeIter* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyCaptureIter(SPAIopVisuCaptureIter* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuCaptureIter* CopyCaptureIter(SPAIopVisuCaptureIter* p0, SPAIopVisuCaptureIter* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyViewIter(SPAIopVisuViewIter* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuViewIter* CopyViewIter(SPAIopVisuViewIter* p0, SPAIopVisuViewIter* p1);

    /// <summary>
    /// Standard C setlocale: a category and a locale name in, the resulting locale name out, or
    /// null when the request cannot be honored.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* setlocale(int p0, sbyte* p1);

    /// <summary>
    /// Standard C mbstowcs: converts a multibyte string into at most p2 wide characters and returns
    /// how many were written, or the all-ones value on an invalid sequence.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong mbstowcs(char* p0, sbyte* p1, ulong p2);

    /// <summary>
    /// Takes no arguments and returns nothing; the length failure is reported entirely on the
    /// native side.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void ThrowLengthError();

    /// <summary>
    /// Stream-state queries take native stream objects declared in the std namespace; their short
    /// type names are used as they stand.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IosBaseGood(std.ios_base* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int IosBaseFlags(std.ios_base* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long IosBaseWidth(std.ios_base* p0);

    /// <summary>
    /// Overload with a second argument, distinct from the one-argument width query above.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long IosBaseWidth(std.ios_base* p0, long p1);

    /// <summary>
    /// Writes one narrow character into a std.h buffer and returns an int.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StreamBufferPutChar(std.h* p0, sbyte p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.g* OutputStreamFlush(std.g* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.g* OutputStreamPut(std.g* p0, sbyte p1);

    /// <summary>
    /// Writes p2 narrow characters from p1 and returns a 64-bit count.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long StreamBufferPutN(std.h* p0, sbyte* p1, long p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte IosWiden(std.j* p0, sbyte p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte IosFill(std.j* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.h* IosRdbuf(std.j* p0);

    /// <summary>
    /// The third argument is marshaled as a one-byte bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void IosSetState(std.j* p0, int p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void OutputStreamOsfx(std.g* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.g* IosTie(std.j* p0);

    /// <summary>
    /// Takes no arguments; returns a one-byte bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern bool UncaughtException();

    /// <summary>
    /// Converter and document calls return an SPAIResult* built into the second argument, the
    /// record that ConvertInteropResult reads.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIResult* ConverterStartLog(SPAIConverter* p0, SPAIResult* p1, SPAIFile* p2);

    /// <summary>
    /// Takes two documents after the result storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIResult* ConverterConvert(SPAIConverter* p0, SPAIResult* p1, SPAIDocument* p2, SPAIDocument* p3);

    /// <summary>
    /// Writes a unit into caller storage and reports through the returned result record.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIResult* GetDocumentUnit(SPAIDocument* p0, SPAIResult* p1, SPAIUnit* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyUnit(SPAIUnit* p0);

    /// <summary>
    /// Builds a unit from a narrow string in caller storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIUnit* ConstructUnit(SPAIUnit* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyAcisDocument(SPAIAcisDocument* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIAcisDocument* ConstructAcisDocument(SPAIAcisDocument* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyDocument(SPAIDocument* p0);

    /// <summary>
    /// Documents and files are constructed from 16-bit character strings, unlike units and values,
    /// which take narrow ones.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIDocument* ConstructDocument(SPAIDocument* p0, char* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIResult* SetConverterOptions(SPAIConverter* p0, SPAIResult* p1, SPAIOptions* p2);

    /// <summary>
    /// Adds a name/value pair to an options object and reports through a result record.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIResult* AddOption(SPAIOptions* p0, SPAIResult* p1, SPAIOptionName* p2, SPAIValue* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyValue(SPAIValue* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIValue* ConstructValue(SPAIValue* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyOptions(SPAIOptions* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIOptions* ConstructOptions(SPAIOptions* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIResult* ConverterStopLog(SPAIConverter* p0, SPAIResult* p1, SPAIFile* p2);

    /// <summary>
    /// The second argument is passed as an SPAIResult by value, not through a pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIResult* AccumulateResult(SPAIResult* p0, SPAIResult p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyConverter(SPAIConverter* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIConverter* ConstructConverter(SPAIConverter* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyFile(SPAIFile* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIFile* ConstructFile(SPAIFile* p0, char* p1);

    /// <summary>
    /// Builds a result record holding an int code in caller storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIResult* ConstructResult(SPAIResult* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroySystemInitGuard(SPAISystemInitGuard* p0);

    /// <summary>
    /// Builds the guard in caller storage; DestroySystemInitGuard takes the same pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAISystemInitGuard* ConstructSystemInitGuard(SPAISystemInitGuard* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool ViewIterIsValid(SPAIopVisuViewIter* p0);

    /// <summary>
    /// Builds an iterator over the data's captures into caller storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuCaptureIter* GetVisuDataCaptures(SPAIopVisuData* p0, SPAIopVisuCaptureIter* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuViewIter* GetVisuDataViews(SPAIopVisuData* p0, SPAIopVisuViewIter* p1);

    /// <summary>
    /// Works purely on two enum values and returns a double factor, with no pointers involved.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double GetUnitConversionFactor(SPAIopLengthUnitType p0, SPAIopLengthUnitType p1);

    /// <summary>
    /// Returns the data's length unit enum directly.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopLengthUnitType GetVisuDataUnit(SPAIopVisuData* p0);

    /// <summary>
    /// Builds an iterator over the data's nodes into caller storage.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuNodeIter* GetVisuDataNodes(SPAIopVisuData* p0, SPAIopVisuNodeIter* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyVisuData(SPAIopVisuData* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SPAIopVisuData* ConstructVisuData(SPAIopVisuData* p0);

    /// <summary>
    /// C runtime startup queries and setters; InitializeCrtModes uses the file-mode, commit-mode
    /// and thread-locale-mode pairs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]

    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern _crt_argv_mode _get_startup_argv_mode();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int _set_fmode(int p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]

    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int _get_startup_file_mode();

    /// <summary>
    /// Returns the runtime's initial wide environment block as an array of 16-bit string pointers.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char** _get_initial_wide_environment();

    /// <summary>
    /// Win32 GetModuleHandleW; passing null yields the handle of the process's executable module.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* GetModuleHandleW(char* p0);

    /// <summary>
    /// Configures how the runtime builds the wide argument vector, using the mode type that
    /// _get_startup_argv_mode returns.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int _configure_wide_argv(_crt_argv_mode p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]

    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int _get_startup_thread_locale_mode();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int _configthreadlocale(int p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]

    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int _get_startup_new_mode();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _set_app_type(_crt_app_type p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]

    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int _get_startup_commit_mode();

    /// <summary>
    /// Returns a pointer to the runtime's commit-mode global, which InitializeCrtModes writes
    /// through directly.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* __p__commode();

    /// <summary>
    /// Exception filter taking an exception code and a pointer to exception information.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _seh_filter_exe(uint p0, _EXCEPTION_POINTERS* p1);

    /// <summary>
    /// Sets the runtime's new-handler mode from an int, the same type _get_startup_new_mode
    /// returns.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int _set_new_mode(int p0);



    /// <summary>
    /// Turns a native result record into the translator exit code. Codes 2 and 3 become
    /// ConversionWarning, two adjacent large codes become InputFileError, and three single codes
    /// map to EmptyInput, UnsupportedInput and LicenseError. Every other code, 0 and any unlisted
    /// error among them, keeps the Success default, so a new native failure code is reported as
    /// success unless a case is added for it.
    /// </summary>
    internal static unsafe ScIopVisTranslatorExitCode ConvertInteropResult(SPAIResult* interopResult) {
        GetResultMessage(interopResult);
        ScIopVisTranslatorExitCode exitCode = ScIopVisTranslatorExitCode.Success;
        // Only the integer code decides the exit code.
        int resultCode = GetResultCode(interopResult);
        switch (resultCode) {
        // Both warning codes share one branch, so 2 and 3 cannot be told apart from the exit code.
        case 2:
        case 3:
            exitCode = ScIopVisTranslatorExitCode.ConversionWarning;
            break;
        // Only these two exact values give InputFileError: 16777231 takes this branch, while
        // 16777232 matches no case and yields Success.
        case 16777230:
        case 16777231:
            exitCode = ScIopVisTranslatorExitCode.InputFileError;
            break;
        case 16777236:
            exitCode = ScIopVisTranslatorExitCode.EmptyInput;
            break;
        case 16777237:
            exitCode = ScIopVisTranslatorExitCode.UnsupportedInput;
            break;
        // The only case that gives LicenseError; the switch has no default branch.
        case 33554435:
            exitCode = ScIopVisTranslatorExitCode.LicenseError;
            break;
        }
        return exitCode;
    }

    /// <summary>
    /// Returns 9223372036854775807, the largest signed 64-bit value.
    /// </summary>
    internal static long MaxLong() {
        return long.MaxValue;
    }
    /// <summary>
    /// Returns the largest finite float.
    /// </summary>
    internal static float MaxFloat() {
        return float.MaxValue;
    }
    /// <summary>
    /// Identity: the count passes through unchanged.
    /// </summary>
    internal static ulong CheckedCount(ulong count) {
        return count;
    }
    internal static unsafe void* AllocateDefault(ulong bytes) {
        return @new(bytes);
    }
    /// <summary>
    /// Identity: the length passes through unchanged.
    /// </summary>
    internal static ulong ConvertLength(ulong length) {
        return length;
    }
    /// <summary>
    /// Has no body; callers get no effect from it, nor from ContainerBaseAllocProxy below.
    /// </summary>
    internal static unsafe void ContainerBaseOrphan(std._Container_base0* self) {
    }
    internal static unsafe void ContainerBaseAllocProxy(std._Container_base0* self, std._Fake_allocator* allocator) {
    }


    /// <summary>
    /// Zeroes the first 8 bytes of self and never reads other, so the new base starts with an empty
    /// first slot instead of a copy of other's.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]

    internal static unsafe std._Container_base12* ConstructContainerBase12(std._Container_base12* self, std._Container_base12* other) {
        *(long*)self = 0L;
        return self;
    }


    /// <summary>
    /// Copies the parent's first 8-byte slot into the iterator's first slot, so the iterator holds
    /// whatever value the parent keeps there.
    /// </summary>
    internal static unsafe void AdoptIterator(std._Iterator_base12* self, std._Container_base12* parent) {
        // A null parent clears the iterator's owner slot.
        if (parent != null) {
            *(long*)self = *(long*)parent;
        } else {
            *(long*)self = 0L;
        }
    }

    /// <summary>
    /// Returns self without touching it or reading the other two arguments.
    /// </summary>
    internal static unsafe std._Fake_proxy_ptr_impl* ConstructFakeProxy(std._Fake_proxy_ptr_impl* self, std._Fake_allocator* allocator, std._Container_base0* container) {
        return self;
    }

    /// <summary>
    /// Has no body.
    /// </summary>
    internal static unsafe void ReleaseFakeProxy(std._Fake_proxy_ptr_impl* self) {
    }

    /// <summary>
    /// Uses memmove, which copies overlapping ranges correctly, and returns first1, the
    /// destination, since memmove returns its destination.
    /// </summary>
    internal static unsafe sbyte* MoveChars(sbyte* first1, sbyte* first2, ulong count) {
        return (sbyte*)memmove((void*)first1, (void*)first2, count);
    }

    /// <summary>
    /// Copies a single byte from right to left.
    /// </summary>
    internal static unsafe void AssignChar(sbyte* left, sbyte* right) {
        *left = *right;
    }

    /// <summary>
    /// Stores the level in the shared verbosityLevel field, so the change applies to every later
    /// reader of that field.
    /// </summary>
    internal static void SetVerbosity(verbosity_level iLevel) {
        verbosityLevel = iLevel;
    }


    /// <summary>
    /// Runs three attribute passes in a fixed order (RGB color, alpha, then font), each given the
    /// same node type and attributes pointer.
    /// </summary>
    internal static unsafe void ProcessAttributes(SPAIopVisuNode.SPAIopVisuNodeType iNodeType, SPAIopVisuAttributes* iAttributes) {
        ProcessAttributesRGBColor(iNodeType, iAttributes);
        ProcessAttributesAlphaColor(iNodeType, iAttributes);
        ProcessAttributesFont(iNodeType, iAttributes);
    }

    /// <summary>
    /// These string-layout destructors have no bodies, so calling one releases no memory.
    /// </summary>
    internal static unsafe void DestroyWideStringPair(std.WideStringPair* self) {
    }


    internal static unsafe void DestroyNarrowStringPair(std.NarrowStringPair* self) {
    }


    internal static unsafe void DestroyWideStringVal(std.WideStringVal* self) {
    }


    internal static unsafe void DestroyNarrowStringVal(std.NarrowStringVal* self) {
    }


    internal static unsafe void DestroyWideBuffer(std.WideStringVal._Bxty* self) {
    }


    internal static unsafe void DestroyNarrowBuffer(std.NarrowStringVal._Bxty* self) {
    }


    /// <summary>
    /// Returns self without reading _Al.
    /// </summary>
    internal static unsafe std.CharAllocator* CopyCharAllocator(std.CharAllocator* self, std.CharAllocator* _Al) {
        return self;
    }


    /// <summary>
    /// Reinterprets the string pointer as its value record, which holds only if that record sits at
    /// offset 0 of the string.
    /// </summary>
    internal static unsafe std.WideStringVal* GetWideStringVal(std.WideString* self) {
        return (std.WideStringVal*)self;
    }


    internal static unsafe std.WideStringVal* GetWideStringValConst(std.WideString* self) {
        return (std.WideStringVal*)self;
    }


    /// <summary>
    /// The allocator view starts at offset 0 as well, so it shares its address with the value
    /// record.
    /// </summary>
    internal static unsafe std.WideCharAllocator* GetWideStringAllocator(std.WideString* self) {
        return (std.WideCharAllocator*)self;
    }


    /// <summary>
    /// Same offset-0 cast for narrow strings.
    /// </summary>
    internal static unsafe std.NarrowStringVal* GetNarrowStringVal(std.NarrowString* self) {
        return (std.NarrowStringVal*)self;
    }


    internal static unsafe std.NarrowStringVal* GetNarrowStringValConst(std.NarrowString* self) {
        return (std.NarrowStringVal*)self;
    }


    /// <summary>
    /// Narrow-string allocator view, also at offset 0.
    /// </summary>
    internal static unsafe std.CharAllocator* GetNarrowStringAllocator(std.NarrowString* self) {
        return (std.CharAllocator*)self;
    }


    internal static unsafe std.CharAllocator* GetNarrowStringAllocatorConst(std.NarrowString* self) {
        return (std.CharAllocator*)self;
    }


    /// <summary>
    /// Has no body.
    /// </summary>
    internal static unsafe void OrphanNarrowString(std.NarrowString* self) {
    }


    /// <summary>
    /// Caps narrow strings at 9223372036854775807 characters, the largest signed 64-bit value.
    /// </summary>
    internal static unsafe ulong NarrowStringMaxSize(std.NarrowString* self) {
        return 9223372036854775807ul;
    }


    /// <summary>
    /// Compares the two pointed-to values as unsigned 64-bit integers and returns the pointer to
    /// the larger. A tie returns left: with both values equal to 5 the result is left. Going
    /// through long and then ulong keeps the same bits, so a value with the top bit set counts as
    /// large, not negative.
    /// </summary>
    internal static unsafe ulong* MaxOf(ulong* left, ulong* right) {
        ulong* result;
        if ((ulong)(*(long*)left) >= (ulong)(*(long*)right)) {
            result = left;
        } else {
            result = right;
        }
        return result;
    }

    internal static unsafe sbyte* AllocateChars(std.CharAllocator* self, ulong count) {
        void* block;
        if (count >= 4096ul) {
            block = AllocateLarge(count);
        } else if (count != 0ul) {
            block = @new(count);
        } else {
            block = null;
        }
        return (sbyte*)block;
    }


    /// <summary>
    /// Pair-to-value casts also rely on the value record being at offset 0 of the pair.
    /// </summary>
    internal static unsafe std.WideStringVal* GetWidePairVal(std.WideStringPair* self) {
        return (std.WideStringVal*)self;
    }


    internal static unsafe std.WideStringVal* GetWidePairValConst(std.WideStringPair* self) {
        return (std.WideStringVal*)self;
    }


    /// <summary>
    /// Pair allocator view at offset 0.
    /// </summary>
    internal static unsafe std.WideCharAllocator* GetWidePairAllocator(std.WideStringPair* self) {
        return (std.WideCharAllocator*)self;
    }


    /// <summary>
    /// Returns self without reading _Al.
    /// </summary>
    internal static unsafe std.WideCharAllocator* CopyWideCharAllocator(std.WideCharAllocator* self, std.WideCharAllocator* _Al) {
        return self;
    }


    /// <summary>
    /// Narrow pair-to-value cast at offset 0.
    /// </summary>
    internal static unsafe std.NarrowStringVal* GetNarrowPairVal(std.NarrowStringPair* self) {
        return (std.NarrowStringVal*)self;
    }


    internal static unsafe std.NarrowStringVal* GetNarrowPairValConst(std.NarrowStringPair* self) {
        return (std.NarrowStringVal*)self;
    }


    /// <summary>
    /// Narrow pair allocator view at offset 0.
    /// </summary>
    internal static unsafe std.CharAllocator* GetNarrowPairAllocator(std.NarrowStringPair* self) {
        return (std.CharAllocator*)self;
    }


    internal static unsafe std.CharAllocator* GetNarrowPairAllocatorConst(std.NarrowStringPair* self) {
        return (std.CharAllocator*)self;
    }


    /// <summary>
    /// Reports the full unsigned range as the limit, unlike NarrowStringMaxSize, which stops at the
    /// signed maximum.
    /// </summary>
    internal static unsafe ulong CharAllocatorMaxSize(std.CharAllocator* allocator) {
        return ulong.MaxValue;
    }


    /// <summary>
    /// Const form of the wide allocator view, at offset 0 like the others.
    /// </summary>
    internal static unsafe std.WideCharAllocator* GetWideStringAllocatorConst(std.WideString* self) {
        return (std.WideCharAllocator*)self;
    }


    /// <summary>
    /// Has no body.
    /// </summary>
    internal static unsafe void OrphanWideString(std.WideString* self) {
    }


    /// <summary>
    /// Copies one 16-bit character through ushort pointers.
    /// </summary>
    internal static unsafe void AssignWideChar(char* left, char* right) {
        *(ushort*)left = *(ushort*)right;
    }


    /// <summary>
    /// Const form of the wide pair allocator view.
    /// </summary>
    internal static unsafe std.WideCharAllocator* GetWidePairAllocatorConst(std.WideStringPair* self) {
        return (std.WideCharAllocator*)self;
    }


    /// <summary>
    /// Caps wide strings at one less than the signed 64-bit maximum.
    /// </summary>
    internal static unsafe ulong WideStringMaxSize(std.WideString* self) {
        return 9223372036854775806ul;
    }

    internal static unsafe char* AllocateWideChars(std.WideCharAllocator* self, ulong count) {
        // In the default unchecked context this multiply wraps silently when count is above the
        // signed maximum; the test below replaces the wrapped value.
        ulong bytes = count * 2ul;
        // Any count too large to double within 64 bits is forced to ulong.MaxValue instead of a
        // wrapped small number that would otherwise slip into the @new branch.
        if (9223372036854775807ul < count) {
            bytes = ulong.MaxValue;
        }
        void* block;
        if (bytes >= 4096ul) {
            block = AllocateLarge(bytes);
        } else if (bytes != 0ul) {
            block = @new(bytes);
        } else {
            block = null;
        }
        return (char*)block;
    }


    /// <summary>
    /// Reports the signed 64-bit maximum as the wide allocator's limit.
    /// </summary>
    internal static unsafe ulong WideCharAllocatorMaxSize(std.WideCharAllocator* allocator) {
        return 9223372036854775807ul;
    }



    /// <summary>
    /// Identity: returns its argument.
    /// </summary>
    internal static unsafe std.WideCharAllocator* ForwardWideCharAllocator(std.WideCharAllocator* arg) {
        return arg;
    }


    /// <summary>
    /// Identity: pointers here are plain addresses, so nothing needs converting.
    /// </summary>
    internal static unsafe sbyte* UnfancyChar(sbyte* ptr) {
        return ptr;
    }


    /// <summary>
    /// Identity for 16-bit character pointers.
    /// </summary>
    internal static unsafe char* UnfancyWideChar(char* ptr) {
        return ptr;
    }


    /// <summary>
    /// Identity: returns the address it is given.
    /// </summary>
    internal static unsafe char** AddressOfWidePtr(char** value) {
        return value;
    }


    /// <summary>
    /// Has no body; no element destruction or release takes place.
    /// </summary>
    internal static unsafe void DestroyWidePtr(std.WideCharAllocator* allocator, char** ptr) {
    }


    /// <summary>
    /// Identity: returns the address it is given.
    /// </summary>
    internal static unsafe std.WideStringVal* AddressOfWideStringVal(std.WideStringVal* value) {
        return value;
    }


    /// <summary>
    /// Identity for narrow character pointer slots.
    /// </summary>
    internal static unsafe sbyte** AddressOfCharPtr(sbyte** value) {
        return value;
    }


    /// <summary>
    /// Has no body.
    /// </summary>
    internal static unsafe void DestroyCharPtr(std.CharAllocator* allocator, sbyte** ptr) {
    }


    /// <summary>
    /// Copies the 8-byte pointer value from value into ptr; the allocator is not used.
    /// </summary>
    internal static unsafe void ConstructCharPtr(std.CharAllocator* allocator, sbyte** ptr, sbyte** value) {
        *(long*)ptr = *(long*)value;
    }



    /// <summary>
    /// Same 8-byte pointer copy for wide character pointer slots; the allocator is not used.
    /// </summary>
    internal static unsafe void ConstructWidePtr(std.WideCharAllocator* allocator, char** ptr, char** value) {
        *(long*)ptr = *(long*)value;
    }

    /// <summary>
    /// Applies the same overflow rule as AllocateWideChars but only computes the size: count times
    /// 2 when count is at most 9223372036854775807, otherwise ulong.MaxValue. For example, count 10
    /// gives 20, and count 9223372036854775808 gives ulong.MaxValue.
    /// </summary>
    internal static ulong GetWideByteCount(ulong count) {
        ulong bytes = count * 2ul;
        ulong result;
        if (9223372036854775807ul >= count) {
            result = bytes;
        } else {
            result = ulong.MaxValue;
        }
        bytes = result;
        return bytes;
    }

    /// <summary>
    /// Identity: returns the allocator it is given.
    /// </summary>
    internal static unsafe std.WideCharAllocator* SelectWideCharAllocator(std.WideCharAllocator* self) {
        return self;
    }

    internal static unsafe std.CharAllocator* SelectCharAllocator(std.CharAllocator* self) {
        return self;
    }

    /// <summary>
    /// Identity: returns the buffer it is given.
    /// </summary>
    internal static unsafe std.WideStringVal._Bxty* GetWideBuffer(std.WideStringVal._Bxty* self) {
        return self;
    }

    internal static unsafe std.NarrowStringVal._Bxty* GetNarrowBuffer(std.NarrowStringVal._Bxty* self) {
        return self;
    }

    /// <summary>
    /// Identity: returns its argument.
    /// </summary>
    internal static unsafe std.WideCharAllocator* MoveWideCharAllocator(std.WideCharAllocator* arg) {
        return arg;
    }

    internal static unsafe std.CharAllocator* MoveCharAllocator(std.CharAllocator* arg) {
        return arg;
    }

    /// <summary>
    /// Identity: returns the pointer slot it is given.
    /// </summary>
    internal static unsafe sbyte** MoveCharPtr(sbyte** arg) {
        return arg;
    }

    internal static unsafe char** MoveWidePtr(char** arg) {
        return arg;
    }


    /// <summary>
    /// AssemblyResolve handler that loads the requested assembly as a DLL from the directory one
    /// level above the application base directory. Any exception, including LoadFrom failing on a
    /// missing file, is written to the trace and the method returns null, which tells the runtime
    /// that this handler did not resolve the assembly.
    /// </summary>
    internal static System.Reflection.Assembly ResolveAssembly(object sender, System.ResolveEventArgs args) {
        string dllPath, exePath, parentDirectory;
        try {
            int commaIndex = args.Name.IndexOf(',');
            string assemblyName = commaIndex >= 0 ? args.Name.Substring(0, commaIndex) : args.Name;

            // Appending ..\ and calling GetFullPath collapses the parent step, so a base directory
            // of X\bin\ becomes X\. BaseDirectory usually ends in a separator, which the
            // concatenation relies on.
            parentDirectory = System.IO.Path.GetFullPath(System.AppDomain.CurrentDomain.BaseDirectory + "..\\");

            // The executable check only writes a diagnostic: a missing file is traced, and loading
            // still goes ahead.
            exePath = System.IO.Path.Combine(parentDirectory, "OblaLio.exe");
            if (!System.IO.File.Exists(exePath)) {
                System.Diagnostics.Trace.WriteLine(string.Format("Could not locate OblaLio at: {0}", exePath));
            }


            // The DLL is looked for only in that parent directory.
            dllPath = System.IO.Path.Combine(parentDirectory, assemblyName + ".dll");
            System.Diagnostics.Trace.WriteLine("Loading: " + dllPath);
            // LoadFrom throws when the file is absent or cannot be loaded; the catch below turns
            // that into a null result.
            return System.Reflection.Assembly.LoadFrom(dllPath);


        } catch (System.Exception ex) {
            // Only the message is traced, not the stack.
            System.Diagnostics.Trace.WriteLine(ex.Message);
        }
        return null;
    }

    /// <summary>
    /// HandleProcessCorruptedStateExceptions applies to main itself, which has no catch blocks of
    /// its own.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]

    internal static int main(string[] args) {
        // The handler must be attached before ProcessCommandLine runs; assembly loads triggered
        // from that call reach ResolveAssembly only once it is registered.
        System.AppDomain.CurrentDomain.AssemblyResolve += new System.ResolveEventHandler(ResolveAssembly);

        // ProcessCommandLine's return value becomes the process exit code unchanged.
        return ProcessCommandLine(args);
    }

    /// <summary>
    /// True only when the two pointed-to ints are equal; the byte conversion and comparison with
    /// zero produce the one-byte bool that MarshalAs U1 declares.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool __security_cookie_matches_security_cookie_complement(int* _Left, int* _Right) {
        return (byte)(*_Left == *_Right ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns -1.
    /// </summary>
    internal static int MinusOne() {
        return -1;
    }


    /// <summary>
    /// Wraps the single body in a one-element array, builds a list from it with ListHelper.Create,
    /// and returns Save's result for that list. NoInlining and NoOptimization keep this method a
    /// separate, unoptimized frame.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool SaveFacetBodyFile(string facetBodyFileName, OblaLio.TranslatorUtilities.FacetBody facetBody) {
        OblaLio.TranslatorUtilities.FacetBody[] bodies = new OblaLio.TranslatorUtilities.FacetBody[1];
        bodies[0] = facetBody;
        return OblaLio.TranslatorUtilities.FacetBody.Save(facetBodyFileName, OblaLio.Collections.ListHelper.Create<OblaLio.TranslatorUtilities.FacetBody>(bodies));
    }

    /// <summary>
    /// Always throws, with both exceptions attached to the new exception; nestedException is null
    /// when the failing cleanup threw something that is not a System.Exception.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException) {
        throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>
    /// Adds the handler to the module uninitializer, the route by which RegisterUnloadEvents hooks
    /// up DomainUnload.
    /// </summary>
    internal static void RegisterModuleUninitializer(System.EventHandler handler) {
        b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Returns 0 to its caller in every case.
    /// </summary>
    [System.Security.SecuritySafeCritical]

    internal static unsafe int KeepAliveCallback(void* cookie) {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// Evaluates (running in the default domain and not yet initialized there) OR (native
    /// initialization required, not yet done, and native startup still uninitialized); &amp;&amp;
    /// binds tighter than ||, so the two halves are tested independently.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool NeedsInitialization() {
        int result;
        if (IsDefaultDomain() && !defaultDomainInitialized || IsNativeInitRequired() && !nativeInitialized && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized) {
            result = 1;
        } else {
            result = 0;
        }
        return (byte)result != 0;
    }

    /// <summary>
    /// Returns the initializationStarted flag as it stands.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInitializationStarted() => initializationStarted;

    /// <summary>
    /// These Reset helpers return single flags and progress markers to their starting values; none
    /// of them touches moduleCount or the lock.
    /// </summary>
    internal static void ResetModuleInitialized() => moduleInitialized = 0;

    internal static void ResetDomainUnloaded() => domainUnloaded = 0;

    internal static void ResetInitializedPerProcess() => initializedPerProcess = false;

    internal static void ResetVtablesProgress() => vtablesProgress = b.Progress.NotStarted;

    internal static void ResetNativeProgress() => nativeProgress = b.Progress.NotStarted;

    internal static void ResetPerProcessProgress() => perProcessProgress = b.Progress.NotStarted;

    internal static void ResetPerAppDomainProgress() => perAppDomainProgress = b.Progress.NotStarted;

    /// <summary>
    /// Stores a stage-specific message in the handle first, so if InitializeDefaultAppDomainCore
    /// throws, whatever reads the handle afterwards, as Initialize's catch does, reports this
    /// stage.
    /// </summary>
    [System.Security.SecuritySafeCritical]

    internal static unsafe void InitializeDefaultAppDomain(b.LanguageSupport* self) {
        SetHandleString((GcRootHandle*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultAppDomainCore();
    }



    /// <summary>
    /// Stores this stage's message before registering, so a failure during registration carries it;
    /// DomainUnload is the handler that gets registered.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]

    internal static unsafe void RegisterUnloadEvents(b.LanguageSupport* self) {
        SetHandleString((GcRootHandle*)self, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new System.EventHandler(DomainUnload));
    }




    /// <summary>
    /// Tears down native state: it runs _exit_callback and clears defaultDomainInitialized, and
    /// only when this module owns native startup does it call _cexit and return the startup state
    /// to uninitialized, which lets the NeedsInitialization check see that state again.
    /// nativeInitialized is cleared either way, and the method always returns 0.
    /// </summary>
    [System.Security.SecurityCritical]

    internal static unsafe int ExitNativeCallback(void* cookie) {
        _exit_callback();
        defaultDomainInitialized = false;
        if (ownsNativeStartup) {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            ownsNativeStartup = false;
        }
        nativeInitialized = false;
        return 0;
    }


    /// <summary>
    /// Runs teardown at most once per domain. It requires moduleInitialized to be nonzero, and
    /// Interlocked.Exchange returns the earlier domainUnloaded, so only the first caller that swaps
    /// 0 to 1 goes on. The module count is decremented before the exit callbacks run, and only the
    /// caller that brings it to 0 uninitializes the default domain: with two modules loaded, the
    /// first unload leaves the count at 1 and skips UninitializeDefaultDomain.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]

    internal static void DomainUnload(object sender, System.EventArgs e) {
        if (moduleInitialized != 0 && System.Threading.Interlocked.Exchange(ref domainUnloaded, 1) == 0) {
            // Capturing the decrement result before RunAppExitCallbacks fixes whether this is the
            // last module, even if the callbacks touch moduleCount.
            bool lastModule = System.Threading.Interlocked.Decrement(ref moduleCount) == 0;
            RunAppExitCallbacks();
            if (lastModule) {
                UninitializeDefaultDomain();
            }
        }
    }


    /// <summary>
    /// Undoes the module-count increment made by Initialize and then follows the same exit path as
    /// DomainUnload. A failure during this cleanup is rethrown as a nested module-load exception
    /// that keeps the original failure as its inner exception.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Diagnostics.DebuggerStepThrough]

    internal static unsafe void Cleanup(b.LanguageSupport* self, System.Exception innerException) {

        try {
            bool lastModule = System.Threading.Interlocked.Decrement(ref moduleCount) == 0;
            RunAppExitCallbacks();
            if (lastModule) {
                UninitializeDefaultDomain();
            }

        } catch (System.Exception nestedException) {

            // ThrowNestedModuleLoadException always throws, so the cleanup failure replaces any
            // further handling here.
            ThrowNestedModuleLoadException(innerException, nestedException);

        } catch {

            ThrowNestedModuleLoadException(innerException, null);

        }
    }


    /// <summary>
    /// Allocates a GC handle with no target and stores it in the first slot of self. This must
    /// happen before SetHandleString or GetHandleString is used on the same self, because both read
    /// the handle from that slot.
    /// </summary>
    [System.Security.SecurityCritical]

    internal static unsafe b.LanguageSupport* ConstructLanguageSupport(b.LanguageSupport* self) {
        AllocHandle((GcRootHandle*)self);
        return self;
    }


    /// <summary>
    /// Frees the handle stored in self and zeroes the slot; self must have been set up by
    /// ConstructLanguageSupport.
    /// </summary>
    [System.Security.SecurityCritical]

    internal static unsafe void DestroyLanguageSupport(b.LanguageSupport* self) {

        FreeHandle((GcRootHandle*)self);
    }


    /// <summary>
    /// Increments moduleCount inside the finally block of an empty try, so a thread abort cannot
    /// separate the increment from setting countIncremented. If InitializeCore throws, Cleanup runs
    /// only when the increment happened, and the message last stored in the handle becomes the text
    /// of the module-load exception.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]

    internal static unsafe void Initialize(b.LanguageSupport* self) {
        bool countIncremented = false;
        // Prepares the constrained regions so the catch and finally code is prepared before the
        // try is entered.
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();

        try {
            // Default message; later stages may overwrite it with a more specific one before they
            // can fail.
            SetHandleString((GcRootHandle*)self, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try {

            } finally {
                System.Threading.Interlocked.Increment(ref moduleCount);
                countIncremented = true;
            }
            // Any stage inside this call can store its own message, which the catch blocks below
            // read back.
            InitializeCore(self);

        } catch (System.Exception ex) {

            // Without the increment there is nothing to undo, so Cleanup is skipped.
            if (countIncremented) {
                Cleanup(self, ex);
            }

            // The handle is read after Cleanup, so the message is the last one stored before the
            // failure, and the original exception becomes the inner exception.
            ThrowModuleLoadException(GetHandleString((GcRootHandle*)self), ex);

        } catch {

            if (countIncremented) {
                Cleanup(self, null);
            }

            // Same path for thrown objects that are not System.Exception, with no inner exception.
            ThrowModuleLoadException(GetHandleString((GcRootHandle*)self), null);

        }
    }


    /// <summary>
    /// Reads the 8-byte handle value from self, converts it back into a GCHandle, and returns its
    /// target cast to string. The cast throws when the target is some other object, and converting
    /// a zeroed slot, as FreeHandle leaves it, throws InvalidOperationException.
    /// </summary>
    [System.Security.SecuritySafeCritical]

    internal static unsafe string GetHandleString(GcRootHandle* self) {
        nint pointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;

        return (string)handle.Target;
    }


    /// <summary>
    /// Replaces the handle's target in place; the handle value in self stays the same, so
    /// GetHandleString sees the new string at once.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]

    internal static unsafe GcRootHandle* SetHandleString(GcRootHandle* self, string value) {
        nint pointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;

        handle.Target = value;
        return self;
    }


    /// <summary>
    /// Frees the handle, then zeroes the slot so it no longer holds the freed handle value.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]

    internal static unsafe void FreeHandle(GcRootHandle* self) {
        nint pointer = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;

        handle.Free();
        *(long*)self = 0L;
    }


    /// <summary>
    /// GCHandle.Alloc(null) creates a normal handle with no target; its value is stored as a 64-bit
    /// integer in the first slot of self and can be given a target later with SetHandleString.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]

    internal static unsafe GcRootHandle* AllocHandle(GcRootHandle* self) {
        System.IntPtr handle = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);

        *(long*)self = handle.ToInt64();
        return self;
    }


    /// <summary>
    /// Calls InitializeCrtState first, then copies the startup file mode, commit mode and
    /// per-thread locale mode into the C runtime.
    /// </summary>
    [System.Security.SecurityCritical]

    internal static unsafe void InitializeCrtModes() {
        InitializeCrtState();
        _set_fmode(_get_startup_file_mode());
        // The commit mode has no setter call here; it is written through the pointer that
        // __p__commode returns.
        int commitMode = _get_startup_commit_mode();

        *__p__commode() = commitMode;
        _configthreadlocale(_get_startup_thread_locale_mode());
    }


    /// <summary>
    /// Returns the boxed GCHandle for the lock when lockHandle is set, otherwise null; boxing into
    /// ValueType lets null stand for no lock.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]

    internal static unsafe System.ValueType GetLockHandle() {
        if (lockHandle != null) {
            nint pointer = new System.IntPtr(lockHandle);

            return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(pointer);
        }
        return null;
    }


    /// <summary>
    /// Clears lockHandle before SetLock, so SetLock starts from the no-lock state.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]

    internal static unsafe void InitializeLock(object value) {

        lockHandle = null;
        SetLock(value);
    }


    /// <summary>
    /// A lock exists exactly when GetLock returns non-null.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LockExists() {
        int result;
        if (GetLock() == null) {
            result = 0;
        } else {
            result = 1;
        }
        return (byte)result != 0;
    }


    /// <summary>
    /// Creates the lock on first use and restarts the count at 0, then increments it, so the first
    /// caller sees a count of 1. For example, two AddLockRef calls followed by one ReleaseLockRef
    /// leave the count at 1 and the lock in place.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]

    internal static void AddLockRef() {
        if (!LockExists()) {
            InitializeLock(new object());
            lockRefCount = 0;
        }

        lockRefCount += 1;
    }


    /// <summary>
    /// The lock is destroyed only on the exact step to 0; a release with no matching AddLockRef
    /// takes the count to -1 and does not call DestroyLock.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]

    internal static void ReleaseLockRef() {
        lockRefCount += -1;

        if (lockRefCount == 0) {
            DestroyLock();
        }
    }




    /// <summary>
    /// Adds a reference, then reports whether a lock exists afterwards.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool InitializeLockRef() {
        AddLockRef();

        return LockExists();
    }


    /// <summary>
    /// Releases one reference, with the same effect as ReleaseLockRef.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]

    internal static void TerminateLockRef() {

        ReleaseLockRef();
    }





    /// <summary>
    /// Treats the incoming pointer value as a metadata token, not an address. It truncates it to
    /// int, resolves it against this module into a RuntimeMethodHandle, and returns that method's
    /// native entry point as a function pointer. ResolveMethodHandle throws if the token does not
    /// name a method in this module.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]

    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken) {

        System.ModuleHandle module = GetThisModuleHandle();
        // Only the low 32 bits of the pointer value survive the int cast, which is the size of a
        // metadata token.
        System.RuntimeMethodHandle methodHandle = module.ResolveMethodHandle((int)(nint)methodToken);

        // GetFunctionPointer gives the address the runtime uses to call the method, and it is cast
        // back to the same function-pointer type.
        System.IntPtr functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
