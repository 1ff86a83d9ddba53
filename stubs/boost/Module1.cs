// Stand-in for the C++ boost library functions (template instances the decompiler gave short names) that the
// decompiled glue calls. No native boost code is here: each answers the plainest value (nothing done, a null pointer,
// zero, false).

internal unsafe partial class Module1
{
    internal static boost.mpl.tl* gou;
    internal static void tlc(boost.exception_detail.kn* a0, boost.exception_detail.error_info_container* a1) { }
    internal static void trf(boost.xc* a0) { }
    internal static void trl(boost.xc* a0, boost.xc* a1) { }
    internal static void tse(boost.algorithm.detail.wk* a0, boost.xd* a1, std.th a2, std.th a3) { }
    internal static void tsh(boost.algorithm.wx* a0) { }
    internal static void tws(boost.detail.function.function_buffer* a0, boost.detail.function.function_buffer* a1, boost.detail.function.functor_manager_operation_type a2) { }
    internal static bool txw(boost.algorithm.wx* a0, boost.algorithm.wx* a1) { return default; }
    internal static bool tya(boost.xd* a0, boost.xd* a1) { return default; }
    internal static void zem(boost.unordered.detail.dfr* a0, std.deo* a1, FACE** a2, FACE** a3) { }
}
