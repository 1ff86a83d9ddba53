/*
 * Supplies low-level helpers that work directly on raw memory. Most of them take a pointer to a
 * native struct, read or write its first 8 bytes as a pointer, and return the same pointer so
 * calls can chain. The array allocators size runs of 48-byte or 32-byte elements and clamp sizes
 * that would overflow to ulong.MaxValue. Requests of 4096 bytes or more go to bmb, smaller ones go
 * to @new, and a size of zero gives null. Managed objects are attached to native structs through
 * GCHandle values stored in the first word, which must be allocated before they are read and freed
 * only once. The Stride wrappers forward to shared list routines by casting to ListBase or
 * HashListBase.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

internal partial class Module1
{
	internal static long bcp() => long.MaxValue;
	internal static unsafe void bcu(std.exception_ptr *self) => __ExceptionPtrDestroy(self);
	[SpecialName]
	internal static unsafe std.exception_ptr *bcv(std.exception_ptr *self, std.exception_ptr *_Rhs)
	{
		// The copy is written into self, the left-hand operand, and self is returned so
		// assignments can chain.
		__ExceptionPtrCopy(self, _Rhs);
		return self;
	}
	internal static unsafe void *bcw(ulong _Bytes) => @new(_Bytes);
	/// <summary>
	/// These bodies are empty and nothing is done with their arguments.
	/// </summary>
	internal static unsafe void bcy(std._Container_base0 *self) {}
	internal static unsafe void bcz(std._Container_base0 *self, std._Fake_allocator *allocator) {}
	internal static unsafe void bda(std._Iterator_base0 *self, void *pointer) {}
	/// <summary>
	/// Ignores other entirely and only clears the first word of self to zero.
	/// </summary>
	[SpecialName]
	internal static unsafe std._Container_base12 *bdb(std._Container_base12 *self, std._Container_base12 *other)
	{
		*(long *)self = 0L;
		return self;
	}
	internal static unsafe void bde(std._Iterator_base12 *self, std._Container_base12 *_Parent)
	{
		// When _Parent is null, self is left as it was rather than cleared, so its previous first
		// word survives.
		if (_Parent != null)
		{
			*(long *)self = *(long *)_Parent;
		}
	}
	/// <summary>
	/// Returns self unchanged; allocator and container are not read.
	/// </summary>
	internal static unsafe std._Fake_proxy_ptr_impl *bdf(std._Fake_proxy_ptr_impl *self, std._Fake_allocator *allocator, std._Container_base0 *container) => self;
	internal static unsafe void bdg(std._Fake_proxy_ptr_impl *self) {}
	internal static unsafe std.cl *bdh(std.cl *self) => self;
	[SpecialName]
	internal static unsafe std.cl *bdh(std.cl *self, std.cl *other) => self;
	/// <summary>
	/// The struct is handed to cad through its HashListBase view; bdj and bok prepare cq and da the
	/// same way.
	/// </summary>
	internal static unsafe Stride.cp *bdi(Stride.cp *self)
	{
		cad((Stride.HashListBase *)self);
		return self;
	}
	internal static unsafe Stride.cq *bdj(Stride.cq *self)
	{
		cad((Stride.HashListBase *)self);
		return self;
	}
	/// <summary>
	/// Counterpart to bdj: cae runs on the same HashListBase view.
	/// </summary>
	internal static unsafe void bdk(Stride.cq *self) => cae((Stride.HashListBase *)self);
	/// <summary>
	/// bdr, bed and bej each return true without reading their parameter.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bdr(Stride.ItemMassProps *self) => true;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bed(Stride.Clasher *self) => true;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bej(RayHelper *self) => true;
	/// <summary>
	/// ben, boy and bph prepare a list through bzk on its ListBase view; boz and bpi hand the list
	/// to chb instead.
	/// </summary>
	internal static unsafe Stride.de *ben(Stride.de *self)
	{
		bzk((Stride.ListBase *)self);
		return self;
	}
	/// <summary>
	/// Passes the same address twice, once viewed as er and once as es.
	/// </summary>
	internal static unsafe void bet(std.df *self) => biu((std.er *)self, (std.es *)self);
	/// <summary>
	/// Reads the first word of self as a byte pointer and returns the address 32 bytes past it: a
	/// stored 0x1000 yields 0x1020. bey and bgr compute the same thing.
	/// </summary>
	internal static unsafe std.dh *beu(std.dg *self) => (std.dh *)(*(byte **)self + 32);
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bev(std.bp *self, std.bp *_Right) => *(long *)self != *(long *)_Right;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bew(std.bp *self, std.bp *_Right) => *(long *)self == *(long *)_Right;
	/// <summary>
	/// bgq works on the same memory viewed as ep.
	/// </summary>
	internal static unsafe std.bp *bex(std.bp *self)
	{
		bgq((std.ep *)self);
		return self;
	}
	internal static unsafe std.dh *bey(std.bp *self) => (std.dh *)(*(byte **)self + 32);
	/// <summary>
	/// Only the first 8-byte word is copied into result, and result is returned.
	/// </summary>
	internal static unsafe std.dg *bfa(std.di *self, std.dg *result)
	{
		*(long *)result = *(long *)self;
		return result;
	}
	internal static unsafe void bfc(std.di *self) => biu((std.er *)self, (std.es *)self);
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bff(std.dj *self, std.dj *_Right) => *(long *)self != *(long *)_Right;
	/// <summary>
	/// Steps the stored pointer forward by one 32-byte element: a stored 0x2000 becomes 0x2020. bfr
	/// does the same for dn.
	/// </summary>
	internal static unsafe std.dj *bfg(std.dj *self)
	{
		*(long *)self = *(long *)self + 32L;
		return self;
	}
	/// <summary>
	/// Returns the pointer stored in the first word, that is, the element this position refers to.
	/// </summary>
	internal static unsafe dk *bfh(std.dj *self) => *(dk **)self;
	internal static unsafe std.dm *bfj(std.dl *self, std.dm *result)
	{
		*(long *)result = *(long *)self;
		return result;
	}
	internal static unsafe void bfk(std.dl *self, dk *_Val) => bfl(self, _Val);
	internal static unsafe void bfn(std.dl *self) => bhi(self);
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bfq(std.dn *self, std.dn *_Right) => *(long *)self != *(long *)_Right;
	internal static unsafe std.dn *bfr(std.dn *self)
	{
		*(long *)self = *(long *)self + 32L;
		return self;
	}
	internal static unsafe dp *bfs(std.dn *self) => *(dp **)self;
	internal static unsafe std.dr *bfu(std.dq *self, std.dr *result)
	{
		*(long *)result = *(long *)self;
		return result;
	}
	internal static unsafe void bfv(std.dq *self, dp *_Val) => bfw(self, _Val);
	internal static unsafe void bfy(std.dq *self) => bhr(self);
	/// <summary>
	/// Rebuilds the GCHandle from the IntPtr in the first word and casts its target. The handle
	/// must come from bgd and must not yet have been freed by bgc. A target of another type makes
	/// the cast throw InvalidCastException.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe IList<OblaLio.CheckMessage> bgb(ds *self)
	{
		var gch = GCHandle.FromIntPtr(*(System.IntPtr *)self);
		return (System.Collections.Generic.IList<OblaLio.CheckMessage>)gch.Target;
	}
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static unsafe void bgc(ds *self)
	{
		var gch = GCHandle.FromIntPtr(*(System.IntPtr *)self);
		gch.Free();
		*(long *)self = 0L;
	}
	/// <summary>
	/// Allocates a normal GCHandle, which keeps the list reachable by the garbage collector until
	/// bgc frees it, and stores the handle's IntPtr in the first word.
	/// </summary>
	internal static unsafe ds *bgd(ds *self, IList<OblaLio.CheckMessage> t)
	{
		*(System.IntPtr *)self = GCHandle.ToIntPtr(GCHandle.Alloc(t));
		return self;
	}
	/// <summary>
	/// Forwards to cbo with the caller's iterator cursor and reinterprets the returned byte pointer
	/// as RayHit. bgj, bgk, bgn, bou and bpa follow the same pattern for other element types.
	/// </summary>
	internal static unsafe Stride.RayHit *bge(Stride.de *self, uint *iter) => (Stride.RayHit *)cbo((Stride.ListBase *)self, iter);
	internal static unsafe uint bgf(Stride.de *self, Stride.RayHit *elem) => cbn((Stride.ListBase *)self, (sbyte *)elem);
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static unsafe dt *bgg(dt *self, System.IO.Stream t)
	{
		var gch = GCHandle.FromIntPtr(*(System.IntPtr *)self);
		gch.Target = t;
		return self;
	}
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static unsafe void bgh(dt *self)
	{
		var gch = GCHandle.FromIntPtr(*(System.IntPtr *)self);
		gch.Free();
		*(long *)self = 0L;
	}
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecuritySafeCritical]
	internal static unsafe dt *bgi(dt *self)
	{
		*(System.IntPtr *)self = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		return self;
	}
	internal static unsafe Stride.Vertex *bgj(Stride.cr *self, uint *iter) => (Stride.Vertex *)cbo((Stride.ListBase *)self, iter);
	internal static unsafe Stride.Edge *bgk(Stride.cq *self, uint *iter) => (Stride.Edge *)cbo((Stride.ListBase *)self, iter);
	/// <summary>
	/// bgl goes through cbm, while bgm, bgo and bov go through cbl. Both routines receive the
	/// element as a raw byte pointer on the HashListBase view.
	/// </summary>
	internal static unsafe uint bgl(Stride.cq *self, Stride.Edge *elem) => cbm((Stride.HashListBase *)self, (sbyte *)elem);
	internal static unsafe uint bgm(Stride.cq *self, Stride.Edge *elem) => cbl((Stride.HashListBase *)self, (sbyte *)elem);
	internal static unsafe Stride.Face *bgn(Stride.cp *self, uint *iter) => (Stride.Face *)cbo((Stride.ListBase *)self, iter);
	internal static unsafe uint bgo(Stride.cp *self, Stride.Face *elem) => cbl((Stride.HashListBase *)self, (sbyte *)elem);
	internal static unsafe std.dh *bgp(std.dh *_Val) => _Val;
	internal static unsafe std.dh *bgr(std.dg *self) => (std.dh *)(*(byte **)self + 32);
	/// <summary>
	/// Stores the node pointer in the first word and does not read _Plist. bhx, bir, bhc, bhl, bie
	/// and bim initialise their own pointer types the same way.
	/// </summary>
	internal static unsafe std.dg *bgs(std.dg *self, std.eq *_Pnode, std.er *_Plist)
	{
		*(std.eq **)self = _Pnode;
		return self;
	}
	/// <summary>
	/// Dereferences the first word of self and returns the node-pointer pointer stored there.
	/// </summary>
	internal static unsafe std.eq **bgt(std.er *self) => *(std.eq ***)self;
	/// <summary>
	/// These views reinterpret the same address as another type; no offset is applied.
	/// </summary>
	internal static unsafe std.er *bgu(std.di *self) => (std.er *)self;
	internal static unsafe std.es *bgv(std.di *self) => (std.es *)self;
	internal static unsafe std.et *bgw(std.di *self) => (std.et *)self;
	/// <summary>
	/// The pointer returned by bjj for the key becomes the first word of result.
	/// </summary>
	internal static unsafe std.dg *bgy(std.di *self, std.dg *result, Stride.Blob **_Keyval)
	{
		*(long *)result = (long)bjj(self, _Keyval);
		return result;
	}
	/// <summary>
	/// Orders keys by the unsigned address held in each Blob* slot, not by Blob contents, so a key
	/// stored at 0x10 sorts before one stored at 0x20. bjr compares the same way.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bha(std.et *self, Stride.Blob **_Left, Stride.Blob **_Right) => *(ulong *)_Left < *(ulong *)_Right;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bhb(std.dj *self, std.dj *_Right) => *(long *)self == *(long *)_Right;
	internal static unsafe std.dm *bhc(std.dm *self, dk *_Parg, std._Container_base0 *_Pvector)
	{
		*(dk **)self = _Parg;
		return self;
	}
	internal static unsafe dk **bhe(std.dl *self) => (dk **)self;
	internal static unsafe std.eu *bhf(std.dl *self) => (std.eu *)self;
	internal static unsafe std.ev *bhg(std.dl *self) => (std.ev *)self;
	/// <summary>
	/// This range step has an empty body; the same holds for bhh, bih, bip, DqDestroyRange, bjn and
	/// bjp.
	/// </summary>
	internal static unsafe void bhh(std.dl *self, dk *_First, dk *_Last) {}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bhk(std.dn *self, std.dn *_Right) => *(long *)self == *(long *)_Right;
	internal static unsafe std.dr *bhl(std.dr *self, dp *_Parg, std._Container_base0 *_Pvector)
	{
		*(dp **)self = _Parg;
		return self;
	}
	/// <summary>
	/// DqFirst and DqPair return self reinterpreted, without moving the address.
	/// </summary>
	internal static unsafe dp **DqFirst(std.dq *self) => (dp **)self;
	internal static unsafe std.ew *bho(std.dq *self) => (std.ew *)self;
	internal static unsafe std.ex *DqPair(std.dq *self) => (std.ex *)self;
	internal static unsafe void DqDestroyRange(std.dq *self, dp *_First, dp *_Last) {}
	internal static unsafe std.fe *bht(std.fd *self) => (std.fe *)self;
	internal static unsafe std.et *bhu(std.fd *self) => (std.et *)self;
	internal static unsafe std.er *FeNodeAllocator(std.fe *self) => (std.er *)self;
	internal static unsafe std.es *bhw(std.fe *self) => (std.es *)self;
	internal static unsafe std.bp *bhx(std.bp *self, std.eq *_Pnode, std.er *_Plist)
	{
		*(std.eq **)self = _Pnode;
		return self;
	}
	/// <summary>
	/// Replaces the first word with the pointer returned by bjl, which receives self viewed as es.
	/// </summary>
	internal static unsafe void bhz(std.di *self)
	{
		*(long *)self = (long)bjl((std.es *)self);
	}
	internal static unsafe Stride.Blob **bia(std.di *self, std.dh *_Val) => (Stride.Blob **)_Val;
	internal static unsafe std.eu *bib(std.ff *self) => (std.eu *)self;
	internal static unsafe std.ev *bic(std.ff *self) => (std.ev *)self;
	internal static unsafe void bid(std.dj *self, std.dj *_Right) {}
	internal static unsafe std.dj *bie(std.dj *self, dk *_Parg, std._Container_base0 *_Pvector)
	{
		*(dk **)self = _Parg;
		return self;
	}
	internal static unsafe void big(std.dl *self) {}
	internal static unsafe void bih(std.dl *self, dk *_First, dk *_Last) {}
	internal static unsafe std.ew *bij(std.fg *self) => (std.ew *)self;
	internal static unsafe std.ex *bik(std.fg *self) => (std.ex *)self;
	internal static unsafe void bil(std.dn *self, std.dn *_Right) {}
	internal static unsafe std.dn *bim(std.dn *self, dp *_Parg, std._Container_base0 *_Pvector)
	{
		*(dp **)self = _Parg;
		return self;
	}
	internal static unsafe void bio(std.dq *self) {}
	internal static unsafe void bip(std.dq *self, dp *_First, dp *_Last) {}
	internal static unsafe std.ep *bir(std.ep *self, std.eq *_Pnode, std.er *_Plist)
	{
		*(std.eq **)self = _Pnode;
		return self;
	}
	internal static unsafe std.eu *dlu(std.dl *self) => (std.eu *)self;
	internal static unsafe std.ew *dly(std.dq *self) => (std.ew *)self;
	internal static unsafe std.eu *dme(std.ff *self) => (std.eu *)self;
	internal static unsafe std.ew *dmh(std.fg *self) => (std.ew *)self;
	internal static unsafe std.er *bit(std.er *_Val) => _Val;
	/// <summary>
	/// bku fills result for the key, and that same result pointer is returned.
	/// </summary>
	internal static unsafe std.gj *biv(std.df *self, std.gj *result, Stride.Blob **_Keyval)
	{
		bku(self, result, _Keyval);
		return result;
	}
	internal static unsafe std.eu *biw(std.eu *_Val) => _Val;
	/// <summary>
	/// Identity helpers like these return their argument unchanged.
	/// </summary>
	internal static unsafe dk *bix(dk *_Arg) => _Arg;
	internal static unsafe dk *biy(dk *_Ptr) => _Ptr;
	internal static unsafe std.ew *bjc(std.ew *_Val) => _Val;
	internal static unsafe dp *bjd(dp *_Arg) => _Arg;
	internal static unsafe dp *bje(dp *_Ptr) => _Ptr;
	internal static unsafe std.dh *bji(std.dh *_Val) => _Val;
	internal static unsafe Stride.Blob **bjm(std.dh *_Val) => (Stride.Blob **)_Val;
	internal static unsafe void bjn(dk *_First, dk *_Last, std.ev *_Al) {}
	internal static unsafe void bjp(dp *_First, dp *_Last, std.ex *_Al) {}
	/// <summary>
	/// Sizes an array of 48-byte elements. A count above 384307168202282325 would push count*48
	/// past ulong.MaxValue, so the size is clamped to ulong.MaxValue instead of wrapping to a small
	/// value.
	/// </summary>
	internal static unsafe std.eq *bjq(std.es *self, ulong _Count)
	{
		ulong _Bytes = (_Count * 48UL);
		if (_Count > 384307168202282325UL)
		{
			_Bytes = ulong.MaxValue;
		}
		void *memory;
		// Routes 4096 bytes or more to bmb, smaller non-zero sizes to @new, and zero to null. For
		// example, 2 elements need 96 bytes from @new, while 100 elements need 4800 bytes from
		// bmb.
		if (_Bytes >= 4096UL)
		{
			memory = bmb(_Bytes);
		}
		else if (_Bytes != 0UL)
		{
			memory = @new(_Bytes);
		}
		else
		{
			memory = null;
		}
		return (std.eq *)memory;
	}
	internal static unsafe std.er *dlp(std.di *self) => (std.er *)self;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bjr(std.di *self, Stride.Blob **_Left, Stride.Blob **_Right) => *(ulong *)_Left < *(ulong *)_Right;
	/// <summary>
	/// Both forward to blc; bjw discards the pointer blc returns, while bjx hands it back.
	/// </summary>
	internal static unsafe void bjw(std.dl *self, dk *_First, dk *_Last, dk *_Dest) => blc(_First, _Last, _Dest, (std.ev *)self);
	internal static unsafe dk *bjx(std.dl *self, dk *_First, dk *_Last, dk *_Dest) => blc(_First, _Last, _Dest, (std.ev *)self);
	/// <summary>
	/// 576460752303423487 is the largest n for which n*32 still fits in a ulong. The max-count
	/// checks therefore agree with the clamp in bka, and bki, bkm and bkp return the same value.
	/// </summary>
	internal static unsafe ulong bjy(std.dl *self) => 576460752303423487UL;
	internal static unsafe dk *bka(std.ev *self, ulong _Count)
	{
		ulong _Bytes = (_Count * 32UL);
		if (_Count > 576460752303423487UL)
		{
			_Bytes = ulong.MaxValue;
		}
		void *memory;
		if (_Bytes >= 4096UL)
		{
			memory = bmb(_Bytes);
		}
		else if (_Bytes != 0UL)
		{
			memory = @new(_Bytes);
		}
		else
		{
			memory = null;
		}
		return (dk *)memory;
	}
	internal static unsafe std.ev *bkb(std.ev *self) => self;
	internal static unsafe void bkg(std.dq *self, dp *_First, dp *_Last, dp *_Dest) => blg(_First, _Last, _Dest, (std.ex *)self);
	internal static unsafe dp *bkh(std.dq *self, dp *_First, dp *_Last, dp *_Dest) => blg(_First, _Last, _Dest, (std.ex *)self);
	internal static unsafe ulong bki(std.dq *self) => 576460752303423487UL;
	/// <summary>
	/// Identical to bka apart from the element pointer type returned.
	/// </summary>
	internal static unsafe dp *bkk(std.ex *self, ulong _Count)
	{
		ulong _Bytes = (_Count * 32UL);
		if (_Count > 576460752303423487UL)
		{
			_Bytes = ulong.MaxValue;
		}
		void *memory;
		if (_Bytes >= 4096UL)
		{
			memory = bmb(_Bytes);
		}
		else if (_Bytes != 0UL)
		{
			memory = @new(_Bytes);
		}
		else
		{
			memory = null;
		}
		return (dp *)memory;
	}
	internal static unsafe std.ex *bkl(std.ex *self) => self;
	internal static unsafe std.fe *dma(std.fd *self) => (std.fe *)self;
	internal static unsafe std.er *dmc(std.fe *self) => (std.er *)self;
	internal static unsafe std.et *dlr(std.di *self) => (std.et *)self;
	internal static unsafe ulong bkm(std.ev *allocator) => 576460752303423487UL;
	internal static unsafe dk **dlt(std.dl *self) => (dk **)self;
	internal static unsafe std.ev *dlv(std.dl *self) => (std.ev *)self;
	/// <summary>
	/// The std.bm argument only selects this overload and is never read; bkq does the same.
	/// </summary>
	internal static unsafe void bkn(std.dl *self, dk *_First, dk *_Last, dk *_Dest, std.bm __unnamed003) => blc(_First, _Last, _Dest, (std.ev *)self);
	internal static unsafe ulong bkp(std.ex *allocator) => 576460752303423487UL;
	internal static unsafe dp **dlx(std.dq *self) => (dp **)self;
	internal static unsafe std.ex *dlz(std.dq *self) => (std.ex *)self;
	internal static unsafe void bkq(std.dq *self, dp *_First, dp *_Last, dp *_Dest, std.bm __unnamed003) => blg(_First, _Last, _Dest, (std.ex *)self);
	internal static unsafe std.et *dmb(std.fd *self) => (std.et *)self;
	internal static unsafe std.ev *dmf(std.ff *self) => (std.ev *)self;
	internal static unsafe std.ex *dmi(std.fg *self) => (std.ex *)self;
	/// <summary>
	/// Releases one 48-byte node, the element size bjq allocates for; the allocator is not read.
	/// bls and bnc free nodes the same way.
	/// </summary>
	internal static unsafe void bkt(std.es *_Al, std.eq *_Ptr)
	{
		delete(_Ptr, 48UL);
	}
	internal static unsafe std.et *bkv(std.et *_Arg) => _Arg;
	internal static unsafe std._Zero_then_variadic_args_t *bkw(std._Zero_then_variadic_args_t *_Arg) => _Arg;
	internal static unsafe std.eq **bky(std.eq **_Val) => _Val;
	/// <summary>
	/// Copies the node pointer from source into _Ptr; the first parameter is not read.
	/// </summary>
	internal static unsafe void bkz(std.es *__unnamed000, std.eq **_Ptr, std.eq **source)
	{
		*(std.eq **)_Ptr = *(std.eq **)source;
	}
	/// <summary>
	/// Returns the byte size for count 48-byte elements, or ulong.MaxValue once count passes the
	/// overflow limit. For example, a count of 10 gives 480.
	/// </summary>
	internal static ulong bla(ulong _Count)
	{
		ulong bytes = (_Count * 48UL);
		ulong _Result;
		if (_Count <= 384307168202282325UL)
		{
			_Result = bytes;
		}
		else
		{
			_Result = ulong.MaxValue;
		}
		bytes = _Result;
		return bytes;
	}
	/// <summary>
	/// Applies the same size-based routing as the array allocators, but to a byte size that has
	/// already been computed.
	/// </summary>
	internal static unsafe void *blb(ulong _Bytes)
	{
		if (_Bytes >= 4096UL)
		{
			return bmb(_Bytes);
		}
		if (_Bytes != 0UL)
		{
			return @new(_Bytes);
		}
		return null;
	}
	/// <summary>
	/// Counts 32-byte elements between two stored pointers by shifting the byte difference right by
	/// 5: 0x1000 and 0x1040 differ by 64 bytes, which gives 2. If _Last is below _First the result
	/// is negative, because the shift is arithmetic on long.
	/// </summary>
	internal static unsafe long bld(dk **_First, dk **_Last) => (*(long *)_Last - *(long *)_First) >> 5;
	/// <summary>
	/// Returns a pointer to the smaller value. On a tie _Left is chosen, because the test is &gt;=.
	/// </summary>
	internal static unsafe ulong *ble(ulong *_Left, ulong *_Right)
	{
		ulong *_Result;
		if (*(ulong *)_Right >= *(ulong *)_Left)
		{
			_Result = _Left;
		}
		else
		{
			_Result = _Right;
		}
		return _Result;
	}
	/// <summary>
	/// The 32-byte counterpart of bla: a count of 4 gives 128, and a count above 576460752303423487
	/// gives ulong.MaxValue.
	/// </summary>
	internal static ulong blf(ulong _Count)
	{
		ulong bytes = (_Count * 32UL);
		ulong _Result;
		if (_Count <= 576460752303423487UL)
		{
			_Result = bytes;
		}
		else
		{
			_Result = ulong.MaxValue;
		}
		bytes = _Result;
		return bytes;
	}
	/// <summary>
	/// The same element count as bld, computed over dp pointers.
	/// </summary>
	internal static unsafe long blh(dp **_First, dp **_Last) => (*(long *)_Last - *(long *)_First) >> 5;
	internal static unsafe void blj(std.gs *self) {}
	internal static unsafe void blm(std.gt *self) {}
	internal static unsafe std.es *blq(std.es *self) => self;
	/// <summary>
	/// Writes the new node pointer into the slot and returns the one that was there before.
	/// </summary>
	internal static unsafe std.eq *blr(std.eq **_Val, std.eq **_New_val)
	{
		std.eq *previous = *_Val;
		*_Val = *_New_val;
		return previous;
	}
	internal static unsafe void bls(std.es *_Al, std.eq *_Ptr)
	{
		delete(_Ptr, 48UL);
	}
	internal static unsafe void blt(std.es *__unnamed000, std.eq **_Ptr) {}
	internal static unsafe Stride.Blob **blu(Stride.Blob **_Arg) => _Arg;
	internal static unsafe std.gu *blv(std.gu *self, Stride.Blob **value)
	{
		*(Stride.Blob ***)self = value;
		return self;
	}
	internal static unsafe std.cl *blw(std.cl *self) => self;
	internal static unsafe std.eq **bma(std.eq **_Arg) => _Arg;
	internal static unsafe dk *bmc(dk *_Ptr) => _Ptr;
	internal static unsafe dk *bmd(dk *_Src, long __unnamed001) => _Src;
	internal static unsafe dk *bme(dk *_Arg) => _Arg;
	internal static unsafe void bmg(dk **_It, dk *_UIt) => *(dk **)_It = _UIt;
	internal static unsafe dp *bmh(dp *_Ptr) => _Ptr;
	internal static unsafe dp *bmi(dp *_Src, long __unnamed001) => _Src;
	internal static unsafe dp *bmj(dp *_Arg) => _Arg;
	internal static unsafe void bml(dp **_It, dp *_UIt) => *(dp **)_It = _UIt;
	internal static unsafe void bmm(std.es *__unnamed000, std.dh *_Ptr) {}
	internal static unsafe std.gu *bmn(std.gu *self, Stride.Blob **_This_arg)
	{
		*(Stride.Blob ***)self = _This_arg;
		return self;
	}
	internal static unsafe std.piecewise_construct_t *bmo(std.piecewise_construct_t *_Arg) => _Arg;
	internal static unsafe std.gu *bmp(std.gu *_Arg) => _Arg;
	internal static unsafe std.cl *bmq(std.cl *_Arg) => _Arg;
	/// <summary>
	/// bnh receives self viewed as es together with the node pointer stored in the first word of
	/// self.
	/// </summary>
	internal static unsafe std.eq *bmr(std.di *self, std.piecewise_construct_t *tag, std.gu *firstArgs, std.cl *secondArgs)
	{
		return bnh((std.es *)self, *(std.eq **)self, tag, firstArgs, secondArgs);
	}
	internal static unsafe std.dg *bmt(std.dg *_Arg) => _Arg;
	internal static unsafe bool *bmu(bool *_Arg) => _Arg;
	internal static unsafe std.dg *bmv(std.dg *_Arg) => _Arg;
	internal static unsafe dk *bmw(dk *_Arg) => _Arg;
	internal static unsafe dp *bmy(dp *_Arg) => _Arg;
	internal static unsafe std.bp *bna(std.bp *self)
	{
		bne((std.ep *)self);
		return self;
	}
	/// <summary>
	/// This overload has no node argument and stores null; the bir overload below does the same for
	/// ep.
	/// </summary>
	internal static unsafe std.bp *bhx(std.bp *self)
	{
		*(long *)self = 0L;
		return self;
	}
	/// <summary>
	/// Returns the address of the pointer field 16 bytes into the object whose address is stored in
	/// the first word; bns uses offset 8.
	/// </summary>
	internal static unsafe std.eq **bnb(std.er *self) => (std.eq **)(*(byte **)self + 16);
	internal static unsafe void bnc(std.di *self, std.eq *_Newnode)
	{
		delete(_Newnode, 48UL);
	}
	internal static unsafe std.ep *bir(std.ep *self)
	{
		*(long *)self = 0L;
		return self;
	}
	internal static unsafe std.gu *bng(std.gu *self, std._Exact_args_t __unnamed000, Stride.Blob **_This_arg)
	{
		*(Stride.Blob ***)self = _This_arg;
		return self;
	}
	internal static unsafe std.dh *bni(std.dh *_Arg) => _Arg;
	internal static unsafe std.dg *bnp(std.dg *self)
	{
		bne((std.ep *)self);
		return self;
	}
	internal static unsafe std.eq **bns(std.er *self) => (std.eq **)(*(byte **)self + 8);
	/// <summary>
	/// 384307168202282325 is the largest count whose 48-byte size fits in a ulong, matching the
	/// clamp in bjq and bla.
	/// </summary>
	internal static unsafe ulong bnt(std.di *self) => 384307168202282325UL;
	internal static unsafe ulong bnu(std.es *allocator) => 384307168202282325UL;
	internal static unsafe std.es *dlq(std.di *self) => (std.es *)self;
	internal static unsafe std.es *dmd(std.fe *self) => (std.es *)self;
	internal static unsafe std.cl *bnw(std.cl *self, std._Exact_args_t tag) => self;
	internal static unsafe std.gw *bnx(std.gw *self, Stride.Blob **_Arg)
	{
		*(Stride.Blob ***)self = _Arg;
		return self;
	}
	internal static unsafe std.eq *bnz(std.di *self, std.eq *_Node, std.dh *__unnamed001) => _Node;
	/// <summary>
	/// Behaves like blr, except the new value is read through a void** and cast to a node pointer.
	/// </summary>
	internal static unsafe std.eq *boa(std.eq **_Val, void **_New_val)
	{
		std.eq *previous = *(std.eq **)_Val;
		*_Val = (std.eq *)*_New_val;
		return previous;
	}
	internal static unsafe std.gu *boe(std.gu *_Arg) => _Arg;
	/// <summary>
	/// Returns the Blob** stored in the first word of the tuple.
	/// </summary>
	internal static unsafe Stride.Blob **bof(std.gu *_Tuple) => *(Stride.Blob ***)_Tuple;
	/// <summary>
	/// Tests whether value lies in the closed band from -tol to tol: 0.005 with tol 0.01 passes,
	/// while 0.02 fails. NaN never passes because every comparison with it is false, and a negative
	/// tol rejects every value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bog(double value, double tol)
	{
		int result;
		if (value <= tol && value >= -tol)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}
	/// <summary>
	/// Applies the same closed band to first minus second: 1.0 and 1.05 with tol 0.1 differ by
	/// -0.05 and pass. Two infinities of the same sign produce a NaN difference and fail.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool boh(double first, double second, double tol)
	{
		double d1 = (first - second);
		int result;
		if (d1 <= tol && d1 >= -tol)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}
	internal static unsafe Stride.da *bok(Stride.da *self)
	{
		cad((Stride.HashListBase *)self);
		return self;
	}
	internal static unsafe Stride.Item *bou(Stride.da *self, uint *iter) => (Stride.Item *)cbo((Stride.ListBase *)self, iter);
	internal static unsafe uint bov(Stride.da *self, Stride.Item *elem) => cbl((Stride.HashListBase *)self, (sbyte *)elem);
	internal static double abs(double _Xx) => Math.Abs(_Xx);
	internal static unsafe Stride.ld *boy(Stride.ld *self)
	{
		bzk((Stride.ListBase *)self);
		return self;
	}
	internal static unsafe void boz(Stride.ld *self) => chb((Stride.ListBase *)self);
	internal static unsafe Stride.Coedge *bpa(Stride.ld *self, uint *iter) => (Stride.Coedge *)cbo((Stride.ListBase *)self, iter);
	/// <summary>
	/// self is not touched; the locking state lives in Lock, and bpc calls Lock.Exit.
	/// </summary>
	internal static unsafe LockStride *bpb(LockStride *self)
	{
		Lock.Enter();
		return self;
	}
	/// <summary>
	/// Passes timeSpan straight through to Lock.Enter.
	/// </summary>
	internal static unsafe LockStride *bpb(LockStride *self, TimeSpan timeSpan)
	{
		Lock.Enter(timeSpan);
		return self;
	}
	internal static unsafe void bpc(LockStride *self) => Lock.Exit();
	internal static unsafe Stride.ne *bph(Stride.ne *self)
	{
		bzk((Stride.ListBase *)self);
		return self;
	}
	internal static unsafe void bpi(Stride.ne *self) => chb((Stride.ListBase *)self);
	/// <summary>
	/// Index access goes through chn on the ListBase view, as in bpx and bqs; bqt instead passes
	/// index and elem to chm.
	/// </summary>
	internal static unsafe Stride.Part *bpw(Stride.mz *self, uint index) => (Stride.Part *)chn((Stride.ListBase *)self, index);
	internal static unsafe Stride.Item *bpx(Stride.da *self, uint index) => (Stride.Item *)chn((Stride.ListBase *)self, index);
	/// <summary>
	/// Looks up an attribute on topo using the int read from bbx and returns chf of it, or
	/// uint.MaxValue when ccf returns null. self is not read, and bqf, bqk and bqp repeat this
	/// logic exactly.
	/// </summary>
	internal static unsafe uint bqa(iu *self, Stride.Topology *topo)
	{
		Stride.TagAttribute *tagAttribute = (Stride.TagAttribute *)ccf(topo, (uint)(*(int *)bbx));
		if (tagAttribute != null)
		{
			return chf(tagAttribute);
		}
		return uint.MaxValue;
	}
	internal static unsafe uint bqf(ir *self, Stride.Topology *topo)
	{
		Stride.TagAttribute *tagAttribute = (Stride.TagAttribute *)ccf(topo, (uint)(*(int *)bbx));
		if (tagAttribute != null)
		{
			return chf(tagAttribute);
		}
		return uint.MaxValue;
	}
	internal static unsafe uint bqk(it *self, Stride.Topology *topo)
	{
		Stride.TagAttribute *tagAttribute = (Stride.TagAttribute *)ccf(topo, (uint)(*(int *)bbx));
		if (tagAttribute != null)
		{
			return chf(tagAttribute);
		}
		return uint.MaxValue;
	}
	internal static unsafe uint bqp(nf *self, Stride.Topology *topo)
	{
		Stride.TagAttribute *tagAttribute = (Stride.TagAttribute *)ccf(topo, (uint)(*(int *)bbx));
		if (tagAttribute != null)
		{
			return chf(tagAttribute);
		}
		return uint.MaxValue;
	}
	internal static unsafe Stride.Topology *bqs(Stride.ne *self, uint index) => (Stride.Topology *)chn((Stride.ListBase *)self, index);
	internal static unsafe Stride.Topology *bqt(Stride.ne *self, uint index, Stride.Topology *elem) => (Stride.Topology *)chm((Stride.ListBase *)self, index, (sbyte *)elem);
	/// <summary>
	/// Hands elem to cbn on the ListBase view and returns its uint result; bgf does the same for
	/// RayHit.
	/// </summary>
	internal static unsafe uint bqu(Stride.ne *self, Stride.Topology *elem) => cbn((Stride.ListBase *)self, (sbyte *)elem);
}
