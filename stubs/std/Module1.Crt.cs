// Stand-in for the C runtime's native state and helpers that 129's glue reads and calls (the CRT's native part and
// KERNEL32 are not here): __scrt_native_dllmain_reason, the module's process exit list that _initatexit_m sets up
// (its encoded begin, its end and its capacity, which the glue names bjw, bka and bjx; kept here under the names 043's
// Module11s.cs gives them, as a field cannot share the name of 123's bka and bjx methods in the one Module1),
// KERNEL32's EncodePointer and the CRT's __ehvec_dtor over a ulong count.
// No native entry point of the module is ever called here, so the reason the CRT records stays at its "no reason"
// value (uint.MaxValue), and managed code is always safe to run. EncodePointer encodes nothing: the pointer is kept
// as it is (its DecodePointer is the same identity). __ehvec_dtor destroys the array's elements for real, last first.
// 043's Module11s.cs imported EncodePointer from KERNEL32; that import is dropped and this one is kept, so the exit
// lists it sets up are stored as the exit list functions here read them (not encoded).
internal unsafe partial class Module1
{
    /// <summary>The reason of the native entry call in progress: none (uint.MaxValue).</summary>
    internal static uint __scrt_native_dllmain_reason = uint.MaxValue;

    /// <summary>The module's process exit list: its begin (stored encoded), its end and its capacity in entries.</summary>
    internal static delegate*<void>* ExitListBegin;

    internal static delegate*<void>* ExitListEnd;

    internal static ulong ExitListSize;

    internal static void* EncodePointer(void* _Ptr, int notImported = 0) { return _Ptr; }

    /// <summary>Calls the destructor on each of the count elements of size bytes at ptr, the last element first.</summary>
    internal static void __ehvec_dtor(void* ptr, ulong size, ulong count, delegate*<void*, void> destructor)
    {
        byte* element = (byte*)ptr + size * count;
        while (count-- > 0)
        {
            element -= size;
            destructor(element);
        }
    }
}
