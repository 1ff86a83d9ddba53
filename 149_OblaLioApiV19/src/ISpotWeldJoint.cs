using System.Collections.Generic;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Groups spot welds on one part. It can be hidden or suppressed like other features.
    /// </summary>
    public interface ISpotWeldJoint : IDocObject, IHasVisibility, IHasSuppressState
    {
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        Moniker<ISpotWeldJoint> Moniker { get; }

        /// <summary>
        /// Master is the shared definition. Original and GetOccurrence move between occurrence
        /// contexts.
        /// </summary>
        SpotWeldJoint Master { get; }
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISpotWeldJoint Original { get; }
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISpotWeldJoint GetOccurrence(IList<Instance> pathToMaster);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISpotWeldJoint GetOccurrence(Instance instance);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISpotWeldJoint GetOccurrence(IDocObject companionOcc);

        /// <summary>
        /// The part the joint belongs to, not a part being joined.
        /// </summary>
        IPart Parent { get; }

        /// <summary>
        /// The faces of the joint's parts that lie on the projection plane of the joint.
        /// </summary>
        ICollection<IDesignFace> DesignFaces { get; }

        /// <summary>
        /// The individual spot welds held by this joint.
        /// </summary>
        ICollection<SpotWeld> SpotWelds { get; }
    }
}
