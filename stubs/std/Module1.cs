// Stand-in for the C++ standard library and runtime functions (template instances the decompiler gave short names,
// operator new/delete, the CRT) that the decompiled glue calls. None of that native code is here: each answers the
// plainest value (nothing done, a null pointer, zero, false).

internal unsafe partial class Module1
{
    internal static bool EdgeLineCompare(EdgeLine* a0, EdgeLine* a1) { return default; }
    internal static string GetString(void* a0) { return default; }
    internal static void _fpreset() { }
    internal static void aaaw(std.acs* a0) { }
    internal static void aahe(std.dwx* a0) { }
    internal static void aaii(std.adn* a0) { }
    internal static void aain(std.ado* a0) { }
    internal static void aais(std.adp* a0) { }
    internal static void aakh(std.aeu* a0, std.aiu* a1, bool a2, void* a3, std._Not_a_node_tag a4) { }
    internal static void aaki(std.aeu* a0, std.aiu* a1, bool a2, int* a3, std._Not_a_node_tag a4) { }
    internal static void abmr(void* a0, ulong a1) { }
    internal static void* abnc(void* a0) { return default; }
    internal static HISTORY_STREAM*** abpr(std.hg* a0) { return default; }
    internal static void abqf(std._Container_base0* a0) { }
    internal static void abqw(ulong a0) { }
    internal static void* abvb(std.lv* a0) { return default; }
    internal static std.lb* abvc(void* a0) { return default; }
    internal static void* abve(std.ly* a0) { return default; }
    internal static std.le* abvf(void* a0) { return default; }
    internal static std.mc* abvn(std.lx* a0) { return default; }
    internal static std.na* abww(std.mk* a0) { return default; }
    internal static std.le* abxc(std.le* a0) { return default; }
    internal static void* abxg(std.piecewise_construct_t* a0) { return default; }
    internal static void* abxi(std.gu* a0) { return default; }
    internal static ulong abxo(std.lf* a0) { return default; }
    internal static void abxr(std._Iterator_base0* a0, long a1) { }
    internal static void abxr(std._Iterator_base0* a0, void* a1) { }
    internal static void abxu(long a0) { }
    internal static void abxu(void* a0) { }
    internal static bool abxv() { return default; }
    internal static void abxw() { }
    internal static void abxx() { }
    internal static bool abzb() { return default; }
    internal static std.pr* accx(std.pu* a0) { return default; }
    internal static std.ps* accy(std.pu* a0) { return default; }
    internal static void* acdf(std.pq* a0) { return default; }
    internal static void acdk(std.pq* a0, std.pq* a1, std.ps* a2) { }
    internal static std.pq* acdl(std.pq* a0, std.pq* a1, std.pq* a2, std.ps* a3) { return default; }
    internal static std.qd* acdu(std.qe* a0) { return default; }
    internal static std.qb* acdv(std.qe* a0) { return default; }
    internal static std.qc* acdw(std.mj* a0) { return default; }
    internal static void acdz(double* a0, double* a1, std.qb* a2) { }
    internal static void acea(SPAposition* a0, SPAposition* a1, std.qc* a2) { }
    internal static double* aceh(double* a0, ulong a1, std.qb* a2) { return default; }
    internal static SPAposition* acei(SPAposition* a0, ulong a1, std.qc* a2) { return default; }
    internal static void acej(KDTree* a0) { }
    internal static void acgr(long a0) { }
    internal static void acnf(std.ft* a0, std.th* a1) { }
    internal static std.ub* acng(std.ub* a0) { return default; }
    internal static std.va* acnh(std.vr* a0) { return default; }
    internal static std.vj* acnj(std.vt* a0) { return default; }
    internal static std.vb* acnm(std.vx* a0) { return default; }
    internal static std.vc* acno(std.vz* a0) { return default; }
    internal static std.vd* acnp(std.vz* a0) { return default; }
    internal static void* acnr(std.wa* a0) { return default; }
    internal static std.vf* acns(void* a0) { return default; }
    internal static std.vh* acnt(void* a0) { return default; }
    internal static void acnx(std.ft* a0, std.th* a1) { }
    internal static std.vs* acny(std.vr* a0) { return default; }
    internal static std.wc* acnz(std.vt* a0) { return default; }
    internal static std.vu* acoa(std.wd* a0) { return default; }
    internal static std.tv* acob(std.wd* a0) { return default; }
    internal static std.vw* acoc(std.we* a0) { return default; }
    internal static std.tx* acod(std.we* a0) { return default; }
    internal static std.vy* acoe(std.vx* a0) { return default; }
    internal static void acoh(std.wd* a0, std._One_then_variadic_args_t a1, std.tv* a2) { }
    internal static void acoi(std.we* a0, std._One_then_variadic_args_t a1, std.tx* a2) { }
    internal static void acoj(std.mk* a0, std._One_then_variadic_args_t a1, std.na* a2) { }
    internal static std._Container_base0* acol(std.vc* a0) { return default; }
    internal static void acov(COEDGE** a0, COEDGE** a1, std.tv* a2) { }
    internal static void acow(EDGE** a0, EDGE** a1, std.tx* a2) { }
    internal static void acox(int* a0, int* a1, std.vy* a2) { }
    internal static void acoy(std.ft* a0, std.ft* a1, std.vd* a2) { }
    internal static void acoz(BODY** a0, BODY** a1, std.wc* a2) { }
    internal static COEDGE** acpq(COEDGE** a0, ulong a1, COEDGE** a2, std.tv* a3) { return default; }
    internal static EDGE** acpr(EDGE** a0, ulong a1, EDGE** a2, std.tx* a3) { return default; }
    internal static VERTEX** acps(VERTEX** a0, ulong a1, VERTEX** a2, std.na* a3) { return default; }
    internal static int* acpt(int* a0, ulong a1, std.vy* a2) { return default; }
    internal static BODY** acpu(BODY** a0, ulong a1, std.wc* a2) { return default; }
    internal static BODY** acpv(BODY** a0, ulong a1, BODY** a2, std.wc* a3) { return default; }
    internal static bool acqa(void* a0, int* a1, int* a2) { return default; }
    internal static std.vi* acqe(std.wa* a0) { return default; }
    internal static int* acqj(int* a0) { return default; }
    internal static void* acqm(std.ty* a0) { return default; }
    internal static void acqn(std.vd* a0, std.vd* a1) { }
    internal static std.vf* acqo(std.vf* a0) { return default; }
    internal static int* acqq(int* a0, int* a1, int* a2, std.vy* a3) { return default; }
    internal static SPAposition* acqs(SPAposition* a0, SPAposition* a1, SPAposition* a2, std.qc* a3) { return default; }
    internal static BODY** acqt(BODY** a0, BODY** a1, BODY** a2, std.wc* a3) { return default; }
    internal static void* acqy(std.xq* a0) { return default; }
    internal static ulong acrn(std.vh* a0) { return default; }
    internal static std.ft* acrr(std.ft* a0, std.ft* a1, std.ft* a2, std.vd* a3) { return default; }
    internal static int* acsb(long a0) { return default; }
    internal static void acse(std._Container_base0* a0, std._Container_base0* a1) { }
    internal static void* acsn(int* a0) { return default; }
    internal static bool actj(long a0, long a1) { return default; }
    internal static bool actj(type_info* a0, long a1) { return default; }
    internal static bool actj(type_info* a0, type_info* a1) { return default; }
    internal static void actk(std.runtime_error* a0) { }
    internal static void acto(std.gf._Bxty* a0) { }
    internal static void actq(std.ft* a0) { }
    internal static void acul(long a0) { }
    internal static std.acj* acxu(std.acl* a0) { return default; }
    internal static std.acm* acxw(std.acl* a0) { return default; }
    internal static nint acya(std.ue* a0) { return default; }
    internal static void acyd(std.wc* a0, std.wc* a1) { }
    internal static void acye(uint* a0, uint* a1, std.acm* a2) { }
    internal static BODY** acyf(BODY** a0, BODY** a1, BODY** a2, std.wc* a3) { return default; }
    internal static std.bsl* acyg(std._Iterator_base0* a0) { return default; }
    internal static std.acu* acyr(std.acv* a0) { return default; }
    internal static std.acx* acyv(std.acv* a0) { return default; }
    internal static void* acyy(std.act* a0) { return default; }
    internal static void aczc(std.act* a0, std.act* a1, std.acu* a2) { }
    internal static std.act* aczd(std.act* a0, std.act* a1, std.act* a2, std.acu* a3) { return default; }
    internal static std.adr* adas(std.adt* a0) { return default; }
    internal static std.ads* adat(std.adt* a0) { return default; }
    internal static std._Container_base0* adaw(std.adr* a0) { return default; }
    internal static std._Container_base0* adbb(std.qd* a0) { return default; }
    internal static void* adbc(double* a0) { return default; }
    internal static int addz() { return default; }
    internal static void* adfi(std.atg* a0) { return default; }
    internal static std.aqp* adfk(void* a0) { return default; }
    internal static void* adfl(void* a0) { return default; }
    internal static void* adfm(std.bhr* a0) { return default; }
    internal static void* adfo(void* a0) { return default; }
    internal static void* adfp(std.bht* a0) { return default; }
    internal static std.bhl* adfq(void* a0) { return default; }
    internal static void* adfr(void* a0) { return default; }
    internal static std.aqp* adfv(std.aqp* a0) { return default; }
    internal static EDGE** adgk(EDGE** a0, EDGE** a1, EDGE** a2, std.tx* a3) { return default; }
    internal static EDGE** adgr(EDGE** a0, EDGE** a1, EDGE** a2, std.tx* a3) { return default; }
    internal static std.tw* adgs(std.tw* a0) { return default; }
    internal static void adgu(std.tx* a0, std.tx* a1) { }
    internal static std.vi* adgy(std.bhr* a0) { return default; }
    internal static std.vi* adgz(std.bht* a0) { return default; }
    internal static int* adhc(int* a0) { return default; }
    internal static std.bhh* adho(std.bhh* a0) { return default; }
    internal static std.bhl* adhp(std.bhl* a0) { return default; }
    internal static void* adhq(std.akb* a0) { return default; }
    internal static ulong adii(std.aqq* a0) { return default; }
    internal static ulong adij(std.bhj* a0) { return default; }
    internal static ulong adik(std.bhn* a0) { return default; }
    internal static void* adkx(std.bix* a0) { return default; }
    internal static std.biv* adkz(void* a0) { return default; }
    internal static std.biw* adla(void* a0) { return default; }
    internal static std.biv* adld(std.biv* a0) { return default; }
    internal static void adle(std.vx* a0, std._One_then_variadic_args_t a1, std.vy* a2) { }
    internal static std._Container_base0* adlh(std.acj* a0) { return default; }
    internal static void adlj(std.acl* a0, std._One_then_variadic_args_t a1, std.acm* a2) { }
    internal static int* adlq(int* a0, ulong a1, int* a2, std.vy* a3) { return default; }
    internal static uint* adlr(uint* a0, ulong a1, uint* a2, std.acm* a3) { return default; }
    internal static ulong adlx(std.biw* a0) { return default; }
    internal static void admu(std.bjf* a0) { }
    internal static uint adng(ulong a0) { return default; }
    internal static std.bkv* adnm(std.blz* a0) { return default; }
    internal static std.blr* adnp(std.bmv* a0) { return default; }
    internal static std.bls* adnq(std.bmv* a0) { return default; }
    internal static std.blt* adns(std.bmw* a0) { return default; }
    internal static std.blu* adnt(std.bmw* a0) { return default; }
    internal static std.blv* adnv(std.bmx* a0) { return default; }
    internal static std.blw* adnx(std.bna* a0) { return default; }
    internal static std.blx* adnz(std.bnd* a0) { return default; }
    internal static std.bly* adob(std.bng* a0) { return default; }
    internal static std.bme* adod(std.bnj* a0) { return default; }
    internal static std.bmf* adoe(std.bnj* a0) { return default; }
    internal static std.bmc* adof(std.blz* a0) { return default; }
    internal static std.bmd* adoh(std.bnl* a0) { return default; }
    internal static std.bkx* adoi(std.bnl* a0) { return default; }
    internal static std.aqv* adon(std.atq* a0) { return default; }
    internal static std.bmy* adoq(std.bmx* a0) { return default; }
    internal static std.bnb* ador(std.bna* a0) { return default; }
    internal static std.bne* ados(std.bnd* a0) { return default; }
    internal static std.bnh* adot(std.bng* a0) { return default; }
    internal static std.aqt* adou(std.atq* a0) { return default; }
    internal static void* adpg(std.bkp* a0) { return default; }
    internal static void adpu(bs3_curve_def** a0, bs3_curve_def** a1, std.bls* a2) { }
    internal static void adpv(FACE** a0, FACE** a1, std.aqt* a2) { }
    internal static void adpw(std.bkp* a0, std.bkp* a1, std.blu* a2) { }
    internal static void adpx(std.bmz* a0, std.bmz* a1, std.bmy* a2) { }
    internal static void adpy(std.bnc* a0, std.bnc* a1, std.bnb* a2) { }
    internal static void adpz(std.bnf* a0, std.bnf* a1, std.bne* a2) { }
    internal static void adqa(std.bni* a0, std.bni* a1, std.bnh* a2) { }
    internal static void adqb(std.bku* a0, std.bku* a1, std.bkv* a2) { }
    internal static void adqc(std.bkw* a0, std.bkw* a1, std.bkx* a2) { }
    internal static void adqd(ulong* a0, ulong* a1, std.bmf* a2) { }
    internal static std.bku* adqe(std.bku* a0, std.bku* a1, std.bku* a2, std.bkv* a3) { return default; }
    internal static std.bkw* adqk(std.bkw* a0, std.bkw* a1, std.bkw* a2, std.bkx* a3) { return default; }
    internal static bs3_curve_def** adql(bs3_curve_def** a0, bs3_curve_def** a1, bs3_curve_def** a2, std.bls* a3) { return default; }
    internal static std.bkp* adqm(std.bkp* a0, std.bkp* a1, std.bkp* a2, std.blu* a3) { return default; }
    internal static std.bmz* adqn(std.bmz* a0, ulong a1, std.bmy* a2) { return default; }
    internal static std.bni* adqo(std.bni* a0, ulong a1, std.bnh* a2) { return default; }
    internal static FACE** adqp(FACE** a0, ulong a1, std.aqt* a2) { return default; }
    internal static SPAposition* adqq(SPAposition* a0, SPAposition* a1, SPAposition* a2, std.qc* a3) { return default; }
    internal static std.bsn* adqz(std.bsq* a0) { return default; }
    internal static std.bso* adra(std.bsq* a0) { return default; }
    internal static std.bsj* adrb(std.bsr* a0) { return default; }
    internal static std.bsk* adrc(std.bsr* a0) { return default; }
    internal static std.bsl* adrd(std.bss* a0) { return default; }
    internal static std.bsm* adre(std.bss* a0) { return default; }
    internal static void adrf(std.bmz* a0, std.bmz* a1, std.bmz* a2, std.bmy* a3) { }
    internal static void adrg(std.bni* a0, std.bni* a1, std.bni* a2, std.bnh* a3) { }
    internal static void adrh(FACE** a0, FACE** a1, FACE** a2, std.aqt* a3) { }
    internal static void adri(std.bkh* a0, std.bkh* a1, std.bsk* a2) { }
    internal static void adrj(LOOP** a0, LOOP** a1, std.bso* a2) { }
    internal static void* adrv(std.btr* a0) { return default; }
    internal static float* adrw(void* a0) { return default; }
    internal static ulong* adrx(ulong* a0, ulong* a1, ulong* a2, std.bmf* a3) { return default; }
    internal static void adsd(std.bsr* a0, std._One_then_variadic_args_t a1, std.bsk* a2) { }
    internal static void adse(std.bss* a0, std._One_then_variadic_args_t a1, std.btp* a2) { }
    internal static std.bkh* adsl(std.bkh* a0, ulong a1, std.bkh* a2, std.bsk* a3) { return default; }
    internal static ulong adsu(std.bsm* a0) { return default; }
    internal static bool adta(std.bke* a0, ENTITY** a1, ENTITY** a2) { return default; }
    internal static ulong adtb(std.bty* a0, ENTITY** a1) { return default; }
    internal static std.bke* adtc(void* a0) { return default; }
    internal static std.bkf* adtd(std.btr* a0) { return default; }
    internal static std.bsl* adth(std.bsl* a0) { return default; }
    internal static void adti(std.bkh* a0, std.bkh* a1, std.bkh* a2, std.bsk* a3) { }
    internal static void advb(void* a0, ulong a1) { }
    internal static void adxw(std.bvz* a0) { }
    internal static void adyd(std.byd* a0) { }
    internal static void adye(std.amn* a0) { }
    internal static std.bjk* adyf(std.bjn* a0) { return default; }
    internal static std.bjl* adyg(std.bjn* a0) { return default; }
    internal static std.byj* adyi(std.bym* a0) { return default; }
    internal static std.byk* adyj(std.bym* a0) { return default; }
    internal static std.byh* adyk(std.byo* a0) { return default; }
    internal static std.byi* adyl(std.byo* a0) { return default; }
    internal static void* adyo(std.bjf* a0) { return default; }
    internal static std._Container_base0* adyt(std.byh* a0) { return default; }
    internal static void* adyu(std.byd* a0) { return default; }
    internal static void* adyz(std.amn* a0) { return default; }
    internal static void adze(std.bjf* a0, std.bjf* a1, std.bjl* a2) { }
    internal static void adzf(std.byd* a0, std.byd* a1, std.byi* a2) { }
    internal static void adzg(std.amn* a0, std.amn* a1, std.byk* a2) { }
    internal static std.bjf* adzn(std.bjf* a0, std.bjf* a1, std.bjf* a2, std.bjl* a3) { return default; }
    internal static std.byd* adzo(std.byd* a0, std.byd* a1, std.byd* a2, std.byi* a3) { return default; }
    internal static std.amn* adzp(std.amn* a0, std.amn* a1, std.amn* a2, std.byk* a3) { return default; }
    internal static long adzq(std.byd* a0) { return default; }
    internal static void* aeaa(std.bze* a0) { return default; }
    internal static std.bzb* aeab(void* a0) { return default; }
    internal static std.bzc* aeac(void* a0) { return default; }
    internal static std.agq* aead(void* a0) { return default; }
    internal static std.agd* aeae(std.lv* a0) { return default; }
    internal static std.bzb* aeai(std.bzb* a0) { return default; }
    internal static void aean(std.agq* a0, std.agq* a1) { }
    internal static std.aio* aeaq(std.ml* a0) { return default; }
    internal static void* aear(std.byz* a0) { return default; }
    internal static void aeaz(std.ll* a0, std.ll* a1, std.aio* a2) { }
    internal static std.ll* aeba(std.ll* a0, ulong a1, std.aio* a2) { return default; }
    internal static std.bzd* aebg(std.bze* a0) { return default; }
    internal static std.bzb* aebk(std.bzb* a0) { return default; }
    internal static std.byz* aebl(std.byz* a0) { return default; }
    internal static void aebw(std.ll* a0, std.ll* a1, std.ll* a2, std.aio* a3) { }
    internal static ulong aebx(std.bzc* a0) { return default; }
    internal static std.kg* aeca(std.kg* a0, std.kg* a1, std.kg* a2, std.mc* a3) { return default; }
    internal static void* aecd(std.jo* a0) { return default; }
    internal static VERTEX** aecy(VERTEX** a0, VERTEX** a1, VERTEX** a2, std.na* a3) { return default; }
    internal static std.bzp* aedj(std.bzp* a0) { return default; }
    internal static bool aedk(std.bzw* a0, CURVE** a1, CURVE** a2) { return default; }
    internal static void* aedl(std.bzx* a0) { return default; }
    internal static std.bzw* aedm(std.bzx* a0) { return default; }
    internal static std.bzu* aedn(void* a0) { return default; }
    internal static std.bzv* aedo(void* a0) { return default; }
    internal static std.bzu* aedp(std.bzu* a0) { return default; }
    internal static void* aeec(std.cad* a0) { return default; }
    internal static ulong aeei(std.bzv* a0) { return default; }
    internal static void* aeev(std.cat* a0) { return default; }
    internal static std.bee* aeew(void* a0) { return default; }
    internal static std.bef* aeex(void* a0) { return default; }
    internal static void* aeey(std.cau* a0) { return default; }
    internal static std.agb* aeez(void* a0) { return default; }
    internal static std.agc* aefa(void* a0) { return default; }
    internal static std.car* aefb(std.cav* a0) { return default; }
    internal static std.cas* aefd(std.cax* a0) { return default; }
    internal static std.cao* aeff(std.cav* a0) { return default; }
    internal static std.cay* aefg(std.cax* a0) { return default; }
    internal static std._Container_base0* aefm(std.car* a0) { return default; }
    internal static std.bee* aegn(std.bee* a0) { return default; }
    internal static std.agb* aegq(std.agb* a0) { return default; }
    internal static ulong aegx(std.bef* a0) { return default; }
    internal static ulong aegy(std.agc* a0) { return default; }
    internal static void aeii(std.cdv* a0) { }
    internal static void aeik(std.cdp* a0) { }
    internal static void aeim(std.cdo* a0) { }
    internal static void aeiq(std.cbz* a0) { }
    internal static void aeir(std.cbi* a0) { }
    internal static void aeis(std._Ref_count_base* a0) { }
    internal static std.cpz* aeju(std.cqb* a0) { return default; }
    internal static std.cqa* aejv(std.cqb* a0) { return default; }
    internal static void aekg(SPApar_pos* a0, SPApar_pos* a1, std.cqa* a2) { }
    internal static SPApar_pos* aekj(SPApar_pos* a0, SPApar_pos* a1, SPApar_pos* a2, std.cqa* a3) { return default; }
    internal static std.cqm* aelb(long a0) { return default; }
    internal static std.cqm* aeli(long a0) { return default; }
    internal static std.cqr* aelj(long a0) { return default; }
    internal static std.cqr* aelk(long a0) { return default; }
    internal static void* aell(std.crh* a0) { return default; }
    internal static std.cqu* aelm(std.crh* a0) { return default; }
    internal static std.cqs* aeln(void* a0) { return default; }
    internal static std.cqt* aelo(void* a0) { return default; }
    internal static void* aelp(std.crj* a0) { return default; }
    internal static std.cra* aelq(std.crj* a0) { return default; }
    internal static std.cqy* aelr(void* a0) { return default; }
    internal static std.cqz* aels(void* a0) { return default; }
    internal static void aelt(std.bmv* a0, std._One_then_variadic_args_t a1, std.bls* a2) { }
    internal static std.qa* aemb(std.qa* a0) { return default; }
    internal static void aemc(std.qb* a0, std.qb* a1) { }
    internal static std.cqs* aemd(std.cqs* a0) { return default; }
    internal static std.cqy* aemf(std.cqy* a0) { return default; }
    internal static std.aei** aeqg(std.ahw* a0) { return default; }
    internal static void* aeqh(std.ctl* a0) { return default; }
    internal static void* aeqi(std.ctl* a0) { return default; }
    internal static std.ctg* aeqj(void* a0) { return default; }
    internal static void* aeqk(void* a0) { return default; }
    internal static std.afa* aeqm(std.ahw* a0) { return default; }
    internal static void* aeri(std.ctb* a0) { return default; }
    internal static std.aei* aern(std.aei* a0, ulong a1, std.afa* a2) { return default; }
    internal static nint aerp(std.ts* a0) { return default; }
    internal static void aerq(std.vy* a0, std.vy* a1) { }
    internal static long aerv(double* a0) { return default; }
    internal static std.aei* aesi(std.aei* a0, std.aei* a1, std.aei* a2, std.afa* a3) { return default; }
    internal static std.ctg* aesj(std.ctg* a0) { return default; }
    internal static void aesk(std.aei* a0, std.aei* a1, std.aei* a2, std.afa* a3) { }
    internal static ulong aesr(std.cth* a0) { return default; }
    internal static std.cuc* aesz(std.cue* a0) { return default; }
    internal static std.cud* aeta(std.cue* a0) { return default; }
    internal static void* aetf(float* a0) { return default; }
    internal static void aetj(float* a0, float* a1, std.cud* a2) { }
    internal static float* aetk(float* a0, float* a1, float* a2, std.cud* a3) { return default; }
    internal static float* aetu(float* a0, ulong a1, std.cud* a2) { return default; }
    internal static std._Container_base0* aetv(std.cuc* a0) { return default; }
    internal static nint aetw(std.cub* a0) { return default; }
    internal static void aetx(std.cud* a0, std.cud* a1) { }
    internal static void aety(std.cue* a0, std._One_then_variadic_args_t a1, std.cud* a2) { }
    internal static std.cuv* aeub(std.cuv* a0) { return default; }
    internal static std.cuv* aeuc(std.cuv* a0) { return default; }
    internal static std.cvg* aeud(std.cvi* a0) { return default; }
    internal static void* aeue(std.cvj* a0) { return default; }
    internal static std.vi* aeuf(std.cvj* a0) { return default; }
    internal static std.cvc* aeug(void* a0) { return default; }
    internal static std.cvd* aeuh(void* a0) { return default; }
    internal static std.cvl* aeuj(std.cvi* a0) { return default; }
    internal static std._Container_base0* aeuq(std.cvg* a0) { return default; }
    internal static float* aeus(float* a0, ulong a1, float* a2, std.cud* a3) { return default; }
    internal static std.cvc* aeut(std.cvc* a0) { return default; }
    internal static void aeuw(std.cut* a0, std.cut* a1, std.cvl* a2) { }
    internal static void* aeve(std.cur* a0) { return default; }
    internal static std.cut* aevj(std.cut* a0, ulong a1, std.cvl* a2) { return default; }
    internal static long aevm(float* a0) { return default; }
    internal static std.cut* aevs(std.cut* a0, std.cut* a1, std.cut* a2, std.cvl* a3) { return default; }
    internal static std.cvc* aevt(std.cvc* a0) { return default; }
    internal static void aevu(std.cut* a0, std.cut* a1, std.cut* a2, std.cvl* a3) { }
    internal static ulong aewb(std.cvd* a0) { return default; }
    internal static void aewi(std.afd* a0) { }
    internal static std.aqx* aews(std.atn* a0) { return default; }
    internal static void* aewv(std.cyn* a0) { return default; }
    internal static void* aewx(std.cyo* a0) { return default; }
    internal static std.age* aewy(void* a0) { return default; }
    internal static std.agf* aewz(void* a0) { return default; }
    internal static std.cyd* aexa(std.cyp* a0) { return default; }
    internal static std.cye* aexc(std.cyr* a0) { return default; }
    internal static std.cyb* aexd(std.cyr* a0) { return default; }
    internal static std.aob* aexf(std.atn* a0) { return default; }
    internal static std.cyf* aexg(std.cys* a0) { return default; }
    internal static std.cyg* aexh(std.cys* a0) { return default; }
    internal static std.cyi* aexi(std.cyt* a0) { return default; }
    internal static std.cyj* aexj(std.cyt* a0) { return default; }
    internal static std.cyl* aexk(std.cyv* a0) { return default; }
    internal static std.cxv* aexl(std.cyv* a0) { return default; }
    internal static std.cym* aexm(std.cyw* a0) { return default; }
    internal static std.cyq* aexn(std.cyp* a0) { return default; }
    internal static std.cyy* aexp(std.cyy* a0) { return default; }
    internal static float* aexq(std.cyy* a0) { return default; }
    internal static void aext(std.cyv* a0, std._One_then_variadic_args_t a1, std.cxv* a2) { }
    internal static std.age* aexu(std.age* a0) { return default; }
    internal static void* aexz(sbyte** a0) { return default; }
    internal static void aeyk(std.cyh* a0, std.cyh* a1, std.cyg* a2) { }
    internal static void aeyl(std.cys* a0, std._One_then_variadic_args_t a1, std.cyg* a2) { }
    internal static void aeym(std.cyt* a0, std._One_then_variadic_args_t a1, std.vy* a2) { }
    internal static void aeyn(void** a0, void** a1, std.cxv* a2) { }
    internal static void aeyo(std.ts* a0, std.ts* a1, std.aob* a2) { }
    internal static void aeyp(ENTITY_LIST** a0, ENTITY_LIST** a1, std.cyq* a2) { }
    internal static void aeyq(sbyte** a0, sbyte** a1, std.cyb* a2) { }
    internal static ulong* aezj(ulong* a0, ulong a1, std.bmf* a2) { return default; }
    internal static std.cyh* aezk(std.cyh* a0, ulong a1, std.cyh* a2, std.cyg* a3) { return default; }
    internal static std.ft* aezl(std.ft* a0, ulong a1, std.vd* a2) { return default; }
    internal static void** aezm(void** a0, ulong a1, void** a2, std.cxv* a3) { return default; }
    internal static std.ts* aezn(std.ts* a0, ulong a1, std.aob* a2) { return default; }
    internal static ENTITY_LIST** aezo(ENTITY_LIST** a0, ulong a1, std.cyq* a2) { return default; }
    internal static VERTEX** aezp(VERTEX** a0, ulong a1, std.na* a2) { return default; }
    internal static sbyte** aezq(sbyte** a0, sbyte** a1, sbyte** a2, std.cyb* a3) { return default; }
    internal static sbyte** aezr(sbyte** a0, ulong a1, std.cyb* a2) { return default; }
    internal static void afah(ulong* a0, ulong* a1, ulong* a2, std.bmf* a3) { }
    internal static void afai(std.ts* a0, std.ts* a1, std.ts* a2, std.aob* a3) { }
    internal static void afaj(ENTITY_LIST** a0, ENTITY_LIST** a1, ENTITY_LIST** a2, std.cyq* a3) { }
    internal static void afak(VERTEX** a0, VERTEX** a1, VERTEX** a2, std.na* a3) { }
    internal static ulong afal(std.agf* a0) { return default; }
    internal static void afbj(std.ft* a0, sbyte* a1) { }
    internal static void afdi(std.dak* a0) { }
    internal static void afdj(std.czz* a0) { }
    internal static void* afdp(std.dgp* a0) { return default; }
    internal static std.dgb* afdq(void* a0) { return default; }
    internal static void* afdr(void* a0) { return default; }
    internal static void* affs(std.dgt* a0) { return default; }
    internal static std.vi* afih(std.dgp* a0) { return default; }
    internal static ulong afjn(std.dgc* a0) { return default; }
    internal static void afjq(std.dhd* a0, FACE** a1, FACE** a2) { }
    internal static void afjr(std.dim* a0, EDGE** a1, EDGE** a2) { }
    internal static void afjs(std.diq* a0, BODY** a1, BODY** a2) { }
    internal static void afjt(std.dmg* a0, ENTITY** a1, ENTITY** a2) { }
    internal static ulong afjy() { return default; }
    internal static double* aflu(double* a0, double* a1, double* a2, std.qb* a3) { return default; }
    internal static void aflv(std.doq* a0) { }
    internal static void aflw(std.doy* a0) { }
    internal static void aflx(std.dpb* a0) { }
    internal static void aflz(std.dpf* a0) { }
    internal static void afmb(std.dot* a0) { }
    internal static void afmd(std.dwj* a0) { }
    internal static void* afmm(std.aho* a0) { return default; }
    internal static void* afmn(std.dxa* a0) { return default; }
    internal static std.dwy* afmo(void* a0) { return default; }
    internal static std.dwz* afmp(void* a0) { return default; }
    internal static std.adw* afmq(std.adz* a0) { return default; }
    internal static std.adx* afms(std.aea* a0) { return default; }
    internal static std.ady* afmu(std.aeb* a0) { return default; }
    internal static std.dxc* afmw(std.adz* a0) { return default; }
    internal static std.dxd* afmx(std.aea* a0) { return default; }
    internal static std.dxe* afmy(std.aeb* a0) { return default; }
    internal static HISTORY_STREAM*** almt(std.hg* a0) { return default; }
    internal static void* almx(std.lv* a0) { return default; }
    internal static std.lb* almy(void* a0) { return default; }
    internal static void* alna(std.ly* a0) { return default; }
    internal static std.lf* alnc(void* a0) { return default; }
    internal static std.mf* alne(std.mj* a0) { return default; }
    internal static VERTEX*** alnf(std.mk* a0) { return default; }
    internal static std.mc* alng(std.lx* a0) { return default; }
    internal static std.me* alni(std.ml* a0) { return default; }
    internal static std.na* alnk(std.mk* a0) { return default; }
    internal static std.pr* alno(std.pu* a0) { return default; }
    internal static std.ps* alnp(std.pu* a0) { return default; }
    internal static std.qd* alnr(std.qe* a0) { return default; }
    internal static std.qb* alns(std.qe* a0) { return default; }
    internal static std.qc* alnt(std.mj* a0) { return default; }
    internal static std.va* alnx(std.vr* a0) { return default; }
    internal static std.vj* alny(std.vt* a0) { return default; }
    internal static std.vb* alnz(std.vx* a0) { return default; }
    internal static std.vc* aloa(std.vz* a0) { return default; }
    internal static std.vd* alob(std.vz* a0) { return default; }
    internal static void* aloc(std.wa* a0) { return default; }
    internal static std.vf* alod(void* a0) { return default; }
    internal static std.vh* aloe(void* a0) { return default; }
    internal static std.vs* alof(std.vr* a0) { return default; }
    internal static std.wc* alog(std.vt* a0) { return default; }
    internal static std.tv* aloh(std.wd* a0) { return default; }
    internal static std.tx* aloj(std.we* a0) { return default; }
    internal static std.vy* alok(std.vx* a0) { return default; }
    internal static std.vi* alol(std.wa* a0) { return default; }
    internal static std.acj* alon(std.acl* a0) { return default; }
    internal static std.acm* aloo(std.acl* a0) { return default; }
    internal static std.acu* alop(std.acv* a0) { return default; }
    internal static std.acx* aloq(std.acv* a0) { return default; }
    internal static void* alot(std.atg* a0) { return default; }
    internal static std.vi* alou(std.atg* a0) { return default; }
    internal static std.aqp* alov(void* a0) { return default; }
    internal static std.aqq* alow(void* a0) { return default; }
    internal static void* alox(std.bhr* a0) { return default; }
    internal static std.bhh* aloy(void* a0) { return default; }
    internal static std.bhj* aloz(void* a0) { return default; }
    internal static void* alpa(std.bht* a0) { return default; }
    internal static std.bhl* alpb(void* a0) { return default; }
    internal static std.bhn* alpc(void* a0) { return default; }
    internal static std.vi* alpd(std.bhr* a0) { return default; }
    internal static std.vi* alpe(std.bht* a0) { return default; }
    internal static void* alpf(std.bix* a0) { return default; }
    internal static std.biv* alph(void* a0) { return default; }
    internal static std.biw* alpi(void* a0) { return default; }
    internal static std.bkv* alpj(std.blz* a0) { return default; }
    internal static std.blr* alpk(std.bmv* a0) { return default; }
    internal static std.bls* alpl(std.bmv* a0) { return default; }
    internal static std.blt* alpm(std.bmw* a0) { return default; }
    internal static std.blu* alpn(std.bmw* a0) { return default; }
    internal static std.blv* alpo(std.bmx* a0) { return default; }
    internal static std.bly* alpp(std.bng* a0) { return default; }
    internal static std.bme* alpq(std.bnj* a0) { return default; }
    internal static std.bmf* alpr(std.bnj* a0) { return default; }
    internal static std.bmc* alps(std.blz* a0) { return default; }
    internal static std.bmd* alpt(std.bnl* a0) { return default; }
    internal static std.bkx* alpu(std.bnl* a0) { return default; }
    internal static std.aqv* alpv(std.atq* a0) { return default; }
    internal static std.bmy* alpw(std.bmx* a0) { return default; }
    internal static std.bnh* alpx(std.bng* a0) { return default; }
    internal static std.aqt* alpy(std.atq* a0) { return default; }
    internal static std.bsj* alpz(std.bsr* a0) { return default; }
    internal static std.bsk* alqa(std.bsr* a0) { return default; }
    internal static std.bsl* alqb(std.bss* a0) { return default; }
    internal static std.bsm* alqc(std.bss* a0) { return default; }
    internal static void* alqd(std.btr* a0) { return default; }
    internal static float* alqe(void* a0) { return default; }
    internal static std.bjk* alqf(std.bjn* a0) { return default; }
    internal static std.bjl* alqg(std.bjn* a0) { return default; }
    internal static std.byj* alqh(std.bym* a0) { return default; }
    internal static std.byk* alqi(std.bym* a0) { return default; }
    internal static std.byh* alqj(std.byo* a0) { return default; }
    internal static std.byi* alqk(std.byo* a0) { return default; }
    internal static void* alql(std.bze* a0) { return default; }
    internal static std.bzb* alqm(void* a0) { return default; }
    internal static std.bzc* alqn(void* a0) { return default; }
    internal static std.agq* alqo(void* a0) { return default; }
    internal static std.agd* alqp(std.lv* a0) { return default; }
    internal static std.aio* alqq(std.ml* a0) { return default; }
    internal static void* alqr(std.bzx* a0) { return default; }
    internal static std.bzw* alqs(std.bzx* a0) { return default; }
    internal static std.bzu* alqt(void* a0) { return default; }
    internal static std.bzv* alqu(void* a0) { return default; }
    internal static void* alqv(std.cat* a0) { return default; }
    internal static std.bef* alqw(void* a0) { return default; }
    internal static void* alqx(std.cau* a0) { return default; }
    internal static std.agc* alqy(void* a0) { return default; }
    internal static std.car* alqz(std.cav* a0) { return default; }
    internal static std.cas* alra(std.cax* a0) { return default; }
    internal static std.cao* alrb(std.cav* a0) { return default; }
    internal static std.cay* alrc(std.cax* a0) { return default; }
    internal static std.cpz* alrd(std.cqb* a0) { return default; }
    internal static std.cqa* alre(std.cqb* a0) { return default; }
    internal static void* alrf(std.crh* a0) { return default; }
    internal static std.cqs* alrh(void* a0) { return default; }
    internal static void* alrj(std.crj* a0) { return default; }
    internal static std.cqy* alrl(void* a0) { return default; }
    internal static void* alrs(std.ctl* a0) { return default; }
    internal static std.vi* alrt(std.ctl* a0) { return default; }
    internal static std.cth* alrv(void* a0) { return default; }
    internal static std.afa* alrw(std.ahw* a0) { return default; }
    internal static std.cuc* alrx(std.cue* a0) { return default; }
    internal static std.cud* alry(std.cue* a0) { return default; }
    internal static std.cvg* alrz(std.cvi* a0) { return default; }
    internal static void* alsa(std.cvj* a0) { return default; }
    internal static std.vi* alsb(std.cvj* a0) { return default; }
    internal static std.cvc* alsc(void* a0) { return default; }
    internal static std.cvd* alsd(void* a0) { return default; }
    internal static std.cvl* alse(std.cvi* a0) { return default; }
    internal static std.aqx* alsf(std.atn* a0) { return default; }
    internal static void* alsg(std.cyn* a0) { return default; }
    internal static std.age* alsh(void* a0) { return default; }
    internal static std.agf* alsi(void* a0) { return default; }
    internal static std.cyd* alsj(std.cyp* a0) { return default; }
    internal static std.cye* alsk(std.cyr* a0) { return default; }
    internal static std.cyb* alsl(std.cyr* a0) { return default; }
    internal static std.aob* alsm(std.atn* a0) { return default; }
    internal static std.cyg* alsn(std.cys* a0) { return default; }
    internal static std.cyl* also(std.cyv* a0) { return default; }
    internal static std.cxv* alsp(std.cyv* a0) { return default; }
    internal static std.cym* alsq(std.cyw* a0) { return default; }
    internal static std.cyq* alsr(std.cyp* a0) { return default; }
    internal static void* alss(std.dgp* a0) { return default; }
    internal static std.dgc* alst(void* a0) { return default; }
    internal static void* alsu(std.aho* a0) { return default; }
    internal static std.adw* alsx(std.adz* a0) { return default; }
    internal static std.adx* alsy(std.aea* a0) { return default; }
    internal static std.ady* alsz(std.aeb* a0) { return default; }
    internal static std.dxc* alta(std.adz* a0) { return default; }
    internal static std.dxd* altb(std.aea* a0) { return default; }
    internal static std.dxe* altc(std.aeb* a0) { return default; }
    internal static void set_use_pre_r20_faceter(int a0) { }
    internal static void snp(std.hv* a0) { }
    internal static void spi(std.ib* a0) { }
    internal static void sts(std.nb* a0) { }
    internal static void stt(std.nb* a0) { }
    internal static void sup(std.gv* a0, void* a1) { }
    internal static void suw(std.pp* a0, void* a1) { }
    internal static void svh(std.pp* a0) { }
    internal static void swg() { }
    internal static int swi() { return default; }
    internal static void sxx(std.qa* a0) { }
    internal static void sxy(std.km* a0) { }
    internal static void syr() { }
    internal static void sys(std.qa* a0, ulong a1) { }
    internal static ulong syt(std.qa* a0) { return default; }
    internal static void syu() { }
    internal static void syv(std.km* a0, ulong a1) { }
    internal static ulong syw(std.km* a0) { return default; }
    internal static int thread_count() { return default; }
    internal static void tji(std.ud* a0) { }
    internal static void tjx(std.tt* a0) { }
    internal static void tjz(std.tu* a0) { }
    internal static void tkb(std.tw* a0) { }
    internal static void tkf(std.ts* a0) { }
    internal static void tkn(std.ty* a0) { }
    internal static void tkq(std.uc* a0) { }
    internal static void tla(std.ue* a0) { }
    internal static void tmi(std.tu* a0, ulong a1, COEDGE** a2) { }
    internal static void tmj(std.tw* a0, ulong a1, EDGE** a2) { }
    internal static void tmk(std.kg* a0, ulong a1, VERTEX** a2) { }
    internal static void tmp(std.ue* a0, ulong a1, BODY** a2) { }
    internal static void ton() { }
    internal static void too(std.tu* a0, ulong a1) { }
    internal static ulong toq(std.tu* a0) { return default; }
    internal static void tor() { }
    internal static void tos(std.tw* a0, ulong a1) { }
    internal static ulong tot(std.tw* a0) { return default; }
    internal static void tou() { }
    internal static void tov(std.kg* a0, ulong a1) { }
    internal static ulong tow(std.kg* a0) { return default; }
    internal static void tpi(std.tp* a0, std.wg* a1, void* a2) { }
    internal static void tqa() { }
    internal static ulong tqe(std.ts* a0) { return default; }
    internal static void tqz(std.ty* a0, std.ty* a1) { }
    internal static long tsf(std.ud* a0, int* a1) { return default; }
    internal static void tsr(sbyte* a0, sbyte* a1, std.ix a2) { }
    internal static void tuh(std.uc* a0) { }
    internal static std.ve* tus(std.vh* a0, long a1, void* a2, void* a3, void* a4) { return default; }
    internal static void tvc() { }
    internal static ulong tvh(std.ty* a0) { return default; }
    internal static void tvw(std.ts* a0, std.ts* a1) { }
    internal static bool twi(sbyte* a0, sbyte* a1, sbyte* a2, std.ix a3) { return default; }
    internal static bool tyc(std.th a0, std.th a1, std.th a2, std.th a3, std.random_access_iterator_tag a4, std.random_access_iterator_tag a5) { return default; }
    internal static void uai(std.ue* a0, BODY** a1) { }
    internal static void ubg(std.acg* a0) { }
    internal static void ubk(std.ue* a0, std.ue* a1) { }
    internal static void ucf(std.acs* a0, void* a1) { }
    internal static void uej(std.qa* a0, void* a1) { }
    internal static void uel(std.qa* a0, double* a1) { }
    internal static void uez(std.adm* a0) { }
    internal static void upk(std.bgy* a0) { }
    internal static void uqv(std.bhc* a0) { }
    internal static void usx(std.ati* a0) { }
    internal static void utf(std.tw* a0, std.tw* a1) { }
    internal static void uto(std.bgw* a0, std.bhw* a1, int* a2) { }
    internal static long uup(std.bha* a0, int* a1) { return default; }
    internal static long uuq(std.bhd* a0, int* a1) { return default; }
    internal static void uvt(std.ati* a0) { }
    internal static void uvu(std.bgy* a0) { }
    internal static void uvv(std.bhc* a0) { }
    internal static std.atj* uvz(void* a0, std.atj* a1, void* a2, void* a3, void* a4) { return default; }
    internal static std.bhk* uwc(void* a0, std.bhk* a1, void* a2, void* a3, void* a4) { return default; }
    internal static std.bhg* uwf(void* a0, std.bhg* a1, void* a2, void* a3, void* a4) { return default; }
    internal static void uye(std.bis* a0) { }
    internal static void uyh(std.bit* a0) { }
    internal static ulong uzg(std.acg* a0) { return default; }
    internal static void uzm(std.ts* a0, ulong a1, int* a2) { }
    internal static void uzp(std.acg* a0, ulong a1, uint* a2) { }
    internal static void uzu(std.ts* a0, ulong a1) { }
    internal static void uzv() { }
    internal static void uzw(std.acg* a0, ulong a1) { }
    internal static void vad(std.bit* a0) { }
    internal static void vce(std.bkn* a0, void* a1) { }
    internal static void vcl(std.bkm* a0, void* a1) { }
    internal static void veg(std.bkn* a0) { }
    internal static void veo(std.bkm* a0) { }
    internal static void ver(std.bkq* a0) { }
    internal static void vet(std.bkr* a0) { }
    internal static void vev(std.bks* a0) { }
    internal static void vex(std.bkt* a0) { }
    internal static void vfc(std.bkl* a0) { }
    internal static void vfl(std.bko* a0) { }
    internal static void vft(std.bkw* a0) { }
    internal static void vfy(std.ala* a0) { }
    internal static void vkl(std.bsh* a0) { }
    internal static void vkp(std.bni* a0) { }
    internal static void vlb(std.bsm* a0, std.bsx* a1) { }
    internal static void vlc(std.bsm* a0, std.bsx* a1) { }
    internal static void vlu(std.bni* a0, std.bni* a1) { }
    internal static void vlv(std.bsi* a0) { }
    internal static void vmc(std.bsh* a0, ulong a1, std.bkh* a2) { }
    internal static void vmm() { }
    internal static void vmn(std.bsh* a0, ulong a1) { }
    internal static ulong vmo(std.bsh* a0) { return default; }
    internal static void voa(std.bsd* a0, void* a1) { }
    internal static void* vob(std.bsd* a0) { return default; }
    internal static float vod(std.bsd* a0) { return default; }
    internal static void vpc(std.bsd* a0, std.bki* a1, std.bkj a2) { }
    internal static void vqp(std.bup* a0) { }
    internal static void vqr(std.bur* a0) { }
    internal static void vyc(std.bje* a0, void* a1) { }
    internal static void vyn(std.bxy* a0, void* a1) { }
    internal static void vyu(std.bye* a0, void* a1) { }
    internal static void vzg(std.bje* a0) { }
    internal static void vzp(std.bxy* a0) { }
    internal static void vzw(std.bye* a0) { }
    internal static int wcm(uint a0, uint a1) { return default; }
    internal static void wde(std.bza* a0) { }
    internal static void wdg(std.jp* a0) { }
    internal static void wdh(std.jp* a0) { }
    internal static void wdy(std.jp* a0, std.jp* a1) { }
    internal static void web(std.bzg* a0) { }
    internal static void wks(std.bzz* a0) { }
    internal static void wkt(std.bzz* a0) { }
    internal static std.bzt* wky(std.bzv* a0, long a1, void* a2, void* a3, void* a4) { return default; }
    internal static void wmd(std.cal* a0) { }
    internal static void wmg(std.cam* a0) { }
    internal static void wni(std.can* a0) { }
    internal static void wnl(std.caq* a0) { }
    internal static void wos() { }
    internal static void wot(std.can* a0, ulong a1) { }
    internal static ulong wou(std.can* a0) { return default; }
    internal static void wox(std.cal* a0, std.bfo* a1, bool a2, VERTEX** a3, std._Not_a_node_tag a4) { }
    internal static void woy(std.cam* a0, std.aiw* a1, bool a2, EDGE** a3, std._Not_a_node_tag a4) { }
    internal static void wpz(std.bfc* a0) { }
    internal static void wqc(std.ahm* a0) { }
    internal static std.bfd* wrk(std.bef* a0, long a1, VERTEX** a2) { return default; }
    internal static std.ahn* wrl(std.agc* a0, long a1, EDGE** a2) { return default; }
    internal static void wxf(double* a0, double* a1, std.ix a2) { }
    internal static void wys(std.cpy* a0, SPApar_pos* a1) { }
    internal static void wyy(std.tw* a0, void* a1) { }
    internal static void wzd(std.km* a0, SPAposition* a1) { }
    internal static void wzk(std.cpy* a0) { }
    internal static void xbg(std.cqk* a0) { }
    internal static void xck(std.qa* a0, std.qa* a1) { }
    internal static void xdc(std.bkn* a0, ulong a1, bs3_curve_def** a2) { }
    internal static void xdl(std.cqn* a0, std.crc* a1, surfBoundaryAligner.side* a2) { }
    internal static long xdm(std.cqn* a0, surfBoundaryAligner.side* a1) { return default; }
    internal static void xek(std.cqi* a0, std.crn* a1, void* a2) { }
    internal static long xoh(std.ctd* a0, int* a1) { return default; }
    internal static void xom(std.ctn* a0) { }
    internal static void xox(std.ts* a0, int* a1) { }
    internal static void xpf(std.ts* a0, std.ts* a1) { }
    internal static void xqo(std.ctn* a0) { }
    internal static std.cti* xqu(void* a0, std.cti* a1, void* a2) { return default; }
    internal static std.cti* xrk(void* a0, std.cti* a1, void* a2, void* a3, void* a4) { return default; }
    internal static void xrp(std.aey* a0, std.aey* a1) { }
    internal static void xsc(std.cub* a0, void* a1) { }
    internal static void xso() { }
    internal static void xsp(std.cub* a0) { }
    internal static ulong xss(std.cub* a0) { return default; }
    internal static void xtj(std.cub* a0, float* a1) { }
    internal static void xut(std.cub* a0, std.cub* a1) { }
    internal static void xvc(std.cub* a0, ulong a1, float* a2) { }
    internal static void xvs(std.cuw* a0) { }
    internal static void xwz(std.cux* a0) { }
    internal static void xxb(std.cub* a0, ulong a1) { }
    internal static void xxo(std.ctv* a0, std.ctv a1, std.ctv a2, std.ze a3) { }
    internal static void xxv(std.cuw* a0, std.cvf* a1, int* a2) { }
    internal static long xxw(std.cuw* a0, int* a1) { return default; }
    internal static void xyb(std.cvm* a0) { }
    internal static void xys(std.cuq* a0, std.cvn* a1, int* a2) { }
    internal static void xzo(std.cvm* a0) { }
    internal static std.cve* xzq(std.cvd* a0, std.cve* a1, void* a2) { return default; }
    internal static std.cve* yad(std.cvd* a0, std.cve* a1, void* a2, void* a3, void* a4) { return default; }
    internal static void yaf(std.cux* a0, std.cux* a1) { }
    internal static void yby(std.cxx* a0) { }
    internal static void yck(std.cxz* a0) { }
    internal static void yct(std.cxm* a0, std.cxm* a1) { }
    internal static void ycv(std.cxm* a0, void* a1) { }
    internal static void ycz(std.cxs* a0) { }
    internal static void ydf(std.cxu* a0) { }
    internal static void ydo(std.aoa* a0) { }
    internal static void ydq(std.aiy* a0) { }
    internal static void ydz(std.cya* a0) { }
    internal static void yef(std.cxm* a0) { }
    internal static void yfk(std.cxt* a0) { }
    internal static void yfv(std.cxu* a0, ulong a1, void** a2) { }
    internal static void ygf(std.cyj* a0, long a1) { }
    internal static void ygg(std.cyj* a0, long a1) { }
    internal static void ygi(std.cxs* a0, ulong a1, std.cyh* a2) { }
    internal static void yhk() { }
    internal static ulong yhr(std.cxm* a0) { return default; }
    internal static void yhu() { }
    internal static void yhv(std.cxs* a0, ulong a1) { }
    internal static ulong yhw(std.cxs* a0) { return default; }
    internal static void yhx(std.ty* a0, ulong a1) { }
    internal static void yhy() { }
    internal static void yhz(std.cxu* a0, ulong a1) { }
    internal static ulong yia(std.cxu* a0) { return default; }
    internal static void yid(std.cxm* a0, ulong a1) { }
    internal static void yig(std.cxx* a0, std.aiu* a1, bool a2, int* a3, std._Not_a_node_tag a4) { }
    internal static void yjq(std.aiy* a0) { }
    internal static std.ajd* ykd(std.agf* a0, long a1, int* a2) { return default; }
    internal static int yks(int a0) { return default; }
    internal static void yol(std.ala* a0, void* a1) { }
    internal static void yon(std.ala* a0, FACE** a1) { }
    internal static void ypp(std.dfg* a0) { }
    internal static void zvz(std.dfz* a0) { }
    internal static std.dga* zxp(void* a0, ulong a1, void* a2) { return default; }
    // The C runtime's heap, which the glue calls directly: malloc and free go to the process heap, so memory the glue
    // takes for itself is real.
    internal static void* malloc(ulong size) { return (void*)System.Runtime.InteropServices.Marshal.AllocHGlobal((System.IntPtr)(long)size); }
    internal static void free(void* p) { if (p != null) System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)p); }
    // The C++ runtime's operator new and delete and the exception_ptr copy and release are in Module1.Runtime.cs.
}
