/*
 * Collects unsafe helpers over native containers whose elements are EDGE pointers, ints, 32-bit
 * words or TrimmedCurveConnection pointers, together with a few managed geometry and face
 * routines. Most helpers cast their first argument to another native layout, call one other member
 * and either return that result or return their own first argument so calls can be chained. The
 * iterator builders follow a fixed order: they write a node or element pointer into the first 8
 * bytes of the iterator and only then pass the iterator and its owning container to abxr. uxl
 * turns a collection of trimmed curves into a new list in which line members are replaced by
 * segments lengthened by 100 times their direction, either for every line or only at the open ends
 * of connected chains.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

internal partial class Module1 {
  internal static unsafe EDGE** usc(global::std.tw* a, EDGE** _First, EDGE** _Last, EDGE** _Dest) {
    // The tx value comes from a reinterpreted as a we pointer, and adgk gets the [_First, _Last)
    // range, the destination and tx; whatever adgk returns is passed back unchanged.
    global::std.tx* tx = acod((global::std.we*)a);
    return adgk(_First, _Last, _Dest, tx);
  }
  internal static unsafe global::std.bhw* usd(global::std.bgw* a, global::std.bhw* b, int* _Keyval)  {
    // The result of uto is discarded; the caller gets b itself, so b must already be writable
    // storage for the result.
    uto(a, b, _Keyval);
    return b;
  }
  internal static unsafe int* ush(global::std.ann* _Val)  {
    // Reinterprets the pointer with no conversion, so the caller reads the stored value as an int
    // at the same address.
    return (int*)_Val;
  }
  internal static unsafe global::std.aqp* alco(global::std.ano* a) {
    return alov(alot((global::std.atg*)a));
  }
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool usk(global::std.ano* a, int* _Left, int* _Right) {
    // Returns acqa's verdict on the two keys, using the object alou gives back for a; nothing here
    // checks either pointer for null.
    return acqa(alou((global::std.atg*)a), _Left, _Right);
  }
  internal static unsafe void uso(global::std.tw* a, EDGE** _First, EDGE** _Last, EDGE** _Dest) {
    global::std.tx* tx = acod((global::std.we*)a);
    // Same steps as usp, but adgr's return value is dropped; use usp when the caller needs it.
    adgr(_First, _Last, _Dest, tx);
  }
  internal static unsafe EDGE** usp(global::std.tw* a, EDGE** _First, EDGE** _Last, EDGE** _Dest) {
    global::std.tx* tx = acod((global::std.we*)a);
    return adgr(_First, _Last, _Dest, tx);
  }
  internal static unsafe global::std.tw* usq(global::std.tw* a, global::std.tw* _Right) {
    // When a equals what adgs returns for _Right, the three steps below are skipped and a is
    // returned untouched; usw does the same steps with no such check.
    if (a != adgs(_Right)) {
      {
        // Order matters: tkb runs on a first, then adgu takes the tx of a and the tx of _Right,
        // and utf on the pair comes last.
        tkb(a);
        global::std.tx* tx = acod((global::std.we*)_Right);
        adgu(acod((global::std.we*)a), tx);
        utf(a, _Right);
      }
    }
    return a;
  }
  internal static unsafe global::std.anm* usr(global::std.anm* a)  {
    usx((global::std.ati*)a);
    return a;
  }
  internal static unsafe void uss(global::std.aqp* a, global::std.atj* _Ptr) {
  }
  internal static unsafe global::std.vi* alcq(global::std.ano* a) {
    return alou((global::std.atg*)a);
  }
  internal static unsafe void usu(global::std.tw* a, EDGE** _First, EDGE** _Last, EDGE** _Dest, global::std.gg _Al) {
    global::std.tx* tx = acod((global::std.we*)a);
    // _Al is accepted but never read; the call is the same as uso's.
    adgr(_First, _Last, _Dest, tx);
  }
  internal static unsafe void usw(global::std.tw* a, global::std.tw* _Right, global::std._Equal_allocators _Al2) {
    tkb(a);
    global::std.tx* tx = acod((global::std.we*)_Right);
    adgu(acod((global::std.we*)a), tx);
    utf(a, _Right);
  }
  internal static unsafe global::std.atj** uta(global::std.aqp* a)  {
    // Reads a pointer from the first 8 bytes of a and returns that address plus 16 bytes; utb uses
    // offset 0 and utc uses offset 8 from the same stored pointer.
    return (global::std.atj**)(*(long*)a + 16L);
  }
  internal static unsafe global::std.atj** utb(global::std.aqp* a)  {
    return (global::std.atj**)(*(long*)a);
  }
  internal static unsafe global::std.atj** utc(global::std.aqp* a)  {
    return (global::std.atj**)(*(long*)a + 8L);
  }
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool utr(global::std.bgs* a, global::std.bgs* _Right) {
    // Two objects count as equal when their first 8 bytes match; nothing else in them is compared.
    return *(long*)a == *(long*)_Right;
  }
  internal static unsafe global::std.vi* utt(global::std.bha* a) {
    return adgy((global::std.bhr*)a);
  }
  internal static unsafe global::std.bhi* utv(global::std.bha* a, global::std.bhi* b, int* _Keyval)  {
    // The owner handed to abxr is worked out before uup runs, and abxr is called only after b's
    // first field holds the result of uup.
    global::std.bhh* bhh = adho(aloy(alox((global::std.bhr*)a)));
    *(long*)b = (long)uup(a, _Keyval);
    abxr((global::std._Iterator_base0*)b, bhh);
    return b;
  }
  internal static unsafe global::std.bhi* utw(global::std.bha* a, global::std.bhi* b) {
    global::std.bhh* bhh = aloy(alox((global::std.bhr*)a));
    global::std.bhh* bhh2 = adho(bhh);
    *(long*)b = *(long*)bhh;
    abxr((global::std._Iterator_base0*)b, bhh2);
    return b;
  }
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool utx(global::std.bgr* a, global::std.bgr* _Right) {
    return *(long*)a == *(long*)_Right;
  }
  internal static unsafe global::std.vi* utz(global::std.bhd* a) {
    return adgz((global::std.bht*)a);
  }
  internal static unsafe global::std.bhm* uub(global::std.bhd* a, global::std.bhm* b, int* _Keyval)  {
    // Same sequence as utv, but through the bhd and bht layouts and with uuq supplying the stored
    // value.
    global::std.bhl* bhl = adhp(adfq(adfp((global::std.bht*)a)));
    *(long*)b = (long)uuq(a, _Keyval);
    abxr((global::std._Iterator_base0*)b, bhl);
    return b;
  }
  internal static unsafe global::std.bhm* uuc(global::std.bhd* a, global::std.bhm* b) {
    global::std.bhl* bhl = adfq(adfp((global::std.bht*)a));
    global::std.bhl* bhl2 = adhp(bhl);
    *(long*)b = *(long*)bhl;
    abxr((global::std._Iterator_base0*)b, bhl2);
    return b;
  }
  internal static unsafe global::std.bhi* uud(global::std.bhi* a, global::std.bhg* _Pnode, global::std.bhh* _Plist)  {
    *(global::std.bhg**)a = _Pnode;
    abxr((global::std._Iterator_base0*)a, _Plist);
    return a;
  }
  internal static unsafe int* uue(global::std.bha* a, global::std.bgz* _Val)  {
    // _Val is reinterpreted as an int pointer, and a is not used.
    return (int*)_Val;
  }
  internal static unsafe global::std.bhm* uuf(global::std.bhm* a, global::std.bhk* _Pnode, global::std.bhl* _Plist)  {
    *(global::std.bhk**)a = _Pnode;
    abxr((global::std._Iterator_base0*)a, _Plist);
    return a;
  }
  internal static unsafe int* uug(global::std.bhd* a, global::std.bgv* _Val)  {
    return (int*)_Val;
  }
  internal static unsafe global::std.bgs* uuh(global::std.bgs* a, global::std.bhg* _Pnode, global::std.bhh* _Plist)  {
    *(global::std.bhg**)a = _Pnode;
    abxr((global::std._Iterator_base0*)a, _Plist);
    return a;
  }
  internal static unsafe global::std.bgr* uui(global::std.bgr* a, global::std.bhk* _Pnode, global::std.bhl* _Plist)  {
    *(global::std.bhk**)a = _Pnode;
    abxr((global::std._Iterator_base0*)a, _Plist);
    return a;
  }
  internal static unsafe global::std.akb* uuj(global::std.akb* a, int* b) {
    // adhc is applied to b before uuv, which applies adhc twice more before storing the result in
    // a.
    uuv(a, adhc(b));
    return a;
  }
  internal static unsafe int* uur(global::std.bgz* _Val)  {
    return (int*)_Val;
  }
  internal static unsafe int* uus(global::std.bgv* _Val)  {
    return (int*)_Val;
  }
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool uut(global::std.bha* a, int* _Left, int* _Right) {
    // Returns acqa's verdict on the two keys, using the object alpd returns for a.
    return acqa(alpd((global::std.bhr*)a), _Left, _Right);
  }
  internal static unsafe global::std.bhl* alct(global::std.bhd* a) {
    return alpb(alpa((global::std.bht*)a));
  }
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool uuu(global::std.bhd* a, int* _Left, int* _Right) {
    return acqa(alpe((global::std.bht*)a), _Left, _Right);
  }
  internal static unsafe global::std.vi* alcw(global::std.bha* a) {
    return alpd((global::std.bhr*)a);
  }
  internal static unsafe global::std.vi* alcx(global::std.bhd* a) {
    return alpe((global::std.bht*)a);
  }
  internal static unsafe global::std.akb* uuv(global::std.akb* a, int* _This_arg) {
    int* arg = adhc(_This_arg);
    *(int**)a = adhc(arg);
    return a;
  }
  internal static unsafe global::std.atj* uuw(global::std.ano* a, global::std.piecewise_construct_t* b, global::std.akb* c, global::std.gu* d) {
    global::std.aqp* data = adfk(adfi((global::std.atg*)a));
    // Passes the pointer held in the first 8 bytes of data to uvz, along with the three forwarded
    // arguments, and returns the node pointer uvz gives back.
    return uvz(adfl(adfi((global::std.atg*)a)), *(global::std.atj**)data, abxg(b), adhq(c), abxi(d));
  }
  internal static unsafe global::std.bhk* uuy(global::std.bhd* a, global::std.piecewise_construct_t* b, global::std.akb* c, global::std.gu* d) {
    global::std.bhl* bhl = adfq(adfp((global::std.bht*)a));
    // Same pattern as uuw, with uwc receiving the pointer stored at the start of bhl.
    return uwc(adfr(adfp((global::std.bht*)a)), *(global::std.bhk**)bhl, abxg(b), adhq(c), abxi(d));
  }
  internal static unsafe global::std.bhg* uva(global::std.bha* a, global::std.piecewise_construct_t* b, global::std.akb* c, global::std.gu* d) {
    global::std.bhh* bhh = aloy(alox((global::std.bhr*)a));
    // Same pattern again, with uwf and the pointer stored at the start of bhh.
    return uwf(adfo(alox((global::std.bhr*)a)), *(global::std.bhg**)bhh, abxg(b), adhq(c), abxi(d));
  }
  internal static unsafe global::std.anm* uvd(global::std.anm* a)  {
    uvt((global::std.ati*)a);
    return a;
  }
  internal static unsafe global::std.anm* uri(global::std.anm* a)  {
    *(long*)a = 0L;
    return a;
  }
  internal static unsafe global::std.aqo* uvg(global::std.ano* a, global::std.aqo* b) {
    global::std.aqp* data = adfk(adfi((global::std.atg*)a));
    global::std.aqp* owner;
    global::std.atj** head = (global::std.atj**)(*(long*)data);
    owner = adfv(data);
    *(long*)b = *(long*)head;
    abxr((global::std._Iterator_base0*)b, owner);
    return b;
  }
  internal static unsafe global::std.bgs* uvh(global::std.bgs* a)  {
    // uvh runs uvu on a while uvi runs upk; both return a so the call can be chained.
    uvu((global::std.bgy*)a);
    return a;
  }
  internal static unsafe global::std.bgs* uvi(global::std.bgs* a)  {
    upk((global::std.bgy*)a);
    return a;
  }
  internal static unsafe global::std.bgs* uuh(global::std.bgs* a)  {
    *(long*)a = 0L;
    return a;
  }
  internal static unsafe global::std.bhg** uvj(global::std.bhh* a)  {
    // Address 16 bytes past the pointer stored in a; uwn is the 8-byte variant for the same
    // layout.
    return (global::std.bhg**)(*(long*)a + 16L);
  }
  internal static unsafe global::std.bhi* uvm(global::std.bha* a, global::std.bhi* b) {
    global::std.bhh* bhh = aloy(alox((global::std.bhr*)a));
    global::std.bhh* bhh2;
    global::std.bhg** head = (global::std.bhg**)(*(long*)bhh);
    bhh2 = adho(bhh);
    *(long*)b = *(long*)head;
    abxr((global::std._Iterator_base0*)b, bhh2);
    return b;
  }
  internal static unsafe global::std.bgr* uvn(global::std.bgr* a)  {
    uvv((global::std.bhc*)a);
    return a;
  }
  internal static unsafe global::std.bgr* uvo(global::std.bgr* a)  {
    uqv((global::std.bhc*)a);
    return a;
  }
  internal static unsafe global::std.bgr* uui(global::std.bgr* a)  {
    *(long*)a = 0L;
    return a;
  }
  internal static unsafe global::std.bhk** uvp(global::std.bhl* a)  {
    return (global::std.bhk**)(*(long*)a + 16L);
  }
  internal static unsafe global::std.bhm* uvs(global::std.bhd* a, global::std.bhm* b) {
    global::std.bhl* bhl = adfq(adfp((global::std.bht*)a));
    global::std.bhl* bhl2;
    global::std.bhk** head = (global::std.bhk**)(*(long*)bhl);
    bhl2 = adhp(bhl);
    *(long*)b = *(long*)head;
    abxr((global::std._Iterator_base0*)b, bhl2);
    return b;
  }
  internal static unsafe global::std.ati* urs(global::std.ati* a)  {
    *(long*)a = 0L;
    return a;
  }
  internal static unsafe global::std.bgy* uqm(global::std.bgy* a)  {
    *(long*)a = 0L;
    return a;
  }
  internal static unsafe global::std.bhc* urn(global::std.bhc* a)  {
    *(long*)a = 0L;
    return a;
  }
  internal static unsafe global::std.akb* uvy(global::std.akb* a, global::std._Exact_args_t _Unnamed, int* _This_arg) {
    int* arg = adhc(_This_arg);
    *(int**)a = adhc(arg);
    return a;
  }
  internal static unsafe global::std.aqo* uwi(global::std.aqo* a)  {
    uvt((global::std.ati*)a);
    return a;
  }
  internal static unsafe ulong uwj(global::std.ano* a) {
    // adii's result is a count of type ulong derived from the aqq object that alow returns.
    return adii(alow(alot((global::std.atg*)a)));
  }
  internal static unsafe global::std.bhi* uwk(global::std.bhi* a)  {
    uvu((global::std.bgy*)a);
    return a;
  }
  internal static unsafe global::std.bhg** uwn(global::std.bhh* a)  {
    return (global::std.bhg**)(*(long*)a + 8L);
  }
  internal static unsafe ulong uwo(global::std.bha* a) {
    return adij(aloz(adfm((global::std.bhr*)a)));
  }
  internal static unsafe global::std.bhm* uwp(global::std.bhm* a)  {
    uvv((global::std.bhc*)a);
    return a;
  }
  internal static unsafe global::std.bhk** uws(global::std.bhl* a)  {
    return (global::std.bhk**)(*(long*)a + 8L);
  }
  internal static unsafe ulong uwt(global::std.bhd* a) {
    return adik(alpc(alpa((global::std.bht*)a)));
  }
  internal static unsafe global::std.aqq* alcp(global::std.ano* a) {
    return alow(alot((global::std.atg*)a));
  }
  internal static unsafe global::std.bhj* alcs(global::std.bha* a) {
    return aloz(adfm((global::std.bhr*)a));
  }
  internal static unsafe global::std.bhn* alcu(global::std.bhd* a) {
    return alpc(alpa((global::std.bht*)a));
  }
  internal static unsafe global::std.akn* uwu(global::std.akn* a, int* _Arg) {
    *(int**)a = adhc(_Arg);
    return a;
  }
  internal static unsafe global::std.atj* uwv(global::std.ano* a, global::std.atj* _Node, global::std.ann* _Unnamed) {
    // Returns _Node unchanged and ignores the other two arguments; uww and uwx behave the same
    // way.
    return _Node;
  }
  internal static unsafe global::std.bhk* uww(global::std.bhd* a, global::std.bhk* _Node, global::std.bgv* _Unnamed) {
    return _Node;
  }
  internal static unsafe global::std.bhg* uwx(global::std.bha* a, global::std.bhg* _Node, global::std.bgz* _Unnamed) {
    return _Node;
  }
  internal static unsafe int* uxe(global::std.akb* _Tuple)  {
    // Reads the pointer stored in the first 8 bytes of _Tuple and returns it after one pass
    // through adhc.
    return adhc(*(int**)_Tuple);
  }
  internal static ICollection<global::OblaLio.Geometry.ITrimmedCurve> uxl(ICollection<global::OblaLio.Geometry.ITrimmedCurve> trimmedCurves, global::OblaLio.Modeler.ImprintOptionsStruct imprintOptions) {
    // Works on a copy, so the caller's collection is never changed, even when no extension is
    // asked for.
    IList<global::OblaLio.Geometry.ITrimmedCurve> list = new List<global::OblaLio.Geometry.ITrimmedCurve>(trimmedCurves);
    if (imprintOptions.HowToExtendSegment == global::OblaLio.Modeler.ImprintOptionsStruct.ExtensionType.None) {
      return list;
    }
    if (imprintOptions.ExtendEndSegmentsOnly) {
      IList<IList<global::OblaLio.Geometry.ITrimmedCurve>> chains = null;
      IList<global::OblaLio.Collections.Pair<global::OblaLio.Geometry.Point3D, global::OblaLio.Geometry.Point3D>> chainEnds = null;
      // The boolean result is ignored; the loops below read chains and chainEnds as if both were
      // filled, with chainEnds[i] holding the two free ends of chains[i].
      global::OblaLio.Modeler.EdgeHelper.TryAssortByChains(trimmedCurves, out chains, out chainEnds);
      // The copy is emptied so the result is rebuilt chain by chain, in chain order rather than
      // the input order.
      list.Clear();
      for (int i = 0; i < chains.Count; i++) {
        // Open chains with more than one member get only their two end members lengthened; a
        // closed chain (ends equal) or a one-member chain falls through to the branch below, where
        // every line member is lengthened.
        if (chainEnds[i].First != chainEnds[i].Second && chains[i].Count != 1) {
          global::OblaLio.Geometry.ITrimmedCurve firstMember = CollectionHelper.GetFirstMember(chains[i]);
          global::OblaLio.Geometry.ILine line = ((global::OblaLio.Geometry.IHasCurve)firstMember).Curve as global::OblaLio.Geometry.ILine;
          if (line != null) {
            // Only the side of the first member that touches the chain's free end is moved, by 100
            // times the line direction. Example with direction (1,0,0): start (0,0,0), end (5,0,0)
            // becomes (-100,0,0) to (5,0,0).
            if (firstMember.StartPoint == chainEnds[i].First) {
              global::OblaLio.Geometry.Point3D endPoint = firstMember.EndPoint;

              global::OblaLio.Geometry.Point3D startPoint = firstMember.StartPoint - 100.0 * line.Direction;
              list.Add(new global::OblaLio.Geometry.LineSegment(startPoint, endPoint));
            }
            else {
              global::OblaLio.Geometry.Point3D startPoint2 = firstMember.StartPoint;

              global::OblaLio.Geometry.Point3D endPoint2 = firstMember.EndPoint + 100.0 * line.Direction;
              // Here the free end is the member's end point, so the segment runs from the extended
              // end back to the original start, which flips the member's orientation.
              list.Add(new global::OblaLio.Geometry.LineSegment(endPoint2, startPoint2));
            }
          }
          else
            list.Add(firstMember);
          // Interior members, indices 1 through Count - 2, are copied unchanged; for a two-member
          // chain this loop does nothing.
          for (int j = 1; j < chains[i].Count - 1; j++)
            list.Add(chains[i][j]);
          if (chains[i].Count >= 2) {
            global::OblaLio.Geometry.ITrimmedCurve lastMember = CollectionHelper.GetLastMember(chains[i]);
            global::OblaLio.Geometry.ILine line2 = ((global::OblaLio.Geometry.IHasCurve)lastMember).Curve as global::OblaLio.Geometry.ILine;
            if (line2 != null) {
              // Mirrors the first-member logic: when the last member starts at the chain's second
              // free end, the start is pushed back by 100 times the direction and the segment is
              // built from the end point to that new point.
              if (lastMember.StartPoint == chainEnds[i].Second) {
                global::OblaLio.Geometry.Point3D startPoint3 = lastMember.StartPoint - 100.0 * line2.Direction;

                global::OblaLio.Geometry.Point3D endPoint3 = lastMember.EndPoint;
                list.Add(new global::OblaLio.Geometry.LineSegment(endPoint3, startPoint3));
              }
              else {
                global::OblaLio.Geometry.Point3D endPoint4 = lastMember.EndPoint + 100.0 * line2.Direction;

                global::OblaLio.Geometry.Point3D startPoint4 = lastMember.StartPoint;
                list.Add(new global::OblaLio.Geometry.LineSegment(startPoint4, endPoint4));
              }
            }
            else
              list.Add(lastMember);
          }
        }
        else {
          foreach (global::OblaLio.Geometry.ITrimmedCurve current in chains[i]) {
            global::OblaLio.Geometry.ILine line3 = ((global::OblaLio.Geometry.IHasCurve)current).Curve as global::OblaLio.Geometry.ILine;
            if (line3 != null) {
              // The replacement is built around the line's Origin, not the member's own points:
              // Origin (0,0,0) with direction (0,1,0) yields (0,-100,0) to (0,100,0) regardless of
              // the original trim.
              global::OblaLio.Geometry.Point3D endPoint5 = ((global::OblaLio.Geometry.IHasOrigin)line3).Origin + 100.0 * line3.Direction;

              global::OblaLio.Geometry.Point3D startPoint5 = ((global::OblaLio.Geometry.IHasOrigin)line3).Origin - 100.0 * line3.Direction;
              list.Add(new global::OblaLio.Geometry.LineSegment(startPoint5, endPoint5));
            }
            else
              list.Add(current);
          }
        }
      }
      return list;
    }
    // Without the end-only option, every line member is replaced in place by the same
    // Origin-centred segment, so list order and length are preserved and non-line members stay as
    // they are.
    for (int k = 0; k < list.Count; k++) {
      global::OblaLio.Geometry.ILine line4 = ((global::OblaLio.Geometry.IHasCurve)list[k]).Curve as global::OblaLio.Geometry.ILine;
      if (line4 != null) {
        global::OblaLio.Geometry.Point3D endPoint6 = ((global::OblaLio.Geometry.IHasOrigin)line4).Origin + 100.0 * line4.Direction;

        global::OblaLio.Geometry.Point3D startPoint6 = ((global::OblaLio.Geometry.IHasOrigin)line4).Origin - 100.0 * line4.Direction;
        list[k] = new global::OblaLio.Geometry.LineSegment(startPoint6, endPoint6);
      }
    }
    return list;
  }
  internal static unsafe IList<global::OblaLio.Geometry.Point3D> facetEdge(EDGE* edge) {
    // Callers of this overload all get the fixed arguments 0.1 and 15.0, so changing them here
    // changes every such caller.
    return facetEdge(edge, 0.1, 15.0);
  }
  internal static unsafe void uxr(global::std.biq* a)  {
    uye((global::std.bis*)a);
  }
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool uxv(Edge edge, int faceCount, ENTITY_LIST* acisFaces, FACE** faceList, SURFACE** surfaceList, int* orientationList, int* nFaces, AcisOptions* ao) {
    *nFaces = 0;
    // uxu runs only after uxt succeeds, because || stops at the first failing check; the method
    // returns true only when both succeed.
    if (!uxt(edge, acisFaces) || !uxu(edge, faceCount, faceList, surfaceList, orientationList, nFaces, ao)) {
      return false;
    }
    return true;
  }
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool uxx(global::std.bir* a, global::std.bir* _Right) {
    // Inverse of uyj: two objects differ when their first 8 bytes differ.
    return *(long*)a != *(long*)_Right;
  }
  internal static unsafe global::std.bir* uxy(global::std.bir* a)  {
    uyh((global::std.bit*)a);
    return a;
  }
  internal static unsafe TrimmedCurveConnection** uxz(global::std.bir* a)  {
    // Address 32 bytes past the pointer stored in a, returned as a pointer to a
    // TrimmedCurveConnection pointer.
    return (TrimmedCurveConnection**)(*(long*)a + 32L);
  }
  internal static unsafe global::std.bir* uya(global::std.bir* a)  {
    *(long*)a = 0L;
    return a;
  }
  internal static unsafe global::std.bir* uyc(global::std.bis* a, global::std.bir* b) {
    global::std.biv* data = adkz(adkx((global::std.bix*)a));
    global::std.biv* owner = adld(data);
    *(long*)b = *(long*)data;
    abxr((global::std._Iterator_base0*)b, owner);
    return b;
  }
  internal static unsafe global::std.bir* uyd(global::std.bis* a, global::std.bir* b) {
    global::std.biv* data = adkz(adkx((global::std.bix*)a));
    global::std.biv* owner;
    global::std.biu** head = (global::std.biu**)(*(long*)data);
    owner = adld(data);
    *(long*)b = *(long*)head;
    abxr((global::std._Iterator_base0*)b, owner);
    return b;
  }
  internal static unsafe global::std.ts* tiu(global::std.ts* a, ulong _Count, int* _Val, global::std.vy* _Al) {
    global::std._One_then_variadic_args_t tag = default(global::std._One_then_variadic_args_t);
    // The container is first set up from _Al with a default tag, and only then does uzm fill it
    // with _Count copies of *_Val.
    adle((global::std.vx*)a, tag, _Al);
    uzm(a, _Count, _Val);
    return a;
  }
  internal static unsafe global::std.bit* uyi(global::std.bit* a)  {
    *(long*)a = 0L;
    return a;
  }
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool uyj(global::std.bir* a, global::std.bir* _Right) {
    return *(long*)a == *(long*)_Right;
  }
  internal static unsafe global::std.bir* uya(global::std.bir* a, global::std.biu* _Pnode, global::std.biv* _Plist)  {
    *(global::std.biu**)a = _Pnode;
    abxr((global::std._Iterator_base0*)a, _Plist);
    return a;
  }
  internal static unsafe global::std.biu** uyk(global::std.biv* a)  {
    return (global::std.biu**)(*(long*)a);
  }
  internal static unsafe global::std.biv* uyl(global::std.bis* a) {
    return adkz(adkx((global::std.bix*)a));
  }
  internal static unsafe global::std.biw* uym(global::std.bis* a) {
    return adla(adkx((global::std.bix*)a));
  }
  internal static unsafe TrimmedCurveConnection* uyn(global::std.bis* a) {
    return adky((global::std.bix*)a);
  }
  internal static unsafe global::std.bir* uyp(global::std.bis* a, global::std.bir* b, TrimmedCurveConnection** _Keyval) {
    global::std.biv* owner = adld(adkz(adkx((global::std.bix*)a)));
    *(long*)b = (long)uzn(a, _Keyval);
    abxr((global::std._Iterator_base0*)b, owner);
    return b;
  }
  internal static unsafe global::std.bit* uyi(global::std.bit* a, global::std.biu* _Pnode, global::std.biv* _Plist)  {
    *(global::std.biu**)a = _Pnode;
    abxr((global::std._Iterator_base0*)a, _Plist);
    return a;
  }
  internal static unsafe TrimmedCurveConnection** uyu(global::std.bis* a, TrimmedCurveConnection** _Val)  {
    return _Val;
  }
  internal static unsafe global::std.bih* uyx(global::std.acg* a, global::std.bih* b) {
    global::std.acj* data = acxu((global::std.acl*)a);
    global::std._Container_base0* owner;
    // first and data are the same acxu result read under two types; b gets the uint pointer stored
    // at its start.
    uint** first = (uint**)acxu((global::std.acl*)a);
    owner = (global::std._Container_base0*)adlh(data);
    *(uint**)b = *first;
    abxr((global::std._Iterator_base0*)b, owner);
    return b;
  }
  internal static unsafe global::std.acg* uaq(global::std.acg* a, ulong _Count, uint* _Val, global::std.acm* _Al) {
    global::std._One_then_variadic_args_t tag = default(global::std._One_then_variadic_args_t);
    adlj((global::std.acl*)a, tag, _Al);
    // Same two steps as tiu, for the 32-bit word container: set up with adlj, then fill with uzp.
    uzp(a, _Count, _Val);
    return a;
  }

  internal static ulong uyz(ulong _Count)  {
    // Rounds a bit count up to whole 32-bit words: 33 bits gives (33 + 31) >> 5 = 2 words, and 0
    // bits gives 0.
    return _Count + 31 >> 5;
  }

  internal static unsafe ulong uzb(global::std.ach* a) {
    ulong words = uzg((global::std.acg*)a);
    // Caps the result so the multiplication cannot overflow a signed 64-bit value:
    // 288230376151711743 * 32 = 9223372036854775776, which still fits, while any larger word count
    // returns long.MaxValue.
    if (words > 288230376151711743uL) {
      return 9223372036854775807uL;
    }
    return words * 32uL;
  }
  internal static unsafe TrimmedCurveConnection** uzc(TrimmedCurveConnection** _Val)  {
    return _Val;
  }
  internal static unsafe global::std.bih* uzd(global::std.bih* a, long _Off)  {
    *(long*)a = *(long*)a + _Off * 4L;
    return a;
  }
  internal static unsafe global::std.bih* uze(global::std.bih* a, uint* _Parg, global::std._Container_base0* _Pvector)  {
    *(uint**)a = _Parg;
    abxr((global::std._Iterator_base0*)a, _Pvector);
    return a;
  }
  internal static unsafe void uzf(global::std.acg* a, uint* _First, uint* _Last) {
  }
  internal static unsafe global::std.bii* uzh(global::std.bii* a, long _Off)  {
    *(long*)a = *(long*)a + _Off * 4L;
    return a;
  }
  internal static unsafe global::std.bii* uzi(global::std.bii* a, uint* _Parg, global::std._Container_base0* _Pvector)  {
    *(uint**)a = _Parg;
    abxr((global::std._Iterator_base0*)a, _Pvector);
    return a;
  }
  internal static unsafe global::std.acm* albs(global::std.acg* a) {
    return aloo((global::std.acl*)a);
  }
  internal static unsafe void uzj(global::std.bii* a, long _Off) {
  }
  internal static unsafe global::std.bja* uzk(global::std.bis* a, global::std.bja* b, TrimmedCurveConnection** _Val) {
    global::std._Not_a_node_tag tag = default(global::std._Not_a_node_tag);
    // Passes false and a default tag through to uzx, and returns b, which uzx is given to fill.
    uzx(a, b, false, _Val, tag);
    return b;
  }
  internal static unsafe global::std.biv* alcy(global::std.bis* a) {
    return alph(alpf((global::std.bix*)a));
  }
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool uzq(global::std.bis* a, TrimmedCurveConnection** _Left, TrimmedCurveConnection** _Right) {
    // Dereferences both arguments, so neither _Left nor _Right may be null; the values compared
    // are the stored TrimmedCurveConnection pointers.
    return uxp(alpg((global::std.bix*)a), *_Left, *_Right);
  }
  internal static unsafe void uzr(global::std.ts* a, ulong _Newcapacity) {
    // When the requested capacity exceeds what tqe reports, tqa is called first; if tqa returns,
    // uzu still runs with the same capacity.
    if (_Newcapacity > tqe(a)) {
      tqa();
    }
    uzu(a, _Newcapacity);
  }
  internal static unsafe int* tod(global::std.ts* a, int* _Dest, ulong _Count, int* _Val) {
    global::std.vy* al = acoe((global::std.vx*)a);
    // The al value is taken from a's vx layout before adlq receives _Dest, _Count and _Val; adlq's
    // result is returned unchanged.
    return adlq(_Dest, _Count, _Val, al);
  }
  internal static unsafe void uzs(global::std.acg* a, ulong _Newcapacity) {
    // Same guard as uzr, with uzg as the limit and uzv called when it is exceeded.
    if (_Newcapacity > uzg(a)) {
      uzv();
    }
    uzw(a, _Newcapacity);
  }
  internal static unsafe uint* uzt(global::std.acg* a, uint* _Dest, ulong _Count, uint* _Val) {
    global::std.acm* al = acxw((global::std.acl*)a);
    return adlr(_Dest, _Count, _Val, al);
  }
  internal static unsafe TrimmedCurveConnection* alda(global::std.bis* a) {
    return alpg((global::std.bix*)a);
  }
  internal static unsafe global::std.bir* vaa(global::std.bir* a)  {
    vad((global::std.bit*)a);
    return a;
  }
  internal static unsafe void vac(global::std.bis* a, global::std._Not_a_node_tag _Unnamed_0) {
  }
  internal static unsafe global::std.biu** vaj(global::std.biv* a)  {
    // Offsets 16 and 8 (vak) from the pointer stored in a, for the biv layout.
    return (global::std.biu**)(*(long*)a + 16L);
  }
  internal static unsafe global::std.biu** vak(global::std.biv* a)  {
    return (global::std.biu**)(*(long*)a + 8L);
  }
  internal static unsafe ulong vam(global::std.bis* a) {
    return adlx(alpi(alpf((global::std.bix*)a)));
  }
  internal static unsafe global::std.biw* alcz(global::std.bis* a) {
    return alpi(alpf((global::std.bix*)a));
  }
  internal static unsafe global::std.biu* van(global::std.bis* a, global::std._Not_a_node_tag _Unnamed_0, TrimmedCurveConnection** _Val) {
    // The tag is ignored; _Val goes through adlt here and again inside vao.
    return vao(a, adlt(_Val));
  }
  internal static unsafe global::std.biu* vao(global::std.bis* a, TrimmedCurveConnection** _Val) {
    global::std.biv* data = adkz(adkx((global::std.bix*)a));
    // vap receives the pointer stored at the start of data and returns the new node pointer.
    return vap(adla(adkx((global::std.bix*)a)), *(global::std.biu**)data, adlt(_Val));
  }
  internal static unsafe void vaw(WatchBlendAttributes* A, ENTITY* ent) {
    // Hands one entity to abmx together with the m_EdgePairsConnections member of A; the list
    // overload below does this for each entity.
    abmx(A->m_EdgePairsConnections, ent);
  }
  internal static unsafe void vaw(WatchBlendAttributes* A, ENTITY_LIST* entities) {
    // abnl is called on the list before the first abnk, and the loop ends at the first null that
    // abnk returns, so a null entry stops the walk early.
    abnl((ENTITY_LIST*)entities);
    ENTITY* ptr = abnk((ENTITY_LIST*)entities);
    if (ptr != null) {
      do {
        abmx(A->m_EdgePairsConnections, ptr);
        ptr = abnk(entities);
      }
      while (ptr != null);
    }
  }
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool vbb(int reverseSide, ENTITY_LIST* facesUsed, ENTITY_LIST* facesSide) {
    // abnl is applied to both lists before the index loop starts.
    abnl((ENTITY_LIST*)facesUsed);
    abnl((ENTITY_LIST*)facesSide);
    // Walks facesUsed by index until abnm returns null; facesSide must have an entry at every
    // index facesUsed has, because its entry is dereferenced without a null check.
    for (int i = 0; abnm(facesUsed, i) != null; i++) {
      FACE* ptr = (FACE*)abnm(facesUsed, i);
      // The entry from facesSide is read as an int at the returned address and compared with
      // reverseSide.
      int num = *(int*)abnm(facesSide, i);
      // admt and adcv run on every face, and reverse_face is applied only to faces whose side
      // value equals reverseSide.
      admt(ptr, 0, 1);
      adcv(ptr, 0, 1);
      if (num == reverseSide) {
        reverse_face(ptr);
      }
    }
    // Returns true on every path, so the result carries no failure information.
    return true;
  }
  internal static unsafe void* vbe(global::std.bjf* a, uint flags) {
    // admu always runs; bit 0 of flags then decides whether a is also released with delete and a
    // size of 16 bytes.
    admu(a);
    if ((flags & 1) != 0) {
      delete(a, 16uL);
    }
    // a is returned even after it has been deleted, so the caller must not use the result when bit
    // 0 of flags was set.
    return a;
  }
  internal static void vbf(Exception e, IBody body) {
  }
}
