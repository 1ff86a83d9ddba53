/*
 * Event data that gives a handler both the previously active and the newly active topology
 * optimization data; both are set once in the constructor and read-only afterwards.
 */
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using System;

namespace OblaLio.SpecialResultsFoundation.TopologyOptimization
{
    public class ActiveTopologyOptimizationChangedEventArgs : EventArgs
    {
        #region public members
        public ITopologyOptimizationData NewActTopoOpt { get; private set; }
        public ITopologyOptimizationData OldActTopoOpt { get; private set; }

        /// <summary>
        /// The parameters come as old then new, the reverse of the order the properties are
        /// declared in.
        /// </summary>
        public ActiveTopologyOptimizationChangedEventArgs(ITopologyOptimizationData oldActTopoOpt, ITopologyOptimizationData newActTopoOpt)
        {
           this.OldActTopoOpt = oldActTopoOpt;
           this.NewActTopoOpt = newActTopoOpt;
        }
        #endregion
    }
}
