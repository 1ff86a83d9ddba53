/*
 * Runs a command-line translator and keeps the load, unload and lock bookkeeping that the C++
 * module needs, next to a long list of declarations bound to native code. wmain first attaches
 * ResolveAssembly to the current domain's AssemblyResolve event, so assemblies that normal probing
 * misses are loaded from two folders above the base directory, and then hands control to
 * ProcessPlmXmlTranslatorCommandLine. Initialize counts a load in the shared counter mh and runs
 * tl; if that fails, Cleanup takes the count back and the failure is rethrown with the stage
 * message held in the LanguageSupport's GCHandle slot. DomainUnload and Cleanup share one step
 * (decrement mh, run the app exit callback, then call to only when mh reached zero), and the lock
 * helpers keep a plain reference count around a lock object made on first use. The TRACE symbol
 * defined here keeps the Trace.WriteLine calls compiled in, because those calls are conditional on
 * it.
 */
#define TRACE

internal partial class Module1
{

    /// <summary>
    /// Zero until DomainUnload claims the unload work; Interlocked.Exchange then sets it to 1 so a
    /// second notification does nothing. FixedAddressValueType, used on every field here, keeps
    /// each static at one address for the life of the domain, so a pointer taken to it stays valid.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int unloadHandled;

    /// <summary>
    /// A Progress marker that ResetVtableProgress sets back to (c.Progress)0; the other three
    /// Progress fields below follow the same pattern with their own Reset method.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static c.Progress vtableProgress;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static c.Progress nativeProgress;

    /// <summary>
    /// DomainUnload does its work only while this is nonzero; ResetInitializedFlag puts it back to
    /// 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int initializedFlag;

    /// <summary>
    /// Set back to false by ResetStartupFlag; ReadStartupState does not read this field.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool startupFlag;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static c.Progress processProgress;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static c.Progress domainProgress;

    /// <summary>
    /// A raw pointer-sized value that GetLockHandle turns back into a GCHandle; while it is null,
    /// GetLockHandle returns null instead.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void* lockHandle;

    /// <summary>
    /// The number of AddLockReference calls not yet matched by RemoveLockReference. It restarts at
    /// 0 when a new lock object is made, and uc is called when it drops back to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int lockReferenceCount;

    /// <summary>
    /// Every declaration from here down to aan carries two attributes. MethodImplOptions.Unmanaged
    /// gives it no managed body, so the runtime binds it to native code, and
    /// SuppressUnmanagedCodeSecurity skips the security stack walk on each call. This one is the C
    /// runtime's entry point for a program with a wide-character wmain. PreserveSig keeps the uint
    /// return exactly as declared.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal unsafe static extern uint wmainCRTStartup();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern std.g* uo(std.g* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern std.h* uq(std.j* p0);

    /// <summary>
    /// MarshalAs U1 on p2 passes the bool as a single byte rather than the four-byte default, so
    /// the native side must expect a one-byte bool.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void ur(std.j* p0, int p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void us(std.g* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern std.g* ut(std.j* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern std.g* uu(std.g* p0, sbyte p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern long uv(std.h* p0, sbyte* p1, long p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern sbyte uw(std.j* p0, sbyte p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern sbyte ux(std.j* p0);

    /// <summary>
    /// uy is declared twice, here with a long argument and again below without one. C# picks the
    /// overload by argument count, so the two parameter lists must stay distinct.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern long uy(std.ios_base* p0, long p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int uz(std.h* p0, sbyte p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern long uy(std.ios_base* p0);

    /// <summary>
    /// Like wmainCRTStartup, this declaration adds PreserveSig, so its signature is taken exactly
    /// as written.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal unsafe static extern void va(void* p0, ulong p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int vb(std.ios_base* p0);

    /// <summary>
    /// The result is marshaled back as one byte; a nonzero byte reads as true and zero as false.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static extern bool vc(std.ios_base* p0);

    /// <summary>
    /// Takes no arguments and returns a one-byte bool in the same way as vc above.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static extern bool vd();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern sbyte* ve();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int vf(JtkEnvironment.Options p0, int p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void vg(JtkEntityFactory.parasolidOption p0, JtkEntityFactory.environmentOption p1, sbyte* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int vh(uint p0);

