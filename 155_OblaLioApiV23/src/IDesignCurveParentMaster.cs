namespace OblaLio.Api.V23
{
    public interface IDesignCurveParentMaster : IDesignCurveParent, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        /// <summary>
        /// Hides IDesignCurveParent.Curves with a concrete DesignCurve element type.
        /// </summary>
        new System.Collections.Generic.ICollection<DesignCurve> Curves { get; }
    }
}
