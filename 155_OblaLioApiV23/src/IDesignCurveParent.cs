namespace OblaLio.Api.V23
{
    public interface IDesignCurveParent : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        /// <summary>
        /// Typed as the master interface: the parent role is implemented by several object kinds.
        /// </summary>
        IDesignCurveParentMaster Master { get; }
        System.Collections.Generic.ICollection<IDesignCurve> Curves { get; }
        System.Collections.Generic.ICollection<IDesignCurveGroup> CurveGroups { get; }
    }
}
