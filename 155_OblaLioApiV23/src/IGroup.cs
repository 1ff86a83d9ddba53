using System.Collections.Generic;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// A group of document objects, which may carry a driving dimension.
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.Public)]
    public interface IGroup : IDocObject {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<IGroup> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to groups.
        /// </summary>
        Group Master { get; }
        IGroup Original { get; }
        IGroup GetOccurrence(IList<Instance> pathToMaster);
        IGroup GetOccurrence(Instance instance);
        IGroup GetOccurrence(IDocObject companionOcc);

        ICollection<IDocObject> Members { get; }
        bool HasDimension { get; }
        /// <summary>
        /// Returns false when the group has no dimension, and the out values are then not
        /// meaningful.
        /// </summary>
        bool TryGetDimensionValue(out double value, out DimensionType dimensionType);
        /// <summary>
        /// Changes the dimension value that drives the group.
        /// </summary>
        void SetDimensionValue(double value);
        bool UsesInteractionTool { get; }
    }
}