    /// <summary>
    /// The C runtime's checked wide-to-multibyte conversion. p3 is the wide source, p1 the byte
    /// buffer of p2 bytes, and p4 the maximum to convert. On success it writes the converted
    /// length, counting the terminator, into p0 and returns 0; a nonzero return is an error code
    /// and leaves p1 unusable.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int wcstombs_s(ulong* p0, sbyte* p1, ulong p2, char* p3, ulong p4);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern ushort* vj(plmxml_api.String* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void vk(plmxml_api.String* p0, plmxml_api.String* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int vl(plmxml_api.String* p0, sbyte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.String* vm();

    /// <summary>
    /// vn has three overloads: two Strings, a String plus a byte string, and a single String. Calls
    /// resolve by argument types, so another overload with one of these parameter lists would not
    /// compile.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.String* vn(plmxml_api.String* p0, plmxml_api.String* p1);

    /// <summary>
    /// The Win32 short-path lookup. On success it returns the length written to p1 in characters,
    /// without the terminator. If p2 is too small it returns the size needed including the
    /// terminator, and it returns 0 on failure, so callers must compare the return against p2 and
    /// not only test for zero.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern uint GetShortPathNameW(char* p0, char* p1, uint p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int vo();

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int vp(int p0, sbyte** p1, int p2, sbyte** p3, plmxml_api.AllocatorBase* p4, plmxml_api.DeAllocatorBase* p5);

    /// <summary>
    /// The Win32 locale query. It writes the item p1 for locale p0 into p2, which holds p3
    /// characters, and returns the count written including the terminator. It returns 0 on failure,
    /// and with p3 of 0 it returns the buffer size needed.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int GetLocaleInfoW(uint p0, uint p1, char* p2, int p3);

    /// <summary>
    /// Returns the calling thread's locale identifier, the kind of value GetLocaleInfoW takes as
    /// its first argument.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern uint GetThreadLocale();

    /// <summary>
    /// The C runtime's wide-character setlocale. p0 is the category and p1 the locale name. It
    /// returns the resulting locale string or a null pointer when the request fails; a null p1 only
    /// queries the current setting.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern char* _wsetlocale(int p0, char* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void vq(plmxml_api.String* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.String* vn(plmxml_api.String* p0, sbyte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void vr(plmxml_api.Handle* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void* vs(ulong p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void vt(void* p0, int p1, ulong p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void vu(void* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void vv(void* p0, void* p1, ulong p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int vw(void* p0, void* p1, ulong p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.String* vx(plmxml60.CompoundRep* p0, plmxml_api.String* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml60.CompoundRep* vy(plmxml60.Representation* p0, int p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int vz(plmxml60.Representation* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.String* wa(plmxml_api.String* p0, plmxml_api.String* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int wb(plmxml60.Representation* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.String* wc(plmxml60.Representation* p0, plmxml_api.String* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int wd(plmxml60.Representation* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void we(plmxml60.ProductRevisionView* p0, plmxml_api.bb* p1, plmxml_api.Configuration* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int wf(plmxml60.ProductRevisionView* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void wg(plmxml60.ProductRevisionView* p0, plmxml_api.au* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void wh(plmxml60.StructureRevisionView* p0, plmxml_api.bb* p1, plmxml_api.Configuration* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int wi(plmxml60.StructureRevisionView* p0);

