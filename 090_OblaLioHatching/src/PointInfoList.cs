/*
 * Builds, for one or more closed polylines, a list of nodes per edge, sorted by rate along that
 * edge. Each edge starts with its vertex node at rate 0.0, and each intersection adds or reuses a
 * node on both edges it names, and the two nodes link to each other. SelfSplit (loop 0 only) and
 * MergeMultiLoops walk these lists by moving to an edge's next node and jumping through its link
 * to the crossing edge, collecting each walk that returns to its start. The walks set bUsed and
 * never clear it, so each result depends on what earlier walks on the same instance used.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Hatching
{
    public class PointInfoList
    {
        #region Constructors

        /// <summary>
        /// In the single-loop form every node gets loop id 0. Each intersection's Line0Id and
        /// Line1Id must be edge indices below polylineEdgeSize.
        /// </summary>
        public PointInfoList(int polylineEdgeSize, IntersectionPoint[] intersections)
        {
            this.pnListArrList = new List<List<PointNode>[]>();
            List<PointNode>[] pnListArr = new List<PointNode>[polylineEdgeSize];
            this.pnListArrList.Add(pnListArr);
            this.pnCount += polylineEdgeSize;
            for (int i = 0; i < polylineEdgeSize; i++)
            {
                pnListArr[i] = new List<PointNode>();
                pnListArr[i].Add(new PointNode(i, i, 0.0, new List<PointNode>(), true, false, 0, false));
            }

            this.intersectionArr = intersections;
            // This records only whether any intersection exists.
            bNeedBeSplit = ( intersectionArr.Length != 0 );
            for (int i = 0; i < intersectionArr.Length; i++)
            {
                int lineId0 = intersectionArr[i].Line0Id;
                int lineId1 = intersectionArr[i].Line1Id;
                // When a rate lies within Resolution of an existing node, that node is returned
                // instead of a new one. Such a node gathers links from several intersections, so
                // its pointNodeList has more than one entry.
                PointNode pn0 = this.InsertSplitPoint(i, lineId0, intersectionArr[i].Rate0, i);
                PointNode pn1 = this.InsertSplitPoint(i, lineId1, intersectionArr[i].Rate1, i);
                pn0.pointNodeList.Add(pn1);
                pn1.pointNodeList.Add(pn0);
            }
        }

        /// <summary>
        /// Loop ids are positions in loopList. Each loop has one edge fewer than its point count,
        /// because its polyline repeats the first point at the end. Intersections address nodes by
        /// Loop0Id/Line0Id and Loop1Id/Line1Id.
        /// </summary>
        public PointInfoList(List<Loop> loopList, IntersectionPoint[] intersections )
        {
            this.pnListArrList = new List<List<PointNode>[]>();
            this.pnCount = 0;
            int loopId = 0;
            foreach (Loop loop in loopList)
            {
                int polylineEdgeSize = loop.Polyline.Points.Length - 1;
                this.pnCount += polylineEdgeSize;
                List<PointNode>[] pnListArr = new List<PointNode>[polylineEdgeSize];
                for (int i = 0; i < polylineEdgeSize; i++)
                {
                    pnListArr[i] = new List<PointNode>();
                    pnListArr[i].Add(new PointNode(i, i, 0.0, new List<PointNode>(), true, false, loopId, false));
                }
                pnListArrList.Add(pnListArr);
                loopId++;
            }
            this.intersectionArr = intersections;
            bNeedBeSplit = (intersectionArr.Length != 0);
            for (int i = 0; i < intersectionArr.Length; i++)
            {
                int loop0Id = intersectionArr[i].Loop0Id;
                int loop1Id = intersectionArr[i].Loop1Id;
                int lineId0 = intersectionArr[i].Line0Id;
                int lineId1 = intersectionArr[i].Line1Id;
                double rate0 = intersectionArr[i].Rate0;
                double rate1 = intersectionArr[i].Rate1;
                bool bInsideInnerLoop = intersectionArr[i].IsInsideInnerLoop;

                PointNode pn0 = this.InsertSplitPoint(i, lineId0, rate0, i, loop0Id, bInsideInnerLoop);
                PointNode pn1 = this.InsertSplitPoint(i, lineId1, rate1, i, loop1Id, bInsideInnerLoop);
                pn0.pointNodeList.Add(pn1);
                pn1.pointNodeList.Add(pn0);
            }

        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs in two phases. Phase one takes each unused node with several links and the node
        /// after it along its own loop (the next on the edge, or the next edge's vertex), then
        /// looks for a link of each on the same loop. On success it marks the first node and that
        /// link of the second as used and emits them as a two-node list. Phase two repeatedly
        /// starts at an unused node, follows GetNextPointNode until it is back at the start, and
        /// emits each closed walk.
        /// </summary>
        public List<List<PointNode>> MergeMultiLoops()
        {
            List<List<PointNode>> pnInnerListList = new List<List<PointNode>>();
            List<PointNode> excludedPNList = new List<PointNode>();

            // Find closed loop(s) by finding multi overlap point(s).
            PointNode firstPN;
            int firstPNId;
            while (this.FindUnusedMultiOverlapPointNode(excludedPNList, out firstPN, out firstPNId))
            {
                int firstLoopId = firstPN.loopId;
                int firstEdgeId = firstPN.edgeId;

                PointNode secondPN = (firstPNId != this.pnListArrList[firstLoopId][firstEdgeId].Count - 1) ? this.pnListArrList[firstLoopId][firstEdgeId][firstPNId + 1] : this.pnListArrList[firstLoopId][(firstEdgeId + 1) % this.pnListArrList[firstLoopId].Length][0];
                List<PointNode> firstList = firstPN.pointNodeList;
                List<PointNode> secondList = secondPN.pointNodeList;
                PointNode targetNode = null;
                foreach (PointNode first in firstList)
                {
                    foreach (PointNode second in secondList)
                    {
                        if (first.loopId == second.loopId)
                        {
                            targetNode = second;
                            break;
                        }
                    }
                    if (targetNode != null)
                        break;
                }

                // Excluding the node stops FindUnusedMultiOverlapPointNode from returning it
                // again, since the node stays unused and the loop would otherwise never end.
                if (targetNode == null)
                {
                    excludedPNList.Add(firstPN);
                    continue;
                }

                firstPN.bUsed = true;
                targetNode.bUsed = true;
                List<PointNode> list = new List<PointNode>();
                list.Add(firstPN);
                list.Add(targetNode);

                pnInnerListList.Add(list);
            }
            List<PointNode> pnInnerList = new List<PointNode>();
            while (this.FindUnusedPointNode(out firstPN, out firstPNId))
            {
                firstPN.bUsed = true;
                // A start node flagged inside an inner loop is already marked used here and yields
                // no walk.
                if (!firstPN.bInsideInnerLoop)
                {
                    pnInnerList.Add(firstPN);
                    int startLoopId = firstPN.loopId;
                    int startEdgeId = firstPN.edgeId;
                    int nCount = 1;
                    int nextEdgeId, nextPNId, nextLoopId;
                    this.GetNextPointNode(startLoopId, startEdgeId, firstPNId, out nextEdgeId, out nextPNId, out nextLoopId);
                    // The walk stops on reaching the starting loop, edge and position, and the
                    // start node is not appended again.
                    while (startLoopId != nextLoopId || startEdgeId != nextEdgeId || firstPNId != nextPNId)
                    {
                        if (firstPN.bInsideInnerLoop)
                        {
                            pnInnerList = null;
                            break;
                        }
                        // More steps than there are nodes means the walk cannot close, so the
                        // partial list is dropped.
                        if (++nCount > this.pnCount)
                        {
                            pnInnerList = null;
                            break;
                        }
                        pnInnerList.Add(this.pnListArrList[nextLoopId][nextEdgeId][nextPNId]);
                        int nPreviousEdgeId = nextEdgeId;
                        int nPreviousPNId = nextPNId;
                        int nPreviousLoopId = nextLoopId;
                        this.GetNextPointNode(nPreviousLoopId, nPreviousEdgeId, nPreviousPNId, out nextEdgeId, out nextPNId, out nextLoopId);
                    }
                    if (pnInnerList != null)
                    {
                        pnInnerListList.Add(pnInnerList);
                    }
                    pnInnerList = new List<PointNode>();
                }
                else
                    continue;
            }
            return pnInnerListList;
        }

        /// <summary>
        /// Prefers the first unused node without links, which is a vertex that no intersection
        /// reached. Failing that, it returns the last unused linked node in scan order, and it
        /// returns false once all nodes are used.
        /// </summary>
        private bool FindUnusedPointNode( out PointNode outPN, out int outPNId)
        {
            outPN = null;
            outPNId = -1;

            PointNode firstOtherPN = null;
            int firstOtherPNId = -1;
            foreach (List<PointNode>[] pnListArr in this.pnListArrList)
            {
                foreach (List<PointNode> pnList in pnListArr)
                {
                    int vpnId = -1;
                    foreach (PointNode vpn in pnList)
                    {
                        vpnId++;
                        if (!vpn.bUsed && vpn.pointNodeList.Count == 0)
                        {
                            outPN = vpn;
                            outPNId = vpnId;
                            return true;
                        }
                        else if (!vpn.bUsed)
                        {
                            firstOtherPN = vpn;
                            firstOtherPNId = vpnId;
                        }
                    }
                }
            }
            if (firstOtherPN != null)
            {

                outPN = firstOtherPN;
                outPNId = firstOtherPNId;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Scans loops, edges and nodes in order and returns the first unused node with more than
        /// one link that is not excluded. outPNId is the node's position in its edge list.
        /// </summary>
        private bool FindUnusedMultiOverlapPointNode(List<PointNode> excludedPNList, out PointNode outPN, out int outPNId)
        {
            outPN = null;
            outPNId = -1;
            foreach (List<PointNode>[] pnListArr in this.pnListArrList)
            {
                foreach (List<PointNode> pnList in pnListArr)
                {
                    int pnId = -1;
                    foreach (PointNode pn in pnList)
                    {
                        ++pnId;
                        if (!pn.bUsed && pn.pointNodeList.Count > 1 && !excludedPNList.Any(excludedPN => excludedPN == pn))
                        {
                            outPN = pn;
                            outPNId = pnId;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Splits loop 0 into cycles, each starting at the first unused vertex. nAvailablePNCount
        /// starts at the vertex count and drops for each vertex reached, and below zero the list is
        /// discarded. For example, in a four-edge loop whose edges 0 and 2 cross, with A on edge 0
        /// linked to B on edge 2, the walks give V0, B, V3 and then V1, V2, A.
        /// </summary>
        public List<List<PointNode>> SelfSplit()
        {
            List<PointNode>[] pnListArr0 = this.pnListArrList[0];
            List<List<PointNode>> pnListArr = new List<List<PointNode>>();
            List<PointNode> pnList = new List<PointNode>();
            int nEdgeSize = pnListArr0.Length;
            int nAvailablePNCount = nEdgeSize;
            while( nAvailablePNCount > 0 )
            {
                int nFirstLoopEdgeId = 0;
                for (; nFirstLoopEdgeId < nEdgeSize; ++nFirstLoopEdgeId )
                {
                    if ( !pnListArr0[nFirstLoopEdgeId][0].bUsed )
                        break;
                }
                // Every vertex is already used, so no cycle can start.
                if ( nFirstLoopEdgeId == nEdgeSize )
                    break;

                pnList.Add( pnListArr0[ nFirstLoopEdgeId ][ 0 ] );
                pnListArr0[nFirstLoopEdgeId][0].bUsed = true;
                --nAvailablePNCount;

                int nNextEdgeId, nNextPNId;
                this.GetNextPointNode( nFirstLoopEdgeId, 0, out nNextEdgeId, out nNextPNId );
                
                while ( nNextEdgeId != nFirstLoopEdgeId || nNextPNId != 0 )
                {
                    pnList.Add( pnListArr0[ nNextEdgeId ][ nNextPNId ] );
                    // Only vertex nodes sit at position 0, so this counts the vertices reached.
                    if ( nNextPNId == 0 )
                        --nAvailablePNCount;
                    if ( nAvailablePNCount < 0 )
                    {
                        pnList = null;
                        break;
                    }
                    int nPreviousEdgeId = nNextEdgeId;
                    int nPreviousPNId = nNextPNId;
                    this.GetNextPointNode( nPreviousEdgeId, nPreviousPNId, out nNextEdgeId, out nNextPNId );
                }

                if ( pnList != null )
                {
                    pnListArr.Add( pnList );
                }
                pnList = new List<PointNode>();
            }

            return pnListArr;
        }

        /// <summary>
        /// Walk step for MergeMultiLoops. When the next node along the edge (or the next edge's
        /// vertex at an edge's end) has links, the walk does not enter it but moves to one of its
        /// linked nodes. It prefers an unused link, then an unused node linked from a link, then a
        /// link with fewer than two links, and finally the first link. The chosen node is located
        /// by scanning its edge list and is marked used.
        /// </summary>
        private void GetNextPointNode(int inLoopId, int inEdgeId, int inPNId, out int outEdgeId, out int outPNId, out int outLoopId )
        {
            List<PointNode>[] pnListArr = this.pnListArrList[inLoopId];
            // If the node is the last node of the edge.
            if (inPNId == pnListArr[inEdgeId].Count - 1)
            {
                int nNextEdgeId = (inEdgeId + 1) % pnListArr.Length;
                int nnNextPNId = 0;
                // A vertex without links is entered directly.
                if (pnListArr[nNextEdgeId][nnNextPNId].pointNodeList.Count == 0)
                {
                    pnListArr[nNextEdgeId][nnNextPNId].bUsed = true;
                    outLoopId = inLoopId;
                    outEdgeId = nNextEdgeId;
                    outPNId = nnNextPNId;
                }
                else
                {
                    PointNode vpn = null;
                    foreach(PointNode pn0 in pnListArr[nNextEdgeId][nnNextPNId].pointNodeList)
                    {
                        if (!pn0.bUsed)
                        {
                            vpn = pn0;
                            break;
                        }
                        foreach(PointNode pn1 in pn0.pointNodeList)
                        {
                            if (pn1 == pnListArr[nNextEdgeId][nnNextPNId])
                                continue;
                            if (!pn1.bUsed)
                            {
                                vpn = pn1;
                                break;
                            }
                        }
                        if (vpn != null)
                            break;
                    }
                    if (vpn == null)
                    {
                        foreach(PointNode pn0 in pnListArr[nNextEdgeId][nnNextPNId].pointNodeList)
                        {
                            if (pn0.pointNodeList.Count < 2)
                            {
                                vpn = pn0;
                                break;
                            }
                        }
                    }
                    if (vpn == null)
                    {
                        vpn = pnListArr[nNextEdgeId][nnNextPNId].pointNodeList[0];
                    }

                    outLoopId = vpn.loopId;
                    outEdgeId = vpn.edgeId;
                    outPNId = 0;
                    // This scan relies on each node being stored in the list named by its own
                    // loopId and edgeId, which is where InsertSplitPoint and the constructors
                    // place it.
                    while (this.pnListArrList[outLoopId][outEdgeId][outPNId] != vpn)
                    {
                        ++outPNId;
                    }
                }
                this.pnListArrList[outLoopId][outEdgeId][outPNId].bUsed = true;
                return;
            }

            // Not the Last
            PointNode vpnNext = null;
            // The next node on the edge is never a vertex, since vertices sit at position 0. Each
            // split node got a link in the constructor, so the pointNodeList[0] fallback has an
            // entry.
            foreach(PointNode pn0 in pnListArr[inEdgeId][inPNId+1].pointNodeList)
            {
                if (!pn0.bUsed)
                {
                    vpnNext = pn0;
                    break;
                }
                foreach (PointNode pn1 in pn0.pointNodeList)
                {
                    if (pn1 == pnListArr[inEdgeId][inPNId+1])
                        continue;
                    if (!pn1.bUsed)
                    {
                        vpnNext = pn1;
                        break;
                    }
                }
                if (vpnNext != null)
                    break;
            }
            if (vpnNext == null)
            {
                foreach(PointNode pn0 in pnListArr[inEdgeId][inPNId + 1].pointNodeList)
                {
                    if (pn0.pointNodeList.Count < 2)
                    {
                        vpnNext = pn0;
                        break;
                    }
                }
            }
            if (vpnNext == null)
            {
                vpnNext = pnListArr[inEdgeId][inPNId + 1].pointNodeList[0];
            }
            outLoopId = vpnNext.loopId;
            outEdgeId = vpnNext.edgeId;
            outPNId = 0;
            while (this.pnListArrList[outLoopId][outEdgeId][outPNId] != vpnNext)
            {
                ++outPNId;
            }

            vpnNext.bUsed = true;
        }

        /// <summary>
        /// Walk step for SelfSplit on loop 0. It makes the same moves as the six-argument form but
        /// always takes the first link, with no preference for unused nodes, and marks the node it
        /// lands on as used.
        /// </summary>
        private void GetNextPointNode(int inEdgeId, int inPNId, out int outEdgeId, out int outPNId)
        {
            List<PointNode>[] pnListArr = this.pnListArrList[0];

            if (inPNId == pnListArr[inEdgeId].Count - 1)
            {
                int nNextEdgeId = (inEdgeId + 1) % pnListArr.Length;
                int nnNextPNId = 0;
                if (pnListArr[nNextEdgeId][nnNextPNId].pointNodeList.Count == 0)
                {
                    outEdgeId = nNextEdgeId;
                    outPNId = nnNextPNId;
                }
                else
                {
                    PointNode vpn = pnListArr[nNextEdgeId][nnNextPNId].pointNodeList[0];
                    outEdgeId = vpn.edgeId;
                    outPNId = 0;
                    while (pnListArr[outEdgeId][outPNId] != vpn)
                    {
                        ++outPNId;
                    }
                }
                pnListArr[outEdgeId][outPNId].bUsed = true;
                return;
            }

            // Not the Last
            PointNode vpnNext = pnListArr[inEdgeId][inPNId + 1].pointNodeList[0];
            outEdgeId = vpnNext.edgeId;
            outPNId = 0;
            while (pnListArr[outEdgeId][outPNId] != vpnNext)
            {
                ++outPNId;
            }
            vpnNext.bUsed = true;
        }

        /// <summary>
        /// Concatenates loop 0's edge lists in edge order. Each list is sorted by rate, so the
        /// result follows the polyline with vertices and split nodes interleaved.
        /// </summary>
        public List<PointNode> ToList()
        {
            List<PointNode>[] pnListArr = this.pnListArrList[0];
            List<PointNode> pnList = new List<PointNode>();
            for (int i = 0; i < pnListArr.Length; i++)
            {
                pnList.AddRange(pnListArr[i]);
            }
            return pnList;
        }

        /// <summary>
        /// Keeps an edge list sorted and free of near-duplicates. A rate above the last by at least
        /// Resolution is appended, and one within Resolution of the last reuses that node.
        /// Otherwise the scan from position 1 stops at the first node whose rate is not clearly
        /// smaller. With only the vertex present, the rate must not lie below 0.0 by Resolution.
        /// For example, 0.3 into [0, 0.5] gives [0, 0.3, 0.5], while 1E-9 reuses the vertex through
        /// the i-1 check.
        /// </summary>
        private PointNode InsertSplitPoint(int index, int edgeId, double rate, int intersectIndex, int loopId = 0, bool bUsed = false, bool bInsideInnerLoop = false)
        {
            List<PointNode>[] pnListArr = this.pnListArrList[loopId];
            PointNode vpn = new PointNode(index, edgeId, rate, new List<PointNode>(), false, bUsed, loopId, bInsideInnerLoop);

            int nSize = pnListArr[edgeId].Count;
            int nRSf = Length.Compare( rate, pnListArr[edgeId][nSize - 1].rate );
            if ( nRSf == 1 )
            {
                pnListArr[edgeId].Add( vpn );
                ++this.pnCount;
                return vpn;
            }
            if ( nRSf == 0 )
            {
                pnListArr[ edgeId ][ nSize - 1 ].bInsideInnerLoop = bInsideInnerLoop;
                return pnListArr[ edgeId ][ nSize - 1 ];
            }

            //Insert 
            int i = 0;
            while ( Length.Compare( rate, pnListArr[ edgeId ][ ++i ].rate ) == 1 ) ;
            if (Length.Equals(rate, pnListArr[edgeId][i].rate))
            {
                pnListArr[edgeId][i].bInsideInnerLoop = bInsideInnerLoop;
                return pnListArr[edgeId][i];
            }
            if (Length.Equals(rate, pnListArr[edgeId][i-1].rate))
            {
                pnListArr[edgeId][i - 1].bInsideInnerLoop = bInsideInnerLoop;
                return pnListArr[edgeId][i-1];
            }
            pnListArr[edgeId].Insert(i, vpn);
            ++this.pnCount;
            return vpn;
        }
        #endregion

        #region Inner Classes

        /// <summary>
        /// A node on an edge. For a vertex, index is the edge index; for a split node, it is the
        /// intersection's index. rate is the position along the edge, with 0.0 at the vertex, and
        /// pointNodeList holds the nodes linked to this one through intersections.
        /// </summary>
        public class PointNode
        {
            #region Constructors
            public PointNode(int index, int edgeId, double rate, List<PointNode> pointNodeList, bool bLoopVertex, bool bUsed, int loopId = 0, bool bInsideInnerLoop = false)
            {
                this.loopId = loopId;
                this.edgeId = edgeId;
                this.index = index;
                this.rate = rate;
                this.pointNodeList = pointNodeList;
                this.bLoopVertex = bLoopVertex;
                this.bUsed = bUsed;
                this.bInsideInnerLoop = bInsideInnerLoop;
            }
            #endregion

            #region Fields
            public int loopId;

            public int edgeId;

            public int index;

            public double rate;

            public List<PointNode> pointNodeList;

            public bool bLoopVertex;

            public bool bUsed;

            public bool bInsideInnerLoop;

            #endregion
        }
        #endregion

        #region Fields

        /// <summary>
        /// Holds one array per loop in loop id order, and each array holds one list per edge whose
        /// first entry is that edge's vertex node.
        /// </summary>
        public List<List<PointNode>[]> pnListArrList;

        public bool bNeedBeSplit;

        private IntersectionPoint[] intersectionArr;

        /// <summary>
        /// Counts the vertices plus the nodes actually inserted. MergeMultiLoops uses it as the
        /// step limit for a walk.
        /// </summary>
        private int pnCount;
        #endregion
    }
}
