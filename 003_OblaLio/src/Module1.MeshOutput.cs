/*
 * Connects managed modeling code with native modeler structures used while producing mesh output.
 * Small helpers work on raw native memory for iterators, list nodes, hash tables, vectors and face
 * arrays: they read or write the first 8 bytes directly and pass the rest to native routines.
 * GCHandle accessors keep managed dictionaries and facet objects in native 8-byte slots; each slot
 * needs a handle allocated by SetDataAsNull, then reads and writes, then a final free. Faceter
 * callbacks answer mesh-manager queries with fixed values, and the R21 faceter helpers save and
 * restore one shared static flag. Managed routines embed text face loops, build crease wire bodies
 * and assign normals to face fragments lying inside wedges around a crease intersection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using std;
using OblaLio.AcisFoundation;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using AcisBodyWrapper = OblaLio.Modeler.Acis.Body;

internal partial class Module1
{
    /// <summary>
    /// The node address goes into the iterator's first 8 bytes before abxr is called with the list,
    /// so the iterator holds its node before it is tied to its owner.
    /// </summary>
    internal static unsafe std.bki* InitIterator(std.bki* iterator, std.bsx* _Pnode, std.bsl* _Plist)
    {
      *(long*)iterator = (long)_Pnode;
      abxr((std._Iterator_base0*)iterator, (void*)_Plist);
      return iterator;
    }

    internal static unsafe std.bkj* InitIterator(std.bkj* iterator, std.bsx* _Pnode, std.bsl* _Plist)
    {
      *(long*)iterator = (long)_Pnode;
      abxr((std._Iterator_base0*)iterator, (void*)_Plist);
      return iterator;
    }

    /// <summary>
    /// Wraps the two native calls on the list reinterpreted as bss; the list is not walked here.
    /// </summary>
    internal static unsafe ulong GetSize(std.bsi* list)
    {
      return adsu(alqc((std.bss*)list));
    }

    /// <summary>
    /// The iterator's first 8 bytes hold a node address, and the value is read from 16 bytes past
    /// the start of that node. A node at 0x1000 therefore yields 0x1010. The iterator must not be
    /// null, because no check is made.
    /// </summary>
    internal static unsafe std.btn* GetNodeValue(std.bkh* iterator)
    {
      return (std.btn*)(*(long*)iterator + 16L);
    }

    /// <summary>
    /// Only the node word is zeroed. No owner is attached, so the result is a singular iterator
    /// that must not be dereferenced through GetNodeValue.
    /// </summary>
    internal static unsafe std.bkh* InitNullIterator(std.bkh* iterator)
    {
      *(long*)iterator = 0L;
      return iterator;
    }

    /// <summary>
    /// The comparison is strict: voa runs with vob(table) only when the stored maximum is below
    /// vod(table). A value equal to the maximum does not trigger it.
    /// </summary>
    internal static unsafe void RehashIfNeeded(std.bsd* table)
    {
      float maxLoadFactor = *alqe(alqd((std.btr*)table));
      if (maxLoadFactor < vod(table))
        voa(table, vob(table));
    }

    /// <summary>
    /// Negates adta. The result is true when the table's equality object reports the two keys as
    /// not equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeysDiffer(std.bto* table, ENTITY** _Keyval1, ENTITY** _Keyval2)
    {
      return !adta(adtc(alqd((std.btr*)table)), _Keyval1, _Keyval2);
    }

    /// <summary>
    /// The vector's first 8 bytes, reached through adrb, hold the address of element 0, and each
    /// element takes 8 bytes. With _Pos 3 and the first element at 0x2000, the result is 0x2018. No
    /// bounds check is made, so _Pos must be below the element count.
    /// </summary>
    internal static unsafe std.bkh* GetElementAt(std.bsh* vector, ulong _Pos)
    {
      std.bkh** first = (std.bkh**)adrb((std.bsr*)vector);
      return (std.bkh*)((long)(_Pos * 8ul) + *(long*)first);
    }

    internal static unsafe std.bkg* InitNullIterator(std.bkg* iterator)
    {
      *(long*)iterator = 0L;
      return iterator;
    }

    /// <summary>
    /// Reads through the same accessor chain as MaxLoadFactorRef and returns a copy, so writing to
    /// the result has no effect on the table.
    /// </summary>
    internal static unsafe float GetMaxLoadFactor(std.bsd* table)
    {
      return *alqe(alqd((std.btr*)table));
    }

    internal static unsafe std.bke* GetKeyEqual(std.bto* table)
    {
      return adtc(alqd((std.btr*)table));
    }

    internal static unsafe ulong HashKey(std.bto* table, ENTITY** _Keyval)
    {
      return adtb((std.bty*)adtd((std.btr*)table), _Keyval);
    }

    /// <summary>
    /// The owner is read from source before anything is written to result. The node word is then
    /// copied and the copy is registered with that same owner, so both iterators point at one node
    /// of one list.
    /// </summary>
    internal static unsafe std.bkg* CopyIterator(std.bkj* source, std.bkg* result)
    {
      std.bsl* list = (std.bsl*)acyg((std._Iterator_base0*)source);
      *(long*)result = *(long*)source;
      abxr((std._Iterator_base0*)result, (void*)list);
      return result;
    }

    /// <summary>
    /// The owner comes from the list's own storage rather than from _Where, so _Where must be a
    /// node of this list.
    /// </summary>
    internal static unsafe std.bki* MakeIterator(std.bsi* list, std.bki* result, std.bsx* _Where)
    {
      std.bsl* owner = adth(alqb((std.bss*)list));
      *(long*)result = (long)_Where;
      abxr((std._Iterator_base0*)result, (void*)owner);
      return result;
    }

    /// <summary>
    /// Returns a pointer into the table itself, so a write through it changes the limit
    /// RehashIfNeeded compares against. The bto overload below follows the same chain.
    /// </summary>
    internal static unsafe float* MaxLoadFactorRef(std.bsd* table)
    {
      return alqe(alqd((std.btr*)table));
    }

    internal static unsafe std.bkf* GetHasher(std.bto* table)
    {
      return adtd((std.btr*)table);
    }

    internal static unsafe void OrphanPointer(std.bsi* list, std.bsx* _Ptr)
    {
    }

    internal static unsafe float* MaxLoadFactorRef(std.bto* table)
    {
      return alqe(alqd((std.btr*)table));
    }

    /// <summary>
    /// Both overloads pass the range and destination together with the vector's allocator-like
    /// object from adrc. The extra tag argument of the second overload is ignored.
    /// </summary>
    internal static unsafe void UninitializedMove(std.bsh* vector, std.bkh* _First, std.bkh* _Last, std.bkh* _Dest)
    {
      adti(_First, _Last, _Dest, adrc((std.bsr*)vector));
    }

    internal static unsafe void UninitializedMove(std.bsh* vector, std.bkh* _First, std.bkh* _Last, std.bkh* _Dest, std.gg __unnamed003)
    {
      adti(_First, _Last, _Dest, adrc((std.bsr*)vector));
    }

    /// <summary>
    /// The stored value pointer is reinterpreted as a pointer to its key, so the key must sit at
    /// offset 0 of each value.
    /// </summary>
    internal static unsafe ENTITY** GetKey(std.btn* _Val)
    {
      return (ENTITY**)_Val;
    }

    /// <summary>
    /// The bki iterator is copied bit for bit into a bkj, which requires the two types to share one
    /// layout, and then passed to vpc, which fills result.
    /// </summary>
    internal static unsafe std.bki* Erase(std.bsd* table, std.bki* result, std.bki _Plist)
    {
      std.bkj where = *(std.bkj*)&_Plist;
      vpc(table, result, where);
      return result;
    }

    /// <summary>
    /// Same order as the bkj-to-bkg copy: read the owner, copy the node word, then register with
    /// the owner.
    /// </summary>
    internal static unsafe std.bkh* CopyIterator(std.bki* source, std.bkh* result)
    {
      std.bsl* list = (std.bsl*)acyg((std._Iterator_base0*)source);
      *(long*)result = *(long*)source;
      abxr((std._Iterator_base0*)result, (void*)list);
      return result;
    }

    internal static unsafe void Destruct(averageCurveLaw* curveLaw)
    {
      adeb((law*)curveLaw);
    }

    /// <summary>
    /// Returns 1 at once for t equal to 10000, the constant that TypeId and Type also return. For
    /// any other t the answer comes from adea, and it is 0 only when adea returns 0.
    /// </summary>
    internal static unsafe int IsA(averageCurveLaw* curveLaw, int t)
    {
      if (t != 10000 && adea((law*)curveLaw, t) == 0)
        return 0;
      return 1;
    }

    internal static int TypeId()
    {
      return 10000;
    }

    /// <summary>
    /// Ignores the instance and always returns the same constant as TypeId.
    /// </summary>
    internal static unsafe int Type(averageCurveLaw* curveLaw)
    {
      return 10000;
    }

    /// <summary>
    /// Both dimension queries return fixed values, 3 and 1, whatever the instance.
    /// </summary>
    internal static unsafe int ReturnDimension(averageCurveLaw* curveLaw)
    {
      return 3;
    }

    internal static unsafe int TakeDimension(averageCurveLaw* curveLaw)
    {
      return 1;
    }

    /// <summary>
    /// Periodic parameterizations and those whose Type equals the default ParamType accept every
    /// parameter; only the remaining cases test the value against Range. For example, with a
    /// non-periodic Range of [0, 1], 1.5 returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsParamInRange(IParameterization p, double param)
    {
      if (p.IsPeriodic)
        return true;
      if (p.Type == default(ParamType))
        return true;
      Interval range = p.Range;
      return range.Contains(param);
    }

    /// <summary>
    /// The Destroy overloads form two groups. The bul, bur, buv and bux containers go to vqr, and
    /// the bum, bup, buu and buw containers go to vqp, each after a cast to the base pointer type.
    /// </summary>
    internal static unsafe void Destroy(std.bul* container)
    {
      vqr((std.bur*)container);
    }

    internal static unsafe void Destroy(std.bum* container)
    {
      vqp((std.bup*)container);
    }

    /// <summary>
    /// The array's first 8 bytes hold the address of its first FACE* element; GetAt indexes from
    /// that address in 8-byte steps.
    /// </summary>
    internal static unsafe FACE** GetData(buo* array)
    {
      return *(FACE***)array;
    }

    /// <summary>
    /// No bounds check is made: i must lie in [0, count), because a negative i addresses memory
    /// before the data.
    /// </summary>
    internal static unsafe FACE** GetAt(buo* array, int i)
    {
      return (FACE**)(i * 8L + *(long*)array);
    }

    /// <summary>
    /// The data pointer is passed to abxu, but the slot in the array is not reset, so GetData still
    /// returns the same address afterwards.
    /// </summary>
    internal static unsafe void FreeData(buo* array)
    {
      abxu(*(void**)array);
    }

    internal static unsafe void Destroy(std.bup* container)
    {
      vqp(container);
    }

    internal static unsafe void Destroy(std.bur* container)
    {
      vqr(container);
    }

    internal static unsafe void Destroy(std.buu* container)
    {
      vqp((std.bup*)container);
    }

    internal static unsafe void Destroy(std.buv* container)
    {
      vqr((std.bur*)container);
    }

    internal static unsafe void Destroy(std.buw* container)
    {
      vqp((std.bup*)container);
    }

    internal static unsafe void Destroy(std.bux* container)
    {
      vqr((std.bur*)container);
    }

    internal static unsafe void* Unfancy(std.bup* pointer)
    {
      return (void*)pointer;
    }

    internal static unsafe void* Unfancy(std.bur* pointer)
    {
      return (void*)pointer;
    }

    /// <summary>
    /// Only when _Dealloc is true is self passed to advb together with the value 16; otherwise the
    /// call does nothing. The bvb and bvc overloads behave the same way.
    /// </summary>
    internal static unsafe void Release(std.bva* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
      if (_Dealloc)
        advb((void*)self, 16ul);
    }

    internal static unsafe void Release(std.bvb* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
      if (_Dealloc)
        advb((void*)self, 16ul);
    }

    internal static unsafe void Release(std.bvc* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
      if (_Dealloc)
        advb((void*)self, 16ul);
    }

    /// <summary>
    /// Predicate overloads that ignore their arguments and accept every element they are given.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysTrue(bj.__l7.bug* _Arg)
    {
      return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysTrue(bj.__l39.buh* _Arg)
    {
      return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysTrue(bj.__l39.bui* _Arg)
    {
      return true;
    }

    internal static unsafe std.buy* Identity(std.buy* value)
    {
      return value;
    }

    internal static unsafe std.buz* Identity(std.buz* value)
    {
      return value;
    }

    internal static unsafe void* AddressOf(std.bup* pointer)
    {
      return (void*)pointer;
    }

    internal static unsafe void* AddressOf(std.bur* pointer)
    {
      return (void*)pointer;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysTrue(bj.__l7.bug* arg, std.nd unused)
    {
      return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysTrue(bj.__l39.buh* arg, std.nd unused)
    {
      return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysTrue(bj.__l39.bui* arg, std.nd unused)
    {
      return true;
    }

    /// <summary>
    /// The Faceter callbacks return fixed answers. The search order is always FACE_FIRST, and every
    /// Need query in this group returns 1, whatever the faceter state.
    /// </summary>
    internal static unsafe MESH_MANAGER_SEARCH_ORDER GetSearchOrder(Faceter* faceter)
    {
      return MESH_MANAGER_SEARCH_ORDER.FACE_FIRST;
    }

    internal static unsafe int NeedIndexedPolynodes(Faceter* faceter)
    {
      return 1;
    }

    internal static unsafe int NeedGlobalIndexedPolynodes(Faceter* faceter)
    {
      return 1;
    }

    internal static unsafe int NeedCounts(Faceter* faceter)
    {
      return 1;
    }

    internal static unsafe int NeedPrecountOfGlobalIndexedPolynodes(Faceter* faceter)
    {
      return 1;
    }

    internal static unsafe void Destruct(FaceterBase* faceter)
    {
      adwf((MESH_MANAGER*)faceter);
    }

    /// <summary>
    /// A linear scan that stops at the first point closer than Accuracy.FitTolerance to pt; the
    /// comparison is strict. An empty list returns false, and the cost grows with the number of
    /// points.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool SearchVertexPoint(Point3D pt, IList<Point3D> points)
    {
      foreach (Point3D point in points)
      {
        if ((point - pt).Magnitude < Accuracy.FitTolerance)
          return true;
      }
      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EmbedFaceLoops(BODY* acisBody, ENTITY_LIST* facesToImprintOn, BODY* textBody)
    {
      // Only one face of textBody is used, the one reached through the acax, acay, acaz chain.
      // With no face there, nothing is embedded and the result is false.
      FACE* face = acaz(acay(acax(textBody)));
      if (face == null)
        return false;

      LOOP* loop = acba(face);
      acsv(face, null, 1);

      while (loop != null)
      {
        // The next loop is read before the current one is passed to adwc and EmbedFaceLoop, so the
        // walk does not depend on the loop's state after those calls.
        LOOP* next = acav(loop, PAT_NEXT_TYPE.PAT_CAN_CREATE);
        adwc(loop, null, 1);
        // Stops at the first failure. Loops embedded before it are not undone, so a false result
        // can leave acisBody partly changed. A face with no loops gives true.
        if (!EmbedFaceLoop(acisBody, facesToImprintOn, loop))
        {
          return false;
        }

        loop = next;
      }
      return true;
    }

    /// <summary>
    /// Each crease becomes its own one-curve wire body, wrapped in a one-element list. A crease
    /// whose body comes back null is skipped, so the result can be shorter than creases and its
    /// indices need not match theirs.
    /// </summary>
    internal static unsafe List<IList<ISolidBody>> CreateCreaseWireSolids(ICollection<ITrimmedCurve> creases)
    {
      var wire_comps = new List<IList<ISolidBody>>();

      foreach (ITrimmedCurve crease in creases)
      {
        BODY* body = OblaLio.Modeler.Acis.InternalBody.CreateSketchWireBody(CollectionHelper.Create<ITrimmedCurve>(new ITrimmedCurve[1]
        {
          crease
        }), null);

        if (body != null)
        {
          ISolidBody solidBody = AcisBodyWrapper.GetBody(body);

          IList<ISolidBody> list = new List<ISolidBody>();

          list.Add(solidBody);

          wire_comps.Add(list);
        }
      }
      return wire_comps;
    }
    
    /// <summary>
    /// Builds a wedge at polePt spanned by p1 and p2. If the cross product points against normal,
    /// the two rays are swapped and faceNormal is flipped, so faceNormal always lies on the side of
    /// normal.
    /// </summary>
    internal static void AssignNormal(Point3D polePt, Point3D p1, Point3D p2, Direction normal, ICollection<IFace> faces, IDictionary<IFace, Direction> faceFragmentToNormal)
    {
      Vector vector1 = p1 - polePt;
      Vector vector2 = p2 - polePt;
      var faceNormal = Vector.Cross(vector1, vector2).Direction;
      var cross = Vector.Cross(vector1, vector2);
      if (Vector.Dot(normal, cross) < 0.0)
      {
        vector1 = p2 - polePt;
        vector2 = p1 - polePt;
        faceNormal = -faceNormal;
      }

      // A face is taken when the origin of its normal line lies strictly inside the wedge as seen
      // along normal. Take normal +z, pole at the origin, p1 (1,0,0) and p2 (0,1,0): an origin at
      // (1,1,0) gives +z for both cross tests and is assigned. An origin at (-1,1,0) gives -z for
      // the second test and is skipped. Origins on a boundary ray are skipped, and faces without a
      // normal line are ignored.
      foreach (IFace face in faces)
      {
        var normalLine = FaceGeometry.NormalLine(face);
        if (normalLine != null)
        {
          var toOrigin = normalLine.Origin - polePt;
          var crossStart = Vector.Cross(vector1, toOrigin);
          if (Vector.Dot(normal, crossStart) > 0.0)
          {
            var crossEnd = Vector.Cross(toOrigin, vector2);
            if (Vector.Dot(normal, crossEnd) > 0.0)
            {
              // The first assignment for a face wins, and later wedges that also contain the face
              // only log a message.
              if (!faceFragmentToNormal.ContainsKey(face))
                faceFragmentToNormal.Add(face, faceNormal);
              else
                OblaLio.Debug.WriteLine("duplicate normal assignment - face:" + face);
            }
          }
        }
      }
    }
    
    /// <summary>
    /// Returns without changing the dictionary unless there are exactly two creases that meet in
    /// exactly one point lying on the first crease.
    /// </summary>
    internal static void ComputeCreaseFaceNormals(ICollection<IFace> fragments,
        Pair<bool, ICollection<ITrimmedCurve>> creases,
        IDictionary<IFace, Direction> faceFragmentToNormal)
    {
      if (creases.Second.Count != 2)
        return;

      var firstCrease = CollectionHelper.GetFirstMember(creases.Second);
      var lastCrease = CollectionHelper.GetLastMember(creases.Second);
      var curveCurveIntPoints = TrimHelper.IntersectCurves(firstCrease, lastCrease);

      if (curveCurveIntPoints.Count != 1)
        return;

      var intersection = CollectionHelper.GetFirstMember(curveCurveIntPoints);
      var point = intersection.Point;
      if (!firstCrease.ContainsPoint(point))
        return;

      double firstLength = firstCrease.Length;
      double lastLength = lastCrease.Length;

      // The pole offset is 10% of the longer crease. Lengths 4 and 10 give 1.0, and when
      // creases.First is false the offset becomes -1.0, so the pole moves to the other side of the
      // surface.
      double maxLength = firstLength <= lastLength ? lastLength : firstLength;

      double v = maxLength * 0.1;

      if (!creases.First)
        v = -v;

      ILine line = null;

      // The normal is taken from the first fragment that has a normal line at the intersection
      // point. If none has one, nothing is assigned.
      foreach (var fragment in fragments)
      {
        var normalLine = FaceGeometry.NormalLine(fragment, intersection.Point);
        if (normalLine != null)
        {
          line = normalLine;
          break;
        }
      }

      if (line == null)
        return;

      var direction = line.Direction;
      var vector = v * direction;
      var pole = intersection.Point + vector;
      var startPoint1 = firstCrease.StartPoint;
      var endPoint1 = firstCrease.EndPoint;
      var startPoint2 = lastCrease.StartPoint;
      var endPoint2 = lastCrease.EndPoint;
      // The four endpoint pairings cover the four wedges formed around the pole by the two
      // creases. Each call adds only faces whose normal-line origin falls strictly inside its own
      // wedge.
      AssignNormal(pole, startPoint1, startPoint2, direction, fragments, faceFragmentToNormal);
      AssignNormal(pole, startPoint1, endPoint2, direction, fragments, faceFragmentToNormal);
      AssignNormal(pole, endPoint1, startPoint2, direction, fragments, faceFragmentToNormal);
      AssignNormal(pole, endPoint1, endPoint2, direction, fragments, faceFragmentToNormal);
    }
    
    /// <summary>
    /// The native slot's 8 bytes are read as a GCHandle and its Target is cast. A null target gives
    /// null, a target of another type throws InvalidCastException, and a zeroed slot makes the
    /// GCHandle conversion throw InvalidOperationException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Dictionary<IFace, Direction> DataAsManaged_1(gw* x)
    {
      IntPtr ptr = new System.IntPtr(*(long*)x);
      GCHandle gcHandle = (GCHandle)ptr;
      
      return (Dictionary<IFace, Direction>)gcHandle.Target;
    }

    /// <summary>
    /// Replaces the Target of the handle already in the slot instead of allocating a new one. The
    /// slot must already hold a live handle, such as one from SetDataAsNull_1.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe gw* SetDataAsManaged_1(gw* x, Dictionary<IFace, Direction> value)
    {
      IntPtr ptr = new System.IntPtr(*(long*)x);
      GCHandle gcHandle = (GCHandle)ptr;
      
      gcHandle.Target = (object)value;

      return x;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot. Reading the slot or freeing it again afterwards throws
    /// InvalidOperationException, because the zero value is not a valid handle.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void SetDataAsNative_1(gw* x)
    {
      IntPtr ptr = new IntPtr(*(long*)x);

      GCHandle gcHandle = (GCHandle)ptr;
      gcHandle.Free();
      *(long*)x = 0L;
    }

    /// <summary>
    /// Allocates a new normal handle with a null target and writes it over the slot. Any handle
    /// already in the slot is overwritten without being freed, so this belongs at the start of the
    /// slot's lifetime.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe gw* SetDataAsNull_1(gw* x)
    {
      IntPtr ptr = (IntPtr)GCHandle.Alloc((object)null);

      *(long*)x = (long)ptr;

      return x;
    }

    /// <summary>
    /// Same handle read as DataAsManaged_1, with the target cast to Dictionary&lt;IEdge, IEdge&gt;.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Dictionary<IEdge, IEdge> DataAsManaged_2(gx* x)
    {
      IntPtr ptr = new System.IntPtr(*(long*)x);
      GCHandle gcHandle = (GCHandle)ptr;
      
      return (Dictionary<IEdge, IEdge>)gcHandle.Target;
    }

    /// <summary>
    /// The value replaces the Target of the existing handle, so the slot must already hold a live
    /// handle, for example from SetDataAsNull_2.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe gx* SetDataAsManaged_2(gx* x, Dictionary<IEdge, IEdge> value)
    {
      IntPtr ptr = new System.IntPtr(*(long*)x);
      GCHandle gcHandle = (GCHandle)ptr;
      
      gcHandle.Target = (object)value;
      
      return x;
    }

    /// <summary>
    /// After the free the slot is zero, and any later read or set through it throws
    /// InvalidOperationException.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void SetDataAsNative_2(gx* x)
    {
      IntPtr ptr = new IntPtr(*(long*)x);
      
      GCHandle gcHandle = (GCHandle)ptr;
      gcHandle.Free();
      *(long*)x = 0L;
    }
    
    /// <summary>
    /// Starts the slot's lifetime by writing a fresh null-target handle over whatever the slot held
    /// before.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe gx* SetDataAsNull_2(gx* x)
    {
      IntPtr ptr = (IntPtr)GCHandle.Alloc((object)null);
      *(long*)x = (long)ptr;
      
      return x;
    }

    /// <summary>
    /// A target that is not a MultiValueDictionary&lt;IFace, IFace&gt; makes the cast throw
    /// InvalidCastException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe MultiValueDictionary<IFace, IFace> DataAsManaged_3(gy* x)
    {
      IntPtr ptr = new System.IntPtr(*(long*)x);
      GCHandle gcHandle = (GCHandle)ptr;
      
      return (MultiValueDictionary<IFace, IFace>)gcHandle.Target;
    }

    /// <summary>
    /// Keeps the same handle and only swaps its Target, so references held elsewhere to that handle
    /// see the new dictionary.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe gy* SetDataAsManaged_3(gy* x, MultiValueDictionary<IFace, IFace> value)
    {
      IntPtr ptr = new System.IntPtr(*(long*)x);
      GCHandle gcHandle = (GCHandle)ptr;
      
      gcHandle.Target = (object)value;
      
      return x;
    }

    /// <summary>
    /// Frees and zeroes in that order. The zeroed slot is what makes a second free fail with
    /// InvalidOperationException instead of releasing a handle twice.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void SetDataAsNative_3(gy* x)
    {
      IntPtr ptr = new IntPtr(*(long*)x);
      
      GCHandle gcHandle = (GCHandle)ptr;
      gcHandle.Free();
      *(long*)x = 0L;
    }
    
    /// <summary>
    /// The previous slot content is discarded without a free.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe gy* SetDataAsNull_3(gy* x)
    {
      IntPtr ptr = (IntPtr)GCHandle.Alloc((object)null);
      *(long*)x = (long)ptr;
      
      return x;
    }

    /// <summary>
    /// SetDataAsNative_4 to _7 share one shape: they free the handle stored in the slot and zero
    /// the slot, whatever type the slot's target has.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void SetDataAsNative_4(gz* x)
    {
      IntPtr ptr = new IntPtr(*(long*)x);
      
      GCHandle gcHandle = (GCHandle)ptr;
      gcHandle.Free();
      *(long*)x = 0L;
    }
    
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void SetDataAsNative_5(ha* x)
    {
      IntPtr ptr = new IntPtr(*(long*)x);
      
      GCHandle gcHandle = (GCHandle)ptr;
      gcHandle.Free();
      *(long*)x = 0L;
    }
    
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void SetDataAsNative_6(hb* x)
    {
      IntPtr ptr = new IntPtr(*(long*)x);
      
      GCHandle gcHandle = (GCHandle)ptr;
      gcHandle.Free();
      *(long*)x = 0L;
    }
    
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void SetDataAsNative_7(hc* x)
    {
      IntPtr ptr = new IntPtr(*(long*)x);
      
      GCHandle gcHandle = (GCHandle)ptr;
      gcHandle.Free();
      *(long*)x = 0L;
    }

    internal static unsafe void Clear(FaceterBase* faceter)
    {
    }

    /// <summary>
    /// Every edge gets AF_EDGE_CONTINUE. The tolerances, length, index and count are neither read
    /// nor changed.
    /// </summary>
    internal static unsafe AF_EDGE_DIRECTIVE GetEdgeDirective(MtFaceter* faceter, EDGE* edge, double* tolerance, double* normalTolerance, double* maxLength, int edgeIndex, int count)
    {
      return AF_EDGE_DIRECTIVE.AF_EDGE_CONTINUE;
    }

    /// <summary>
    /// The MtFaceter callbacks give the same fixed answers as the Faceter ones: FACE_FIRST, and 1
    /// for each Need query.
    /// </summary>
    internal static unsafe MESH_MANAGER_SEARCH_ORDER GetSearchOrder(MtFaceter* faceter)
    {
      return MESH_MANAGER_SEARCH_ORDER.FACE_FIRST;
    }

    internal static unsafe int NeedIndexedPolynodes(MtFaceter* faceter)
    {
      return 1;
    }

    internal static unsafe int NeedGlobalIndexedPolynodes(MtFaceter* faceter)
    {
      return 1;
    }

    internal static unsafe int NeedCounts(MtFaceter* faceter)
    {
      return 1;
    }

    internal static unsafe int NeedPrecountOfGlobalIndexedPolynodes(MtFaceter* faceter)
    {
      return 1;
    }

    /// <summary>
    /// DummyFaceter answers 1 for indexed polynodes, global indexed polynodes, counts and the
    /// precount, and 0 for indexed polyedges and coedge pointers on polyedges.
    /// </summary>
    internal static unsafe MESH_MANAGER_SEARCH_ORDER GetSearchOrder(DummyFaceter* faceter)
    {
      return MESH_MANAGER_SEARCH_ORDER.FACE_FIRST;
    }

    internal static unsafe int NeedIndexedPolynodes(DummyFaceter* faceter)
    {
      return 1;
    }

    internal static unsafe int NeedIndexedPolyedges(DummyFaceter* faceter)
    {
      return 0;
    }

    internal static unsafe int NeedGlobalIndexedPolynodes(DummyFaceter* faceter)
    {
      return 1;
    }

    internal static unsafe int NeedCounts(DummyFaceter* faceter)
    {
      return 1;
    }

    internal static unsafe int NeedCoedgePointersOnPolyedges(DummyFaceter* faceter)
    {
      return 0;
    }

    internal static unsafe int NeedPrecountOfGlobalIndexedPolynodes(DummyFaceter* faceter)
    {
      return 1;
    }

    /// <summary>
    /// Reports the flag as true for any nonzero kma; this file only ever writes 0 or 1 to kma.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetUseR21Faceter()
    {
      return kma != 0;
    }

    /// <summary>
    /// Stores the new flag and calls set_use_pre_r20_faceter with the inverse value only when the
    /// flag changes. For example, with kma 0 and value true, kma becomes 1,
    /// set_use_pre_r20_faceter(0) is called, and the result is false. Setting the same value again
    /// makes no native call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool SetUseR21Faceter([MarshalAs(UnmanagedType.U1)] bool value)
    {
      int previous = kma;
      int current = value ? 1 : 0;
      kma = current;
      if (current != previous)
        set_use_pre_r20_faceter(current == 0 ? 1 : 0);
      return previous == 1;
    }

    /// <summary>
    /// The current flag is saved in the first byte of self before the new value is applied.
    /// RestorePushUseR21Faceter must then be called on the same self to put the saved value back,
    /// which makes the pair behave like a scope guard.
    /// </summary>
    internal static unsafe PushUseR21Faceter* InitPushUseR21Faceter(PushUseR21Faceter* self, [MarshalAs(UnmanagedType.U1)] bool value)
    {
      *(sbyte*)self = (sbyte)(kma != 0 ? 1 : 0);
      SetUseR21Faceter(value);
      return self;
    }

    /// <summary>
    /// Reapplies the byte saved by InitPushUseR21Faceter. Nested guards must be restored in reverse
    /// order of creation, or an outer saved value is lost.
    /// </summary>
    internal static unsafe void RestorePushUseR21Faceter(PushUseR21Faceter* self)
    {
      SetUseR21Faceter(*(byte*)self != 0);
    }

    internal static unsafe void Destruct(DummyFaceter* faceter)
    {
      adwf((MESH_MANAGER*)faceter);
    }

    /// <summary>
    /// The DummyFaceter output callbacks record nothing, so a mesh run through it produces no
    /// stored output.
    /// </summary>
    internal static unsafe void BeginMeshOutput(DummyFaceter* faceter, ENTITY* face, ENTITY* refinement, ENTITY* vtxTemplate)
    {
    }

    internal static unsafe void AnnounceCounts(DummyFaceter* faceter, int npoly, int nnode, int npolynode)
    {
    }

    /// <summary>
    /// The vertex index itself, cast to a pointer, is returned as the node identifier. Later calls
    /// to AnnounceIndexedPolynode and AnnounceCoedge therefore receive indices, not addresses.
    /// </summary>
    internal static unsafe void* AnnounceIndexedNode(DummyFaceter* faceter, int vertexIndex, SPApar_pos* uv, SPAposition* position, SPAunit_vector* normal)
    {
      return (void*)(long)vertexIndex;
    }

    internal static unsafe void StartIndexedPolygon(DummyFaceter* faceter, int facetIndex, int nSides, int sharedSide)
    {
    }

    internal static unsafe void AnnounceIndexedPolynode(DummyFaceter* faceter, int facetIndex, int facetCornerIndex, void* vertexIdentifier)
    {
    }

    internal static unsafe void AnnounceCoedge(DummyFaceter* faceter, ENTITY* coEdge, void* idVstart, void* idEfirst, void* idElast, void* idVend)
    {
    }

    internal static unsafe void EndMeshOutput(DummyFaceter* faceter, ENTITY* face, ENTITY* refinement, ENTITY* vtxTemplate)
    {
    }

    /// <summary>
    /// Reads the handle slot and casts its Target to FacetQueue.ManagedData. A zeroed slot throws
    /// InvalidOperationException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe FacetQueue.ManagedData DataAsManaged_8(bvi* x)
    {
      IntPtr ptr = new System.IntPtr(*(long*)x);
      GCHandle gcHandle = (GCHandle)ptr;

      return (FacetQueue.ManagedData)gcHandle.Target;
    }

    /// <summary>
    /// The handle must already exist, for example from SetDataAsNull_8, because only its Target is
    /// replaced.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe bvi* SetDataAsManaged_8(bvi* x, FacetQueue.ManagedData value)
    {
      IntPtr ptr = new System.IntPtr(*(long*)x);
      GCHandle gcHandle = (GCHandle)ptr;

      gcHandle.Target = (object)value;

      return x;
    }

    /// <summary>
    /// Frees the handle and clears the slot, which ends the slot's lifetime; SetDataAsNull_8 must
    /// run again before further use.
    /// </summary>
    [System.Security.SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void SetDataAsNative_8(bvi* x)
    {
      IntPtr ptr = new IntPtr(*(long*)x);

      GCHandle gcHandle = (GCHandle)ptr;
      gcHandle.Free();
      *(long*)x = 0L;
    }

    /// <summary>
    /// Writes a fresh null-target handle over the slot without freeing any earlier one.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe bvi* SetDataAsNull_8(bvi* x)
    {
      IntPtr ptr = (IntPtr)GCHandle.Alloc((object)null);
      *(long*)x = (long)ptr;

      return x;
    }

    /// <summary>
    /// Stores the IFace as the Target of the existing handle. The slot must first be prepared by
    /// SetDataAsNull_4 and is released by SetDataAsNative_4.
    /// </summary>
    [DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe gz* SetDataAsManaged_4(gz* x, IFace value)
    {
      IntPtr ptr = new System.IntPtr(*(long*)x);
      GCHandle gcHandle = (GCHandle)ptr;

      gcHandle.Target = (object)value;

      return x;
    }

    /// <summary>
    /// Opens the gz slot's lifetime, which closes with SetDataAsNative_4.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe gz* SetDataAsNull_4(gz* x)
    {
      IntPtr ptr = (IntPtr)GCHandle.Alloc((object)null);
      *(long*)x = (long)ptr;

      return x;
    }

    /// <summary>
    /// Casts the Target of the ha slot's handle to FacetStrip. The slot is released with
    /// SetDataAsNative_5, and reading after that release throws InvalidOperationException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe FacetStrip DataAsManaged_5(ha* x)
    {
      IntPtr ptr = new System.IntPtr(*(long*)x);
      GCHandle gcHandle = (GCHandle)ptr;

      return (FacetStrip)gcHandle.Target;
    }
}