    /// <summary>
    /// wj is overloaded for two enum pointer types, ePartType here and eProductViewUsageType
    /// further down; the pointer types alone decide which one binds.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int wj(plmxml60.ePartType* p0, plmxml60.ePartType* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void wk(plmxml60.ePartType* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml60.ePartType* wl(plmxml60.ProductRevisionView* p0, plmxml60.ePartType* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int wm(plmxml60.StructureUsage* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml60.IdObject* wn(plmxml60.Occurrence* p0, int p1, plmxml_api.Configuration* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int wo(plmxml60.Occurrence* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int wp(plmxml60.Occurrence* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.String* wq(plmxml_api.Object* p0, plmxml_api.String* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int wr(plmxml_api.String* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* ws(plmxml60.AssociatedDataSet* p0, plmxml_api.Result* p1, plmxml_api.Handle* p2, plmxml_api.Configuration* p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* wt(plmxml_api.Object* p0, plmxml_api.Result* p1, plmxml_api.bd* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.String* wu(plmxml60.ExternalFile* p0, plmxml_api.String* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.String* wv(plmxml60.ExternalFile* p0, plmxml_api.String* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* ww(plmxml60.DataSet* p0, plmxml_api.Result* p1, int p2, plmxml_api.Handle* p3, plmxml_api.Configuration* p4);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int wx(plmxml60.DataSet* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.String* wy(plmxml60.DataSet* p0, plmxml_api.String* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* wz(plmxml60.StructureUsage* p0, plmxml_api.Result* p1, plmxml_api.Handle* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml60.IdObject* xa(plmxml60.ProductView* p0, int p1, plmxml_api.Configuration* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void xb(plmxml60.eProductViewUsageType* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml60.eProductViewUsageType* xc(plmxml60.ProductView* p0, plmxml60.eProductViewUsageType* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int wj(plmxml60.eProductViewUsageType* p0, plmxml60.eProductViewUsageType* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void xd(plmxml60.StructureDef* p0, plmxml_api.at* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Object* xe(plmxml_api.Object* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* xf(plmxml60.ProductRevisionView* p0, plmxml_api.Result* p1, int p2, plmxml_api.Handle* p3, plmxml_api.Configuration* p4);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int xg(plmxml60.ProductRevisionView* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int xh(plmxml60.ProductRevisionView* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* xi(plmxml60.StructureRevisionView* p0, plmxml_api.Result* p1, int p2, plmxml_api.Handle* p3, plmxml_api.Configuration* p4);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int xj(plmxml60.StructureRevisionView* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int xk(plmxml60.StructureRevisionView* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.String* xl(plmxml60.Managed* p0, plmxml_api.String* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int xm(plmxml_api.String* p0, sbyte* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* xn(plmxml60.AssociatedFolder* p0, plmxml_api.Result* p1, plmxml_api.Handle* p2, plmxml_api.Configuration* p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int xo(plmxml60.ProductView* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void xp(plmxml60.ConstructionGeometry* p0, plmxml_api.ax* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void xq(plmxml60.ConstructionGeometry* p0, plmxml_api.ay* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void xr(plmxml60.ConstructionGeometry* p0, plmxml_api.az* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void xs(plmxml60.ConstructionGeometry* p0, plmxml_api.aw* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int xt(plmxml60.GDEInstanceGroup* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int xu(plmxml_api.Object* p0, short* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* xv(plmxml60.Ann3DInstance* p0, plmxml_api.Result* p1, plmxml_api.Handle* p2, plmxml_api.Configuration* p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* xw(plmxml60.StructureUsage* p0, plmxml_api.Result* p1, plmxml_api.Handle* p2, plmxml_api.Configuration* p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void xx(plmxml60.GDEInstanceGroup* p0, plmxml_api.ar* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int xy(plmxml_api.Handle* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* xz(plmxml60.StructureUsage* p0, plmxml_api.Result* p1, plmxml_api.Handle* p2, plmxml_api.Configuration* p3);

    /// <summary>
    /// ya has two overloads that differ only in the third parameter, a String pointer or a bc
    /// pointer.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* ya(plmxml_api.Object* p0, plmxml_api.Result* p1, plmxml_api.String* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.String* vn(plmxml_api.String* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml60.Transform* yb(plmxml60.StructureUsage* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void yc(plmxml60.AttribOwner* p0, plmxml_api.ba* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* ya(plmxml_api.Object* p0, plmxml_api.Result* p1, plmxml_api.bc* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void yd(plmxml60.eUserValueDataType* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml60.eUserValueDataType* ye(plmxml60.UserValue* p0, plmxml60.eUserValueDataType* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.String* yf(plmxml_api.EnumBase* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.String* yg(plmxml60.UserValue* p0, plmxml_api.String* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int yh(plmxml60.UserValue* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.String* yi(plmxml60.UserValue* p0, plmxml_api.String* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int yj(plmxml60.UserValue* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void yk(plmxml60.UserData* p0, plmxml_api.av* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.String* yl(plmxml60.DescriptionObject* p0, plmxml_api.String* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int ym(plmxml60.DescriptionObject* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.String* yn(plmxml60.UserData* p0, plmxml_api.String* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int yo(plmxml60.UserData* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* yp(plmxml60.DocumentHeader* p0, plmxml_api.Result* p1, int p2, plmxml_api.Handle* p3, plmxml_api.Configuration* p4);

