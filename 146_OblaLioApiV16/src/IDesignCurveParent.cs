namespace OblaLio.Api.V16
{
    /// <summary>
    /// An object that holds sketch curves (a part), as the V16 scripting reads its curves.
    /// </summary>
    public interface IDesignCurveParent : IDocObject
    {
        /// <summary>
        /// The object's own sketch curves.
        /// </summary>
        System.Collections.Generic.ICollection<IDesignCurve> Curves { get; }
    }
}
