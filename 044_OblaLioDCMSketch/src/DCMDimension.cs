namespace OblaLio.DCMSketch
{
    /// <summary>
    /// A driving dimension: a constraint whose value comes from its dimension proxy.
    /// </summary>
    public abstract class DCMDimension : DCMConstraint, IDCMDimension
    {
        protected DCMDimension(IDCMDimensionProxy ownerDimension) : base(ownerDimension)
        {
            this.Owner = ownerDimension;
        }

        public new IDCMDimensionProxy Owner { get; }

        public double DimensionValue => this.Owner.DimensionValue;

        /// <summary>
        /// Called when the solver has erased this dimension's node: the dimension leaves the
        /// geometries it was attached to when it was created.
        /// </summary>
        public void Delete()
        {
            for (int i = 0; i < GetNumGeoms(); i++)
            {
                GetGeom(i).RemoveDimension(this);
            }
        }
    }
}