    /// <summary>
    /// yq is declared twice, once with just a Handle pointer and once with a Handle and an Object
    /// pointer, and calls bind by argument count.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Handle* yq(plmxml_api.Handle* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int yr(plmxml60.DocumentHeader* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml60.IdObject* ys(plmxml60.InstanceGraph* p0, plmxml_api.Configuration* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int yt(plmxml60.InstanceGraph* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml60.IdObject* yu(plmxml60.InstanceGraph* p0, int p1, plmxml_api.Configuration* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int yv(plmxml60.InstanceGraph* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int yw(plmxml60.InstanceGraph* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml60.InstanceGraph* yx(plmxml60.StructureDef* p0, int p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml60.ProductDef* yy(plmxml60.Document* p0, int p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml60.DocumentHeader* yz(plmxml60.Document* p0, int p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* za(plmxml_api.Object* p0, plmxml_api.Result* p1, plmxml_api.String* p2, plmxml_api.Configuration* p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* zb(plmxml_api.Result* p0, plmxml_api.Result* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int zc(sbyte* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.String* zd(plmxml60.DocumentBase* p0, plmxml_api.String* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Object* ze(plmxml_api.Handle* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int zf(plmxml_api.Object* p0, short* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int zg(plmxml_api.Error* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Error* zh(plmxml_api.Result* p0, int p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int zi(plmxml_api.Result* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.String* zj(plmxml_api.Result* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int zk(plmxml_api.Result* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void zl(plmxml_api.Result* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* zm(plmxml_api.Result* p0, plmxml_api.String* p1, plmxml_api.Configuration* p2, plmxml_api.be* p3);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Configuration* zn(plmxml_api.Configuration* p0, plmxml_api.String* p1, plmxml_api.String* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void zo(plmxml_api.Configuration* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Configuration* zp(plmxml_api.Configuration* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml60.InstanceGraph* zq(plmxml60.StructureDef* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml60.ProductDef* zr(plmxml60.Document* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* zs(plmxml60.DocumentBase* p0, plmxml_api.Result* p1, plmxml_api.String* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* zt(plmxml60.DocumentBase* p0, plmxml_api.Result* p1, plmxml_api.String* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* zu(plmxml60.DocumentBase* p0, plmxml_api.Result* p1, plmxml_api.String* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml60.Document* zv(plmxml60.Document* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* zw(plmxml60.ProductRevisionView* p0, plmxml_api.Result* p1, plmxml60.ePartType* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Handle* yq(plmxml_api.Handle* p0, plmxml_api.Object* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* zx(plmxml60.StructureUsage* p0, plmxml_api.Result* p1, plmxml_api.Handle* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* zy(plmxml60.StructureUsage* p0, plmxml_api.Result* p1, plmxml60.Transform* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int zz(plmxml60.StructureRevisionView* p0, plmxml60.IdObject* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern int aaa(plmxml60.InstanceGraph* p0, plmxml60.IdObject* p1);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* aab(plmxml60.InstanceGraph* p0, plmxml_api.Result* p1, plmxml60.Instance* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml60.ProductInstance* aac(plmxml60.ProductInstance* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* aad(plmxml60.ProductRevisionView* p0, plmxml_api.Result* p1, plmxml60.Representation* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* aae(plmxml60.Representation* p0, plmxml_api.Result* p1, plmxml60.eRepresentationFormatType* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* aaf(plmxml60.Representation* p0, plmxml_api.Result* p1, plmxml_api.String* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml60.Representation* aag(plmxml60.Representation* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* aah(plmxml60.DescriptionObject* p0, plmxml_api.Result* p1, plmxml_api.String* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* aai(plmxml60.InstanceGraph* p0, plmxml_api.Result* p1, plmxml60.StructureRevisionView* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml60.ProductRevisionView* aaj(plmxml60.ProductRevisionView* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml_api.Result* aak(plmxml_api.Object* p0, plmxml_api.Result* p1, plmxml_api.bc* p2);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern plmxml60.Transform* aal(plmxml60.Transform* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void aam(void* p0);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void* aan(ulong p0);

