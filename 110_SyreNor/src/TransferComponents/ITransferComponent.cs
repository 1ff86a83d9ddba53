using OblaLio.Api.V18;
using System.Collections.Generic;

namespace SyreNor.TransferComponents
{
    /// <summary>
    /// Interface for a Transfer Component
    /// </summary>
    public interface ITransferComponent
    {
        #region READ/WRITE

        /// <summary>
        /// The Parent Component for this Component.
        /// </summary>
        ITransferComponent ParentComponent { get; set; }

        /// <summary>
        /// A list of Child Components for this Component.
        /// </summary>
        List<ITransferComponent> ChildComponents { get; }

        /// <summary>
        /// The name of this Component.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// The count of this Component. Normally, this will always return one,
        /// but if the Component belongs to a MergeGroup, there could be more.
        /// </summary>
        uint ProgressMetric { get; set; }

        /// <summary>
        /// The DocObject which this Component represents.
        /// </summary>
        IDocObject DocObject { get; set; }

        #endregion

        #region READ ONLY

        /// <summary>
        /// The Depth of this Component in the DM Tree
        /// (data management tree in the structural tree window).
        /// </summary>
        uint Depth { get; }

        /// <summary>
        /// When set, the component takes its name from its ancestors instead of its own Name.
        /// </summary>
        bool UseInheritedNaming { get; set; }

        #endregion
    }
}
