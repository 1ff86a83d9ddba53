using System.Collections.Generic;

namespace OblaLio.Api.V18
{
    /// <summary>
    /// A group of design curves, master (DesignCurveGroup) or occurrence
    /// (DesignCurveGroupGeneral); written as V17's with the members those two implement.
    /// </summary>
    public interface IDesignCurveGroup : IDocObject
    {
        new IDesignCurveParent Parent { get; }

        DesignCurveGroupType Type { get; }

        ICollection<IDesignCurve> Curves { get; }

        void ReplaceCurves(ICollection<IDesignCurve> desCurves);

        string Name { get; set; }

        void Transform(Geometry.Matrix trans);

        Moniker<IDesignCurveGroup> Moniker { get; }

        DesignCurveGroup Master { get; }

        IDesignCurveGroup Original { get; }

        IDesignCurveGroup GetOccurrence(IList<Instance> instancePath);

        IDesignCurveGroup GetOccurrence(Instance instance);

        IDesignCurveGroup GetOccurrence(IDocObject companionOcc);
    }
}
