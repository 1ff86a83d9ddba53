namespace OblaLio.DCMSketch
{
    /// <summary>
    /// A horizontal distance dimension on the geometries its proxy selects.
    /// </summary>
    public class DCMDimensionHorizontal : DCMDimension
    {
        public DCMDimensionHorizontal(IDCMDimensionProxy ownerDimension) : base(ownerDimension) { }

        public override DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintHorizontal;
        }
    }
}
