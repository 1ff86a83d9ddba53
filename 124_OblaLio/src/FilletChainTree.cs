/*
 * Groups fillet chains into trees of leveled chains and merges trees whose chains conflict. Each
 * input chain seeds one tree, holding isolated clones of the chains its Children call reports,
 * keyed to their levels. Merge lines up two trees' level numbers from their first conflict, folds
 * the conflicting chains together, then copies the rest across. MakeTrees keeps merging until no
 * two remaining trees conflict.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Geometry;

namespace OblaLio
{
    class FilletChainTree
    {
        /// <summary>
        /// Maps each chain held by this tree to its level; OrderedChains and Merge both read and
        /// rewrite it.
        /// </summary>
        private Dictionary<INominalBlends, int> chainToLevel = new Dictionary<INominalBlends, int>();

        private FilletChainTree(INominalBlends firstChain)
        {
            if (firstChain != null)
            {
                Dictionary<INominalBlends, int> levels = new Dictionary<INominalBlends, int>();

                // Children fills levels, starting from level 1, and the clones below go into the
                // tree in place of those chains.
                firstChain.Children(levels, 1);
                foreach (INominalBlends key in levels.Keys)
                {
                    INominalBlends cloneBlend = key.IsolatedClone();
                    chainToLevel[cloneBlend] = levels[key];
                }
            }
        }

        /// <summary>
        /// An insertion sort with the highest level first; for levels 1, 3, 2 the list grows [1],
        /// [3,1], [3,2,1]. Equal levels go in front of those already placed.
        /// </summary>
        public List<INominalBlends> OrderedChains
        {
            get
            {
                //Order chains from higher level to lowest
                List<INominalBlends> orderedChains = new List<INominalBlends>();

                foreach (INominalBlends chain in chainToLevel.Keys)
                {
                    int chainLevel = chainToLevel[chain];
                    bool foundChain = false;
                    int pos = 0;

                    foreach (INominalBlends orderedChain in orderedChains)
                    {
                        int orderedChainLevel = chainToLevel[orderedChain];
                        if (chainLevel >= orderedChainLevel)
                        {
                            orderedChains.Insert(pos, chain);
                            foundChain = true;
                            break;
                        }
                        pos += 1;
                    }
                    if (!foundChain)
                        orderedChains.Add(chain);
                }
                return orderedChains;
            }
        }

        /// <summary>
        /// Returns false and leaves both trees as they were when no chain of this tree conflicts
        /// with any chain of other; otherwise this tree absorbs other.
        /// </summary>
        public bool Merge(FilletChainTree other)
        {
            List<INominalBlends> otherChains = other.OrderedChains;
            int? shift = null;

            foreach (INominalBlends otherChain in otherChains)
            {
                // The first conflict sets the shift: a chain here at level 2 that conflicts with
                // one of other's at level 1 gives shift 1, so other's level-3 chains are then
                // compared at level 4.
                int otherChainLevel = other.chainToLevel[otherChain];
                if (shift != null)
                    otherChainLevel += (int)shift;

                List<INominalBlends> conflictingChains = new List<INominalBlends>();

                foreach (INominalBlends chain in chainToLevel.Keys)
                {
                    int chainLevel = chainToLevel[chain];
                    // Before the shift is known, every chain here is tested; after that, only
                    // chains at the matching shifted level.
                    if (shift == null || chainLevel == otherChainLevel)
                    {
                        if (chain.IsInConflict(otherChain))
                        {
                            if (shift == null)
                            {
                                shift = chainLevel - otherChainLevel;
                                otherChainLevel = chainLevel;
                            }

                            conflictingChains.Add(chain);
                        }
                    }
                }


                if (shift != null)
                {
                    // The conflicting chains here are folded into other's chain, which then stands
                    // in for them at their level.
                    foreach (INominalBlends chain in conflictingChains)
                    {
                        chainToLevel.Remove(chain);
                        otherChain.Merge(chain);
                    }
                    chainToLevel[otherChain] = otherChainLevel;
                }

            }
            if (shift == null)
                return false;
           
            // Adds other's chains that matched nothing here, shifted to this tree's level numbers.
            foreach (INominalBlends otherChain in otherChains)
            {
                int otherChainLevel = other.chainToLevel[otherChain] + (int)shift; //Deal with Chain Level shift
                if (!chainToLevel.ContainsKey(otherChain))
                    chainToLevel[otherChain] = otherChainLevel;
            }
            return true;
        }

        public static OblaLio.Collections.Set<FilletChainTree> MakeTrees(ICollection<INominalBlends> chains)
        {
            OblaLio.Collections.Set<FilletChainTree> trees = new OblaLio.Collections.Set<FilletChainTree>();
       
            if ((chains == null) || chains.Count == 0)
                return trees;

            IList<FilletChainTree> filletChainTrees = new List<FilletChainTree>();
        
            foreach (INominalBlends chain in chains)
            {
                filletChainTrees.Add(new FilletChainTree(chain));
            }
       
            // Each pass either removes a tree absorbed into the first tree or drops the first tree
            // once nothing merges with it, so the loop ends.
            while (filletChainTrees.Count > 0)
            {
                trees.Add(filletChainTrees[0]);
                
                bool found = false;
                
                for (int i = 1; i < filletChainTrees.Count; i += 1)
                {
                    if (filletChainTrees[0].Merge(filletChainTrees[i]))
                    {
                        filletChainTrees.Remove(filletChainTrees[i]);
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    filletChainTrees.Remove(filletChainTrees[0]);
                }
            }
            return trees;
        }
    }
}
