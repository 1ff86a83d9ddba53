/*
 * Records one topology object in a history graph, with links to the states it came from and the
 * states it became. The Ultimate properties walk those links depth-first with a visited set, so
 * shared or cyclic paths still end, and return the reachable states at the far end, or the state
 * itself when it has no links that way.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V19.Modeler
{
    internal class State<TTopology> where TTopology : class, OblaLio.Modeler.ITopology
    {
        private readonly TTopology topy;
        /// <summary>
        /// Callers add each link in both directions; nothing here keeps the two lists consistent.
        /// </summary>
        private LazyList<State<TTopology>> predecessors;
        private LazyList<State<TTopology>> successors;

        public State(TTopology topy)
        {
            this.topy = topy;
        }

        /// <summary>
        /// The OblaLio.Modeler topology associated with this state.
        /// </summary>
        public TTopology Topology => topy;

        public void AddPredecessor(State<TTopology> predecessor)
        {
            predecessors.Add(predecessor);
        }

        public void AddSuccessor(State<TTopology> successor)
        {
            successors.Add(successor);
        }

        // The reachable predecessors that have no predecessors themselves.
        public ICollection<State<TTopology>> UltimatePredecessors
        {
            get
            {
                // With no predecessors the state is its own ultimate predecessor, so a one-element
                // collection is returned without allocating the traversal set.
                if (predecessors.Count == 0)
                {
                    return CollectionHelper.Collection(this);
                }

                var done = new Set<State<TTopology>>();
                var result = new List<State<TTopology>>();
                GatherPredecessors(done, result);
                return result;
            }
        }

        private void GatherPredecessors(Set<State<TTopology>> done, List<State<TTopology>> states)
        {
            // The visited check comes first so a state reached by two paths is reported once: if A
            // splits into B and C and both merge into D, the walk from D reaches A through B and
            // again through C, and the second visit returns here.
            if (done.Contains(this))
            {
                return;
            }

            done.Add(this);
            // Only end states are collected; intermediate states just pass the walk on.
            if (predecessors.Count == 0)
            {
                CollectionHelper.AddAssertUnique(states, this);
            }
            else
            {
                foreach (var predecessor in predecessors)
                {
                    predecessor.GatherPredecessors(done, states);
                }
            }
        }

        // The reachable successors that have no successors themselves.
        public ICollection<State<TTopology>> UltimateSuccessors
        {
            get
            {
                if (successors.Count == 0)
                {
                    return CollectionHelper.Collection(this);
                }

                var done = new Set<State<TTopology>>();
                var result = new List<State<TTopology>>();
                GatherSuccessors(done, result);
                return result;
            }
        }

        private void GatherSuccessors(Set<State<TTopology>> done, List<State<TTopology>> states)
        {
            if (done.Contains(this))
            {
                return;
            }

            done.Add(this);
            // Mirror of GatherPredecessors, collecting the leaves reachable through successor
            // links.
            if (successors.Count == 0)
            {
                CollectionHelper.AddAssertUnique(states, this);
            }
            else
            {
                foreach (var successor in successors)
                {
                    successor.GatherSuccessors(done, states);
                }
            }
        }
    }
}
