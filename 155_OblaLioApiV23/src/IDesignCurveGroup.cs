
namespace OblaLio.Api.V23
{
    public interface IDesignCurveGroup : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasName, ITransformable, IHasVisibility, IHasLayer
    {
        IDesignCurveParent Parent { get; }
        DesignCurveGroupType Type { get; }
        System.Collections.Generic.ICollection<IDesignCurve> Curves { get; }
        /// <summary>
        /// Replaces the group's whole curve set with the given collection instead of appending to
        /// it.
        /// </summary>
        void ReplaceCurves(System.Collections.Generic.ICollection<IDesignCurve> desCurves);
        Moniker<IDesignCurveGroup> Moniker { get; }
        DesignCurveGroup Master { get; }
        IDesignCurveGroup Original { get; }
        IDesignCurveGroup GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDesignCurveGroup GetOccurrence(Instance instance);
        IDesignCurveGroup GetOccurrence(IDocObject companionOcc);
    }
}
