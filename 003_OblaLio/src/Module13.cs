internal partial class Module1
{
	internal static unsafe EDGE** uaf(std.tw* self)
	{
		// acoc's result is read as a slot, and its first word is returned as the EDGE pointer
		// array.
		return (EDGE**)(*(long*)acoc((std.we*)self));
	}

	internal static unsafe void uah(std.ue* self, BODY** _Val)
	{
		uai(self, _Val);
	}

	internal static unsafe std.ue* uak(std.ue* self, std.ue* _Right)
	{
		// Assignment goes ahead only when self differs from the object acya reports for _Right.
		// Then tla runs on self first, the allocator is taken over from _Right via acyd, and ubk
		// copies the contents, in that order.
		if ((nint)self != (nint)acya(_Right))
		{
			tla(self);
			std.wc* rightAllocator = acnz((std.vt*)_Right);
			acyd(acnz((std.vt*)self), rightAllocator);
			ubk(self, _Right);
		}
		return self;
	}

	internal static unsafe uint* uan(std.acg* self, ulong _Pos)
	{
		uint** data = (uint**)acxu((std.acl*)self);
		// Elements are 4 bytes wide, so _Pos 5 gives the data base + 20; the caller must keep _Pos
		// inside the stored elements.
		return (uint*)((long)(_Pos * 4uL) + *(long*)data);
	}

	internal static unsafe void uap(std.acg* self)
	{
		ubg(self);
	}

	internal static unsafe void uat(std.ach* self)
	{
		ubg((std.acg*)self);
	}

	internal static unsafe double** alaa(std.qa* self)
	{
		return (double**)alnr((std.qe*)self);
	}

	internal static unsafe void uay(std.ue* self, std.ue* _Right, std._Equal_allocators tag)
	{
		// Same three steps as uak in the same order, but without the identity check, so the caller
		// must not pass the same object twice.
		tla(self);
		std.wc* rightAllocator = acnz((std.vt*)_Right);
		acyd(acnz((std.vt*)self), rightAllocator);
		ubk(self, _Right);
	}

	internal static unsafe uint* ubb(std.kq* self)
	{
		return (uint*)(*(long*)self);
	}

	internal static unsafe uint** ube(std.acg* self)
	{
		return (uint**)alon((std.acl*)self);
	}

	internal static unsafe uint** albq(std.acg* self)
	{
		return (uint**)acxu((std.acl*)self);
	}

	internal static unsafe std.acj* ubf(std.acg* self)
	{
		return acxu((std.acl*)self);
	}

	internal static unsafe void ubh(std.ack* self)
	{
		ubg((std.acg*)self);
	}

	internal static unsafe std.qd* alab(std.qa* self)
	{
		return alnr((std.qe*)self);
	}

	internal static unsafe std.acj* albr(std.acg* self)
	{
		return alon((std.acl*)self);
	}

	internal static unsafe std.acm* ubn(std.acg* self)
	{
		return acxw((std.acl*)self);
	}

	internal static unsafe void ubo(std.acg* self)
	{
		abqf((std._Container_base0*)acxu((std.acl*)self));
	}

	internal static unsafe void ubp(std.acg* self, uint* _First, uint* _Last)
	{
		acye(_First, _Last, acxw((std.acl*)self));
	}

	internal static unsafe uint* ubq(std.acg* self)
	{
		// Reads the first word of acxu's result, the same pointer albq returns a reference to.
		return (uint*)(*(long*)acxu((std.acl*)self));
	}

	internal static unsafe BODY** ubt(std.ue* self, BODY** _First, BODY** _Last, BODY** _Dest)
	{
		std.wc* allocator = acnz((std.vt*)self);
		// Uses acyf, where ubv reaches acqt with the same allocator value, so the two return the
		// results of different range operations.
		return acyf(_First, _Last, _Dest, allocator);
	}

	internal static unsafe uint* ubu(uint* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe BODY** ubv(std.ue* self, BODY** _First, BODY** _Last, BODY** _Dest)
	{
		std.wc* allocator = acnz((std.vt*)self);
		return acqt(_First, _Last, _Dest, allocator);
	}

	internal static unsafe void uce(std.acs* self, std.act* _Val)
	{
		// _Val is mapped through acyy before ucf stores it, so ucf never receives the raw pointer.
		ucf(self, acyy(_Val));
	}

	internal static unsafe std.act** uci(std.acs* self)
	{
		return (std.act**)acyv((std.acv*)self);
	}

	internal static unsafe std.acu* ucj(std.acs* self)
	{
		return acyr((std.acv*)self);
	}

	internal static unsafe void uck(std.acs* self)
	{
		abqf((std._Container_base0*)acyv((std.acv*)self));
	}

	internal static unsafe void ucl(std.acs* self, std.act* _First, std.act* _Last)
	{
	}

	internal static unsafe void ucn(std.acs* self, std.act* _First, std.act* _Last)
	{
		aczc(_First, _Last, acyr((std.acv*)self));
	}

	internal static unsafe std.act** albu(std.acs* self)
	{
		return (std.act**)aloq((std.acv*)self);
	}

	internal static unsafe std.acx* uct(std.acs* self)
	{
		return acyv((std.acv*)self);
	}

	internal static unsafe std.acu* albv(std.acs* self)
	{
		return alop((std.acv*)self);
	}

	internal static unsafe void ucv(std.acs* self, std.act* _First, std.act* _Last, std.act* _Dest)
	{
		aczd(_First, _Last, _Dest, acyr((std.acv*)self));
	}

	internal static unsafe std.acx* albx(std.acs* self)
	{
		return aloq((std.acv*)self);
	}

	internal static unsafe void ucx(std.acs* self, std.act* _First, std.act* _Last, std.act* _Dest, std.gg tag)
	{
		aczd(_First, _Last, _Dest, acyr((std.acv*)self));
	}

	internal static unsafe std.act* uda(std.acs* self, std.act* _First, std.act* _Last, std.act* _Dest)
	{
		std.acu* allocator = acyr((std.acv*)self);
		return aczd(_First, _Last, _Dest, allocator);
	}

	internal static unsafe void udb([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool onOff)
	{
		// Same on/off scheme as tzm, but with one cached option (hxu); udc does the same with hxt.
		int optionValue = 0;
		int selected;
		if (!onOff)
		{
			selected = optionValue;
		}
		else
		{
			selected = 1;
		}
		optionValue = selected;
		if (hxu == null)
		{
			hxu = find_option(hh_skip_spline_solver_Name);
		}
		absq(hxu, optionValue);
	}

	internal static unsafe void udc([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool onOff)
	{
		int optionValue = 0;
		int selected;
		if (!onOff)
		{
			selected = optionValue;
		}
		else
		{
			selected = 1;
		}
		optionValue = selected;
		if (hxt == null)
		{
			hxt = find_option(hh_skip_surface_trimming_Name);
		}
		absq(hxt, optionValue);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool GetEdgesFromTrimmedCurves(System.Collections.Generic.ICollection<OblaLio.Geometry.ITrimmedCurve> trCurves, ENTITY_LIST* edgeList, OblaLio.Modeler.CopyTracker copyTracker)
	{
		// A null curve stops the walk and returns false at once; edges already appended stay in
		// edgeList. Curves whose underlying curve is an IPointCurve add no edge, and neither does
		// a curve for which CreateEdgeFromCurve returns null.
		using (System.Collections.Generic.IEnumerator<OblaLio.Geometry.ITrimmedCurve> enumerator = trCurves.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				OblaLio.Geometry.ITrimmedCurve trCurve = enumerator.Current;
				if (trCurve == null)
				{
					return false;
				}
				if (!(((OblaLio.Geometry.IHasCurve)trCurve).Curve is OblaLio.Geometry.IPointCurve))
				{
					EDGE* edge = CreateEdgeFromCurve(trCurve, copyTracker, createPcurve: true);
					if (edge != null)
					{
						abli(edgeList, (ENTITY*)edge, 1);
					}
				}
			}
		}
		// The check counts every entry in edgeList, including any present before the call, so with
		// an empty list and only point curves the result is false.
		return (byte)((abno(edgeList) > 0) ? 1 : 0) != 0;
	}

	internal static unsafe OblaLio.Modeler.BodyType udi(WIRE* wire)
	{
		COEDGE* coedge = acjk(wire);
		// Only the wire's first coedge from acjk is examined: kind 1 when both acjj and
		// abra(abmk(...)) are null, otherwise kind 2.
		if (acjj(coedge) == null && abra(abmk(coedge)) == null)
		{
			return (OblaLio.Modeler.BodyType)1;
		}
		return (OblaLio.Modeler.BodyType)2;
	}

	internal static unsafe OblaLio.Modeler.BodyType udj(SHELL* shell)
	{
		// A shell with no wire from addg is kind 3; otherwise the wire decides, as in udi.
		WIRE* wire = addg(shell);
		if (wire != null)
		{
			return udi(wire);
		}
		return (OblaLio.Modeler.BodyType)3;
	}

	internal static unsafe OblaLio.Modeler.BodyType udk(LUMP* lump)
	{
		// Same rule as udj, applied to the shell acay returns for the lump.
		WIRE* wire = addg(acay(lump));
		OblaLio.Modeler.BodyType result;
		if (wire != null)
		{
			result = udi(wire);
		}
		else
		{
			result = (OblaLio.Modeler.BodyType)3;
		}
		return result;
	}

	internal static unsafe VolumeFaces** udw(std.adm* self, ulong _Pos)
	{
		VolumeFaces*** data = (VolumeFaces***)adas((std.adt*)self);
		// Pointer-sized slots, 8 bytes each: _Pos 2 gives the data base + 16. No range check is
		// done.
		return (VolumeFaces**)((long)(_Pos * 8uL) + *(long*)data);
	}

	internal static unsafe std.adj* udz(std.adm* self, std.adj* result)
	{
		std.adr* data = adas((std.adt*)self);
		std._Container_base0* container;
		VolumeFaces*** first = (VolumeFaces***)adas((std.adt*)self);
		// The container handed to abxr comes from adaw on the same data, while result's first word
		// is the data's first pointer, so the iterator starts at the first element.
		container = (std._Container_base0*)adaw(data);
		*(long*)result = *(long*)first;
		abxr((std._Iterator_base0*)result, (void*)container);
		return result;
	}

	internal static unsafe void uea(std.adm* self, VolumeFaces** _Val)
	{
		ueb(self, _Val);
	}

	internal static unsafe void ued(std.adm* self)
	{
		uez(self);
	}

	internal static unsafe std.adi* ueg(std.qa* self, std.adi* result)
	{
		std.qd* data = acdu((std.qe*)self);
		std._Container_base0* container;
		double** first = (double**)acdu((std.qe*)self);
		// Same construction as udz, with adbb giving the container and acdu the first double
		// pointer.
		container = (std._Container_base0*)adbb(data);
		*(long*)result = *(long*)first;
		abxr((std._Iterator_base0*)result, (void*)container);
		return result;
	}

	internal static unsafe void uei(std.qa* self, double* _Val)
	{
		// uei maps _Val through adbc before uej, while alby passes _Val to uel unchanged.
		uej(self, adbc(_Val));
	}

	internal static unsafe void alby(std.qa* self, double* _Val)
	{
		uel(self, _Val);
	}

	internal static unsafe double* ueo(hy* self)
	{
		return (double*)(*(long*)self);
	}

	internal static unsafe int* ueq(kl* self)
	{
		return (int*)(*(long*)self);
	}

	internal static unsafe std.adj* uet(std.adj* self, VolumeFaces** _Parg, std._Container_base0* _Pvector)
	{
		*(long*)self = (long)_Parg;
		abxr((std._Iterator_base0*)self, (void*)_Pvector);
		return self;
	}

	internal static unsafe VolumeFaces*** uev(std.adm* self)
	{
		return (VolumeFaces***)alor((std.adt*)self);
	}

	internal static unsafe VolumeFaces*** alca(std.adm* self)
	{
		return (VolumeFaces***)adas((std.adt*)self);
	}

	internal static unsafe std.adr* uew(std.adm* self)
	{
		return adas((std.adt*)self);
	}

	internal static unsafe std.ads* uex(std.adm* self)
	{
		return adat((std.adt*)self);
	}
}
