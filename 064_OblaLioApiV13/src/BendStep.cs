namespace OblaLio.Api.V13
{
    /// <summary>
    /// One step of a bend made in several hits (IAxialBend's steps): its share of the bend angle
    /// and of the bend allowance, and its place in the order of hits.
    /// </summary>
    public struct BendStep
    {
        public BendStep(double shareOfAngle, double shareOfAllowance, int order) : this()
        {
            ShareOfAngle = shareOfAngle;
            ShareOfAllowance = shareOfAllowance;
            Order = order;
        }

        public double ShareOfAngle { get; set; }

        public double ShareOfAllowance { get; set; }

        public int Order { get; set; }
    }
}
