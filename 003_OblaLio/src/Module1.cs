/*
 * Static helpers of a partial class that link managed geometry types to unmanaged modeler data.
 * Many methods read fixed-offset slots of container or node memory through raw pointer arithmetic,
 * or pass a pointer on to another helper after a cast. The delete helpers run a cleanup call first
 * and then free memory according to flag bits. The coincidence checks build on one another: the
 * face test filters by bounding boxes and edge counts, then requires each edge to pair with
 * exactly one other, and that pairing can fall back to the edge test and its sampled-point check.
 * The serializer callbacks take their position, seeks and byte reads and writes from the stream
 * that StreamProvider.GetStream returns, not from the serializer pointer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using OblaLio.Geometry;
using OblaLio.Modeler;
using AcisBodyWrapper = OblaLio.Modeler.Acis.Body;

internal unsafe partial class Module1
{
    /// <summary>
    /// Runs stt on the pointer, viewed as std.nb, and returns the same pointer it received so the
    /// caller can chain the call.
    /// </summary>
    internal static std.iy* ConstructIterator(std.iy* of)
    {
        std.iy* result = of;
        stt((std.nb*)of);
        return result;
    }

    /// <summary>
    /// Writes zero into the first 8 bytes of the iterator and returns the same pointer.
    /// </summary>
    internal static std.iy* ClearIterator(std.iy* iterator)
    {
      *(long*)iterator = 0L;
      std.iy* num = iterator;
      return num;
    }

    /// <summary>
    /// Reads the node address stored in the proxy's first 8 bytes and returns the slot 16 bytes
    /// past it. GetNextNodeLink uses offset 0 and GetPrevNodeLink uses offset 8 of the same
    /// address, so these three methods depend on one fixed node layout.
    /// </summary>
    internal static unsafe std.mr** GetNodeValueLink(std.le* get_proxy)
    {
      return (std.mr**)(*(long*)get_proxy + 16L);
    }

    /// <summary>
    /// Gets the head through abve and then abvf, and reads the address stored in the head's first
    /// slot. It copies the pointer found at that address into the first 8 bytes of result, then
    /// passes result and the proxy that abxc returns for the same head to abxr. The caller supplies
    /// result's storage, which is filled in place and returned.
    /// </summary>
    internal static unsafe std.lc* GetListBegin(std.jy* list, std.lc* result)
    {
      std.le* head = abvf(abve((std.ly*)list));
      std.mr** first = (std.mr**)(*(long*)head);
      std.le* proxy = abxc(head);
      *(long*)result = *(long*)first;
      abxr((std._Iterator_base0*)result, (void*)proxy);
      return result;
    }

    /// <summary>
    /// Zeroes the first 8 bytes of the node and returns the same pointer.
    /// </summary>
    internal static unsafe std.nb* ClearNode(std.nb* node)
    {
      *(long*)node = 0L;
      std.nb* num = node;
      return num;
    }

    internal static unsafe std.mr** GetNextNodeLink(std.le* get_proxy)
    {
      return (std.mr**)(*(long*)get_proxy);
    }

    /// <summary>
    /// Stores the body pointer after two passes through abwj. GetTupleBody reads that value back
    /// and applies abwj once more, so the two methods must stay paired.
    /// </summary>
    internal static unsafe std.nc* ConstructBodyTuple(std.nc* result, std._Exact_args_t exactArgs, BODY** body)
    {
      BODY** value = abwj(body);
      *(long*)result = (long)abwj(value);
      return result;
    }

    internal static unsafe std.lc* ConstructConstIterator(std.lc* _Tmp)
    {
      sts((std.nb*)_Tmp);
      return _Tmp;
    }

    internal static unsafe std.mr** GetPrevNodeLink(std.le* get_proxy)
    {
      return (std.mr**)(*(long*)get_proxy + 8L);
    }

    /// <summary>
    /// Follows the same alna-then-alnc chain as GetListPair and hands the result to abxo for the
    /// count.
    /// </summary>
    internal static unsafe ulong GetListSize(std.jy* me)
    {
      return abxo(alnc(alna((std.ly*)me)));
    }

    internal static unsafe std.lf* GetListPair(std.jy* _A)
    {
      return alnc(alna((std.ly*)_A));
    }

    internal static unsafe std.gu* ConstructDefault(std.gu* result, std._Exact_args_t exactArgs)
    {
      return result;
    }

    internal static unsafe std.nh* ConstructBodyArgument(std.nh* result, BODY** _Arg)
    {
      *(long*)result = (long)abwj(_Arg);
      return result;
    }

    internal static unsafe std.mr* ForwardNode(std.jy* me, std.mr* _Node, std.ld* _Loff)
    {
      return _Node;
    }

    internal static unsafe BODY** GetTupleBody(std.nc* _Tuple)
    {
      return abwj((BODY**)(*(long*)_Tuple));
    }

    /// <summary>
    /// Indexes with an 8-byte stride from the base address stored at the slot almt returns. For
    /// example, _Pos 3 gives base + 24. No bounds check is made, so the caller must keep _Pos below
    /// the element count.
    /// </summary>
    internal static unsafe HISTORY_STREAM** GetHistoryStreamAt(std.gv* _Mymemptr, ulong _Pos)
    {
      HISTORY_STREAM*** elements = (HISTORY_STREAM***)almt((std.hg*)_Mymemptr);
      return (HISTORY_STREAM**)((long)(_Pos * 8UL) + *(long*)elements);
    }

    /// <summary>
    /// Same arithmetic as GetHistoryStreamAt, but the slot holding the base address comes from abpr
    /// instead of almt.
    /// </summary>
    internal static unsafe HISTORY_STREAM** GetHistoryStreamAtConst(std.gv* _Mymemptr, ulong _Pos)
    {
      HISTORY_STREAM*** elements = (HISTORY_STREAM***)abpr((std.hg*)_Mymemptr);
      return (HISTORY_STREAM**)((long)(_Pos * 8UL) + *(long*)elements);
    }

    /// <summary>
    /// Passes the value through acdc before sup appends it to the container.
    /// </summary>
    internal static unsafe void PushBackHistoryStream(std.gv* _Mymemptr, HISTORY_STREAM** _Val)
    {
      sup(_Mymemptr, acdc(_Val));
    }

    /// <summary>
    /// Elements here are 16 bytes wide, so _Pos 2 gives base + 32, where the base is read from the
    /// slot alno returns. No bounds check is made.
    /// </summary>
    internal static unsafe std.pq* GetElementAt(std.pp* _Mymemptr, ulong _Pos)
    {
      std.pq** elements = (std.pq**)alno((std.pu*)_Mymemptr);
      return (std.pq*)((long)(_Pos * 16UL) + *(long*)elements);
    }

    /// <summary>
    /// Same 16-byte indexing as GetElementAt, but the base slot comes from accx.
    /// </summary>
    internal static unsafe std.pq* GetElementAtConst(std.pp* _Mymemptr, ulong _Pos)
    {
      std.pq** elements = (std.pq**)accx((std.pu*)_Mymemptr);
      return (std.pq*)((long)(_Pos * 16UL) + *(long*)elements);
    }

    internal static unsafe void PushBackElement(std.pp* _Mymemptr, std.pq* _Val)
    {
      suw(_Mymemptr, acdf(_Val));
    }

    internal static unsafe void TidyElements(std.pp* _Mymemptr)
    {
      svh(_Mymemptr);
    }

    internal static unsafe std.pq** GetFirstElement(std.pp* _Mymemptr)
    {
      return (std.pq**)alno((std.pu*)_Mymemptr);
    }

    internal static unsafe std.pq** GetFirstElementConst(std.pp* _Mymemptr)
    {
      return (std.pq**)accx((std.pu*)_Mymemptr);
    }

    internal static unsafe std.pr* GetElementPointers(std.pp* _Mymemptr)
    {
      return accx((std.pu*)_Mymemptr);
    }

    internal static unsafe std.ps* GetElementAllocator(std.pp* _Mymemptr)
    {
      return accy((std.pu*)_Mymemptr);
    }

    internal static unsafe void DestroyElements(std.pp* _Mymemptr, std.pq* _First, std.pq* _Last)
    {
    }

    internal static unsafe std.pr* GetElementPointersConst(std.pp* _Mymemptr)
    {
      return alno((std.pu*)_Mymemptr);
    }

    internal static unsafe std.ps* GetElementAllocatorConst(std.pp* _Mymemptr)
    {
      return alnp((std.pu*)_Mymemptr);
    }

    /// <summary>
    /// Runs abqf on the container data from accx, viewed as its base container type.
    /// </summary>
    internal static unsafe void OrphanElementIterators(std.pp* _Mymemptr)
    {
      abqf((std._Container_base0*)accx((std.pu*)_Mymemptr));
    }

    /// <summary>
    /// The allocator comes from accy, the same source that MoveElementRange and
    /// UninitializedMoveElements use.
    /// </summary>
    internal static unsafe void DestroyElementRange(std.pp* _Mymemptr, std.pq* _First, std.pq* _Last)
    {
      acdk(_First, _Last, accy((std.pu*)_Mymemptr));
    }

    internal static unsafe void MoveElementRange(std.pp* _Mymemptr, std.pq* _First, std.pq* _Last, std.pq* _Dest)
    {
      acdl(_First, _Last, _Dest, accy((std.pu*)_Mymemptr));
    }

    /// <summary>
    /// The tag only selects this overload and is never read, so both MoveElementRange overloads
    /// make the same acdl call.
    /// </summary>
    internal static unsafe void MoveElementRange(std.pp* _Mymemptr, std.pq* _First, std.pq* _Last, std.pq* _Dest, std.gg _Tag)
    {
      acdl(_First, _Last, _Dest, accy((std.pu*)_Mymemptr));
    }

    /// <summary>
    /// Returns acdl's result, which the caller can use as the end of the moved range.
    /// </summary>
    internal static unsafe std.pq* UninitializedMoveElements(std.pp* _Mymemptr, std.pq* _First, std.pq* _Last, std.pq* _Dest)
    {
      std.ps* allocator = accy((std.pu*)_Mymemptr);
      return acdl(_First, _Last, _Dest, allocator);
    }

    internal static unsafe AcisOptionsWrapper* ConstructOptionsWrapper(AcisOptionsWrapper* value)
    {
      return value;
    }

    internal static unsafe void DestroyOptionsWrapper(AcisOptionsWrapper* value)
    {
    }

    /// <summary>
    /// acfh runs on the object before any memory is released. Bit 0 of del decides whether the
    /// 40-byte block is freed at all, and bit 2 picks which free routine runs. For example, del = 1
    /// frees through abmr, del = 5 frees through delete, and del = 0 frees nothing. The pointer is
    /// returned in every case.
    /// </summary>
    internal static unsafe void* DeletePcurve(pcurve* p, uint del)
    {
      acfh(p);
      if ((del & 1U) != 0U)
      {
        if ((del & 4U) == 0U)
          abmr((void*)p, 40UL);
        else
          delete((void*)p, 40UL);
      }
      return (void*)p;
    }

    internal static unsafe int ConeFitsFace(CONE* this_cone, FACE* face)
    {
      return 1;
    }

    /// <summary>
    /// Gives the cone to swn as the face's surface and then calls reset_boxes on the face. The
    /// reset comes after the surface change, so any box state it resets reflects the new cone.
    /// isCircular is not read.
    /// </summary>
    internal static unsafe void SetFaceCone(FACE* faceIn, CONE* coneIn, int isCircular)
    {
      swn(faceIn, (SURFACE*) coneIn, 0);
      reset_boxes((ENTITY*) faceIn);
    }

    /// <summary>
    /// acej runs first. Bit 0 of del alone decides whether the 8-byte block is released through
    /// delete; bit 2 plays no part here, unlike DeletePcurve.
    /// </summary>
    internal static unsafe void* DeleteKDTree(KDTree* t, uint del)
    {
      acej(t);
      if ((del & 1U) != 0U)
        delete((void*)t, 8UL);
      return (void*)t;
    }

    /// <summary>
    /// A plain Face is used as it is. A TransformedFace is replaced by its Master, so the box
    /// covers the master geometry placed by the trans matrix the caller passes. A temporary body is
    /// built from that face, measured, and disposed before the box is returned.
    /// </summary>
    internal static Box GetExactMasterBox(IFace face, Matrix trans)
    {
      Face face1 = face as Face;
      if (face1 == null && face is OblaLio.TransformedFace)
        face1 = (face as OblaLio.TransformedFace).Master as Face;
      AcisBodyWrapper body = AcisBodyWrapper.GetBody(Face.CreateBodyFromFace(face1.GetAcisFace()));
      Box exactCostlyBoundingBox = body.GetExactCostlyBoundingBox(trans);
      if (body != null)
        body.Dispose();
      return exactCostlyBoundingBox;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreFacesCoincident(
      IFace firstFace,
      Box firstFaceBox,
      IFace secondFace,
      Box secondFaceBox,
      double tolerance,
      EntityInfoHelper entityInfo)
    {
      // The box overlap test through ync runs first because it costs the least. Faces with
      // different edge counts are then rejected before any geometry is sampled.
      if (!ync(firstFaceBox, secondFaceBox, tolerance))
        return false;
      List<IEdge> faceEdges1 = entityInfo.GetFaceEdges(firstFace);
      List<IEdge> faceEdges2 = entityInfo.GetFaceEdges(secondFace);
      if (faceEdges1.Count != faceEdges2.Count)
        return false;
      if (GeometryComparisonHelper.CoincidentForms(firstFace.Surface, secondFace.Surface))
      {
        // Finds the shortest edge of the first face. The edge lists have equal counts, so when
        // both are empty the value stays at double.MaxValue.
        double num1 = double.MaxValue;
        foreach (IEdge edge in faceEdges1)
        {
          double length = ((ITrimmedCurve) edge).Length;
          if (num1 > length)
            num1 = length;
        }
        List<IEdge> edges1 = new List<IEdge>();
        edges1.AddRange(faceEdges2);
        edges1.AddRange(faceEdges1);
        // The second face's edges are listed before the first face's. Each edge must then pair
        // with exactly one other edge across the combined list; empty lists pass this check.
        if (!CheckIfAllEdgesAreUsedTwice(edges1, tolerance, entityInfo))
          return false;
        // On coincident surface forms the tolerance is widened to a tenth of the shortest edge
        // when that is larger. For example, a shortest edge of 0.5 with tolerance 0.01 gives 0.05.
        return sxg(firstFace, secondFace, Math.Max(num1 / 10.0, tolerance), entityInfo);
      }
      List<IEdge> edges2 = new List<IEdge>();
      edges2.AddRange(faceEdges2);
      edges2.AddRange(faceEdges1);
      // When the surface forms differ, sxg must succeed in both directions with the unwidened
      // tolerance: first against second here, then second against first.
      if (!CheckIfAllEdgesAreUsedTwice(edges2, tolerance, entityInfo) || !sxg(firstFace, secondFace, tolerance, entityInfo))
        return false;
      return sxg(secondFace, firstFace, tolerance, entityInfo);
    }

    /// <summary>
    /// Splits the ids into a set of distinct ids and a set of ids seen more than once. Each id seen
    /// only once must find a close vertex, from GetVertexIdxToCloseVertexIdxs, that is also in the
    /// list. For example, with [1, 1, 2, 3], id 1 passes as a repeat; if 3 is close to 2, both are
    /// matched and 3 is not checked again. If no listed close vertex exists for an id, the method
    /// returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CheckPointsFromVertices(
      List<int> vertices,
      double tolerance,
      EntityInfoHelper entityInfo)
    {
      HashSet<int> intSet = new HashSet<int>();
      HashSet<int> other = new HashSet<int>();
      foreach (int current in vertices)
      {
        if (!intSet.Add(current))
          other.Add(current);
      }
      HashSet<int> intSet2 = new HashSet<int>();
      foreach (int current1 in intSet)
      {
        // intSet2 holds both checked ids and the partners found for them, so an id already claimed
        // as a partner is skipped.
        if (!other.Contains(current1) && intSet2.Add(current1))
        {
          bool found = false;
          foreach (int current2 in entityInfo.GetVertexIdxToCloseVertexIdxs(current1))
          {
            if (intSet.Contains(current2))
            {
              intSet2.Add(current2);
              found = true;
              break;
            }
          }
          if (!found)
            return false;
        }
      }
      return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CheckPointInFace(
      IFace face,
      Point3D point,
      double tolerance)
    {
      // For a transformed face the point is mapped into master space with the inverse transform,
      // projected onto the master, and mapped back. The distance is therefore measured in the same
      // space as the input point.
      OblaLio.TransformedFace transformedFace = face as OblaLio.TransformedFace;
      Point3D point3D;
      if (transformedFace != null)
      {
        Point3D point1 = transformedFace.Transform.Inverse * point;
        ISurfaceEvaluation surfaceEvaluation = ((IHasSurface) transformedFace.Master).ProjectPoint(point1);
        if (surfaceEvaluation == null)
          return false;
        Point3D point2 = surfaceEvaluation.Point;
        point3D = transformedFace.Transform * point2;
      }
      else
      {
        ISurfaceEvaluation surfaceEvaluation = face.ProjectPoint(point);
        // A null projection counts as not in the face.
        if (surfaceEvaluation == null)
          return false;
        point3D = surfaceEvaluation.Point;
      }
      // Compares squared values so no square root is needed. The test is strict, so with tolerance
      // 0.1 the distance must be below 0.1 (squared 0.01).
      return Point3D.GetDistanceSquaredOfTwoPoints(point3D, point) < tolerance * tolerance;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEdgesCoincident(
      IEdge firstEdge,
      Box firstEdgeBox,
      IEdge secondEdge,
      Box secondEdgeBox,
      double tolerance)
    {
      // Rejects first on box overlap, then requires the second edge's midpoint to pass sxl against
      // the first edge.
      if (!ync(firstEdgeBox, secondEdgeBox, tolerance))
        return false;
      Point3D point3D1 = ((ITrimmedCurve) secondEdge).MidPoint;
      if (!sxl(firstEdge, point3D1, tolerance))
        return false;
      if (GeometryComparisonHelper.CoincidentForms(firstEdge.Curve, secondEdge.Curve))
      {
        // For coincident curve forms, only the lengths are compared, within twice the tolerance.
        // For example, with tolerance 0.01, lengths 1.00 and 1.03 differ by 0.03, which exceeds
        // 0.02, so the edges are not coincident.
        if (Math.Abs(((ITrimmedCurve) firstEdge).Length - ((ITrimmedCurve) secondEdge).Length) > tolerance * 2.0)
          return false;
      }
      else
      {
        // For differing forms, both end points of the second edge must pass sxl against the first
        // edge, then sampled points are checked in both directions.
        Point3D startVertexPoint = secondEdge.StartVertexPoint;
        if (!sxl(firstEdge, startVertexPoint, tolerance))
          return false;
        Point3D endVertexPoint = secondEdge.EndVertexPoint;
        if (!sxl(firstEdge, endVertexPoint, tolerance))
          return false;
        if (!CheckPointsFromEdgeCurve(firstEdge, secondEdge, tolerance))
          return false;
        if (!CheckPointsFromEdgeCurve(secondEdge, firstEdge, tolerance))
          return false;
      }
      return true;
    }

    /// <summary>
    /// Checks 14 interior parameters of the target edge at k/15 of its interval, for k = 1 to 14;
    /// the ends are not sampled. For example, the interval [0, 3] gives 0.2, 0.4, up to 2.8. A
    /// target that is neither a TransformedEdge nor an Edge makes the cast throw
    /// InvalidCastException.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckPointsFromEdgeCurve(
      IEdge srcEdge,
      IEdge targEdge,
      double tolerance)
    {
      OblaLio.TransformedEdge transformedEdge = targEdge as OblaLio.TransformedEdge;
      Interval interval = transformedEdge == null ? ((Edge) targEdge).Interval : transformedEdge.Interval;
      for (int index = 1; index < 15; ++index)
      {
        double val1_2 = (interval.End - interval.Start) * (double) index / 15.0;
        Point3D point = ((IHasCurve) targEdge).Evaluate(interval.Start + val1_2).Point;
        if (!sxl(srcEdge, point, tolerance))
          return false;
      }
      return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckIfAllEdgesAreUsedTwice(
      List<IEdge> edges,
      double tolerance,
      EntityInfoHelper entityInfo)
    {
      // objSet1 holds the edges already checked or claimed as a partner, so each pair is counted
      // only once, from its earlier member.
      HashSet<IEdge> objSet1 = new HashSet<IEdge>();
      for (int index1 = 0; index1 < edges.Count; ++index1)
      {
        IEdge edge1 = edges[index1];
        if (!objSet1.Add(edge1))
          continue;
        OblaLio.TransformedEdge transformedEdge1 = edge1 as OblaLio.TransformedEdge;
        int edgeClusterIndex1 = entityInfo.GetEdgeClusterIndex(edge1);
        // A non-transformed edge needs a cluster index of at least 1. A transformed edge with
        // index 0 is still allowed but can only pair through the geometric test below.
        if (edgeClusterIndex1 < 1 && transformedEdge1 == null)
          return false;
        int num = 1;
        // An unclaimed edge in the last position has no later edge to pair with, so the check
        // fails.
        if (index1 + 1 >= edges.Count)
          return false;
        long idx1 = edgeClusterIndex1;
        for (int index2 = index1 + 1; index2 < edges.Count; ++index2)
        {
          IEdge edge2 = edges[index2];
          OblaLio.TransformedEdge edge3 = edge2 as OblaLio.TransformedEdge;
          int edgeClusterIndex2 = entityInfo.GetEdgeClusterIndex(edge2);
          // Matching nonzero cluster indexes count as a pair without geometry. Only when either
          // edge is transformed does the full AreEdgesCoincident test run.
          if (idx1 != 0L && edgeClusterIndex1 == edgeClusterIndex2)
          {
            ++num;
            objSet1.Add(edge2);
          }
          else if (transformedEdge1 != null || edge3 != null)
          {
            Box edgeBoundingBox2 = entityInfo.GetEdgeBoundingBox(edge2);
            Box edgeBoundingBox1 = entityInfo.GetEdgeBoundingBox(edge1);
            if (AreEdgesCoincident(edge1, edgeBoundingBox1, edge2, edgeBoundingBox2, tolerance))
            {
              ++num;
              objSet1.Add(edge2);
            }
          }
        }
        // The count includes the edge itself. For example, with [a, b, c, d], where a and c share
        // cluster 5 and b and d share cluster 7, both counts are 2 and the method returns true.
        // Three edges in one cluster give 3 and fail.
        if (num != 2)
          return false;
      }
      return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreEqual(
      SPAposition* first,
      SPAposition* second,
      double tolerance)
    {
      // Each coordinate difference is first rejected alone against LengthAccuracy + tolerance,
      // then the squared Euclidean distance must be strictly below tolerance squared.
      double num1 = *abza(first) - *abza(second);
      if (Math.Abs(num1) > Accuracy.LengthAccuracy + tolerance)
        return false;
      double num2 = *abyz(first) - *abyz(second);
      if (Math.Abs(num2) > Accuracy.LengthAccuracy + tolerance)
        return false;
      double num3 = *abyy(first) - *abyy(second);
      if (Math.Abs(num3) > Accuracy.LengthAccuracy + tolerance)
        return false;
      // For example, with tolerance 0.1 and a difference of 0.07 on every axis, each axis passes
      // but the squared sum 0.0147 is not below 0.01, so the result is false. With tolerance 0
      // this test can never pass.
      return num2 * num2 + num1 * num1 + num3 * num3 < tolerance * tolerance;
    }

    /// <summary>
    /// Indexes with an 8-byte (double) stride from the base address stored at the slot acdu
    /// returns; the overload without _Pos returns the base itself.
    /// </summary>
    internal static unsafe double* DerefRealVectIterator(std.qa* _This, ulong _Pos)
    {
      double** elements = (double**)acdu((std.qe*)_This);
      return (double*)((long)(_Pos * 8UL) + *(long*)elements);
    }

    internal static unsafe double* DerefRealVectIterator(std.qa* _This)
    {
      return (double*)(*(long*)acdu((std.qe*)_This));
    }

    internal static unsafe void SuffixReturnAllocator(std.qa* _This)
    {
      sxx(_This);
    }

    internal static unsafe SPAposition* DerefSPAposIterator(std.km* _This)
    {
      return (SPAposition*)(*(long*)alne((std.mj*)_This));
    }

    internal static unsafe void SuffixReturnAllocator(std.km* _This)
    {
      sxy(_This);
    }

    internal static unsafe double** DerefRealVectContainer(std.qa* _This)
    {
      return (double**)acdu((std.qe*)_This);
    }

    internal static unsafe SPAposition** DerefSPAposContainer(std.km* _This)
    {
      return (SPAposition**)alne((std.mj*)_This);
    }

    internal static unsafe std.qd* GetRealVectorData(std.qa* _Mymemptr)
    {
      return acdu((std.qe*)_Mymemptr);
    }

    internal static unsafe std.qb* GetRealVectorAllocator(std.qa* _Mymemptr)
    {
      return acdv((std.qe*)_Mymemptr);
    }

    internal static unsafe void OrphanRealVectorIterators(std.qa* _Mymemptr)
    {
      abqf((std._Container_base0*)acdu((std.qe*)_Mymemptr));
    }

    internal static unsafe void DestroyRealRange(std.qa* _Mymemptr, double* _First, double* _Last)
    {
      acdz(_First, _Last, acdv((std.qe*)_Mymemptr));
    }

    internal static unsafe std.mf* GetPositionVectorData(std.km* _Mymemptr)
    {
      return alne((std.mj*)_Mymemptr);
    }

    internal static unsafe std.qc* GetPositionVectorAllocator(std.km* _Mymemptr)
    {
      return acdw((std.mj*)_Mymemptr);
    }

    internal static unsafe void OrphanPositionVectorIterators(std.km* _Mymemptr)
    {
      abqf((std._Container_base0*)alne((std.mj*)_Mymemptr));
    }

    internal static unsafe void DestroyPositionRange(std.km* _Mymemptr, SPAposition* _First, SPAposition* _Last)
    {
      acea(_First, _Last, acdw((std.mj*)_Mymemptr));
    }

    internal static unsafe double* UnfancyReal(double* _Ptr)
    {
      return _Ptr;
    }

    internal static unsafe SPAposition* UnfancyPosition(SPAposition* _Ptr)
    {
      return _Ptr;
    }

    /// <summary>
    /// A capacity above the limit that syt reports sends control to syr before sys runs.
    /// </summary>
    internal static unsafe void ReserveRealVector(std.qa* _Mymemptr, ulong _Newcapacity)
    {
      if (_Newcapacity > syt(_Mymemptr))
                syr();
      sys(_Mymemptr, _Newcapacity);
    }

    /// <summary>
    /// The tag only selects this overload. aceh fills _Count values from _Dest using the allocator
    /// from acdv and returns its result.
    /// </summary>
    internal static unsafe double* ValueInitializeReals(std.qa* _Mymemptr, double* _Dest, ulong _Count, std._Value_init_tag _Tag)
    {
      std.qb* alB = acdv((std.qe*)_Mymemptr);
      return aceh(_Dest, _Count, alB);
    }

    /// <summary>
    /// Same shape as ReserveRealVector, with syw as the limit, syu on excess and syv doing the
    /// reserve.
    /// </summary>
    internal static unsafe void ReservePositionVector(std.km* _Mymemptr, ulong _Newcapacity)
    {
      if (_Newcapacity > syw(_Mymemptr))
                syu();
      syv(_Mymemptr, _Newcapacity);
    }

    internal static unsafe SPAposition* ValueInitializePositions(std.km* _Mymemptr, SPAposition* _Dest, ulong _Count, std._Value_init_tag _Tag)
    {
      std.qc* acdwB = acdw((std.mj*)_Mymemptr);
      return acei(_Dest, _Count, acdwB);
    }

    internal static unsafe std.qb* GetRealVectorAllocatorConst(std.qa* me)
    {
      return alns((std.qe*)me);
    }

    internal static unsafe std.qc* GetPositionVectorAllocatorConst(std.km* me)
    {
      return alnt((std.mj*)me);
    }

    internal static unsafe void TransferNewSerializerBytes(NewAcisSerializer* _This, byte[] buffer, ulong startAt, ulong length)
    {
    }

    /// <summary>
    /// The position is read from StreamProvider.GetStream(); _This is not used.
    /// </summary>
    internal static unsafe long GetNewSerializerPosition(NewAcisSerializer* _This)
    {
      return StreamProvider.GetStream().Position;
    }

    /// <summary>
    /// Seeks absolutely from the start of the stream and returns the new position that Stream.Seek
    /// reports.
    /// </summary>
    internal static unsafe long SeekNewSerializer(NewAcisSerializer* _This, long streamPos)
    {
      return StreamProvider.GetStream().Seek(streamPos, SeekOrigin.Begin);
    }

    internal static unsafe void CloseNewSerializer(NewAcisSerializer* _This)
    {
      acge((BinaryFile*)_This);
    }

    internal static unsafe void TransferOldSerializerBytes(OldAcisSerializer* _This, byte[] buffer, ulong length)
    {
    }

    /// <summary>
    /// Stream.ReadByte returns -1 at end of stream, and Convert.ToByte throws OverflowException on
    /// -1, so a read past the end throws instead of returning a marker. A byte of 200 comes back as
    /// -56 after the sbyte cast.
    /// </summary>
    internal static unsafe sbyte ReadOldSerializerByte(OldAcisSerializer* _This)
    {
      return (sbyte) Convert.ToByte(StreamProvider.GetStream().ReadByte());
    }

    internal static unsafe int GetOldSerializerState(OldAcisSerializer* _This)
    {
      return 0;
    }

    internal static unsafe void WriteOldSerializerByte(OldAcisSerializer* _This, sbyte _C)
    {
      // The cast keeps the bit pattern, so -1 is written as 255.
      StreamProvider.GetStream().WriteByte((byte) _C);
    }

    internal static unsafe long GetOldSerializerPosition(OldAcisSerializer* _This)
    {
      return StreamProvider.GetStream().Position;
    }

    internal static unsafe long SeekOldSerializer(OldAcisSerializer* _This, long streamPos)
    {
      return StreamProvider.GetStream().Seek(streamPos, SeekOrigin.Begin);
    }

    internal static unsafe void CloseOldSerializer(OldAcisSerializer* _This)
    {
      acge((BinaryFile*)_This);
    }

    /// <summary>
    /// The interface tests are checked in the order plane, cylinder, cone, sphere, torus; the first
    /// match builds the body with the given u and v ranges. Any other surface gives null.
    /// </summary>
    internal static unsafe BODY* MakeAnalyticSurfaceBody(ISurface analytic, double uMin, double uMax, double vMin, double vMax)
    {
      IPlane plane = analytic as IPlane;
      ICylinder cylinder = analytic as ICylinder;
      ICone cone = analytic as ICone;
      ISphere sphere = analytic as ISphere;
      ITorus torus = analytic as ITorus;
      if (plane != null)
        return taf(plane, uMin, uMax, vMin, vMax);
      if (cylinder != null)
        return tal(cylinder, uMin, uMax, vMin, vMax);
      if (cone != null)
        return tam(cone, uMin, uMax, vMin, vMax);
      if (sphere != null)
        return tan(sphere, uMin, uMax, vMin, vMax);
      if (torus != null)
        return tao(torus, uMin, uMax, vMin, vMax);
      return null;
    }

    /// <summary>
    /// Both degrees are set to -1 before the spline test, so a non-spline surface leaves -1 in both
    /// outputs and returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetSplineDegreeUV(
      surface* acisSurface,
      int* uDegree,
      int* vDegree)
    {
      *uDegree = -1;
      *vDegree = -1;
      if (SUR_is_exact_spline(acisSurface) == 0)
        return false;
      bs3_surf_def* bs3SurfDef = acgg(abpq((spline*)acisSurface));
      *uDegree = bs3_surface_degree_u(bs3SurfDef);
      *vDegree = bs3_surface_degree_v(bs3SurfDef);
      return true;
    }

    /// <summary>
    /// Same flag handling as DeletePcurve: achj runs, bit 0 of del decides whether the 40-byte
    /// block is freed, and bit 2 picks delete over abmr.
    /// </summary>
    internal static unsafe void* DeleteModelerState(modeler_state* _This, uint del)
    {
      achj(_This);
      if ((del & 1U) != 0U)
      {
        if ((del & 4U) == 0U)
          abmr((void*)_This, 40UL);
        else
          delete((void*)_This, 40UL);
      }
      return (void*)_This;
    }

    /// <summary>
    /// Returns a three-way result. true means the points and distance were set; false means
    /// subcurves exist but none gave a result through tbs; null means the curve is neither a point
    /// curve nor split into subcurves, and the caller must handle it some other way. distance is
    /// written only when the result is true.
    /// </summary>
    internal static bool? TrimmedCurvePreProcessGetClosestSpan(
      ITrimmedCurve trimmedCurve,
      IBoundedSpatialWithExtremePointsAndSpan bounded,
      ref Point3D firstPoint,
      ref Point3D secondPoint,
      ref double distance)
    {
      double distance1 = 0.0;
      // A point curve gives its origin and that origin's projection onto bounded, with their
      // separation as the distance.
      if (trimmedCurve.Curve is IPointCurve pointCurve)
      {
        firstPoint = pointCurve.Origin;
        Point3D origin = pointCurve.Origin;
        secondPoint = bounded.ProjectPoint(origin);
        Vector vector = firstPoint - secondPoint;
        distance = vector.Magnitude;
        return new bool?(true);
      }
      if (trimmedCurve.SubCurves.Count > 0)
      {
        double? nullable = new double?();
        foreach (ITrimmedCurve subCurve in trimmedCurve.SubCurves)
        {
          Point3D point3D1 = new Point3D();
          Point3D point3D2 = new Point3D();
          // A subcurve replaces the best so far only when its distance is smaller beyond length
          // accuracy, so near-ties keep the earlier subcurve. For example, distances 2.0, 1.5 and
          // 1.5 keep the second subcurve.
          if (tbs((IBoundedSpatialWithExtremePointsAndSpan) subCurve, bounded, ref point3D1, ref point3D2, ref distance1) && (!nullable.HasValue || Accuracy.LengthIsNegative(distance1 - nullable.Value)))
          {
            nullable = new double?(distance1);
            firstPoint = point3D1;
            secondPoint = point3D2;
          }
        }
        if (!nullable.HasValue)
          return new bool?(false);
        distance = nullable.Value;
        return new bool?(true);
      }
      return new bool?();
    }

    /// <summary>
    /// Walks the ring of coedges from acau(edge) through acat, and returns the first coedge whose
    /// abmm(acaw(...)) result is the given face. Null inputs give null.
    /// </summary>
    internal static unsafe COEDGE* FindCoedgeOnFace(EDGE* edge, FACE* face)
    {
      if (edge == null || face == null)
        return null;
      COEDGE* edge1 = acau(edge);
      COEDGE* coedge = edge1;
      if (coedge == null)
        return null;
      do
      {
        if ((void*)abmm(acaw(coedge)) == (void*)face)
          return coedge;
        coedge = acat(coedge);
        // Stops after one full turn around the ring, and also on a null link, so a ring without
        // the face ends with null.
        if (coedge == edge1)
          return null;
      }
      while (coedge != null);
      return null;
    }

    internal static unsafe void RegisterDebugHandler(UnmanagedDebug* debugHandler)
    {
    }

    internal static unsafe void UnmanagedAssert([MarshalAs(UnmanagedType.U1)] bool condition, sbyte* conditionString, sbyte* file, int line)
    {
    }

    internal static unsafe void UnmanagedAssert(int condition, sbyte* conditionString, sbyte* file, int line)
    {
    }

    internal static unsafe void AcisApiAssert(
      [MarshalAs(UnmanagedType.U1)] bool condition,
      sbyte* descriptionString,
      sbyte* file,
      int line)
    {
    }

    internal static unsafe void AcisApiAssert(
      int condition,
      sbyte* descriptionString,
      sbyte* file,
      int line)
    {
    }

    internal static unsafe void
    UnmanagedAssertWithDescription([MarshalAs(UnmanagedType.U1)] bool condition, sbyte* conditionString, sbyte* descriptionString, sbyte* file, int line)
    {
    }

    internal static unsafe void UnmanagedAssertWithDescription(int condition, sbyte* conditionString, sbyte* descriptionString, sbyte* file, int line)
    {
    }

    internal static unsafe void DebugMessage(sbyte* str)
    {
    }

    internal static unsafe void DebugMessage(sbyte* str1, sbyte* str2)
    {
    }

    internal static unsafe void DebugInfo(sbyte* str)
    {
    }

    internal static unsafe void DebugInfo(sbyte* str1, sbyte* str2)
    {
    }

    /// <summary>
    /// Runs acif on the result and the source, both viewed as ATTRIB, and returns the result
    /// pointer.
    /// </summary>
    internal static unsafe ATTRIB_NONMANIFOLD* CopyNonManifoldAttribute(ATTRIB_NONMANIFOLD* result, ATTRIB_NONMANIFOLD* source)
    {
      acif((ATTRIB*)result, (ATTRIB*)source);
      return result;
    }

    /// <summary>
    /// Slot 0 and slot 2 give ATTRIB_NONMANIFOLD_TYPE. A negative slot is shifted up by one and
    /// passed to aciu, slot 1 is passed to aciu unchanged, and slots above 2 give -1. For example,
    /// slot -1 asks aciu for slot 0, and slot 3 returns -1.
    /// </summary>
    internal static unsafe int GetNonManifoldAttributeType(ATTRIB_NONMANIFOLD* _This, int slot)
    {
      if (slot == 0)
        return ATTRIB_NONMANIFOLD_TYPE;
      if (slot < 0)
        return aciu((ATTRIB*)_This, slot + 1);
      if (slot > 2)
        return -1;
      return slot == 2 ? ATTRIB_NONMANIFOLD_TYPE : aciu((ATTRIB*)_This, slot);
    }

    internal static unsafe uint GetNonManifoldAttributeSize(ATTRIB_NONMANIFOLD* me)
    {
      return 80;
    }

    /// <summary>
    /// This wrapper and the ones after it pass the attribute straight to a base ATTRIB function
    /// after a pointer cast, with no other steps.
    /// </summary>
    internal static unsafe void ScanNonManifoldAttribute(ATTRIB_NONMANIFOLD* _This, ENTITY** entities, SCAN_TYPE reason)
    {
      acih((ATTRIB*)_This, entities, reason);
    }

    internal static unsafe void CopyNonManifoldAttributeData(ATTRIB_NONMANIFOLD* _This, ATTRIB_NONMANIFOLD* source)
    {
      acir((ATTRIB*)_This, (ATTRIB*)source);
    }

    internal static unsafe void ReleaseNonManifoldAttribute(ATTRIB_NONMANIFOLD* _This)
    {
      aciq((ATTRIB*)_This);
    }

    internal static unsafe void DebugNonManifoldAttribute(ATTRIB_NONMANIFOLD* _This, _iobuf* f)
    {
      acin((ATTRIB*)_This, f);
    }

    internal static unsafe void FinishNonManifoldAttribute(ATTRIB_NONMANIFOLD* _This)
    {
      acil((ATTRIB*)_This);
    }

    internal static unsafe int GetNonManifoldAttributeLevel(ATTRIB_NONMANIFOLD* _This)
    {
      return acik((ATTRIB*)_This);
    }
}
