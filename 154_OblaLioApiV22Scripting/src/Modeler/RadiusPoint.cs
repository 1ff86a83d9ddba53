namespace OblaLio.Api.V22.Modeler
{
    /// <summary>
    /// A radius at a parameter of an edge (VariableRadiusRound), as V23's.
    /// </summary>
    public struct RadiusPoint
    {
        public RadiusPoint(double param, double radius)
        {
            Param = param;
            Radius = radius;
        }

        /// <summary>
        /// The edge parameter.
        /// </summary>
        public double Param { get; }

        /// <summary>
        /// The radius there.
        /// </summary>
        public double Radius { get; }
    }
}
