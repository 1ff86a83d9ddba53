// Stand-in for the Win32, COM and C runtime functions that 123's glue calls directly (KERNEL32's RaiseException,
// GetLastError and DeleteCriticalSection, OLEAUT32's SysAllocStringByteLen, SysStringByteLen and VariantCopy,
// ucrtbase's _cexit) and for winerror.h's HRESULT_FROM_WIN32 macro (guiddef.h's IsEqualGUID is in
// Module1.Guid.cs: the translators that compile this file have no _GUID of their own).
// RaiseException throws a managed SEHException carrying the code (the exception a native raise surfaces as);
// GetLastError reads the last Win32 error the runtime kept. The critical section is the native code's, which is not
// here, so there is nothing to delete. The BSTR functions work on real BSTRs (the runtime's BSTR allocator, the
// 4-byte byte-length prefix before the characters); VariantCopy copies through the runtime's VARIANT marshaling.
// No native C runtime is started here, so _cexit has nothing to end.
// 043's Module11s.cs imported these functions itself (KERNEL32, OLEAUT32, ucrtbase); those imports are dropped, these
// stand-ins are kept once and every call binds here (the optional parameter more they take is left from then).
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    internal static void RaiseException(uint code, uint flags, uint argumentCount, ulong* arguments, int notImported = 0)
    {
        throw new SEHException("Native exception 0x" + code.ToString("X8") + " raised.");
    }

    internal static uint GetLastError(int notImported = 0) { return (uint)Marshal.GetLastWin32Error(); }

    internal static int HRESULT_FROM_WIN32(uint x, int notImported = 0) => (int)x <= 0 ? (int)x : (int)(x & 65535U | 2147942400U);

    internal static void DeleteCriticalSection(_RTL_CRITICAL_SECTION* section, int notImported = 0) { }

    internal static uint SysStringByteLen(char* bstr, int notImported = 0) { return bstr == null ? 0U : *((uint*)bstr - 1); }

    internal static char* SysAllocStringByteLen(sbyte* source, uint length, int notImported = 0)
    {
        var bstr = (byte*)Marshal.StringToBSTR(new string('\0', (int)((length + 1) / 2)));
        if (bstr == null) return null;
        if (source != null) Buffer.MemoryCopy(source, bstr, length, length);
        bstr[length] = 0;
        bstr[length + 1] = 0;
        *((uint*)bstr - 1) = length;
        return (char*)bstr;
    }

    internal static int VariantCopy(tagVARIANT* destination, tagVARIANT* source, int notImported = 0)
    {
        Marshal.GetNativeVariantForObject(Marshal.GetObjectForNativeVariant((IntPtr)source), (IntPtr)destination);
        return 0;
    }

    internal static void _cexit(int notImported = 0) { }
}
