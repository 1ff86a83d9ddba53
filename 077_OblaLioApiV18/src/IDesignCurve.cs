namespace OblaLio.Api.V18
{
    /// <summary>
    /// A sketch curve of a part, master (DesignCurve) or occurrence (DesignCurveGeneral), as the
    /// curve groups and the V18 scripting's commands take and return it.
    /// </summary>
    public interface IDesignCurve : IDocObject
    {
        void Transform(Geometry.Matrix trans);
    }
}
