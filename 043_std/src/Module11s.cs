/*
 * Declares the native interop surface and runtime glue for a C++ graphics module. It covers
 * Direct3D 11, DXGI, COM, GDI, GLU tessellation and the C/C++ runtimes, plus small helpers that
 * treat native objects as raw memory. Most helpers assume that an object's first 8 bytes hold its
 * key pointer (a COM interface, OS handle, GCHandle or element pointer), and they read, zero or
 * swap that slot directly. Load and unload run through LoadNativeModule, HandleLoadFailure and
 * OnAppDomainUnload. These share the counter bdt, and ciz is called only when a decrement brings
 * it to zero. Managed objects reachable from native memory are held through GCHandles whose IntPtr
 * sits in a native slot: allocate the handle first, set and read it in between, and free it last.
 * TRACE is defined so that the Trace.WriteLine call in CreateTextureFromStream is compiled in
 * rather than dropped by the conditional attribute.
 */
#define TRACE

using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using ATL;
using b;
using D11;
using Exception = System.Exception;
using LanguageSupport = l.LanguageSupport;
using GcStringRoot = oq;
using GcByteArrayRoot = oc;
using GcStreamRoot = od;
using AtlModuleState = ATL.gs;
using ComPtrBaseMultithread = ATL.ds;
using ComPtrArrowMultithread = ATL.dt;
using ComPtrBaseAdapter = ATL.du;
using ComPtrArrowAdapter = ATL.dv;
using ComPtrAdapter = ATL.dq;
using ComPtrBaseDxgiDevice = ATL.dw;
using ComPtrArrowDxgiDevice = ATL.dx;
using ComPtrDxgiDevice = ATL.dp;
using ComPtrBaseInfoQueue = ATL.dy;
using ComPtrArrowInfoQueue = ATL.dz;
using ComPtrInfoQueue = ATL.dn;
using ComPtrBaseDebug = ATL.ea;
using ComPtrArrowDebug = ATL.eb;
using ComPtrDebug = ATL.dm;
using ComPtrBaseDeviceContext = ATL.ec;
using ComPtrArrowDeviceContext = ATL.ed;
using ComPtrDeviceContext = ATL.dl;
using ComPtrBaseDevice = ATL.ee;
using ComPtrArrowDevice = ATL.ef;
using ComPtrDevice = ATL.dk;
using ComPtrBaseFactory = ATL.eg;
using ComPtrBaseBitmapLock = ATL.nn;
using ComPtrArrowBitmapLock = ATL.no;
using ComPtrBaseBitmap = ATL.np;
using ComPtrArrowBitmap = ATL.nq;
using ComPtrBaseFormatConverter = ATL.nr;
using ComPtrArrowFormatConverter = ATL.ns;
using ComPtrBaseFrameDecode = ATL.nt;
using ComPtrArrowFrameDecode = ATL.nu;
using ComPtrBaseDecoder = ATL.nv;
using ComPtrArrowDecoder = ATL.nw;
using ComPtrBaseWicStream = ATL.oa;
using ComPtrArrowWicStream = ATL.ob;
using ComPtrWicStream = ATL.nh;
using TraceCategory1 = ATL.gz;
using TraceCategory2 = ATL.hb;
using TraceCategory3 = ATL.hd;
using TraceCategory4 = ATL.hf;
using TraceCategory5 = ATL.hh;
using TraceCategory6 = ATL.hj;
using TraceCategory7 = ATL.hl;
using TraceCategory8 = ATL.hn;
using TraceCategory9 = ATL.hp;
using TraceCategory10 = ATL.hs;
using TraceCategory11 = ATL.hu;
using TraceCategory12 = ATL.hw;
using TraceCategory13 = ATL.hy;
using TraceCategory14 = ATL.ia;
using TraceCategory15 = ATL.ie;
using TraceCategory16 = ATL.ih;
using TraceCategory17 = ATL.ij;
using TraceCategory18 = ATL.il;
using TraceCategory19 = ATL.ip;
using TraceCategory20 = ATL.ir;
using TraceCategory21 = ATL.iu;
using TraceCategory22 = ATL.iw;
using TraceCategory23 = ATL.iy;

internal unsafe partial class Module1
{
    /// <summary>
    /// Once-only guard for OnAppDomainUnload: Interlocked.Exchange sets it to 1 and lets only the
    /// caller that saw 0 proceed. ResetExitHandlerFlag sets it back to 0. FixedAddressValueType
    /// keeps each fixed-address static at one address, so native code may hold a pointer to it.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitHandlerFlag;

    /// <summary>
    /// Progress marker set back to NotStarted by ResetUnloadProgress.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress UnloadProgress;

    /// <summary>
    /// Progress marker set back to NotStarted by ResetStartupProgress.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress StartupProgress;

    /// <summary>
    /// Cleared by ClearInitialized; nothing in this part sets it to true.
    /// </summary>
    [FixedAddressValueType]
    internal static bool IsInitialized;

    /// <summary>
    /// Progress marker set back to NotStarted by ResetShutdownProgress.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress ShutdownProgress;

    /// <summary>
    /// Progress marker set back to NotStarted by ResetExitProgress.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress ExitProgress;

    /// <summary>
    /// End cursor of the per-domain exit list. _initatexit_app_domain sets it equal to the begin
    /// pointer, meaning the list starts empty. It holds the same encoded value as the begin
    /// pointer, not a raw address.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate* <void>* __onexitend_app_domain;

    /// <summary>
    /// Raw IntPtr form of a GCHandle; null means no handle. GetExitTableGCHandle returns null in
    /// that case, and SetLockObject clears it before storing a new lock object.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* ExitTableHandle;

    /// <summary>
    /// Capacity of the per-domain exit list in entries; 32 when it is set up, matching the 256-byte
    /// block (32 × 8-byte function pointers).
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Start of the per-domain exit list, stored in EncodePointer form. It must go through
    /// DecodePointer before it is dereferenced.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate* <void>* __onexitbegin_app_domain;

    /// <summary>
    /// Reverses EncodePointer; needed to read the exit-list pointers that the _initatexit methods
    /// store encoded.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    public static extern unsafe void* DecodePointer([In] void* _Ptr);