    /// <summary>
    /// Maps the status from vo to a bool. Zero gives true; any other value, positive or negative,
    /// gives false. The bool is marshaled as a single byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TerminatePlmXmlSDK()
    {
        return (vo() == 0) ? true : false;
    }

    /// <summary>
    /// Moves source to dest, replacing a dest that already exists, and returns true only when the
    /// move finished. Exceptions from File.Delete or File.Move, such as an access or I/O failure,
    /// are not caught and reach the caller.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool MoveFile(string source, string dest)
    {
        bool result;
        // All four checks must pass: both paths non-empty, the source present, and the two strings
        // different when compared ignoring case. For example, MoveFile with C:\Out\A.xml and
        // c:\out\a.xml returns false without touching the disk, because deleting dest first would
        // remove the source itself.
        if (!string.IsNullOrEmpty(source) && !string.IsNullOrEmpty(dest) && System.IO.File.Exists(source) && string.Compare(source, dest, true) != 0)
        {
            if (System.IO.File.Exists(dest))
            {
                // File.Move does not overwrite an existing file, so the target is removed first.
                System.IO.File.Delete(dest);
            }
            System.IO.File.Move(source, dest);
            result = true;
        }
        else
        {
            // Rejected input raises no exception, so false is the only signal and does not say
            // which check failed.
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Handler for AppDomain.AssemblyResolve. It looks for the requested assembly as a .dll two
    /// directory levels above the application base and loads it with Assembly.LoadFrom. Any failure
    /// gives null, which tells the runtime this handler could not supply the assembly.
    /// </summary>
    internal static System.Reflection.Assembly ResolveAssembly(object sender, System.ResolveEventArgs args)
    {
        System.Reflection.Assembly result;
        try
        {
            string text = args.Name.Substring(0, args.Name.IndexOf(','));
            // GetFullPath folds the ..\..\ into an absolute folder, so a base of C:\app\bin\x64\
            // gives C:\app\. The plain concatenation relies on BaseDirectory ending with a
            // separator.
            string fullPath = System.IO.Path.GetFullPath(System.AppDomain.CurrentDomain.BaseDirectory + "..\\..\\");
            string path = System.IO.Path.Combine(fullPath, "OblaLio.exe");
            // A missing OblaLio.exe is only traced. The lookup goes on, and the .dll is still
            // looked for in the same folder.
            if (!System.IO.File.Exists(path))
            {
                System.Diagnostics.Trace.WriteLine(string.Format("Could not locate OblaLio at: {0}", path));
            }
            // The candidate is that folder plus the simple name and .dll, for example
            // C:\app\Sample.Lib.dll. Assemblies shipped as .exe are not looked for under their own
            // name.
            string path2 = System.IO.Path.Combine(fullPath, text + ".dll");
            System.Diagnostics.Trace.WriteLine("Loading: " + path2);
            // LoadFrom throws when the file is absent or is not a valid assembly, and that
            // exception falls to the catch below.
            result = System.Reflection.Assembly.LoadFrom(path2);
        }
        catch (System.Exception ex)
        {
            // Only the message text is traced; the stack and inner exceptions are dropped.
            System.Diagnostics.Trace.WriteLine(ex.Message);
            // Returning null instead of throwing lets the runtime raise its own load failure for
            // the original request.
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Managed entry point. It registers ResolveAssembly, then runs the command-line processing and
    /// returns its int result unchanged.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    internal static int wmain()
    {
        // The handler is attached before ProcessPlmXmlTranslatorCommandLine runs, because
        // assemblies that method references are resolved when it is first compiled or called;
        // attaching later would miss those loads. The subscription is never removed, so it lasts
        // for the life of the domain.
        System.AppDomain.CurrentDomain.AssemblyResolve += ResolveAssembly;
        return ProcessPlmXmlTranslatorCommandLine();
    }

    /// <summary>
    /// Always throws. It wraps the exception that first broke module loading together with the one
    /// raised while cleaning up, so neither is lost. nestedException is null when the cleanup
    /// failure gave no exception object.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException)
    {
        throw new c.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>
    /// Passes handler to AddHandler on b.ModuleUninitializer._ModuleUninitializer;
    /// RegisterUnloadHandler uses this to hook DomainUnload.
    /// </summary>
    internal static void RegisterModuleUninitializer(System.EventHandler handler)
    {
        b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Ignores cookie and always returns 0.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static int KeepAliveCallback(void* cookie)
    {
        System.GC.KeepAlive(2147483647);
        return 0;
    }

    /// <summary>
    /// True in either of two cases: st returns true while mg is false, or su returns true while mm
    /// is false and the native startup state is still uninitialized. ExitCallback clears mg and mm
    /// and can reset that state to uninitialized, which makes this true again.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInitializationRequired()
    {
        return (st() && !mg) || (su() && !mm && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
    }

    /// <summary>
    /// Returns me unchanged; this is not startupFlag, which only ResetStartupFlag touches here.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ReadStartupState()
    {
        return me;
    }

    /// <summary>
    /// Each Reset method sets one field back to its zero value: 0 for the int flags, false for
    /// startupFlag, and (c.Progress)0 for the four Progress fields. None of them uses Interlocked,
    /// unlike DomainUnload's handling of unloadHandled.
    /// </summary>
    internal static void ResetInitializedFlag()
    {
        initializedFlag = 0;
    }

    internal static void ResetUnloadHandled()
    {
        unloadHandled = 0;
    }

    internal static void ResetStartupFlag()
    {
        startupFlag = false;
    }

    internal static void ResetProcessProgress()
    {
        processProgress = (c.Progress)0;
    }

    internal static void ResetVtableProgress()
    {
        vtableProgress = (c.Progress)0;
    }

    internal static void ResetDomainProgress()
    {
        domainProgress = (c.Progress)0;
    }

    internal static void ResetNativeProgress()
    {
        nativeProgress = (c.Progress)0;
    }

    /// <summary>
    /// Stores the default-appdomain failure text in the support's message slot before calling sx.
    /// If sx throws and the failure is reported through GetMessage, the message therefore names
    /// this stage rather than the general one.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static void InitializeDefaultDomain(c.LanguageSupport* support)
    {
        SetMessage(support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        sx();
    }

    /// <summary>
    /// Stores the unload-registration failure text, then registers DomainUnload through
    /// RegisterModuleUninitializer, so a failure during registration is reported with this stage's
    /// message.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static void RegisterUnloadHandler(c.LanguageSupport* support)
    {
        SetMessage(support, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(DomainUnload);
    }

    /// <summary>
    /// Runs _app_exit_callback. DomainUnload and Cleanup both call it after decrementing mh and
    /// before deciding whether to call to.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static void InvokeAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Tears down in a fixed order. _exit_callback runs first, then mg is cleared. When mj is set,
    /// _cexit runs, the native startup state goes back to uninitialized and mj is cleared, so this
    /// step runs at most once per setting of mj. mm is cleared last. Returns 0 in every case and
    /// ignores cookie.
    /// </summary>
    [System.Security.SecurityCritical]
    internal unsafe static int ExitCallback(void* cookie)
    {
        _exit_callback();
        mg = false;
        if (mj)
        {
            _cexit();
            // Going back to uninitialized is one of the conditions IsInitializationRequired tests,
            // so a later check can report that initialization is needed again.
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            mj = false;
        }
        mm = false;
        return 0;
    }

    /// <summary>
    /// Unload handler registered through RegisterUnloadHandler. It does its work at most once per
    /// value of unloadHandled, and only when initializedFlag is nonzero.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    internal static void DomainUnload(object sender, System.EventArgs e)
    {
        // The && evaluates initializedFlag first, so while it is 0 no exchange is made and
        // unloadHandled stays 0. Interlocked.Exchange returns the old value, so only the first
        // caller to see 0 enters; a repeated notification finds 1 and returns.
        if (initializedFlag != 0 && System.Threading.Interlocked.Exchange(ref unloadHandled, 1) == 0)
        {
            // The decrement result is captured before the callback runs, so arg records whether
            // this call took mh to zero. With mh at 1 it becomes 0 and to is called; with mh at 2
            // it becomes 1 and to is skipped.
            bool arg = System.Threading.Interlocked.Decrement(ref mh) == 0;
            InvokeAppExitCallback();
            if (arg)
            {
                to();
            }
        }
    }

    /// <summary>
    /// Takes back the count that Initialize added when loading fails, using the same decrement,
    /// exit-callback and to steps as DomainUnload. Any exception from these steps goes to
    /// ThrowNestedModuleLoadException, so the caller gets a failure that still carries
    /// innerException.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal unsafe static void Cleanup(c.LanguageSupport* support, System.Exception innerException)
    {
        try
        {
            // Only the call that brings mh to zero calls to; other loads still counted in mh keep
            // it from running.
            bool arg = System.Threading.Interlocked.Decrement(ref mh) == 0;
            InvokeAppExitCallback();
            if (arg)
            {
                to();
            }
        }
        catch (System.Exception nestedException)
        {
            // A System.Exception thrown by the cleanup steps travels as the nested exception next
            // to innerException.
            ThrowNestedModuleLoadException(innerException, nestedException);
        }
        catch
        {
            // The general catch takes whatever the first catch did not, and passes null because it
            // has no exception object.
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    /// <summary>
    /// Puts a fresh GCHandle into the first eight bytes of support and returns the same pointer.
    /// SetMessage and GetMessage need this to have run first, and DestructLanguageSupport releases
    /// the handle.
    /// </summary>
    [System.Security.SecurityCritical]
    internal unsafe static c.LanguageSupport* ConstructLanguageSupport(c.LanguageSupport* support)
    {
        AllocateHandle(support);
        return support;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot. After this, GetMessage or SetMessage on the same
    /// support fails, because GCHandle.FromIntPtr rejects a zero value.
    /// </summary>
    [System.Security.SecurityCritical]
    internal unsafe static void DestructLanguageSupport(c.LanguageSupport* support)
    {
        FreeHandle(support);
    }

    /// <summary>
    /// Loads the module: it sets the general failure message, counts this load in mh, then runs tl.
    /// On any failure it takes the count back through Cleanup if the count was made, then throws a
    /// module load exception carrying whatever message the support holds at that moment.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal unsafe static void Initialize(c.LanguageSupport* support)
    {
        // Starts false, so a failure before the increment, for example in SetMessage, skips
        // Cleanup and leaves mh untouched.
        bool incremented = false;
        // Marks the following try as a constrained execution region, so the runtime prepares its
        // handlers in advance and they are less likely to fail for lack of resources.
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // This general text stays as the error message unless a later SetMessage call on the
            // same support replaces it.
            SetMessage(support, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // The increment and the setting of incremented sit together in the finally block of a
                // constrained region, so an asynchronous abort cannot separate them. The catch
                // blocks below rely on incremented to undo the increment only when it really happened.
                System.Threading.Interlocked.Increment(ref mh);
                incremented = true;
            }
            // tl runs after the increment, so any exception it raises reaches a catch with
            // incremented already true.
            tl(support);
        }
        catch (System.Exception innerException)
        {
            // Cleanup runs before the exception is built, so the count in mh is taken back even
            // though the load exception below always propagates.
            if (incremented)
            {
                Cleanup(support, innerException);
            }
            // GetMessage is read after Cleanup, so the text is whatever was last stored on this
            // support, and innerException becomes the cause.
            ThrowModuleLoadException(GetMessage(support), innerException);
        }
        catch
        {
            if (incremented)
            {
                Cleanup(support, null);
            }
            // Same path as above for a throw that is not a System.Exception; the load exception
            // then has no inner cause.
            ThrowModuleLoadException(GetMessage(support), null);
        }
    }

    /// <summary>
    /// Reads the first eight bytes of support as a GCHandle and returns its target as a string. The
    /// result is null when no message has been set since AllocateHandle, and the cast throws if the
    /// target is not a string.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static string GetMessage(c.LanguageSupport* support)
    {
        // The handle slot is read as a 64-bit value at offset zero. SetMessage, FreeHandle and
        // AllocateHandle use the same layout, so all four must change together.
        System.IntPtr value = new System.IntPtr(*(long*)support);
        System.Runtime.InteropServices.GCHandle gCHandle = System.Runtime.InteropServices.GCHandle.FromIntPtr(value);
        return (string)gCHandle.Target;
    }

    /// <summary>
    /// Replaces the handle's target with message and allocates no new handle, so repeated calls
    /// reuse one handle and the previous string becomes collectable. It returns support so calls
    /// can be chained.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static c.LanguageSupport* SetMessage(c.LanguageSupport* support, string message)
    {
        System.IntPtr value = new System.IntPtr(*(long*)support);
        System.Runtime.InteropServices.GCHandle gCHandle = System.Runtime.InteropServices.GCHandle.FromIntPtr(value);
        gCHandle.Target = message;
        return support;
    }

    /// <summary>
    /// Frees the handle and writes 0 into the slot so the stale value is not reused. A second call
    /// finds zero, and FromIntPtr throws.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static void FreeHandle(c.LanguageSupport* support)
    {
        System.IntPtr value = new System.IntPtr(*(long*)support);
        System.Runtime.InteropServices.GCHandle gCHandle = System.Runtime.InteropServices.GCHandle.FromIntPtr(value);
        gCHandle.Free();
        *(long*)support = 0L;
    }

    /// <summary>
    /// GCHandle.Alloc(null) creates a normal handle with no target yet, and ToIntPtr turns it into
    /// the number stored in the slot; SetMessage fills in the target later. Any earlier value in
    /// the slot is overwritten without being freed, so this must be paired with exactly one
    /// FreeHandle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static c.LanguageSupport* AllocateHandle(c.LanguageSupport* support)
    {
        System.IntPtr value = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null));
        *(long*)support = value.ToInt64();
        return support;
    }

    /// <summary>
    /// Turns lockHandle back into a GCHandle and returns it boxed as a ValueType, or null when
    /// lockHandle is null, so a caller must test for null before unboxing.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static System.ValueType GetLockHandle()
    {
        if (lockHandle != null)
        {
            System.IntPtr value = new System.IntPtr(lockHandle);
            return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(value);
        }
        return null;
    }

    /// <summary>
    /// True when ub returns a non-null value; AddLockReference uses this to decide whether to make
    /// a new lock object.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsLockCreated()
    {
        return ub() != null;
    }

    /// <summary>
    /// When no lock exists, it stores a new object through SetLockObject and restarts the count at
    /// 0, then increments. The first call therefore leaves the count at 1, and each later call adds
    /// one. The count is a plain field, updated without Interlocked.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void AddLockReference()
    {
        if (!IsLockCreated())
        {
            SetLockObject(new object());
            // Restarting here drops any old count, so the count reflects only references taken
            // since this lock object was made.
            lockReferenceCount = 0;
        }
        lockReferenceCount++;
    }

    /// <summary>
    /// Decrements the count and calls uc when it reaches 0. After two AddLockReference calls, the
    /// first RemoveLockReference leaves 1 and the second reaches 0 and calls uc. A call when the
    /// count is already 0 takes it to -1, which is not 0, so uc is not called.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void RemoveLockReference()
    {
        lockReferenceCount--;
        if (lockReferenceCount == 0)
        {
            uc();
        }
    }

    /// <summary>
    /// Takes one reference and reports whether a lock now exists according to IsLockCreated; each
    /// call is to be matched by one ReleaseLock.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool InitializeLock()
    {
        AddLockReference();
        return IsLockCreated();
    }

    /// <summary>
    /// Gives up one reference taken by InitializeLock by passing straight to RemoveLockReference.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ReleaseLock()
    {
        RemoveLockReference();
    }
}
