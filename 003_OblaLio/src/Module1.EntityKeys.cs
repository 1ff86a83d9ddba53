/*
 * Gathers thin pointer-level helpers over native container, iterator and hash-bucket memory, plus
 * a few geometry and topology utilities. Most helpers read or write the first 8-byte word of a
 * struct (the stored node pointer), compare two such words, or return an address at a fixed byte
 * offset from that pointer. Others pass a container pointer through accessor calls to reach its
 * storage or allocator and hand that to a worker routine. The entity-key section converts between
 * entities and integer keys through AcisModeler, with wrappers around ykt and ykr that hold the
 * global Lock and release it in a finally block. Loop utilities measure gaps and chord lengths of
 * trimmed-curve loops, and the box tests compare coordinates with a tolerance.
 */
using std;
using System;
using boost;
using System.Linq;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Fin = OblaLio.Modeler.Acis.Fin;

internal partial class Module1
{
	/// <summary>
	/// Compares only the first 8-byte word of both iterators and returns true when the two words
	/// differ; yds below returns true when they are equal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ycg(std.aix* a, std.aix* _Right)
	{
		int result;
		if (*(long*)a == *(long*)_Right)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	internal static unsafe std.aix* ych(std.aix* a)
	{
		// Runs ydq on the same memory viewed as the other iterator type, then returns a so calls
		// can be chained.
		ydq((std.aiy*)a);
		return a;
	}

	internal static unsafe int* yci(std.aix* a)
	{
		// Reads the node pointer held in the iterator's first word and returns the address 28
		// bytes past it, typed as an int field of that node.
		return (int*)(*(long*)a + 28);
	}

	/// <summary>
	/// Resets the iterator to a null node by zeroing its first word; ydr does the same for the
	/// other iterator type.
	/// </summary>
	internal static unsafe std.aix* ycj(std.aix* a)
	{
		*(long*)a = 0L;
		return a;
	}

	internal static unsafe ENTITY_LIST** ycm(std.cya* a, ulong _Pos)
	{
		// Indexes from the first-element pointer of the storage returned by aexa; with _Pos 3 the
		// result is three pointer slots past it, with no bounds check.
		ENTITY_LIST ***ptr = (ENTITY_LIST***)aexa((cyp*)a);
		return *ptr + _Pos;
	}

	internal static unsafe void yco(std.cya* a)
	{
		ydz(a);
	}

	internal static unsafe sbyte** ycr(std.cxm* a, ulong _Pos)
	{
		// Same indexing as ycm, over the storage returned by aexc.
		sbyte ***ptr = (sbyte***)aexc((cyr*)a);
		return *ptr + _Pos;
	}

	internal static unsafe sbyte** ycs(std.cxm* a)
	{
		sbyte ***ptr = (sbyte***)aexc((cyr*)a);
		return *ptr;
	}

	internal static unsafe void ycu(std.cxm* a, sbyte** _Val)
	{
		// The value goes through aexz before ycv receives it.
		ycv(a, aexz(_Val));
	}

	internal static unsafe void ycx(std.cxm* a)
	{
		yef(a);
	}

	internal static unsafe void yda(std.cxt* a)
	{
		cyi *ptr;
		// Both parts are fetched before abqf runs on the first; ygf and ygg each then receive the
		// first word of that first part, read after abqf has run.
		cyj *ptr2 = aexj((cyt *)a);
		ptr = aexi((cyt*)a);
		abqf((_Container_base0*)ptr);
		ygf(ptr2, *(long*)ptr);
		ygg(ptr2, *(long*)ptr);
	}

	internal static unsafe void*** yde(std.cxu* a)
	{
		return (void***)aexk((cyv*)a);
	}

	internal static unsafe void*** alja(std.cxu* a)
	{
		return (void***)also((cyv*)a);
	}

	internal static unsafe TriangleEdgeStruct** ydh(std.cxp* a)
	{
		return (TriangleEdgeStruct**)aexm((cyw*)a);
	}

	internal static unsafe TriangleEdgeStruct** aljb(std.cxp* a)
	{
		return (TriangleEdgeStruct**)alsq((cyw*)a);
	}

	internal static unsafe std.age* ydi(std.cxx* a)
	{
		return aewy(aewv((cyn*)a));
	}

	internal static unsafe std.age* aljc(std.cxx* a)
	{
		return alsh(alsg((cyn*)a));
	}

	internal static unsafe std.agf* ydj(std.cxx* a)
	{
		return aewz(alsg((cyn*)a));
	}

	internal static unsafe ts** ydm(std.aoa* a)
	{
		return (std.ts**)alsf((atn*)a);
	}

	internal static unsafe ts** aljf(std.aoa* a)
	{
		return (std.ts**)aews((atn*)a);
	}

	internal static unsafe std.aqx* ydn(std.aoa* a)
	{
		return aews((atn*)a);
	}

	internal static unsafe aiy* ydr(std.aiy* a)
	{
		*(long*)a = 0L;
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool yds(std.aix* a, std.aix* _Right)
	{
		return (byte)((*(long*)a != *(long*)_Right) ? 0 : 1) != 0;
	}

	/// <summary>
	/// Stores the node pointer in the first word, then registers the iterator with _Plist through
	/// abxr, and returns the same memory.
	/// </summary>
	internal static unsafe std.aix* ycj(std.aix* a, std.ajd* _Pnode, std.age* _Plist)
	{
		*(long*)a = (long)_Pnode;
		abxr((_Iterator_base0*)a, _Plist);
		return a;
	}

	internal static unsafe std.ajd** ydt(std.age* a)
	{
		// Reinterprets the first word of the list as a pointer to a node-pointer slot.
		return (std.ajd**)*(long*)a;
	}

	internal static unsafe std.age* ydu(std.cxz* a)
	{
		return alsh(aewx((cyo*)a));
	}

	internal static unsafe std.agf* ydv(std.cxz* a)
	{
		return aewz(aewx((cyo*)a));
	}

	internal static unsafe ENTITY_LIST*** ydx(std.cya* a)
	{
		return (ENTITY_LIST***)aexa((cyp*)a);
	}

	internal static unsafe std.cyd* ydy(std.cya* a)
	{
		return aexa((cyp*)a);
	}

	internal static unsafe sbyte*** yeb(std.cxm* a)
	{
		return (sbyte***)aexc((cyr*)a);
	}

	internal static unsafe std.cye* yec(std.cxm* a)
	{
		return aexc((cyr*)a);
	}

	internal static unsafe std.cyb* yed(std.cxm* a)
	{
		return aexd((cyr*)a);
	}

	internal static unsafe void yee(std.cxm* a, sbyte** _First, sbyte** _Last)
	{
	}

	internal static unsafe std.cyf* yei(std.cxs* a)
	{
		return aexg((cys*)a);
	}

	internal static unsafe std.cyg* yej(std.cxs* a)
	{
		return aexh((cys*)a);
	}

	internal static unsafe void yek(std.cxs* a)
	{
		abqf((_Container_base0*)aexg((cys*)a));
	}

	internal static unsafe void yel(std.cxs* a, std.cyh* _First, std.cyh* _Last)
	{
		aeyk(_First, _Last, aexh((cys*)a));
	}

	/// <summary>
	/// Builds the container in place: aeyl initialises it from _Al, and only then does ygi receive
	/// _Count and _Val.
	/// </summary>
	internal static unsafe std.cxs* yem(std.cxs* a, ulong _Count, std.cyh* _Val, std.cyg* _Al)
	{
		_One_then_variadic_args_t _One;
		aeyl((cys*)a, _One, _Al);
		ygi(a, _Count, _Val);
		return a;
	}

	internal static unsafe std.cyi* yen(std.cxt* a)
	{
		return aexi((cyt*)a);
	}

	internal static unsafe std.cyj* yeo(std.cxt* a)
	{
		return aexj((cyt*)a);
	}

	/// <summary>
	/// Same two-step setup as yem: aeym with the allocator, then yfk on the whole object.
	/// </summary>
	internal static unsafe std.cxt* yep(std.cxt* a, std.vy* _Al)
	{
		_One_then_variadic_args_t _One;
		aeym((cyt*)a, _One, _Al);
		yfk(a);
		return a;
	}

	internal static unsafe float* yeq(std.cxr* a)
	{
		// Chains aexp and aexq to reach a float slot; yfm does the same from a different owner
		// type.
		cyy* ptr = aexp((cyy*)a);
		return aexq(ptr);
	}

	internal static unsafe std.cyl* yet(std.cxu* a)
	{
		return aexk((cyv*)a);
	}

	internal static unsafe std.cyl* aljo(std.cxu* a)
	{
		return also((cyv*)a);
	}

	internal static unsafe std.cxv* yeu(std.cxu* a)
	{
		return aexl((cyv*)a);
	}

	internal static unsafe void yev(std.cxu* a)
	{
		abqf((_Container_base0*)also((cyv*)a));
	}

	internal static unsafe void yew(std.cxu* a, void** _First, void** _Last)
	{
		aeyn(_First, _Last, aexl((cyv*)a));
	}

	internal static unsafe cym* yex(std.cxp* a)
	{
		return aexm((cyw*)a);
	}

	internal static unsafe cym* aljq(std.cxp* a)
	{
		return alsq((cyw*)a);
	}

	internal static unsafe aqx* aljg(std.aoa* a)
	{
		return alsf((atn*)a);
	}

	internal static unsafe aob* yez(std.aoa* a)
	{
		return aexf((atn*)a);
	}

	internal static unsafe void yfa(std.aoa* a)
	{
		abqf((_Container_base0*)aews((atn*)a));
	}

	internal static unsafe void yfb(std.aoa* a, ts* _First, ts* _Last)
	{
		aeyo(_First, _Last, aexf((atn*)a));
	}

	internal static unsafe std.aiy* ydr(std.aiy* a, std.ajd* _Pnode, std.age* _Plist)
	{
		*(long*)a = (long)_Pnode;
		abxr((_Iterator_base0*)a, _Plist);
		return a;
	}

	internal static unsafe std.cyq* yfe(std.cya* a)
	{
		return aexn((cyp*)a);
	}

	internal static unsafe void yff(std.cya* a)
	{
		abqf((_Container_base0*)aexa((cyp*)a));
	}

	internal static unsafe void yfg(std.cya* a, ENTITY_LIST** _First, ENTITY_LIST** _Last)
	{
		aeyp(_First, _Last, aexn((cyp*)a));
	}

	internal static unsafe sbyte*** aljk(std.cxm* a)
	{
		return (sbyte***)alsk((cyr*)a);
	}

	internal static unsafe std.cyb* aljm(std.cxm* a)
	{
		return alsl((cyr*)a);
	}

	internal static unsafe void yfi(std.cxm* a)
	{
		abqf((_Container_base0*)aexc((cyr*)a));
	}

	internal static unsafe void yfj(std.cxm* a, sbyte** _First, sbyte** _Last)
	{
		aeyq(_First, _Last, aexd((cyr*)a));
	}

	internal static unsafe std.cyu* yfl(std.cxt* a, std.cyu* b)
	{
		// Copies the first word of the storage from aexi into b and calls abxr with 0 where yfn
		// and yfp pass an owner list.
		std.cyx ** value = (std.cyx**)aexi((cyt*)a);
		*(long*)b = *(long*)value;
		abxr((_Iterator_base0*)b, 0L);
		return b;
	}

	internal static unsafe float* yfm(std.cyc* a)
	{
		cyy* ptr = aexp((cyy*)a);
		return aexq(ptr);
	}

	internal static unsafe std.cye* aljl(std.cxm* a)
	{
		return alsk((cyr*)a);
	}

	internal static unsafe std.cyu* yfn(std.cyu* a, std.cyx* _Pnode, std.cyi* _Plist)
	{
		*(long*)a = (long)_Pnode;
		abxr((_Iterator_base0*)a, _Plist);
		return a;
	}

	internal static unsafe std.cyx ** yfo(std.cxt *a)
	{
		return (std.cyx**)aexi((cyt*)a);
	}

	internal static unsafe std.cyh* yfp(std.cyh* a, std.cyx* _Pnode, std.cyi* _Plist)
	{
		*(long*)a = (long)_Pnode;
		abxr((_Iterator_base0*)a, _Plist);
		return a;
	}

	/// <summary>
	/// Passes false and a default _Not_a_node_tag to yig, and returns the caller-supplied b rather
	/// than anything yig produces.
	/// </summary>
	internal static unsafe std.aiu* yfq(std.cxx *a, std.aiu *b, int* _Val)
	{
		std._Not_a_node_tag tag;
        yig(a, b, false, _Val, tag);
		return b;
	}

	/// <summary>
	/// Identity helper: the pointer comes back unchanged, as with yfu and ygc.
	/// </summary>
	internal static unsafe ulong* yfr(ulong* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void** yfu(void** _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe sbyte** ygc(sbyte** _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void ygk(std.bkw* a, ulong* _First, ulong* _Last)
	{
	}

	/// <summary>
	/// Obtains the allocator part through adoe and returns whatever aezj produces for _Dest and
	/// _Count.
	/// </summary>
	internal static unsafe ulong* ygl(std.bkw* a, ulong* _Dest, ulong _Count, std._Value_init_tag __unnamed002)
	{
		bmf *value = adoe((bnj *)a);
		return aezj(_Dest, _Count, value);
	}

	internal static unsafe std.cyh** ygq(std.cxs* a)
	{
		return (std.cyh**)aexg((cys*)a);
	}

	/// <summary>
	/// Checks _Newcapacity against the bound from yhw first; above it yhu is called, and then yhv
	/// receives the requested capacity. ygu, ygx and yhm follow the same sequence with their own
	/// bound and callees.
	/// </summary>
	internal static unsafe void ygr(std.cxs* a, ulong _Newcapacity)
	{
		if (_Newcapacity > yhw(a))
		{
			yhu();
		}
		yhv(a, _Newcapacity);
	}

	internal static unsafe std.cyh* ygs(std.cxs *a, std.cyh *_Dest, ulong _Count, std.cyh *_Val)
	{
		std.cyg* value = aexh((cys*)a);
		return aezk(_Dest, _Count, _Val, value);
	}

	internal static unsafe void ygu(std.ty* a, ulong _Newcapacity)
	{
		if (_Newcapacity > tvh(a))
		{
			tvc();
		}
		yhx(a, _Newcapacity);
	}

	internal static unsafe std.ft* ygv(std.ty* a, std.ft* _Dest, ulong _Count, std._Value_init_tag __unnamed002)
	{
		vd* value = acnp((vz *)a);
		return aezl(_Dest, _Count, value);
	}

	internal static unsafe void ygx(std.cxu* a, ulong _Newcapacity)
	{
		if (_Newcapacity > yia(a))
		{
			yhy();
		}
		yhz(a, _Newcapacity);
	}

	internal static unsafe void** ygy(std.cxu* a, void** _Dest, ulong _Count, void** _Val)
	{
		std.cxv* value = aexl((cyv*)a);
		return aezm(_Dest, _Count, _Val, value);
	}

	internal static unsafe void ygz(std.aoa* a, ts* _First, ts* _Last)
	{
	}

	internal static unsafe ts* yha(std.aoa* a, ts* _Dest, ulong _Count, std._Value_init_tag __unnamed002)
	{
		aob* value = aexf((atn*)a);
		return aezn(_Dest, _Count, value);
	}

	internal static unsafe void yhe(std.cya* a, ENTITY_LIST** _First, ENTITY_LIST** _Last)
	{
	}

	internal static unsafe ENTITY_LIST** yhf(std.cya* a, ENTITY_LIST** _Dest, ulong _Count, std._Value_init_tag __unnamed002)
	{
		std.cyq* value = aexn((cyp*)a);
		return aezo(_Dest, _Count, value);
	}

	internal static unsafe void yhi(std.kg* a, VERTEX** _First, VERTEX** _Last)
	{
	}

	internal static unsafe VERTEX** toa(std.kg* a, VERTEX** _Dest, ulong _Count, std._Value_init_tag __unnamed002)
	{
		na* value = abww((mk*)a);
		return aezp(_Dest, _Count, value);
	}

	internal static unsafe void yhm(std.cxm* a, ulong _Newcapacity)
	{
		if (_Newcapacity > yhr(a))
		{
			yhk();
		}
		yid(a, _Newcapacity);
	}

	internal static unsafe void yho(std.cxm* a, sbyte** _First, sbyte** _Last, sbyte** _Dest)
	{
		aezq(_First, _Last, _Dest, aexd((cyr*)a));
	}

	/// <summary>
	/// Same call as yho, but returns the pointer produced by aezq instead of discarding it.
	/// </summary>
	internal static unsafe sbyte** yhp(std.cxm* a, sbyte** _First, sbyte** _Last, sbyte** _Dest)
	{
		std.cyb* value = aexd((cyr*)a);
		return aezq(_First, _Last, _Dest, value);
	}

	internal static unsafe sbyte** yhq(std.cxm* a, sbyte** _Dest, ulong _Count, std._Value_init_tag __unnamed002)
	{
		std.cyb* value = aexd((cyr*)a);
		return aezr(_Dest, _Count, value);
	}

	internal static unsafe ENTITY_LIST*** aljh(std.cya* a)
	{
		return (ENTITY_LIST***)alsj((cyp*)a);
	}

	/// <summary>
	/// The gg argument is ignored; the work is the same aezq call as yho.
	/// </summary>
	internal static unsafe void yie(std.cxm* a, sbyte** _First, sbyte** _Last, sbyte** _Dest, std.gg __unnamed003)
	{
		aezq(_First, _Last, _Dest, aexd((cyr*)a));
	}

	internal static unsafe cyg* aljn(std.cxs* a)
	{
		return alsn((cys*)a);
	}

	internal static unsafe std.cxv* aljp(std.cxu* a)
	{
		return alsp((cyv*)a);
	}

	internal static unsafe std.cyd* alji(std.cya *a)
	{
		return alsj((cyp*)a);
	}

	internal static unsafe void yis(std.bkw* a, ulong* _First, ulong* _Last, ulong* _Dest)
	{
		afah(_First, _Last, _Dest, adoe((bnj*)a));
	}

	/// <summary>
	/// Returns _Val unchanged; a is not read.
	/// </summary>
	internal static unsafe int* yiw(std.cxx* a, int* _Val)
	{
		return _Val;
	}

	internal static unsafe void yix(std.cxx* a, std._Not_a_node_tag tag)
	{
	}

	internal static unsafe void yjb(std.aoa* a, ts* _First, ts* _Last, ts* _Dest)
	{
		aob* value = aexf((atn*)a);
		afai(_First, _Last, _Dest, value);
	}

	internal static unsafe std.aix* yjd(std.aix* a)
	{
		yjq((std.aiy*)a);
		return a;
	}

	internal static unsafe void yji(std.cya* a, ENTITY_LIST** _First, ENTITY_LIST** _Last, ENTITY_LIST** _Dest)
	{
		std.cyq* value = aexn((cyp*)a);
		afaj(_First, _Last, _Dest, value);
	}

	internal static unsafe void yjl(std.kg* a, VERTEX** _First, VERTEX** _Last, VERTEX** _Dest)
	{
		na* value = abww((mk*)a);
		afak(_First, _Last, _Dest, value);
	}

	internal static unsafe void yjn(std.bkw* a, ulong* _First, ulong* _Last, ulong* _Dest, gg __unnamed003)
	{
		bmf* value = adoe((bnj*)a);
		afah(_First, _Last, _Dest, value);
	}

	internal static unsafe int* yjo(int* _Val)
	{
		return _Val;
	}

	internal static unsafe aob* aljr(std.aoa *a)
	{
		return alsm((atn*)a);
	}

	internal static unsafe void yjp(std.aoa* a, ts* _First, ts* _Last, ts* _Dest, gg __unnamed003)
	{
		aob* value = aexf((atn*)a);
		afai(_First, _Last, _Dest, value);
	}

	internal static unsafe std.cyq* aljs(std.cya *a)
	{
		return alsr((cyp*)a);
	}

	internal static unsafe void yjr(std.cya* a, ENTITY_LIST** _First, ENTITY_LIST** _Last, ENTITY_LIST** _Dest, gg __unnamed003)
	{
		cyq* value = aexn((cyp*)a);
		afaj(_First, _Last, _Dest, value);
	}

	internal static unsafe void yjs(std.kg* a, VERTEX** _First, VERTEX** _Last, VERTEX** _Dest, gg __unnamed003)
	{
		na* value = abww((mk*)a);
		afak(_First, _Last, _Dest, value);
	}

	/// <summary>
	/// Reaches a part through aewv and alsi and returns the ulong that afal yields for it.
	/// </summary>
	internal static unsafe ulong yjw(std.cxx* a)
	{
		return afal(alsi(aewv((cyn*)a)));
	}

	/// <summary>
	/// Addresses 16 bytes (yjz) and 8 bytes (yka) past the node pointer stored in the list's first
	/// word.
	/// </summary>
	internal static unsafe ajd** yjz(std.age* a)
	{
		return (ajd**)(*(long*)a + 16);
	}

	internal static unsafe ajd** yka(std.age* a)
	{
		return (ajd**)(*(long*)a + 8);
	}

	internal static unsafe std.agf* aljd(std.cxx* a)
	{
		return alsi(aewv((cyn*)a));
	}

	/// <summary>
	/// Ignores the tag and hands adhc(_Val) to ykc, which applies adhc again to its own argument.
	/// </summary>
	internal static unsafe ajd* ykb(std.cxx* a, std._Not_a_node_tag __unnamed000, int* _Val)
	{
		return ykc(a, adhc(_Val));
	}

	internal static unsafe ajd* ykc(std.cxx* a, int* val)
	{
		// Reads the head pointer word through alsh(alsg(...)) and passes it, together with
		// aewz(alsg(...)) and the value through adhc, to ykd.
		age* ptr = (std.age*)alsh(alsg((cyn*)a));
		return ykd(aewz(alsg((cyn*)a)), *(long*)ptr, adhc(val));
	}

	internal static unsafe void DumpBody(BODY* body)
	{
	}

	internal static void DumpLoops(IList<ICollection<ITrimmedCurve>> loops, string name)
	{
	}

	internal static unsafe void ykk(ENTITY* entity, ICollection<CheckMessage> messages, sbyte* funcName)
	{
	}

	/// <summary>
	/// Returns the largest distance from a curve's end point to the next curve's start point,
	/// treating the loop as closed so the last curve is compared with the first. Example:
	/// end-to-start gaps of 0, 0.1 and 0.02 over three curves give 0.1. An empty loop returns 0,
	/// and a single curve measures from its own end back to its own start.
	/// </summary>
	internal static double GetMaxGapofLoop(ICollection<ITrimmedCurve> loop)
	{
		IList<ITrimmedCurve> list = new List<ITrimmedCurve>();
		int num;
		// The collection is copied into a list because the next-curve lookup needs index access.
		IEnumerator<ITrimmedCurve> enumerator = loop.GetEnumerator();
		double num2,num3;
		ITrimmedCurve trimmedCurve;
		Point3D point;
		Point3D startPoint;
		try
		{
			while (enumerator.MoveNext())
			{
				ITrimmedCurve current = enumerator.Current;
				list.Add(current);
			}
		}
		finally
		{
			if (enumerator != null)
			{
				enumerator.Dispose();
			}
		}
		num3 = 0.0;
		num = 0;
		if (0 < list.Count)
		{
			do
			{
				trimmedCurve = list[num];
				// Wrap-around case: the last curve's end is measured against the first curve's
				// start.
				if (num == list.Count - 1)
				{
					point = list[0].StartPoint;
					num2 = Point3D.GetDistanceOfTwoPoints(trimmedCurve.EndPoint, point);
				}
				else
				{
					startPoint = list[num + 1].StartPoint;
					num2 = Point3D.GetDistanceOfTwoPoints(trimmedCurve.EndPoint, startPoint);
				}
				if (num3 < num2)
				{
					num3 = num2;
				}
				num++;
			}while (num < list.Count);
		}
		return num3;
	}

	/// <summary>
	/// Returns the shortest start-to-end distance among the curves, skipping any at or below
	/// Accuracy.LengthAccuracy, such as closed curves whose ends coincide. The variable max holds
	/// the running minimum; if no curve qualifies, an empty loop included, Accuracy.MaxDouble is
	/// returned.
	/// </summary>
	internal static double GetMinDistanceofLoop(ICollection<ITrimmedCurve> loop)
	{
		double max = Accuracy.MaxDouble;
		foreach(ITrimmedCurve tc in loop)
		{
			var v = tc.EndPoint;
			var num = Point3D.GetDistanceOfTwoPoints(tc.StartPoint, v);
			if (num > Accuracy.LengthAccuracy && max > num)
			{
				max = num;
			}
		}
		return max;
	}

	internal static unsafe void RerverseFace(FACE* face)
	{
		// Toggles the value from acfo between 1 and 0 by writing the opposite through acfn; any
		// other value is left as it is, and the loop and repair steps still run.
		switch (acfo(face))
		{
		case 1:
			acfn(face, 0, 1);
			break;
		case 0:
			acfn(face, 1, 1);
			break;
		}
		LOOP *loop = acba(face);
		LUMP *lump;
		BODY *ent;
		SHELL *shell;
		if(loop != null)
		{
		
			// Every loop reached by following acav from the first gets afce with a default
			// loop_type, until acav yields null.
			do
			{	
				afce(loop, default(loop_type));
				loop = acav(loop, default(PAT_NEXT_TYPE));
			} 
			while (loop != null);
		}
		// Climbs from face to shell to lump to body; coedge repair runs on the whole body only
		// when every link exists, so a face with no owning shell skips it.
		shell = abyv(face);
		if (shell != null)
		{
			lump = abyh(shell);
			if (lump != null)
			{
			ent = abmj(lump);
			if (ent != null)
			{
				Fin.RepairAllCoedges((ENTITY*)ent);
			}
			}
		}
	}

	/// <summary>
	/// Returns null when CreateCurveFromBs3Curve yields no curve; otherwise the result is wrapped
	/// by ModelerCurve.Create with false.
	/// </summary>
	internal static unsafe IModelerCurve GetSplineFromBs3Curve(bs3_curve_def* bs3curve, [MarshalAs(UnmanagedType.U1)] bool reversed)
	{
		curve* curveFromBs3Curve = CreateCurveFromBs3Curve(bs3curve, reversed);
		if (curveFromBs3Curve == null)
		{
			return null;
		}
		return ModelerCurve.Create(curveFromBs3Curve, false);
	}

	/// <summary>
	/// Runs afcz on p, then frees its 40-byte block only when bit 1 of flags is set: flags 1 frees
	/// through abmr, flags 5 through delete, and flags 0 frees nothing. p is returned in every
	/// case, so after a free it must not be dereferenced.
	/// </summary>
	internal static unsafe void* ykp(bs3_surf_def* p, uint flags)
	{
		afcz(p);
		if ((flags & 1) != 0u)
		{
			if ((flags & 4) == 0u)
			{
				abmr((void*)p, 40ul);
			}
			else
			{
				delete((void*)p, 40ul);
			}
		}
		return (void*)p;
	}

	/// <summary>
	/// Reads the tag through abrd(entity, 1) and the history through abqu; if either throws, the
	/// exception text goes to debug output and the lookup goes on with what was set before the
	/// throw, so a failing abrd leaves tag 0 and a null history.
	/// </summary>
	internal static unsafe int ykr(ENTITY* entity)
	{
		int entityKeyFromTag = 0;
		HISTORY_STREAM* entityHistory = null;
		try
		{
			entityKeyFromTag = abrd(entity, 1);
			entityHistory = abqu(entity);
		}
		catch (Exception ex)
		{
		    var msg = ex.ToString();
			System.Diagnostics.Debug.WriteLine(msg);
		}
		return AcisModeler.GetEntityKeyFromTag((int)entityKeyFromTag, entityHistory);
	}

	internal static unsafe int ykr(int entityTag, HISTORY_STREAM* entityHistory)
	{
		return AcisModeler.GetEntityKeyFromTag(entityTag, entityHistory);
	}

	/// <summary>
	/// Maps the key to an index in the history stream: a positive key k gives k - 1, and zero or
	/// negative keys give -1 - key. Examples: 5 gives 4, -3 gives 2, and 0 gives -1.
	/// </summary>
	internal static unsafe ENTITY* ykt(int key)
	{
		HISTORY_STREAM* historyStream = AcisModeler.GetHistoryStream(key);
		int index;
		if (key>0)
		{
			index = key - 1;
		}
		else
		{
			index = -1 -key;
		}
		// The third argument is the first 8-byte word read from __imp_NULL_REF.
		return afdh(historyStream, index, *(long*)__imp_NULL_REF);
	}

	/// <summary>
	/// The wrappers' (Face, Edge, Vertex) key lookups over ykt and ykr: the plain ones take the kernel lock (the global
	/// Lock); the NoLock one is for callers that already hold it.
	/// </summary>
	internal static unsafe ENTITY* GetAcisPtrFromKey(int key)
	{
		// The finally block releases Lock even when ykt throws, so a failed lookup does not leave
		// the lock held.
		Lock.Enter();
		try
		{
			return ykt(key);
		}
		finally
		{
			Lock.Exit();
		}
	}

	internal static unsafe int GetKeyFromEntity(ENTITY* entity)
	{
		Lock.Enter();
		try
		{
			return ykr(entity);
		}
		finally
		{
			Lock.Exit();
		}
	}

	internal static unsafe int GetKeyFromEntityNoLock(ENTITY* entity)
	{
		return ykr(entity);
	}

	/// <summary>
	/// A null entity yields the text "NULL"; otherwise the type string from get_entity_type_string
	/// is converted through GetString.
	/// </summary>
	internal static unsafe string ykx(ENTITY* entity)
	{
		if (entity == null)
		{
			return "NULL";
		}
		return GetString(get_entity_type_string(entity));
	}

	/// <summary>
	/// Each list member that passes is_EDGE is wrapped with Edge.GetEdge, added to iEdges, and
	/// written as its key between # marks; members that fail the check add nothing. Example: edges
	/// with keys 3 and 7 give "Edges (#3#,#7#)", and an empty list gives "Edges ()".
	/// </summary>
	internal static unsafe string ylo(ENTITY_LIST* edgeList, IList<ITopology> iEdges)
	{
		abnl(edgeList);
		int num = abnn(edgeList);
		string text = "Edges (";
		int num2 = 0;
		if (0 < num)
		{
			do
			{
				string text2;
				EDGE *entity =(EDGE *)abnm(edgeList, num2);
				if (is_EDGE((ENTITY*)entity) != 0)
				{
					IEdge item = Edge.GetEdge(entity);
					iEdges.Add(item);
					int value2 = item.Key.Value;
					text2 = "#";
					text += text2 + value2.ToString() + text2;
					// A comma is added only when the current index is not the last one in the
					// list.
					if (num2 < num - 1)
					{
						text += ",";
					}
				}
				num2++;
			}
			while (num2 < num);
		}
		return text + ")";
	}

	/// <summary>
	/// Same scheme as ylo for faces, through is_FACE and Face.GetFace, so keys 2 and 9 give "Faces
	/// (#2#,#9#)".
	/// </summary>
	internal static unsafe string ylp(ENTITY_LIST *faceList, IList<ITopology> iFaces)
	{
		abnl(faceList);
		int num = abnn(faceList);
		string text = "Faces (";
		int num2 = 0;
		if (0 < num)
		{
			do
			{
				string text2;
				FACE *entity =(FACE *)abnm(faceList, num2);
				if (is_FACE((ENTITY*)entity) != 0)
				{
					IFace item = Face.GetFace(entity);
					iFaces.Add(item);
					int value2 = item.Key.Value;
					text2 = "#";
					text += text2 + value2.ToString() + text2;
					if (num2 < num - 1)
					{
						text += ",";
					}
				}
				num2++;
			}
			while (num2 < num);
		}
		return text + ")";
	}

	/// <summary>
	/// Delegates to the three-argument overload with a null parameter list.
	/// </summary>
	internal static unsafe curve* ylu(curve* acisCurve, double tol)
	{		
		return ylu(acisCurve, (IList<double>)null, tol);
	}

	/// <summary>
	/// Runs afdj, then frees the 16-byte block only when bit 1 of flags is set; ymf does the same
	/// with afdi and 8 bytes. The pointer is returned either way.
	/// </summary>
	internal static unsafe void* yme(std.czz* a, uint flags)
	{
		afdj(a);
		if ((flags & 1u) != 0u)
		{
		    delete((void*)a, 16ul);
		}
		return (void*)a;
	}

	internal static unsafe void* ymf(std.dak* a, uint flags)
	{
		afdi(a);
		if ((flags & 1u) != 0u)
		{
		    delete((void*)a, 8ul);
		}
		return (void*)a;
	}

	/// <summary>
	/// a is ignored; the int-to-ulong cast sign-extends, so -1 becomes 18446744073709551615.
	/// </summary>
	internal static unsafe ulong ymn(boost.jg* a, int v)
	{
		return (ulong)v;
	}

	/// <summary>
	/// Clears the bucket's first word to a null link; the overload below stores n there instead.
	/// </summary>
	internal static unsafe boost.unordered.detail.ptr_bucket* ymp(boost.unordered.detail.ptr_bucket* _Left)
	{
		*(long*)_Left = 0L;
		return _Left;
	}

	internal static unsafe boost.unordered.detail.ptr_bucket* ymp(boost.unordered.detail.ptr_bucket* _Left, boost.unordered.detail.ptr_bucket* n)
	{
		*(long*)_Left = (long)n;
		return _Left;
	}

	internal static unsafe boost.unordered.detail.ptr_bucket* ymq(boost.unordered.detail.ptr_bucket* _Left)
	{
		return _Left;
	}

	/// <summary>
	/// Values at or above afjy() return afjy() itself; smaller ones are truncated toward zero, so
	/// 3.9 gives 3.
	/// </summary>
	internal static ulong ymr(double f)
	{
		ulong result;
		if (f >= afjy())
		{
			result = afjy();
		}
		else
		{
			result = (ulong)f;
		}
		return result;
	}

	internal static unsafe void ynb(std.dej* a)
	{
		ypp((dfg*)a);
	}

	/// <summary>
	/// Each flag records that box1 lies wholly beyond box2 on one axis, with both sides of the
	/// comparison widened by tol.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ync(Box box1,Box box2, double tol)
	{
		Point3D min = box1.Min;
		bool flag2 = min.X > box2.Max.X + tol || box1.Max.X < box2.Min.X - tol;
		Point3D min2 = box1.Min;
		bool flag = min2.Y > box2.Max.Y + tol || box1.Max.Y < box2.Min.Y - tol;
		Point3D min3 = box1.Min;
		bool result = min3.Z > box2.Max.Z + tol || box1.Max.Z < box2.Min.Z - tol;
		if(flag2 && flag || (result && flag || flag2 && result))
		 return false;
		return true;
	}

	/// <summary>
	/// True only when pos lies inside the box grown by tol on every side; a box from (0,0,0) to
	/// (1,1,1) with tol 0.01 accepts x = 1.005 but rejects x = 1.02.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ynd(Box box, Point3D pos, double tol)
	{
		Point3D min = box.Min;
		if (!(min.X > pos.X + tol))
		{
			if (!(box.Max.X < pos.X - tol))
			{
				Point3D min2 = box.Min;
				if (!(min2.Y > pos.Y + tol))
				{
				    Point3D max = box.Max;
					if (!(max.Y < pos.Y - tol))
					{
						Point3D min3 = box.Min;
						if (!(min3.Z > pos.Z + tol))
						{
							Point3D max2 = box.Max;
							if (!(max2.Z < pos.Z - tol))
							{
								return true;
							}
						}
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// True when the first words of the two iterators differ; yoe is the equality counterpart.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool yod(boost.unordered.iterator_detail.dem* x, boost.unordered.iterator_detail.dem* y)
	{
		int result;
		if (*(long*)x == *(long*)y)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool yoe(boost.unordered.iterator_detail.dem* x, boost.unordered.iterator_detail.dem* y)
	{
		return (byte)((*(long*)x != *(long*)y) ? 0 : 1) != 0;
	}

	/// <summary>
	/// Returns the FACE* slot 16 bytes past the node pointer stored in the iterator's first word.
	/// </summary>
	internal static unsafe FACE** yog(boost.unordered.iterator_detail.dem* a)
	{
		return (FACE**)(*(long*)a + 16);
	}

	/// <summary>
	/// Passes x twice to zem along with b, then returns b.
	/// </summary>
	internal static unsafe deo* yoh(boost.unordered.den *a, deo* b,FACE **x)
	{
		boost.unordered.detail.dfr *px = (boost.unordered.detail.dfr *)a;
		zem(px, b, x, x);
		return b;
	}

	/// <summary>
	/// Sets b to a null node by zeroing its first word; a is not read.
	/// </summary>
	internal static unsafe boost.unordered.iterator_detail.dem* yoi(boost.unordered.den* a, boost.unordered.iterator_detail.dem* b)
	{
		*(long*)b = 0L;
		return b;
	}

	/// <summary>
	/// Passes _Val through afdz before yol, whereas aljz hands _Val to yon directly.
	/// </summary>
	internal static unsafe void yok(std.ala* a, FACE** _Val)
	{
	    var c = afdz(_Val);
		yol(a, c);
	}

	internal static unsafe void aljz(std.ala* a, FACE** _Val)
	{

		yon(a, _Val);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool yod(boost.unordered.iterator_detail.dep* x, boost.unordered.iterator_detail.dep* y)
	{
		int result;
		if (*(long*)x == *(long*)y)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Addresses 16 bytes past the node pointer in the iterator's first word.
	/// </summary>
	internal static unsafe std.deq* yoq(boost.unordered.iterator_detail.dep *a)
	{
		return (std.deq*)(*(long*)a + 16);
	}

	/// <summary>
	/// Copies the node-pointer word from x into a, converting between the two iterator types.
	/// </summary>
	internal static unsafe boost.unordered.iterator_detail.dep* yor(boost.unordered.iterator_detail.dep* a, boost.unordered.iterator_detail.der* x)
	{
		*(long*)a = *(long*)x;
		return a;
	}

	internal static unsafe boost.unordered.iterator_detail.der* yot(boost.unordered.des* a, boost.unordered.iterator_detail.der* b)
	{
		*(long*)b = 0L;
		return b;
	}

	/// <summary>
	/// True when the first words differ.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool yov(det *a, det* _Right)
	{
		return (byte)((*(long*)a != *(long*)_Right) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Addresses 16 bytes past the node pointer held in the first word.
	/// </summary>
	internal static unsafe std.deu* yox(det* a)
	{
		return (std.deu*)(*(long*)a + 16);
	}
}
