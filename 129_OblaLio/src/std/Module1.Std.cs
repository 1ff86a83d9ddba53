// Stand-in for the C++ standard library functions that 129's decompiled glue calls under short names (vector, hash
// table and list members, range moves and set algorithms of the template instances in std/). None of that native code
// is here: each does nothing and answers the plainest value (a range move leaves nothing moved and answers the
// destination; a lookup finds nothing), except the aligned allocation, which takes real memory of the process heap.

internal unsafe partial class Module1
{
    internal static void bnc(std.bx* a0, int* a1) { }
    internal static void bnv(std.aa* a0, uint a1) { }
    internal static void bnx(std.aa* a0, ulong* a1) { }
    internal static void boc(std.bu* a0) { }
    internal static void bog(std.bw* a0) { }
    internal static void boi(std.bt* a0, std.ar* a1, ulong* a2) { }
    internal static void bot(std.bx* a0) { }
    internal static void bph(std.aa* a0) { }
    internal static int* btp(int* a0, int* a1, int* a2, std.cq* a3) { return a2; }
    internal static ulong* btr(ulong* a0, ulong* a1, ulong* a2, std.cs* a3) { return a2; }
    internal static void buv(std.bs* a0, std.dr* a1, ulong* a2) { }
    // The aligned allocation behind the containers: real memory of the process heap, as malloc in Module1.Runtime.cs.
    internal static void* bvg(ulong a0) { return (void*)System.Runtime.InteropServices.Marshal.AllocHGlobal((System.IntPtr)(long)a0); }
    internal static int* bwp(int* a0, int* a1, int* a2, std.cq* a3) { return a2; }
    internal static void bxz(std.bt* a0, std.dr* a1, std.bv* a2, std.ap a3) { }
    internal static void bzx(std.ap* a0, std.ap* a1, std.ap* a2, std.cx* a3) { }
    internal static void bzz(std.bt* a0, std.ar* a1, std.at a2) { }
    internal static void ccn(std.bx* a0, int* a1) { }
    internal static void cdn(std.gs* a0) { }
    internal static void cea(std.gv* a0) { }
    internal static void ceb(std.gx* a0) { }
    internal static void ceg(std.gr* a0, std.fz* a1, ulong* a2) { }
    internal static void cja(std.ic* a0, std.ia* a1) { }
    internal static void cjd(std.il* a0, std.ij* a1) { }
    internal static void cmb(std.iz* a0, ulong* a1, ulong* a2) { }
    internal static void cmd(std.gp* a0, std.ja* a1, ulong* a2) { }
    internal static ulong* cml(ulong* a0, ulong* a1, ulong* a2, std.cs* a3) { return a2; }
    internal static void cnn(std.gq* a0, std.gb* a1, ulong* a2) { }
    internal static void cof(std.gr* a0, std.iy* a1, ulong* a2, std._Not_a_node_tag a3) { }
    internal static void cou(double* a0, double* a1, double* a2, std.gw* a3) { }
    internal static void cro(std.fm* a0, std.fm* a1, std.fm* a2, std.ii* a3) { }
    internal static void cst(std.gr* a0, std.iy* a1, ulong* a2, std.fm a3) { }
    internal static void csz(std.gq* a0, std.ja* a1, std.gt* a2, std.ga a3) { }
    internal static void cvi(std.ga* a0, std.ga* a1, std.ga* a2, std.hz* a3) { }
    internal static void cvk(std.gq* a0, std.gb* a1, std.gc a2) { }
    internal static void cwi(std.aa* a0, ulong* a1) { }
    internal static void cwy(std.lw* a0, std.io a1, std.io a2, std.io a3, std.io a4, std.lw a5, std.am a6) { }
    internal static void cxa(std.lw* a0, std.io a1, std.io a2, std.io a3, std.io a4, std.lw a5, std.am a6) { }
    internal static void cxb(std.lw* a0, std.io a1, std.io a2, std.io a3, std.io a4, std.lw a5, std.am a6) { }
    internal static void dpf(std.aa* a0, std.aa* a1) { }
}
