using System.Collections.Generic;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// A group of design curves, master (DesignCurveGroup) or occurrence
    /// (DesignCurveGroupGeneral); written after V23's with the members those two implement.
    /// </summary>
    public interface IDesignCurveGroup : IDocObject
    {
        new IDesignCurveParent Parent { get; }

        ICollection<IDesignCurve> Curves { get; }

        string Name { get; set; }

        Moniker<IDesignCurveGroup> Moniker { get; }

        DesignCurveGroup Master { get; }

        IDesignCurveGroup Original { get; }

        IDesignCurveGroup GetOccurrence(IList<Instance> instancePath);

        IDesignCurveGroup GetOccurrence(Instance instance);

        IDesignCurveGroup GetOccurrence(IDocObject companionOcc);
    }
}
