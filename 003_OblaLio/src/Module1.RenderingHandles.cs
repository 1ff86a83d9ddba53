/*
 * Gives native memory blocks access to managed rendering objects and to native containers through
 * small pointer helpers. For FacetStrip, FaceRendering and BodyFacetRendering, the first 8 bytes
 * of a native block hold a GCHandle value: one helper allocates that handle with a null target,
 * one reassigns its target and one reads it back with a cast. Many container helpers locate an
 * element by adding index times element size to a stored base pointer, or build an iterator by
 * storing a raw node pointer and then registering it with its owning container through abxr.
 * Teardown helpers take a flag word: they always run the cleanup call and free a fixed-size block
 * only when bit 1 is set. Two recursive walkers collect coedges, edges and faces into ENTITY_LIST
 * objects, using a processed list to stop revisiting.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using OblaLio;
using OblaLio.AcisFoundation;
using std;

internal partial class Module1
{
	/// <summary>
	/// Reads the 8-byte handle value at a, converts it back to a GCHandle and casts its Target; the
	/// block must first be set up by vxc, because converting a zero IntPtr to GCHandle throws, and
	/// a handle still holding null yields null here.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static FacetStrip vxa(ha* a)
	{
		return (FacetStrip)((GCHandle)new IntPtr(*(long*)a)).Target;
	}

	/// <summary>
	/// The GCHandle is a struct copy, but assigning Target acts on the shared handle slot it refers
	/// to, so the new object is visible to later vxa calls on the same block; the handle value
	/// stored in the block is not changed.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ha* vxb(ha* a, FacetStrip t)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)a);
		handle.Target = t;
		return a;
	}

	/// <summary>
	/// Allocates a normal GCHandle with a null target and stores its pointer value in the first 8
	/// bytes of a, overwriting whatever was there; calling it twice on one block loses the first
	/// handle value.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static ha* vxc(ha* a)
	{
		*(long*)(void*)a = (long)((IntPtr)GCHandle.Alloc(null)).ToPointer();
		return a;
	}

	/// <summary>
	/// Same handle read as vxa, for a FaceRendering held by an hb block; it needs vxf to have run
	/// first.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static FaceRendering vxd(hb* a)
	{
		return (FaceRendering)((GCHandle)new IntPtr(*(long*)a)).Target;
	}

	/// <summary>
	/// Replaces the FaceRendering the block's handle refers to without touching the stored handle
	/// value.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static hb* vxe(hb* a, FaceRendering t)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)a);
		handle.Target = t;
		return a;
	}

	/// <summary>
	/// Prepares an hb block for vxd and vxe by storing a fresh null-target handle in its first 8
	/// bytes.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static hb* vxf(hb* a)
	{
		*(long*)(void*)a = (long)((IntPtr)GCHandle.Alloc(null)).ToPointer();
		return a;
	}

	/// <summary>
	/// Same handle read as vxa, cast to BodyFacetRendering; the block must have been set up by vxi.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static BodyFacetRendering vxg(hc* a)
	{
		return (BodyFacetRendering)((GCHandle)new IntPtr(*(long*)a)).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static hc* vxh(hc* a, BodyFacetRendering t)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)a);
		handle.Target = t;
		return a;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static hc* vxi(hc* a)
	{
		*(long*)(void*)a = (long)((IntPtr)GCHandle.Alloc(null)).ToPointer();
		return a;
	}

	internal unsafe static void vxj(intPair* a) { }

	/// <summary>
	/// Runs adxv on a, then frees 16 bytes only when bit 1 of A_0 is set, choosing adxu when bit 4
	/// is clear and delete when it is set; for example A_0 = 1 calls adxu, A_0 = 5 calls delete and
	/// A_0 = 0 only runs adxv. The pointer is returned in every case, even when it was freed.
	/// </summary>
	internal unsafe static void* vxo(ai.SC_global_mesh_owner* a, uint A_0)
	{
		adxv(a);
		if ((A_0 & 1u) != 0u)
		{
			if ((A_0 & 4u) == 0u)
			{
				adxu(a, 16uL);
			}
			else
			{
				delete(a, 16uL);
			}
		}
		return a;
	}

	/// <summary>
	/// Runs adxw, then deletes the 16-byte block only when bit 1 of A_0 is set; there is no second
	/// routine as in vxo.
	/// </summary>
	internal unsafe static void* vxr(bvz* a, uint A_0)
	{
		adxw(a);
		if ((A_0 & 1u) != 0u)
		{
			delete(a, 16uL);
		}
		return a;
	}

	/// <summary>
	/// Stores the option_header pointer as the first 8 bytes of the popper, for vxx to act on
	/// later.
	/// </summary>
	internal unsafe static optionPopper* vxw(optionPopper* a, option_header* opt)
	{
		*(long*)(void*)a = (long)opt;
		return a;
	}

	/// <summary>
	/// Calls abqw only when a non-zero header was stored, so a popper built with a null header does
	/// nothing here.
	/// </summary>
	internal unsafe static void vxx(optionPopper* a)
	{
		ulong header = (ulong)(*(long*)(void*)a);
		if (header != 0)
		{
			abqw(header);
		}
	}

	internal unsafe static EDGE** vxy(tw* a)
	{
		return (EDGE**)(*(nint*)acoc((we*)a));
	}

	/// <summary>
	/// Element address is the base pointer held at adyf's result plus _Pos times 16, so _Pos = 3
	/// gives base + 48; no bounds check is made.
	/// </summary>
	internal unsafe static bjf* vxz(bje* a, ulong _Pos)
	{
		return (bjf*)(*(nint*)adyf((bjn*)a) + (nint)(_Pos * 16));
	}

	internal unsafe static void vyb(bje* a, bjf* _Val)
	{
		vyc(a, adyo(_Val));
	}

	internal unsafe static void vye(bje* a)
	{
		vzg(a);
	}

	internal unsafe static byd* vyi(bxy* a, ulong _Pos)
	{
		return (byd*)(*(nint*)adyk((byo*)a) + (nint)(_Pos * 16));
	}

	/// <summary>
	/// Builds an iterator at the first element: it copies the base pointer into b and then
	/// registers b with the container obtained from adyt, so the stored pointer is set before
	/// registration.
	/// </summary>
	internal unsafe static byc* vyl(bxy* a, byc* b)
	{
		byh* data = adyk((byo*)a);
		_Container_base0* container = (_Container_base0*)adyt(data);
		*(long*)b = *(nint*)adyk((byo*)a);
		abxr((_Iterator_base0*)b, container);
		return b;
	}

	internal unsafe static void vym(bxy* a, byd* _Val)
	{
		vyn(a, adyu(_Val));
	}

	internal unsafe static void vyp(bxy* a)
	{
		vzp(a);
	}

	internal unsafe static amn* vyr(bye* a, ulong _Pos)
	{
		return (amn*)(*(nint*)adyi((bym*)a) + (nint)(_Pos * 16));
	}

	internal unsafe static void vyt(bye* a, amn* _Val)
	{
		vyu(a, adyz(_Val));
	}

	internal unsafe static void vyw(bye* a)
	{
		vzw(a);
	}

	internal unsafe static bjf** vzc(bje* a)
	{
		return (bjf**)alqf((bjn*)a);
	}

	internal unsafe static bjf** alfe(bje* a)
	{
		return (bjf**)adyf((bjn*)a);
	}

	internal unsafe static bjk* vzd(bje* a)
	{
		return adyf((bjn*)a);
	}

	internal unsafe static bjl* vze(bje* a)
	{
		return adyg((bjn*)a);
	}

	internal unsafe static void vzf(bje* a, bjf* _First, bjf* _Last) { }

	/// <summary>
	/// Moves the iterator by _Off elements of 16 bytes; _Off = -2 moves the stored pointer back 32
	/// bytes, and no range check is made.
	/// </summary>
	internal unsafe static byc* vzi(byc* a, long _Off)
	{
		*(long*)a += _Off * 16;
		return a;
	}

	/// <summary>
	/// Points the iterator at _Parg and then registers it with _Pvector; wac does the same for byp
	/// iterators.
	/// </summary>
	internal unsafe static byc* vzj(byc* a, byd* _Parg, _Container_base0* _Pvector)
	{
		*(long*)(void*)a = (long)_Parg;
		abxr((_Iterator_base0*)a, _Pvector);
		return a;
	}

	internal unsafe static byd** vzl(bxy* a)
	{
		return (byd**)alqj((byo*)a);
	}

	internal unsafe static byd** alfi(bxy* a)
	{
		return (byd**)adyk((byo*)a);
	}

	internal unsafe static byh* vzm(bxy* a)
	{
		return adyk((byo*)a);
	}

	internal unsafe static byi* vzn(bxy* a)
	{
		return adyl((byo*)a);
	}

	internal unsafe static void vzo(bxy* a, byd* _First, byd* _Last) { }

	internal unsafe static amn** vzs(bye* a)
	{
		return (amn**)alqh((bym*)a);
	}

	internal unsafe static amn** alfm(bye* a)
	{
		return (amn**)adyi((bym*)a);
	}

	internal unsafe static byj* vzt(bye* a)
	{
		return adyi((bym*)a);
	}

	internal unsafe static byk* vzu(bye* a)
	{
		return adyj((bym*)a);
	}

	internal unsafe static void vzv(bye* a, amn* _First, amn* _Last) { }

	internal unsafe static bjk* alff(bje* a)
	{
		return alqf((bjn*)a);
	}

	/// <summary>
	/// Passes the container base found through adyf to abqf; wae and wah do the same for the other
	/// two vector types.
	/// </summary>
	internal unsafe static void vzz(bje* a)
	{
		abqf((_Container_base0*)adyf((bjn*)a));
	}

	internal unsafe static void waa(bje* a, bjf* _First, bjf* _Last)
	{
		adze(_First, _Last, adyg((bjn*)a));
	}

	internal unsafe static byp* wab(byp* a, long _Off)
	{
		*(long*)a += _Off * 16;
		return a;
	}

	internal unsafe static byp* wac(byp* a, byd* _Parg, _Container_base0* _Pvector)
	{
		*(long*)(void*)a = (long)_Parg;
		abxr((_Iterator_base0*)a, _Pvector);
		return a;
	}

	internal unsafe static byh* alfj(bxy* a)
	{
		return alqj((byo*)a);
	}

	internal unsafe static void wae(bxy* a)
	{
		abqf((_Container_base0*)adyk((byo*)a));
	}

	internal unsafe static void waf(bxy* a, byd* _First, byd* _Last)
	{
		adzf(_First, _Last, adyl((byo*)a));
	}

	internal unsafe static byj* alfn(bye* a)
	{
		return alqh((bym*)a);
	}

	internal unsafe static void wah(bye* a)
	{
		abqf((_Container_base0*)adyi((bym*)a));
	}

	internal unsafe static void wai(bye* a, amn* _First, amn* _Last)
	{
		adzg(_First, _Last, adyj((bym*)a));
	}

	internal unsafe static void waj(byp* a, long _Off) { }

	internal unsafe static EDGE** wak(EDGE** _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void* wao(MeshPointDist2Dd* a, uint A_0)
	{
		adzs(a);
		if ((A_0 & 1u) != 0u)
		{
			delete(a, 8uL);
		}
		return a;
	}

	internal unsafe static void* wap(MeshPointDist3Dd* a, uint A_0)
	{
		adzr(a);
		if ((A_0 & 1u) != 0u)
		{
			delete(a, 8uL);
		}
		return a;
	}

	/// <summary>
	/// Forwards to adzn with the allocator from adyg and drops its result; wav is the same call but
	/// returns adzn's pointer.
	/// </summary>
	internal unsafe static void wau(bje* a, bjf* _First, bjf* _Last, bjf* _Dest)
	{
		adzn(_First, _Last, _Dest, adyg((bjn*)a));
	}

	internal unsafe static bjf* wav(bje* a, bjf* _First, bjf* _Last, bjf* _Dest)
	{
		bjl* allocator = adyg((bjn*)a);
		return adzn(_First, _Last, _Dest, allocator);
	}

	internal unsafe static byd* way(byc* a)
	{
		return (byd*)(*(nint*)a);
	}

	internal unsafe static void wbd(bxy* a, byd* _First, byd* _Last, byd* _Dest)
	{
		adzo(_First, _Last, _Dest, adyl((byo*)a));
	}

	internal unsafe static byd* wbe(bxy* a, byd* _First, byd* _Last, byd* _Dest)
	{
		byi* allocator = adyl((byo*)a);
		return adzo(_First, _Last, _Dest, allocator);
	}

	internal unsafe static void wbj(bye* a, amn* _First, amn* _Last, amn* _Dest)
	{
		adzp(_First, _Last, _Dest, adyj((bym*)a));
	}

	internal unsafe static amn* wbk(bye* a, amn* _First, amn* _Last, amn* _Dest)
	{
		byk* allocator = adyj((bym*)a);
		return adzp(_First, _Last, _Dest, allocator);
	}

	/// <summary>
	/// Indexes 8-byte doubles, so _Pos = 2 yields base + 16.
	/// </summary>
	internal unsafe static double* akzx(qa* a, ulong _Pos)
	{
		return (double*)(*(nint*)alnr((qe*)a) + (nint)(_Pos * 8));
	}

	internal unsafe static bjl* alfg(bje* a)
	{
		return alqg((bjn*)a);
	}

	/// <summary>
	/// The gg argument is ignored, so this is the same call as wau; wbo and wbq repeat this for the
	/// other two element types.
	/// </summary>
	internal unsafe static void wbm(bje* a, bjf* _First, bjf* _Last, bjf* _Dest, gg __unnamed003)
	{
		adzn(_First, _Last, _Dest, adyg((bjn*)a));
	}

	internal unsafe static byi* alfk(bxy* a)
	{
		return alqk((byo*)a);
	}

	internal unsafe static void wbo(bxy* a, byd* _First, byd* _Last, byd* _Dest, gg __unnamed003)
	{
		adzo(_First, _Last, _Dest, adyl((byo*)a));
	}

	internal unsafe static byk* alfo(bye* a)
	{
		return alqi((bym*)a);
	}

	internal unsafe static void wbq(bye* a, amn* _First, amn* _Last, amn* _Dest, gg __unnamed003)
	{
		adzp(_First, _Last, _Dest, adyj((bym*)a));
	}

	/// <summary>
	/// Runs adyd, then deletes the 16-byte element only when bit 1 of A_0 is set; wbt follows the
	/// same rule with adye.
	/// </summary>
	internal unsafe static void* wbs(byd* a, uint A_0)
	{
		adyd(a);
		if ((A_0 & 1u) != 0u)
		{
			delete(a, 16uL);
		}
		return a;
	}

	internal unsafe static void* wbt(amn* a, uint A_0)
	{
		adye(a);
		if ((A_0 & 1u) != 0u)
		{
			delete(a, 16uL);
		}
		return a;
	}

	internal unsafe static void wbx(byu* a) { }

	internal unsafe static byu* wby(byu* a, double* points)
	{
		*(long*)(void*)a = (long)points;
		return a;
	}

	/// <summary>
	/// Stores the pointer returned by adzq for _It as the iterator's raw position, with no
	/// container registration, unlike wac.
	/// </summary>
	internal unsafe static void wbz(byp* a, byd* _It)
	{
		*(long*)(void*)a = (long)adzq(_It);
	}

	internal unsafe static int wcc(flatten_surface_law* a, int t)
	{
		return adea((law*)a, t);
	}

	internal static int wcd()
	{
		return addz();
	}

	/// <summary>
	/// The surface law argument is not read; the result comes only from addz, as in wcd.
	/// </summary>
	internal unsafe static int wce(flatten_surface_law* a)
	{
		return addz();
	}

	/// <summary>
	/// Returns the fixed value 3 whatever the law holds; wcg does the same.
	/// </summary>
	internal unsafe static int wcf(flatten_surface_law* a)
	{
		return 3;
	}

	internal unsafe static int wcg(flatten_surface_law* a)
	{
		return 3;
	}

	/// <summary>
	/// Collects the coedges and edges gathered around vtx by recursion. A coedge is handled only if
	/// abre reports it absent from coedges (-1) and both pointers are non-null. It is recorded
	/// before any recursion, which is what stops cycles from looping forever. Recursion continues
	/// only when acmt or acms of c returns vtx. Recursion depth grows with the number of coedges
	/// reached.
	/// </summary>
	internal unsafe static void FindAdjacentEdges(VERTEX* vtx, COEDGE* c, ENTITY_LIST* coedges, ENTITY_LIST* edges)
	{
		if (abre(coedges, (ENTITY*)c) == -1 && vtx != null && c != null)
		{
			abli(coedges, (ENTITY*)c, 1);
			if ((nint)acmt(c) == (nint)vtx || (nint)acms(c) == (nint)vtx)
			{
				// A coedge without an edge from abmk still takes part in the walk; only its edge
				// entry is skipped.
				if (abmk(c) != null)
				{
					abli(edges, (ENTITY*)abmk(c), 1);
				}
				// acat is followed for every coedge that touches vtx, but acso only when the
				// vertex matches acmt and acjj only when it matches acms, so a coedge whose two
				// vertex queries both return vtx follows all three branches.
				FindAdjacentEdges(vtx, acat(c), coedges, edges);
				if ((nint)acmt(c) == (nint)vtx)
				{
					FindAdjacentEdges(vtx, acso(c), coedges, edges);
				}
				if ((nint)acms(c) == (nint)vtx)
				{
					FindAdjacentEdges(vtx, acjj(c), coedges, edges);
				}
			}
		}
	}

	/// <summary>
	/// Marks ce as processed before looking up its loop, so a coedge with no loop or face is also
	/// never looked at again. When a face is found it is added to both connectedFaces and bucket,
	/// so callers can keep a running total and a per-call group.
	/// </summary>
	internal unsafe static void AddFaceFromCoedge(COEDGE* ce, ENTITY_LIST* processedCoedges, ENTITY_LIST* connectedFaces, ENTITY_LIST* bucket)
	{
		if (abre(processedCoedges, (ENTITY*)ce) != -1)
		{
			return;
		}
		abli(processedCoedges, (ENTITY*)ce, 1);
		LOOP* loop = acaw(ce);
		if (loop != null)
		{
			FACE* face = abmm(loop);
			if (face != null)
			{
				abli(connectedFaces, (ENTITY*)face, 1);
				abli(bucket, (ENTITY*)face, 1);
			}
		}
	}

	/// <summary>
	/// Passes the step and message straight to the progress singleton and returns its result
	/// unchanged.
	/// </summary>
	internal unsafe static int wcq(int step, sbyte* message)
	{
		return ACISWrapperProgress.Instance.Progress(step, message);
	}

	/// <summary>
	/// Runs snp, then deletes the 80-byte block only when bit 1 of A_0 is set; wcu (16 bytes) and
	/// wcv (24 bytes) follow the same rule.
	/// </summary>
	internal unsafe static void* wcr(hv* a, uint A_0)
	{
		snp(a);
		if ((A_0 & 1u) != 0u)
		{
			delete(a, 80uL);
		}
		return a;
	}

	internal unsafe static void* wcu(ia* a, uint A_0)
	{
		wdh((jp*)a);
		if ((A_0 & 1u) != 0u)
		{
			delete(a, 16uL);
		}
		return a;
	}

	internal unsafe static void* wcv(ib* a, uint A_0)
	{
		spi(a);
		if ((A_0 & 1u) != 0u)
		{
			delete(a, 24uL);
		}
		return a;
	}

	internal unsafe static void wcw(ia* a)
	{
		wdh((jp*)a);
	}

	internal unsafe static void wcx(byx* a)
	{
		wde((bza*)a);
	}

	/// <summary>
	/// Returns true when the two iterators hold different raw node pointers; wdq is the matching
	/// equality test.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool wcy(byy* a, byy* _Right)
	{
		return (*(nint*)a == *(nint*)_Right ? 1 : 0) == 0;
	}

	/// <summary>
	/// Yields the address 32 bytes past the node the iterator holds, where the stored value is
	/// read.
	/// </summary>
	internal unsafe static byz* wda(byy* a)
	{
		return (byz*)(*(nint*)a + 32);
	}

	internal unsafe static byy* wdc(bza* a, byy* b)
	{
		wdt(a, b);
		return b;
	}

	internal unsafe static byy* wdd(bza* a, byy* b)
	{
		wdu(a, b);
		return b;
	}

	internal unsafe static ia* wdk(ia* a, ia* _Right)
	{
		wdy((jp*)a, (jp*)_Right);
		return a;
	}

	/// <summary>
	/// Indexes 24-byte elements, so _Pos = 2 yields base + 48.
	/// </summary>
	internal unsafe static ll* wdm(hz* a, ulong _Pos)
	{
		return (ll*)(*(nint*)alni((ml*)a) + (nint)(_Pos * 24));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool wdq(byy* a, byy* _Right)
	{
		return *(nint*)a == *(nint*)_Right;
	}

	internal unsafe static byy* wcz(byy* a)
	{
		web((bzg*)a);
		return a;
	}

	internal unsafe static bzb* wdr(bza* a)
	{
		return aeab(aeaa((bze*)a));
	}

	internal unsafe static bzb* alfs(bza* a)
	{
		return alqm(alql((bze*)a));
	}

	internal unsafe static bzc* wds(bza* a)
	{
		return aeac(alql((bze*)a));
	}

	/// <summary>
	/// Stores the list's head pointer itself in b, unlike wdu, which stores the pointer held in the
	/// head's first field; both then register b with the container from aeai.
	/// </summary>
	internal unsafe static byy* wdt(bza* a, byy* b)
	{
		bzb* list = aeab(aeaa((bze*)a));
		bzb* container = aeai(list);
		*(long*)b = *(nint*)list;
		abxr((_Iterator_base0*)b, container);
		return b;
	}

	internal unsafe static byy* wdu(bza* a, byy* b)
	{
		bzb* list = aeab(aeaa((bze*)a));
		bzb* container = aeai(list);
		bzh** head = (bzh**)(*(nint*)list);
		*(long*)b = *(nint*)head;
		abxr((_Iterator_base0*)b, container);
		return b;
	}

	internal unsafe static void wdw(lb* a, la* _Ptr) { }

	internal unsafe static agq* wdx(jp* a)
	{
		return aead(abvb((lv*)a));
	}

	internal unsafe static ll** akzd(hz* a)
	{
		return (ll**)alni((ml*)a);
	}

	internal unsafe static me* akzk(hz* a)
	{
		return alni((ml*)a);
	}

	internal unsafe static byy* wec(byy* a, bzh* _Pnode, bzb* _Plist)
	{
		*(long*)(void*)a = (long)_Pnode;
		abxr((_Iterator_base0*)a, _Plist);
		return a;
	}

	internal unsafe static bzh** wed(bzb* a)
	{
		return (bzh**)(*(nint*)a);
	}

	/// <summary>
	/// Order matters here: a is cleared by wdg, then _Right's allocator from alqo is handed to aean
	/// on a's allocator slot, and only then does wev copy the elements from _Right.
	/// </summary>
	internal unsafe static void weg(jp* a, jp* _Right, nd __unnamed001)
	{
		wdg(a);
		aeae((lv*)_Right);
		alqp((lv*)a);
		agq* allocator = alqo(almx((lv*)_Right));
		aean(aead(abvb((lv*)a)), allocator);
		wev(a, _Right, default(jp._Copy_tag));
	}

	internal unsafe static mc* akzi(ib* a)
	{
		return alng((lx*)a);
	}

	internal unsafe static bzg* weh(bzg* a, bzh* _Pnode, bzb* _Plist)
	{
		*(long*)(void*)a = (long)_Pnode;
		abxr((_Iterator_base0*)a, _Plist);
		return a;
	}

	internal unsafe static agq* alfv(jp* a)
	{
		return alqo(almx((lv*)a));
	}

	internal unsafe static agd* wej(jp* a)
	{
		return aeae((lv*)a);
	}

	internal unsafe static agd* alfw(jp* a)
	{
		return alqp((lv*)a);
	}

	internal unsafe static int* wem(ll* _Tuple)
	{
		return (int*)_Tuple;
	}

	/// <summary>
	/// Inserts _Val through wfh with false and an empty node tag, leaving the result in b.
	/// </summary>
	internal unsafe static bzi* wen(bza* a, bzi* b, byz* _Val)
	{
		_Not_a_node_tag node = default(_Not_a_node_tag);
		wfh(a, b, false, aear(_Val), node);
		return b;
	}

	/// <summary>
	/// Reads the field 16 bytes past the pointer stored in the first 8 bytes of a; wex reads the
	/// field 8 bytes past it.
	/// </summary>
	internal unsafe static la** wew(lb* a)
	{
		return (la**)(*(nint*)a + 16);
	}

	internal unsafe static la** wex(lb* a)
	{
		return (la**)(*(nint*)a + 8);
	}

	internal unsafe static lb* akyu(jp* a)
	{
		return almy(almx((lv*)a));
	}

	internal unsafe static void wfb(hz* a, ll* _First, ll* _Last) { }

	internal unsafe static void wfc(hz* a, ll* _First, ll* _Last)
	{
		aeaz(_First, _Last, aeaq((ml*)a));
	}

	/// <summary>
	/// Passes _Count and the allocator from aeaq to aeba and returns aeba's pointer.
	/// </summary>
	internal unsafe static ll* wfd(hz* a, ll* _Dest, ulong _Count, _Value_init_tag __unnamed002)
	{
		aio* allocator = aeaq((ml*)a);
		return aeba(_Dest, _Count, allocator);
	}

	internal unsafe static aio* wfg(hz* a)
	{
		return aeaq((ml*)a);
	}

	internal unsafe static byy* wfp(byy* a)
	{
		wgd((bzg*)a);
		return a;
	}

	internal unsafe static bzd* wfr(bza* a)
	{
		return aebg((bze*)a);
	}

	internal unsafe static byz* wft(bza* a, byz* _Val)
	{
		return _Val;
	}

	internal unsafe static void wfu(bza* a, _Not_a_node_tag __unnamed000) { }

	/// <summary>
	/// Same iterator building as wdu but through alqm, alql and aebk.
	/// </summary>
	internal unsafe static byy* alfu(bza* a, byy* b)
	{
		bzb* list = alqm(alql((bze*)a));
		bzb* container = aebk(list);
		bzh** head = (bzh**)(*(nint*)list);
		*(long*)b = *(nint*)head;
		abxr((_Iterator_base0*)b, container);
		return b;
	}

	internal unsafe static void wgb(hz* a, ll* _First, ll* _Last, ll* _Dest)
	{
		aebw(_First, _Last, _Dest, aeaq((ml*)a));
	}

	internal unsafe static byz* wge(byz* _Val)
	{
		return _Val;
	}

	internal unsafe static aio* alfy(hz* a)
	{
		return alqq((ml*)a);
	}

	internal unsafe static void wgk(hz* a)
	{
		abqf((_Container_base0*)alni((ml*)a));
	}

	internal unsafe static void wgl(hz* a, ll* _First, ll* _Last, ll* _Dest, gg __unnamed003)
	{
		aebw(_First, _Last, _Dest, aeaq((ml*)a));
	}

	internal unsafe static kg* wgp(ib* a, kg* _First, kg* _Last, kg* _Dest)
	{
		mc* allocator = abvn((lx*)a);
		return aeca(_First, _Last, _Dest, allocator);
	}

	internal unsafe static la* wgq(jp* a, jo* _Val, jp._Copy_tag __unnamed001, nd __unnamed002)
	{
        return wha(a, _Val);
	}

	internal unsafe static bzh** wgu(bzb* a)
	{
		return (bzh**)(*(nint*)a + 16);
	}

	internal unsafe static bzh** wgv(bzb* a)
	{
		return (bzh**)(*(nint*)a + 8);
	}

	internal unsafe static ulong wgw(bza* a)
	{
		return aebx(alqn(aeaa((bze*)a)));
	}

	internal unsafe static bzc* alft(bza* a)
	{
		return alqn(aeaa((bze*)a));
	}

	internal unsafe static bzh* wgz(bza* a, _Not_a_node_tag __unnamed000, byz* _Val)
	{
		return whc(a, aebl(_Val));
	}

	/// <summary>
	/// Passes the stored head pointer from abvc, together with aecd's result for b, to whd, which
	/// creates the node.
	/// </summary>
	internal unsafe static la* wha(jp* a, jo* b)
	{
		lb* list = abvc(abvb((lv*)a));
        return whd(aead(abvb((lv*)a)), *(long*)list, aecd(b));
    }

   	/// <summary>
   	/// Same shape as wha for the bza list: the head pointer from alqm is passed with aebl's result
   	/// for b to whj.
   	/// </summary>
   	internal unsafe static bzh* whc(bza* a, byz* b)
   	{
		bzb* list = alqm(alql((bze*)a));
        return whj(aeac(alql((bze*)a)), *(long*)list, aebl(b));
    }

   	/// <summary>
   	/// Clears the first 8 bytes to zero; whs does the same, while wht and whu clear only a 4-byte
   	/// int.
   	/// </summary>
   	internal unsafe static ayq* whm(ayq* a)
   	{
		*(long*)(void*)a = 0L;
		return a;
	}

   	internal unsafe static VERTEX** whq(kg* a, VERTEX** _First, VERTEX** _Last, VERTEX** _Dest)
   	{
        na* allocator = abww((mk*)a);
		return aecy(_First, _Last, _Dest, allocator);
	}

	internal unsafe static SPAposition* whr(km* a, SPAposition* _First, SPAposition* _Last, SPAposition* _Dest)
      	{
		qc* allocator = acdw((mj*)a);
		return acqs(_First, _Last, _Dest, allocator);
	}

	internal unsafe static azu* whs(azu* a)
	{
		*(long*)(void*)a = 0L;
		return a;
	}

	internal unsafe static awc* wht(awc* a)
	{
		*(int*)(void*)a = 0;
		return a;
	}

	internal unsafe static azy* whu(azy* a)
	{
		*(int*)(void*)a = 0;
		return a;
	}

	/// <summary>
	/// Reads the first 8 bytes of the loop as its coedge pointer.
	/// </summary>
	internal unsafe static HyperFaceCoedge* whx(HyperFaceLoop* a)
	{
		return (HyperFaceCoedge*)(*(nint*)a);
	}

	/// <summary>
	/// Reinterprets the HyperFace pointer as an ENTITY_LIST, which relies on that list starting at
	/// offset 0 of the HyperFace.
	/// </summary>
	internal unsafe static ENTITY_LIST* wib(HyperFace* a)
	{
		return (ENTITY_LIST*)a;
	}

	/// <summary>
	/// Runs whw, then frees 64 bytes only when bit 1 of A_0 is set, using abmr when bit 4 is clear
	/// and delete otherwise; wja does the same with 88 bytes after wia.
	/// </summary>
	internal unsafe static void* wif(HyperFaceCoedge* a, uint A_0)
	{
		whw(a);
		if ((A_0 & 1u) != 0u)
		{
			if ((A_0 & 4u) == 0u)
			{
				abmr(a, 64uL);
			}
			else
			{
				delete(a, 64uL);
			}
		}
		return a;
	}

	internal unsafe static void wiz(bzn* a)
	{
		wjf((bzq*)a);
	}

	internal unsafe static void* wja(HyperFace* a, uint A_0)
	{
		wia(a);
		if ((A_0 & 1u) != 0u)
		{
			if ((A_0 & 4u) == 0u)
			{
				abmr(a, 88uL);
			}
			else
			{
				delete(a, 88uL);
			}
		}
		return a;
	}

	/// <summary>
	/// Passes the address 32 bytes past the iterator's node to aedj.
	/// </summary>
	internal unsafe static bzp* wjb(bzo* a)
	{
		return aedj((bzp*)(*(nint*)a + 32));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool wjc(bzm* a, bzm* _Right)
	{
		return (*(nint*)a == *(nint*)_Right ? 1 : 0) == 0;
	}

	/// <summary>
	/// Stores the tree's first pointer in b and registers b with the container found through aedp.
	/// </summary>
	internal unsafe static bzo* wje(bzq* a, bzo* b)
	{
		bzu* tree = aedn(aedl((bzx*)a));
		bzu* container = aedp(tree);
		*(long*)b = *(nint*)tree;
		abxr((_Iterator_base0*)b, container);
		return b;
	}

	internal unsafe static bzp* wji(bzo* a)
	{
		return (bzp*)(*(nint*)a + 32);
	}

	internal unsafe static bzo* wjj(bzo* a, bzt* _Pnode, bzu* _Plist)
	{
		*(long*)(void*)a = (long)_Pnode;
		abxr((_Iterator_base0*)a, _Plist);
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool wjk(bzm* a, bzm* _Right)
	{
		return *(nint*)a == *(nint*)_Right;
	}

	internal unsafe static bzu* wjl(bzq* a)
	{
		return aedn(aedl((bzx*)a));
	}

	internal unsafe static bzv* wjm(bzq* a)
	{
		return aedo(aedl((bzx*)a));
	}

	internal unsafe static bzw* wjn(bzq* a)
	{
		return aedm((bzx*)a);
	}

	/// <summary>
	/// Stores the node pointer found by wjy for _Keyval as b's position, after fetching the
	/// container, and then registers b with it.
	/// </summary>
	internal unsafe static bzo* wjp(bzq* a, bzo* b, CURVE** _Keyval)
	{
		bzu* container = aedp(aedn(aedl((bzx*)a)));
		*(long*)b = (long)wjy(a, _Keyval);
		abxr((_Iterator_base0*)b, container);
		return b;
	}

	internal unsafe static bzp* wjr(bzm* a)
	{
		return (bzp*)(*(nint*)a + 32);
	}

	internal unsafe static bzm* wjs(bzm* a, bzt* _Pnode, bzu* _Plist)
	{
		*(long*)(void*)a = (long)_Pnode;
		abxr((_Iterator_base0*)a, _Plist);
		return a;
	}

	internal unsafe static CURVE** wju(bzq* a, bzp* _Val)
	{
		return (CURVE**)_Val;
	}

	internal unsafe static bzz* wjv(bzz* a, bzt* _Pnode, bzu* _Plist)
	{
		*(long*)(void*)a = (long)_Pnode;
		abxr((_Iterator_base0*)a, _Plist);
		return a;
	}

	internal unsafe static caa* wjx(bzn* a, caa* b, CURVE** _Keyval)
	{
		wke(a, b, _Keyval);
		return b;
	}

	internal unsafe static CURVE** wka(bzp* _Val)
	{
		return (CURVE**)_Val;
	}

	internal unsafe static bzu* alga(bzq* a)
	{
		return alqt(alqr((bzx*)a));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool wkb(bzq* a, CURVE** _Left, CURVE** _Right)
	{
		return aedk(alqs((bzx*)a), _Left, _Right);
	}

	internal unsafe static bzw* algc(bzq* a)
	{
		return alqs((bzx*)a);
	}

	/// <summary>
	/// aedy is applied once here and twice more inside wkj, so the stored pointer is the result of
	/// three aedy calls on b.
	/// </summary>
	internal unsafe static cad* wkh(cad* a, CURVE** b)
	{
		wkj(a, aedy(b));
		return a;
	}

	internal unsafe static cad* wkj(cad* a, CURVE** _This_arg)
	{
		CURVE** forwarded = aedy(_This_arg);
		*(long*)(void*)a = (long)aedy(forwarded);
		return a;
	}

	/// <summary>
	/// Passes the tree's first pointer as the head to wky, along with the results of abxg, aeec and
	/// abxi for the other arguments.
	/// </summary>
	internal unsafe static bzt* wkk(bzq* a, piecewise_construct_t* b, cad* c, gu* e)
	{
		bzu* tree = aedn(aedl((bzx*)a));
		return wky(aedo(aedl((bzx*)a)), *(long*)tree, abxg(b), aeec(c), abxi(e));
	}

	internal unsafe static bzm* wkm(bzm* a)
	{
		wks((bzz*)a);
		return a;
	}

	internal unsafe static bzm* wkn(bzm* a)
	{
		wkt((bzz*)a);
		return a;
	}

	/// <summary>
	/// Sets the iterator's node pointer to zero without registering it with any container.
	/// </summary>
	internal unsafe static bzm* wjs(bzm* a)
	{
		*(long*)(void*)a = 0L;
		return a;
	}

	/// <summary>
	/// Reads the field 16 bytes past the pointer stored at the start of the tree.
	/// </summary>
	internal unsafe static bzt** wko(bzu* a)
	{
		return (bzt**)(*(nint*)a + 16);
	}
}
