/*
 * Turns a set of closed loops into hatch geometry: concentric inward offsets, a spiral that links
 * those offset layers, parallel lines clipped to the region, rectangular and triangular point
 * grids, and symbols clipped by every loop. Loops are ranked by how deeply they are nested
 * (SetLoopsLevel), and Separate groups them into pieces that each hold one outer loop plus the
 * non-outer loops inside it. Offset offsets each loop, merges overlapping results and returns null
 * unless the result can still form a boundary; HatchConcentricImp repeats Separate and Offset
 * layer by layer. HatchSpiral walks those layers and records visited loops in each boundary's
 * bLoopInterrupted flags, so spirals sharing those flags are built one after another.
 * HatchParallel rotates the loops so the hatch direction becomes horizontal, clips scan lines in
 * parallel, then rotates the segments back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics;
using OblaLio.Hatching;

namespace OblaLio.Hatching
{
	/// <summary>
	/// ClassName: Boundary
	/// </summary>
	public class Boundary
	{
		/// <summary>
		/// Copied from the constructor argument; positions in this array match the flags in
		/// bLoopInterrupted and the LoopIndex stored in LoopWithId, so the order must not change.
		/// </summary>
		private readonly Loop[] loops;	/* 循环边界 */
		/// <summary>
		/// One flag per loop at the same index. In this code a flag is only ever set to true, by
		/// HatchSpiral when a spiral has passed through that loop.
		/// </summary>
		private bool[] bLoopInterrupted;

		/// <summary>
		/// Computed on first access by uniting each loop's box, starting from Box.Empty; the lambda
		/// reads the collection passed to the constructor, not the copied array.
		/// </summary>
		private readonly Lazy<Box> box;

		/// <summary>
		/// Boundary constructor.
		/// </summary>
		/// <param name="loops"></param>
		public Boundary(ICollection<Loop> loops)
		{
			// Debug-only checks: every loop is outer, inner or zero-turning, and turning loops
			// need at least one outer loop. IsLoopsAbleToFormBoundary tests the same conditions at
			// run time before Offset builds a Boundary.
			Debug.Assert(loops.All(loop => loop.IsOuter || loop.IsInner || loop.Turning == 0));
			Debug.Assert(loops.Any(loop => loop.IsOuter) || loops.All(loop => loop.Turning == 0));
			this.loops = loops.ToArray();
			this.bLoopInterrupted = new bool[loops.Count];
			for (int i = 0; i < this.bLoopInterrupted.Length; ++i) this.bLoopInterrupted[i] = false;

			// 延迟加载Box信息
			this.box = new Lazy<Box>(() => loops.Select(poly => poly.Box).Aggregate(Box.Empty, Box.Unite));
		}

		/// <summary>
		/// Try to classify the a set of loops into outer loops and inner loops.
		/// </summary>
		/// <param name="loops">A set of loops.</param>
		/// <param name="outerLoops">When this method return ture, will be a loop set of outer loops,
		///  otherwise, a empty set.</param>
		/// <param name="innerLoops">When this method return ture, will be a loop set of inner loops,
		///  otherwise, a empty set.</param>
		/// <returns>When the <paramref name="loops"/> doesn't contain any loop,
		/// or doesn't include self-intersecting loops,
		/// but it is still not able to distinguish a outer loop or inner loop, return false, otherwise return true.</returns>
		public static bool TryClassifyLoops(
			ICollection<Loop> loops,
			out ICollection<Loop> outerLoops,
			out ICollection<Loop> innerLoops)
		{
			// A loop that is not simple makes classification fail; TryGetHelper.Failed fills both
			// out parameters.
			if (loops.Any(loop => !loop.IsSimple))
				return TryGetHelper.Failed(out outerLoops, out innerLoops);

			int loopCount = loops.Count;
			List<Loop> outers_list = new List<Loop>(loopCount);
			List<Loop> inners_list = new List<Loop>(loopCount);

			// The outs are set before the empty check, so an empty input returns true with two
			// empty lists.
			outerLoops = outers_list;
			innerLoops = inners_list;

			if (loopCount == 0)
				return true;

			// Maps each loop to the list of loops that contain it (ContainsLoop with true, true).
			Dictionary<Loop, List<Loop>> outer_relation_map
				= loops.ToDictionary(x => x, loop => loops.Where(other => other.ContainsLoop(loop, true, true)).ToList());

			// Inverts the map: each container points to the array of loops inside it. A loop that
			// contains nothing gets no entry, which is why the lookup further down checks
			// ContainsKey.
			var inner_relation_map = outer_relation_map
				.SelectMany(entry => entry.Value, (entry, outer) => new { inner = entry.Key, outer })
				.GroupBy(arg => arg.outer, arg => arg.inner)
				.ToDictionary(group => group.Key, group => group.ToArray());

			// Peels the nesting one depth at a time: loops with no remaining container are roots
			// and go alternately to the outer and the inner list. Example: A contains B, B
			// contains C; round 1 A is outer, round 2 B is inner, round 3 C is outer.
			bool bClassifyOuterLoop = true;
			while (outer_relation_map.Count > 0)
			{
				List<Loop> rootLoops = outer_relation_map.Where(entry => entry.Value.Count == 0).Select(entry => entry.Key)
					.ToList();
				// The map is not empty, yet every loop left is still contained by another one, so
				// no depth can be assigned.
				if (rootLoops.Count == 0)
				{
					// 如果有相互重合的线
					return TryGetHelper.Failed(out outerLoops, out innerLoops);
				}
				if (bClassifyOuterLoop)
					outers_list.AddRange(rootLoops);
				else
					inners_list.AddRange(rootLoops);

				foreach (Loop rootLoop in rootLoops)
				{
					if (inner_relation_map.ContainsKey(rootLoop))
					{
						Loop[] innerLoopArr = inner_relation_map[rootLoop];
						foreach (Loop innerLoop in innerLoopArr)
						{
							// Removing the root from its children's container lists lets those
							// children become roots in the next round.
							outer_relation_map[innerLoop].Remove(rootLoop);
						}
					}
					outer_relation_map.Remove(rootLoop);
				}
				bClassifyOuterLoop = !bClassifyOuterLoop;
			}

			return true;
		}

		/// <summary>
		///  轮廓闭合循环
		/// </summary>
		public ICollection<Loop> Loops
		{
			get { return this.loops; }
		}

		/// <summary>
		/// 每个循环存放一个标志位是否曾经被剪切，有剪切则被设为true
		/// </summary>
		public bool[] IsLoopInterrupted
		{
			get { return bLoopInterrupted; }
		}

		/// <summary>
		/// 所有包含循环中的轮廓信息的综合
		/// </summary>
		public Box Box
		{
			get { return this.box.Value; }
		}

		/// <summary>
		/// 将边界分隔开,每一个循环点集(有序)封装成一个新轮廓
		/// </summary>
		/// <returns></returns>
		public ICollection<Boundary> Separate()
		{
			// Works on a copy so this.loops keeps its order. SetLoopsLevel writes Level onto the
			// shared Loop objects and sorts the copy by ascending level, and the reverse puts the
			// deepest loops first.
			List<Loop> loopList = this.Loops.ToList();
			SetLoopsLevel(loopList, true);
			loopList.Reverse();
			HashSet<Loop> analyzedLoopHashSet = new HashSet<Loop>();		// 分析过的循环集合，用于加速哈希查询
			List<Boundary> boundaryList = new List<Boundary>();
			// Deepest first means an island inside a hole claims its own holes before the
			// enclosing outer loop is reached. Example: outer A, hole B in A, island C in B, hole
			// D in C. The order is D, C, B, A; C claims D, then A claims B but skips D (already
			// analyzed) and C (outer), giving {C,D} and {A,B}.
			foreach (Loop curLoop in loopList)
			{
				List<Loop> containmentLoopList = new List<Loop>();
				if (curLoop.IsOuter)
				{
					containmentLoopList.Add(curLoop);
					analyzedLoopHashSet.Add(curLoop);
					foreach (Loop loop in loopList)
					{
						// An outer loop never joins another outer loop's group, and a loop already
						// claimed by a deeper outer loop is skipped.
						if (curLoop == loop || loop.IsOuter || analyzedLoopHashSet.Contains(loop))
						{
							continue;
						}
						if (curLoop.ContainsLoop(loop, true, true)) //只检查了 包含
						{
							containmentLoopList.Add(loop);
							analyzedLoopHashSet.Add(loop);
						}
					}
				}
				// A zero-turning loop becomes a single-loop Boundary of its own. An inner loop
				// that no outer loop contains ends up in no group.
				if (curLoop.Turning == 0)
				{
					containmentLoopList.Add(curLoop);
					analyzedLoopHashSet.Add(curLoop);
				}
				if (containmentLoopList.Count > 0)
					boundaryList.Add(new Boundary(containmentLoopList));
			}
			return boundaryList;
		}

		/// <summary>
		/// 图形片轮廓向外偏移
		/// </summary>
		/// <param name="offset"></param>
		/// <returns></returns>
		public Boundary Offset(double offset)
		{
			// Each loop is offset on its own in parallel; every task writes only its own slot of
			// curLoopsArr.
			int loopsCount = this.Loops.Count;
			List<Loop>[] curLoopsArr = new List<Loop>[loopsCount];
			List<List<Loop>> resultLoopsList = new List<List<Loop>>();		// 循环偏移的分离结果
			List<Loop> mergedLoopList = new List<Loop>();
			Parallel.For(0, loopsCount, delegate (int i) { curLoopsArr[i] = Offset(loops[i], offset); });
			// Loops whose offset produced nothing, such as zero-turning loops or failed offsets,
			// are dropped here.
			foreach (List<Loop> curLoops in curLoopsArr)
			{
				if (curLoops.Count > 0)
				{
					mergedLoopList.AddRange(curLoops);
					resultLoopsList.Add(curLoops);
				}
			}


			List<Loop> inOffsetBoundaryLoops;

			// Merging runs only when the original boundary had several loops and at least two
			// offset loops came out; otherwise the offset loops are used as they are.
			inOffsetBoundaryLoops = this.Loops.Count == 1 || mergedLoopList.Count < 2 ?
				mergedLoopList : this.MergeSelfSplitLoopList(resultLoopsList, offset);

			// Null means no outer loop encloses the rest or the nesting is invalid;
			// HatchConcentricImp uses null to end that branch of layers.
			if (IsLoopsAbleToFormBoundary(inOffsetBoundaryLoops))
			{
				return new Boundary(inOffsetBoundaryLoops);
			}
			else
			{
				return null;
			}
		}

		#region Offset Help Methods
		/// <summary>
		/// 修剪循环的偏移部分,并分离出一个循环中的多个循环
		/// </summary>
		/// <param name="loop"></param>
		/// <param name="offset"></param>
		/// <returns></returns>
		private List<Loop> Offset(Loop loop, double offset)
		{
			List<Loop> loops = new List<Loop>();
			// Zero-turning loops are not offset and contribute nothing.
			if (loop.Turning == 0)
			{
				return loops;
			}
			Loop secondaryLoop = null;
			List<Loop> validLoops;
			// On failure the loop contributes nothing. Otherwise the valid primary loops are kept,
			// and any secondary loop is split into valid loops using |offset|, with the flag set
			// when the offset is negative.
			if (!loop.GeneratePrimaryOffsetLoop(offset, out validLoops, out secondaryLoop))
			{
				return loops;
			}
			if (validLoops != null)
			{
				loops.AddRange(validLoops.ToArray());
			}
			if (secondaryLoop != null)
			{
				loops.AddRange(secondaryLoop.SelfSplitLoopIntoValidLoops(Math.Abs(offset), offset < 0.0));
			}
			return loops;
		}

		
		/// <summary>
		/// 1. 检查循环是否存在合适的外轮廓(如果是hole则不需要)
		/// 2. 制定合理的循环(Turning)
		/// </summary>
		/// <param name="inLoops"></param>
		/// <returns></returns>
		protected bool IsLoopsAbleToFormBoundary(List<Loop> inLoops)
		{
			if (inLoops == null)
				return false;

			// Sorting by level in place puts a least-nested loop first; if that loop is inner, no
			// outer loop surrounds the set. The list passed in is reordered, and Offset hands that
			// same list to the new Boundary.
			SetLoopsLevel(inLoops, true);
			if (inLoops.Count == 0 || inLoops[0].IsInner)		// 不存在外环
				return false;
			// Same conditions as the constructor's asserts, so a Boundary built from these loops
			// satisfies them.
			if (!inLoops.All(loop => loop.IsOuter || loop.IsInner || loop.Turning == 0))
				return false;

			// 确定存在一个合理的循环(Turning == 0 || IsOuter)
			bool valid = inLoops.Any(loop => loop.IsOuter);
			if (!valid && !inLoops.All(loop => loop.Turning == 0))
				return false;

			return true;
		}



		/// <summary>
		/// 去除链表中的自交部分,并合并分离开的循环
		/// </summary>
		/// <param name="inLoopsList"></param>
		/// <returns></returns>
		private List<Loop> MergeSelfSplitLoopList(List<List<Loop>> inLoopsList, double offset)
		{
			List<Loop> outMergedLoops = new List<Loop>();
			List<Loop> inMergedInnerLoops = new List<Loop>();
			List<Loop> inMergedOuterLoops = new List<Loop>();
			List<Loop> inMergedZeroTurningLoops = new List<Loop>();
			List<Loop> outLoops;
			List<Loop> outSimpleOuterLoops;
			List<Loop> outSimpleInnerLoops;
			List<Loop> outSimpleZeroTurningLoops;
			// Splits every offset result into inner, outer and zero-turning lists; only the inner
			// loops take part in the pairwise folding below.
			foreach (List<Loop> mergedLoops in inLoopsList)
			{
				foreach (Loop mergedLoop in mergedLoops)
				{
					if (mergedLoop.IsInner)
					{
						inMergedInnerLoops.Add(mergedLoop);
					}
					else if (mergedLoop.IsOuter)
					{
						inMergedOuterLoops.Add(mergedLoop);
					}
					else
					{
						inMergedZeroTurningLoops.Add(mergedLoop);
					}
				}
			}
			outLoops = new List<Loop>();
			outSimpleOuterLoops = new List<Loop>();
			outSimpleInnerLoops = new List<Loop>();
			outSimpleZeroTurningLoops = new List<Loop>();
			// One inner loop needs no merging. With two or more, the first two are merged and the
			// result is split by kind: merged outer loops go to outSimpleOuterLoops and inner
			// loops to outLoops.
			if (inMergedInnerLoops.Count == 1)
			{
				outLoops = inMergedInnerLoops;
			}
			else if (inMergedInnerLoops.Count > 1)
			{
				List<Loop> mergeLoopList = new List<Loop>();
				mergeLoopList.AddRange(new Loop[]
				{
					inMergedInnerLoops[0],
					inMergedInnerLoops[1]
				});

				List<Loop> mergedLoops;
				MergeSimpleLoops(mergeLoopList, offset, out mergedLoops);

				ClassifyLoops(mergedLoops, out outSimpleOuterLoops, out outLoops, out outSimpleZeroTurningLoops);
			}
			// Each further inner loop (index 2 and up) is folded into the running results one at a
			// time.
			int num = inMergedInnerLoops.Count;

			// 修剪轮廓
			for (int i = 2; i < num; i++)
			{
				Loop innerLoop = inMergedInnerLoops[i];
				List<Loop> inNotContainedSimpleZeroTurningLoops = new List<Loop>();		// 未被轮廓完全包含的孤立的闭合线
				// Zero-turning pieces lying in innerLoop (ContainsLoop with true, false) are
				// dropped; the others are kept.
				foreach (Loop zeroTurningLoop in outSimpleZeroTurningLoops)
				{
					if (!innerLoop.ContainsLoop(zeroTurningLoop, true, false))
					{
						inNotContainedSimpleZeroTurningLoops.Add(zeroTurningLoop);		// 查找没有完全包含在当前DCE的孤立线
					}
				}
				outSimpleZeroTurningLoops = inNotContainedSimpleZeroTurningLoops;
				List<Loop> outSimpleOuterLoops3 = new List<Loop>();
				// Outer pieces lying inside innerLoop are dropped. The others are merged with it,
				// and only the outer and zero-turning pieces of that merge are kept; its inner
				// pieces are not.
				foreach (Loop simpleOuterLoop in outSimpleOuterLoops)
				{
					if (!innerLoop.ContainsLoop(simpleOuterLoop, true, true))
					{
						List<Loop> mergeLoopList = new List<Loop>();
						mergeLoopList.AddRange(new Loop[]
						{
							innerLoop,
							simpleOuterLoop
						});
						List<Loop> mergedLoops;
						MergeSimpleLoops(mergeLoopList, offset, out mergedLoops);
						foreach (Loop mergedLoop in mergedLoops)
						{
							if (mergedLoop.IsOuter)
							{
								outSimpleOuterLoops3.Add(mergedLoop);
							}
							else if (mergedLoop.Turning == 0)
							{
								outSimpleZeroTurningLoops.Add(mergedLoop);
							}
						}
					}
				}
				outSimpleOuterLoops = outSimpleOuterLoops3;
				List<Loop> outLoops2 = new List<Loop>();
				bool containsLoop = false;
				// If an earlier inner loop already contains innerLoop, the scan stops and outLoops
				// stays as it was, so innerLoop adds nothing.
				for (int i2 = 0; i2 < outLoops.Count; i2++)
				{
					if (outLoops[i2].ContainsLoop(innerLoop, true, true))
					{
						containsLoop = true;
						break;
					}
					// Earlier inner loops lying inside innerLoop are neither merged nor copied to
					// outLoops2, so they leave the result.
					if (!innerLoop.ContainsLoop(outLoops[i2], true, true))
					{
						List<Loop> mergeLoopList = new List<Loop>();
						mergeLoopList.AddRange(new Loop[]
						{
							innerLoop,
							outLoops[i2]
						});		// 合并两个图形
						List<Loop> mergedLoops;
						// A successful merge replaces innerLoop with the merged inner loop, so
						// later comparisons use the grown loop. When the two loops do not
						// intersect, MergeSimpleLoops returns false and the earlier loop is kept
						// as it is.
						if (MergeSimpleLoops(mergeLoopList, offset, out mergedLoops))
						{
							foreach (Loop mergedLoop in mergedLoops)
							{
								if (mergedLoop.IsInner)
								{
									innerLoop = mergedLoop;
								}
								else if (mergedLoop.IsOuter && !innerLoop.ContainsLoop(mergedLoop, true, true))
								{
									outSimpleOuterLoops.Add(mergedLoop);
								}
								else if (mergedLoop.Turning == 0)
								{
									outSimpleZeroTurningLoops.Add(mergedLoop);
								}
							}
						}
						else
						{
							outLoops2.Add(outLoops[i2]);
						}
					}
				}
				if (!containsLoop)
				{
					outLoops2.Add(innerLoop);
					outLoops = outLoops2;
				}
			}
			// The surviving inner loops are merged once more with the outer offset loops.
			// Zero-turning and leftover outer pieces are then appended without merging.
			List<Loop> remainingLoops = new List<Loop>();
			remainingLoops.AddRange(outLoops);
			remainingLoops.AddRange(inMergedOuterLoops);
			this.MergeSimpleLoops(remainingLoops, offset, out outMergedLoops);
			outMergedLoops.AddRange(inMergedZeroTurningLoops);
			outMergedLoops.AddRange(outSimpleZeroTurningLoops);
			outMergedLoops.AddRange(outSimpleOuterLoops);
			return outMergedLoops;
		}

		/// <summary>
		/// 分类循环:InnerLoop, OuterLoop, ZeroTurningLoop
		/// </summary>
		/// <param name="inLoopList"></param>
		/// <param name="outerLoopList"></param>
		/// <param name="innerLoopList"></param>
		/// <param name="zeroTurningLoopList"></param>
		private void ClassifyLoops(List<Loop> inLoopList, out List<Loop> outerLoopList, out List<Loop> innerLoopList, out List<Loop> zeroTurningLoopList)
		{
			outerLoopList = new List<Loop>();
			innerLoopList = new List<Loop>();
			zeroTurningLoopList = new List<Loop>();
			// The checks run in order: IsOuter, then IsInner; anything else counts as
			// zero-turning.
			foreach (Loop loop in inLoopList)
			{
				if (loop.IsOuter)
				{
					outerLoopList.Add(loop);
				}
				else if (loop.IsInner)
				{
					innerLoopList.Add(loop);
				}
				else
				{
					zeroTurningLoopList.Add(loop);
				}
			}
		}

		/// <summary>
		/// 子多个循环并进行修剪直至不能修剪
		/// </summary>
		/// <param name="inLoopList"></param>
		/// <param name="offset"></param>
		/// <param name="result"></param>
		/// <returns></returns>
		private bool MergeSimpleLoops(List<Loop> inLoopList, double offset, out List<Loop> result)
		{
			result = new List<Loop>();
			List<IntersectionPoint> inIntersectionPointList = new List<IntersectionPoint>();
			int inLoopNums = inLoopList.Count;
			// Collects intersections for each unordered pair (j < m) exactly once, passing both
			// loop indices along.
			for (int j = 0; j < inLoopNums; j++)
			{
				for (int m = j + 1; m < inLoopNums; m++)
				{
					List<IntersectionPoint> intPtList;
					Loop.FindIntersectionsBetweenLoops(inLoopList[j], j, inLoopList[m], m, out intPtList, true);
					inIntersectionPointList.AddRange(intPtList);
				}
			}
			// Without intersections nothing is merged: the input is only filtered, with the
			// containment checks off, and false tells the caller no merge took place.
			if (inIntersectionPointList.Count == 0)
			{
				result = ChooseValidLoops(inLoopList, inLoopList.Any(loop => loop.IsOuter), false, false, false);
				return false;
			}
			foreach (IntersectionPoint ip in inIntersectionPointList)
			{
				// An intersection lying strictly inside any of the loops is flagged
				// IsInsideInnerLoop.
				if (inLoopList.Any(loop => loop.GetContainment((Point)ip) == Containment.Inside))
				{
					ip.IsInsideInnerLoop = true;
				}
			}
			// PointInfoList receives the intersections as an array in list order, because each
			// merged node refers to an intersection by its index in inIntersectionPointList.
			PointInfoList pIL = new PointInfoList(inLoopList, inIntersectionPointList.ToArray());
			List<List<PointInfoList.PointNode>> mergedMultiPointX = pIL.MergeMultiLoops();

			int mergedCount = mergedMultiPointX.Count;
			for (int m = 0; m < mergedCount; m++)
			{
				PointInfoList.PointNode[] pointNodes = mergedMultiPointX[m].ToArray();
				List<Point> mergedPoints = new List<Point>();
				foreach (var node in pointNodes)
				{
					// A vertex node names its source loop and vertex index; any other node indexes
					// an intersection point.
					if (node.bLoopVertex)
					{
						Point point = inLoopList[node.loopId].Polyline.Points[node.index];
						mergedPoints.Add(point);
					}
					else
					{
						int index = node.index;
						mergedPoints.Add((Point)inIntersectionPointList[index]);
					}
				}

				Point[] points;
				// A chain that cannot form a closed polyline at this offset is dropped. A chain
				// that can is split into valid loops plus at most one zero-turning loop.
				if (Polyline.IsPointArrayAbleToFormClosedPolyline(mergedPoints.ToArray(), offset, out points))
				{
					Polyline poly = new Polyline(points);
					Loop mergedLoop = new Loop(poly, null);
					List<Loop> mergedValidLoops;
					Loop zeroLoop;
					mergedLoop.SelfSplitZeroTurningLoops(out mergedValidLoops, out zeroLoop);
					result.AddRange(mergedValidLoops);
					if (zeroLoop != null)
						result.Add(zeroLoop);
				}
			}
			// The final filter allows an outer loop inside an inner loop and checks containment
			// between each loop and the loops one level up.
			result = this.ChooseValidLoops(result, inLoopList.Any(loop => loop.IsOuter), false, true, true);
			return true;
		}
		/// <summary>
		/// 寻找有效的循环(Level不同的两个循环不能发生相交)
		/// </summary>
		/// <param name="inLoopList"></param>
		/// <param name="bParentLoopsHasOuterLoop"></param>
		/// <param name="bHaveIntersections"></param>
		/// <param name="bOuterLoopCanBeInsideOfInnerLoop"></param>
		/// <param name="bCheckLoopContainment"></param>
		/// <returns></returns>
		private List<Loop> ChooseValidLoops(List<Loop> inLoopList, bool bParentLoopsHasOuterLoop, bool bHaveIntersections = false, 
			bool bOuterLoopCanBeInsideOfInnerLoop = false, bool bCheckLoopContainment = true)
		{
			List<Loop> outLoops = new List<Loop>();
			// Levels are assigned without reordering the list. Zero-turning loops are always kept.
			SetLoopsLevel(inLoopList, false);
			foreach (Loop curLoop in inLoopList)
			{
				if (curLoop.Turning == 0)
				{
					outLoops.Add(curLoop);
					continue;
				}
				
				bool bValid = true;
				bool bCurLoopIsOuter = curLoop.IsOuter;
				bool bCurLoopIsInner = curLoop.IsInner;
				foreach (Loop otherLoop in inLoopList)
				{
					// A loop is compared only with turning loops exactly one level above it (its
					// direct containers), and only when bCheckLoopContainment is set.
					if (curLoop != otherLoop && otherLoop.Turning != 0 && otherLoop.Level == curLoop.Level - 1 && bCheckLoopContainment)
					{
						bool bOtherLoopContainsCurLoop = otherLoop.ContainsLoop(curLoop, false, true);
						// Rejected when: an outer loop lies directly in an outer loop; an inner
						// loop lies directly in an inner loop; or any loop lies directly in an
						// inner loop and bOuterLoopCanBeInsideOfInnerLoop is false.
						if (bCurLoopIsOuter && otherLoop.IsOuter && bOtherLoopContainsCurLoop)
						{
							bValid = false;
							break;
						}
						if (bCurLoopIsInner && otherLoop.IsInner && bOtherLoopContainsCurLoop)
						{
							bValid = false;
							break;
						}
						if (otherLoop.IsInner && bOtherLoopContainsCurLoop && !bOuterLoopCanBeInsideOfInnerLoop)
						{
							bValid = false;
							break;
						}
					}
				}
				// A top-level loop must match the parent set: a level-1 outer loop is rejected
				// when the parents had no outer loop, and a level-1 inner loop is rejected when
				// they had one.
				if ((curLoop.IsOuter && curLoop.Level == 1 && !bParentLoopsHasOuterLoop) || 
					(curLoop.IsInner && curLoop.Level == 1 && bParentLoopsHasOuterLoop))
				{
					bValid = false;
				}
				if (bValid)
				{
					outLoops.Add(curLoop);
				}
			}
			return outLoops;
		}

		/// <summary>
		/// 设置循环的层级
		/// </summary>
		/// <param name="inLoopList"></param>
		/// <param name="bSortLoopsAccordingToLevel"></param>
		private void SetLoopsLevel(List<Loop> inLoopList, bool bSortLoopsAccordingToLevel = false)
		{
			// 拷贝一份循环的副本
			List<Loop> loopsCopy = new List<Loop>(inLoopList);
			// Each round gives the current level to every remaining loop that no other remaining
			// loop contains, then removes those loops. Example: A contains B, B contains C gives
			// A=1, B=2, C=3. Level is written onto the Loop objects themselves.
			int level = 0;
			while (loopsCopy.Count > 0)
			{
				++level;
				List<Loop> removeLoopList = new List<Loop>();
				foreach (Loop curLoop in loopsCopy)
				{
					bool isContained = true;
					foreach (Loop otherLoop in loopsCopy)
					{
						if(curLoop != otherLoop && otherLoop.ContainsLoop(curLoop,true,true))
						{
							isContained = false;
							break;
						}
					}
					if (isContained)
					{
						curLoop.Level = level;
						removeLoopList.Add(curLoop);
					}
				}
				foreach (Loop removeLoop in removeLoopList)
				{
					loopsCopy.Remove(removeLoop);
				}
			}
			// Selection sort by level. For equal levels FindMinLevelLoop returns the earlier loop,
			// so ties keep their original order.
			if (bSortLoopsAccordingToLevel)
			{
				loopsCopy = new List<Loop>(inLoopList);
				inLoopList.Clear();
				while (loopsCopy.Count > 0)
				{
					Loop minLevelLoop = this.FindMinLevelLoop(loopsCopy);
					inLoopList.Add(minLevelLoop);
					loopsCopy.Remove(minLevelLoop);
				}
			}
		}

		/// <summary>
		/// 找到轮廓中具有最小的Level的那个循环
		/// </summary>
		/// <param name="loops"></param>
		/// <returns></returns>
		private Loop FindMinLevelLoop(ICollection<Loop> loops)
		{
			// Returns null for an empty collection. The strict comparison keeps the first loop
			// among those with equal minimum Level.
			if (loops.Count == 0)
			{
				return null;
			}
			Loop minLevelLoop = null;
			foreach (Loop loop in loops)
			{
				minLevelLoop = minLevelLoop == null ? loop : (minLevelLoop.Level > loop.Level ? loop : minLevelLoop);
			}
			return minLevelLoop;
		}

		#endregion //Offset Help Methods

		/// <summary>
		/// 同心轮廓填充: 逐层向内偏移轮廓
		/// </summary>
		/// <param name="spacing"></param>
		/// <returns></returns>
		public ICollection<Boundary> HatchConcentric(double spacing)
		{
			// Flattens the layers in order; the first entry is this boundary itself.
			List<Boundary> boundaryList = new List<Boundary>();
			foreach (ICollection<Boundary> layer in HatchConcentricImp(spacing))
			{
				boundaryList.AddRange(layer);
			}
			return boundaryList;
		}

		/// <summary>
		/// 同心轮廓填充,按层返回偏移结果(第一层为自身)
		/// </summary>
		/// <param name="spacing"></param>
		/// <returns></returns>
		private ICollection<List<Boundary>> HatchConcentricImp(double spacing)
		{
			List<List<Boundary>> layerList = new List<List<Boundary>>();
			// A zero spacing yields no layers at all, not even this boundary.
			if (Length.IsZero(spacing))
			{
				return layerList;
			}
			// Layer 0 is this boundary unseparated; every later layer holds separated pieces, each
			// offset inward by |spacing|.
			List<Boundary> curLayer = new List<Boundary>();
			curLayer.Add(this);
			layerList.Add(curLayer);
			curLayer = Separate().ToList();
			do
			{
				List<Boundary> nextLayer = new List<Boundary>();
				foreach (Boundary curBoundary in curLayer)
				{
					// The offset is always inward, whatever the sign of spacing. Each offset
					// result is separated again, so every boundary in the next layer has one outer
					// loop or is a single zero-turning loop.
					Boundary offsetBoundary = curBoundary.Offset(-Math.Abs(spacing));
					if (offsetBoundary != null)
					{
						nextLayer.AddRange(offsetBoundary.Separate());
					}
				}
				if (nextLayer.Count > 0)
				{
					layerList.Add(nextLayer);
				}
				curLayer = nextLayer;
			} while (curLayer.Count > 0);
			return layerList;
		}

		/// <summary>
		/// 从给定的起始循环开始,逐层连接生成一条螺旋线
		/// </summary>
		/// <param name="layerArray"></param>
		/// <param name="firstLoopWithId"></param>
		/// <param name="spacing"></param>
		/// <returns></returns>
		private List<Polyline> HatchSpiral(Boundary[][] layerArray, LoopWithId firstLoopWithId, double spacing)
		{
			List<Polyline> polylineList = new List<Polyline>();
			Loop firstLoop = firstLoopWithId.Loop;
			int layerIndex = firstLoopWithId.LayerIndex;
			int boundaryIndex = firstLoopWithId.BoundaryIndex;
			int loopIndex = firstLoopWithId.LoopIndex;
			// The start loop is flagged first, so FindFirstUninterruptedLoops will not return it
			// again.
			layerArray[layerIndex][boundaryIndex].IsLoopInterrupted[loopIndex] = true;
			// No spiral from a zero-turning loop or when spacing is not greater than zero by
			// Length.Compare.
			if (firstLoopWithId == null || firstLoop.Turning == 0 || Length.Compare(spacing, 0.0) != 1)
			{
				return polylineList;
			}
			int layerCount = layerArray.Length;
			// An outer loop in the last layer, or an inner loop in layer 0, has no next layer to
			// step into, so its own polyline is returned. Outer loops step to higher layer indices
			// and inner loops toward layer 0.
			if ((firstLoop.IsOuter && layerIndex == layerCount - 1) || (firstLoop.IsInner && layerIndex == 0))
			{
				polylineList.Add(firstLoop.Polyline);
				return polylineList;
			}

			Loop curLoop = firstLoop;
			List<Point> spiralPoints = new List<Point>();
			int nexLayerIndex = curLoop.IsOuter ? layerIndex + 1 : layerIndex - 1;
			Boundary[] nexLayer = null;
			HashSet<int> usedEdgeIndexSet = new HashSet<int>();
			Direction linkEdgeDir = Direction.Undefined;
			int startEdgeIndex = -1;
			int endEdgeIndex = -1;
			while ((firstLoop.IsOuter && nexLayerIndex < layerCount) || (firstLoop.IsInner && nexLayerIndex > -1))
			{
				if (linkEdgeDir.IsDefined)
				{
					startEdgeIndex = curLoop.FindSpiralStartEdgeIndex(usedEdgeIndexSet);
					Vector edgeVector = curLoop.Edge(startEdgeIndex).Vector;
					linkEdgeDir = curLoop.IsOuter ? new Direction(edgeVector.X, edgeVector.Y) : new Direction(-edgeVector.X, -edgeVector.Y);
				}
				nexLayer = layerArray[nexLayerIndex];
				int nexBoundaryIndex, nexLoopIndex, nexEdgeIndex;
				// Picks the loop and start vertex in the next layer; the search only considers
				// unflagged loops whose first vertex lies inside curLoop.
				bool bFound = FindNextSpiralBoundaryLoopAndStartEdgeIndex(curLoop, linkEdgeDir, nexLayer, out nexBoundaryIndex, out nexLoopIndex, out nexEdgeIndex);
				Loop nexLoop = nexLayer[nexBoundaryIndex].loops[nexLoopIndex];
				Point nexStartPoint = nexLoop.Vertex(nexEdgeIndex);
				Direction halfLineDir = firstLoop.IsInner ? linkEdgeDir : new Direction(-linkEdgeDir.X, -linkEdgeDir.Y);
				// A half-line from the next start point, along halfLineDir, finds where curLoop is
				// cut so the spiral can leave it there.
				List<KeyValuePair<Point, int>> halfLineIntersections = curLoop.FindIntersectionsWithHalfLine(nexStartPoint, halfLineDir);
				// Stops the spiral when the next start point is more than twice the spacing from
				// the current start edge, when the half-line hits nothing, or when no next loop
				// was found.
				if (curLoop.Edge(startEdgeIndex).Distance(nexStartPoint) > 2.0 * spacing || halfLineIntersections.Count == 0 || !bFound)
				{
					// 无法连接到下一层,收尾当前循环
					if (spiralPoints.Count == 0)
					{
						// If nothing has been collected yet, the whole polyline of curLoop becomes
						// the result.
						spiralPoints.AddRange(curLoop.Polyline.Points);
						break;
					}
					// endEdgeIndex is the vertex before the start, unwrapped past it so the walk
					// visits every vertex once. Example: 5 vertices, start 2 gives (2-1+5)%5=1,
					// then 1+5=6; k runs 2..6, i.e. vertices 2,3,4,0,1.
					endEdgeIndex = (startEdgeIndex - 1 + curLoop.VertexNum) % curLoop.VertexNum;
					endEdgeIndex = endEdgeIndex > startEdgeIndex ? endEdgeIndex : endEdgeIndex + curLoop.VertexNum;
					for (int k = startEdgeIndex; k <= endEdgeIndex; k++)
					{
						spiralPoints.Add(curLoop.Vertex(k % curLoop.VertexNum));
					}
					Point tailStart = curLoop.Vertex(startEdgeIndex);
					Point tailEnd = curLoop.Vertex(endEdgeIndex % curLoop.VertexNum);
					double tailLength = (tailStart - tailEnd).Length;
					// Adds a point on the closing segment that stops spacing short of the start
					// vertex. Example: closing length 10, spacing 3 gives a point 7 from tailEnd
					// and 3 from tailStart.
					if (tailLength > spacing && curLoop.Turning != 0)
					{
						Vector tailVector = (tailStart - tailEnd).Normalize() * (tailLength - spacing);
						spiralPoints.Add(tailEnd + tailVector);
					}
					break;
				}

				// 选取沿循环方向最远的交点作为连接点
				KeyValuePair<Point, int> linkIntersection = halfLineIntersections[0];
				int linkDistance = (linkIntersection.Value + curLoop.VertexNum - startEdgeIndex) % curLoop.VertexNum;
				foreach (KeyValuePair<Point, int> intersection in halfLineIntersections)
				{
					int distance = (intersection.Value + curLoop.VertexNum - startEdgeIndex) % curLoop.VertexNum;
					if (distance > linkDistance)
					{
						linkIntersection = intersection;
						linkDistance = distance;
					}
				}
				// Unwraps the end index past the start. An intersection on the start edge itself
				// gives start+VertexNum, which is a full lap.
				endEdgeIndex = linkIntersection.Value > startEdgeIndex ? linkIntersection.Value : linkIntersection.Value + curLoop.VertexNum;
				for (int k = startEdgeIndex; k <= endEdgeIndex; k++)
				{
					spiralPoints.Add(curLoop.Vertex(k % curLoop.VertexNum));
				}
				// The cut point is added unless it coincides with the last vertex walked.
				if (linkIntersection.Key != curLoop.Vertex(endEdgeIndex % curLoop.VertexNum))
				{
					spiralPoints.Add(linkIntersection.Key);
				}
				// Flags the next loop and moves onto it, starting at the vertex chosen in that
				// layer.
				nexLayer[nexBoundaryIndex].IsLoopInterrupted[nexLoopIndex] = true;
				curLoop = nexLoop;
				nexLayerIndex = curLoop.IsInner ? nexLayerIndex - 1 : nexLayerIndex + 1;
				startEdgeIndex = nexEdgeIndex;
				// When the new loop is in the last layer it gets the same full lap and shortened
				// tail as the closing case above.
				if ((!curLoop.IsInner && nexLayerIndex == layerCount) || (curLoop.IsInner && nexLayerIndex == -1))
				{
					// 最后一层,收尾
					endEdgeIndex = (startEdgeIndex - 1 + curLoop.VertexNum) % curLoop.VertexNum;
					endEdgeIndex = endEdgeIndex > startEdgeIndex ? endEdgeIndex : endEdgeIndex + curLoop.VertexNum;
					for (int k = startEdgeIndex; k <= endEdgeIndex; k++)
					{
						spiralPoints.Add(curLoop.Vertex(k % curLoop.VertexNum));
					}
					Point tailStart = curLoop.Vertex(startEdgeIndex);
					Point tailEnd = curLoop.Vertex(endEdgeIndex % curLoop.VertexNum);
					double tailLength = (tailStart - tailEnd).Length;
					if (tailLength > spacing && curLoop.Turning != 0)
					{
						Vector tailVector = (tailStart - tailEnd).Normalize() * (tailLength - spacing);
						spiralPoints.Add(tailEnd + tailVector);
					}
				}
			}

			// 去除重复点和折返点
			int pointCount = spiralPoints.Count;
			// Removes a vertex when either neighbouring segment has zero length or the two
			// neighbours lie in opposite directions from it. Example: (0,0),(1,0),(2,0): at (1,0)
			// prev=(-1,0), next=(1,0), so (1,0) is removed. k-- rechecks the vertex that moved
			// into position k.
			for (int k = 1; k < pointCount - 1; k++)
			{
				Vector prevVector = spiralPoints[k - 1] - spiralPoints[k];
				Vector nextVector = spiralPoints[k + 1] - spiralPoints[k];
				if (Vector.IsOppositeDirection(prevVector, nextVector) || prevVector.IsZero || nextVector.IsZero)
				{
					spiralPoints.RemoveAt(k);
					k--;
					pointCount--;
				}
			}
			// A polyline needs at least two points.
			if (pointCount >= 2)
			{
				polylineList.Add(new Polyline(spiralPoints));
			}
			return polylineList;
		}

		/// <summary>
		/// 螺旋线填充
		/// </summary>
		/// <param name="spacing"></param>
		/// <returns></returns>
		public ICollection<Polyline> HatchSpiral(double spacing)
		{
			List<Polyline> spiralList = new List<Polyline>();
			// A zero spacing gives no spirals.
			if (Length.IsZero(spacing))
			{
				return spiralList;
			}
			// layerArray holds the same Boundary objects as layerList, so flags set through the
			// array are seen when FindFirstUninterruptedLoops scans the list.
			List<List<Boundary>> layerList = HatchConcentricImp(spacing).ToList();
			Boundary[][] layerArray = new Boundary[layerList.Count][];
			for (int i = 0; i < layerArray.Length; i++)
			{
				layerArray[i] = layerList[i].ToArray();
			}
			List<LoopWithId> firstLoopList;
			// Repeats until every outer and inner loop in every layer has been marked. Each round
			// starts one spiral per loop found that is not nested in another, and these spirals
			// run one after another.
			while ((firstLoopList = FindFirstUninterruptedLoops(layerList)) != null)
			{
				LoopWithId[] firstLoopArr = firstLoopList.ToArray();
				int firstLoopCount = firstLoopArr.Length;
				List<Polyline>[] spiralListArr = new List<Polyline>[firstLoopCount];
				// The spirals are built in order, because they share the
				// IsLoopInterrupted flags of the boundaries in layerArray.
				for (int i = 0; i < firstLoopCount; i++) { spiralListArr[i] = HatchSpiral(layerArray, firstLoopArr[i], Math.Abs(spacing)); }
				foreach (List<Polyline> spirals in spiralListArr)
				{
					spiralList.AddRange(spirals);
				}
			}
			return spiralList;
		}

		/// <summary>
		/// 在下一层中查找螺旋线要连接的循环以及起始边
		/// </summary>
		/// <param name="curLoop"></param>
		/// <param name="linkEdgeDir"></param>
		/// <param name="nexLayer"></param>
		/// <param name="nexBoundaryIndex"></param>
		/// <param name="nexLoopIndex"></param>
		/// <param name="nexEdgeIndex"></param>
		/// <returns></returns>
		private static bool FindNextSpiralBoundaryLoopAndStartEdgeIndex(Loop curLoop, Direction linkEdgeDir, Boundary[] nexLayer, out int nexBoundaryIndex, out int nexLoopIndex, out int nexEdgeIndex)
		{
			// Rotates each candidate vertex into a frame where linkEdgeDir is the x-axis (X = dot,
			// Y = cross) and keeps the lowest rotated Y. Ties go to the smallest X when curLoop is
			// outer and the largest X when it is inner. Example: direction (0,1) maps (x,y) to
			// (y,-x), so the vertex with the largest x wins.
			bool bFound = false;
			nexBoundaryIndex = 0;
			nexLoopIndex = 0;
			// The out indices stay 0 when nothing qualifies; bFound tells the caller whether they
			// are meaningful.
			nexEdgeIndex = 0;
			double dirX = linkEdgeDir.X;
			double dirY = linkEdgeDir.Y;
			// The starting bounds are large sentinel values, so the first candidate checked always
			// wins.
			double minX = 1.00000000376832e+14;
			double maxX = -1.00000000376832e+14;
			double minY = 1.00000000376832e+14;
			int boundaryIndex = 0;
			foreach (Boundary boundary in nexLayer)
			{
				int loopIndex = -1;
				foreach (Loop loop in boundary.Loops)
				{
					loopIndex++;
					// Only loops whose first vertex is inside curLoop and that are not yet flagged
					// are candidates.
					if (curLoop.GetContainment(loop.Vertex(0)) == Containment.Inside && !boundary.bLoopInterrupted[loopIndex])
					{
						for (int vertexIndex = 0; vertexIndex < loop.VertexNum; vertexIndex++)
						{
							Point vertex = loop.Vertex(vertexIndex);
							Point rotatedVertex = new Point(dirX * vertex.X + dirY * vertex.Y, -dirY * vertex.X + dirX * vertex.Y);
							bool bBetter = false;
							if (Length.Compare(rotatedVertex.Y, minY) == -1)
							{
								bBetter = true;
							}
							else if (Length.Equals(rotatedVertex.Y, minY))
							{
								if ((curLoop.IsOuter && rotatedVertex.X < minX) || (curLoop.IsInner && rotatedVertex.X > maxX))
								{
									bBetter = true;
								}
							}
							if (bBetter)
							{
								// minX and maxX both take the winner's X, so the tie test compares
								// against the current best.
								minY = rotatedVertex.Y;
								minX = rotatedVertex.X;
								maxX = rotatedVertex.X;
								nexBoundaryIndex = boundaryIndex;
								nexLoopIndex = loopIndex;
								nexEdgeIndex = vertexIndex;
								bFound = true;
							}
						}
					}
				}
				boundaryIndex++;
			}
			return bFound;
		}

		/// <summary>
		/// 查找所有互不包含的未被剪切的起始循环(先外环,后内环)
		/// </summary>
		/// <param name="boundaryListList"></param>
		/// <returns></returns>
		private static List<LoopWithId> FindFirstUninterruptedLoops(List<List<Boundary>> boundaryListList)
		{
			// Collects unflagged outer loops scanning from layer 0 and stops at the first one
			// whose first vertex lies inside an outer loop already collected. It then collects
			// inner loops from the deepest layer in the same way. Loops skipped here are found in
			// later rounds because their flags are still unset.
			List<LoopWithId> firstLoopList = new List<LoopWithId>();
			HashSet<Loop> excludedLoops = new HashSet<Loop>();
			bool bContained = false;
			LoopWithId outerLoopWithId;
			do
			{
				// excludedLoops keeps the search from returning a loop already collected in this
				// call.
				outerLoopWithId = FindFirstUninterruptedOuterLoop(boundaryListList, excludedLoops);
				if (outerLoopWithId != null && outerLoopWithId.Loop.IsOuter)
				{
					foreach (LoopWithId loopWithId in firstLoopList)
					{
						if (loopWithId.Loop.IsOuter && loopWithId.Loop.GetContainment(outerLoopWithId.Loop.Vertex(0)) == Containment.Inside)
						{
							bContained = true;
							break;
						}
					}
					if (!bContained)
					{
						firstLoopList.Add(outerLoopWithId);
						excludedLoops.Add(outerLoopWithId.Loop);
					}
				}
			} while (outerLoopWithId != null && !bContained);

			bContained = false;
			LoopWithId innerLoopWithId;
			do
			{
				innerLoopWithId = FindFirstUninterruptedInnerLoop(boundaryListList, excludedLoops);
				if (innerLoopWithId != null && innerLoopWithId.Loop.IsInner)
				{
					foreach (LoopWithId loopWithId in firstLoopList)
					{
						if (loopWithId.Loop.IsInner && loopWithId.Loop.GetContainment(innerLoopWithId.Loop.Vertex(0)) == Containment.Inside)
						{
							bContained = true;
							break;
						}
					}
					if (!bContained)
					{
						firstLoopList.Add(innerLoopWithId);
						excludedLoops.Add(innerLoopWithId.Loop);
					}
				}
			} while (innerLoopWithId != null && !bContained);

			// Null ends the round loop in the public HatchSpiral.
			return firstLoopList.Count != 0 ? firstLoopList : null;
		}

		/// <summary>
		/// 从最外层开始查找第一个未被剪切的外环
		/// </summary>
		/// <param name="boundaryListList"></param>
		/// <param name="excludedLoops"></param>
		/// <returns></returns>
		private static LoopWithId FindFirstUninterruptedOuterLoop(List<List<Boundary>> boundaryListList, HashSet<Loop> excludedLoops = null)
		{
			// Scans layers in order, boundaries in order, and returns the first match together
			// with its three indices.
			int layerIndex = 0;
			int boundaryIndex = 0;
			int loopIndex = 0;
			foreach (List<Boundary> boundaryList in boundaryListList)
			{
				boundaryIndex = 0;
				foreach (Boundary boundary in boundaryList)
				{
					Loop loop = boundary.FindFirstUninterruptedOuterLoopImp(out loopIndex, excludedLoops);
					if (loop != null)
					{
						return new LoopWithId(loop, layerIndex, boundaryIndex, loopIndex);
					}
					boundaryIndex++;
				}
				layerIndex++;
			}
			return null;
		}

		/// <summary>
		/// 从最内层开始查找第一个未被剪切的内环
		/// </summary>
		/// <param name="boundaryListList"></param>
		/// <param name="excludedLoops"></param>
		/// <returns></returns>
		private static LoopWithId FindFirstUninterruptedInnerLoop(List<List<Boundary>> boundaryListList, HashSet<Loop> excludedLoops = null)
		{
			// Scans a reversed copy so the deepest layer comes first; layerIndex counts down so
			// the returned index still refers to the original order. Example: 3 layers are scanned
			// as 2, 1, 0.
			List<List<Boundary>> reversedList = new List<List<Boundary>>(boundaryListList);
			reversedList.Reverse();
			int layerIndex = reversedList.Count - 1;
			int boundaryIndex = 0;
			int loopIndex = 0;
			foreach (List<Boundary> boundaryList in reversedList)
			{
				boundaryIndex = 0;
				foreach (Boundary boundary in boundaryList)
				{
					Loop loop = boundary.FindFirstUninterruptedInnerLoopImp(out loopIndex, excludedLoops);
					if (loop != null)
					{
						return new LoopWithId(loop, layerIndex, boundaryIndex, loopIndex);
					}
					boundaryIndex++;
				}
				layerIndex--;
			}
			return null;
		}

		private Loop FindFirstUninterruptedOuterLoopImp(out int index, HashSet<Loop> excludedLoops = null)
		{
			// Outer loops are matched by turning value 1, inner loops by -1 and zero-turning loops
			// by 0.
			return FindFirstUninterruptedLoopImp(out index, 1, excludedLoops);
		}

		private Loop FindFirstUninterruptedInnerLoopImp(out int index, HashSet<Loop> excludedLoops = null)
		{
			return FindFirstUninterruptedLoopImp(out index, -1, excludedLoops);
		}

		private Loop FindFirstUninterruptedZeroTurningLoopImp(out int index, HashSet<Loop> excludedLoops = null)
		{
			return FindFirstUninterruptedLoopImp(out index, 0, excludedLoops);
		}

		/// <summary>
		/// 查找第一个指定Turning且未被剪切的循环
		/// </summary>
		/// <param name="index"></param>
		/// <param name="turning"></param>
		/// <param name="excludedLoops"></param>
		/// <returns></returns>
		private Loop FindFirstUninterruptedLoopImp(out int index, int turning, HashSet<Loop> excludedLoops = null)
		{
			// index tracks the position in Loops that matches IsLoopInterrupted; it is meaningful
			// only when a loop is returned.
			index = -1;
			foreach (Loop loop in Loops)
			{
				++index;
				if (!IsLoopInterrupted[index]
					&& (excludedLoops == null || !excludedLoops.Contains(loop))
					&& turning == loop.Turning)
				{
					return loop;
				}
			}
			return null;
		}


		/// <summary>
		/// 求出(利用轮廓)当前位置和给定的向量方向直线相交的部分 - PICS算法
		/// </summary>
		/// <param name="origin"></param>
		/// <param name="dir"></param>
		/// <returns></returns>
		public IList<Line> ClipLine(Point origin, Direction dir)
		{
			// Clips against each separated piece with border lines kept, concatenating the pieces'
			// segments.
			List<Line> lineList = new List<Line>();
			foreach (Boundary curBoundary in this.Separate())
			{
				lineList.AddRange(Boundary.ClipLine(origin, dir, curBoundary, false, false));
			}
			return lineList;
		}

		/// <summary>
		/// 从头裁剪直线
		/// </summary>
		/// <param name="boundaryList"></param>
		/// <param name="y"></param>
		/// <param name="bRemoveBorderLine"></param>
		/// <returns></returns>
		private static IList<Line> ClipHorizontalLine(IList<Boundary> boundaryList, double y, bool bRemoveBorderLine)
		{
			List<IList<Line>> listsOfLines = new List<IList<Line>>();
			foreach (Boundary curBoundary in boundaryList)
			{
				// Boundaries whose box does not span y are skipped; only non-empty results are
				// kept, so each list has a first line.
				if (curBoundary.Box.ContainsY(y))
				{
					IList<Line> lines = Boundary.ClipHorizontalLine(y, curBoundary, bRemoveBorderLine);
					if (lines.Count > 0)
					{
						listsOfLines.Add(lines);
					}
				}
			}
			// linesArr 里面空间可以存放boundaryList里面相交个数的线，开始对它排序 - bottleneck
			IList<Line>[] linesArr = listsOfLines.ToArray();
			int nums = linesArr.Length;
			// Exchange sort by the X of each list's first segment, so the groups are joined left
			// to right.
			for (int i = 0; i < nums; i++)
			{
				for (int j = i + 1; j < nums; j++)
				{
					if (linesArr[i][0].Start.X > linesArr[j][0].Start.X)		// bottleneck
					{
						IList<Line> removeLoops = linesArr[j];
						linesArr[j] = linesArr[i];
						linesArr[i] = removeLoops;
					}
				}
			}
			List<Line> lineList = new List<Line>();
			foreach (IList<Line> curLineList in linesArr)
			{
				lineList.AddRange(curLineList);
			}
			return lineList;
		}

		/// <summary>
		/// 对给定的轮廓进行沿水平方向的裁剪
		/// </summary>
		/// <param name="y"></param>
		/// <param name="boundary"></param>
		/// <param name="bRemoveBorderLine"></param>
		/// <returns></returns>
		private static IList<Line> ClipHorizontalLine(double y, Boundary boundary, bool bRemoveBorderLine)
		{
			// A horizontal line through (0, y) is clipped with the horizontal flag set.
			return Boundary.ClipLine(new Point(0.0, y), new Direction(1.0, 0.0), boundary, bRemoveBorderLine, true);
		}

		/// <summary>
		/// 对给定的轮廓进行沿水平方向的裁剪
		/// </summary>
		/// <param name="origin"></param>
		/// <param name="dir"></param>
		/// <param name="boundary"></param>
		/// <param name="bRemoveBorderLine"></param>
		/// <param name="bDirectionHorizontal"></param>
		/// <returns></returns>
		private static IList<Line> ClipLine(Point origin, Direction dir, Boundary boundary, bool bRemoveBorderLine, bool bDirectionHorizontal = false)
		{
			// The dominant axis of dir decides whether the box extent and the sort use X or Y;
			// dividing by the larger component keeps the divisor nonzero for any nonzero dir.
			bool isCamphorWordsInhorizontalDirection = System.Math.Abs(dir.X) > System.Math.Abs(dir.Y);
			Point[] corners = boundary.Box.Corners;
			// Corners 0 and 2 are used as opposite corners; the range is widened by a small margin
			// on both sides.
			Range<LengthComparer> bottomLeftTopRightPoint = (isCamphorWordsInhorizontalDirection ?
				new Range<LengthComparer>(new double[]
				{
					corners[0].X - 0.009999999776482582,
					corners[2].X + 0.009999999776482582
				}) :
				new Range<LengthComparer>(new double[]
				{
					corners[0].Y - 0.009999999776482582,
					corners[2].Y + 0.009999999776482582
				}));
			// The rates place the segment's ends on the widened box edges. Example: box x 0..10,
			// origin (0,5), dir (1,0) gives a segment from (-margin,5) to (10+margin,5).
			double startRate = (isCamphorWordsInhorizontalDirection ?
				(bottomLeftTopRightPoint.Start - origin.X) / dir.X :
				(bottomLeftTopRightPoint.Start - origin.Y) / dir.Y);
			Point start = new Point(origin.X + dir.X * startRate, origin.Y + dir.Y * startRate);
			double endRate = (isCamphorWordsInhorizontalDirection ?
				(bottomLeftTopRightPoint.End - origin.X) / dir.X :
				((bottomLeftTopRightPoint.End - origin.Y) / dir.Y));
			Point end = new Point(origin.X + dir.X * endRate, origin.Y + dir.Y * endRate);
			Line line = new Line(start, end);
			List<Point> allIntersectionList = new List<Point>();
			foreach (Loop loop in boundary.Loops)
			{
				// Zero-turning loops are ignored. Outer loops use bRemoveBorderLine as given and
				// inner loops the opposite value.
				if (loop.Turning != 0)
				{
					if (loop.IsOuter)
					{
						allIntersectionList.AddRange(loop.FindIntersectionsWithLine(line, bRemoveBorderLine, bDirectionHorizontal));
					}
					else
					{
						allIntersectionList.AddRange(loop.FindIntersectionsWithLine(line, !bRemoveBorderLine, bDirectionHorizontal));
					}
				}
			}
			if (isCamphorWordsInhorizontalDirection)
			{
				allIntersectionList.Sort(PointComparerByX.Default);
			}
			else
			{
				allIntersectionList.Sort(PointComparerByY.Default);
			}
			List<Line> lineList = new List<Line>();
			// After sorting along the axis, points are paired as (0,1), (2,3), …; each pair is an
			// entry and exit and becomes one segment, and zero-length pairs are dropped.
			for (int i = 0; i < allIntersectionList.Count; i += 2)
			{
				start = allIntersectionList[i];
				end = allIntersectionList[i + 1];
				if (start != end)
				{
					lineList.Add(new Line(start, end));
				}
			}
			return lineList;
		}

		/// <summary>
		/// 平行方向的图线裁剪算法
		/// </summary>
		/// <param name="origin"></param>
		/// <param name="dir"></param>
		/// <param name="spacing"></param>
		/// <returns></returns>
		public ICollection<IList<Line>> HatchParallel(Point origin, Direction dir, double spacing)
		{
			List<IList<Line>> returnHatchList = new List<IList<Line>>();	// 存放裁剪后线(片)的结果集合
			// A negative spacing is treated as its magnitude.
			spacing = System.Math.Abs(spacing);
			if (Length.IsZero(spacing))			// 贯穿全文的阈值比较
			{
				return returnHatchList;
			}
			double dirX = dir.X;
			double dirY = dir.Y;
			Point[] corners = Box.Corners;
			Vector[] arrayTemp = new Vector[corners.Length];
			List<Point> newOffsetList = new List<Point>();
			// 裁剪前在原Box的边界寻求一个适当的外包边界
			for (int i = 0; i < arrayTemp.Length; i++)
			{
				arrayTemp[i] = corners[i] - origin;
				arrayTemp[i] = new Vector(
					dirX * arrayTemp[i].X + dirY * arrayTemp[i].Y, 
					-dirY * arrayTemp[i].X + dirX * arrayTemp[i].Y);
				newOffsetList.Add(arrayTemp[i] + origin);
			}
			// After sorting by Y, index 0 is the lowest rotated corner and index 3 the highest.
			newOffsetList.Sort(PointComparerByY.Default);		// 调整完坐标,让这个空的Box变成一个外围Box
			double newBoxBoundaryY = newOffsetList[0].Y;
			// Scan line i lies at y = i*spacing + origin.Y, for i from startTimes up to but
			// excluding endTimes; the int casts truncate toward zero. Example: origin.Y 0, spacing
			// 2, rotated Y from 3 to 11 gives start 0 and end 7, so lines at y = 0, 2, …, 12.
			int startTimes = (int)((newBoxBoundaryY - origin.Y - spacing)/ spacing);
			int endTimes = (int)((newOffsetList[3].Y - origin.Y + 2.0 * spacing)/ spacing);
#region This Part Works On Defining The New Loops,and They Perpendicular To The Original Loop.
			// 循环定义的新上下文
			List<Loop> newLoops = new List<Loop>();
			foreach (Loop loop in Loops)
			{
				Point[] rotatedPoints = new Point[loop.Polyline.Points.Length];
				// Every point but the last is rotated, and the last is set to the first rotated
				// point so each polyline closes exactly.
				for (int i = 0; i < rotatedPoints.Length - 1; i++)
				{
					Vector arrayTemp2 = loop.Polyline.Points[i] - origin;
					Vector newVec = new Vector( dirX * arrayTemp2.X + dirY * arrayTemp2.Y, -dirY * arrayTemp2.X + dirX * arrayTemp2.Y);
					rotatedPoints[i] = origin + newVec;
				}
				rotatedPoints[rotatedPoints.Length - 1] = rotatedPoints[0];
				newLoops.Add(new Loop(new Polyline(rotatedPoints), null));
			}
#endregion
			Boundary boundaryTemp = new Boundary((new List<Loop>(newLoops)).ToArray());
			// Separate also assigns levels to the rotated loops, so each scan line is clipped per
			// piece.
			var boundaryList = boundaryTemp.Separate().ToList();
			var tempLinesArr = new IList<Line> [Math.Abs(endTimes - startTimes)];
			// One slot per scan line; each parallel task writes only its own slot.
			Parallel.For(startTimes, endTimes, (int i) => { tempLinesArr[i - startTimes] = ClipHorizontalLine(boundaryList, (double)i * spacing + origin.Y, true); });
			foreach (IList<Line> arrTemp in tempLinesArr)
			{
				if (arrTemp.Count > 0)
					returnHatchList.Add(arrTemp);
			}


			int hatchCount = returnHatchList.Count;
			// Exchange sort of the rows by the Y of their first segment, highest first.
			for (int i = 0; i < hatchCount; i++)
			{
				for (int j = i + 1; j < hatchCount; j++)
				{
					if (returnHatchList[i][0].Start.Y < returnHatchList[j][0].Start.Y)
					{
						IList<Line> lineList = returnHatchList[i];
						returnHatchList[i] = returnHatchList[j];
						returnHatchList[j] = lineList;
					}
				}
			}
			// The transposed rotation maps each endpoint back to the original frame; the lines are
			// replaced in place.
			for (int i = 0; i < hatchCount; i++)
			{
				for (int j = 0; j < returnHatchList[i].Count; j++)
				{
					Vector vector1 = returnHatchList[i][j].Start - origin;
					Vector vector2 = new Vector(dirX * vector1.X - dirY * vector1.Y, dirY * vector1.X + dirX * vector1.Y);
					Point start = origin + vector2;
					vector1 = returnHatchList[i][j].End - origin;
					vector2 = new Vector(dirX * vector1.X - dirY * vector1.Y, dirY * vector1.X + dirX * vector1.Y);
					Point end = origin + vector2;
					returnHatchList[i][j] = new Line(start, end);
				}
			}
			return returnHatchList;
		}

		/// <summary>
		/// 方向平行的两条线交叉生成矩形点
		/// </summary>
		/// <param name="origin"></param>
		/// <param name="dir"></param>
		/// <param name="spacingX"></param>
		/// <param name="spacingY"></param>
		/// <returns></returns>
		public ICollection<IList<Point>> HatchRectangularPoints(Point origin, Direction dir, double spacingX, double spacingY)
		{
			// Rows run along dir with spacingY between them and columns run perpendicular with
			// spacingX; the result holds one point list per row.
			ICollection<IList<Line>> horizontalLineListList = this.HatchParallel(origin, dir, spacingY);
			ICollection<IList<Line>> verticalLineListList = this.HatchParallel(origin, new Direction(-dir.Y, dir.X), spacingX);
			return FindIntersections(horizontalLineListList, verticalLineListList);
		}

		/// <summary>
		/// 三角点生成算法 - 水平平行线
		/// </summary>
		/// <param name="origin"></param>
		/// <param name="dir"></param>
		/// <param name="spacingX"></param>
		/// <param name="spacingY"></param>
		/// <returns></returns>
		public ICollection<IList<Point>> HatchTriangularPoints(Point origin, Direction dir, double spacingX, double spacingY)
		{
			List<IList<Point>> hatchTrianglarList = new List<IList<Point>>();
			// Requires spacingY > spacingX/2. dist_d is the height of an isosceles triangle with
			// base spacingX and legs spacingY. Example: spacingX 2, spacingY 2 gives √(4−1) ≈
			// 1.732.
			if (spacingY <= spacingX / 2.0)
			{
				return hatchTrianglarList;
			}
			double dist_d = System.Math.Sqrt(spacingY * spacingY - spacingX * spacingX / 4.0);
			Direction vertDir = new Direction(-dir.Y, dir.X);	// 生成垂直方向的向量
			Point origin1 = origin;
			// The second lattice is shifted half a column along dir and one triangle height
			// across, so with rows 2*dist_d apart the two lattices' rows interleave dist_d apart.
			Point origin2 = origin + new Vector(dir.X * spacingX / 2.0, dir.Y * spacingX / 2.0) + new Vector(vertDir.X * dist_d, vertDir.Y * dist_d);
			
			ICollection<IList<Line>> horizontalLineListList1 = this.HatchParallel(origin1, dir, 2.0 * dist_d);
			ICollection<IList<Line>> verticalLineListList1 = this.HatchParallel(origin1, vertDir, spacingX);
			ICollection<IList<Line>> horizontalLineListList2 = this.HatchParallel(origin2, dir, 2.0 * dist_d);		// 生成新原点的向量集
			ICollection<IList<Line>> verticalLineListList2 = this.HatchParallel(origin2, vertDir, spacingX);
			bool bVertLinesInList1First;
			if (horizontalLineListList1.Count > 0 && horizontalLineListList2.Count > 0)
			{
				// The sign of the offset between the first rows, projected on vertDir, decides
				// which lattice supplies the first row.
				bVertLinesInList1First = Vector.Dot(horizontalLineListList1.First()[0].Start - horizontalLineListList2.First()[0].Start, new Vector(vertDir.X, vertDir.Y)) > 0.0;
			}
			else if (horizontalLineListList1.Count > 0)
			{
				bVertLinesInList1First = true;
			}
			else
			{
				if (horizontalLineListList2.Count <= 0)
					return hatchTrianglarList;
				bVertLinesInList1First = false;
			}
			List<IList<Point>> localHatchTriangleList = FindIntersections(horizontalLineListList1, verticalLineListList1);
			List<IList<Point>> localHatchTriangleList2 = FindIntersections(horizontalLineListList2, verticalLineListList2);
			// The merged array is sized to twice the larger row count, so alternating slots always
			// fit. Slots left empty when the counts differ are dropped from the result.
			IList<Point>[] resultTriangleArr = new IList<Point>[2 * Math.Max(localHatchTriangleList.Count, localHatchTriangleList2.Count)];
			// Lattice 1 fills even slots and lattice 2 odd slots, or the reverse, so their rows
			// alternate.
			int index1 = bVertLinesInList1First ? 0 : 1;			// 交替合并数组算法
			foreach (IList<Point> pointList in localHatchTriangleList)
			{
				resultTriangleArr[index1] = pointList;
				index1 += 2;
			}
			int index2 = bVertLinesInList1First ? 1 : 0;
			foreach (IList<Point> pointList in localHatchTriangleList2)
			{
				resultTriangleArr[index2] = pointList;
				index2 += 2;
			}
			hatchTrianglarList = resultTriangleArr.Where(pointList => pointList != null).ToList();
			return hatchTrianglarList;
		}

		/// <summary>
		/// 裁剪出图像中的所有水平和垂直线段
		/// </summary>
		/// <param name="horizontalLineListList"></param>
		/// <param name="verticalLineListList"></param>
		/// <returns></returns>
		private List<IList<Point>> FindIntersections(ICollection<IList<Line>> horizontalLineListList, ICollection<IList<Line>> verticalLineListList)
		{
			// Each row line is intersected with every column line; every row yields one list,
			// which may be empty.
			List<IList<Point>> hatchTriangleList = new List<IList<Point>>();
			foreach (IList<Line> horLineList in horizontalLineListList)
			{
				IList<Point> intersectionList = new List<Point>();
				foreach (Line horLine in horLineList)
				{
					foreach (IList<Line> vertLineList in verticalLineListList)
					{
						foreach (Line vertLine in vertLineList)
						{
							Point intersection;
							double inHorIntersectionRate, inVertIntersectionRate;
							if (TwoLineSegsRelation.NotParallelAndOneIntersection == 
								Line.FindLineSegIntersection(horLine, vertLine, out intersection, out inHorIntersectionRate, out inVertIntersectionRate))
							{
								double inHorLineLength = horLine.Vector.Length;
								double inVertLineLength = vertLine.Vector.Length;
								bool isHorLineIntersectionRateZero = Line.IsRateZero(inHorIntersectionRate);			// 阈值比较函数
								bool isVertLineIntersectionRateZero = Line.IsRateZero(inVertIntersectionRate);
								bool isShortHorLineLength = Line.IsShortLineLength(inHorLineLength);
								bool isShortVertLineLength = Line.IsShortLineLength(inVertLineLength);

								// Crossings at the start of either segment are dropped: for a
								// short segment by its rate test, otherwise when rate*length falls
								// below the small tolerance. Crossings at a segment's end are
								// kept. Example: length 10 with rate 0 gives distance 0 and is
								// dropped; rate 1 is kept.
								if (!(isHorLineIntersectionRateZero
									&& isShortHorLineLength)
									&& (!(inHorIntersectionRate * inHorLineLength < 2.0000000000000002e-07) 
										|| isShortHorLineLength)
									&& !(isVertLineIntersectionRateZero 
										&& isShortVertLineLength)
									&& (!(inVertIntersectionRate * inVertLineLength < 2.0000000000000002e-07) 
											|| isShortVertLineLength)
									)
								{
									intersectionList.Add(intersection);
								}
							}
						}
					}
				}
				hatchTriangleList.Add(intersectionList);
			}
			return hatchTriangleList;
		}

		/// <summary>
		/// 将polyline图形应用到图像片的裁剪算法之中
		/// </summary>
		/// <param name="polyline"></param>
		/// <param name="transform"></param>
		/// <returns></returns>
		public ICollection<Polyline> ClipPolyline(Polyline polyline, Matrix transform)
		{
			// The transformed polyline is clipped by each loop in turn, and the pieces from one
			// loop feed the next. Once a step yields nothing, the result is empty.
			List<Polyline> polylineList = new List<Polyline>();
			polylineList.Add(transform * polyline);
			foreach (Loop loop in Loops)
			{
				List<Polyline> clipPolylineList = new List<Polyline>();
				foreach (Polyline inpolyline in polylineList)
				{
					clipPolylineList.AddRange(loop.ClipPolyline(inpolyline));
				}
				polylineList = clipPolylineList;
			}
			return polylineList;
		}

		/// <summary>
		/// Pairs a placement's grid row and column with its clipped pieces, so results produced in
		/// parallel can be ordered afterwards.
		/// </summary>
		private class ClippedPolylines
		{
			public ClippedPolylines(int row, int column, ICollection<Polyline> polylines)
			{
				this.row = row;
				this.column = column;
				this.polylines = polylines;
			}


			public int Row
			{
				get { return row; }
			}

			public int Column
			{
				get { return column; }
			}

			public ICollection<Polyline> Polylines
			{
				get { return polylines; }
			}

			public class Comparer : IComparer<ClippedPolylines>
			{
				/// <summary>
				/// Rows descend and columns ascend within a row. Example: (1,0), (0,2), (1,-1)
				/// sorts to (1,-1), (1,0), (0,2).
				/// </summary>
				public int Compare(ClippedPolylines a, ClippedPolylines b)
				{
					if (a.Row == b.Row)
					{
						return a.Column.CompareTo(b.Column);
					}
					return -a.Row.CompareTo(b.Row);
				}
				public static readonly Comparer Default = new Comparer();
			}

			private int row;
			private int column;
			private ICollection<Polyline> polylines;
		}

		/// <summary>
		/// Locates a loop by layer index, index of its boundary within that layer, and position in
		/// that boundary's Loops, so HatchSpiral can set the matching flag.
		/// </summary>
		private class LoopWithId
		{
			public LoopWithId(Loop loop, int layerIndex, int boundaryIndex, int loopIndex)
			{
				Loop = loop;
				LayerIndex = layerIndex;
				BoundaryIndex = boundaryIndex;
				LoopIndex = loopIndex;
			}

			public Loop Loop { get; set; }
			public int LayerIndex { get; set; }
			public int BoundaryIndex { get; set; }
			public int LoopIndex { get; set; }
		}

		/// <summary>
		/// 恒等布局
		/// </summary>
		/// <param name="symbol"></param>
		/// <param name="placements"></param>
		/// <param name="intervalX"></param>
		/// <param name="intervalY"></param>
		/// <returns></returns>
		public ICollection<Polyline> HatchSymbol(Symbol symbol, IEnumerable<Matrix> placements, double intervalX, double intervalY)
		{
			List<Polyline> polylineList = new List<Polyline>();
			Matrix[] arrayTemp = placements.ToArray();
			// No placements gives an empty result.
			if (arrayTemp.Length == 0)
			{
				return polylineList;
			}
			int mulOfplacementsArr = arrayTemp.Length;
			Point[] firstBoundaryTemp = symbol.Box.Corners;
			// The reference center is the symbol box center transformed by the first placement;
			// every placement's row and column are measured from it.
			Point baseCenter = firstBoundaryTemp[0] + 0.5 * (firstBoundaryTemp[2] - firstBoundaryTemp[0]);
			baseCenter = arrayTemp[0] * baseCenter;
			
			ClippedPolylines[] clipedRowCols = new ClippedPolylines[mulOfplacementsArr];
			// Each parallel task writes only its own slot; sorting afterwards gives a
			// deterministic row and column order.
			Parallel.For(0, mulOfplacementsArr, (int i) => { clipedRowCols[i] = HatchSymbol(symbol, arrayTemp[i], baseCenter, intervalX, intervalY); });

			List<ClippedPolylines> listOfClipedRowCols = new List<ClippedPolylines>(clipedRowCols);
			listOfClipedRowCols.Sort(ClippedPolylines.Comparer.Default);
			foreach (ClippedPolylines currowcol in listOfClipedRowCols)
			{
				polylineList.AddRange(currowcol.Polylines);
			}
			return polylineList;
		}

		/// <summary>
		/// 被调用的裁剪图形的方法
		/// </summary>
		/// <param name="symbol"></param>
		/// <param name="placement"></param>
		/// <param name="baseCenter"></param>
		/// <param name="intervalX"></param>
		/// <param name="intervalY"></param>
		/// <returns></returns>
		private ClippedPolylines HatchSymbol(Symbol symbol, Matrix placement, Point baseCenter, double intervalX, double intervalY)
		{
			Point[] firstBoundaryTemp2 = symbol.Box.Corners;
			Point currentCenterPoint = firstBoundaryTemp2[0] + (firstBoundaryTemp2[2] - firstBoundaryTemp2[0]) / 2.0;
			currentCenterPoint = placement * currentCenterPoint;
			// Row and column are the placed center's offset from baseCenter divided by the
			// interval and rounded. Example: an offset of 9.6 with interval 5 gives 1.92, so row
			// 2. Math.Round rounds midpoints to even, so 2.5 becomes 2.
			int row = (int)Math.Round((currentCenterPoint.Y - baseCenter.Y) / intervalY);
			int column = (int)Math.Round((currentCenterPoint.X - baseCenter.X) / intervalX);
			List<Polyline> polylineList = new List<Polyline>();
			foreach (Polyline polyline in symbol.Polylines)
			{
				polylineList.AddRange(ClipPolyline(polyline, placement));
			}
			return new ClippedPolylines(row, column, polylineList);
		}
	}
}
