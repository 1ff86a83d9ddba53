namespace OblaLio.DCMSketch
{
    /// <summary>
    /// A distance (or length) dimension on the geometries its proxy selects.
    /// </summary>
    public class DCMDimensionDistance : DCMDimension
    {
        public DCMDimensionDistance(IDCMDimensionProxy ownerDimension) : base(ownerDimension) { }

        public override DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintDistance;
        }
    }
}