    /// <summary>
    /// Releases a C runtime allocation; pointers passed here must come from the same runtime's
    /// allocator.
    /// </summary>
    [DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeNativeString(sbyte* p0);

    /// <summary>
    /// Raises a C++ exception described by the throw-info record; does not return normally.
    /// </summary>
    [DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// This and the next four imports are the runtime hooks the C++ exception machinery uses to
    /// register, size, detect rethrows of and filter exception objects.
    /// </summary>
    [DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject([In] void* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int __CxxDetectRethrow([In] void* p0);

    [DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern unsafe int __CxxExceptionFilter([In] void* p0, [In] void* p1, int p2, void* p3);

    /// <summary>
    /// Returns a static string owned by GLU for an error code; the caller must not free it.
    /// </summary>
    [DllImport("GLU32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe byte* gluErrorString(uint p0);

    /// <summary>
    /// Tessellation calls must come in order: gluNewTess, gluTessBeginPolygon, then for each
    /// contour gluTessBeginContour, gluTessVertex per point and gluTessEndContour, then
    /// gluTessEndPolygon and finally gluDeleteTess.
    /// </summary>
    [DllImport("GLU32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void gluTessEndPolygon(GLUtesselator* p0);

    [DllImport("GLU32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void gluTessEndContour(GLUtesselator* p0);

    /// <summary>
    /// The coordinate array passed as p1 is read by GLU, and p2 is the per-vertex data pointer GLU
    /// hands back to callbacks.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("GLU32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void gluTessVertex(GLUtesselator* p0, [In] double* p1, void* p2);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("GLU32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe void gluTessBeginContour(GLUtesselator* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("GLU32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern unsafe void gluTessBeginPolygon(GLUtesselator* p0, void* p1);

    /// <summary>
    /// Frees a tessellator made by gluNewTess; the pointer is invalid afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("GLU32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void gluDeleteTess(GLUtesselator* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("GLU32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GLUtesselator* gluNewTess();

    /// <summary>
    /// The device and context out-parameters (p7, p9) are usually fed from ComPtrAddress, so a new
    /// reference is written straight into a ComPtr slot. A negative return is a failure HRESULT.
    /// </summary>
    [DllImport("d3d11.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int D3D11CreateDevice(
        IDXGIAdapter* p0,
        D3D_DRIVER_TYPE p1,
        HINSTANCE__* p2,
        uint p3,
        D3D_FEATURE_LEVEL* p4,
        uint p5,
        uint p6,
        ID3D11Device** p7,
        D3D_FEATURE_LEVEL* p8,
        ID3D11DeviceContext** p9);

    /// <summary>
    /// Writes the factory interface into p1 for the interface id given by p0;
    /// DetachComPtr(ComPtrBaseFactory) can later take ownership of it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("dxgi.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int CreateDXGIFactory(_GUID* p0, void** p1);

    /// <summary>
    /// Creates a COM object and writes the requested interface into p4; p2 is the class context.
    /// </summary>
    [DllImport("ole32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CoCreateInstance(
        _GUID* p0,
        IUnknown* p1,
        uint p2,
        _GUID* p3,
        void** p4);

    /// <summary>
    /// Runtime hook that ends the process on an invalid parameter; it does not return.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    /// <summary>
    /// No DllImport: MethodCodeType.Native marks the body as native code inside this module. It
    /// frees an array given its pointer and byte size.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged,
        MethodCodeType = MethodCodeType.Native), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteArray(void* p0, ulong p1);

    /// <summary>
    /// Paired with __std_exception_copy: a copied exception record must be destroyed with this
    /// function exactly once.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    /// <summary>
    /// Stock GDI objects are shared and must not be passed to DeleteObject.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("GDI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GetStockObject(int p0);

    /// <summary>
    /// Fills a rectangle on the device context using the given brush handle.
    /// </summary>
    [DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int FillRect([In] HDC__* p0, [In] tagRECT* p1, HBRUSH__* p2);

    /// <summary>
    /// A p2 of -1 lets the text length be found from its terminating null.
    /// </summary>
    [DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int DrawTextW(
        [In] HDC__* p0,
        [In] char* p1,
        int p2,
        [In] tagRECT* p3,
        uint p4);

    /// <summary>
    /// Returns the object previously selected into the context; select that back before deleting
    /// the new object or the DC.
    /// </summary>
    [DllImport("GDI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* SelectObject(HDC__* p0, void* p1);

    /// <summary>
    /// The returned font handle belongs to the caller and is released with DeleteObject.
    /// </summary>
    [DllImport("GDI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HFONT__* CreateFontW(
        int p0,
        int p1,
        int p2,
        int p3,
        int p4,
        uint p5,
        uint p6,
        uint p7,
        uint p8,
        uint p9,
        uint p10,
        uint p11,
        uint p12,
        [In] char* p13);

    [DllImport("GDI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HFONT__* CreateFontIndirectW([In] tagLOGFONTW* p0);

    /// <summary>
    /// Releases a GDI object such as a font, brush or bitmap; it should not be selected into a DC
    /// when deleted.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("GDI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DeleteObject(void* p0);

    /// <summary>
    /// Copies the object's description into p2, up to p1 bytes.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("GDI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern unsafe int GetObjectW([In] void* p0, int p1, void* p2);

    /// <summary>
    /// Pairs with CreateCompatibleDC; a DC obtained from GetDC is released with ReleaseDC instead.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("GDI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int DeleteDC(HDC__* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int ReleaseDC(HWND__* p0, [In] HDC__* p1);

    /// <summary>
    /// On success p3 receives a pointer to the bitmap's pixel memory, which stays valid until the
    /// bitmap is deleted.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("GDI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HBITMAP__* CreateDIBSection(
        [In] HDC__* p0,
        [In] tagBITMAPINFO* p1,
        uint p2,
        void** p3,
        void* p4,
        uint p5);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("GDI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int GetDeviceCaps([In] HDC__* p0, int p1);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("GDI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HDC__* CreateCompatibleDC(HDC__* p0);

    /// <summary>
    /// A DC from GetDC must go back through ReleaseDC with the same window handle.
    /// </summary>
    [DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe HDC__* GetDC(HWND__* p0);

    /// <summary>
    /// Native body inside this module; LockComCriticalSection treats a nonzero return as success.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged,
        MethodCodeType = MethodCodeType.Native), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TryEnterCriticalSection(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

    /// <summary>
    /// This and the next two native entries start up, shut down and release the COM module object
    /// passed to them.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged,
        MethodCodeType = MethodCodeType.Native), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CAtlComModule* ComModuleInit(CAtlComModule* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged,
        MethodCodeType = MethodCodeType.Native)]
    internal static extern unsafe void ComModuleTerm(CAtlComModule* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged,
        MethodCodeType = MethodCodeType.Native), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ComModuleRelease(CAtlComModule* p0);

    /// <summary>
    /// Unregisters a window class by name for the given module instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern unsafe int UnregisterClassW([In] char* p0, HINSTANCE__* p1);

    [DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern float powf(float p0, float p1);

    /// <summary>
    /// Native body inside this module; returns a pointer-sized identifier.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged,
        MethodCodeType = MethodCodeType.Native), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CloseHandle(void* p0);

    /// <summary>
    /// Ends the process immediately without running exit handlers.
    /// </summary>
    [DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged,
        MethodCodeType = MethodCodeType.Native)]
    internal static extern void __security_init_cookie();

    /// <summary>
    /// This and the next three native entries support thread-safe one-time initialization of local
    /// statics: lock, wait, notify and unlock.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged,
        MethodCodeType = MethodCodeType.Native), SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_wait(uint p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged,
        MethodCodeType = MethodCodeType.Native)]
    internal static extern void _Init_thread_notify();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged,
        MethodCodeType = MethodCodeType.Native)]
    internal static extern void _Init_thread_unlock();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged,
        MethodCodeType = MethodCodeType.Native)]
    internal static extern void _Init_thread_lock();

    /// <summary>
    /// Exception filter used during frame unwinding; it returns the filter disposition for the
    /// exception record.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("VCRUNTIME140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void terminate();

    /// <summary>
    /// Destructor entry taking a flags word. The object is always destructed, and bit 0 decides
    /// whether its 16-byte block is also freed. With flags 1 it runs Destruct and then
    /// delete(buffer, 16); with flags 0 it only destructs and leaves the storage to its owner. The
    /// same address is returned either way and must not be dereferenced after a flags-1 call.
    /// </summary>
    internal static unsafe void* DestroyVertexBuffer(CNativeVertexBuffer* buffer, uint flags)
    {
        Destruct(buffer);
        if ((flags & 1U) != 0U)
            delete(buffer, 16UL);
        return buffer;
    }

    /// <summary>
    /// Same flags contract as DestroyVertexBuffer: it always destructs, and bit 0 set also frees a
    /// 16-byte block.
    /// </summary>
    internal static unsafe void* DestroyIndexBuffer(CNativeIndexBuffer* buffer, uint flags)
    {
        Destruct(buffer);
        if ((flags & 1U) != 0U)
            delete(buffer, 16UL);
        return buffer;
    }

    /// <summary>
    /// Largest signed difference between two positions; used as an upper bound on element counts.
    /// </summary>
    internal static long MaxDifference() => long.MaxValue;

    /// <summary>
    /// Drops this exception_ptr's hold on the stored exception; the slot must not be used
    /// afterwards without reassignment.
    /// </summary>
    internal static unsafe void DestroyExceptionPtr(std.exception_ptr* ptr) => __ExceptionPtrDestroy(ptr);

    /// <summary>
    /// Copy-assignment: __ExceptionPtrCopy makes e share the exception held by _Rhs, and e is
    /// returned so assignments can chain.
    /// </summary>
    [SpecialName]
    internal static unsafe std.exception_ptr* AssignExceptionPtr(std.exception_ptr* e, std.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy(e, _Rhs);
        return e;
    }

    internal static unsafe void* AllocateBytes(ulong _Bytes) => @new(_Bytes);

    /// <summary>
    /// Empty: this container base keeps no list of live iterators, so there is nothing to mark
    /// invalid.
    /// </summary>
    internal static unsafe void OrphanAll(std._Container_base0* container)
    {
    }

    /// <summary>
    /// Empty for the same reason: no proxy object is allocated for a container base that tracks no
    /// iterators.
    /// </summary>
    internal static unsafe void AllocateProxy(std._Container_base0* container, std._Fake_allocator* allocator)
    {
    }

    internal static unsafe void AdoptContainer(std._Iterator_base0* iterator, void* parent)
    {
    }

    /// <summary>
    /// Assignment of the tracking base zeroes dest's first 8 bytes instead of copying src. A copied
    /// container therefore never shares the source's proxy, and the iterators of src stay attached
    /// only to src.
    /// </summary>
    [SpecialName]
    internal static unsafe std._Container_base12* AssignContainerBase(std._Container_base12* dest, std._Container_base12* src)
    {
        *(long*)dest = 0L;
        return dest;
    }

    /// <summary>
    /// Binds an iterator to a container by copying the container's first 8 bytes (its proxy
    /// pointer) into the iterator.
    /// </summary>
    internal static unsafe void AdoptContainer(std._Iterator_base12* iterator, std._Container_base12* _Parent)
    {
        // A null parent leaves the iterator unchanged, so an iterator bound to nothing keeps its
        // current value.
        if (_Parent == null)
            return;
        *(long*)iterator = *(long*)_Parent;
    }

    /// <summary>
    /// Receives the primitive type and user data and does nothing with them, so the begin stage of
    /// tessellation has no effect here.
    /// </summary>
    internal static unsafe void TessBeginCallback(uint type, void* data)
    {
    }

    /// <summary>
    /// Edge-flag notifications are discarded; the flag has no effect on the output.
    /// </summary>
    internal static unsafe void TessEdgeFlagCallback(byte flag, void* data)
    {
    }

    internal static unsafe void TessEndCallback(void* data)
    {
    }

    /// <summary>
    /// Same flags contract as the buffer destructors. The device block is 3160 bytes, so bit 0 set
    /// frees 3160 bytes after Destruct.
    /// </summary>
    internal static unsafe void* DestroyDevice(CNativeDevice* device, uint flags)
    {
        Destruct(device);
        if ((flags & 1U) != 0U)
            delete(device, 3160UL);
        return device;
    }

    /// <summary>
    /// Returns the buffer untouched; its memory is not cleared here, so the caller fills it before
    /// use.
    /// </summary>
    internal static unsafe WorldMatrixBuffer* InitBuffer(WorldMatrixBuffer* buffer) => buffer;

    internal static unsafe ViewProjMatrixBuffer* InitBuffer(ViewProjMatrixBuffer* buffer) => buffer;

    /// <summary>
    /// Runs bmn over the material buffer, viewed as MaterialData at the same address, before
    /// returning it.
    /// </summary>
    internal static unsafe MaterialBuffer* InitBuffer(MaterialBuffer* buffer)
    {
        bmn((MaterialData*)buffer);
        return buffer;
    }

    internal static unsafe ScreenMatrixBuffer* InitBuffer(ScreenMatrixBuffer* buffer) => buffer;

    /// <summary>
    /// Reads the block's first 8 bytes, its pointer to the first element, into result and returns
    /// result.
    /// </summary>
    internal static unsafe std.ProxyHandle* GetFirst(std.ExceptionBlock* block, std.ProxyHandle* result)
    {
        *(long*)result = *(long*)block;
        return result;
    }

    /// <summary>
    /// Appends one short by pointer; EmplaceBack may grow the storage and move earlier elements.
    /// </summary>
    internal static unsafe void PushBack(std.ExceptionBlock* block, [In] short* _Val) => EmplaceBack(block, _Val);

    /// <summary>
    /// Releases the block's element storage through TidyBlock.
    /// </summary>
    internal static unsafe void DestroyBlock(std.ExceptionBlock* block) => TidyBlock(block);

    /// <summary>
    /// Returns the raw interface pointer held in the ComPtr's first 8 bytes; it is null when the
    /// ComPtr is empty, and no reference count changes.
    /// </summary>
    internal static unsafe ComPtrArrowMultithread* ComPtrArrow(ComPtrBaseMultithread* ptr) => *(ComPtrArrowMultithread**)ptr;

    /// <summary>
    /// Returns the address of the ComPtr's slot so a native call can write a new interface straight
    /// into it. The slot must be empty first, because any pointer already there is overwritten
    /// without Release.
    /// </summary>
    internal static unsafe ID3D10Multithread** ComPtrAddress(ComPtrBaseMultithread* ptr) => (ID3D10Multithread**)ptr;

    internal static unsafe ComPtrArrowAdapter* ComPtrArrow(ComPtrBaseAdapter* ptr) => *(ComPtrArrowAdapter**)ptr;

    internal static unsafe IDXGIAdapter** ComPtrAddress(ComPtrBaseAdapter* ptr) => (IDXGIAdapter**)ptr;

    /// <summary>
    /// Zeroes the 8-byte slot so the ComPtr starts empty.
    /// </summary>
    internal static unsafe ComPtrAdapter* InitComPtr(ComPtrAdapter* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    internal static unsafe ComPtrArrowDxgiDevice* ComPtrArrow(ComPtrBaseDxgiDevice* ptr) => *(ComPtrArrowDxgiDevice**)ptr;

    internal static unsafe IDXGIDevice** ComPtrAddress(ComPtrBaseDxgiDevice* ptr) => (IDXGIDevice**)ptr;

    internal static unsafe ComPtrDxgiDevice* InitComPtr(ComPtrDxgiDevice* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    internal static unsafe ComPtrArrowInfoQueue* ComPtrArrow(ComPtrBaseInfoQueue* ptr) => *(ComPtrArrowInfoQueue**)ptr;

    internal static unsafe ID3D11InfoQueue** ComPtrAddress(ComPtrBaseInfoQueue* ptr) => (ID3D11InfoQueue**)ptr;

    internal static unsafe ComPtrInfoQueue* InitComPtr(ComPtrInfoQueue* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    internal static unsafe ComPtrArrowDebug* ComPtrArrow(ComPtrBaseDebug* ptr) => *(ComPtrArrowDebug**)ptr;

    internal static unsafe ID3D11Debug** ComPtrAddress(ComPtrBaseDebug* ptr) => (ID3D11Debug**)ptr;

    internal static unsafe ComPtrDebug* InitComPtr(ComPtrDebug* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    /// <summary>
    /// Hands the stored reference to the caller: the pointer is read, the slot zeroed and no
    /// Release is called. The caller then owns one reference, and the ComPtr no longer releases it.
    /// </summary>
    internal static unsafe ID3D11DeviceContext* DetachComPtr(ComPtrBaseDeviceContext* ptr)
    {
        long num = *(long*)ptr;
        *(long*)ptr = 0L;
        return (ID3D11DeviceContext*)num;
    }

    internal static unsafe ComPtrArrowDeviceContext* ComPtrArrow(ComPtrBaseDeviceContext* ptr) => *(ComPtrArrowDeviceContext**)ptr;

    internal static unsafe ID3D11DeviceContext** ComPtrAddress(ComPtrBaseDeviceContext* ptr) => (ID3D11DeviceContext**)ptr;

    internal static unsafe ComPtrDeviceContext* InitComPtr(ComPtrDeviceContext* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    /// <summary>
    /// Same detach contract as for the device context: the caller takes over the reference and the
    /// ComPtr is left empty.
    /// </summary>
    internal static unsafe ID3D11Device* DetachComPtr(ComPtrBaseDevice* ptr)
    {
        long num = *(long*)ptr;
        *(long*)ptr = 0L;
        return (ID3D11Device*)num;
    }

    internal static unsafe ComPtrArrowDevice* ComPtrArrow(ComPtrBaseDevice* ptr) => *(ComPtrArrowDevice**)ptr;

    internal static unsafe ID3D11Device** ComPtrAddress(ComPtrBaseDevice* ptr) => (ID3D11Device**)ptr;

    internal static unsafe ComPtrDevice* InitComPtr(ComPtrDevice* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    /// <summary>
    /// Detaches the factory pointer; the caller becomes responsible for releasing it.
    /// </summary>
    internal static unsafe IDXGIFactory* DetachComPtr(ComPtrBaseFactory* ptr)
    {
        long num = *(long*)ptr;
        *(long*)ptr = 0L;
        return (IDXGIFactory*)num;
    }

    /// <summary>
    /// Slot address for CreateDXGIFactory's out-parameter; the slot should be empty before the
    /// call.
    /// </summary>
    internal static unsafe IDXGIFactory** ComPtrAddress(ComPtrBaseFactory* ptr) => (IDXGIFactory**)ptr;

    /// <summary>
    /// Builds an iterator that holds only the element pointer; the container pointer is ignored
    /// because nothing tracks iterators.
    /// </summary>
    internal static unsafe std.ProxyHandle* InitIterator(std.ProxyHandle* iterator, short* _Parg, std._Container_base0* _Pvector)
    {
        *(short**)iterator = _Parg;
        return iterator;
    }

    /// <summary>
    /// The block's first field is the pointer to its first element, so a cast of the block itself
    /// yields the address of that field.
    /// </summary>
    internal static unsafe short** GetFirstPointer(std.ExceptionBlock* block) => (short**)block;

    internal static unsafe short** GetFirstPointerConst(std.ExceptionBlock* block) => (short**)block;

    /// <summary>
    /// Reinterprets the block at offset 0; the state block and the container share the same
    /// starting address.
    /// </summary>
    internal static unsafe std.IteratorStateBlock* GetStateBlock(std.ExceptionBlock* block) => (std.IteratorStateBlock*)block;

    internal static unsafe std.ElementAllocator* GetAllocator(std.ExceptionBlock* block) => (std.ElementAllocator*)block;

    /// <summary>
    /// Empty: with no iterator tracking, removing elements needs no iterator bookkeeping.
    /// </summary>
    internal static unsafe void OrphanRange(std.ExceptionBlock* block, short* _First, short* _Last)
    {
    }

    /// <summary>
    /// Zeroes the base-form slot; the same layout rule holds, with the first 8 bytes being the
    /// interface pointer.
    /// </summary>
    internal static unsafe ComPtrBaseAdapter* InitComPtr(ComPtrBaseAdapter* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    internal static unsafe ComPtrBaseDxgiDevice* InitComPtr(ComPtrBaseDxgiDevice* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    internal static unsafe ComPtrBaseInfoQueue* InitComPtr(ComPtrBaseInfoQueue* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    internal static unsafe ComPtrBaseDebug* InitComPtr(ComPtrBaseDebug* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    internal static unsafe ComPtrBaseDeviceContext* InitComPtr(ComPtrBaseDeviceContext* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    internal static unsafe ComPtrBaseDevice* InitComPtr(ComPtrBaseDevice* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    /// <summary>
    /// Same offset-0 reinterpretation as the ExceptionBlock overloads, applied to the proxy pointer
    /// block.
    /// </summary>
    internal static unsafe std.IteratorStateBlock* GetStateBlock(std.ProxyPointerBlock* block) => (std.IteratorStateBlock*)block;

    internal static unsafe std.ElementAllocator* GetAllocator(std.ProxyPointerBlock* block) => (std.ElementAllocator*)block;

    /// <summary>
    /// As the other InitIterator: only the element pointer is stored and the container argument is
    /// unused.
    /// </summary>
    internal static unsafe std.ContainerBaseRef* InitIterator(std.ContainerBaseRef* iterator, short* _Parg, std._Container_base0* _Pvector)
    {
        *(short**)iterator = _Parg;
        return iterator;
    }

    internal static unsafe std.IteratorStateBlock* GetStateBlockConst(std.ExceptionBlock* block) => (std.IteratorStateBlock*)block;

    /// <summary>
    /// Empty because no iterators are registered with the block.
    /// </summary>
    internal static unsafe void OrphanAll(std.ExceptionBlock* block)
    {
    }

    /// <summary>
    /// Shorts need no destruction, so destroying a range of them does nothing.
    /// </summary>
    internal static unsafe void DestroyRange(std.ExceptionBlock* block, short* _First, short* _Last)
    {
    }

    internal static unsafe std.IteratorStateBlock* GetStateBlockConst(std.ProxyPointerBlock* block) => (std.IteratorStateBlock*)block;

    /// <summary>
    /// Reads the element pointer held in the iterator's first 8 bytes.
    /// </summary>
    internal static unsafe short* GetIteratorPointer(std.ProxyHandle* _It) => *(short**)_It;

    /// <summary>
    /// Pointer difference in bytes shifted right by 1 gives the element count for 2-byte shorts.
    /// Example: first at 0x1000 and last at 0x100A give 10 bytes &gt;&gt; 1 = 5 elements.
    /// </summary>
    internal static unsafe long Distance(short** _First, short** _Last) => *(long*)_Last - *(long*)_First >> 1;

    /// <summary>
    /// Returns its argument; the pointer is already the address that is wanted.
    /// </summary>
    internal static unsafe std.IteratorStateBlock* AddressOf(std.IteratorStateBlock* _Val) => _Val;

    internal static unsafe short* ForwardPointer(short* _Arg) => _Arg;

    internal static unsafe short* UnfancyPointer(short* _Ptr) => _Ptr;

    /// <summary>
    /// Constructing a short is a plain copy of the 2-byte value from value into _Ptr.
    /// </summary>
    internal static unsafe void ConstructElement(std.ElementAllocator* allocator, short* _Ptr, short* value) => *_Ptr = *value;

    /// <summary>
    /// Shorts have no destructor, so the range and allocator are ignored.
    /// </summary>
    internal static unsafe void DestroyElements(short* _First, short* _Last, std.ElementAllocator* _Al)
    {
    }

    /// <summary>
    /// Same as GetIteratorPointer: the iterator is just the element pointer.
    /// </summary>
    internal static unsafe short* GetIteratorValue(std.ProxyHandle* iterator) => *(short**)iterator;

    /// <summary>
    /// Copies [_First, _Last) into uninitialized memory at _Dest using the block as its allocator;
    /// for shorts the old range needs no cleanup.
    /// </summary>
    internal static unsafe void MoveRange(std.ExceptionBlock* block, short* _First, short* _Last, short* _Dest) => UninitializedMove(_First, _Last, _Dest, (std.ElementAllocator*)block);

    internal static unsafe short* MoveRangeToEnd(std.ExceptionBlock* block, short* _First, short* _Last, short* _Dest) => UninitializedMove(_First, _Last, _Dest, (std.ElementAllocator*)block);

    /// <summary>
    /// Largest element count the block reports; GetByteCount keeps the byte size from silently
    /// wrapping at this count.
    /// </summary>
    internal static unsafe ulong MaxSize(std.ExceptionBlock* block) => 9223372036854775807UL;

    internal static unsafe short* Allocate(std.ElementAllocator* allocator, ulong _Count)
    {
        // Computed before the range check; for counts above 2^63-1 the product would wrap, and the
        // next line replaces it.
        ulong bytes = _Count * 2UL;
        // Saturates instead of wrapping. Example: a count of 2^63 would give 2^64, which wraps to
        // 0 bytes; forcing ulong.MaxValue instead makes the request fail in AllocateAligned rather
        // than succeed as a tiny block.
        if (_Count > 9223372036854775807UL)
            bytes = ulong.MaxValue;
        else if (bytes < 4096UL)
            return bytes == 0UL ? null : (short*)@new(bytes);
        // Requests of 4096 bytes or more go to AllocateAligned. Example: 3000 shorts is 6000
        // bytes, which takes this path, while 100 shorts is 200 bytes and uses @new. A count of 0
        // returns null without allocating.
        return (short*)AllocateAligned(bytes);
    }

    /// <summary>
    /// Returns the allocator unchanged; nothing is moved or copied.
    /// </summary>
    internal static unsafe std.ElementAllocator* ForwardAllocator(std.ElementAllocator* allocator) => allocator;

    /// <summary>
    /// Same limit as the block's MaxSize, so container and allocator agree on the largest count.
    /// </summary>
    internal static unsafe ulong MaxSize(std.ElementAllocator* allocator) => 9223372036854775807UL;

    internal static unsafe std.ElementAllocator* GetAllocatorConst(std.ExceptionBlock* block) => (std.ElementAllocator*)block;

    /// <summary>
    /// The CopyTag only picks this overload; the move itself is the same UninitializedMove as the
    /// other overloads.
    /// </summary>
    internal static unsafe void MoveRange(std.ExceptionBlock* block, short* _First, short* _Last, short* _Dest, std.CopyTag tag) => UninitializedMove(_First, _Last, _Dest, (std.ElementAllocator*)block);

    internal static unsafe std.ElementAllocator* GetAllocatorConst(std.ProxyPointerBlock* block) => (std.ElementAllocator*)block;

    /// <summary>
    /// Empty: no check is made that _First does not pass _Last.
    /// </summary>
    internal static unsafe void VerifyRange(std.ProxyHandle* _First, std.ProxyHandle* _Last)
    {
    }

    /// <summary>
    /// The offset is not applied; the source pointer is returned unchanged.
    /// </summary>
    internal static unsafe short* UnwrapOffset(short* _Src, long offset) => _Src;

    /// <summary>
    /// Repositions a wrapped iterator by storing the raw element pointer into it.
    /// </summary>
    internal static unsafe void SeekIterator(short** _It, short* _UIt) => *_It = _UIt;

    /// <summary>
    /// Same byte-difference &gt;&gt; 1 element count as Distance, for const iterators.
    /// </summary>
    internal static unsafe long DistanceConst(short** _First, short** _Last) => *(long*)_Last - *(long*)_First >> 1;

    /// <summary>
    /// Returns _Right only when it is strictly smaller, so ties return _Left; callers get a pointer
    /// to the winning value, not a copy.
    /// </summary>
    internal static unsafe ulong* MinOf(ulong* _Left, ulong* _Right) => *_Right < *_Left ? _Right : _Left;

    /// <summary>
    /// Byte size for a count of shorts, saturated like Allocate so an oversized count never wraps
    /// to a small size.
    /// </summary>
    internal static ulong GetByteCount(ulong _Count)
    {
        ulong num = _Count * 2UL;
        // Counts up to 2^63-1 give exact doubles, and the largest, 2^64-2, still fits; anything
        // larger returns ulong.MaxValue.
        return _Count <= 9223372036854775807UL ? num : ulong.MaxValue;
    }

    /// <summary>
    /// Byte-level counterpart of Allocate with the same 4096-byte threshold.
    /// </summary>
    internal static unsafe void* AllocateStorage(ulong _Bytes)
    {
        if (_Bytes >= 4096UL)
            return AllocateAligned(_Bytes);
        // Zero bytes returns null with no allocation, so callers must accept a null block for an
        // empty request.
        return _Bytes == 0UL ? (void*)0L : (void*)@new(_Bytes);
    }

    internal static unsafe short* ToAddress(short* _Ptr) => _Ptr;

    /// <summary>
    /// Placement form: it allocates nothing and returns the given address, so construction happens
    /// in memory the caller already owns.
    /// </summary>
    internal static unsafe void* @new(ulong _Size, void* _Where) => _Where;

    /// <summary>
    /// Returns the value untouched; no fields are zeroed.
    /// </summary>
    internal static unsafe POSITIONNORMAL* InitValue(POSITIONNORMAL* value) => value;

    internal static unsafe VECTOR3* InitValue(VECTOR3* value) => value;

    internal static unsafe MATRIX* InitValue(MATRIX* value) => value;

    /// <summary>
    /// Views the vector's components as consecutive floats, so index 0 is the first component.
    /// </summary>
    internal static unsafe float* AsFloats(VECTOR4* value) => (float*)value;

    /// <summary>
    /// Same flags contract as the other Destroy entries, with a 16-byte block freed when bit 0 is
    /// set.
    /// </summary>
    internal static unsafe void* DestroyFont(CNativeFont* font, uint flags)
    {
        Destruct(font);
        if ((flags & 1U) != 0U)
            delete((void*)font, 16UL);
        return (void*)font;
    }

    /// <summary>
    /// Calls the wide-character DrawTextW, so lpchText is UTF-16 and cchText counts chars, not
    /// bytes.
    /// </summary>
    internal static unsafe int DrawText(
        HDC__* hdc,
        char* lpchText,
        int cchText,
        tagRECT* lprc,
        uint format)
    {
        return DrawTextW(hdc, lpchText, cchText, lprc, format);
    }

    /// <summary>
    /// Same flags contract; the line object is 8 bytes.
    /// </summary>
    internal static unsafe void* DestroyLine(CNativeLine* line, uint flags)
    {
        Destruct(line);
        if ((flags & 1U) != 0U)
            delete(line, 8UL);
        return line;
    }

    /// <summary>
    /// Same flags contract; the mesh object is 80 bytes.
    /// </summary>
    internal static unsafe void* DestroyMesh(CNativeMesh* mesh, uint flags)
    {
        Destruct(mesh);
        if ((flags & 1U) != 0U)
            delete(mesh, 80UL);
        return mesh;
    }

    /// <summary>
    /// Stores the device pointer in the line's first 8 bytes; the line does not take a reference on
    /// the device.
    /// </summary>
    internal static unsafe CNativeLine* InitLine(CNativeLine* e, CNativeDevice* ptDevice)
    {
        *(CNativeDevice**)e = ptDevice;
        return e;
    }

    /// <summary>
    /// Empty: the line holds only the device pointer, which it does not own.
    /// </summary>
    internal static unsafe void Destruct(CNativeLine* line)
    {
    }

    internal static unsafe void ResetLine(CNativeLine* line)
    {
    }

    /// <summary>
    /// Empty; nothing is released here for this texture type.
    /// </summary>
    internal static unsafe void Destruct(CNativeCubeTexture* texture)
    {
    }

    /// <summary>
    /// Called by DestroyVertexBuffer before any freeing, so bsj runs whether or not the memory is
    /// freed.
    /// </summary>
    internal static unsafe void Destruct(CNativeVertexBuffer* buffer) => bsj(buffer);

    internal static unsafe void Destruct(CNativeIndexBuffer* buffer) => bsm(buffer);

    /// <summary>
    /// Records the device in the effect's first 8 bytes; ResetEffect clears it again.
    /// </summary>
    internal static unsafe CNativeEffect* InitEffect(CNativeEffect* effect, CNativeDevice* ptDevice)
    {
        *(CNativeDevice**)effect = ptDevice;
        return effect;
    }

    internal static unsafe void Destruct(CNativeEffect* effect)
    {
    }

    /// <summary>
    /// Zeroes the stored device pointer so the effect no longer refers to a device.
    /// </summary>
    internal static unsafe void ResetEffect(CNativeEffect* effect) => *(long*)effect = 0L;

    /// <summary>
    /// Empty; nothing is bound to the device here.
    /// </summary>
    internal static unsafe void PrepareShader(CNativeShader* shader, CNativeDevice* ptDevice)
    {
    }

    /// <summary>
    /// Empty: the view and unit are not bound to the pipeline by this overload.
    /// </summary>
    internal static unsafe void SetShaderTexture(CNativeShader* shader, CNativeDevice* ptDevice, int unit, ID3D11ShaderResourceView* ptView)
    {
    }

    internal static unsafe void PrepareShader(CNativeVoidShader* shader, CNativeDevice* ptDevice)
    {
    }

    internal static unsafe void ReleaseShaderState(CNativeVoidShader* shader, CNativeDevice* ptDevice)
    {
    }

    internal static unsafe void SetShaderTexture(CNativeVoidShader* shader, CNativeDevice* ptDevice, int unit, ID3D11ShaderResourceView* ptView)
    {
    }

    internal static unsafe void Destruct(CNativeVoidShader* shader)
    {
    }

    /// <summary>
    /// This and every Destruct below it cast to CNativeShader* and forward, which relies on each
    /// shader type starting with the CNativeShader part at offset 0.
    /// </summary>
    internal static unsafe void Destruct(CNativeBodyPhongShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyAOShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyPhongAOShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyAOClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyAOClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyAOClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyPhongAOClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyPhongAOClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyPhongAOClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyPhongAOEnvShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyPhongAOEnvClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyPhongAOEnvClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyPhongAOEnvClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyPhongColoredShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyPhongInstancedShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyPhongEnvShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyMetalShader* shader) => Destruct((CNativeShader*)shader);

    /// <summary>
    /// ReleaseShaderState overloads follow the same cast-and-forward pattern onto the CNativeShader
    /// version.
    /// </summary>
    internal static unsafe void ReleaseShaderState(CNativeBodyMetalShader* shader, CNativeDevice* ptDevice) => ReleaseShaderState((CNativeShader*)shader, ptDevice);

    internal static unsafe void Destruct(CNativeBodyMetalAOShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void ReleaseShaderState(CNativeBodyMetalAOShader* shader, CNativeDevice* ptDevice) => ReleaseShaderState((CNativeShader*)shader, ptDevice);

    internal static unsafe void Destruct(CNativeBodyMetalAOEnvShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void ReleaseShaderState(CNativeBodyMetalAOEnvShader* shader, CNativeDevice* ptDevice) => ReleaseShaderState((CNativeShader*)shader, ptDevice);

    internal static unsafe void Destruct(CNativeBodyMetalAOEnvClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void ReleaseShaderState(CNativeBodyMetalAOEnvClipShader* shader, CNativeDevice* ptDevice) => ReleaseShaderState((CNativeShader*)shader, ptDevice);

    internal static unsafe void Destruct(CNativeBodyMetalAOEnvClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void ReleaseShaderState(CNativeBodyMetalAOEnvClipViewShader* shader, CNativeDevice* ptDevice) => ReleaseShaderState((CNativeShader*)shader, ptDevice);

    internal static unsafe void Destruct(CNativeBodyMetalAOEnvClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void ReleaseShaderState(
        CNativeBodyMetalAOEnvClipClipViewShader* shader,
        CNativeDevice* ptDevice)
    {
        ReleaseShaderState((CNativeShader*)shader, ptDevice);
    }

    internal static unsafe void Destruct(CNativeBodyMetalEnvShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void ReleaseShaderState(CNativeBodyMetalEnvShader* shader, CNativeDevice* ptDevice) => ReleaseShaderState((CNativeShader*)shader, ptDevice);

    internal static unsafe void Destruct(CNativeBodyTexturedShader* shader) => Destruct((CNativeShader*)shader);

    /// <summary>
    /// The view and unit are not bound here; texture binding for this shader does nothing.
    /// </summary>
    internal static unsafe void SetShaderTexture(
        CNativeBodyTexturedShader* shader,
        CNativeDevice* ptDevice,
        int unit,
        ID3D11ShaderResourceView* ptView)
    {
    }

    internal static unsafe void ReleaseShaderState(CNativeBodyTexturedShader* shader, CNativeDevice* ptDevice) => ReleaseShaderState((CNativeShader*)shader, ptDevice);

    internal static unsafe void Destruct(CNativeBodyTexturedAOShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void SetShaderTexture(
        CNativeBodyTexturedAOShader* shader,
        CNativeDevice* ptDevice,
        int unit,
        ID3D11ShaderResourceView* ptView)
    {
    }

    internal static unsafe void ReleaseShaderState(CNativeBodyTexturedAOShader* shader, CNativeDevice* ptDevice) => ReleaseShaderState((CNativeShader*)shader, ptDevice);

    internal static unsafe void Destruct(CNativeBodyHatchShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyHatchClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyHatchClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyHatchClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyHatchAOShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyHatchAOClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyHatchAOClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyHatchAOClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodySketchShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodySketchClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodySketchClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodySketchClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodySketchAOShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodySketchAOClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodySketchAOClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodySketchAOClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeEdgeShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeEdgeInstancedShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyFlatShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyFlatInstancedShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeMeshPhongShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeMeshColoredShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeMeshTexturedShader* shader) => Destruct((CNativeShader*)shader);

    /// <summary>
    /// Another texture setter that ignores its view and unit.
    /// </summary>
    internal static unsafe void SetShaderTexture(
        CNativeMeshTexturedShader* shader,
        CNativeDevice* ptDevice,
        int unit,
        ID3D11ShaderResourceView* ptView)
    {
    }

    internal static unsafe void ReleaseShaderState(CNativeMeshTexturedShader* shader, CNativeDevice* ptDevice) => ReleaseShaderState((CNativeShader*)shader, ptDevice);

    internal static unsafe void Destruct(CNativeMeshPhongAOShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeSpriteTransformedColoredShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativePositionColoredShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeTransformedColoredShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeHighlightShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeHighlight2Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeHighlight3Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeHighlightClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeHighlightClipView2Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeHighlightClipView3Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeHighlightSpotShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeHighlightSpot2Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeHighlightSpot3Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeSelectShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeSelect2Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeSelect3Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeSelectClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeSelectClipView2Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeSelectClipView3Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeHighlightSelectShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeHighlightSelect2Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeHighlightSelect3Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeHighlightSelectClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeHighlightSelectClipView2Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeHighlightSelectClipView3Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeCustomShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeCustomClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeSection2DShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeCosmeticPhongShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeQuadShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeColorQuadShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeText2DShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyFlatClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyFlatClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyFlatClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyFlatInstancedClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyFlatInstancedClip1Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyPhongClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyPhongClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyPhongClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyPhongEnvClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyPhongEnvClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyPhongEnvClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyPhongInstancedClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyPhongInstancedClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyPhongInstancedClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyMetalClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void ReleaseShaderState(CNativeBodyMetalClipShader* shader, CNativeDevice* ptDevice) => ReleaseShaderState((CNativeShader*)shader, ptDevice);

    internal static unsafe void Destruct(CNativeBodyMetalAOClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void ReleaseShaderState(CNativeBodyMetalAOClipShader* shader, CNativeDevice* ptDevice) => ReleaseShaderState((CNativeShader*)shader, ptDevice);

    internal static unsafe void Destruct(CNativeBodyMetalClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void ReleaseShaderState(CNativeBodyMetalClipViewShader* shader, CNativeDevice* ptDevice) => ReleaseShaderState((CNativeShader*)shader, ptDevice);

    internal static unsafe void Destruct(CNativeBodyMetalAOClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void ReleaseShaderState(CNativeBodyMetalAOClipViewShader* shader, CNativeDevice* ptDevice) => ReleaseShaderState((CNativeShader*)shader, ptDevice);

    internal static unsafe void Destruct(CNativeBodyMetalClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void ReleaseShaderState(CNativeBodyMetalClipClipViewShader* shader, CNativeDevice* ptDevice) => ReleaseShaderState((CNativeShader*)shader, ptDevice);

    internal static unsafe void Destruct(CNativeBodyMetalAOClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void ReleaseShaderState(
        CNativeBodyMetalAOClipClipViewShader* shader,
        CNativeDevice* ptDevice)
    {
        ReleaseShaderState((CNativeShader*)shader, ptDevice);
    }

    internal static unsafe void Destruct(CNativeBodyMetalEnvClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void ReleaseShaderState(CNativeBodyMetalEnvClipShader* shader, CNativeDevice* ptDevice) => ReleaseShaderState((CNativeShader*)shader, ptDevice);

    internal static unsafe void Destruct(CNativeBodyMetalEnvClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void ReleaseShaderState(CNativeBodyMetalEnvClipViewShader* shader, CNativeDevice* ptDevice) => ReleaseShaderState((CNativeShader*)shader, ptDevice);

    internal static unsafe void Destruct(CNativeBodyMetalEnvClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void ReleaseShaderState(
        CNativeBodyMetalEnvClipClipViewShader* shader,
        CNativeDevice* ptDevice)
    {
        ReleaseShaderState((CNativeShader*)shader, ptDevice);
    }

    internal static unsafe void Destruct(CNativeBodyTexturedClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyTexturedAOClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyTexturedClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyTexturedAOClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyTexturedClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyTexturedAOClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeSectionShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeSectionClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeEdgeClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeEdgeClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeEdgeClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeEdgeInstancedClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeEdgeInstancedClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeEdgeInstancedClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeMeshPhongClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeMeshPhongClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeMeshPhongClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeMeshColoredClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeMeshColoredClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeMeshColoredClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeClearMinShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeSetPointShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeSetPointClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeSetPointClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeSetPointClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeFindMinShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeRefImageShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeRefImageClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeRefImageWrapShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeRefImageWrapSelectShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeRefImageWrapSelect2Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeRefImageWrapSelect3Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeRefImageWrapClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeThreadShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeThreadClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeThreadClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeThreadClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBoxSelectMeshShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativePartialBoxSelectMeshShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativePaintMeshFacetsShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBoxTranslateMeshFacetsShader* shader) => Destruct((CNativeShader*)shader);

    /// <summary>
    /// Forwards to the shared release on the shader's CNativeShader part.
    /// </summary>
    internal static unsafe void ReleaseShaderState(
        CNativeBoxTranslateMeshFacetsShader* shader,
        CNativeDevice* ptDevice)
    {
        ReleaseShaderState((CNativeShader*)shader, ptDevice);
    }

    internal static unsafe void Destruct(CNativeTranslateMeshFacetsShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void ReleaseShaderState(CNativeTranslateMeshFacetsShader* shader, CNativeDevice* ptDevice) => ReleaseShaderState((CNativeShader*)shader, ptDevice);

    internal static unsafe void Destruct(CNativePaintSelectMeshShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativePaintSelectMeshPreviewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeDatumInteriorShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeFaceNormalShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeFaceCurvatureShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeDraftShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeZebraShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeFaceDeviationShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeMeshDeviationShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeMeshDeviationClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeUVGridShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeMeshThicknessShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeInterference1Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeInterference2Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeInterference3Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeInterference3ClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeInterference3ClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeInterference3ClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeInterference4Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBodyOutlineShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeOutline1Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeOutline2Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeOutline3Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBlurShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeGlowShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeEnvironmentShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeFaceControlShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeFaceSizeControlShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativePeriscopeShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeBlockFaceShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativePhongInstancedShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeSpringShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeFlatInstancedClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeMeshVolumeExtractShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeGyroidCutClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeSchwarzDCutClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeSchwarzPCutClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeNeoviusCutClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeLidinoidCutClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeLineInstColored2Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeLineInstColored2ClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeLineInstColored2ClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeLineInstColored2ClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeGradientShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeAmiQualityShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeAmiQualityClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeCylInstShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeCylInstClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeCylInstSetPointShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeCylInstClipSetPointShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeCylFlatInstClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeAmbientOcclusion1Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeAmbiOcc1ClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeAmbiOcc1ClipShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeAmbiOcc1ClipClipViewShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeAmbientOcclusion2Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeAmbientOcclusion3Shader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeImageShader* shader) => Destruct((CNativeShader*)shader);

    internal static unsafe void Destruct(CNativeImageClampAlphaShader* shader) => Destruct((CNativeShader*)shader);

    /// <summary>
    /// Always returns null, so callers must handle a missing name instead of dereferencing it.
    /// </summary>
    internal static unsafe sbyte* GetShaderName(CNativeShader* shader) => (sbyte*)null;

    internal static unsafe void InitDepthStencilDesc(CD3D11_DEPTH_STENCIL_DESC* desc)
    {
    }

    /// <summary>
    /// Same flags contract as the other Destroy entries, with a 16-byte block.
    /// </summary>
    internal static unsafe void* DestroyOcclusionQuery(CNativeOcclusionQuery* query, uint flags)
    {
        Destruct(query);
        if ((flags & 1U) != 0U)
            delete(query, 16UL);
        return query;
    }

    /// <summary>
    /// Converts a Win32 error code to an HRESULT. Values that are 0 or negative as an int, meaning
    /// success or already an HRESULT, pass through unchanged. Other values keep their low 16 bits,
    /// and 0x80070000 is ORed in. Example: 5 gives 0x80070005.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x) => (int)x <= 0 ? (int)x : (int)(x & 65535U | 2147942400U);

    /// <summary>
    /// Raises a structured exception with no argument array: argument count 0 and a null array.
    /// </summary>
    internal static unsafe void RaiseNativeException(uint dwExceptionCode, uint dwExceptionFlags) => RaiseException(dwExceptionCode, dwExceptionFlags, 0U, (ulong*)null);

    /// <summary>
    /// Stores the HRESULT in the exception's first 4 bytes and returns the same pointer.
    /// </summary>
    internal static unsafe CAtlException* InitAtlException(CAtlException* exception, int hr)
    {
        *(int*)exception = hr;
        return exception;
    }

    internal static unsafe void InitComCriticalSection(CComCriticalSection* section)
    {
    }

    /// <summary>
    /// Returns 0 when the native call reports success. Otherwise it converts the thread's last
    /// Win32 error into an HRESULT. GetLastError must be read right after the failed call, before
    /// anything else can overwrite it.
    /// </summary>
    internal static unsafe int LockComCriticalSection(CComCriticalSection* section) => TryEnterCriticalSection((_RTL_CRITICAL_SECTION*)section, 0U, 0U) != 0 ? 0 : HRESULT_FROM_WIN32(GetLastError());

    /// <summary>
    /// Always returns 0; the section must not be entered or deleted again afterwards.
    /// </summary>
    internal static unsafe int DeleteComCriticalSection(CComCriticalSection* section)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)section);
        return 0;
    }

    /// <summary>
    /// Makes an independent copy of the BSTR for the caller, who must free it with SysFreeString.
    /// </summary>
    internal static unsafe char* CloneComBstr(CComBSTR* bstr)
    {
        char* source = *(char**)bstr;
        // A null BSTR copies to null instead of allocating an empty string.
        if (source == null)
            return null;
        // Copies by byte length rather than by characters up to the first null. Embedded nulls and
        // odd byte lengths are therefore kept exactly.
        return SysAllocStringByteLen((sbyte*)source, SysStringByteLen(source));
    }

    /// <summary>
    /// Empty means the stored BSTR pointer is null; an allocated zero-length BSTR is not empty by
    /// this test.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmptyComBstr(CComBSTR* bstr) => *(long*)bstr == 0L;

    /// <summary>
    /// VariantCopy clears the destination variant before copying into it, and its HRESULT is
    /// returned unchanged.
    /// </summary>
    internal static unsafe int CopyComVariant(CComVariant* variant, tagVARIANT* pSrc) => VariantCopy((tagVARIANT*)variant, pSrc);

    /// <summary>
    /// Move-assignment for OS handles: the source is emptied, the target's old handle is closed,
    /// and the target takes the new handle.
    /// </summary>
    [SpecialName]
    internal static unsafe CHandle* AssignHandle(CHandle* target, CHandle* source)
    {
        // The handle is read and the source cleared first, so the source can never close a handle
        // that now belongs to the target.
        void* handle = *(void**)source;
        *(long*)source = 0L;
        // Self-assignment is safe by this order: with target == source, the slot was just zeroed,
        // so previous is null and nothing is closed before the handle is written back.
        void* previous = *(void**)target;
        // If the target already held the same handle, it is not closed, which would otherwise
        // invalidate the handle being adopted.
        if (previous != null && previous != handle)
            CloseHandle(previous);
        *(void**)target = handle;
        return target;
    }

    /// <summary>
    /// Overwrites the slot without closing any handle already there; the caller must close or
    /// detach the old one first.
    /// </summary>
    internal static unsafe void AttachHandle(CHandle* target, void* handle) => *(void**)target = handle;

    /// <summary>
    /// Returns the handle and leaves the wrapper empty, so the wrapper will not close it; ownership
    /// passes to the caller.
    /// </summary>
    internal static unsafe void* DetachHandle(CHandle* target)
    {
        long num = *(long*)target;
        *(long*)target = 0L;
        return (void*)num;
    }

    /// <summary>
    /// Returns the object unchanged; no factories are recorded.
    /// </summary>
    internal static unsafe CAtlReleaseManagedClassFactories* InitReleaseManagedClassFactories(CAtlReleaseManagedClassFactories* factories) => factories;

    /// <summary>
    /// Registers bxf in the module's exit list through _atexit_m, so it is called when that list is
    /// run.
    /// </summary>
    internal static unsafe void RegisterStaticCleanup() => _atexit_m(&bxf);

    /// <summary>
    /// This and the following overloads ignore the category name and return the object unchanged;
    /// the name is not stored anywhere.
    /// </summary>
    internal static unsafe TraceCategory1* InitTraceCategory(TraceCategory1* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory2* InitTraceCategory(TraceCategory2* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory3* InitTraceCategory(TraceCategory3* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory4* InitTraceCategory(TraceCategory4* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory5* InitTraceCategory(TraceCategory5* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory6* InitTraceCategory(TraceCategory6* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory7* InitTraceCategory(TraceCategory7* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory8* InitTraceCategory(TraceCategory8* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory9* InitTraceCategory(TraceCategory9* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory10* InitTraceCategory(TraceCategory10* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory11* InitTraceCategory(TraceCategory11* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory12* InitTraceCategory(TraceCategory12* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory13* InitTraceCategory(TraceCategory13* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory14* InitTraceCategory(TraceCategory14* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory15* InitTraceCategory(TraceCategory15* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory16* InitTraceCategory(TraceCategory16* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory17* InitTraceCategory(TraceCategory17* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory18* InitTraceCategory(TraceCategory18* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory19* InitTraceCategory(TraceCategory19* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory20* InitTraceCategory(TraceCategory20* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory21* InitTraceCategory(TraceCategory21* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory22* InitTraceCategory(TraceCategory22* category, char* pszCategoryName) => category;

    internal static unsafe TraceCategory23* InitTraceCategory(TraceCategory23* category, char* pszCategoryName) => category;

    /// <summary>
    /// Tears down the module state through bxm.
    /// </summary>
    internal static unsafe void DestroyAtlModule(AtlModuleState* module) => bxm(module);

    /// <summary>
    /// This and the following stream operations do nothing and return the same fixed failure
    /// HRESULT (negative) whatever the arguments, so callers see each as an unsupported operation.
    /// </summary>
    internal static unsafe int StreamProxyWrite(StreamProxy* proxy, void* buffer, uint count, uint* written) => -2147467263;

    internal static unsafe int StreamProxySetSize(StreamProxy* proxy, _ULARGE_INTEGER size) => -2147467263;

    internal static unsafe int StreamProxyCopyTo(StreamProxy* proxy, IStream* target, _ULARGE_INTEGER count, _ULARGE_INTEGER* read, _ULARGE_INTEGER* written) => -2147467263;

    internal static unsafe int StreamProxyCommit(StreamProxy* proxy, uint flags) => -2147467263;

    internal static unsafe int StreamProxyRevert(StreamProxy* proxy) => -2147467263;

    internal static unsafe int StreamProxyLockRegion(StreamProxy* proxy, _ULARGE_INTEGER offset, _ULARGE_INTEGER count, uint lockType) => -2147467263;

    internal static unsafe int StreamProxyUnlockRegion(StreamProxy* proxy, _ULARGE_INTEGER offset, _ULARGE_INTEGER count, uint lockType) => -2147467263;

    internal static unsafe int StreamProxyClone(StreamProxy* proxy, IStream** clone) => -2147467263;

    /// <summary>
    /// Returns the same pointer typed as IStream; no QueryInterface is done and no reference is
    /// added.
    /// </summary>
    internal static unsafe IStream* AsStream(IStream* stream) => stream;

    internal static unsafe ISequentialStream* AsSequentialStream(ISequentialStream* stream) => stream;

    /// <summary>
    /// Reads the whole managed stream into memory and builds a texture from the bytes. On any
    /// failure width and height are reported as 0 and null is returned.
    /// </summary>
    internal static unsafe CNativeTexture* CreateTextureFromStream(
        Stream stream,
        CNativeDevice* ptDev,
        int* width,
        int* height,
        [MarshalAs(UnmanagedType.U1)] bool mipmap)
    {
        // Starts as null so that every failure path returns null.
        CNativeTexture* texture = null;
        // Length is read before the try, so an exception from it (for example from a stream that
        // does not support Length) reaches the caller instead of the catch.
        int length = (int)stream.Length;
        try
        {
            // The buffer is sized from the stream's full length, so the stream is expected to be
            // positioned at its start.
            byte[] data = new byte[length];
            // ReadWhole receives the buffer sized to the whole stream.
            ReadWhole(stream, data);
            // width and height are written by CreateTextureFromBytes on success; the catch below
            // zeroes them if it throws.
            texture = CreateTextureFromBytes(data, ptDev, width, height, mipmap);
        }
        catch (Exception ex)
        {
            *width = 0;
            *height = 0;
            // Failures are only logged through Trace; this call stays in because TRACE is defined
            // at the top.
            Trace.WriteLine(string.Format("CreateTexture failed: {0}", (object)ex.Message));
        }
        return texture;
    }

    /// <summary>
    /// WIC ComPtr helpers below follow the same slot rules as the Direct3D ones: Arrow reads the
    /// interface, Address exposes the slot for out-parameters, and Init zeroes it.
    /// </summary>
    internal static unsafe ComPtrArrowBitmapLock* ComPtrArrow(ComPtrBaseBitmapLock* ptr) => *(ComPtrArrowBitmapLock**)ptr;

    internal static unsafe IWICBitmapLock** ComPtrAddress(ComPtrBaseBitmapLock* ptr) => (IWICBitmapLock**)ptr;

    internal static unsafe ComPtrBitmapLock* InitComPtr(ComPtrBitmapLock* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    internal static unsafe ComPtrArrowBitmap* ComPtrArrow(ComPtrBaseBitmap* ptr) => *(ComPtrArrowBitmap**)ptr;

    internal static unsafe IWICBitmap** ComPtrAddress(ComPtrBaseBitmap* ptr) => (IWICBitmap**)ptr;

    internal static unsafe ComPtrBitmap* InitComPtr(ComPtrBitmap* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    internal static unsafe ComPtrArrowFormatConverter* ComPtrArrow(ComPtrBaseFormatConverter* ptr) => *(ComPtrArrowFormatConverter**)ptr;

    internal static unsafe IWICFormatConverter** ComPtrAddress(ComPtrBaseFormatConverter* ptr) => (IWICFormatConverter**)ptr;

    /// <summary>
    /// Reads the stored converter pointer without adding a reference; the ComPtr still owns it.
    /// </summary>
    internal static unsafe IWICFormatConverter* GetComPtr(ComPtrBaseFormatConverter* ptr) => *(IWICFormatConverter**)ptr;

    internal static unsafe ComPtrFormatConverter* InitComPtr(ComPtrFormatConverter* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    internal static unsafe ComPtrArrowFrameDecode* ComPtrArrow(ComPtrBaseFrameDecode* ptr) => *(ComPtrArrowFrameDecode**)ptr;

    internal static unsafe IWICBitmapFrameDecode** ComPtrAddress(ComPtrBaseFrameDecode* ptr) => (IWICBitmapFrameDecode**)ptr;

    internal static unsafe IWICBitmapFrameDecode* GetComPtr(ComPtrBaseFrameDecode* ptr) => *(IWICBitmapFrameDecode**)ptr;

    internal static unsafe ComPtrFrameDecode* InitComPtr(ComPtrFrameDecode* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    internal static unsafe ComPtrArrowDecoder* ComPtrArrow(ComPtrBaseDecoder* ptr) => *(ComPtrArrowDecoder**)ptr;

    internal static unsafe IWICBitmapDecoder** ComPtrAddress(ComPtrBaseDecoder* ptr) => (IWICBitmapDecoder**)ptr;

    internal static unsafe ComPtrDecoder* InitComPtr(ComPtrDecoder* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    internal static unsafe ComPtrArrowWicStream* ComPtrArrow(ComPtrBaseWicStream* ptr) => *(ComPtrArrowWicStream**)ptr;

    internal static unsafe IWICStream** ComPtrAddress(ComPtrBaseWicStream* ptr) => (IWICStream**)ptr;

    internal static unsafe IWICStream* GetComPtr(ComPtrBaseWicStream* ptr) => *(IWICStream**)ptr;

    internal static unsafe ComPtrWicStream* InitComPtr(ComPtrWicStream* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    /// <summary>
    /// The root's first 8 bytes hold a GCHandle as an IntPtr. A zero slot makes GCHandle.FromIntPtr
    /// throw InvalidOperationException, so the handle must be allocated first.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe byte[] GetByteArrayFromHandle(GcByteArrayRoot* root) => (byte[])GCHandle.FromIntPtr(new IntPtr((void*)*(long*)root)).Target;

    [SecuritySafeCritical]
    internal static unsafe byte[] GetByteArrayFromHandleChecked(GcByteArrayRoot* root) => (byte[])GCHandle.FromIntPtr(new IntPtr((void*)*(long*)root)).Target;

    /// <summary>
    /// Replaces the handle's target in place; the handle value stored in native memory stays the
    /// same, so native holders keep seeing the current array.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe GcByteArrayRoot* SetByteArrayHandle(GcByteArrayRoot* root, byte[] value)
    {
        // GCHandle is a struct, but setting Target on this copy still changes the shared handle
        // table entry.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr((void*)*(long*)root));
        handle.Target = (object)value;
        return root;
    }

    /// <summary>
    /// Same layout as the byte-array root: the first 8 bytes are the GCHandle and its target is
    /// cast to Stream.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe Stream GetStreamFromHandle(GcStreamRoot* root) => (Stream)GCHandle.FromIntPtr(new IntPtr((void*)*(long*)root)).Target;

    /// <summary>
    /// Swaps the Stream held by the handle without changing the handle value stored in the root.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe GcStreamRoot* SetStreamHandle(GcStreamRoot* root, Stream value)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr((void*)*(long*)root));
        handle.Target = (object)value;
        return root;
    }

    /// <summary>
    /// Zeroes the WIC base-form slots so the ComPtrs start empty.
    /// </summary>
    internal static unsafe ComPtrBaseBitmapLock* InitComPtr(ComPtrBaseBitmapLock* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    internal static unsafe ComPtrBaseBitmap* InitComPtr(ComPtrBaseBitmap* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    internal static unsafe ComPtrBaseFormatConverter* InitComPtr(ComPtrBaseFormatConverter* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    internal static unsafe ComPtrBaseFrameDecode* InitComPtr(ComPtrBaseFrameDecode* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    internal static unsafe ComPtrBaseDecoder* InitComPtr(ComPtrBaseDecoder* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    internal static unsafe ComPtrBaseWicStream* InitComPtr(ComPtrBaseWicStream* ptr)
    {
        *(long*)ptr = 0L;
        return ptr;
    }

    /// <summary>
    /// Subresource index, with all mip levels of one array slice numbered before the next slice.
    /// Example: MipSlice 2, ArraySlice 1 and MipLevels 5 give 1 × 5 + 2 = 7.
    /// </summary>
    internal static uint D3D11CalcSubresource(uint MipSlice, uint ArraySlice, uint MipLevels) => ArraySlice * MipLevels + MipSlice;

    /// <summary>
    /// Returns the same pointer; no QueryInterface or AddRef.
    /// </summary>
    internal static unsafe IUnknown* AsUnknown(IUnknown* unknown) => unknown;

    /// <summary>
    /// Compares two GUIDs by value through IsEqualGUID, not by address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreGuidsEqual(_GUID* guidOne, _GUID* guidOther) => IsEqualGUID(guidOne, guidOther) != 0;

    /// <summary>
    /// Used when cleanup after a failed load throws again; both the original and the new exception
    /// are kept.
    /// </summary>
    internal static void ThrowNestedLoadException(Exception innerException, Exception nestedException) => throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);

    /// <summary>
    /// Wraps a load failure message in ModuleLoadException.
    /// </summary>
    internal static void ThrowModuleLoadException(string errorMessage) => throw new ModuleLoadException(errorMessage);

    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException) => throw new ModuleLoadException(errorMessage, innerException);

    /// <summary>
    /// Adds the handler to ModuleUninitializer's list; it runs when the module is uninitialized.
    /// </summary>
    internal static void RegisterUnloadHandler(EventHandler handler) => ModuleUninitializer._ModuleUninitializer.AddHandler(handler);

    /// <summary>
    /// Returns true only when __scrt_native_dllmain_reason is above 1; stored values 0 and 1 give
    /// false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code() => __scrt_native_dllmain_reason > 1U;

    /// <summary>
    /// Ignores the cookie and always returns 0.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe int NoOpCallback(void* cookie)
    {
        GC.KeepAlive((object)int.MaxValue);
        return 0;
    }

    /// <summary>
    /// Decides whether native startup still has to run, from the results of cie and cif, the flags
    /// bds and bdy, and the native startup state.
    /// </summary>
    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldInitializeNative()
    {
        // True when cie() holds and bds is false, or when cif() holds, bdy is false and the native
        // startup state is still uninitialized. NativeExitCallback clears bds and bdy, so after it
        // this can return true again.
        return cie() && !bds
            || cif() && !bdy && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized;
    }

    /// <summary>
    /// Reports the bdq flag as is.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsUnloadPending() => bdq;

    /// <summary>
    /// With UnloadRegistered at 0, OnAppDomainUnload returns at once without running exit
    /// callbacks.
    /// </summary>
    internal static void ResetUnloadRegistered() => UnloadRegistered = 0;

    internal static void ResetExitHandlerFlag() => ExitHandlerFlag = 0;

    internal static void ClearInitialized() => IsInitialized = false;

    /// <summary>
    /// These Reset methods put the Progress markers back to NotStarted; they change no other state.
    /// </summary>
    internal static void ResetShutdownProgress() => ShutdownProgress = Progress.NotStarted;

    internal static void ResetUnloadProgress() => UnloadProgress = Progress.NotStarted;

    internal static void ResetExitProgress() => ExitProgress = Progress.NotStarted;

    internal static void ResetStartupProgress() => StartupProgress = Progress.NotStarted;

    /// <summary>
    /// The error message is set before cii runs, so a failure inside it reports the
    /// default-appdomain message.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe void InitializeDefaultAppDomain(LanguageSupport* support)
    {
        SetErrorMessage((GcStringRoot*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        cii();
    }

    /// <summary>
    /// Runs the registered app-exit callbacks; used by both the unload path and the failed-load
    /// path.
    /// </summary>
    [SecurityCritical]
    internal static void RunAppExitCallbacks() => _app_exit_callback();

    /// <summary>
    /// Native exit handling: it runs the exit callbacks, clears bds, runs _cexit once if bdv is
    /// set, and clears bdy.
    /// </summary>
    [SecurityCritical]
    internal static unsafe int NativeExitCallback(void* cookie)
    {
        _exit_callback();
        bds = false;
        // _cexit runs only while bdv is set, and bdv is cleared right after, so a second call
        // skips it.
        if (bdv)
        {
            _cexit();
            // Setting the state back to uninitialized lets ShouldInitializeNative's second
            // condition become true again.
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            bdv = false;
        }
        bdy = false;
        return 0;
    }

    /// <summary>
    /// Domain-unload handler, allowed to run at most once per registration.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [PrePrepareMethod]
    internal static void OnAppDomainUnload(object sender, EventArgs e)
    {
        // Returns at once if no unload was registered. Interlocked.Exchange puts 1 into
        // ExitHandlerFlag and returns the old value, so only the first caller that saw 0 goes on;
        // later or concurrent calls return here.
        if (UnloadRegistered == 0 || Interlocked.Exchange(ref ExitHandlerFlag, 1) != 0)
            return;
        // The decrement is taken before the callbacks, and only the caller that brings bdt to zero
        // calls ciz. Example: with bdt at 2, the first unload gets 1 and runs callbacks only, and
        // the second gets 0 and also runs ciz.
        bool isLast = Interlocked.Decrement(ref bdt) == 0;
        RunAppExitCallbacks();
        if (!isLast)
            return;
        ciz();
    }

    /// <summary>
    /// Cleanup after a load failure: it undoes the bdt increment taken by LoadNativeModule, then
    /// runs the exit callbacks and calls ciz when the count reaches zero.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void HandleLoadFailure(LanguageSupport* support, Exception innerException)
    {
        try
        {
            // Mirrors the unload path: decrement first, callbacks always, ciz only for the last
            // holder.
            bool isLast = Interlocked.Decrement(ref bdt) == 0;
            RunAppExitCallbacks();
            if (isLast)
                ciz();
        }
        catch (Exception ex)
        {
            // An exception during cleanup is wrapped together with the original failure, so
            // neither is lost.
            ThrowNestedLoadException(innerException, ex);
        }
        catch
        {
            // Catches throws that are not Exception objects; no nested exception object is
            // available, so null is passed.
            ThrowNestedLoadException(innerException, (Exception)null);
        }
    }

    /// <summary>
    /// Must run before SetErrorMessage or GetErrorMessage on the same object, because those need
    /// the GCHandle allocated here.
    /// </summary>
    [SecurityCritical]
    internal static unsafe LanguageSupport* InitLanguageSupport(LanguageSupport* support)
    {
        AllocErrorMessageHandle((GcStringRoot*)support);
        return support;
    }

    /// <summary>
    /// Frees the error-message handle; the object must not be used for messages afterwards.
    /// </summary>
    [SecurityCritical]
    internal static unsafe void DestroyLanguageSupport(LanguageSupport* support) => FreeErrorMessageHandle((GcStringRoot*)support);

    /// <summary>
    /// Module load entry point. It sets a default error message, increments bdt, then runs ciw. On
    /// failure it undoes the increment and throws ModuleLoadException carrying the current message.
    /// </summary>
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void LoadNativeModule(LanguageSupport* support)
    {
        // Records whether the bdt increment happened, so that the cleanup decrement runs only when
        // there is an increment to undo.
        bool lockTaken = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // Set first so that any failure below reports this message unless a later step
            // replaced it.
            SetErrorMessage((GcStringRoot*)support, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // Done inside a finally within a constrained region, so the increment and the
                // lockTaken flag cannot be split by an asynchronous abort.
                Interlocked.Increment(ref bdt);
                lockTaken = true;
            }
            // Runs after the increment; any exception from ciw goes to the handlers below.
            ciw(support);
        }
        catch (Exception ex)
        {
            // If the exception struck before the increment, no cleanup runs; decrementing then
            // would unbalance bdt.
            if (lockTaken)
                HandleLoadFailure(support, ex);
            // Reads the message at the time of failure, so a more specific message set during
            // loading is the one reported.
            ThrowModuleLoadException(GetErrorMessage((GcStringRoot*)support), ex);
        }
        catch
        {
            // Same handling for throws that are not Exception objects, with no inner exception to
            // pass on.
            if (lockTaken)
                HandleLoadFailure(support, (Exception)null);
            ThrowModuleLoadException(GetErrorMessage((GcStringRoot*)support), (Exception)null);
        }
    }

    /// <summary>
    /// Reads the string held by the GCHandle in the root's first 8 bytes; it is null until
    /// SetErrorMessage stores one.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe string GetErrorMessage(GcStringRoot* root) => (string)GCHandle.FromIntPtr(new IntPtr((void*)*(long*)root)).Target;

    /// <summary>
    /// Replaces the message held by the existing handle; the handle must already be allocated by
    /// AllocErrorMessageHandle.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe GcStringRoot* SetErrorMessage(GcStringRoot* root, string value)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr((void*)*(long*)root));
        handle.Target = (object)value;
        return root;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot; a later Get or Set then finds a zero handle and throws
    /// in GCHandle.FromIntPtr.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeErrorMessageHandle(GcStringRoot* root)
    {
        GCHandle.FromIntPtr(new IntPtr((void*)*(long*)root)).Free();
        *(long*)root = 0L;
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores its IntPtr in the root's first 8
    /// bytes; it is freed by FreeErrorMessageHandle.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe GcStringRoot* AllocErrorMessageHandle(GcStringRoot* root)
    {
        *(void**)root = GCHandle.ToIntPtr(GCHandle.Alloc((object)null)).ToPointer();
        return root;
    }

    /// <summary>
    /// Widens the int count and forwards to the ulong overload, which runs the destructor over
    /// count elements of the given size.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal static unsafe void __ehvec_dtor(void* ptr, ulong size, int count, delegate* <void*, void> destructor) => __ehvec_dtor(ptr, size, (ulong)count, destructor);

    /// <summary>
    /// Returns null when no handle is stored, otherwise the GCHandle rebuilt from ExitTableHandle
    /// and boxed as a ValueType.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe ValueType GetExitTableGCHandle() => ExitTableHandle == null ? null : (ValueType)GCHandle.FromIntPtr(new IntPtr(ExitTableHandle));

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void SetLockObject(object value)
    {
        // Clears the stored handle before cjm takes the new object, so GetExitTableGCHandle
        // returns null unless something sets ExitTableHandle again.
        ExitTableHandle = (void*)0;
        cjm(value);
    }

    /// <summary>
    /// Reference-counted setup of the lock object: the first caller creates it, and each call adds
    /// one to LockDepth.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnsureLockObject()
    {
        // HasLockObject decides whether a new object is needed; LockDepth restarts at 0 only when
        // one is created.
        if (!HasLockObject())
        {
            SetLockObject(new object());
            LockDepth = 0;
        }
        int depth = LockDepth;
        // Example: two calls give depth 1 and then 2, and ReleaseLockObject must then be called
        // twice before cjo runs.
        LockDepth = depth + 1;
    }

    /// <summary>
    /// Undoes one EnsureLockObject; cjo runs only when the depth returns to 0.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ReleaseLockObject()
    {
        int depth = LockDepth;
        LockDepth = depth + -1;
        // While other holders remain (depth above 0), nothing is torn down.
        if (LockDepth != 0)
            return;
        cjo();
    }

    /// <summary>
    /// Enters the lock only if a lock object exists, and returns whether it did, so the caller can
    /// pair it with TryExitLock.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        bool flag = false;
        if (HasLockObject())
        {
            EnterLock();
            flag = true;
        }
        return flag;
    }

    /// <summary>
    /// Exits the lock only if a lock object exists; pair each successful TryEnterLock with one
    /// call.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        bool flag = false;
        if (HasLockObject())
        {
            ExitLock();
            flag = true;
        }
        return flag;
    }

    /// <summary>
    /// Takes one reference on the lock object and reports whether it now exists; each true result
    /// should be paired with UninitializeLockObject.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool InitializeLockObject()
    {
        EnsureLockObject();
        return HasLockObject();
    }

    /// <summary>
    /// Drops the reference taken by InitializeLockObject.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void UninitializeLockObject() => ReleaseLockObject();

    /// <summary>
    /// Sets up the module exit list and returns 1 on success or 0 if the lock object could not be
    /// set up.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        int num = 0;
        // The list is created only after the lock object exists.
        if (InitializeLockObject() == true)
        {
            // 256 bytes from AllocHGlobal, stored in EncodePointer form; readers must apply
            // DecodePointer before use.
            ExitListBegin = (delegate* <void>*)EncodePointer(Marshal.AllocHGlobal(256).ToPointer());
            // End equals begin, so the new list is empty.
            ExitListEnd = ExitListBegin;
            // 32 entries × 8-byte function pointers = 256 bytes, matching the allocation above.
            ExitListSize = 32UL;
            num = 1;
        }
        return num;
    }

    /// <summary>
    /// Per-domain counterpart of _initatexit_m, using the __onexit*_app_domain fields.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        if (InitializeLockObject() == true)
        {
            // Same 256-byte, 32-entry encoded block as the module list.
            __onexitbegin_app_domain = (delegate* <void>*)EncodePointer(Marshal.AllocHGlobal(256).ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32UL;
        }
        // Returns 1 whether or not the lock object set up and the list was created.
        return 1;
    }

    /// <summary>
    /// Module handle of the module that defines ThisModule, used to resolve method tokens from this
    /// module.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle() => typeof(ThisModule).Module.ModuleHandle;

    /// <summary>
    /// Takes the pointer's value as a 32-bit metadata method token, resolves it in this module and
    /// returns the method's native entry point as a function pointer.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe delegate* <void*> ResolveFunctionPointer(delegate* <void*> methodToken) => (delegate* <void*>)GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer().ToPointer();
}
