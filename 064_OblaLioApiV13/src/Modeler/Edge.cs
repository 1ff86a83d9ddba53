namespace OblaLio.Api.V13.Modeler
{
    /// <summary>
    /// A bounded piece of a <see cref="OblaLio.Api.V13.Geometry.Curve">curve</see> where faces
    /// meet: the wrapper of a modeler edge (IDesignEdge.Shape). A modeler edge is a trimmed curve
    /// of the program, so the trimmed-curve members are those of
    /// <see cref="OblaLio.Api.V13.Geometry.TrimmedCurve"/>.
    /// </summary>
    public class Edge : OblaLio.Api.V13.Geometry.TrimmedCurve
    {
        #region Wrapper Creator
        [Extension(typeof(OblaLio.Modeler.IEdge))]
        internal new class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new Edge((OblaLio.Modeler.IEdge)subject);
            }
        }
        #endregion

        internal Edge(OblaLio.Modeler.IEdge subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Null gives null; every other edge goes through the registered creator.
        /// </summary>
        internal static Edge Wrap(OblaLio.Modeler.IEdge subject)
        {
            if (subject == null)
                return null;
            return (Edge)Base.CreateWrapper(subject);
        }
    }
}
