internal partial class Module1
{
	/// <summary>
	/// Zeroes the first 8-byte word of self before passing self and Other to trl, so trl always
	/// starts from a cleared word rather than whatever the memory held; self is returned so the
	/// call can be used like a constructor.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe boost.algorithm.detail.xa* tqv(boost.algorithm.detail.xa* self, boost.algorithm.detail.xa* Other)
	{
		*(long*)self = 0L;
		trl((boost.xc*)self, (boost.xc*)Other);
		return self;
	}

	/// <summary>
	/// Overload without a source: it only clears the first 8-byte word and leaves the rest of self
	/// untouched, so txy reports true on the result straight after this call.
	/// </summary>
	internal static unsafe boost.algorithm.detail.xa* tqv(boost.algorithm.detail.xa* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe std.vs* alav(std.tt* self)
	{
		return alof((std.vr*)self);
	}

	internal static unsafe void tqx(std.tt* self, TessFace* _First, TessFace* _Last, TessFace* _Dest, std.gg tag)
	{
		// The source range [_First, _Last) and _Dest go to acqp unchanged; the last argument is
		// whatever acny returns for self viewed as std.vr.
		acqp(_First, _Last, _Dest, acny((std.vr*)self));
	}

	internal static unsafe std.vy* alaz(std.ts* self)
	{
		return alok((std.vx*)self);
	}

	internal static unsafe void tqy(std.ts* self, int* _First, int* _Last, int* _Dest, std.gg tag)
	{
		acqq(_First, _Last, _Dest, acoe((std.vx*)self));
	}

	internal static unsafe std.vg* tra(std.vg* self, std.ve* _Pnode, std.vf* _Plist)
	{
		*(long*)self = (long)_Pnode;
		abxr((std._Iterator_base0*)self, (void*)_Plist);
		return self;
	}

	internal static unsafe int* trb(std.ud* self, std.ub* _Val)
	{
		// No copy is made: the returned pointer is _Val itself, so writes through it land in
		// _Val's memory; tsg does the same without a self argument.
		return (int*)_Val;
	}

	internal static unsafe void trc(std.km* self, SPAposition* _First, SPAposition* _Last, SPAposition* _Dest, std.nd tag)
	{
		// Same forwarding shape as tqx, but for SPAposition ranges, with acdw supplying the last
		// argument.
		acqs(_First, _Last, _Dest, acdw((std.mj*)self));
	}

	internal static unsafe std.wc* alba(std.ue* self)
	{
		return alog((std.vt*)self);
	}

	internal static unsafe void trd(std.ue* self, BODY** _First, BODY** _Last, BODY** _Dest, std.gg tag)
	{
		// Copies BODY pointer ranges through acqt with the value acnz gives for self; ubv later
		// reaches the same acqt call and returns its result.
		acqt(_First, _Last, _Dest, acnz((std.vt*)self));
	}

	/// <summary>
	/// Clears only the first 8-byte word of self and returns self.
	/// </summary>
	internal static unsafe boost.xc* tre(boost.xc* self)
	{
		*(long*)self = 0L;
		return self;
	}

	/// <summary>
	/// Two-argument form: zeroes the first word first, so trl never sees stale data in self, then
	/// lets trl take values from other.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe boost.xc* tre(boost.xc* self, boost.xc* other)
	{
		*(long*)self = 0L;
		trl(self, other);
		return self;
	}

	internal static unsafe void tri(std.ty* self, std.ty* _Right)
	{
		// Both sides are mapped through acno the same way, and acse receives self's result first
		// and _Right's second, so swapping the arguments changes the direction of the call.
		std.vc* rightBase = acno((std.vz*)_Right);
		acse((std._Container_base0*)acno((std.vz*)self), (std._Container_base0*)rightBase);
	}

	internal static unsafe std.tj* trj(std.tj* self, std.ve* _Pnode, std.vf* _Plist)
	{
		*(long*)self = (long)_Pnode;
		abxr((std._Iterator_base0*)self, (void*)_Plist);
		return self;
	}

	internal static unsafe boost.detail.function.xn* trm(boost.xc* self)
	{
		// Masking with -2 clears bit 0 of the stored word before it is used as a pointer; for
		// example a stored 0x1001 yields 0x1000. The low bit is therefore kept apart from the
		// address.
		return (boost.detail.function.xn*)(*(long*)self & -2L);
	}

	internal static unsafe sbyte* trr(boost.wt* r)
	{
		// Reads the first 8-byte word of r and hands it back as a byte pointer; tsp and ttx read
		// the same position from their arguments.
		return (sbyte*)(*(long*)r);
	}

	internal static unsafe void trt(sbyte* _First, sbyte* _Last)
	{
		std.ix tag;
		tsr(_First, _Last, tag);
	}

	internal static unsafe std.xq* tsc(std.xq* self, int* value)
	{
		// value passes once through acqj here and three more times inside ttb, four in all, before
		// the result becomes self's first word.
		ttb(self, acqj(value));
		return self;
	}

	internal static unsafe int* tsg(std.ub* _Val)
	{
		return (int*)_Val;
	}

	internal static unsafe std.vf* alaq(std.ud* self)
	{
		// aloc is applied to self viewed as std.wa, and alod is applied to that result.
		return alod(aloc((std.wa*)self));
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool tsi(std.ud* self, int* _Left, int* _Right)
	{
		// The comparison of _Left and _Right is left to acqa, which also receives alol's result
		// for self; the bool crosses the boundary as one byte because of the U1 marshalling.
		return acqa(alol((std.wa*)self), _Left, _Right);
	}

	internal static unsafe std.vi* albh(std.ud* self)
	{
		return alol((std.wa*)self);
	}

	internal static unsafe sbyte* tsp(boost.wt* range)
	{
		return (sbyte*)(*(long*)range);
	}

	internal static unsafe int tss(std.ft* value)
	{
		return 0;
	}

	internal static unsafe std.xq* ttb(std.xq* self, int* _This_arg)
	{
		// acqj is applied twice to get inner and a third time as the value is stored, so self's
		// first word holds the pointer after three steps.
		int* inner = acqj(acqj(_This_arg));
		*(long*)self = (long)acqj(inner);
		return self;
	}

	internal static unsafe std.ve* ttc(std.ud* self, std.piecewise_construct_t* piecewise, std.xq* keys, std.gu* values)
	{
		// The list pointer is read by value (its first 8-byte word) and passed to tus, along with
		// the allocator-side value from acnt and each of the piecewise, keys and values arguments,
		// each mapped through its own helper.
		std.vf* list = acns(acnr((std.wa*)self));
		return tus(acnt(acnr((std.wa*)self)), *(long*)list, abxg(piecewise), acqy(keys), abxi(values));
	}

	internal static unsafe boost.iterators.wy* ttu(boost.iterators.detail.xz* self)
	{
		// tsh runs on self before the same address is returned under the iterator type, so any
		// effect of tsh is in place before the caller uses the result.
		tsh((boost.algorithm.wx*)self);
		return (boost.iterators.wy*)self;
	}

	internal static unsafe sbyte* ttx(boost.iterator_range_detail.ya* self)
	{
		return (sbyte*)(*(long*)self);
	}

	internal static unsafe void tty(std.ty* self, std.ft* _First, std.ft* _Last)
	{
	}

	internal static unsafe std.tj* tua(std.tj* self)
	{
		tuh((std.uc*)self);
		return self;
	}

	internal static unsafe std.tj* tub(std.tj* self)
	{
		tkq((std.uc*)self);
		return self;
	}

	internal static unsafe std.tj* trj(std.tj* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe std.ve** tuc(std.vf* self)
	{
		// Dereferences self's first word and adds 16 bytes, pointing at a slot inside the
		// referenced node: a first word of 0x2000 gives 0x2010.
		return (std.ve**)(*(long*)self + 16L);
	}

	internal static unsafe std.vg* tuf(std.ud* self, std.vg* result)
	{
		std.vf* list = acns(acnr((std.wa*)self));
		std.vf* container;
		// The list's first word is read as the address of a node-pointer slot; dereferencing it
		// once more gives the node pointer that becomes result's first word.
		std.ve** head = (std.ve**)(*(long*)list);
		container = acqo(list);
		*(long*)result = *(long*)head;
		// result is attached to the container from acqo only after its node pointer is set,
		// matching the order used in tra and trj.
		abxr((std._Iterator_base0*)result, (void*)container);
		return result;
	}

	internal static unsafe boost.iterators.wy* tug(boost.iterators.detail.xz* self)
	{
		return (boost.iterators.wy*)self;
	}

	internal static unsafe boost.iterators.wy* albl(boost.iterators.detail.xz* self)
	{
		return (boost.iterators.wy*)self;
	}

	internal static unsafe std.uc* tlu(std.uc* self)
	{
		*(long*)self = 0L;
		return self;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool tup(boost.iterators.yd* lhs, boost.iterators.yd* rhs)
	{
		// This is the negation of txw, while twf, txc, txn and txu return txw unchanged; when txw
		// reports true for two iterators, tup returns false.
		return (byte)(!txw((boost.algorithm.wx*)lhs, (boost.algorithm.wx*)rhs) ? 1 : 0) != 0;
	}

	internal static unsafe std.xq* tur(std.xq* self, std._Exact_args_t tag, int* _This_arg)
	{
		// Unlike ttb, only two acqj steps happen here: one for inner and one while storing.
		int* inner = acqj(_This_arg);
		*(long*)self = (long)acqj(inner);
		return self;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool tuv(sbyte* _First, sbyte* _Last, sbyte* _Val)
	{
		std.ix tag;
		// Forwards the search range and _Val to twi together with a local std.ix tag.
		return twi(_First, _Last, _Val, tag);
	}

	internal static unsafe void tux(boost.iterators.wy* f)
	{
		tsh((boost.algorithm.wx*)f);
	}

	internal static unsafe void tva(boost.iterators.wz* self)
	{
		tsh((boost.algorithm.wx*)self);
	}

	internal static unsafe void tvf(std.ty* self, std.ft* _First, std.ft* _Last, std.ft* _Dest)
	{
		// Same acrr call as tvg and tvt; this form discards the pointer acrr returns.
		acrr(_First, _Last, _Dest, acnp((std.vz*)self));
	}

	internal static unsafe std.ft* tvg(std.ty* self, std.ft* _First, std.ft* _Last, std.ft* _Dest)
	{
		std.vd* allocator = acnp((std.vz*)self);
		return acrr(_First, _Last, _Dest, allocator);
	}

	internal static unsafe std.vg* tvi(std.vg* self)
	{
		tuh((std.uc*)self);
		return self;
	}

	internal static unsafe std.ve** tvl(std.vf* self)
	{
		// Same dereference as tuc, but with an offset of 8 bytes, so the two read neighbouring
		// slots of one node: 0x2000 gives 0x2008 here and 0x2010 there.
		return (std.ve**)(*(long*)self + 8L);
	}

	internal static unsafe ulong tvm(std.ud* self)
	{
		// Chains aloc, then aloe, then acrn, and returns acrn's 64-bit unsigned count as it is.
		return acrn(aloe(aloc((std.wa*)self)));
	}

	internal static unsafe boost.mpl.tl* tvn(boost.tn* self)
	{
		// The result comes from the static gou, not from self, so every call returns the same
		// pointer.
		return (boost.mpl.tl*)gou;
	}

	internal static unsafe boost.algorithm.wx* tvo(boost.iterators.wz* self)
	{
		return (boost.algorithm.wx*)self;
	}

	internal static unsafe boost.algorithm.wx* tvp(boost.iterators.detail.yf* self)
	{
		tsh((boost.algorithm.wx*)self);
		return (boost.algorithm.wx*)self;
	}

	internal static unsafe void tvs(std.ts* self, std.ts* _Right, std.gg tag)
	{
		tvw(self, _Right);
	}

	internal static unsafe std.vd* alap(std.ty* self)
	{
		return alob((std.vz*)self);
	}

	internal static unsafe void tvt(std.ty* self, std.ft* _First, std.ft* _Last, std.ft* _Dest, std.gg tag)
	{
		acrr(_First, _Last, _Dest, acnp((std.vz*)self));
	}

	internal static unsafe std.vh* alar(std.ud* self)
	{
		return aloe(aloc((std.wa*)self));
	}

	internal static unsafe boost.algorithm.wx* tvv(boost.iterators.detail.yf* self)
	{
		return (boost.algorithm.wx*)self;
	}

	internal static unsafe boost.algorithm.wx* albm(boost.iterators.detail.yf* self)
	{
		return (boost.algorithm.wx*)self;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool twf(boost.iterators.wy* f1, boost.iterators.wy* f2, boost.mpl.tl tag)
	{
		return txw((boost.algorithm.wx*)f1, (boost.algorithm.wx*)f2);
	}

	internal static unsafe std.yi* twg(std.yi* self, int* _Arg)
	{
		*(long*)self = (long)acqj(_Arg);
		return self;
	}

	internal static unsafe std.ve* twh(std.ud* self, std.ve* _Node, std.ub* value)
	{
		return _Node;
	}

	internal static unsafe void twk(boost.algorithm.wx* f)
	{
		tsh(f);
	}

	internal static unsafe boost.xd* twp(boost.xd* self, boost.detail.function.function_buffer* function_obj_ptr, std.th a0, std.th a1)
	{
		// The stored function object is read from function_obj_ptr's buffer as a wk, and tse
		// receives it with self and both arguments; self is returned after tse finishes.
		tse((boost.algorithm.detail.wk*)function_obj_ptr, self, a0, a1);
		return self;
	}

	internal static unsafe void twr(boost.detail.function.function_buffer* in_buffer, boost.detail.function.function_buffer* out_buffer, boost.detail.function.functor_manager_operation_type op, boost.detail.function.function_obj_tag tag)
	{
		// Both twr overloads make the same tws call, and only the type of tag picks which overload
		// is bound.
		tws(in_buffer, out_buffer, op);
	}

	internal static unsafe void twr(boost.detail.function.function_buffer* in_buffer, boost.detail.function.function_buffer* out_buffer, boost.detail.function.functor_manager_operation_type op, boost.tn tag)
	{
		tws(in_buffer, out_buffer, op);
	}

	internal static unsafe std.th* twy(std.th* self, std.ft* r)
	{
		// The source r is passed first and self second to acnf; twz, txm and txr use acnx in the
		// same order, and txl and txq match this one.
		acnf(r, self);
		return self;
	}

	internal static unsafe std.th* twz(std.th* self, std.ft* r)
	{
		acnx(r, self);
		return self;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool txc(boost.iterators.wz* self, boost.iterators.wz* x)
	{
		return txw((boost.algorithm.wx*)self, (boost.algorithm.wx*)x);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool txf(type_info* lhs, boost.typeindex.yo* rhs)
	{
		int result;
		// lhs is passed as a pointer, but only rhs's first 8-byte word is read; actj's answer is
		// folded to 1 or 0 and then to bool.
		if (!actj(lhs, *(long*)rhs))
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	internal static unsafe std.th* txl(std.th* self, std.ft* r)
	{
		acnf(r, self);
		return self;
	}

	internal static unsafe std.th* txm(std.th* self, std.ft* r)
	{
		acnx(r, self);
		return self;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool txn(boost.iterators.yp* lhs, boost.iterators.yp* rhs)
	{
		return txw((boost.algorithm.wx*)lhs, (boost.algorithm.wx*)rhs);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool txf(boost.typeindex.yo* lhs, boost.typeindex.yo* rhs)
	{
		int result;
		// This overload reads the first word of both lhs and rhs before asking actj.
		if (!actj(*(long*)lhs, *(long*)rhs))
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	internal static unsafe std.th* txq(std.th* self, std.ft* source)
	{
		acnf(source, self);
		return self;
	}

	internal static unsafe std.th* txr(std.th* self, std.ft* source)
	{
		acnx(source, self);
		return self;
	}

	internal static unsafe boost.algorithm.detail.wk* txs(boost.algorithm.detail.wk* o)
	{
		return o;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool txu(boost.algorithm.wx* f1, boost.algorithm.wx* f2, boost.mpl.tl tag)
	{
		return txw(f1, f2);
	}

	internal static unsafe int* txv(std.xq* _Tuple)
	{
		// The tuple's first word is passed by value to acsb, not its address.
		return acsb(*(long*)_Tuple);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool txy(boost.algorithm.detail.xa* self)
	{
		// True only when the first 8-byte word is zero, the state tqv's one-argument form leaves
		// behind.
		return (byte)(*(long*)self == 0L ? 1 : 0) != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool txz(boost.xd* l, boost.xd* r)
	{
		return tya(l, r);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool tyb(std.th first1, std.th last1, std.th first2, std.th last2)
	{
		std.random_access_iterator_tag secondCategory, firstCategory;
		// The category locals go to tyc in first-range, second-range order, which is the reverse
		// of their declaration.
		return tyc(first1, last1, first2, last2, firstCategory, secondCategory);
	}

	internal static unsafe void tys(std.gf* self)
	{
		// tys and tyt both view their argument as std.gf._Bxty and call acto on it.
		acto((std.gf._Bxty*)self);
	}

	internal static unsafe void tyt(std.fz* self)
	{
		acto((std.gf._Bxty*)self);
	}
}
