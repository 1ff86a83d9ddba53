using System.Collections.Generic;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Base contract for sheet metal features. Derived interfaces redeclare these members with
    /// narrower types.
    /// </summary>
    public interface ISheetMetalFeature : IDocObject
    {
        Moniker<ISheetMetalFeature> Moniker { get; }

        SheetMetalFeature Master { get; }
        ISheetMetalFeature Original { get; }
        /// <summary>
        /// The path runs from the occurrence down to the master.
        /// </summary>
        ISheetMetalFeature GetOccurrence(IList<Instance> pathToMaster);
        ISheetMetalFeature GetOccurrence(Instance instance);
        ISheetMetalFeature GetOccurrence(IDocObject companionOcc);

        /// <summary>
        /// Returns the part this feature belongs to
        /// </summary>
        IPart Parent { get; }

        /// <summary>
        /// All faces owned by this feature
        /// </summary>
        ICollection<IDesignFace> Faces { get; }
    }
}
