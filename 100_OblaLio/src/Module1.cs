/*
 * Declares the static globals and native entry points that the rest of Module1 calls into. The
 * fields are value-type statics pinned at fixed addresses, so a pointer taken to one stays valid.
 * Most methods are extern with bodies in unmanaged code: C runtime stdio, math, string, allocation
 * and multibyte routines, Win32 code-page conversion, the Visual C++ OpenMP runtime, and routines
 * over LatticeAPI, VDBUtilsAPI, UtilsAPI and mesh-layout types. Only wfh and the one-argument wfi
 * have managed bodies, and they forward to NewArray and DeleteArray. Many names are overloaded, so
 * the argument types decide which native routine runs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps each static value-type field below at one address for its whole
    /// lifetime, so a pointer handed to native code or held in unsafe code stays valid across
    /// garbage collections. Without it such a pointer could go stale. As statics, all these fields
    /// start at zero or null until assigned.
    /// </summary>
    [FixedAddressValueType]
    internal static int FlagCounter;
    [FixedAddressValueType]
    internal static ab.Progress PrimaryProgress;
    [FixedAddressValueType]
    internal static ab.Progress SecondaryProgress;
    [FixedAddressValueType]
    internal static int RetryCount;
    [FixedAddressValueType]
    internal static ab.Progress TertiaryProgress;
    [FixedAddressValueType]
    internal static ab.Progress QuaternaryProgress;
    /// <summary>
    /// The field is an untyped void*, so reading or writing it needs an unsafe context. Its meaning
    /// comes only from the code that stores and reads it, alongside the int count declared next.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* ExitListPointer;
    [FixedAddressValueType]
    internal static int ExitListCount;


    #region P/Invoke declarations for <globals>
    /// <summary>
    /// Each extern here uses MethodImplOptions.Unmanaged and has no DllImport, so its body is
    /// native code and no library name or entry point is looked up by name.
    /// SuppressUnmanagedCodeSecurity skips the unmanaged-code permission stack walk on each call
    /// where the runtime performs one. An sbyte* parameter carries a C char pointer, which must
    /// point at memory that does not move during the call, such as native memory or a fixed buffer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wfg(sbyte* p0);
    /// <summary>
    /// The C++ runtime's operator new[] and delete[] (new int[n], msclr's string buffers): the runtime's stand-ins
    /// beside them (stubs/std Module1.Runtime.cs), blocks of the process heap.
    /// </summary>
    internal static unsafe void* wfh(ulong p0) => NewArray(p0);
    /// <summary>
    /// This forwards the pointer to DeleteArray and belongs with blocks from wfh, which come from
    /// NewArray. The native wfi below shares this name but takes a second ulong argument, so the
    /// argument count decides whether the managed or the native routine runs.
    /// </summary>
    internal static unsafe void wfi(void* p0) => DeleteArray(p0);
    /// <summary>
    /// PreserveSig keeps the native signature exactly as declared: a void return with no
    /// translation of a failure code into an exception. The ulong matches a 64-bit size_t.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wfi(void* p0, ulong p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] internal static extern uint wfj(ulong p0);
    /// <summary>
    /// wfk and wfm share one signature, as do wfl and wfn below, so swapping one name for its twin
    /// still compiles. The enum arguments pass by value as their underlying integers.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern float wfk(LatticeAPI.Spine.Type p0, float p1, float p2);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern float wfl(VDBUtilsAPI.SurfaceType p0, float p1);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern float wfm(LatticeAPI.Spine.Type p0, float p1, float p2);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern float wfn(VDBUtilsAPI.SurfaceType p0, float p1);
    /// <summary>
    /// The U1 return reads the native one-byte bool. Without it the default four-byte Win32 BOOL
    /// marshaling would read three extra bytes, and stray bits there could turn false into true.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool wfo(PointSetPointDist3Df* p0, float p1, float p2, float p3, float p4, IntPointerView* p5);
    /// <summary>
    /// This is one of four families, each over one object type: PointSetPointDist3Df here, then
    /// CloudObjDist3Df, PolyObjDist3Df and MeshObjDist3Df. Each family has a bool call taking float
    /// arguments, a void call taking only the object pointer, and a call returning the same pointer
    /// type from the object pointer plus inputs.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wfp(PointSetPointDist3Df* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe PointSetPointDist3Df* wfq(PointSetPointDist3Df* p0, float* p1, int p2);
    /// <summary>
    /// The float* and int* arguments point at caller memory the native side may read or write. They
    /// must stay valid, and must not move, until the call returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool wfr(CloudObjDist3Df* p0, float p1, float p2, float p3, float* p4, int* p5);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wfs(CloudObjDist3Df* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe CloudObjDist3Df* wft(CloudObjDist3Df* p0, li* p1);
    /// <summary>
    /// ceilf rounds toward positive infinity, so ceilf(2.1f) is 3 and ceilf(-2.1f) is -2.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern float ceilf(float p0);
    /// <summary>
    /// The _vcomp_ names are entry points of the Visual C++ OpenMP runtime. This one takes the
    /// lower bound, upper bound and step of a static loop and writes the calling thread's share of
    /// that range through the two int pointers. _vcomp_for_static_end below ends that loop, so the
    /// two are called as a pair.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void _vcomp_for_static_simple_init(int p0, int p1, int p2, IntPtr p3, int* p4, int* p5);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern void _vcomp_for_static_end();
    /// <summary>
    /// This has the same signature as wfg: one C string pointer and no result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wfu(sbyte* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wfv(LatticeAPI.Model* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wfw(LatticeAPI.Mesh* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool wfx(PolyObjDist3Df* p0, float p1, float p2, float p3, float* p4, int* p5, float* p6);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wfy(PolyObjDist3Df* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe PolyObjDist3Df* wfz(PolyObjDist3Df* p0, li* p1, polySegs* p2);
    /// <summary>
    /// wga returns a raw double pointer. Its length is not expressed in the signature, so any
    /// indexing through it depends on how the native side sized the data.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe double* wga(LatticeAPI.Model* p0, LatticeAPI.Model.Field* p1, uint p2);
    /// <summary>
    /// wgb has two overloads: this one from a Spine and a Mask, and another further down from a
    /// Spine, an IVec3f pointer and an ICell3 pointer. Both return a Model pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe LatticeAPI.Model* wgb(LatticeAPI.Spine* p0, LatticeAPI.Model.Mask* p1);
    /// <summary>
    /// This is the widest of the bool family calls: three floats, then an int pointer and four
    /// float pointers. Each pointer must be valid for the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool wgc(MeshObjDist3Df* p0, float p1, float p2, float p3, float* p4, int* p5, float* p6, float* p7, float* p8);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wgd(MeshObjDist3Df* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe MeshObjDist3Df* wge(MeshObjDist3Df* p0, li* p1, meshTris* p2);
    /// <summary>
    /// wgf and wgg each take a Mesh, a buffer pointer and a 64-bit length, and return a pointer of
    /// the buffer's type. wgh and wgi take only the Mesh and return a 64-bit value.
    /// VDBUtilsAPI.Mesh follows the same pattern in wjh, wji, wjj and wjk.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe UtilsAPI.ICell3* wgf(LatticeAPI.Mesh* p0, UtilsAPI.ICell3* p1, ulong p2);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe UtilsAPI.IVec3f* wgg(LatticeAPI.Mesh* p0, UtilsAPI.IVec3f* p1, ulong p2);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe ulong wgh(LatticeAPI.Mesh* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe ulong wgi(LatticeAPI.Mesh* p0);
    /// <summary>
    /// Each of the three bool arguments is marshaled as a single byte by U1, matching a native
    /// one-byte bool. Without it each would be sent as four bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe LatticeAPI.Mesh* wgj(LatticeAPI.Model* p0, float p1, [MarshalAs(UnmanagedType.U1)] bool p2, [MarshalAs(UnmanagedType.U1)] bool p3, [MarshalAs(UnmanagedType.U1)] bool p4);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe LatticeAPI.Model* wgb(LatticeAPI.Spine* p0, UtilsAPI.IVec3f* p1, UtilsAPI.ICell3* p2);
    /// <summary>
    /// floorf rounds toward negative infinity, so floorf(-2.1f) is -3 while floorf(2.9f) is 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern float floorf(float p0);
    /// <summary>
    /// These calls take NativeLayouts types named after the C++ standard library's locale and
    /// stream internals: _Locinfo, ios_base, locale, codecvt_base and _Lockit. Any managed read of
    /// their fields relies on the struct matching the native layout.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe _Cvtvec* wgk(NativeLayouts._Locinfo* p0, _Cvtvec* p1);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe ushort* wgl(NativeLayouts._Locinfo* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe ushort* wgm(NativeLayouts._Locinfo* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int wgn(NativeLayouts.ios_base* p0, int p1, int p2);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wgo(NativeLayouts.fo* p0);
    /// <summary>
    /// wgp also has an int overload further down. An int argument picks that one and a float picks
    /// this one. A double argument matches neither without a cast.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe NativeLayouts.fp* wgp(NativeLayouts.fp* p0, float p1);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wgq(NativeLayouts.fr* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wgr(NativeLayouts.fs* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe NativeLayouts.fo* wgs(NativeLayouts.fo* p0, NativeLayouts.fr* p1, int p2);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe sbyte* wgt(NativeLayouts.fr* p0);
    /// <summary>
    /// wgu has this three-pointer form and a two-pointer form further down. The argument count
    /// picks the routine.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wgu(NativeLayouts.fr* p0, sbyte* p1, sbyte* p2, sbyte* p3);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe sbyte* wgv(NativeLayouts.fr* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wgw(NativeLayouts.fr* p0, sbyte* p1, sbyte* p2, sbyte* p3);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wgx(NativeLayouts.fr* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe sbyte* wgy(NativeLayouts.fr* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe sbyte* wgz(NativeLayouts.fr* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe sbyte* wha(NativeLayouts.fr* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe sbyte* whb(NativeLayouts.fr* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe NativeLayouts.fs* whc(NativeLayouts.fs* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wgu(NativeLayouts.fr* p0, sbyte* p1, sbyte* p2);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe sbyte* whd(NativeLayouts.fr* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe NativeLayouts.fr* whe(NativeLayouts.fr* p0);
    /// <summary>
    /// log2 returns the base-2 exponent, so log2(8.0) is 3. Zero gives negative infinity, and
    /// negative input gives NaN.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern double log2(double p0);
    /// <summary>
    /// whf, mws, the CreateMeshInternal overloads and the other ConnectedMeshInternal calls carry
    /// PreserveSig, so their native signatures and pointer returns pass through unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] internal static extern unsafe NativeLayouts.EtAllocator* whf(ConnectedMeshInternal* p0, [MarshalAs(UnmanagedType.U1)] bool p1, int p2);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool whg(MeshObjDist3Df* p0, float p1, float p2, float p3, float p4, IntPointerView* p5, ahk* p6);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] internal static extern unsafe ConnectedMeshInternal* mws(ConnectedMeshInternal* p0, ConnectedMeshInternal* p1);
    /// <summary>
    /// CreateMeshInternal has three overloads. This one takes an int and an int pointer after the
    /// vertex buffer, the next takes a face buffer and a wy pointer, and a two-argument form takes
    /// an EtElement pointer. The argument types choose the routine.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] internal static extern unsafe ConnectedMeshInternal* CreateMeshInternal(NativeLayouts.EpHandle* p0, NativeLayouts.TriangleVertexBuffer* p1, int p2, int* p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] internal static extern unsafe ConnectedMeshInternal* CreateMeshInternal(NativeLayouts.EpHandle* p0, NativeLayouts.TriangleVertexBuffer* p1, NativeLayouts.TriangleFaceBuffer* p2, NativeLayouts.wy* p3);
    /// <summary>
    /// SortEdges takes a wy pointer, the same type that the four-argument CreateMeshInternal
    /// accepts last.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] internal static extern unsafe void SortEdges(NativeLayouts.wy* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe NativeLayouts.ael* whh(NativeLayouts.ael* p0, long p1);
    /// <summary>
    /// MultiByteToWideChar converts from code page p0 with flags p1. A source length of -1 means a
    /// null-terminated input whose terminator is converted too, and a destination size of 0 returns
    /// the needed length without writing. It returns the number of chars written, or 0 on failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);
    /// <summary>
    /// WideCharToMultiByte mirrors the call above. The last two pointers give a default char for
    /// unmappable input and receive whether it was used. Both must be null for UTF-8, or the call
    /// fails.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern uint whi();
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern void whj();
    /// <summary>
    /// calloc allocates count times size bytes and zeroes them. It returns null when the product
    /// overflows or memory runs out, so a null check must follow.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void* calloc(ulong p0, ulong p1);
    /// <summary>
    /// _Mbrtowc converts one multibyte character using the conversion data in the _Cvtvec. The
    /// _Mbstatet carries shift state between calls, so one state object must be reused across the
    /// characters of a string.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int _Mbrtowc(char* p0, sbyte* p1, ulong p2, _Mbstatet* p3, _Cvtvec* p4);
    /// <summary>
    /// The enter call takes the address of a lock slot and the leave call takes the slot's value.
    /// Each enter must be matched by a leave on the same slot's contents, or other threads block
    /// forever.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void _vcomp_enter_critsect(void** p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void _vcomp_leave_critsect(void* p0);
    /// <summary>
    /// acosf accepts only -1 to 1 and returns NaN outside that range. Its result lies in 0 to pi,
    /// so acosf(0) is about 1.5708.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern float acosf(float p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern float log2f(float p0);
    /// <summary>
    /// This is the 64-bit form of the static loop init above. The bounds and step are longs and the
    /// thread's range comes back through long pointers.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void _vcomp_for_static_simple_init_i8(long p0, long p1, long p2, IntPtr p3, long* p4, long* p5);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe ulong whk(NativeLayouts.locale.id* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool whl(NativeLayouts.codecvt_base* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool whm(NativeLayouts.ios_base* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int whn(NativeLayouts.ios_base* p0);
    /// <summary>
    /// who has a form with no extra argument and one taking a long. The argument count picks the
    /// routine.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe long who(NativeLayouts.ios_base* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe long who(NativeLayouts.ios_base* p0, long p1);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe NativeLayouts.fp* wgp(NativeLayouts.fp* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void whp(NativeLayouts.fp* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe long whq(NativeLayouts.fr* p0, sbyte* p1, long p2);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe long whr(NativeLayouts.fr* p0, sbyte* p1, long p2);
    /// <summary>
    /// whs and wht share this eight-parameter shape. The sbyte** arguments receive positions inside
    /// the caller's buffers, and wid below takes the first five of the same parameters.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int whs(NativeLayouts.fc* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int wht(NativeLayouts.fc* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe NativeLayouts.fp* whu(NativeLayouts.fp* p0, NativeLayouts.fr* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe long whv(NativeLayouts.fr* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void whw(NativeLayouts.fr* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe long whx(NativeLayouts.fr* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe sbyte* why(NativeLayouts.fr* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe sbyte* whz(NativeLayouts.fr* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe sbyte wia(NativeLayouts.fs* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe NativeLayouts.fr* wib(NativeLayouts.fs* p0);
    /// <summary>
    /// The bool argument is sent as one byte by U1, as for every bool parameter in this list.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wic(NativeLayouts.fs* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int wid(NativeLayouts.fc* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe NativeLayouts.fp* wie(NativeLayouts.fp* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wif(NativeLayouts.fp* p0);
    /// <summary>
    /// wig has this seven-pointer form and a form with only the first pointer. The argument count
    /// picks the routine.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wig(NativeLayouts.fr* p0, sbyte** p1, sbyte** p2, int* p3, sbyte** p4, sbyte** p5, int* p6);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wig(NativeLayouts.fr* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe NativeLayouts.locale* wih(NativeLayouts.fr* p0, NativeLayouts.locale* p1);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe NativeLayouts.fp* wii(NativeLayouts.fs* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int wij(NativeLayouts.fr* p0, sbyte p1);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe ulong wik(NativeLayouts.locale.facet** p0, NativeLayouts.locale* p1);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe long wil(NativeLayouts.fr* p0, sbyte* p1, long p2);
    /// <summary>
    /// wim returns a C stream pointer. The stdio calls further down take the same _iobuf type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe _iobuf* wim(sbyte* p0, int p1, int p2);
    /// <summary>
    /// _get_stream_buffer_pointers writes, through its three out parameters, the addresses of the
    /// stream's buffer base, current position and remaining count. It returns 0 on success.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int _get_stream_buffer_pointers(_iobuf* p0, sbyte*** p1, sbyte*** p2, int** p3);
    /// <summary>
    /// Unlike most declarations here, this one is bound with DllImport to the named export
    /// __acrt_iob_func of ucrtbase.dll under the cdecl convention. SetLastError saves the thread's
    /// last-error value right after the call.
    /// </summary>
    [DllImport("ucrtbase.dll", EntryPoint = "__acrt_iob_func", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool win();
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wio(VDBUtilsAPI.Mesh* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wip(VDBUtilsAPI.Grid* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wiq(VDBUtilsAPI.Filter* p0);
    /// <summary>
    /// _lock_file and _unlock_file must be paired on the same stream. A lock left held blocks every
    /// other thread using that stream.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void _lock_file(_iobuf* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void _unlock_file(_iobuf* p0);
    /// <summary>
    /// fread and fwrite return the number of whole items moved, not bytes. Reading items of 4 bytes
    /// with a count of 10 and only 22 bytes left returns 5.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe ulong fread(void* p0, ulong p1, ulong p2, _iobuf* p3);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe ulong fwrite(void* p0, ulong p1, ulong p2, _iobuf* p3);
    /// <summary>
    /// fgetpos and fsetpos pass the position through a 64-bit fpos_t, held here as a long. Each
    /// returns 0 on success.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int fgetpos(_iobuf* p0, long* p1);
    /// <summary>
    /// The offset is 64-bit, so positions past the range of ftell and fseek below can be reached.
    /// The origin argument is SEEK_SET, SEEK_CUR or SEEK_END.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int _fseeki64(_iobuf* p0, long p1, int p2);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int fsetpos(_iobuf* p0, long* p1);
    /// <summary>
    /// setvbuf must be called before any other operation on the stream. It returns nonzero if the
    /// mode or size is rejected.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int setvbuf(_iobuf* p0, sbyte* p1, int p2, ulong p3);
    /// <summary>
    /// Passing a null stream to fflush flushes every open output stream.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int fflush(_iobuf* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern void wir();
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wis(VDBUtilsAPI.Grid* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe VDBUtilsAPI.Grid* wiu(sbyte* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe VDBUtilsAPI.Grid* wiw(VDBUtilsAPI.Grid* p0, float* p1);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe VDBUtilsAPI.Grid* wix(VDBUtilsAPI.Grid* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wiz(VDBUtilsAPI.Mesh* p0, VDBUtilsAPI.Mesh* p1);
    /// <summary>
    /// wja has two overloads. This one takes a Grid, a float, a second Grid and an IndexMesh. The
    /// other takes a SurfaceType and three floats around the IndexMesh.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe VDBUtilsAPI.Mesh* wja(VDBUtilsAPI.Grid* p0, float p1, VDBUtilsAPI.Grid* p2, VDBUtilsAPI.IndexMesh* p3);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool wjb(VDBUtilsAPI.Filter* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool wjc(VDBUtilsAPI.Filter* p0, float p1);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe VDBUtilsAPI.Filter* wjd(VDBUtilsAPI.Grid* p0, [MarshalAs(UnmanagedType.U1)] bool p1);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe VDBUtilsAPI.Grid* wjf(VDBUtilsAPI.IndexMesh* p0, float p1, float p2, float p3, [MarshalAs(UnmanagedType.U1)] bool p4);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe VDBUtilsAPI.Mesh* wja(VDBUtilsAPI.Grid* p0, VDBUtilsAPI.SurfaceType p1, float p2, float p3, VDBUtilsAPI.IndexMesh* p4, float p5);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern void wjg();
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe UtilsAPI.ICell3* wjh(VDBUtilsAPI.Mesh* p0, UtilsAPI.ICell3* p1, ulong p2);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe ulong wji(VDBUtilsAPI.Mesh* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe UtilsAPI.IVec3f* wjj(VDBUtilsAPI.Mesh* p0, UtilsAPI.IVec3f* p1, ulong p2);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe ulong wjk(VDBUtilsAPI.Mesh* p0);
    /// <summary>
    /// ungetc guarantees only one pushed-back character. Pushing EOF fails and leaves the stream
    /// unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int ungetc(int p0, _iobuf* p1);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int fputc(int p0, _iobuf* p1);
    /// <summary>
    /// fgetc returns an int, so EOF (-1) stays distinct from the byte 255. Narrowing the result
    /// before comparing with EOF would confuse the two.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int fgetc(_iobuf* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe NativeLayouts.locale._Locimp* wjl();
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wjm(NativeLayouts._Lockit* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe NativeLayouts._Lockit* wjn(NativeLayouts._Lockit* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] internal static extern unsafe ConnectedMeshInternal* CreateMeshInternal(NativeLayouts.EpHandle* p0, NativeLayouts.EtElement* p1);
    /// <summary>
    /// The sections calls drive an OpenMP sections construct. Init takes the section count, and
    /// next hands each thread the index of its next section until none remain. The barrier call
    /// makes every thread wait for the rest.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern IntPtr _vcomp_sections_next();
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern void _vcomp_sections_init(IntPtr p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern void _vcomp_barrier();
    /// <summary>
    /// atof reports no errors and returns 0.0 for text it cannot parse, so "0" and "abc" both give
    /// 0. It reads the decimal point of the current C locale, which localeconv below exposes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe double atof(sbyte* p0);
    /// <summary>
    /// strncmp compares at most p2 chars, so "abcd" and "abce" compare equal when p2 is 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int strncmp(sbyte* p0, sbyte* p1, ulong p2);
    /// <summary>
    /// rewind seeks to the start and also clears the stream's error indicator. It returns nothing,
    /// unlike fseek.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void rewind(_iobuf* p0);
    /// <summary>
    /// ftell returns a 32-bit position, because C long is 32 bits on Windows, and -1 on failure.
    /// _fseeki64 above handles larger offsets.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int ftell(_iobuf* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int fseek(_iobuf* p0, int p1, int p2);
    /// <summary>
    /// _wfopen_s takes a wide path and mode and writes the stream through p0. It returns 0 on
    /// success; on failure it writes null there and returns an error code.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int _wfopen_s(_iobuf** p0, char* p1, char* p2);
    /// <summary>
    /// localeconv returns a pointer to runtime-owned data that later locale changes overwrite, so
    /// any value needed later must be copied out first.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe lconv* localeconv();
    /// <summary>
    /// This declares C++ operator delete. A null pointer is a no-op, and each block must come from
    /// the matching operator new.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] internal static extern unsafe void delete(void* p0);
    /// <summary>
    /// atoi stops at the first non-digit and gives 0 when none is read, so "42abc" is 42 and "abc"
    /// is 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int atoi(sbyte* p0);
    /// <summary>
    /// wjo has the same shape as whg above and wfo earlier, four floats and an IntPointerView, over
    /// CloudObjDist3Df. It adds the ahk pointer that whg also takes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool wjo(CloudObjDist3Df* p0, float p1, float p2, float p3, float p4, IntPointerView* p5, ahk* p6);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool ComputeFieldSingularities(aqn* p0, meshTris* p1, IntPointerView* p2, IntPointerView* p3, aqm* p4);
    /// <summary>
    /// The meshQuadLayout calls all take the layout pointer first. wjt returns an aqn pointer, the
    /// same type ComputeFieldSingularities takes first, and wjy returns a layout pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe meshQuadLayout.quadNodeType wjp(meshQuadLayout* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe meshQuadLayout.quadNodeType wjq(meshQuadLayout* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe polySegs* wjr(meshQuadLayout* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool wjs(meshQuadLayout* p0, ulong p1, IntPointerView* p2);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe aqn* wjt(meshQuadLayout* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe ulong wju(meshQuadLayout* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool wjv(meshQuadLayout* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool wjw(meshQuadLayout* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wjx(meshQuadLayout* p0);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe meshQuadLayout* wjy(meshQuadLayout* p0);
    /// <summary>
    /// MeshSystemOfLoops returns a one-byte bool and takes an int count between the li and aql
    /// pointers.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool MeshSystemOfLoops(meshTris* p0, li* p1, int p2, aql* p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] internal static extern unsafe NativeLayouts.EtElement* wka(ConnectedMeshInternal* p0, NativeLayouts.FloatAllocator2* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] internal static extern unsafe ConnectedMeshInternal* wkb(ConnectedMeshInternal* p0, NativeLayouts.amk* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] internal static extern unsafe ConnectedMeshInternal* wkc(ConnectedMeshInternal* p0, NativeLayouts.amk* p1, MeshPosition* p2);
    /// <summary>
    /// fgets reads at most p1 - 1 chars, stops after a newline and always null-terminates. With p1
    /// of 8 and the line "hello world" it stores "hello w". It returns null at end of file when
    /// nothing was read.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe sbyte* fgets(sbyte* p0, int p1, _iobuf* p2);
    /// <summary>
    /// This is bound with DllImport to the named ucrtbase.dll export fopen_s under cdecl. It writes
    /// the stream through p0 and returns 0 on success.
    /// </summary>
    [DllImport("ucrtbase.dll", EntryPoint = "fopen_s", CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe int fopen_s(_iobuf** p0, sbyte* p1, sbyte* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] internal static extern unsafe NativeLayouts.aqd* wkd(ConnectedMeshInternal* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] internal static extern unsafe NativeLayouts.EtElement* wke(ConnectedMeshInternal* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2, NativeLayouts.ld* p3);
    /// <summary>
    /// wkf and wkg share one signature, two SimpleEdge pointers in and a one-byte bool out, so
    /// swapping the names still compiles.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool wkf(ae.SimpleEdge* p0, ae.SimpleEdge* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool wkg(ae.SimpleEdge* p0, ae.SimpleEdge* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wkh(aru* p0);
    /// <summary>
    /// This declares the nothrow form of C++ operator new, which returns null on failure instead of
    /// throwing. The @ lets the keyword new serve as a method name.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] internal static extern unsafe void* @new(ulong p0, NativeLayouts.nothrow_t* p1);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool wki(VDBUtilsAPI.Filter* p0);
    /// <summary>
    /// wkj, wkk and wkl share this signature, a Filter and two ints with a one-byte bool result.
    /// Each must be chosen by name.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool wkj(VDBUtilsAPI.Filter* p0, int p1, int p2);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool wkk(VDBUtilsAPI.Filter* p0, int p1, int p2);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool wkl(VDBUtilsAPI.Filter* p0, int p1, int p2);
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool wkm(VDBUtilsAPI.Filter* p0);
    /// <summary>
    /// wkn takes a Filter, a Grid and an int and returns a float by value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe float wkn(VDBUtilsAPI.Filter* p0, VDBUtilsAPI.Grid* p1, int p2);
    /// <summary>
    /// wko takes a Grid and two float pointers, which must point at caller memory valid for the
    /// call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity] internal static extern unsafe void wko(VDBUtilsAPI.Grid* p0, float* p1, float* p2);
    #endregion
}
